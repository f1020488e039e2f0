namespace Callemex.SysLogin.WinForm
{
    partial class sys_range_select
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(sys_range_select));
            this.rdbClass = new System.Windows.Forms.RadioButton();
            this.rdbPosition = new System.Windows.Forms.RadioButton();
            this.rdbDept = new System.Windows.Forms.RadioButton();
            this.rdbUser = new System.Windows.Forms.RadioButton();
            this.rdbAll = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.BtnUserClearAll = new System.Windows.Forms.Button();
            this.BtnUserClear = new System.Windows.Forms.Button();
            this.BtnUserSelect = new System.Windows.Forms.Button();
            this.BtnUserSelectAll = new System.Windows.Forms.Button();
            this.lsbUserSelected = new System.Windows.Forms.ListBox();
            this.lsbUserUnSelect = new System.Windows.Forms.ListBox();
            this.lsbSelects = new System.Windows.Forms.ListBox();
            this.BtnClearAll = new System.Windows.Forms.Button();
            this.BtnClear = new System.Windows.Forms.Button();
            this.BtnSelect = new System.Windows.Forms.Button();
            this.BtnSelectAll = new System.Windows.Forms.Button();
            this.lblSelected = new System.Windows.Forms.Label();
            this.lblUnSelect = new System.Windows.Forms.Label();
            this.lsbSelected = new System.Windows.Forms.ListBox();
            this.lsbUnSelect = new System.Windows.Forms.ListBox();
            this.BtnSave = new System.Windows.Forms.Button();
            this.BtnClose = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.grpOther = new System.Windows.Forms.Panel();
            this.lblSelOther = new System.Windows.Forms.Label();
            this.pannel2 = new System.Windows.Forms.Panel();
            this.lblpanel2 = new System.Windows.Forms.Label();
            this.radioDept = new System.Windows.Forms.RadioButton();
            this.radioPos = new System.Windows.Forms.RadioButton();
            this.radioGrade = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.radioSelectAllDept = new System.Windows.Forms.RadioButton();
            this.radioUnDept = new System.Windows.Forms.RadioButton();
            this.radioSubDept = new System.Windows.Forms.RadioButton();
            this.grpOther.SuspendLayout();
            this.pannel2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // rdbClass
            // 
            this.rdbClass.AutoSize = true;
            this.rdbClass.Location = new System.Drawing.Point(350, 30);
            this.rdbClass.Name = "rdbClass";
            this.rdbClass.Size = new System.Drawing.Size(59, 16);
            this.rdbClass.TabIndex = 4;
            this.rdbClass.TabStop = true;
            this.rdbClass.Text = "按级别";
            this.rdbClass.UseVisualStyleBackColor = true;
            this.rdbClass.CheckedChanged += new System.EventHandler(this.rdbClass_CheckedChanged);
            // 
            // rdbPosition
            // 
            this.rdbPosition.AutoSize = true;
            this.rdbPosition.Location = new System.Drawing.Point(278, 30);
            this.rdbPosition.Name = "rdbPosition";
            this.rdbPosition.Size = new System.Drawing.Size(59, 16);
            this.rdbPosition.TabIndex = 3;
            this.rdbPosition.TabStop = true;
            this.rdbPosition.Text = "按职位";
            this.rdbPosition.UseVisualStyleBackColor = true;
            this.rdbPosition.CheckedChanged += new System.EventHandler(this.rdbPosition_CheckedChanged);
            // 
            // rdbDept
            // 
            this.rdbDept.AutoSize = true;
            this.rdbDept.Location = new System.Drawing.Point(205, 30);
            this.rdbDept.Name = "rdbDept";
            this.rdbDept.Size = new System.Drawing.Size(59, 16);
            this.rdbDept.TabIndex = 2;
            this.rdbDept.TabStop = true;
            this.rdbDept.Text = "按部门";
            this.rdbDept.UseVisualStyleBackColor = true;
            this.rdbDept.CheckedChanged += new System.EventHandler(this.rdbDept_CheckedChanged);
            // 
            // rdbUser
            // 
            this.rdbUser.AutoSize = true;
            this.rdbUser.Location = new System.Drawing.Point(132, 30);
            this.rdbUser.Name = "rdbUser";
            this.rdbUser.Size = new System.Drawing.Size(59, 16);
            this.rdbUser.TabIndex = 1;
            this.rdbUser.TabStop = true;
            this.rdbUser.Text = "按人员";
            this.rdbUser.UseVisualStyleBackColor = true;
            this.rdbUser.CheckedChanged += new System.EventHandler(this.rdbUser_CheckedChanged);
            // 
            // rdbAll
            // 
            this.rdbAll.AutoSize = true;
            this.rdbAll.Location = new System.Drawing.Point(50, 30);
            this.rdbAll.Name = "rdbAll";
            this.rdbAll.Size = new System.Drawing.Size(71, 16);
            this.rdbAll.TabIndex = 0;
            this.rdbAll.TabStop = true;
            this.rdbAll.Text = "全部人员";
            this.rdbAll.UseVisualStyleBackColor = true;
            this.rdbAll.CheckedChanged += new System.EventHandler(this.rdbAll_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(635, 12);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 17;
            this.label2.Text = "已选择人员";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(327, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 17;
            this.label1.Text = "可选择人员";
            // 
            // BtnUserClearAll
            // 
            this.BtnUserClearAll.Image = ((System.Drawing.Image)(resources.GetObject("BtnUserClearAll.Image")));
            this.BtnUserClearAll.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.BtnUserClearAll.Location = new System.Drawing.Point(479, 206);
            this.BtnUserClearAll.Name = "BtnUserClearAll";
            this.BtnUserClearAll.Size = new System.Drawing.Size(63, 23);
            this.BtnUserClearAll.TabIndex = 16;
            this.BtnUserClearAll.Text = "全 清";
            this.BtnUserClearAll.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.BtnUserClearAll.UseVisualStyleBackColor = true;
            this.BtnUserClearAll.Click += new System.EventHandler(this.BtnUserClearAll_Click);
            // 
            // BtnUserClear
            // 
            this.BtnUserClear.Image = ((System.Drawing.Image)(resources.GetObject("BtnUserClear.Image")));
            this.BtnUserClear.Location = new System.Drawing.Point(479, 159);
            this.BtnUserClear.Name = "BtnUserClear";
            this.BtnUserClear.Size = new System.Drawing.Size(63, 23);
            this.BtnUserClear.TabIndex = 15;
            this.BtnUserClear.UseVisualStyleBackColor = true;
            this.BtnUserClear.Click += new System.EventHandler(this.BtnUserClear_Click);
            // 
            // BtnUserSelect
            // 
            this.BtnUserSelect.Image = ((System.Drawing.Image)(resources.GetObject("BtnUserSelect.Image")));
            this.BtnUserSelect.Location = new System.Drawing.Point(479, 113);
            this.BtnUserSelect.Name = "BtnUserSelect";
            this.BtnUserSelect.Size = new System.Drawing.Size(63, 23);
            this.BtnUserSelect.TabIndex = 14;
            this.BtnUserSelect.UseVisualStyleBackColor = true;
            this.BtnUserSelect.Click += new System.EventHandler(this.BtnUserSelect_Click);
            // 
            // BtnUserSelectAll
            // 
            this.BtnUserSelectAll.Image = ((System.Drawing.Image)(resources.GetObject("BtnUserSelectAll.Image")));
            this.BtnUserSelectAll.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.BtnUserSelectAll.Location = new System.Drawing.Point(479, 65);
            this.BtnUserSelectAll.Name = "BtnUserSelectAll";
            this.BtnUserSelectAll.Size = new System.Drawing.Size(63, 23);
            this.BtnUserSelectAll.TabIndex = 13;
            this.BtnUserSelectAll.Text = "全 选";
            this.BtnUserSelectAll.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.BtnUserSelectAll.UseVisualStyleBackColor = true;
            this.BtnUserSelectAll.Click += new System.EventHandler(this.BtnUserSelectAll_Click);
            // 
            // lsbUserSelected
            // 
            this.lsbUserSelected.FormattingEnabled = true;
            this.lsbUserSelected.ItemHeight = 12;
            this.lsbUserSelected.Location = new System.Drawing.Point(570, 33);
            this.lsbUserSelected.Name = "lsbUserSelected";
            this.lsbUserSelected.Size = new System.Drawing.Size(193, 256);
            this.lsbUserSelected.TabIndex = 12;
            this.lsbUserSelected.DoubleClick += new System.EventHandler(this.lsbUserSelected_DoubleClick);
            // 
            // lsbUserUnSelect
            // 
            this.lsbUserUnSelect.FormattingEnabled = true;
            this.lsbUserUnSelect.ItemHeight = 12;
            this.lsbUserUnSelect.Location = new System.Drawing.Point(269, 33);
            this.lsbUserUnSelect.Name = "lsbUserUnSelect";
            this.lsbUserUnSelect.Size = new System.Drawing.Size(192, 256);
            this.lsbUserUnSelect.TabIndex = 11;
            this.lsbUserUnSelect.DoubleClick += new System.EventHandler(this.lsbUserUnSelect_DoubleClick);
            // 
            // lsbSelects
            // 
            this.lsbSelects.FormattingEnabled = true;
            this.lsbSelects.ItemHeight = 12;
            this.lsbSelects.Location = new System.Drawing.Point(19, 33);
            this.lsbSelects.Name = "lsbSelects";
            this.lsbSelects.Size = new System.Drawing.Size(230, 256);
            this.lsbSelects.TabIndex = 9;
            this.lsbSelects.SelectedIndexChanged += new System.EventHandler(this.lsbSelects_SelectedIndexChanged);
            // 
            // BtnClearAll
            // 
            this.BtnClearAll.Image = ((System.Drawing.Image)(resources.GetObject("BtnClearAll.Image")));
            this.BtnClearAll.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.BtnClearAll.Location = new System.Drawing.Point(365, 213);
            this.BtnClearAll.Name = "BtnClearAll";
            this.BtnClearAll.Size = new System.Drawing.Size(63, 23);
            this.BtnClearAll.TabIndex = 7;
            this.BtnClearAll.Text = "全 清";
            this.BtnClearAll.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.BtnClearAll.UseVisualStyleBackColor = true;
            this.BtnClearAll.Click += new System.EventHandler(this.BtnClearAll_Click);
            // 
            // BtnClear
            // 
            this.BtnClear.Image = ((System.Drawing.Image)(resources.GetObject("BtnClear.Image")));
            this.BtnClear.Location = new System.Drawing.Point(365, 170);
            this.BtnClear.Name = "BtnClear";
            this.BtnClear.Size = new System.Drawing.Size(63, 23);
            this.BtnClear.TabIndex = 6;
            this.BtnClear.UseVisualStyleBackColor = true;
            this.BtnClear.Click += new System.EventHandler(this.BtnClear_Click);
            // 
            // BtnSelect
            // 
            this.BtnSelect.Image = ((System.Drawing.Image)(resources.GetObject("BtnSelect.Image")));
            this.BtnSelect.Location = new System.Drawing.Point(365, 124);
            this.BtnSelect.Name = "BtnSelect";
            this.BtnSelect.Size = new System.Drawing.Size(63, 23);
            this.BtnSelect.TabIndex = 5;
            this.BtnSelect.UseVisualStyleBackColor = true;
            this.BtnSelect.Click += new System.EventHandler(this.BtnSelect_Click);
            // 
            // BtnSelectAll
            // 
            this.BtnSelectAll.Image = ((System.Drawing.Image)(resources.GetObject("BtnSelectAll.Image")));
            this.BtnSelectAll.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.BtnSelectAll.Location = new System.Drawing.Point(365, 76);
            this.BtnSelectAll.Name = "BtnSelectAll";
            this.BtnSelectAll.Size = new System.Drawing.Size(63, 23);
            this.BtnSelectAll.TabIndex = 4;
            this.BtnSelectAll.Text = "全 选";
            this.BtnSelectAll.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.BtnSelectAll.UseVisualStyleBackColor = true;
            this.BtnSelectAll.Click += new System.EventHandler(this.BtnSelectAll_Click);
            // 
            // lblSelected
            // 
            this.lblSelected.AutoSize = true;
            this.lblSelected.Location = new System.Drawing.Point(522, 8);
            this.lblSelected.Name = "lblSelected";
            this.lblSelected.Size = new System.Drawing.Size(41, 12);
            this.lblSelected.TabIndex = 1;
            this.lblSelected.Text = "[已选]";
            // 
            // lblUnSelect
            // 
            this.lblUnSelect.AutoSize = true;
            this.lblUnSelect.Location = new System.Drawing.Point(118, 8);
            this.lblUnSelect.Name = "lblUnSelect";
            this.lblUnSelect.Size = new System.Drawing.Size(41, 12);
            this.lblUnSelect.TabIndex = 1;
            this.lblUnSelect.Text = "[可选]";
            // 
            // lsbSelected
            // 
            this.lsbSelected.FormattingEnabled = true;
            this.lsbSelected.ItemHeight = 12;
            this.lsbSelected.Location = new System.Drawing.Point(457, 37);
            this.lsbSelected.Name = "lsbSelected";
            this.lsbSelected.Size = new System.Drawing.Size(297, 268);
            this.lsbSelected.TabIndex = 0;
            this.lsbSelected.DoubleClick += new System.EventHandler(this.lsbSelected_DoubleClick);
            // 
            // lsbUnSelect
            // 
            this.lsbUnSelect.FormattingEnabled = true;
            this.lsbUnSelect.ItemHeight = 12;
            this.lsbUnSelect.Location = new System.Drawing.Point(23, 37);
            this.lsbUnSelect.Name = "lsbUnSelect";
            this.lsbUnSelect.Size = new System.Drawing.Size(310, 268);
            this.lsbUnSelect.TabIndex = 0;
            this.lsbUnSelect.DoubleClick += new System.EventHandler(this.lsbUnSelect_DoubleClick);
            // 
            // BtnSave
            // 
            this.BtnSave.Image = ((System.Drawing.Image)(resources.GetObject("BtnSave.Image")));
            this.BtnSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.BtnSave.Location = new System.Drawing.Point(335, 428);
            this.BtnSave.Name = "BtnSave";
            this.BtnSave.Size = new System.Drawing.Size(61, 23);
            this.BtnSave.TabIndex = 2;
            this.BtnSave.Text = "确 定";
            this.BtnSave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.BtnSave.UseVisualStyleBackColor = true;
            this.BtnSave.Click += new System.EventHandler(this.BtnSave_Click);
            // 
            // BtnClose
            // 
            this.BtnClose.Image = ((System.Drawing.Image)(resources.GetObject("BtnClose.Image")));
            this.BtnClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.BtnClose.Location = new System.Drawing.Point(436, 428);
            this.BtnClose.Name = "BtnClose";
            this.BtnClose.Size = new System.Drawing.Size(61, 23);
            this.BtnClose.TabIndex = 3;
            this.BtnClose.Text = "取 消";
            this.BtnClose.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.BtnClose.UseVisualStyleBackColor = true;
            this.BtnClose.Click += new System.EventHandler(this.BtnClose_Click);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Location = new System.Drawing.Point(12, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(782, 52);
            this.panel1.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(21, 6);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "范围类型";
            // 
            // grpOther
            // 
            this.grpOther.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.grpOther.Controls.Add(this.BtnSelect);
            this.grpOther.Controls.Add(this.lsbUnSelect);
            this.grpOther.Controls.Add(this.BtnClearAll);
            this.grpOther.Controls.Add(this.lsbSelected);
            this.grpOther.Controls.Add(this.lblUnSelect);
            this.grpOther.Controls.Add(this.BtnClear);
            this.grpOther.Controls.Add(this.lblSelected);
            this.grpOther.Controls.Add(this.BtnSelectAll);
            this.grpOther.Location = new System.Drawing.Point(12, 73);
            this.grpOther.Name = "grpOther";
            this.grpOther.Size = new System.Drawing.Size(782, 342);
            this.grpOther.TabIndex = 18;
            // 
            // lblSelOther
            // 
            this.lblSelOther.AutoSize = true;
            this.lblSelOther.Location = new System.Drawing.Point(25, 67);
            this.lblSelOther.Name = "lblSelOther";
            this.lblSelOther.Size = new System.Drawing.Size(35, 12);
            this.lblSelOther.TabIndex = 19;
            this.lblSelOther.Text = "选 择";
            // 
            // pannel2
            // 
            this.pannel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pannel2.Controls.Add(this.groupBox2);
            this.pannel2.Controls.Add(this.groupBox1);
            this.pannel2.Controls.Add(this.label1);
            this.pannel2.Controls.Add(this.lsbSelects);
            this.pannel2.Controls.Add(this.label2);
            this.pannel2.Controls.Add(this.BtnUserClearAll);
            this.pannel2.Controls.Add(this.lsbUserUnSelect);
            this.pannel2.Controls.Add(this.BtnUserClear);
            this.pannel2.Controls.Add(this.lsbUserSelected);
            this.pannel2.Controls.Add(this.BtnUserSelectAll);
            this.pannel2.Controls.Add(this.BtnUserSelect);
            this.pannel2.Location = new System.Drawing.Point(12, 73);
            this.pannel2.Name = "pannel2";
            this.pannel2.Size = new System.Drawing.Size(782, 342);
            this.pannel2.TabIndex = 20;
            // 
            // lblpanel2
            // 
            this.lblpanel2.AutoSize = true;
            this.lblpanel2.Location = new System.Drawing.Point(24, 67);
            this.lblpanel2.Name = "lblpanel2";
            this.lblpanel2.Size = new System.Drawing.Size(35, 12);
            this.lblpanel2.TabIndex = 0;
            this.lblpanel2.Text = "选 择";
            // 
            // radioDept
            // 
            this.radioDept.AutoSize = true;
            this.radioDept.Location = new System.Drawing.Point(4, 9);
            this.radioDept.Name = "radioDept";
            this.radioDept.Size = new System.Drawing.Size(71, 16);
            this.radioDept.TabIndex = 18;
            this.radioDept.TabStop = true;
            this.radioDept.Text = "部门条件";
            this.radioDept.UseVisualStyleBackColor = true;
            this.radioDept.CheckedChanged += new System.EventHandler(this.radioDept_CheckedChanged);
            // 
            // radioPos
            // 
            this.radioPos.AutoSize = true;
            this.radioPos.Location = new System.Drawing.Point(78, 9);
            this.radioPos.Name = "radioPos";
            this.radioPos.Size = new System.Drawing.Size(71, 16);
            this.radioPos.TabIndex = 19;
            this.radioPos.TabStop = true;
            this.radioPos.Text = "职位条件";
            this.radioPos.UseVisualStyleBackColor = true;
            this.radioPos.CheckedChanged += new System.EventHandler(this.radioPos_CheckedChanged);
            // 
            // radioGrade
            // 
            this.radioGrade.AutoSize = true;
            this.radioGrade.Location = new System.Drawing.Point(156, 9);
            this.radioGrade.Name = "radioGrade";
            this.radioGrade.Size = new System.Drawing.Size(71, 16);
            this.radioGrade.TabIndex = 20;
            this.radioGrade.TabStop = true;
            this.radioGrade.Text = "级别条件";
            this.radioGrade.UseVisualStyleBackColor = true;
            this.radioGrade.CheckedChanged += new System.EventHandler(this.radioGrade_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioGrade);
            this.groupBox1.Controls.Add(this.radioDept);
            this.groupBox1.Controls.Add(this.radioPos);
            this.groupBox1.Location = new System.Drawing.Point(19, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(232, 28);
            this.groupBox1.TabIndex = 18;
            this.groupBox1.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.radioSubDept);
            this.groupBox2.Controls.Add(this.radioUnDept);
            this.groupBox2.Controls.Add(this.radioSelectAllDept);
            this.groupBox2.Location = new System.Drawing.Point(19, 290);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(232, 32);
            this.groupBox2.TabIndex = 19;
            this.groupBox2.TabStop = false;
            // 
            // radioSelectAllDept
            // 
            this.radioSelectAllDept.AutoSize = true;
            this.radioSelectAllDept.Location = new System.Drawing.Point(4, 11);
            this.radioSelectAllDept.Name = "radioSelectAllDept";
            this.radioSelectAllDept.Size = new System.Drawing.Size(71, 16);
            this.radioSelectAllDept.TabIndex = 2;
            this.radioSelectAllDept.TabStop = true;
            this.radioSelectAllDept.Text = "所有部门";
            this.radioSelectAllDept.UseVisualStyleBackColor = true;
            this.radioSelectAllDept.CheckedChanged += new System.EventHandler(this.radioSelectAllDept_CheckedChanged);
            // 
            // radioUnDept
            // 
            this.radioUnDept.AutoSize = true;
            this.radioUnDept.Location = new System.Drawing.Point(78, 11);
            this.radioUnDept.Name = "radioUnDept";
            this.radioUnDept.Size = new System.Drawing.Size(59, 16);
            this.radioUnDept.TabIndex = 3;
            this.radioUnDept.TabStop = true;
            this.radioUnDept.Text = "无部门";
            this.radioUnDept.UseVisualStyleBackColor = true;
            this.radioUnDept.CheckedChanged += new System.EventHandler(this.radioUnDept_CheckedChanged);
            // 
            // radioSubDept
            // 
            this.radioSubDept.AutoSize = true;
            this.radioSubDept.Location = new System.Drawing.Point(143, 11);
            this.radioSubDept.Name = "radioSubDept";
            this.radioSubDept.Size = new System.Drawing.Size(83, 16);
            this.radioSubDept.TabIndex = 4;
            this.radioSubDept.TabStop = true;
            this.radioSubDept.Text = "包括子部门";
            this.radioSubDept.UseVisualStyleBackColor = true;
            this.radioSubDept.CheckedChanged += new System.EventHandler(this.radioSubDept_CheckedChanged);
            // 
            // sys_range_select
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(811, 460);
            this.Controls.Add(this.lblpanel2);
            this.Controls.Add(this.pannel2);
            this.Controls.Add(this.lblSelOther);
            this.Controls.Add(this.grpOther);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.rdbClass);
            this.Controls.Add(this.rdbPosition);
            this.Controls.Add(this.BtnClose);
            this.Controls.Add(this.rdbDept);
            this.Controls.Add(this.BtnSave);
            this.Controls.Add(this.rdbUser);
            this.Controls.Add(this.rdbAll);
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "sys_range_select";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "选择控件";
            this.grpOther.ResumeLayout(false);
            this.grpOther.PerformLayout();
            this.pannel2.ResumeLayout(false);
            this.pannel2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.RadioButton rdbPosition;
        private System.Windows.Forms.RadioButton rdbDept;
        private System.Windows.Forms.RadioButton rdbUser;
        private System.Windows.Forms.RadioButton rdbAll;
        private System.Windows.Forms.RadioButton rdbClass;
        private System.Windows.Forms.Label lblSelected;
        private System.Windows.Forms.Label lblUnSelect;
        private System.Windows.Forms.ListBox lsbSelected;
        private System.Windows.Forms.ListBox lsbUnSelect;
        private System.Windows.Forms.Button BtnSave;
        private System.Windows.Forms.Button BtnClose;
        private System.Windows.Forms.Button BtnClearAll;
        private System.Windows.Forms.Button BtnClear;
        private System.Windows.Forms.Button BtnSelect;
        private System.Windows.Forms.Button BtnSelectAll;
        private System.Windows.Forms.ListBox lsbSelects;
        private System.Windows.Forms.ListBox lsbUserSelected;
        private System.Windows.Forms.ListBox lsbUserUnSelect;
        private System.Windows.Forms.Button BtnUserClearAll;
        private System.Windows.Forms.Button BtnUserClear;
        private System.Windows.Forms.Button BtnUserSelect;
        private System.Windows.Forms.Button BtnUserSelectAll;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel grpOther;
        private System.Windows.Forms.Label lblSelOther;
        private System.Windows.Forms.Panel pannel2;
        private System.Windows.Forms.Label lblpanel2;
        private System.Windows.Forms.RadioButton radioGrade;
        private System.Windows.Forms.RadioButton radioPos;
        private System.Windows.Forms.RadioButton radioDept;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton radioSubDept;
        private System.Windows.Forms.RadioButton radioUnDept;
        private System.Windows.Forms.RadioButton radioSelectAllDept;
    }
}
