namespace Callemex.Asm.WinForm
{
    partial class eam_borrowret_list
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(eam_borrowret_list));
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.edit = new System.Windows.Forms.DataGridViewLinkColumn();
            this.applyCode = new System.Windows.Forms.DataGridViewLinkColumn();
            this.borDept = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.borUser = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.registerTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.confirmUser = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.confirmTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.stateCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.returnNum = new System.Windows.Forms.DataGridViewLinkColumn();
            this.returnState = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.borrowReason = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.memo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.attachFile = new System.Windows.Forms.DataGridViewLinkColumn();
            this.id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnQuery = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.dtpRegEnd = new System.Windows.Forms.DateTimePicker();
            this.dtpRegStart = new System.Windows.Forms.DateTimePicker();
            this.lbl_insDt = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbState = new System.Windows.Forms.ComboBox();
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
            this.pager1 = new Callemex.UserControlPager.Pager();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbSelDept)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSelUser)).BeginInit();
            this.SuspendLayout();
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
            this.edit,
            this.applyCode,
            this.borDept,
            this.borUser,
            this.registerTime,
            this.confirmUser,
            this.confirmTime,
            this.stateCode,
            this.returnNum,
            this.returnState,
            this.borrowReason,
            this.memo,
            this.attachFile,
            this.id});
            this.dataGridView1.GridColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.dataGridView1.Location = new System.Drawing.Point(11, 93);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(827, 578);
            this.dataGridView1.TabIndex = 1;
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            this.dataGridView1.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dataGridView1_CellPainting);
            this.dataGridView1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dataGridView1_MouseMove);
            // 
            // edit
            // 
            this.edit.HeaderText = "";
            this.edit.Name = "edit";
            this.edit.Text = "归还";
            this.edit.UseColumnTextForLinkValue = true;
            this.edit.Width = 40;
            // 
            // applyCode
            // 
            this.applyCode.DataPropertyName = "borCode";
            this.applyCode.HeaderText = "单据编号";
            this.applyCode.Name = "applyCode";
            this.applyCode.Text = "";
            // 
            // borDept
            // 
            this.borDept.DataPropertyName = "borDept";
            this.borDept.HeaderText = "借用部门";
            this.borDept.Name = "borDept";
            // 
            // borUser
            // 
            this.borUser.DataPropertyName = "borUser";
            this.borUser.HeaderText = "借用人员";
            this.borUser.Name = "borUser";
            // 
            // registerTime
            // 
            this.registerTime.DataPropertyName = "borDt";
            this.registerTime.HeaderText = "登记时间";
            this.registerTime.Name = "registerTime";
            this.registerTime.Width = 120;
            // 
            // confirmUser
            // 
            this.confirmUser.DataPropertyName = "borUserName";
            this.confirmUser.HeaderText = "确认人员";
            this.confirmUser.Name = "confirmUser";
            this.confirmUser.Visible = false;
            // 
            // confirmTime
            // 
            this.confirmTime.DataPropertyName = "confirmTime";
            this.confirmTime.HeaderText = "确认时间";
            this.confirmTime.Name = "confirmTime";
            this.confirmTime.Width = 120;
            // 
            // stateCode
            // 
            this.stateCode.DataPropertyName = "borState";
            this.stateCode.HeaderText = "单据状态编号";
            this.stateCode.Name = "stateCode";
            this.stateCode.Visible = false;
            // 
            // returnNum
            // 
            this.returnNum.DataPropertyName = "retCount";
            this.returnNum.HeaderText = "已归还次数";
            this.returnNum.Name = "returnNum";
            this.returnNum.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.returnNum.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // returnState
            // 
            this.returnState.DataPropertyName = "retSignDesc";
            this.returnState.HeaderText = "归还状态";
            this.returnState.Name = "returnState";
            // 
            // borrowReason
            // 
            this.borrowReason.DataPropertyName = "borReason";
            this.borrowReason.HeaderText = "借用原因";
            this.borrowReason.Name = "borrowReason";
            // 
            // memo
            // 
            this.memo.DataPropertyName = "borMemo";
            this.memo.HeaderText = "借用备注";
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
            this.id.DataPropertyName = "borRecId";
            this.id.HeaderText = "id";
            this.id.Name = "id";
            this.id.Visible = false;
            // 
            // btnQuery
            // 
            this.btnQuery.Image = ((System.Drawing.Image)(resources.GetObject("btnQuery.Image")));
            this.btnQuery.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnQuery.Location = new System.Drawing.Point(749, 37);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(63, 23);
            this.btnQuery.TabIndex = 22;
            this.btnQuery.Text = "查 询";
            this.btnQuery.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnQuery.UseVisualStyleBackColor = true;
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(21, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 20;
            this.label1.Text = "查询条件";
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.dtpRegEnd);
            this.panel1.Controls.Add(this.btnQuery);
            this.panel1.Controls.Add(this.dtpRegStart);
            this.panel1.Controls.Add(this.lbl_insDt);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.cmbState);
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
            this.panel1.Location = new System.Drawing.Point(11, 16);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(826, 71);
            this.panel1.TabIndex = 21;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(338, 41);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(11, 12);
            this.label4.TabIndex = 124;
            this.label4.Text = "-";
            // 
            // dtpRegEnd
            // 
            this.dtpRegEnd.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dtpRegEnd.Location = new System.Drawing.Point(363, 38);
            this.dtpRegEnd.Name = "dtpRegEnd";
            this.dtpRegEnd.Size = new System.Drawing.Size(226, 21);
            this.dtpRegEnd.TabIndex = 122;
            this.dtpRegEnd.ValueChanged += new System.EventHandler(this.dtpRegEnd_ValueChanged);
            // 
            // dtpRegStart
            // 
            this.dtpRegStart.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dtpRegStart.Location = new System.Drawing.Point(99, 38);
            this.dtpRegStart.Name = "dtpRegStart";
            this.dtpRegStart.Size = new System.Drawing.Size(229, 21);
            this.dtpRegStart.TabIndex = 121;
            this.dtpRegStart.ValueChanged += new System.EventHandler(this.dtpRegStart_ValueChanged);
            // 
            // lbl_insDt
            // 
            this.lbl_insDt.AutoSize = true;
            this.lbl_insDt.Location = new System.Drawing.Point(28, 42);
            this.lbl_insDt.Name = "lbl_insDt";
            this.lbl_insDt.Size = new System.Drawing.Size(65, 12);
            this.lbl_insDt.TabIndex = 123;
            this.lbl_insDt.Text = "登记时间：";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(28, 42);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 83;
            this.label2.Text = "单据状态：";
            this.label2.Visible = false;
            // 
            // cmbState
            // 
            this.cmbState.FormattingEnabled = true;
            this.cmbState.Location = new System.Drawing.Point(99, 38);
            this.cmbState.Name = "cmbState";
            this.cmbState.Size = new System.Drawing.Size(230, 20);
            this.cmbState.TabIndex = 82;
            this.cmbState.Visible = false;
            // 
            // hid_txtDeptId
            // 
            this.hid_txtDeptId.Location = new System.Drawing.Point(340, 38);
            this.hid_txtDeptId.Name = "hid_txtDeptId";
            this.hid_txtDeptId.Size = new System.Drawing.Size(34, 21);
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
            this.lbl_useDeptId.Text = "借用部门：";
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
            this.lbl_useUserId.Text = "借用人员：";
            // 
            // btnClear
            // 
            this.btnClear.Image = ((System.Drawing.Image)(resources.GetObject("btnClear.Image")));
            this.btnClear.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClear.Location = new System.Drawing.Point(749, 8);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(63, 23);
            this.btnClear.TabIndex = 127;
            this.btnClear.Text = "清 空";
            this.btnClear.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Location = new System.Drawing.Point(758, 11);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(40, 15);
            this.btnRefresh.TabIndex = 128;
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // pager1
            // 
            this.pager1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pager1.IsVisable = false;
            this.pager1.Location = new System.Drawing.Point(11, 673);
            this.pager1.Name = "pager1";
            this.pager1.NMax = 0;
            this.pager1.PageCount = 0;
            this.pager1.PageCurrent = 0;
            this.pager1.PageSize = 20;
            this.pager1.PropertySum = null;
            this.pager1.PropertySumText = null;
            this.pager1.Residual = null;
            this.pager1.ResidualText = null;
            this.pager1.Size = new System.Drawing.Size(827, 30);
            this.pager1.TabIndex = 24;
            this.pager1.EventPaging += new Callemex.UserControlPager.EventPagingHandler(this.pager1_EventPaging);
            // 
            // eam_borrowret_list
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(845, 741);
            this.Controls.Add(this.pager1);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panel1);
            this.Name = "eam_borrowret_list";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "借用归还登记";
            this.Load += new System.EventHandler(this.eam_borrowret_list_Load_1);
            this.Load += new System.EventHandler(this.eam_borrowret_list_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbSelDept)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSelUser)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Button btnQuery;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DateTimePicker dtpRegEnd;
        private System.Windows.Forms.DateTimePicker dtpRegStart;
        private System.Windows.Forms.Label lbl_insDt;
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
        private Callemex.UserControlPager.Pager pager1;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.DataGridViewLinkColumn edit;
        private System.Windows.Forms.DataGridViewLinkColumn applyCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn borDept;
        private System.Windows.Forms.DataGridViewTextBoxColumn borUser;
        private System.Windows.Forms.DataGridViewTextBoxColumn registerTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn confirmUser;
        private System.Windows.Forms.DataGridViewTextBoxColumn confirmTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn stateCode;
        private System.Windows.Forms.DataGridViewLinkColumn returnNum;
        private System.Windows.Forms.DataGridViewTextBoxColumn returnState;
        private System.Windows.Forms.DataGridViewTextBoxColumn borrowReason;
        private System.Windows.Forms.DataGridViewTextBoxColumn memo;
        private System.Windows.Forms.DataGridViewLinkColumn attachFile;
        private System.Windows.Forms.DataGridViewTextBoxColumn id;
    }
}
