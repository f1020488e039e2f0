/*
 * Prompts for a duration with a label above a TimeSpanPanel, placing the PromptForm's accept and
 * cancel buttons below them. AllowZero, Prompt and Value pass straight through to the panel and
 * label, so the form keeps no state of its own.
 */
namespace CALLEMEX.Common.UI.Forms
{
    using CALLEMEX.Common.UI.Controls;
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class TimeSpanForm : PromptForm
    {
        private IContainer components;
        private Label lblPrompt;
        private TimeSpanPanel timeSpanPanel1;

        public TimeSpanForm()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.timeSpanPanel1 = new TimeSpanPanel();
            this.lblPrompt = new Label();
            base.SuspendLayout();
            this.btnCancel.Location = new System.Drawing.Point(0x56, 0x9b);
            this.btnCancel.Size = new System.Drawing.Size(0x43, 0x20);
            this.btnCancel.TabIndex = 3;
            this.btnAccept.Location = new System.Drawing.Point(13, 0x9b);
            this.btnAccept.Size = new System.Drawing.Size(0x43, 0x20);
            this.btnAccept.TabIndex = 2;
            this.timeSpanPanel1.AllowZero = true;
            this.timeSpanPanel1.Location = new System.Drawing.Point(10, 40);
            this.timeSpanPanel1.MaximumSize = new System.Drawing.Size(0x1869f, 0x6d);
            this.timeSpanPanel1.MinimumSize = new System.Drawing.Size(0x8f, 0x6d);
            this.timeSpanPanel1.Name = "timeSpanPanel1";
            this.timeSpanPanel1.Size = new System.Drawing.Size(0x8f, 0x6d);
            this.timeSpanPanel1.TabIndex = 1;
            this.timeSpanPanel1.Value = new TimeSpan(0L);
            this.lblPrompt.AutoSize = true;
            this.lblPrompt.Location = new System.Drawing.Point(13, 13);
            this.lblPrompt.Name = "lblPrompt";
            this.lblPrompt.Size = new System.Drawing.Size(0x73, 13);
            this.lblPrompt.TabIndex = 0;
            this.lblPrompt.Text = "Please pick a duration:";
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(0xa5, 0xc7);
            base.Controls.Add(this.lblPrompt);
            base.Controls.Add(this.timeSpanPanel1);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "TimeSpanForm";
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Pick a duration";
            base.Controls.SetChildIndex(this.timeSpanPanel1, 0);
            base.Controls.SetChildIndex(this.lblPrompt, 0);
            base.Controls.SetChildIndex(this.btnAccept, 0);
            base.Controls.SetChildIndex(this.btnCancel, 0);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Passed straight to the panel, which the designer sets to allow zero.
        /// </summary>
        public bool AllowZero
        {
            get
            {
                return this.timeSpanPanel1.AllowZero;
            }
            set
            {
                this.timeSpanPanel1.AllowZero = value;
            }
        }

        public string Prompt
        {
            get
            {
                return this.lblPrompt.Text;
            }
            set
            {
                this.lblPrompt.Text = value;
            }
        }

        /// <summary>
        /// Reads and writes the panel's duration directly; the designer starts it at zero.
        /// </summary>
        public TimeSpan Value
        {
            get
            {
                return this.timeSpanPanel1.Value;
            }
            set
            {
                this.timeSpanPanel1.Value = value;
            }
        }
    }
}
