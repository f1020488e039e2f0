namespace Callemex.Common.WinForm
{
    partial class sys_dbbackup_edit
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(sys_dbbackup_edit));
            this.txtMemo = new System.Windows.Forms.TextBox();
            this.lbl_memo = new System.Windows.Forms.Label();
            this.txtBkTime = new System.Windows.Forms.TextBox();
            this.lbl_bkTime = new System.Windows.Forms.Label();
            this.txtOperator = new System.Windows.Forms.TextBox();
            this.lbl_Operator = new System.Windows.Forms.Label();
            this.txtfilePath = new System.Windows.Forms.TextBox();
            this.lbl_filePath = new System.Windows.Forms.Label();
            this.txtFileName = new System.Windows.Forms.TextBox();
            this.lbl_fileName = new System.Windows.Forms.Label();
            this.txtHuTime = new System.Windows.Forms.TextBox();
            this.lbl_hfTime = new System.Windows.Forms.Label();
            this.txtHfOperator = new System.Windows.Forms.TextBox();
            this.lbl_hfOperator = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // txtMemo
            // 
            this.txtMemo.Location = new System.Drawing.Point(96, 94);
            this.txtMemo.Multiline = true;
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.Size = new System.Drawing.Size(499, 71);
            this.txtMemo.TabIndex = 128;
            // 
            // lbl_memo
            // 
            this.lbl_memo.AutoSize = true;
            this.lbl_memo.Location = new System.Drawing.Point(28, 125);
            this.lbl_memo.Name = "lbl_memo";
            this.lbl_memo.Size = new System.Drawing.Size(65, 12);
            this.lbl_memo.TabIndex = 129;
            this.lbl_memo.Text = "备份说明：";
            // 
            // txtBkTime
            // 
            this.txtBkTime.Enabled = false;
            this.txtBkTime.Location = new System.Drawing.Point(356, 39);
            this.txtBkTime.Name = "txtBkTime";
            this.txtBkTime.Size = new System.Drawing.Size(239, 21);
            this.txtBkTime.TabIndex = 123;
            // 
            // lbl_bkTime
            // 
            this.lbl_bkTime.AutoSize = true;
            this.lbl_bkTime.Location = new System.Drawing.Point(285, 42);
            this.lbl_bkTime.Name = "lbl_bkTime";
            this.lbl_bkTime.Size = new System.Drawing.Size(65, 12);
            this.lbl_bkTime.TabIndex = 126;
            this.lbl_bkTime.Text = "备份时间：";
            // 
            // txtOperator
            // 
            this.txtOperator.Enabled = false;
            this.txtOperator.Location = new System.Drawing.Point(96, 39);
            this.txtOperator.Name = "txtOperator";
            this.txtOperator.Size = new System.Drawing.Size(169, 21);
            this.txtOperator.TabIndex = 122;
            // 
            // lbl_Operator
            // 
            this.lbl_Operator.AutoSize = true;
            this.lbl_Operator.Location = new System.Drawing.Point(13, 42);
            this.lbl_Operator.Name = "lbl_Operator";
            this.lbl_Operator.Size = new System.Drawing.Size(77, 12);
            this.lbl_Operator.TabIndex = 127;
            this.lbl_Operator.Text = "备份操作人：";
            // 
            // txtfilePath
            // 
            this.txtfilePath.Enabled = false;
            this.txtfilePath.Location = new System.Drawing.Point(356, 12);
            this.txtfilePath.Name = "txtfilePath";
            this.txtfilePath.Size = new System.Drawing.Size(239, 21);
            this.txtfilePath.TabIndex = 121;
            // 
            // lbl_filePath
            // 
            this.lbl_filePath.AutoSize = true;
            this.lbl_filePath.Location = new System.Drawing.Point(285, 15);
            this.lbl_filePath.Name = "lbl_filePath";
            this.lbl_filePath.Size = new System.Drawing.Size(65, 12);
            this.lbl_filePath.TabIndex = 124;
            this.lbl_filePath.Text = "备份路径：";
            // 
            // txtFileName
            // 
            this.txtFileName.Enabled = false;
            this.txtFileName.Location = new System.Drawing.Point(96, 12);
            this.txtFileName.Name = "txtFileName";
            this.txtFileName.Size = new System.Drawing.Size(169, 21);
            this.txtFileName.TabIndex = 120;
            // 
            // lbl_fileName
            // 
            this.lbl_fileName.AutoSize = true;
            this.lbl_fileName.Location = new System.Drawing.Point(37, 15);
            this.lbl_fileName.Name = "lbl_fileName";
            this.lbl_fileName.Size = new System.Drawing.Size(53, 12);
            this.lbl_fileName.TabIndex = 125;
            this.lbl_fileName.Text = "文件名：";
            // 
            // txtHuTime
            // 
            this.txtHuTime.Enabled = false;
            this.txtHuTime.Location = new System.Drawing.Point(356, 67);
            this.txtHuTime.Name = "txtHuTime";
            this.txtHuTime.Size = new System.Drawing.Size(239, 21);
            this.txtHuTime.TabIndex = 131;
            // 
            // lbl_hfTime
            // 
            this.lbl_hfTime.AutoSize = true;
            this.lbl_hfTime.Location = new System.Drawing.Point(285, 70);
            this.lbl_hfTime.Name = "lbl_hfTime";
            this.lbl_hfTime.Size = new System.Drawing.Size(65, 12);
            this.lbl_hfTime.TabIndex = 132;
            this.lbl_hfTime.Text = "恢复时间：";
            // 
            // txtHfOperator
            // 
            this.txtHfOperator.Enabled = false;
            this.txtHfOperator.Location = new System.Drawing.Point(96, 67);
            this.txtHfOperator.Name = "txtHfOperator";
            this.txtHfOperator.Size = new System.Drawing.Size(169, 21);
            this.txtHfOperator.TabIndex = 130;
            // 
            // lbl_hfOperator
            // 
            this.lbl_hfOperator.AutoSize = true;
            this.lbl_hfOperator.Location = new System.Drawing.Point(13, 70);
            this.lbl_hfOperator.Name = "lbl_hfOperator";
            this.lbl_hfOperator.Size = new System.Drawing.Size(77, 12);
            this.lbl_hfOperator.TabIndex = 133;
            this.lbl_hfOperator.Text = "恢复操作人：";
            // 
            // btnClose
            // 
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClose.Location = new System.Drawing.Point(356, 182);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(63, 23);
            this.btnClose.TabIndex = 135;
            this.btnClose.Text = "关 闭";
            this.btnClose.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSave
            // 
            this.btnSave.Image = ((System.Drawing.Image)(resources.GetObject("btnSave.Image")));
            this.btnSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSave.Location = new System.Drawing.Point(202, 182);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(63, 23);
            this.btnSave.TabIndex = 134;
            this.btnSave.Text = "保 存";
            this.btnSave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // sys_dbbackup_edit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(622, 224);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.txtHuTime);
            this.Controls.Add(this.lbl_hfTime);
            this.Controls.Add(this.txtHfOperator);
            this.Controls.Add(this.lbl_hfOperator);
            this.Controls.Add(this.txtMemo);
            this.Controls.Add(this.lbl_memo);
            this.Controls.Add(this.txtBkTime);
            this.Controls.Add(this.lbl_bkTime);
            this.Controls.Add(this.txtOperator);
            this.Controls.Add(this.lbl_Operator);
            this.Controls.Add(this.txtfilePath);
            this.Controls.Add(this.lbl_filePath);
            this.Controls.Add(this.txtFileName);
            this.Controls.Add(this.lbl_fileName);
            this.Name = "sys_dbbackup_edit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "编辑数据库备份说明";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.TextBox txtMemo;
        private System.Windows.Forms.Label lbl_memo;
        private System.Windows.Forms.TextBox txtBkTime;
        private System.Windows.Forms.Label lbl_bkTime;
        private System.Windows.Forms.TextBox txtOperator;
        private System.Windows.Forms.Label lbl_Operator;
        private System.Windows.Forms.TextBox txtfilePath;
        private System.Windows.Forms.Label lbl_filePath;
        private System.Windows.Forms.TextBox txtFileName;
        private System.Windows.Forms.Label lbl_fileName;
        private System.Windows.Forms.TextBox txtHuTime;
        private System.Windows.Forms.Label lbl_hfTime;
        private System.Windows.Forms.TextBox txtHfOperator;
        private System.Windows.Forms.Label lbl_hfOperator;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnSave;
    }
}
