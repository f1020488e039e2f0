namespace CALLEMEX.Common.UI.Controls
{
    partial class Hex64
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.txtByte1 = new System.Windows.Forms.TextBox();
            this.txtByte2 = new System.Windows.Forms.TextBox();
            this.txtByte3 = new System.Windows.Forms.TextBox();
            this.txtByte4 = new System.Windows.Forms.TextBox();
            this.txtByte5 = new System.Windows.Forms.TextBox();
            this.txtByte6 = new System.Windows.Forms.TextBox();
            this.txtByte7 = new System.Windows.Forms.TextBox();
            this.txtByte8 = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // txtByte1
            // 
            this.txtByte1.Location = new System.Drawing.Point(0, 0);
            this.txtByte1.Name = "txtByte1";
            this.txtByte1.Size = new System.Drawing.Size(28, 20);
            this.txtByte1.TabIndex = 0;
            this.txtByte1.Text = "00";
            this.txtByte1.TextChanged += new System.EventHandler(this.txtByte_TextChanged);
            this.txtByte1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtByte_KeyPress);
            this.txtByte1.Enter += new System.EventHandler(this.txtByte_Enter);
            // 
            // txtByte2
            // 
            this.txtByte2.Location = new System.Drawing.Point(34, 0);
            this.txtByte2.Name = "txtByte2";
            this.txtByte2.Size = new System.Drawing.Size(28, 20);
            this.txtByte2.TabIndex = 1;
            this.txtByte2.Text = "00";
            this.txtByte2.TextChanged += new System.EventHandler(this.txtByte_TextChanged);
            this.txtByte2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtByte_KeyPress);
            this.txtByte2.Enter += new System.EventHandler(this.txtByte_Enter);
            // 
            // txtByte3
            // 
            this.txtByte3.Location = new System.Drawing.Point(68, 0);
            this.txtByte3.Name = "txtByte3";
            this.txtByte3.Size = new System.Drawing.Size(28, 20);
            this.txtByte3.TabIndex = 2;
            this.txtByte3.Text = "00";
            this.txtByte3.TextChanged += new System.EventHandler(this.txtByte_TextChanged);
            this.txtByte3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtByte_KeyPress);
            this.txtByte3.Enter += new System.EventHandler(this.txtByte_Enter);
            // 
            // txtByte4
            // 
            this.txtByte4.Location = new System.Drawing.Point(102, 0);
            this.txtByte4.Name = "txtByte4";
            this.txtByte4.Size = new System.Drawing.Size(28, 20);
            this.txtByte4.TabIndex = 3;
            this.txtByte4.Text = "00";
            this.txtByte4.TextChanged += new System.EventHandler(this.txtByte_TextChanged);
            this.txtByte4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtByte_KeyPress);
            this.txtByte4.Enter += new System.EventHandler(this.txtByte_Enter);
            // 
            // txtByte5
            // 
            this.txtByte5.Location = new System.Drawing.Point(136, 0);
            this.txtByte5.Name = "txtByte5";
            this.txtByte5.Size = new System.Drawing.Size(28, 20);
            this.txtByte5.TabIndex = 0;
            this.txtByte5.Text = "00";
            this.txtByte5.TextChanged += new System.EventHandler(this.txtByte_TextChanged);
            this.txtByte5.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtByte_KeyPress);
            this.txtByte5.Enter += new System.EventHandler(this.txtByte_Enter);
            // 
            // txtByte6
            // 
            this.txtByte6.Location = new System.Drawing.Point(170, 0);
            this.txtByte6.Name = "txtByte6";
            this.txtByte6.Size = new System.Drawing.Size(28, 20);
            this.txtByte6.TabIndex = 1;
            this.txtByte6.Text = "00";
            this.txtByte6.TextChanged += new System.EventHandler(this.txtByte_TextChanged);
            this.txtByte6.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtByte_KeyPress);
            this.txtByte6.Enter += new System.EventHandler(this.txtByte_Enter);
            // 
            // txtByte7
            // 
            this.txtByte7.Location = new System.Drawing.Point(204, 0);
            this.txtByte7.Name = "txtByte7";
            this.txtByte7.Size = new System.Drawing.Size(28, 20);
            this.txtByte7.TabIndex = 2;
            this.txtByte7.Text = "00";
            this.txtByte7.TextChanged += new System.EventHandler(this.txtByte_TextChanged);
            this.txtByte7.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtByte_KeyPress);
            this.txtByte7.Enter += new System.EventHandler(this.txtByte_Enter);
            // 
            // txtByte8
            // 
            this.txtByte8.Location = new System.Drawing.Point(238, 0);
            this.txtByte8.Name = "txtByte8";
            this.txtByte8.Size = new System.Drawing.Size(28, 20);
            this.txtByte8.TabIndex = 3;
            this.txtByte8.Text = "00";
            this.txtByte8.TextChanged += new System.EventHandler(this.txtByte_TextChanged);
            this.txtByte8.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtByte_KeyPress);
            this.txtByte8.Enter += new System.EventHandler(this.txtByte_Enter);
            // 
            // Hex64
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtByte8);
            this.Controls.Add(this.txtByte4);
            this.Controls.Add(this.txtByte7);
            this.Controls.Add(this.txtByte3);
            this.Controls.Add(this.txtByte6);
            this.Controls.Add(this.txtByte2);
            this.Controls.Add(this.txtByte5);
            this.Controls.Add(this.txtByte1);
            this.MaximumSize = new System.Drawing.Size(264, 20);
            this.MinimumSize = new System.Drawing.Size(264, 20);
            this.Name = "Hex64";
            this.Size = new System.Drawing.Size(264, 20);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox txtByte1;
        private System.Windows.Forms.TextBox txtByte2;
        private System.Windows.Forms.TextBox txtByte3;
        private System.Windows.Forms.TextBox txtByte4;
        private System.Windows.Forms.TextBox txtByte5;
        private System.Windows.Forms.TextBox txtByte6;
        private System.Windows.Forms.TextBox txtByte7;
        private System.Windows.Forms.TextBox txtByte8;
    }
}
