/*
 * Styles and nests a menu made of an outer captioned panel, an expandable panel list and module
 * panels, all supplied by the caller. The class keeps no state; each method only sets properties
 * on the controls it is given. The intended order is AddPanel on the outer panel, AddPanelList to
 * dock a list inside it, then AddPanelListModuls once per module to add each captioned entry to
 * that list.
 */
namespace Callemex.SysLogin
{
    public class CreatePanel
    {
        public CreatePanel()
        {
 
        }

        /// <summary>
        /// Passing null for panel1 throws NullReferenceException on the first property set, before
        /// anything is styled.
        /// </summary>
        public void AddPanel(BSE.Windows.Forms.Panel panel1)
        {
          

            // 
            // panel1
            // 
            panel1.AssociatedSplitter = null;
            panel1.BackColor = System.Drawing.Color.Transparent;
            panel1.CaptionFont = new System.Drawing.Font("Segoe UI", 11.75F, System.Drawing.FontStyle.Bold);
            panel1.CaptionHeight = 27;
            // The CustomColors values set below go with the Custom scheme chosen here.
            panel1.ColorScheme = BSE.Windows.Forms.ColorScheme.Custom;
            panel1.CustomColors.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(126)))), ((int)(((byte)(128)))), ((int)(((byte)(108)))));
            panel1.CustomColors.CaptionCloseIcon = System.Drawing.SystemColors.ControlText;  
            panel1.CustomColors.CaptionExpandIcon = System.Drawing.SystemColors.ControlText;
            // Begin, end and middle use the same RGB values, so the caption gradient renders as
            // one flat color.
            panel1.CustomColors.CaptionGradientBegin = System.Drawing.Color.FromArgb(((int)(((byte)(106)))), ((int)(((byte)(109)))), ((int)(((byte)(111)))));
            panel1.CustomColors.CaptionGradientEnd = System.Drawing.Color.FromArgb(((int)(((byte)(106)))), ((int)(((byte)(109)))), ((int)(((byte)(111)))));
            panel1.CustomColors.CaptionGradientMiddle = System.Drawing.Color.FromArgb(((int)(((byte)(106)))), ((int)(((byte)(109)))), ((int)(((byte)(111)))));
            // The selected caption gets its own begin and end colors, likewise identical to each
            // other.
            panel1.CustomColors.CaptionSelectedGradientBegin = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(224)))), ((int)(((byte)(255)))));
            panel1.CustomColors.CaptionSelectedGradientEnd = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(224)))), ((int)(((byte)(255)))));
            panel1.CustomColors.CaptionText = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(246)))), ((int)(((byte)(247)))));
            panel1.CustomColors.CollapsedCaptionText = System.Drawing.SystemColors.ControlText;
            panel1.CustomColors.ContentGradientBegin = System.Drawing.Color.FromArgb(((int)(((byte)(106)))), ((int)(((byte)(109)))), ((int)(((byte)(111)))));
            // The content background runs from the caption color at the top to a darker color at
            // the bottom, following the Vertical mode set on the LinearGradientMode line.
            panel1.CustomColors.ContentGradientEnd = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(57)))), ((int)(((byte)(21)))));
            panel1.CustomColors.InnerBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(126)))), ((int)(((byte)(128)))), ((int)(((byte)(108)))));
            panel1.ForeColor = System.Drawing.SystemColors.ControlText;
            panel1.Image = null;
            panel1.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            panel1.Location = new System.Drawing.Point(307, 12);
            // The minimum of 27 by 27 equals CaptionHeight, so the panel cannot become smaller
            // than its caption bar.
            panel1.MinimumSize = new System.Drawing.Size(27, 27);
            panel1.Name = "panel1";
            panel1.PanelStyle = BSE.Windows.Forms.PanelStyle.Office2007;
            panel1.ShowTransparentBackground = false;
            // The width of 166 matches the widths given to the panel list and the module panels.
            panel1.Size = new System.Drawing.Size(166, 369);
            panel1.TabIndex = 1;
            panel1.Text = "菜单列表";
            panel1.ToolTipTextCloseIcon = null;
            panel1.ToolTipTextExpandIconPanelCollapsed = null;
            panel1.ToolTipTextExpandIconPanelExpanded = null;
            panel1.SuspendLayout();
        }

        /// <summary>
        /// The list is added to panel's Controls only after it is configured, so it joins the outer
        /// panel fully styled.
        /// </summary>
        public void AddPanelList(BSE.Windows.Forms.Panel panel, BSE.Windows.Forms.XPanderPanelList xPanderPanelList1)
        {
            // 
            // xPanderPanelList1
            // 
            xPanderPanelList1.CaptionStyle = BSE.Windows.Forms.CaptionStyle.Normal;
            xPanderPanelList1.ColorScheme = BSE.Windows.Forms.ColorScheme.Custom;
            // With Dock set to Fill, WinForms layout sizes the list to the parent's client area,
            // so the Location and Size below act only as starting values.
            xPanderPanelList1.Dock = System.Windows.Forms.DockStyle.Fill;
            xPanderPanelList1.GradientBackground = System.Drawing.Color.Empty;
            xPanderPanelList1.Location = new System.Drawing.Point(0, 28);
            xPanderPanelList1.Name = "xPanderPanelList1";
            xPanderPanelList1.PanelColors = null;
            xPanderPanelList1.PanelStyle = BSE.Windows.Forms.PanelStyle.Office2007;
            xPanderPanelList1.Size = new System.Drawing.Size(166, 340);
            xPanderPanelList1.TabIndex = 1;
            xPanderPanelList1.Text = "";
            xPanderPanelList1.BackColor = System.Drawing.Color.White;
            panel.Controls.Add(xPanderPanelList1);
        }

        /// <summary>
        /// panelName becomes the control Name, which is the key WinForms uses when looking a child
        /// up in Controls by string. moduleName becomes the visible caption. Controls allows
        /// duplicate Names, and lookup by key returns the first match.
        /// </summary>
        public void AddPanelListModuls(BSE.Windows.Forms.XPanderPanelList xPanderPanelList,BSE.Windows.Forms.XPanderPanel xPanderPanel,string panelName,string moduleName)
        {
            // 
            // xPanderPanel1
            // 
            xPanderPanel.CaptionFont = new System.Drawing.Font("Segoe UI", 8F, System.Drawing.FontStyle.Bold);
            xPanderPanel.ColorScheme = BSE.Windows.Forms.ColorScheme.Custom;
            xPanderPanel.CustomColors.BackColor = System.Drawing.Color.White;
            xPanderPanel.CustomColors.InnerBorderColor = System.Drawing.SystemColors.Window;
            xPanderPanel.BackColor = System.Drawing.Color.White;
            xPanderPanel.ForeColor = System.Drawing.SystemColors.ControlText;
            xPanderPanel.Image = null;
            xPanderPanel.Name = panelName;
            xPanderPanel.PanelStyle = BSE.Windows.Forms.PanelStyle.Office2007;
            xPanderPanel.Size = new System.Drawing.Size(166, 315);
            xPanderPanel.TabIndex = 0;
            xPanderPanel.Text = moduleName;
            xPanderPanel.ToolTipTextCloseIcon = null;
            xPanderPanel.ToolTipTextExpandIconPanelCollapsed = null;
            xPanderPanel.ToolTipTextExpandIconPanelExpanded = null;
            // Adding the panel to the list is the step that makes it appear as a new expandable
            // entry.
            xPanderPanelList.Controls.Add(xPanderPanel);
        }
    }
}
