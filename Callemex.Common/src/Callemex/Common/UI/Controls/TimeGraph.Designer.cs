namespace CALLEMEX.Common.UI.Controls
{
    partial class TimeGraph
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Timer timer;
        private CALLEMEX.Common.UI.Controls.TimeSlider timeSlider;
        private System.Windows.Forms.Panel pnlControl;
        private System.Windows.Forms.ImageList controlIcons;
        private System.Windows.Forms.Label lblLive;


        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TimeGraph));
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.pnlControl = new System.Windows.Forms.Panel();
            this.lblLive = new System.Windows.Forms.Label();
            this.controlIcons = new System.Windows.Forms.ImageList(this.components);
            this.timeSlider = new CALLEMEX.Common.UI.Controls.TimeSlider();
            this.pnlControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // timer
            // 
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // pnlControl
            // 
            this.pnlControl.Controls.Add(this.lblLive);
            this.pnlControl.Controls.Add(this.timeSlider);
            this.pnlControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlControl.Location = new System.Drawing.Point(0, 108);
            this.pnlControl.Name = "pnlControl";
            this.pnlControl.Size = new System.Drawing.Size(252, 42);
            this.pnlControl.TabIndex = 1;
            // 
            // lblLive
            // 
            this.lblLive.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblLive.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblLive.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLive.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblLive.ImageIndex = 2;
            this.lblLive.ImageList = this.controlIcons;
            this.lblLive.Location = new System.Drawing.Point(220, 4);
            this.lblLive.Name = "lblLive";
            this.lblLive.Size = new System.Drawing.Size(31, 35);
            this.lblLive.TabIndex = 1;
            this.lblLive.Text = "\r\nPause";
            this.lblLive.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblLive.MouseLeave += new System.EventHandler(this.lblLive_MouseLeave);
            this.lblLive.Click += new System.EventHandler(this.lblLive_Click);
            this.lblLive.MouseEnter += new System.EventHandler(this.lblLive_MouseEnter);
            // 
            // controlIcons
            // 
            this.controlIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("controlIcons.ImageStream")));
            this.controlIcons.TransparentColor = System.Drawing.Color.Transparent;
            this.controlIcons.Images.SetKeyName(0, "Pause.png");
            this.controlIcons.Images.SetKeyName(1, "Play.png");
            this.controlIcons.Images.SetKeyName(2, "PauseGrey.png");
            this.controlIcons.Images.SetKeyName(3, "PlayGrey.png");
            // 
            // timeSlider
            // 
            this.timeSlider.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.timeSlider.Location = new System.Drawing.Point(0, 0);
            this.timeSlider.MaximumSize = new System.Drawing.Size(99999, 40);
            this.timeSlider.MinimumSize = new System.Drawing.Size(182, 40);
            this.timeSlider.Name = "timeSlider";
            this.timeSlider.Resolution = CALLEMEX.Common.UI.Controls.TimeSlider.TimeUnit.Second;
            this.timeSlider.Size = new System.Drawing.Size(219, 40);
            this.timeSlider.TabIndex = 0;
            this.timeSlider.ValueOutOfBoundsAction = CALLEMEX.Common.UI.Controls.ValueOutOfBoundsAction.IncreaseBounds;
            this.timeSlider.TimeRangeChanged += new System.Action<CALLEMEX.Common.Data.TimeRange>(this.timeSlider_TimeRangeChanged);
            // 
            // TimeGraph
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlControl);
            this.Name = "TimeGraph";
            this.Size = new System.Drawing.Size(252, 150);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.TimeGraph_MouseMove);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TimeGraph_MouseDown);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.TimeGraph_MouseUp);
            this.pnlControl.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
