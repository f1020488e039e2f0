namespace Callemex.Asm.WinForm
{
    partial class eam_borrow_detail
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(eam_borrow_detail));
            this.dataGridViewBorrowRet = new System.Windows.Forms.DataGridView();
            this.borrowId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.assetCode = new System.Windows.Forms.DataGridViewLinkColumn();
            this.assetName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.assetCategory = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BORROWCODE = new System.Windows.Forms.DataGridViewLinkColumn();
            this.borrowDept = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.applyUser = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.signTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.confirmTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.borrowTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.reUserName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.reTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.reRemark = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.memo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbState = new System.Windows.Forms.ComboBox();
            this.hid_txtAstType = new System.Windows.Forms.TextBox();
            this.pbSelAstType = new System.Windows.Forms.PictureBox();
            this.txtAssetType = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.dtpRegEnd = new System.Windows.Forms.DateTimePicker();
            this.dtpRegStart = new System.Windows.Forms.DateTimePicker();
            this.lbl_insDt = new System.Windows.Forms.Label();
            this.hid_txtDeptId = new System.Windows.Forms.TextBox();
            this.hid_txtUserId = new System.Windows.Forms.TextBox();
            this.pbSelDept = new System.Windows.Forms.PictureBox();
            this.txtDeptName = new System.Windows.Forms.TextBox();
            this.lbl_useDeptId = new System.Windows.Forms.Label();
            this.pbSelUser = new System.Windows.Forms.PictureBox();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.lbl_useUserId = new System.Windows.Forms.Label();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnQuery = new System.Windows.Forms.Button();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.btnReport = new System.Windows.Forms.Button();
            this.pager1 = new Callemex.UserControlPager.Pager();
            this.chkAll = new System.Windows.Forms.CheckBox();
            this.chkAllPage = new System.Windows.Forms.CheckBox();
            this.dataGridViewMove = new System.Windows.Forms.DataGridView();
            this.isSelectedMove = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.moveId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.assetCodeMove = new System.Windows.Forms.DataGridViewLinkColumn();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FILTCODE = new System.Windows.Forms.DataGridViewLinkColumn();
            this.applyDept = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.oriDeptName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.oriUserName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.idMove = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewRepair = new System.Windows.Forms.DataGridView();
            this.isSelectedRepair = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.assetCodeRepair = new System.Windows.Forms.DataGridViewLinkColumn();
            this.repairId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn10 = new System.Windows.Forms.DataGridViewLinkColumn();
            this.dataGridViewTextBoxColumn11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UserName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UserDeptName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.维修完成时间 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn14 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn16 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.idRepair = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewScrap = new System.Windows.Forms.DataGridView();
            this.isSelectedScrap = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.scrapId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.assetCodeScrap = new System.Windows.Forms.DataGridViewLinkColumn();
            this.dataGridViewTextBoxColumn17 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn18 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SCRAPCODE = new System.Windows.Forms.DataGridViewLinkColumn();
            this.dataGridViewTextBoxColumn20 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn21 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn22 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn23 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SCRAPSTATE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SCRAPDATE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn36 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.scrapReason = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.scrapResult = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SCRAPMEMO = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.idScrap = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewApply = new System.Windows.Forms.DataGridView();
            this.isSelectedApply = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.assetCodeApply = new System.Windows.Forms.DataGridViewLinkColumn();
            this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn15 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.APPLYCODE = new System.Windows.Forms.DataGridViewLinkColumn();
            this.applyId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn26 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn27 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.signDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn29 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.idApply = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewRevert = new System.Windows.Forms.DataGridView();
            this.isSelectedRevert = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.revertId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Idrevert = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.assetCodeRevert = new System.Windows.Forms.DataGridViewLinkColumn();
            this.dataGridViewTextBoxColumn31 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn32 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.revertCode = new System.Windows.Forms.DataGridViewLinkColumn();
            this.REVERTEPTNAME = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.REVERTUSERNAME = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn33 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn34 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.REVERTDATE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.receBeforeUserName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.receBeforDeptName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.REVERTMEMO = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.REVERTSTATE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ASSETID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ID1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewBorrow = new System.Windows.Forms.DataGridView();
            this.dataGridViewCheckBoxColumn1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dataGridViewCheckBoxColumn2 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dataGridViewCheckBoxColumn3 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dataGridViewCheckBoxColumn4 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dataGridViewCheckBoxColumn5 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dataGridViewCheckBoxColumn6 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dataGridViewCheckBoxColumn7 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.isSelected = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.isSelectedB = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.borrowIdB = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ASSETCODEB = new System.Windows.Forms.DataGridViewLinkColumn();
            this.ASSETNAMEB = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ASSETCATEGORYB = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BORROWCODEB = new System.Windows.Forms.DataGridViewLinkColumn();
            this.BORROWDEPTNAMEB = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BORROWUSERNAMEB = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BORROWDATEB = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CONFIRMTIMEB = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.borrowTimeB = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BORROWMEMOB = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.idB = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewBorrowRet)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbSelAstType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSelDept)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSelUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewMove)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewRepair)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewScrap)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewApply)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewRevert)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewBorrow)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridViewBorrowRet
            // 
            this.dataGridViewBorrowRet.AllowUserToAddRows = false;
            this.dataGridViewBorrowRet.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewBorrowRet.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewBorrowRet.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewBorrowRet.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.isSelected,
            this.borrowId,
            this.assetCode,
            this.assetName,
            this.assetCategory,
            this.BORROWCODE,
            this.borrowDept,
            this.applyUser,
            this.signTime,
            this.confirmTime,
            this.borrowTime,
            this.reUserName,
            this.reTime,
            this.reRemark,
            this.memo,
            this.id});
            this.dataGridViewBorrowRet.GridColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.dataGridViewBorrowRet.Location = new System.Drawing.Point(1, 145);
            this.dataGridViewBorrowRet.Name = "dataGridViewBorrowRet";
            this.dataGridViewBorrowRet.RowTemplate.Height = 23;
            this.dataGridViewBorrowRet.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewBorrowRet.Size = new System.Drawing.Size(1073, 567);
            this.dataGridViewBorrowRet.TabIndex = 1;
            this.dataGridViewBorrowRet.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewBorrowRet_CellContentClick);
            this.dataGridViewBorrowRet.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dataGridView1_MouseMove);
            // 
            // borrowId
            // 
            this.borrowId.DataPropertyName = "BORROWID";
            this.borrowId.HeaderText = "borrowId";
            this.borrowId.Name = "borrowId";
            this.borrowId.Visible = false;
            // 
            // assetCode
            // 
            this.assetCode.DataPropertyName = "ASSETCODE";
            this.assetCode.HeaderText = "资产编号";
            this.assetCode.Name = "assetCode";
            // 
            // assetName
            // 
            this.assetName.DataPropertyName = "ASSETNAME";
            this.assetName.HeaderText = "资产名称";
            this.assetName.Name = "assetName";
            this.assetName.Width = 120;
            // 
            // assetCategory
            // 
            this.assetCategory.DataPropertyName = "ASSETCATEGORY";
            this.assetCategory.HeaderText = "资产分类";
            this.assetCategory.Name = "assetCategory";
            this.assetCategory.Width = 120;
            // 
            // BORROWCODE
            // 
            this.BORROWCODE.DataPropertyName = "BORROWCODE";
            this.BORROWCODE.HeaderText = "单据编号";
            this.BORROWCODE.Name = "BORROWCODE";
            this.BORROWCODE.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.BORROWCODE.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.BORROWCODE.Width = 120;
            // 
            // borrowDept
            // 
            this.borrowDept.DataPropertyName = "BORROWDEPTNAME";
            this.borrowDept.HeaderText = "借用部门";
            this.borrowDept.Name = "borrowDept";
            this.borrowDept.Visible = false;
            this.borrowDept.Width = 120;
            // 
            // applyUser
            // 
            this.applyUser.DataPropertyName = "BORROWUSERNAME";
            this.applyUser.HeaderText = "借用人员";
            this.applyUser.Name = "applyUser";
            this.applyUser.Width = 120;
            // 
            // signTime
            // 
            this.signTime.DataPropertyName = "BORROWDATE";
            this.signTime.HeaderText = "登记时间";
            this.signTime.Name = "signTime";
            this.signTime.Visible = false;
            // 
            // confirmTime
            // 
            this.confirmTime.DataPropertyName = "CONFIRMTIME";
            this.confirmTime.HeaderText = "确认时间";
            this.confirmTime.Name = "confirmTime";
            this.confirmTime.Visible = false;
            this.confirmTime.Width = 120;
            // 
            // borrowTime
            // 
            this.borrowTime.DataPropertyName = "borrowTime";
            this.borrowTime.HeaderText = "借用时间";
            this.borrowTime.Name = "borrowTime";
            // 
            // reUserName
            // 
            this.reUserName.DataPropertyName = "reUserName";
            this.reUserName.HeaderText = "归还人";
            this.reUserName.Name = "reUserName";
            // 
            // reTime
            // 
            this.reTime.DataPropertyName = "reTime";
            this.reTime.HeaderText = "归还时间";
            this.reTime.Name = "reTime";
            // 
            // reRemark
            // 
            this.reRemark.DataPropertyName = "reRemark";
            this.reRemark.HeaderText = "归还备注";
            this.reRemark.Name = "reRemark";
            // 
            // memo
            // 
            this.memo.DataPropertyName = "BORROWMEMO";
            this.memo.HeaderText = "借用备注";
            this.memo.Name = "memo";
            this.memo.Width = 200;
            // 
            // id
            // 
            this.id.DataPropertyName = "ASSETID";
            this.id.HeaderText = "id";
            this.id.Name = "id";
            this.id.Visible = false;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(19, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 18;
            this.label1.Text = "查询条件";
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.cmbState);
            this.panel1.Controls.Add(this.hid_txtAstType);
            this.panel1.Controls.Add(this.pbSelAstType);
            this.panel1.Controls.Add(this.txtAssetType);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.dtpRegEnd);
            this.panel1.Controls.Add(this.dtpRegStart);
            this.panel1.Controls.Add(this.lbl_insDt);
            this.panel1.Controls.Add(this.hid_txtDeptId);
            this.panel1.Controls.Add(this.hid_txtUserId);
            this.panel1.Controls.Add(this.pbSelDept);
            this.panel1.Controls.Add(this.txtDeptName);
            this.panel1.Controls.Add(this.lbl_useDeptId);
            this.panel1.Controls.Add(this.pbSelUser);
            this.panel1.Controls.Add(this.txtUserName);
            this.panel1.Controls.Add(this.lbl_useUserId);
            this.panel1.Controls.Add(this.btnClear);
            this.panel1.Controls.Add(this.btnQuery);
            this.panel1.Controls.Add(this.btnRefresh);
            this.panel1.Location = new System.Drawing.Point(9, 14);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1064, 95);
            this.panel1.TabIndex = 19;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(27, 41);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 17);
            this.label2.TabIndex = 133;
            this.label2.Text = "单据类型：";
            // 
            // cmbState
            // 
            this.cmbState.FormattingEnabled = true;
            this.cmbState.Items.AddRange(new object[] {
            "领用",
            "退库",
            "借用",
            "借用归还",
            "调拨",
            "维修",
            "处置"});
            this.cmbState.Location = new System.Drawing.Point(98, 37);
            this.cmbState.Name = "cmbState";
            this.cmbState.Size = new System.Drawing.Size(199, 20);
            this.cmbState.TabIndex = 132;
            this.cmbState.SelectedIndexChanged += new System.EventHandler(this.cmbState_SelectedIndexChanged);
            // 
            // hid_txtAstType
            // 
            this.hid_txtAstType.Location = new System.Drawing.Point(344, 62);
            this.hid_txtAstType.Name = "hid_txtAstType";
            this.hid_txtAstType.Size = new System.Drawing.Size(34, 21);
            this.hid_txtAstType.TabIndex = 128;
            this.hid_txtAstType.Visible = false;
            // 
            // pbSelAstType
            // 
            this.pbSelAstType.Image = ((System.Drawing.Image)(resources.GetObject("pbSelAstType.Image")));
            this.pbSelAstType.Location = new System.Drawing.Point(308, 63);
            this.pbSelAstType.Name = "pbSelAstType";
            this.pbSelAstType.Size = new System.Drawing.Size(20, 20);
            this.pbSelAstType.TabIndex = 127;
            this.pbSelAstType.TabStop = false;
            this.pbSelAstType.Click += new System.EventHandler(this.pbSelAstType_Click);
            // 
            // txtAssetType
            // 
            this.txtAssetType.Enabled = false;
            this.txtAssetType.Location = new System.Drawing.Point(98, 62);
            this.txtAssetType.Name = "txtAssetType";
            this.txtAssetType.Size = new System.Drawing.Size(199, 21);
            this.txtAssetType.TabIndex = 126;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(27, 65);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 125;
            this.label3.Text = "资产类别：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(595, 41);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(11, 12);
            this.label4.TabIndex = 124;
            this.label4.Text = "-";
            // 
            // dtpRegEnd
            // 
            this.dtpRegEnd.Location = new System.Drawing.Point(610, 37);
            this.dtpRegEnd.Name = "dtpRegEnd";
            this.dtpRegEnd.Size = new System.Drawing.Size(125, 21);
            this.dtpRegEnd.TabIndex = 122;
            this.dtpRegEnd.ValueChanged += new System.EventHandler(this.dtpRegEnd_ValueChanged);
            // 
            // dtpRegStart
            // 
            this.dtpRegStart.Location = new System.Drawing.Point(466, 37);
            this.dtpRegStart.Name = "dtpRegStart";
            this.dtpRegStart.Size = new System.Drawing.Size(125, 21);
            this.dtpRegStart.TabIndex = 121;
            this.dtpRegStart.ValueChanged += new System.EventHandler(this.dtpRegStart_ValueChanged);
            // 
            // lbl_insDt
            // 
            this.lbl_insDt.AutoSize = true;
            this.lbl_insDt.Location = new System.Drawing.Point(395, 41);
            this.lbl_insDt.Name = "lbl_insDt";
            this.lbl_insDt.Size = new System.Drawing.Size(65, 12);
            this.lbl_insDt.TabIndex = 123;
            this.lbl_insDt.Text = "登记时间：";
            // 
            // hid_txtDeptId
            // 
            this.hid_txtDeptId.Location = new System.Drawing.Point(339, 37);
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
            this.txtDeptName.Location = new System.Drawing.Point(466, 10);
            this.txtDeptName.Name = "txtDeptName";
            this.txtDeptName.ReadOnly = true;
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
            this.txtUserName.Location = new System.Drawing.Point(98, 10);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.ReadOnly = true;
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
            this.btnClear.Location = new System.Drawing.Point(546, 63);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(63, 23);
            this.btnClear.TabIndex = 131;
            this.btnClear.Text = "清 空";
            this.btnClear.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnQuery
            // 
            this.btnQuery.Image = ((System.Drawing.Image)(resources.GetObject("btnQuery.Image")));
            this.btnQuery.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnQuery.Location = new System.Drawing.Point(467, 63);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(63, 23);
            this.btnQuery.TabIndex = 16;
            this.btnQuery.Text = "查 询";
            this.btnQuery.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnQuery.UseVisualStyleBackColor = true;
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Location = new System.Drawing.Point(479, 67);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(40, 15);
            this.btnRefresh.TabIndex = 130;
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // btnReport
            // 
            this.btnReport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReport.Image = ((System.Drawing.Image)(resources.GetObject("btnReport.Image")));
            this.btnReport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnReport.Location = new System.Drawing.Point(1011, 116);
            this.btnReport.Name = "btnReport";
            this.btnReport.Size = new System.Drawing.Size(63, 23);
            this.btnReport.TabIndex = 21;
            this.btnReport.Text = "报 表";
            this.btnReport.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnReport.UseVisualStyleBackColor = true;
            this.btnReport.Click += new System.EventHandler(this.btnReport_Click);
            // 
            // pager1
            // 
            this.pager1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pager1.IsVisable = false;
            this.pager1.Location = new System.Drawing.Point(9, 714);
            this.pager1.Name = "pager1";
            this.pager1.NMax = 0;
            this.pager1.PageCount = 0;
            this.pager1.PageCurrent = 0;
            this.pager1.PageSize = 20;
            this.pager1.PropertySum = null;
            this.pager1.PropertySumText = null;
            this.pager1.Residual = null;
            this.pager1.ResidualText = null;
            this.pager1.Size = new System.Drawing.Size(1065, 30);
            this.pager1.TabIndex = 26;
            this.pager1.EventPaging += new Callemex.UserControlPager.EventPagingHandler(this.pager1_EventPaging);
            // 
            // chkAll
            // 
            this.chkAll.AutoSize = true;
            this.chkAll.Location = new System.Drawing.Point(138, 123);
            this.chkAll.Name = "chkAll";
            this.chkAll.Size = new System.Drawing.Size(72, 16);
            this.chkAll.TabIndex = 28;
            this.chkAll.Text = "全部全选";
            this.chkAll.UseVisualStyleBackColor = true;
            this.chkAll.CheckedChanged += new System.EventHandler(this.chkAll_CheckedChanged);
            // 
            // chkAllPage
            // 
            this.chkAllPage.AutoSize = true;
            this.chkAllPage.Location = new System.Drawing.Point(51, 123);
            this.chkAllPage.Name = "chkAllPage";
            this.chkAllPage.Size = new System.Drawing.Size(72, 16);
            this.chkAllPage.TabIndex = 27;
            this.chkAllPage.Text = "单页全选";
            this.chkAllPage.UseVisualStyleBackColor = true;
            this.chkAllPage.CheckedChanged += new System.EventHandler(this.chkAllPage_CheckedChanged);
            // 
            // dataGridViewMove
            // 
            this.dataGridViewMove.AllowUserToAddRows = false;
            this.dataGridViewMove.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewMove.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewMove.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewMove.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.isSelectedMove,
            this.moveId,
            this.assetCodeMove,
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2,
            this.FILTCODE,
            this.applyDept,
            this.dataGridViewTextBoxColumn3,
            this.oriDeptName,
            this.oriUserName,
            this.dataGridViewTextBoxColumn4,
            this.dataGridViewTextBoxColumn5,
            this.dataGridViewTextBoxColumn7,
            this.idMove});
            this.dataGridViewMove.GridColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.dataGridViewMove.Location = new System.Drawing.Point(6, 145);
            this.dataGridViewMove.Name = "dataGridViewMove";
            this.dataGridViewMove.RowTemplate.Height = 23;
            this.dataGridViewMove.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewMove.Size = new System.Drawing.Size(1065, 567);
            this.dataGridViewMove.TabIndex = 29;
            this.dataGridViewMove.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewMove_CellContentClick);
            // 
            // moveId
            // 
            this.moveId.DataPropertyName = "MOVEID";
            this.moveId.HeaderText = "moveId";
            this.moveId.Name = "moveId";
            this.moveId.Visible = false;
            // 
            // assetCodeMove
            // 
            this.assetCodeMove.DataPropertyName = "ASSETCODE";
            this.assetCodeMove.HeaderText = "资产编号";
            this.assetCodeMove.Name = "assetCodeMove";
            this.assetCodeMove.Width = 120;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.DataPropertyName = "ASSETNAME";
            this.dataGridViewTextBoxColumn1.HeaderText = "资产名称";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.Width = 120;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.DataPropertyName = "ASSETCATEGORY";
            this.dataGridViewTextBoxColumn2.HeaderText = "资产分类";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.Width = 120;
            // 
            // FILTCODE
            // 
            this.FILTCODE.DataPropertyName = "FILTCODE";
            this.FILTCODE.HeaderText = "调拨单号";
            this.FILTCODE.Name = "FILTCODE";
            this.FILTCODE.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.FILTCODE.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.FILTCODE.Width = 120;
            // 
            // applyDept
            // 
            this.applyDept.DataPropertyName = "FILTDEPTNAME";
            this.applyDept.HeaderText = "现使用部门";
            this.applyDept.Name = "applyDept";
            this.applyDept.Width = 120;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.DataPropertyName = "FILTUSERNAME";
            this.dataGridViewTextBoxColumn3.HeaderText = "现使用人";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.Width = 120;
            // 
            // oriDeptName
            // 
            this.oriDeptName.DataPropertyName = "oriDeptName";
            this.oriDeptName.HeaderText = "原使用部门";
            this.oriDeptName.Name = "oriDeptName";
            // 
            // oriUserName
            // 
            this.oriUserName.DataPropertyName = "oriUserName";
            this.oriUserName.HeaderText = "原使用人";
            this.oriUserName.Name = "oriUserName";
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.DataPropertyName = "FILTDATE";
            this.dataGridViewTextBoxColumn4.HeaderText = "调拨时间";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.DataPropertyName = "CONFIRMTIME";
            this.dataGridViewTextBoxColumn5.HeaderText = "确认时间";
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.Visible = false;
            this.dataGridViewTextBoxColumn5.Width = 120;
            // 
            // dataGridViewTextBoxColumn7
            // 
            this.dataGridViewTextBoxColumn7.DataPropertyName = "FILTMEMO";
            this.dataGridViewTextBoxColumn7.HeaderText = "调拔备注";
            this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            this.dataGridViewTextBoxColumn7.Width = 200;
            // 
            // idMove
            // 
            this.idMove.DataPropertyName = "ASSETID";
            this.idMove.HeaderText = "id";
            this.idMove.Name = "idMove";
            this.idMove.Visible = false;
            // 
            // dataGridViewRepair
            // 
            this.dataGridViewRepair.AllowUserToAddRows = false;
            this.dataGridViewRepair.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewRepair.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewRepair.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewRepair.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.isSelectedRepair,
            this.assetCodeRepair,
            this.repairId,
            this.dataGridViewTextBoxColumn8,
            this.dataGridViewTextBoxColumn9,
            this.dataGridViewTextBoxColumn10,
            this.dataGridViewTextBoxColumn11,
            this.dataGridViewTextBoxColumn12,
            this.UserName,
            this.UserDeptName,
            this.dataGridViewTextBoxColumn13,
            this.维修完成时间,
            this.dataGridViewTextBoxColumn14,
            this.dataGridViewTextBoxColumn16,
            this.idRepair});
            this.dataGridViewRepair.GridColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.dataGridViewRepair.Location = new System.Drawing.Point(4, 145);
            this.dataGridViewRepair.Name = "dataGridViewRepair";
            this.dataGridViewRepair.RowTemplate.Height = 23;
            this.dataGridViewRepair.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewRepair.Size = new System.Drawing.Size(1065, 567);
            this.dataGridViewRepair.TabIndex = 30;
            this.dataGridViewRepair.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewRepair_CellContentClick);
            // 
            // assetCodeRepair
            // 
            this.assetCodeRepair.DataPropertyName = "ASSETCODE";
            this.assetCodeRepair.HeaderText = "资产编号";
            this.assetCodeRepair.Name = "assetCodeRepair";
            // 
            // repairId
            // 
            this.repairId.DataPropertyName = "REPAIRID";
            this.repairId.HeaderText = "repairId";
            this.repairId.Name = "repairId";
            this.repairId.Visible = false;
            // 
            // dataGridViewTextBoxColumn8
            // 
            this.dataGridViewTextBoxColumn8.DataPropertyName = "ASSETNAME";
            this.dataGridViewTextBoxColumn8.HeaderText = "资产名称";
            this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            this.dataGridViewTextBoxColumn8.Width = 120;
            // 
            // dataGridViewTextBoxColumn9
            // 
            this.dataGridViewTextBoxColumn9.DataPropertyName = "ASSETCATEGORY";
            this.dataGridViewTextBoxColumn9.HeaderText = "资产分类";
            this.dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
            this.dataGridViewTextBoxColumn9.Width = 120;
            // 
            // dataGridViewTextBoxColumn10
            // 
            this.dataGridViewTextBoxColumn10.DataPropertyName = "REPAIRCODE";
            this.dataGridViewTextBoxColumn10.HeaderText = "维修单号";
            this.dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
            this.dataGridViewTextBoxColumn10.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn10.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.dataGridViewTextBoxColumn10.Width = 120;
            // 
            // dataGridViewTextBoxColumn11
            // 
            this.dataGridViewTextBoxColumn11.DataPropertyName = "REPAIRDEPTNAME";
            this.dataGridViewTextBoxColumn11.HeaderText = "经办部门";
            this.dataGridViewTextBoxColumn11.Name = "dataGridViewTextBoxColumn11";
            // 
            // dataGridViewTextBoxColumn12
            // 
            this.dataGridViewTextBoxColumn12.DataPropertyName = "REPAIRUSERNAME";
            this.dataGridViewTextBoxColumn12.HeaderText = "经办人员";
            this.dataGridViewTextBoxColumn12.Name = "dataGridViewTextBoxColumn12";
            this.dataGridViewTextBoxColumn12.Width = 120;
            // 
            // UserName
            // 
            this.UserName.DataPropertyName = "UserName";
            this.UserName.HeaderText = "使用人员";
            this.UserName.Name = "UserName";
            // 
            // UserDeptName
            // 
            this.UserDeptName.DataPropertyName = "UserDeptName";
            this.UserDeptName.HeaderText = "使用部门";
            this.UserDeptName.Name = "UserDeptName";
            // 
            // dataGridViewTextBoxColumn13
            // 
            this.dataGridViewTextBoxColumn13.DataPropertyName = "REPAIRDATE";
            this.dataGridViewTextBoxColumn13.HeaderText = "维修时间";
            this.dataGridViewTextBoxColumn13.Name = "dataGridViewTextBoxColumn13";
            // 
            // 维修完成时间
            // 
            this.维修完成时间.DataPropertyName = "REPAIRcompleted";
            this.维修完成时间.HeaderText = "维修完成时间";
            this.维修完成时间.Name = "维修完成时间";
            // 
            // dataGridViewTextBoxColumn14
            // 
            this.dataGridViewTextBoxColumn14.DataPropertyName = "CONFIRMTIME";
            this.dataGridViewTextBoxColumn14.HeaderText = "确认时间";
            this.dataGridViewTextBoxColumn14.Name = "dataGridViewTextBoxColumn14";
            this.dataGridViewTextBoxColumn14.Visible = false;
            this.dataGridViewTextBoxColumn14.Width = 120;
            // 
            // dataGridViewTextBoxColumn16
            // 
            this.dataGridViewTextBoxColumn16.DataPropertyName = "REPAIRMEMO";
            this.dataGridViewTextBoxColumn16.HeaderText = "维修备注";
            this.dataGridViewTextBoxColumn16.Name = "dataGridViewTextBoxColumn16";
            this.dataGridViewTextBoxColumn16.Width = 200;
            // 
            // idRepair
            // 
            this.idRepair.DataPropertyName = "ASSETID";
            this.idRepair.HeaderText = "id";
            this.idRepair.Name = "idRepair";
            this.idRepair.Visible = false;
            // 
            // dataGridViewScrap
            // 
            this.dataGridViewScrap.AllowUserToAddRows = false;
            this.dataGridViewScrap.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewScrap.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewScrap.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewScrap.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.isSelectedScrap,
            this.scrapId,
            this.assetCodeScrap,
            this.dataGridViewTextBoxColumn17,
            this.dataGridViewTextBoxColumn18,
            this.SCRAPCODE,
            this.dataGridViewTextBoxColumn20,
            this.dataGridViewTextBoxColumn21,
            this.dataGridViewTextBoxColumn22,
            this.dataGridViewTextBoxColumn23,
            this.SCRAPSTATE,
            this.SCRAPDATE,
            this.dataGridViewTextBoxColumn36,
            this.scrapReason,
            this.scrapResult,
            this.SCRAPMEMO,
            this.idScrap});
            this.dataGridViewScrap.GridColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.dataGridViewScrap.Location = new System.Drawing.Point(4, 145);
            this.dataGridViewScrap.Name = "dataGridViewScrap";
            this.dataGridViewScrap.RowTemplate.Height = 23;
            this.dataGridViewScrap.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewScrap.Size = new System.Drawing.Size(1068, 567);
            this.dataGridViewScrap.TabIndex = 31;
            this.dataGridViewScrap.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewScrap_CellContentClick);
            // 
            // scrapId
            // 
            this.scrapId.DataPropertyName = "SCRAPID";
            this.scrapId.HeaderText = "scrapId";
            this.scrapId.Name = "scrapId";
            this.scrapId.Visible = false;
            // 
            // assetCodeScrap
            // 
            this.assetCodeScrap.DataPropertyName = "ASSETCODE";
            this.assetCodeScrap.HeaderText = "资产编号";
            this.assetCodeScrap.Name = "assetCodeScrap";
            this.assetCodeScrap.Width = 120;
            // 
            // dataGridViewTextBoxColumn17
            // 
            this.dataGridViewTextBoxColumn17.DataPropertyName = "ASSETNAME";
            this.dataGridViewTextBoxColumn17.HeaderText = "资产名称";
            this.dataGridViewTextBoxColumn17.Name = "dataGridViewTextBoxColumn17";
            this.dataGridViewTextBoxColumn17.Width = 120;
            // 
            // dataGridViewTextBoxColumn18
            // 
            this.dataGridViewTextBoxColumn18.DataPropertyName = "ASSETCATEGORY";
            this.dataGridViewTextBoxColumn18.HeaderText = "资产分类";
            this.dataGridViewTextBoxColumn18.Name = "dataGridViewTextBoxColumn18";
            this.dataGridViewTextBoxColumn18.Width = 120;
            // 
            // SCRAPCODE
            // 
            this.SCRAPCODE.DataPropertyName = "SCRAPCODE";
            this.SCRAPCODE.HeaderText = "处置单号";
            this.SCRAPCODE.Name = "SCRAPCODE";
            this.SCRAPCODE.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.SCRAPCODE.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.SCRAPCODE.Width = 120;
            // 
            // dataGridViewTextBoxColumn20
            // 
            this.dataGridViewTextBoxColumn20.DataPropertyName = "SCRAPDEPTNAME";
            this.dataGridViewTextBoxColumn20.HeaderText = "经办部门";
            this.dataGridViewTextBoxColumn20.Name = "dataGridViewTextBoxColumn20";
            this.dataGridViewTextBoxColumn20.Visible = false;
            this.dataGridViewTextBoxColumn20.Width = 120;
            // 
            // dataGridViewTextBoxColumn21
            // 
            this.dataGridViewTextBoxColumn21.DataPropertyName = "SCRAPUSERNAME";
            this.dataGridViewTextBoxColumn21.HeaderText = "经办人员";
            this.dataGridViewTextBoxColumn21.Name = "dataGridViewTextBoxColumn21";
            this.dataGridViewTextBoxColumn21.Width = 120;
            // 
            // dataGridViewTextBoxColumn22
            // 
            this.dataGridViewTextBoxColumn22.DataPropertyName = "UserName";
            this.dataGridViewTextBoxColumn22.HeaderText = "原使用人";
            this.dataGridViewTextBoxColumn22.Name = "dataGridViewTextBoxColumn22";
            // 
            // dataGridViewTextBoxColumn23
            // 
            this.dataGridViewTextBoxColumn23.DataPropertyName = "UserDeptName";
            this.dataGridViewTextBoxColumn23.HeaderText = "原使用部门";
            this.dataGridViewTextBoxColumn23.Name = "dataGridViewTextBoxColumn23";
            // 
            // SCRAPSTATE
            // 
            this.SCRAPSTATE.DataPropertyName = "SCRAPSTATE";
            this.SCRAPSTATE.HeaderText = "处置方式";
            this.SCRAPSTATE.Name = "SCRAPSTATE";
            // 
            // SCRAPDATE
            // 
            this.SCRAPDATE.DataPropertyName = "SCRAPDATE";
            this.SCRAPDATE.HeaderText = "处置时间";
            this.SCRAPDATE.Name = "SCRAPDATE";
            // 
            // dataGridViewTextBoxColumn36
            // 
            this.dataGridViewTextBoxColumn36.DataPropertyName = "CONFIRMTIME";
            this.dataGridViewTextBoxColumn36.HeaderText = "确认时间";
            this.dataGridViewTextBoxColumn36.Name = "dataGridViewTextBoxColumn36";
            this.dataGridViewTextBoxColumn36.Visible = false;
            this.dataGridViewTextBoxColumn36.Width = 120;
            // 
            // scrapReason
            // 
            this.scrapReason.DataPropertyName = "SCRAPREASON";
            this.scrapReason.HeaderText = "处置原因";
            this.scrapReason.Name = "scrapReason";
            // 
            // scrapResult
            // 
            this.scrapResult.DataPropertyName = "SCRAPRESULT";
            this.scrapResult.HeaderText = "处置结果";
            this.scrapResult.Name = "scrapResult";
            // 
            // SCRAPMEMO
            // 
            this.SCRAPMEMO.DataPropertyName = "SCRAPMEMO";
            this.SCRAPMEMO.HeaderText = "处置备注";
            this.SCRAPMEMO.Name = "SCRAPMEMO";
            this.SCRAPMEMO.Width = 200;
            // 
            // idScrap
            // 
            this.idScrap.DataPropertyName = "ASSETID";
            this.idScrap.HeaderText = "id";
            this.idScrap.Name = "idScrap";
            this.idScrap.Visible = false;
            // 
            // dataGridViewApply
            // 
            this.dataGridViewApply.AllowUserToAddRows = false;
            this.dataGridViewApply.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewApply.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewApply.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewApply.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.isSelectedApply,
            this.assetCodeApply,
            this.dataGridViewTextBoxColumn6,
            this.dataGridViewTextBoxColumn15,
            this.APPLYCODE,
            this.applyId,
            this.dataGridViewTextBoxColumn26,
            this.dataGridViewTextBoxColumn27,
            this.signDate,
            this.dataGridViewTextBoxColumn29,
            this.dataGridViewTextBoxColumn30,
            this.idApply});
            this.dataGridViewApply.GridColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.dataGridViewApply.Location = new System.Drawing.Point(5, 145);
            this.dataGridViewApply.Name = "dataGridViewApply";
            this.dataGridViewApply.RowTemplate.Height = 23;
            this.dataGridViewApply.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewApply.Size = new System.Drawing.Size(1067, 567);
            this.dataGridViewApply.TabIndex = 32;
            this.dataGridViewApply.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewApply_CellContentClick);
            // 
            // assetCodeApply
            // 
            this.assetCodeApply.DataPropertyName = "ASSETCODE";
            this.assetCodeApply.HeaderText = "资产编号";
            this.assetCodeApply.Name = "assetCodeApply";
            this.assetCodeApply.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn6
            // 
            this.dataGridViewTextBoxColumn6.DataPropertyName = "ASSETNAME";
            this.dataGridViewTextBoxColumn6.HeaderText = "资产名称";
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            this.dataGridViewTextBoxColumn6.ReadOnly = true;
            this.dataGridViewTextBoxColumn6.Width = 120;
            // 
            // dataGridViewTextBoxColumn15
            // 
            this.dataGridViewTextBoxColumn15.DataPropertyName = "ASSETCATEGORY";
            this.dataGridViewTextBoxColumn15.HeaderText = "资产分类";
            this.dataGridViewTextBoxColumn15.Name = "dataGridViewTextBoxColumn15";
            this.dataGridViewTextBoxColumn15.ReadOnly = true;
            this.dataGridViewTextBoxColumn15.Width = 120;
            // 
            // APPLYCODE
            // 
            this.APPLYCODE.DataPropertyName = "APPLYCODE";
            this.APPLYCODE.HeaderText = "领用单号";
            this.APPLYCODE.Name = "APPLYCODE";
            this.APPLYCODE.ReadOnly = true;
            this.APPLYCODE.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.APPLYCODE.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.APPLYCODE.Width = 120;
            // 
            // applyId
            // 
            this.applyId.DataPropertyName = "applyId";
            this.applyId.HeaderText = "applyId";
            this.applyId.Name = "applyId";
            this.applyId.ReadOnly = true;
            this.applyId.Visible = false;
            // 
            // dataGridViewTextBoxColumn26
            // 
            this.dataGridViewTextBoxColumn26.DataPropertyName = "APPLYDEPTNAME";
            this.dataGridViewTextBoxColumn26.HeaderText = "领用部门";
            this.dataGridViewTextBoxColumn26.Name = "dataGridViewTextBoxColumn26";
            this.dataGridViewTextBoxColumn26.ReadOnly = true;
            this.dataGridViewTextBoxColumn26.Visible = false;
            this.dataGridViewTextBoxColumn26.Width = 120;
            // 
            // dataGridViewTextBoxColumn27
            // 
            this.dataGridViewTextBoxColumn27.DataPropertyName = "APPLYUSERNAME";
            this.dataGridViewTextBoxColumn27.HeaderText = "领用人员";
            this.dataGridViewTextBoxColumn27.Name = "dataGridViewTextBoxColumn27";
            this.dataGridViewTextBoxColumn27.ReadOnly = true;
            this.dataGridViewTextBoxColumn27.Width = 120;
            // 
            // signDate
            // 
            this.signDate.DataPropertyName = "signDate";
            this.signDate.HeaderText = "领用时间";
            this.signDate.Name = "signDate";
            this.signDate.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn29
            // 
            this.dataGridViewTextBoxColumn29.DataPropertyName = "CONFIRMTIME";
            this.dataGridViewTextBoxColumn29.HeaderText = "确认时间";
            this.dataGridViewTextBoxColumn29.Name = "dataGridViewTextBoxColumn29";
            this.dataGridViewTextBoxColumn29.ReadOnly = true;
            this.dataGridViewTextBoxColumn29.Visible = false;
            this.dataGridViewTextBoxColumn29.Width = 120;
            // 
            // dataGridViewTextBoxColumn30
            // 
            this.dataGridViewTextBoxColumn30.DataPropertyName = "applyMemo";
            this.dataGridViewTextBoxColumn30.HeaderText = "领用备注";
            this.dataGridViewTextBoxColumn30.Name = "dataGridViewTextBoxColumn30";
            this.dataGridViewTextBoxColumn30.ReadOnly = true;
            this.dataGridViewTextBoxColumn30.Width = 200;
            // 
            // idApply
            // 
            this.idApply.DataPropertyName = "ASSETID";
            this.idApply.HeaderText = "id";
            this.idApply.Name = "idApply";
            this.idApply.ReadOnly = true;
            this.idApply.Visible = false;
            // 
            // dataGridViewRevert
            // 
            this.dataGridViewRevert.AllowUserToAddRows = false;
            this.dataGridViewRevert.AllowUserToDeleteRows = false;
            this.dataGridViewRevert.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewRevert.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewRevert.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewRevert.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.isSelectedRevert,
            this.revertId,
            this.Idrevert,
            this.assetCodeRevert,
            this.dataGridViewTextBoxColumn31,
            this.dataGridViewTextBoxColumn32,
            this.revertCode,
            this.REVERTEPTNAME,
            this.REVERTUSERNAME,
            this.dataGridViewTextBoxColumn33,
            this.dataGridViewTextBoxColumn34,
            this.REVERTDATE,
            this.receBeforeUserName,
            this.receBeforDeptName,
            this.REVERTMEMO,
            this.REVERTSTATE,
            this.ASSETID,
            this.ID1});
            this.dataGridViewRevert.GridColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.dataGridViewRevert.Location = new System.Drawing.Point(1, 145);
            this.dataGridViewRevert.Name = "dataGridViewRevert";
            this.dataGridViewRevert.RowTemplate.Height = 23;
            this.dataGridViewRevert.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewRevert.Size = new System.Drawing.Size(1068, 567);
            this.dataGridViewRevert.TabIndex = 33;
            this.dataGridViewRevert.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewRevert_CellContentClick);
            // 
            // revertId
            // 
            this.revertId.DataPropertyName = "REVERTID";
            this.revertId.HeaderText = "REVERTID";
            this.revertId.Name = "revertId";
            this.revertId.ReadOnly = true;
            this.revertId.Visible = false;
            // 
            // Idrevert
            // 
            this.Idrevert.DataPropertyName = "idRevert";
            this.Idrevert.HeaderText = "idRevert";
            this.Idrevert.Name = "Idrevert";
            this.Idrevert.ReadOnly = true;
            this.Idrevert.Visible = false;
            // 
            // assetCodeRevert
            // 
            this.assetCodeRevert.DataPropertyName = "ASSETCODE";
            this.assetCodeRevert.HeaderText = "资产编号";
            this.assetCodeRevert.Name = "assetCodeRevert";
            this.assetCodeRevert.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn31
            // 
            this.dataGridViewTextBoxColumn31.DataPropertyName = "ASSETNAME";
            this.dataGridViewTextBoxColumn31.HeaderText = "资产名称";
            this.dataGridViewTextBoxColumn31.Name = "dataGridViewTextBoxColumn31";
            this.dataGridViewTextBoxColumn31.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn32
            // 
            this.dataGridViewTextBoxColumn32.DataPropertyName = "ASSETCATEGORY";
            this.dataGridViewTextBoxColumn32.HeaderText = "资产分类";
            this.dataGridViewTextBoxColumn32.Name = "dataGridViewTextBoxColumn32";
            this.dataGridViewTextBoxColumn32.ReadOnly = true;
            // 
            // revertCode
            // 
            this.revertCode.DataPropertyName = "REVERTCODE";
            this.revertCode.HeaderText = "退库单编号";
            this.revertCode.Name = "revertCode";
            this.revertCode.ReadOnly = true;
            this.revertCode.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.revertCode.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.revertCode.Width = 120;
            // 
            // REVERTEPTNAME
            // 
            this.REVERTEPTNAME.DataPropertyName = "REVERTEPTNAME";
            this.REVERTEPTNAME.HeaderText = "经办部门";
            this.REVERTEPTNAME.Name = "REVERTEPTNAME";
            this.REVERTEPTNAME.ReadOnly = true;
            this.REVERTEPTNAME.Visible = false;
            this.REVERTEPTNAME.Width = 120;
            // 
            // REVERTUSERNAME
            // 
            this.REVERTUSERNAME.DataPropertyName = "REVERTUSERNAME";
            this.REVERTUSERNAME.HeaderText = "经办人员";
            this.REVERTUSERNAME.Name = "REVERTUSERNAME";
            this.REVERTUSERNAME.ReadOnly = true;
            this.REVERTUSERNAME.Width = 120;
            // 
            // dataGridViewTextBoxColumn33
            // 
            this.dataGridViewTextBoxColumn33.DataPropertyName = "REVERTDATE";
            this.dataGridViewTextBoxColumn33.HeaderText = "登记时间";
            this.dataGridViewTextBoxColumn33.Name = "dataGridViewTextBoxColumn33";
            this.dataGridViewTextBoxColumn33.ReadOnly = true;
            this.dataGridViewTextBoxColumn33.Visible = false;
            // 
            // dataGridViewTextBoxColumn34
            // 
            this.dataGridViewTextBoxColumn34.DataPropertyName = "CONFIRMTIME";
            this.dataGridViewTextBoxColumn34.HeaderText = "确认时间";
            this.dataGridViewTextBoxColumn34.Name = "dataGridViewTextBoxColumn34";
            this.dataGridViewTextBoxColumn34.ReadOnly = true;
            this.dataGridViewTextBoxColumn34.Visible = false;
            this.dataGridViewTextBoxColumn34.Width = 120;
            // 
            // REVERTDATE
            // 
            this.REVERTDATE.DataPropertyName = "REVERTDATE";
            this.REVERTDATE.HeaderText = "退库时间";
            this.REVERTDATE.Name = "REVERTDATE";
            this.REVERTDATE.ReadOnly = true;
            // 
            // receBeforeUserName
            // 
            this.receBeforeUserName.DataPropertyName = "receBeforeUserName";
            this.receBeforeUserName.HeaderText = "原使用人";
            this.receBeforeUserName.Name = "receBeforeUserName";
            this.receBeforeUserName.ReadOnly = true;
            // 
            // receBeforDeptName
            // 
            this.receBeforDeptName.DataPropertyName = "receBeforDeptName";
            this.receBeforDeptName.HeaderText = "原使用部门";
            this.receBeforDeptName.Name = "receBeforDeptName";
            this.receBeforDeptName.ReadOnly = true;
            // 
            // REVERTMEMO
            // 
            this.REVERTMEMO.DataPropertyName = "REVERTMEMO";
            this.REVERTMEMO.HeaderText = "退库备注";
            this.REVERTMEMO.Name = "REVERTMEMO";
            this.REVERTMEMO.ReadOnly = true;
            this.REVERTMEMO.Width = 200;
            // 
            // REVERTSTATE
            // 
            this.REVERTSTATE.DataPropertyName = "REVERTSTATE";
            this.REVERTSTATE.HeaderText = "REVERTSTATE";
            this.REVERTSTATE.Name = "REVERTSTATE";
            this.REVERTSTATE.ReadOnly = true;
            this.REVERTSTATE.Visible = false;
            // 
            // ASSETID
            // 
            this.ASSETID.DataPropertyName = "ASSETID";
            this.ASSETID.HeaderText = "ASSETID";
            this.ASSETID.Name = "ASSETID";
            this.ASSETID.ReadOnly = true;
            this.ASSETID.Visible = false;
            // 
            // ID1
            // 
            this.ID1.DataPropertyName = "ID";
            this.ID1.HeaderText = "ID";
            this.ID1.Name = "ID1";
            this.ID1.ReadOnly = true;
            this.ID1.Visible = false;
            // 
            // dataGridViewBorrow
            // 
            this.dataGridViewBorrow.AllowUserToAddRows = false;
            this.dataGridViewBorrow.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewBorrow.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewBorrow.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewBorrow.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.isSelectedB,
            this.borrowIdB,
            this.ASSETCODEB,
            this.ASSETNAMEB,
            this.ASSETCATEGORYB,
            this.BORROWCODEB,
            this.BORROWDEPTNAMEB,
            this.BORROWUSERNAMEB,
            this.BORROWDATEB,
            this.CONFIRMTIMEB,
            this.borrowTimeB,
            this.BORROWMEMOB,
            this.idB});
            this.dataGridViewBorrow.GridColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.dataGridViewBorrow.Location = new System.Drawing.Point(1, 145);
            this.dataGridViewBorrow.Name = "dataGridViewBorrow";
            this.dataGridViewBorrow.RowTemplate.Height = 23;
            this.dataGridViewBorrow.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewBorrow.Size = new System.Drawing.Size(1088, 567);
            this.dataGridViewBorrow.TabIndex = 34;
            this.dataGridViewBorrow.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewBorrow_CellContentClick);
            // 
            // dataGridViewCheckBoxColumn1
            // 
            this.dataGridViewCheckBoxColumn1.FalseValue = "0";
            this.dataGridViewCheckBoxColumn1.HeaderText = "";
            this.dataGridViewCheckBoxColumn1.Name = "dataGridViewCheckBoxColumn1";
            this.dataGridViewCheckBoxColumn1.TrueValue = "1";
            this.dataGridViewCheckBoxColumn1.Width = 20;
            // 
            // dataGridViewCheckBoxColumn2
            // 
            this.dataGridViewCheckBoxColumn2.FalseValue = "0";
            this.dataGridViewCheckBoxColumn2.HeaderText = "";
            this.dataGridViewCheckBoxColumn2.Name = "dataGridViewCheckBoxColumn2";
            this.dataGridViewCheckBoxColumn2.TrueValue = "1";
            this.dataGridViewCheckBoxColumn2.Width = 20;
            // 
            // dataGridViewCheckBoxColumn3
            // 
            this.dataGridViewCheckBoxColumn3.FalseValue = "0";
            this.dataGridViewCheckBoxColumn3.HeaderText = "";
            this.dataGridViewCheckBoxColumn3.Name = "dataGridViewCheckBoxColumn3";
            this.dataGridViewCheckBoxColumn3.TrueValue = "1";
            this.dataGridViewCheckBoxColumn3.Width = 20;
            // 
            // dataGridViewCheckBoxColumn4
            // 
            this.dataGridViewCheckBoxColumn4.FalseValue = "0";
            this.dataGridViewCheckBoxColumn4.HeaderText = "";
            this.dataGridViewCheckBoxColumn4.Name = "dataGridViewCheckBoxColumn4";
            this.dataGridViewCheckBoxColumn4.TrueValue = "1";
            this.dataGridViewCheckBoxColumn4.Width = 20;
            // 
            // dataGridViewCheckBoxColumn5
            // 
            this.dataGridViewCheckBoxColumn5.FalseValue = "0";
            this.dataGridViewCheckBoxColumn5.HeaderText = "";
            this.dataGridViewCheckBoxColumn5.Name = "dataGridViewCheckBoxColumn5";
            this.dataGridViewCheckBoxColumn5.TrueValue = "1";
            this.dataGridViewCheckBoxColumn5.Width = 20;
            // 
            // dataGridViewCheckBoxColumn6
            // 
            this.dataGridViewCheckBoxColumn6.FalseValue = "0";
            this.dataGridViewCheckBoxColumn6.HeaderText = "";
            this.dataGridViewCheckBoxColumn6.Name = "dataGridViewCheckBoxColumn6";
            this.dataGridViewCheckBoxColumn6.ReadOnly = true;
            this.dataGridViewCheckBoxColumn6.TrueValue = "1";
            this.dataGridViewCheckBoxColumn6.Width = 20;
            // 
            // dataGridViewCheckBoxColumn7
            // 
            this.dataGridViewCheckBoxColumn7.FalseValue = "0";
            this.dataGridViewCheckBoxColumn7.HeaderText = "Column1";
            this.dataGridViewCheckBoxColumn7.Name = "dataGridViewCheckBoxColumn7";
            this.dataGridViewCheckBoxColumn7.TrueValue = "1";
            this.dataGridViewCheckBoxColumn7.Width = 40;
            // 
            // isSelectedRevert
            // 
            this.isSelectedRevert.FalseValue = "0";
            this.isSelectedRevert.HeaderText = "";
            this.isSelectedRevert.Name = "isSelectedRevert";
            this.isSelectedRevert.TrueValue = "1";
            this.isSelectedRevert.Width = 40;
            // 
            // isSelectedApply
            // 
            this.isSelectedApply.FalseValue = "0";
            this.isSelectedApply.HeaderText = "";
            this.isSelectedApply.Name = "isSelectedApply";
            this.isSelectedApply.TrueValue = "1";
            this.isSelectedApply.Width = 40;
            // 
            // isSelectedScrap
            // 
            this.isSelectedScrap.FalseValue = "0";
            this.isSelectedScrap.HeaderText = "";
            this.isSelectedScrap.Name = "isSelectedScrap";
            this.isSelectedScrap.TrueValue = "1";
            this.isSelectedScrap.Width = 40;
            // 
            // isSelectedRepair
            // 
            this.isSelectedRepair.FalseValue = "0";
            this.isSelectedRepair.HeaderText = "";
            this.isSelectedRepair.Name = "isSelectedRepair";
            this.isSelectedRepair.TrueValue = "1";
            this.isSelectedRepair.Width = 40;
            // 
            // isSelectedMove
            // 
            this.isSelectedMove.FalseValue = "0";
            this.isSelectedMove.HeaderText = "";
            this.isSelectedMove.Name = "isSelectedMove";
            this.isSelectedMove.TrueValue = "1";
            this.isSelectedMove.Width = 40;
            // 
            // isSelected
            // 
            this.isSelected.FalseValue = "0";
            this.isSelected.HeaderText = "";
            this.isSelected.Name = "isSelected";
            this.isSelected.TrueValue = "1";
            this.isSelected.Width = 40;
            // 
            // isSelectedB
            // 
            this.isSelectedB.FalseValue = "0";
            this.isSelectedB.HeaderText = "";
            this.isSelectedB.Name = "isSelectedB";
            this.isSelectedB.TrueValue = "1";
            this.isSelectedB.Width = 40;
            // 
            // borrowIdB
            // 
            this.borrowIdB.DataPropertyName = "BORROWID";
            this.borrowIdB.HeaderText = "borrowId";
            this.borrowIdB.Name = "borrowIdB";
            this.borrowIdB.Visible = false;
            // 
            // ASSETCODEB
            // 
            this.ASSETCODEB.DataPropertyName = "ASSETCODE";
            this.ASSETCODEB.HeaderText = "资产编号";
            this.ASSETCODEB.Name = "ASSETCODEB";
            // 
            // ASSETNAMEB
            // 
            this.ASSETNAMEB.DataPropertyName = "ASSETNAME";
            this.ASSETNAMEB.HeaderText = "资产名称";
            this.ASSETNAMEB.Name = "ASSETNAMEB";
            this.ASSETNAMEB.Width = 120;
            // 
            // ASSETCATEGORYB
            // 
            this.ASSETCATEGORYB.DataPropertyName = "ASSETCATEGORY";
            this.ASSETCATEGORYB.HeaderText = "资产分类";
            this.ASSETCATEGORYB.Name = "ASSETCATEGORYB";
            this.ASSETCATEGORYB.Width = 120;
            // 
            // BORROWCODEB
            // 
            this.BORROWCODEB.DataPropertyName = "BORROWCODE";
            this.BORROWCODEB.HeaderText = "单据编号";
            this.BORROWCODEB.Name = "BORROWCODEB";
            this.BORROWCODEB.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.BORROWCODEB.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.BORROWCODEB.Width = 120;
            // 
            // BORROWDEPTNAMEB
            // 
            this.BORROWDEPTNAMEB.DataPropertyName = "BORROWDEPTNAME";
            this.BORROWDEPTNAMEB.HeaderText = "借用部门";
            this.BORROWDEPTNAMEB.Name = "BORROWDEPTNAMEB";
            this.BORROWDEPTNAMEB.Visible = false;
            this.BORROWDEPTNAMEB.Width = 120;
            // 
            // BORROWUSERNAMEB
            // 
            this.BORROWUSERNAMEB.DataPropertyName = "BORROWUSERNAME";
            this.BORROWUSERNAMEB.HeaderText = "借用人员";
            this.BORROWUSERNAMEB.Name = "BORROWUSERNAMEB";
            this.BORROWUSERNAMEB.Width = 120;
            // 
            // BORROWDATEB
            // 
            this.BORROWDATEB.DataPropertyName = "BORROWDATE";
            this.BORROWDATEB.HeaderText = "登记时间";
            this.BORROWDATEB.Name = "BORROWDATEB";
            this.BORROWDATEB.Visible = false;
            // 
            // CONFIRMTIMEB
            // 
            this.CONFIRMTIMEB.DataPropertyName = "CONFIRMTIME";
            this.CONFIRMTIMEB.HeaderText = "确认时间";
            this.CONFIRMTIMEB.Name = "CONFIRMTIMEB";
            this.CONFIRMTIMEB.Visible = false;
            this.CONFIRMTIMEB.Width = 120;
            // 
            // borrowTimeB
            // 
            this.borrowTimeB.DataPropertyName = "borrowTime";
            this.borrowTimeB.HeaderText = "借用时间";
            this.borrowTimeB.Name = "borrowTimeB";
            // 
            // BORROWMEMOB
            // 
            this.BORROWMEMOB.DataPropertyName = "BORROWMEMO";
            this.BORROWMEMOB.HeaderText = "借用备注";
            this.BORROWMEMOB.Name = "BORROWMEMOB";
            this.BORROWMEMOB.Width = 200;
            // 
            // idB
            // 
            this.idB.DataPropertyName = "ASSETID";
            this.idB.HeaderText = "id";
            this.idB.Name = "idB";
            this.idB.Visible = false;
            // 
            // eam_borrow_detail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1083, 741);
            this.Controls.Add(this.dataGridViewBorrow);
            this.Controls.Add(this.chkAll);
            this.Controls.Add(this.chkAllPage);
            this.Controls.Add(this.pager1);
            this.Controls.Add(this.btnReport);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.dataGridViewRevert);
            this.Controls.Add(this.dataGridViewApply);
            this.Controls.Add(this.dataGridViewScrap);
            this.Controls.Add(this.dataGridViewRepair);
            this.Controls.Add(this.dataGridViewMove);
            this.Controls.Add(this.dataGridViewBorrowRet);
            this.Name = "eam_borrow_detail";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "单据明细查询";
            this.Load += new System.EventHandler(this.eam_borrow_detail_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewBorrowRet)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbSelAstType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSelDept)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSelUser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewMove)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewRepair)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewScrap)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewApply)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewRevert)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewBorrow)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.DataGridView dataGridViewBorrowRet;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox hid_txtAstType;
        private System.Windows.Forms.PictureBox pbSelAstType;
        private System.Windows.Forms.TextBox txtAssetType;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnQuery;
        private System.Windows.Forms.DateTimePicker dtpRegEnd;
        private System.Windows.Forms.DateTimePicker dtpRegStart;
        private System.Windows.Forms.Label lbl_insDt;
        private System.Windows.Forms.TextBox hid_txtDeptId;
        private System.Windows.Forms.TextBox hid_txtUserId;
        private System.Windows.Forms.PictureBox pbSelDept;
        private System.Windows.Forms.TextBox txtDeptName;
        private System.Windows.Forms.Label lbl_useDeptId;
        private System.Windows.Forms.PictureBox pbSelUser;
        private System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.Label lbl_useUserId;
        private System.Windows.Forms.Button btnReport;
        private Callemex.UserControlPager.Pager pager1;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.CheckBox chkAll;
        private System.Windows.Forms.CheckBox chkAllPage;
        private System.Windows.Forms.DataGridView dataGridViewMove;
        private System.Windows.Forms.DataGridView dataGridViewRepair;
        private System.Windows.Forms.DataGridView dataGridViewScrap;
        private System.Windows.Forms.DataGridView dataGridViewApply;
        private System.Windows.Forms.DataGridView dataGridViewRevert;
        private System.Windows.Forms.DataGridViewCheckBoxColumn isSelected;
        private System.Windows.Forms.DataGridViewTextBoxColumn borrowId;
        private System.Windows.Forms.DataGridViewLinkColumn assetCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn assetName;
        private System.Windows.Forms.DataGridViewTextBoxColumn assetCategory;
        private System.Windows.Forms.DataGridViewLinkColumn BORROWCODE;
        private System.Windows.Forms.DataGridViewTextBoxColumn borrowDept;
        private System.Windows.Forms.DataGridViewTextBoxColumn applyUser;
        private System.Windows.Forms.DataGridViewTextBoxColumn signTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn confirmTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn borrowTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn reUserName;
        private System.Windows.Forms.DataGridViewTextBoxColumn reTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn reRemark;
        private System.Windows.Forms.DataGridViewTextBoxColumn memo;
        private System.Windows.Forms.DataGridViewTextBoxColumn id;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbState;
        private System.Windows.Forms.DataGridView dataGridViewBorrow;
        private System.Windows.Forms.DataGridViewCheckBoxColumn isSelectedMove;
        private System.Windows.Forms.DataGridViewTextBoxColumn moveId;
        private System.Windows.Forms.DataGridViewLinkColumn assetCodeMove;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewLinkColumn FILTCODE;
        private System.Windows.Forms.DataGridViewTextBoxColumn applyDept;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn oriDeptName;
        private System.Windows.Forms.DataGridViewTextBoxColumn oriUserName;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private System.Windows.Forms.DataGridViewTextBoxColumn idMove;
        private System.Windows.Forms.DataGridViewCheckBoxColumn isSelectedRepair;
        private System.Windows.Forms.DataGridViewLinkColumn assetCodeRepair;
        private System.Windows.Forms.DataGridViewTextBoxColumn repairId;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        private System.Windows.Forms.DataGridViewLinkColumn dataGridViewTextBoxColumn10;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn11;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn12;
        private System.Windows.Forms.DataGridViewTextBoxColumn UserName;
        private System.Windows.Forms.DataGridViewTextBoxColumn UserDeptName;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn13;
        private System.Windows.Forms.DataGridViewTextBoxColumn 维修完成时间;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn14;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn16;
        private System.Windows.Forms.DataGridViewTextBoxColumn idRepair;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn1;
        private System.Windows.Forms.DataGridViewCheckBoxColumn isSelectedScrap;
        private System.Windows.Forms.DataGridViewTextBoxColumn scrapId;
        private System.Windows.Forms.DataGridViewLinkColumn assetCodeScrap;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn17;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn18;
        private System.Windows.Forms.DataGridViewLinkColumn SCRAPCODE;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn20;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn21;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn22;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn23;
        private System.Windows.Forms.DataGridViewTextBoxColumn SCRAPSTATE;
        private System.Windows.Forms.DataGridViewTextBoxColumn SCRAPDATE;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn36;
        private System.Windows.Forms.DataGridViewTextBoxColumn scrapReason;
        private System.Windows.Forms.DataGridViewTextBoxColumn scrapResult;
        private System.Windows.Forms.DataGridViewTextBoxColumn SCRAPMEMO;
        private System.Windows.Forms.DataGridViewTextBoxColumn idScrap;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn5;
        private System.Windows.Forms.DataGridViewCheckBoxColumn isSelectedApply;
        private System.Windows.Forms.DataGridViewLinkColumn assetCodeApply;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn15;
        private System.Windows.Forms.DataGridViewLinkColumn APPLYCODE;
        private System.Windows.Forms.DataGridViewTextBoxColumn applyId;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn26;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn27;
        private System.Windows.Forms.DataGridViewTextBoxColumn signDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn29;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn30;
        private System.Windows.Forms.DataGridViewTextBoxColumn idApply;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn3;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn4;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn7;
        private System.Windows.Forms.DataGridViewCheckBoxColumn isSelectedRevert;
        private System.Windows.Forms.DataGridViewTextBoxColumn revertId;
        private System.Windows.Forms.DataGridViewTextBoxColumn Idrevert;
        private System.Windows.Forms.DataGridViewLinkColumn assetCodeRevert;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn31;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn32;
        private System.Windows.Forms.DataGridViewLinkColumn revertCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn REVERTEPTNAME;
        private System.Windows.Forms.DataGridViewTextBoxColumn REVERTUSERNAME;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn33;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn34;
        private System.Windows.Forms.DataGridViewTextBoxColumn REVERTDATE;
        private System.Windows.Forms.DataGridViewTextBoxColumn receBeforeUserName;
        private System.Windows.Forms.DataGridViewTextBoxColumn receBeforDeptName;
        private System.Windows.Forms.DataGridViewTextBoxColumn REVERTMEMO;
        private System.Windows.Forms.DataGridViewTextBoxColumn REVERTSTATE;
        private System.Windows.Forms.DataGridViewTextBoxColumn ASSETID;
        private System.Windows.Forms.DataGridViewTextBoxColumn ID1;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn2;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn6;
        private System.Windows.Forms.DataGridViewCheckBoxColumn isSelectedB;
        private System.Windows.Forms.DataGridViewTextBoxColumn borrowIdB;
        private System.Windows.Forms.DataGridViewLinkColumn ASSETCODEB;
        private System.Windows.Forms.DataGridViewTextBoxColumn ASSETNAMEB;
        private System.Windows.Forms.DataGridViewTextBoxColumn ASSETCATEGORYB;
        private System.Windows.Forms.DataGridViewLinkColumn BORROWCODEB;
        private System.Windows.Forms.DataGridViewTextBoxColumn BORROWDEPTNAMEB;
        private System.Windows.Forms.DataGridViewTextBoxColumn BORROWUSERNAMEB;
        private System.Windows.Forms.DataGridViewTextBoxColumn BORROWDATEB;
        private System.Windows.Forms.DataGridViewTextBoxColumn CONFIRMTIMEB;
        private System.Windows.Forms.DataGridViewTextBoxColumn borrowTimeB;
        private System.Windows.Forms.DataGridViewTextBoxColumn BORROWMEMOB;
        private System.Windows.Forms.DataGridViewTextBoxColumn idB;
    }
}
