// Stands in for BSE.Windows.Forms (the XPanderControls panel library), which is not available here. Only the
// types and members that Callemex's CreatePanel uses, as plain working WinForms controls: a Panel and XPanderPanels
// with a painted caption bar, and an XPanderPanelList that stacks its XPanderPanels as an accordion (a click on
// a caption opens that panel, the others fold to their captions).
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace BSE.Windows.Forms
{
    public enum ColorScheme { Custom }
    public enum PanelStyle { Office2007 }
    public enum CaptionStyle { Normal }

    public class PanelColors { }

    public class CustomPanelColors
    {
        public Color BorderColor, CaptionCloseIcon, CaptionExpandIcon, CaptionGradientBegin, CaptionGradientEnd,
            CaptionGradientMiddle, CaptionSelectedGradientBegin, CaptionSelectedGradientEnd, CaptionText,
            CollapsedCaptionText, ContentGradientBegin, ContentGradientEnd, InnerBorderColor;
    }

    public class CustomXPanderPanelColors : CustomPanelColors
    {
        public Color BackColor;
    }

    /// <summary>A panel with a caption bar of CaptionHeight showing Text; the content lies below it.</summary>
    public class BasePanel : System.Windows.Forms.Panel
    {
        private int captionHeight = 25;
        public Font CaptionFont { get; set; } = SystemFonts.CaptionFont;
        public ColorScheme ColorScheme { get; set; }
        public PanelStyle PanelStyle { get; set; }
        /// <summary>
        /// Image and the tool-tip texts are only stored: OnPaint here draws no caption image and no
        /// close or expand icons, whereas the library's panels show their Image and those icons in
        /// the caption.
        /// </summary>
        public Image Image { get; set; }
        public bool ShowTransparentBackground { get; set; }
        public string ToolTipTextCloseIcon { get; set; }
        public string ToolTipTextExpandIconPanelCollapsed { get; set; }
        public string ToolTipTextExpandIconPanelExpanded { get; set; }
        protected virtual CustomPanelColors Colors { get { return null; } }

        public BasePanel()
        {
            DoubleBuffered = true;
            Padding = new Padding(0, captionHeight, 0, 0);
        }

        public int CaptionHeight
        {
            get { return captionHeight; }
            set { captionHeight = value; Padding = new Padding(0, value, 0, 0); Invalidate(); }
        }

        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var caption = new Rectangle(0, 0, Width, captionHeight);
            if (caption.Width <= 0 || caption.Height <= 0) return;
            CustomPanelColors c = Colors;
            Color begin = c != null && !c.CaptionGradientBegin.IsEmpty ? c.CaptionGradientBegin : SystemColors.ActiveCaption;
            Color end = c != null && !c.CaptionGradientEnd.IsEmpty ? c.CaptionGradientEnd : SystemColors.GradientActiveCaption;
            Color text = c != null && !c.CaptionText.IsEmpty ? c.CaptionText : SystemColors.ActiveCaptionText;
            using (var brush = new LinearGradientBrush(caption, begin, end, LinearGradientMode.Vertical))
                e.Graphics.FillRectangle(brush, caption);
            TextRenderer.DrawText(e.Graphics, Text, CaptionFont, new Rectangle(4, 0, Width - 8, captionHeight), text,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
        }
    }

    public class Panel : BasePanel
    {
        public Splitter AssociatedSplitter { get; set; }
        public CustomPanelColors CustomColors { get; } = new CustomPanelColors();
        public LinearGradientMode LinearGradientMode { get; set; }
        protected override CustomPanelColors Colors { get { return CustomColors; } }
    }

    public class XPanderPanel : BasePanel
    {
        public CustomXPanderPanelColors CustomColors { get; } = new CustomXPanderPanelColors();
        protected override CustomPanelColors Colors { get { return CustomColors; } }

        /// <summary>Whether the panel is open in its list.</summary>
        public bool Expand { get; internal set; }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            var list = Parent as XPanderPanelList;
            if (e.Y < CaptionHeight && list != null) list.ExpandPanel(this);
        }
    }

    /// <summary>Stacks its XPanderPanels in the order added; the open one takes the room the captions leave.</summary>
    public class XPanderPanelList : System.Windows.Forms.Panel
    {
        public CaptionStyle CaptionStyle { get; set; }
        public ColorScheme ColorScheme { get; set; }
        public Color GradientBackground { get; set; }
        public PanelColors PanelColors { get; set; }
        public PanelStyle PanelStyle { get; set; }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            var added = e.Control as XPanderPanel;
            if (added == null) throw new System.ArgumentException("XPanderPanelList holds only XPanderPanels");
            if (Controls.Count == 1) added.Expand = true;
            PerformLayout();
        }

        public void ExpandPanel(XPanderPanel panel)
        {
            foreach (XPanderPanel p in Controls) p.Expand = p == panel;
            PerformLayout();
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            int captions = 0;
            foreach (XPanderPanel p in Controls) if (!p.Expand) captions += p.CaptionHeight;
            int y = 0;
            foreach (XPanderPanel p in Controls)
            {
                int h = p.Expand ? System.Math.Max(p.CaptionHeight, ClientSize.Height - captions) : p.CaptionHeight;
                p.SetBounds(0, y, ClientSize.Width, h);
                y += h;
            }
        }
    }
}
