namespace Callemex.Asm.WinForm
{
    partial class eam_apply_deal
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

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(eam_apply_deal));
            this.panel1 = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.dtpRegEnd = new System.Windows.Forms.DateTimePicker();
            this.dtpRegStart = new System.Windows.Forms.DateTimePicker();
            this.lbl_insDt = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbState = new System.Windows.Forms.ComboBox();
            this.btnQuery = new System.Windows.Forms.Button();
            this.hid_txtDeptId = new System.Windows.Forms.TextBox();
            this.hid_txtUserId = new System.Windows.Forms.TextBox();
            this.pbSelDept = new System.Windows.Forms.PictureBox();
            this.txtDeptName = new System.Windows.Forms.TextBox();
            this.lbl_useDeptId = new System.Windows.Forms.Label();
            this.pbSelUser = new System.Windows.Forms.PictureBox();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.lbl_useUserId = new System.Windows.Forms.Label();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.btnConfirm = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.isSelected = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.edit = new System.Windows.Forms.DataGridViewLinkColumn();
            this.printReport = new System.Windows.Forms.DataGridViewLinkColumn();
            this.applyCode = new System.Windows.Forms.DataGridViewLinkColumn();
            this.applyDept = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.applyUser = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.registerTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.confirmUser = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.confirmTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.state = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.stateCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.memo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.attachFile = new System.Windows.Forms.DataGridViewLinkColumn();
            this.id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.chkAllPage = new System.Windows.Forms.CheckBox();
            this.pager1 = new Callemex.UserControlPager.Pager();
            this.chkAll = new System.Windows.Forms.CheckBox();
            this.dataGridViewCheckBoxColumn1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbSelDept)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSelUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.dtpRegEnd);
            this.panel1.Controls.Add(this.dtpRegStart);
            this.panel1.Controls.Add(this.lbl_insDt);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.cmbState);
            this.panel1.Controls.Add(this.btnQuery);
            this.panel1.Controls.Add(this.hid_txtDeptId);
            this.panel1.Controls.Add(this.hid_txtUserId);
            this.panel1.Controls.Add(this.pbSelDept);
            this.panel1.Controls.Add(this.txtDeptName);
            this.panel1.Controls.Add(this.lbl_useDeptId);
            this.panel1.Controls.Add(this.pbSelUser);
            this.panel1.Controls.Add(this.txtUserName);
            this.panel1.Controls.Add(this.lbl_useUserId);
            this.panel1.Controls.Add(this.btnClear);
            this.panel1.Controls.Add(this.btnRefresh);
            this.panel1.Location = new System.Drawing.Point(10, 10);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(824, 73);
            this.panel1.TabIndex = 0;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(595, 42);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(11, 12);
            this.label4.TabIndex = 124;
            this.label4.Text = "-";
            // 
            // dtpRegEnd
            // 
            this.dtpRegEnd.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dtpRegEnd.Location = new System.Drawing.Point(610, 38);
            this.dtpRegEnd.Name = "dtpRegEnd";
            this.dtpRegEnd.Size = new System.Drawing.Size(125, 21);
            this.dtpRegEnd.TabIndex = 122;
            this.dtpRegEnd.ValueChanged += new System.EventHandler(this.dtpRegEnd_ValueChanged);
            // 
            // dtpRegStart
            // 
            this.dtpRegStart.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dtpRegStart.Location = new System.Drawing.Point(466, 38);
            this.dtpRegStart.Name = "dtpRegStart";
            this.dtpRegStart.Size = new System.Drawing.Size(125, 21);
            this.dtpRegStart.TabIndex = 121;
            this.dtpRegStart.ValueChanged += new System.EventHandler(this.dtpRegStart_ValueChanged);
            // 
            // lbl_insDt
            // 
            this.lbl_insDt.AutoSize = true;
            this.lbl_insDt.Location = new System.Drawing.Point(395, 42);
            this.lbl_insDt.Name = "lbl_insDt";
            this.lbl_insDt.Size = new System.Drawing.Size(65, 12);
            this.lbl_insDt.TabIndex = 123;
            this.lbl_insDt.Text = "登记时间：";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(27, 42);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 83;
            this.label2.Text = "单据状态：";
            // 
            // cmbState
            // 
            this.cmbState.FormattingEnabled = true;
            this.cmbState.Location = new System.Drawing.Point(98, 38);
            this.cmbState.Name = "cmbState";
            this.cmbState.Size = new System.Drawing.Size(230, 20);
            this.cmbState.TabIndex = 82;
            // 
            // btnQuery
            // 
            this.btnQuery.Image = ((System.Drawing.Image)(resources.GetObject("btnQuery.Image")));
            this.btnQuery.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnQuery.Location = new System.Drawing.Point(749, 37);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(63, 23);
            this.btnQuery.TabIndex = 21;
            this.btnQuery.Text = "查 询";
            this.btnQuery.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnQuery.UseVisualStyleBackColor = true;
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // hid_txtDeptId
            // 
            this.hid_txtDeptId.Location = new System.Drawing.Point(334, 38);
            this.hid_txtDeptId.Name = "hid_txtDeptId";
            this.hid_txtDeptId.Size = new System.Drawing.Size(44, 21);
            this.hid_txtDeptId.TabIndex = 81;
            this.hid_txtDeptId.Visible = false;
            // 
            // hid_txtUserId
            // 
            this.hid_txtUserId.Location = new System.Drawing.Point(334, 10);
            this.hid_txtUserId.Name = "hid_txtUserId";
            this.hid_txtUserId.Size = new System.Drawing.Size(44, 21);
            this.hid_txtUserId.TabIndex = 80;
            this.hid_txtUserId.Visible = false;
            // 
            // pbSelDept
            // 
            this.pbSelDept.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbSelDept.Image = ((System.Drawing.Image)(resources.GetObject("pbSelDept.Image")));
            this.pbSelDept.Location = new System.Drawing.Point(715, 11);
            this.pbSelDept.Name = "pbSelDept";
            this.pbSelDept.Size = new System.Drawing.Size(20, 20);
            this.pbSelDept.TabIndex = 79;
            this.pbSelDept.TabStop = false;
            this.pbSelDept.Click += new System.EventHandler(this.pbSelDept_Click);
            // 
            // txtDeptName
            // 
            this.txtDeptName.Enabled = false;
            this.txtDeptName.Location = new System.Drawing.Point(466, 10);
            this.txtDeptName.Name = "txtDeptName";
            this.txtDeptName.Size = new System.Drawing.Size(238, 21);
            this.txtDeptName.TabIndex = 77;
            // 
            // lbl_useDeptId
            // 
            this.lbl_useDeptId.AutoSize = true;
            this.lbl_useDeptId.Location = new System.Drawing.Point(395, 13);
            this.lbl_useDeptId.Name = "lbl_useDeptId";
            this.lbl_useDeptId.Size = new System.Drawing.Size(65, 12);
            this.lbl_useDeptId.TabIndex = 74;
            this.lbl_useDeptId.Text = "领用部门：";
            // 
            // pbSelUser
            // 
            this.pbSelUser.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbSelUser.Image = ((System.Drawing.Image)(resources.GetObject("pbSelUser.Image")));
            this.pbSelUser.Location = new System.Drawing.Point(308, 11);
            this.pbSelUser.Name = "pbSelUser";
            this.pbSelUser.Size = new System.Drawing.Size(20, 20);
            this.pbSelUser.TabIndex = 78;
            this.pbSelUser.TabStop = false;
            this.pbSelUser.Click += new System.EventHandler(this.pbSelUser_Click);
            // 
            // txtUserName
            // 
            this.txtUserName.Enabled = false;
            this.txtUserName.Location = new System.Drawing.Point(98, 10);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(199, 21);
            this.txtUserName.TabIndex = 76;
            // 
            // lbl_useUserId
            // 
            this.lbl_useUserId.AutoSize = true;
            this.lbl_useUserId.Location = new System.Drawing.Point(27, 13);
            this.lbl_useUserId.Name = "lbl_useUserId";
            this.lbl_useUserId.Size = new System.Drawing.Size(65, 12);
            this.lbl_useUserId.TabIndex = 75;
            this.lbl_useUserId.Text = "领用人员：";
            // 
            // btnClear
            // 
            this.btnClear.Image = ((System.Drawing.Image)(resources.GetObject("btnClear.Image")));
            this.btnClear.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClear.Location = new System.Drawing.Point(749, 9);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(63, 23);
            this.btnClear.TabIndex = 125;
            this.btnClear.Text = "清 空";
            this.btnClear.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Location = new System.Drawing.Point(761, 13);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(40, 15);
            this.btnRefresh.TabIndex = 16;
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(20, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "查询条件";
            // 
            // btnConfirm
            // 
            this.btnConfirm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnConfirm.Image = ((System.Drawing.Image)(resources.GetObject("btnConfirm.Image")));
            this.btnConfirm.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnConfirm.Location = new System.Drawing.Point(695, 96);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(63, 23);
            this.btnConfirm.TabIndex = 11;
            this.btnConfirm.Text = "确 认";
            this.btnConfirm.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnConfirm.UseVisualStyleBackColor = true;
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDelete.Image = ((System.Drawing.Image)(resources.GetObject("btnDelete.Image")));
            this.btnDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDelete.Location = new System.Drawing.Point(772, 96);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(63, 23);
            this.btnDelete.TabIndex = 12;
            this.btnDelete.Text = "删 除";
            this.btnDelete.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.isSelected,
            this.edit,
            this.printReport,
            this.applyCode,
            this.applyDept,
            this.applyUser,
            this.registerTime,
            this.confirmUser,
            this.confirmTime,
            this.state,
            this.stateCode,
            this.memo,
            this.attachFile,
            this.id});
            this.dataGridView1.GridColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.dataGridView1.Location = new System.Drawing.Point(10, 125);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(825, 542);
            this.dataGridView1.TabIndex = 13;
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            this.dataGridView1.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dataGridView1_CellPainting);
            this.dataGridView1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dataGridView1_MouseMove);
            // 
            // isSelected
            // 
            this.isSelected.FalseValue = "0";
            this.isSelected.HeaderText = "";
            this.isSelected.Name = "isSelected";
            this.isSelected.TrueValue = "1";
            this.isSelected.Width = 20;
            // 
            // edit
            // 
            this.edit.HeaderText = "";
            this.edit.Name = "edit";
            this.edit.Text = "修改";
            this.edit.UseColumnTextForLinkValue = true;
            this.edit.Width = 40;
            // 
            // printReport
            // 
            this.printReport.HeaderText = "";
            this.printReport.Name = "printReport";
            this.printReport.Text = "报表";
            this.printReport.UseColumnTextForLinkValue = true;
            this.printReport.Width = 40;
            // 
            // applyCode
            // 
            this.applyCode.DataPropertyName = "ASM_B2_60";
            this.applyCode.HeaderText = "单据编号";
            this.applyCode.Name = "applyCode";
            this.applyCode.Text = "";
            // 
            // applyDept
            // 
            this.applyDept.DataPropertyName = "drawDeptName";
            this.applyDept.HeaderText = "领用部门";
            this.applyDept.Name = "applyDept";
            // 
            // applyUser
            // 
            this.applyUser.DataPropertyName = "drawUserName";
            this.applyUser.HeaderText = "领用人员";
            this.applyUser.Name = "applyUser";
            // 
            // registerTime
            // 
            this.registerTime.DataPropertyName = "ASM_B2_40";
            this.registerTime.HeaderText = "登记时间";
            this.registerTime.Name = "registerTime";
            this.registerTime.Width = 120;
            // 
            // confirmUser
            // 
            this.confirmUser.DataPropertyName = "confirmPerson";
            this.confirmUser.HeaderText = "确认人员";
            this.confirmUser.Name = "confirmUser";
            this.confirmUser.Visible = false;
            // 
            // confirmTime
            // 
            this.confirmTime.DataPropertyName = "ASM_B2_260";
            this.confirmTime.HeaderText = "确认时间";
            this.confirmTime.Name = "confirmTime";
            this.confirmTime.Width = 120;
            // 
            // state
            // 
            this.state.DataPropertyName = "applyState";
            this.state.HeaderText = "单据状态";
            this.state.Name = "state";
            this.state.Width = 80;
            // 
            // stateCode
            // 
            this.stateCode.DataPropertyName = "ASM_B2_80";
            this.stateCode.HeaderText = "单据状态编号";
            this.stateCode.Name = "stateCode";
            this.stateCode.Visible = false;
            // 
            // memo
            // 
            this.memo.DataPropertyName = "ASM_B2_50";
            this.memo.HeaderText = "领用备注";
            this.memo.Name = "memo";
            // 
            // attachFile
            // 
            this.attachFile.HeaderText = "附件";
            this.attachFile.Name = "attachFile";
            this.attachFile.Text = "查看";
            this.attachFile.UseColumnTextForLinkValue = true;
            // 
            // id
            // 
            this.id.DataPropertyName = "ASM_B2_10";
            this.id.HeaderText = "id";
            this.id.Name = "id";
            this.id.Visible = false;
            // 
            // chkAllPage
            // 
            this.chkAllPage.AutoSize = true;
            this.chkAllPage.Location = new System.Drawing.Point(54, 103);
            this.chkAllPage.Name = "chkAllPage";
            this.chkAllPage.Size = new System.Drawing.Size(72, 16);
            this.chkAllPage.TabIndex = 14;
            this.chkAllPage.Text = "单页全选";
            this.chkAllPage.UseVisualStyleBackColor = true;
            this.chkAllPage.CheckedChanged += new System.EventHandler(this.chkAllPage_CheckedChanged);
            // 
            // pager1
            // 
            this.pager1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pager1.Location = new System.Drawing.Point(10, 669);
            this.pager1.Name = "pager1";
            this.pager1.NMax = 0;
            this.pager1.PageCount = 0;
            this.pager1.PageCurrent = 0;
            this.pager1.PageSize = 20;
            this.pager1.Size = new System.Drawing.Size(825, 30);
            this.pager1.TabIndex = 15;
            this.pager1.EventPaging += new Callemex.UserControlPager.EventPagingHandler(this.pager1_EventPaging);
            // 
            // chkAll
            // 
            this.chkAll.AutoSize = true;
            this.chkAll.Location = new System.Drawing.Point(132, 103);
            this.chkAll.Name = "chkAll";
            this.chkAll.Size = new System.Drawing.Size(72, 16);
            this.chkAll.TabIndex = 17;
            this.chkAll.Text = "全部全选";
            this.chkAll.UseVisualStyleBackColor = true;
            this.chkAll.CheckedChanged += new System.EventHandler(this.chkAll_CheckedChanged);
            // 
            // dataGridViewCheckBoxColumn1
            // 
            this.dataGridViewCheckBoxColumn1.FalseValue = "0";
            this.dataGridViewCheckBoxColumn1.HeaderText = "";
            this.dataGridViewCheckBoxColumn1.Name = "dataGridViewCheckBoxColumn1";
            this.dataGridViewCheckBoxColumn1.TrueValue = "1";
            this.dataGridViewCheckBoxColumn1.Width = 20;
            // 
            // eam_apply_deal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(843, 713);
            this.Controls.Add(this.chkAll);
            this.Controls.Add(this.pager1);
            this.Controls.Add(this.chkAllPage);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnConfirm);
            this.Name = "eam_apply_deal";
            this.Text = "领用处理";
            this.Load += new System.EventHandler(this.eam_apply_deal_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbSelDept)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSelUser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbState;
        private System.Windows.Forms.TextBox hid_txtDeptId;
        private System.Windows.Forms.TextBox hid_txtUserId;
        private System.Windows.Forms.PictureBox pbSelDept;
        private System.Windows.Forms.TextBox txtDeptName;
        private System.Windows.Forms.Label lbl_useDeptId;
        private System.Windows.Forms.PictureBox pbSelUser;
        private System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.Label lbl_useUserId;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DateTimePicker dtpRegEnd;
        private System.Windows.Forms.DateTimePicker dtpRegStart;
        private System.Windows.Forms.Label lbl_insDt;
        private System.Windows.Forms.Button btnQuery;
        private System.Windows.Forms.Button btnConfirm;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn1;
        private System.Windows.Forms.CheckBox chkAllPage;
        private Callemex.UserControlPager.Pager pager1;
        private System.Windows.Forms.DataGridViewCheckBoxColumn isSelected;
        private System.Windows.Forms.DataGridViewLinkColumn edit;
        private System.Windows.Forms.DataGridViewLinkColumn printReport;
        private System.Windows.Forms.DataGridViewLinkColumn applyCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn applyDept;
        private System.Windows.Forms.DataGridViewTextBoxColumn applyUser;
        private System.Windows.Forms.DataGridViewTextBoxColumn registerTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn confirmUser;
        private System.Windows.Forms.DataGridViewTextBoxColumn confirmTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn state;
        private System.Windows.Forms.DataGridViewTextBoxColumn stateCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn memo;
        private System.Windows.Forms.DataGridViewLinkColumn attachFile;
        private System.Windows.Forms.DataGridViewTextBoxColumn id;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.CheckBox chkAll;
        private System.Windows.Forms.Button btnClear;
    }
}
