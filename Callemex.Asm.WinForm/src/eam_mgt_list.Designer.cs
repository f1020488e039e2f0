namespace Callemex.Asm.WinForm
{
    partial class eam_mgt_list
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(eam_mgt_list));
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.isSelected = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.edit = new System.Windows.Forms.DataGridViewLinkColumn();
            this.delete = new System.Windows.Forms.DataGridViewLinkColumn();
            this.split = new System.Windows.Forms.DataGridViewLinkColumn();
            this.assetCode = new System.Windows.Forms.DataGridViewLinkColumn();
            this.assetName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.quantity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.status = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.statusCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.oriWorth = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.useDetp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.userName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buyDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.assetType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.category = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.standard = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.brand = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.addType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.unit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.address = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.useMonth = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.yongtu = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.xuliehao = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.provider = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.factory = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.meno = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.meno1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.meno2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.remark1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.remark2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.remark3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.remark4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.remark5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.remark6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.remark7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.remark8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.remark9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.remark10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.isFrozen = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.isFrozenCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.isZhanyong = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.isZhanYongCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.assetId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.chkAllPage = new System.Windows.Forms.CheckBox();
            this.pager1 = new Callemex.UserControlPager.Pager();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.chkAll = new System.Windows.Forms.CheckBox();
            this.dtpRegEnd = new System.Windows.Forms.DateTimePicker();
            this.dtpRegStart = new System.Windows.Forms.DateTimePicker();
            this.txt_hidSatus = new System.Windows.Forms.TextBox();
            this.chkbox = new System.Windows.Forms.CheckedListBox();
            this.txt_hidDeptId = new System.Windows.Forms.TextBox();
            this.lbl_status = new System.Windows.Forms.Label();
            this.txt_hidCategory = new System.Windows.Forms.TextBox();
            this.txtDeptName = new System.Windows.Forms.TextBox();
            this.lbl_useDeptId = new System.Windows.Forms.Label();
            this.txt_hidUserId = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.lbl_useUserId = new System.Windows.Forms.Label();
            this.txtCategory = new System.Windows.Forms.TextBox();
            this.lbl_category = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lbl_insDt = new System.Windows.Forms.Label();
            this.cbAssetType = new System.Windows.Forms.ComboBox();
            this.lbl_assetType = new System.Windows.Forms.Label();
            this.txtAssetName = new System.Windows.Forms.TextBox();
            this.lbl_assetName = new System.Windows.Forms.Label();
            this.txtAssetCode = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pbSelDept = new System.Windows.Forms.PictureBox();
            this.btnRelevanceAsset = new System.Windows.Forms.Button();
            this.pbSelUser = new System.Windows.Forms.PictureBox();
            this.pbSelCategory = new System.Windows.Forms.PictureBox();
            this.lbl_assetCode = new System.Windows.Forms.Label();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnSearch1 = new System.Windows.Forms.Button();
            this.dataGridViewCheckBoxColumn1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.btnModifyBatch = new System.Windows.Forms.Button();
            this.btnQuery = new System.Windows.Forms.Button();
            this.btnUnFrozen = new System.Windows.Forms.Button();
            this.btnDeleteBatch = new System.Windows.Forms.Button();
            this.btnExportExcel = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnAddNew = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbSelDept)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSelUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSelCategory)).BeginInit();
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
            this.isSelected,
            this.edit,
            this.delete,
            this.split,
            this.assetCode,
            this.assetName,
            this.quantity,
            this.status,
            this.statusCode,
            this.oriWorth,
            this.useDetp,
            this.userName,
            this.buyDate,
            this.assetType,
            this.category,
            this.standard,
            this.brand,
            this.addType,
            this.unit,
            this.address,
            this.useMonth,
            this.yongtu,
            this.xuliehao,
            this.provider,
            this.factory,
            this.meno,
            this.meno1,
            this.meno2,
            this.remark1,
            this.remark2,
            this.remark3,
            this.remark4,
            this.remark5,
            this.remark6,
            this.remark7,
            this.remark8,
            this.remark9,
            this.remark10,
            this.isFrozen,
            this.isFrozenCode,
            this.isZhanyong,
            this.isZhanYongCode,
            this.assetId});
            this.dataGridView1.GridColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.dataGridView1.Location = new System.Drawing.Point(2, 199);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataGridView1.Size = new System.Drawing.Size(1327, 477);
            this.dataGridView1.TabIndex = 1;
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            this.dataGridView1.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dataGridView1_CellPainting);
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
            // delete
            // 
            this.delete.HeaderText = "";
            this.delete.Name = "delete";
            this.delete.Text = "删除";
            this.delete.UseColumnTextForLinkValue = true;
            this.delete.Width = 40;
            // 
            // split
            // 
            this.split.HeaderText = "";
            this.split.Name = "split";
            this.split.Text = "拆分";
            this.split.UseColumnTextForLinkValue = true;
            this.split.Width = 40;
            // 
            // assetCode
            // 
            this.assetCode.DataPropertyName = "assetCode";
            this.assetCode.HeaderText = "资产编号";
            this.assetCode.Name = "assetCode";
            this.assetCode.Width = 120;
            // 
            // assetName
            // 
            this.assetName.DataPropertyName = "assetName";
            this.assetName.HeaderText = "资产名称";
            this.assetName.Name = "assetName";
            this.assetName.Width = 150;
            // 
            // quantity
            // 
            this.quantity.DataPropertyName = "quantity";
            this.quantity.HeaderText = "数量";
            this.quantity.Name = "quantity";
            this.quantity.Width = 60;
            // 
            // status
            // 
            this.status.DataPropertyName = "statusName";
            this.status.HeaderText = "状态";
            this.status.Name = "status";
            this.status.Width = 60;
            // 
            // statusCode
            // 
            this.statusCode.DataPropertyName = "status";
            this.statusCode.HeaderText = "状态编号";
            this.statusCode.Name = "statusCode";
            this.statusCode.Visible = false;
            // 
            // oriWorth
            // 
            this.oriWorth.DataPropertyName = "assetOriWorth";
            this.oriWorth.HeaderText = "原值";
            this.oriWorth.Name = "oriWorth";
            this.oriWorth.Width = 80;
            // 
            // useDetp
            // 
            this.useDetp.DataPropertyName = "useDeptName";
            this.useDetp.HeaderText = "使用部门";
            this.useDetp.Name = "useDetp";
            // 
            // userName
            // 
            this.userName.DataPropertyName = "useUserName";
            this.userName.HeaderText = "使用人员";
            this.userName.Name = "userName";
            this.userName.Width = 80;
            // 
            // buyDate
            // 
            this.buyDate.DataPropertyName = "insDt";
            this.buyDate.HeaderText = "购置日期";
            this.buyDate.Name = "buyDate";
            this.buyDate.Width = 120;
            // 
            // assetType
            // 
            this.assetType.DataPropertyName = "assetTypeName";
            this.assetType.HeaderText = "资产类别";
            this.assetType.Name = "assetType";
            // 
            // category
            // 
            this.category.DataPropertyName = "categoryName";
            this.category.HeaderText = "资产分类";
            this.category.Name = "category";
            this.category.Width = 120;
            // 
            // standard
            // 
            this.standard.DataPropertyName = "standard";
            this.standard.HeaderText = "规格型号";
            this.standard.Name = "standard";
            this.standard.Width = 120;
            // 
            // brand
            // 
            this.brand.DataPropertyName = "brand";
            this.brand.HeaderText = "品牌";
            this.brand.Name = "brand";
            // 
            // addType
            // 
            this.addType.DataPropertyName = "addModeName";
            this.addType.HeaderText = "增加方式";
            this.addType.Name = "addType";
            // 
            // unit
            // 
            this.unit.DataPropertyName = "measureUnitName";
            this.unit.HeaderText = "单位";
            this.unit.Name = "unit";
            this.unit.Width = 60;
            // 
            // address
            // 
            this.address.DataPropertyName = "str8";
            this.address.HeaderText = "存放地点";
            this.address.Name = "address";
            // 
            // useMonth
            // 
            this.useMonth.DataPropertyName = "purchaseDt";
            this.useMonth.HeaderText = "使用月限";
            this.useMonth.Name = "useMonth";
            this.useMonth.Width = 80;
            // 
            // yongtu
            // 
            this.yongtu.DataPropertyName = "assetPurpose";
            this.yongtu.HeaderText = "资产用途";
            this.yongtu.Name = "yongtu";
            this.yongtu.Width = 120;
            // 
            // xuliehao
            // 
            this.xuliehao.DataPropertyName = "str9";
            this.xuliehao.HeaderText = "序列号";
            this.xuliehao.Name = "xuliehao";
            // 
            // provider
            // 
            this.provider.DataPropertyName = "providerName";
            this.provider.HeaderText = "供应商";
            this.provider.Name = "provider";
            // 
            // factory
            // 
            this.factory.DataPropertyName = "factoryName";
            this.factory.HeaderText = "生产厂家";
            this.factory.Name = "factory";
            // 
            // meno
            // 
            this.meno.DataPropertyName = "pmemo";
            this.meno.HeaderText = "备注";
            this.meno.Name = "meno";
            // 
            // meno1
            // 
            this.meno1.DataPropertyName = "str28";
            this.meno1.HeaderText = "备注1";
            this.meno1.Name = "meno1";
            // 
            // meno2
            // 
            this.meno2.DataPropertyName = "str29";
            this.meno2.HeaderText = "备注2";
            this.meno2.Name = "meno2";
            this.meno2.Visible = false;
            // 
            // remark1
            // 
            this.remark1.DataPropertyName = "str10";
            this.remark1.HeaderText = "备用1";
            this.remark1.Name = "remark1";
            // 
            // remark2
            // 
            this.remark2.DataPropertyName = "str11";
            this.remark2.HeaderText = "备用2";
            this.remark2.Name = "remark2";
            // 
            // remark3
            // 
            this.remark3.DataPropertyName = "str12";
            this.remark3.HeaderText = "备用3";
            this.remark3.Name = "remark3";
            // 
            // remark4
            // 
            this.remark4.DataPropertyName = "str13";
            this.remark4.HeaderText = "备用4";
            this.remark4.Name = "remark4";
            // 
            // remark5
            // 
            this.remark5.DataPropertyName = "str14";
            this.remark5.HeaderText = "备用5";
            this.remark5.Name = "remark5";
            // 
            // remark6
            // 
            this.remark6.DataPropertyName = "str15";
            this.remark6.HeaderText = "备用6";
            this.remark6.Name = "remark6";
            // 
            // remark7
            // 
            this.remark7.DataPropertyName = "str16";
            this.remark7.HeaderText = "备用7";
            this.remark7.Name = "remark7";
            // 
            // remark8
            // 
            this.remark8.DataPropertyName = "str17";
            this.remark8.HeaderText = "备用8";
            this.remark8.Name = "remark8";
            // 
            // remark9
            // 
            this.remark9.DataPropertyName = "str18";
            this.remark9.HeaderText = "备用9";
            this.remark9.Name = "remark9";
            // 
            // remark10
            // 
            this.remark10.DataPropertyName = "str19";
            this.remark10.HeaderText = "备用10";
            this.remark10.Name = "remark10";
            // 
            // isFrozen
            // 
            this.isFrozen.DataPropertyName = "dic3Name";
            this.isFrozen.HeaderText = "是否冻结";
            this.isFrozen.Name = "isFrozen";
            this.isFrozen.Visible = false;
            // 
            // isFrozenCode
            // 
            this.isFrozenCode.DataPropertyName = "dic3";
            this.isFrozenCode.HeaderText = "isfrozen";
            this.isFrozenCode.Name = "isFrozenCode";
            this.isFrozenCode.Visible = false;
            // 
            // isZhanyong
            // 
            this.isZhanyong.DataPropertyName = "dic7Name";
            this.isZhanyong.HeaderText = "是否占用";
            this.isZhanyong.Name = "isZhanyong";
            this.isZhanyong.Visible = false;
            // 
            // isZhanYongCode
            // 
            this.isZhanYongCode.DataPropertyName = "dic7";
            this.isZhanYongCode.HeaderText = "isZhangyong";
            this.isZhanYongCode.Name = "isZhanYongCode";
            this.isZhanYongCode.Visible = false;
            // 
            // assetId
            // 
            this.assetId.DataPropertyName = "assetId";
            this.assetId.HeaderText = "id";
            this.assetId.Name = "assetId";
            this.assetId.Visible = false;
            // 
            // chkAllPage
            // 
            this.chkAllPage.AutoSize = true;
            this.chkAllPage.Location = new System.Drawing.Point(45, 176);
            this.chkAllPage.Name = "chkAllPage";
            this.chkAllPage.Size = new System.Drawing.Size(72, 16);
            this.chkAllPage.TabIndex = 24;
            this.chkAllPage.Text = "单页全选";
            this.chkAllPage.UseVisualStyleBackColor = true;
            this.chkAllPage.CheckedChanged += new System.EventHandler(this.chkAllPage_CheckedChanged);
            // 
            // pager1
            // 
            this.pager1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pager1.Location = new System.Drawing.Point(2, 677);
            this.pager1.Name = "pager1";
            this.pager1.NMax = 0;
            this.pager1.PageCount = 0;
            this.pager1.PageCurrent = 0;
            this.pager1.PageSize = 20;
            this.pager1.Size = new System.Drawing.Size(1327, 30);
            this.pager1.TabIndex = 25;
            this.pager1.EventPaging += new Callemex.UserControlPager.EventPagingHandler(this.pager1_EventPaging);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRefresh.Location = new System.Drawing.Point(820, 176);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(40, 15);
            this.btnRefresh.TabIndex = 26;
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // chkAll
            // 
            this.chkAll.AutoSize = true;
            this.chkAll.Location = new System.Drawing.Point(134, 176);
            this.chkAll.Name = "chkAll";
            this.chkAll.Size = new System.Drawing.Size(72, 16);
            this.chkAll.TabIndex = 27;
            this.chkAll.Text = "全部全选";
            this.chkAll.UseVisualStyleBackColor = true;
            this.chkAll.CheckedChanged += new System.EventHandler(this.chkAll_CheckedChanged);
            // 
            // dtpRegEnd
            // 
            this.dtpRegEnd.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dtpRegEnd.Location = new System.Drawing.Point(647, 19);
            this.dtpRegEnd.Name = "dtpRegEnd";
            this.dtpRegEnd.Size = new System.Drawing.Size(125, 21);
            this.dtpRegEnd.TabIndex = 162;
            this.dtpRegEnd.ValueChanged += new System.EventHandler(this.dtpRegEnd_ValueChanged);
            // 
            // dtpRegStart
            // 
            this.dtpRegStart.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dtpRegStart.Location = new System.Drawing.Point(487, 20);
            this.dtpRegStart.Name = "dtpRegStart";
            this.dtpRegStart.Size = new System.Drawing.Size(138, 21);
            this.dtpRegStart.TabIndex = 161;
            this.dtpRegStart.ValueChanged += new System.EventHandler(this.dtpRegStart_ValueChanged);
            // 
            // txt_hidSatus
            // 
            this.txt_hidSatus.Location = new System.Drawing.Point(1187, -1);
            this.txt_hidSatus.Name = "txt_hidSatus";
            this.txt_hidSatus.Size = new System.Drawing.Size(100, 21);
            this.txt_hidSatus.TabIndex = 160;
            this.txt_hidSatus.Visible = false;
            // 
            // chkbox
            // 
            this.chkbox.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkbox.CheckOnClick = true;
            this.chkbox.FormattingEnabled = true;
            this.chkbox.Items.AddRange(new object[] {
            "在库",
            "使用",
            "借用",
            "维修",
            "处置",
            "待处置"});
            this.chkbox.Location = new System.Drawing.Point(875, 21);
            this.chkbox.MultiColumn = true;
            this.chkbox.Name = "chkbox";
            this.chkbox.Size = new System.Drawing.Size(95, 116);
            this.chkbox.TabIndex = 159;
            this.chkbox.ThreeDCheckBoxes = true;
            // 
            // txt_hidDeptId
            // 
            this.txt_hidDeptId.Location = new System.Drawing.Point(1187, 26);
            this.txt_hidDeptId.Name = "txt_hidDeptId";
            this.txt_hidDeptId.Size = new System.Drawing.Size(100, 21);
            this.txt_hidDeptId.TabIndex = 149;
            this.txt_hidDeptId.Visible = false;
            // 
            // lbl_status
            // 
            this.lbl_status.AutoSize = true;
            this.lbl_status.Location = new System.Drawing.Point(809, 25);
            this.lbl_status.Name = "lbl_status";
            this.lbl_status.Size = new System.Drawing.Size(65, 12);
            this.lbl_status.TabIndex = 151;
            this.lbl_status.Text = "资产状态：";
            // 
            // txt_hidCategory
            // 
            this.txt_hidCategory.Location = new System.Drawing.Point(1190, 57);
            this.txt_hidCategory.Name = "txt_hidCategory";
            this.txt_hidCategory.Size = new System.Drawing.Size(100, 21);
            this.txt_hidCategory.TabIndex = 159;
            this.txt_hidCategory.Visible = false;
            // 
            // txtDeptName
            // 
            this.txtDeptName.Enabled = false;
            this.txtDeptName.Location = new System.Drawing.Point(85, 118);
            this.txtDeptName.Name = "txtDeptName";
            this.txtDeptName.Size = new System.Drawing.Size(254, 21);
            this.txtDeptName.TabIndex = 146;
            // 
            // lbl_useDeptId
            // 
            this.lbl_useDeptId.AutoSize = true;
            this.lbl_useDeptId.Location = new System.Drawing.Point(14, 121);
            this.lbl_useDeptId.Name = "lbl_useDeptId";
            this.lbl_useDeptId.Size = new System.Drawing.Size(65, 12);
            this.lbl_useDeptId.TabIndex = 150;
            this.lbl_useDeptId.Text = "使用部门：";
            // 
            // txt_hidUserId
            // 
            this.txt_hidUserId.Location = new System.Drawing.Point(1187, 86);
            this.txt_hidUserId.Name = "txt_hidUserId";
            this.txt_hidUserId.Size = new System.Drawing.Size(100, 21);
            this.txt_hidUserId.TabIndex = 148;
            this.txt_hidUserId.Visible = false;
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(24, 3);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 12);
            this.label6.TabIndex = 136;
            this.label6.Text = "查询条件";
            // 
            // txtUserName
            // 
            this.txtUserName.Enabled = false;
            this.txtUserName.Location = new System.Drawing.Point(86, 86);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(253, 21);
            this.txtUserName.TabIndex = 145;
            // 
            // lbl_useUserId
            // 
            this.lbl_useUserId.AutoSize = true;
            this.lbl_useUserId.Location = new System.Drawing.Point(15, 91);
            this.lbl_useUserId.Name = "lbl_useUserId";
            this.lbl_useUserId.Size = new System.Drawing.Size(65, 12);
            this.lbl_useUserId.TabIndex = 149;
            this.lbl_useUserId.Text = "使用人员：";
            // 
            // txtCategory
            // 
            this.txtCategory.Enabled = false;
            this.txtCategory.Location = new System.Drawing.Point(487, 54);
            this.txtCategory.Name = "txtCategory";
            this.txtCategory.Size = new System.Drawing.Size(265, 21);
            this.txtCategory.TabIndex = 142;
            // 
            // lbl_category
            // 
            this.lbl_category.AutoSize = true;
            this.lbl_category.Location = new System.Drawing.Point(416, 57);
            this.lbl_category.Name = "lbl_category";
            this.lbl_category.Size = new System.Drawing.Size(65, 12);
            this.lbl_category.TabIndex = 143;
            this.lbl_category.Text = "资产分类：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(631, 25);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(11, 12);
            this.label4.TabIndex = 141;
            this.label4.Text = "-";
            // 
            // lbl_insDt
            // 
            this.lbl_insDt.AutoSize = true;
            this.lbl_insDt.Location = new System.Drawing.Point(416, 24);
            this.lbl_insDt.Name = "lbl_insDt";
            this.lbl_insDt.Size = new System.Drawing.Size(65, 12);
            this.lbl_insDt.TabIndex = 140;
            this.lbl_insDt.Text = "购置日期：";
            // 
            // cbAssetType
            // 
            this.cbAssetType.FormattingEnabled = true;
            this.cbAssetType.Location = new System.Drawing.Point(487, 87);
            this.cbAssetType.Name = "cbAssetType";
            this.cbAssetType.Size = new System.Drawing.Size(291, 20);
            this.cbAssetType.TabIndex = 136;
            // 
            // lbl_assetType
            // 
            this.lbl_assetType.AutoSize = true;
            this.lbl_assetType.Location = new System.Drawing.Point(416, 90);
            this.lbl_assetType.Name = "lbl_assetType";
            this.lbl_assetType.Size = new System.Drawing.Size(65, 12);
            this.lbl_assetType.TabIndex = 137;
            this.lbl_assetType.Text = "资产类别：";
            // 
            // txtAssetName
            // 
            this.txtAssetName.Location = new System.Drawing.Point(85, 56);
            this.txtAssetName.Name = "txtAssetName";
            this.txtAssetName.Size = new System.Drawing.Size(282, 21);
            this.txtAssetName.TabIndex = 134;
            // 
            // lbl_assetName
            // 
            this.lbl_assetName.AutoSize = true;
            this.lbl_assetName.Location = new System.Drawing.Point(15, 59);
            this.lbl_assetName.Name = "lbl_assetName";
            this.lbl_assetName.Size = new System.Drawing.Size(65, 12);
            this.lbl_assetName.TabIndex = 135;
            this.lbl_assetName.Text = "资产名称：";
            // 
            // txtAssetCode
            // 
            this.txtAssetCode.Location = new System.Drawing.Point(86, 23);
            this.txtAssetCode.Name = "txtAssetCode";
            this.txtAssetCode.Size = new System.Drawing.Size(281, 21);
            this.txtAssetCode.TabIndex = 132;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.dtpRegEnd);
            this.panel1.Controls.Add(this.dtpRegStart);
            this.panel1.Controls.Add(this.txt_hidSatus);
            this.panel1.Controls.Add(this.chkbox);
            this.panel1.Controls.Add(this.txt_hidDeptId);
            this.panel1.Controls.Add(this.lbl_status);
            this.panel1.Controls.Add(this.txt_hidCategory);
            this.panel1.Controls.Add(this.pbSelDept);
            this.panel1.Controls.Add(this.txt_hidUserId);
            this.panel1.Controls.Add(this.txtDeptName);
            this.panel1.Controls.Add(this.btnRelevanceAsset);
            this.panel1.Controls.Add(this.lbl_useDeptId);
            this.panel1.Controls.Add(this.pbSelUser);
            this.panel1.Controls.Add(this.txtUserName);
            this.panel1.Controls.Add(this.lbl_useUserId);
            this.panel1.Controls.Add(this.pbSelCategory);
            this.panel1.Controls.Add(this.txtCategory);
            this.panel1.Controls.Add(this.lbl_category);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.lbl_insDt);
            this.panel1.Controls.Add(this.cbAssetType);
            this.panel1.Controls.Add(this.lbl_assetType);
            this.panel1.Controls.Add(this.txtAssetName);
            this.panel1.Controls.Add(this.lbl_assetName);
            this.panel1.Controls.Add(this.txtAssetCode);
            this.panel1.Controls.Add(this.lbl_assetCode);
            this.panel1.Controls.Add(this.btnClear);
            this.panel1.Controls.Add(this.btnSearch1);
            this.panel1.Location = new System.Drawing.Point(8, 7);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1321, 155);
            this.panel1.TabIndex = 135;
            // 
            // pbSelDept
            // 
            this.pbSelDept.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbSelDept.Image = ((System.Drawing.Image)(resources.GetObject("pbSelDept.Image")));
            this.pbSelDept.Location = new System.Drawing.Point(345, 119);
            this.pbSelDept.Name = "pbSelDept";
            this.pbSelDept.Size = new System.Drawing.Size(20, 20);
            this.pbSelDept.TabIndex = 148;
            this.pbSelDept.TabStop = false;
            this.pbSelDept.Click += new System.EventHandler(this.pbSelDept_Click);
            // 
            // btnRelevanceAsset
            // 
            this.btnRelevanceAsset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRelevanceAsset.Image = ((System.Drawing.Image)(resources.GetObject("btnRelevanceAsset.Image")));
            this.btnRelevanceAsset.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRelevanceAsset.Location = new System.Drawing.Point(1162, 161);
            this.btnRelevanceAsset.Name = "btnRelevanceAsset";
            this.btnRelevanceAsset.Size = new System.Drawing.Size(80, 23);
            this.btnRelevanceAsset.TabIndex = 5;
            this.btnRelevanceAsset.Text = "相关资产";
            this.btnRelevanceAsset.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnRelevanceAsset.UseVisualStyleBackColor = true;
            this.btnRelevanceAsset.Click += new System.EventHandler(this.btnRelevanceAsset_Click);
            // 
            // pbSelUser
            // 
            this.pbSelUser.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbSelUser.Image = ((System.Drawing.Image)(resources.GetObject("pbSelUser.Image")));
            this.pbSelUser.Location = new System.Drawing.Point(345, 87);
            this.pbSelUser.Name = "pbSelUser";
            this.pbSelUser.Size = new System.Drawing.Size(20, 20);
            this.pbSelUser.TabIndex = 147;
            this.pbSelUser.TabStop = false;
            this.pbSelUser.Click += new System.EventHandler(this.pbSelUser_Click);
            // 
            // pbSelCategory
            // 
            this.pbSelCategory.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbSelCategory.Image = ((System.Drawing.Image)(resources.GetObject("pbSelCategory.Image")));
            this.pbSelCategory.Location = new System.Drawing.Point(758, 55);
            this.pbSelCategory.Name = "pbSelCategory";
            this.pbSelCategory.Size = new System.Drawing.Size(20, 20);
            this.pbSelCategory.TabIndex = 144;
            this.pbSelCategory.TabStop = false;
            this.pbSelCategory.Click += new System.EventHandler(this.pbSelCategory_Click);
            // 
            // lbl_assetCode
            // 
            this.lbl_assetCode.AutoSize = true;
            this.lbl_assetCode.Location = new System.Drawing.Point(15, 26);
            this.lbl_assetCode.Name = "lbl_assetCode";
            this.lbl_assetCode.Size = new System.Drawing.Size(65, 12);
            this.lbl_assetCode.TabIndex = 133;
            this.lbl_assetCode.Text = "资产编号：";
            // 
            // btnClear
            // 
            this.btnClear.Image = ((System.Drawing.Image)(resources.GetObject("btnClear.Image")));
            this.btnClear.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClear.Location = new System.Drawing.Point(1005, 109);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(63, 23);
            this.btnClear.TabIndex = 131;
            this.btnClear.Text = "清 空";
            this.btnClear.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnSearch1
            // 
            this.btnSearch1.Image = ((System.Drawing.Image)(resources.GetObject("btnSearch1.Image")));
            this.btnSearch1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSearch1.Location = new System.Drawing.Point(1005, 73);
            this.btnSearch1.Name = "btnSearch1";
            this.btnSearch1.Size = new System.Drawing.Size(63, 23);
            this.btnSearch1.TabIndex = 16;
            this.btnSearch1.Text = "查 询";
            this.btnSearch1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSearch1.UseVisualStyleBackColor = true;
            this.btnSearch1.Click += new System.EventHandler(this.btnSearch1_Click);
            // 
            // dataGridViewCheckBoxColumn1
            // 
            this.dataGridViewCheckBoxColumn1.FalseValue = "0";
            this.dataGridViewCheckBoxColumn1.HeaderText = "";
            this.dataGridViewCheckBoxColumn1.Name = "dataGridViewCheckBoxColumn1";
            this.dataGridViewCheckBoxColumn1.TrueValue = "1";
            this.dataGridViewCheckBoxColumn1.Width = 20;
            // 
            // btnModifyBatch
            // 
            this.btnModifyBatch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnModifyBatch.Image = global::Callemex.Asm.WinForm.Properties.Resources.icon_5;
            this.btnModifyBatch.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnModifyBatch.Location = new System.Drawing.Point(1171, 168);
            this.btnModifyBatch.Name = "btnModifyBatch";
            this.btnModifyBatch.Size = new System.Drawing.Size(80, 23);
            this.btnModifyBatch.TabIndex = 137;
            this.btnModifyBatch.Text = "批量修改";
            this.btnModifyBatch.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnModifyBatch.UseVisualStyleBackColor = true;
            this.btnModifyBatch.Click += new System.EventHandler(this.btnModifyBatch_Click);
            // 
            // btnQuery
            // 
            this.btnQuery.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnQuery.Image = ((System.Drawing.Image)(resources.GetObject("btnQuery.Image")));
            this.btnQuery.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnQuery.Location = new System.Drawing.Point(710, 169);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(80, 23);
            this.btnQuery.TabIndex = 2;
            this.btnQuery.Text = "高级查询";
            this.btnQuery.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnQuery.UseVisualStyleBackColor = true;
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // btnUnFrozen
            // 
            this.btnUnFrozen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUnFrozen.Image = ((System.Drawing.Image)(resources.GetObject("btnUnFrozen.Image")));
            this.btnUnFrozen.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnUnFrozen.Location = new System.Drawing.Point(1266, 169);
            this.btnUnFrozen.Name = "btnUnFrozen";
            this.btnUnFrozen.Size = new System.Drawing.Size(63, 23);
            this.btnUnFrozen.TabIndex = 8;
            this.btnUnFrozen.Text = "解 冻";
            this.btnUnFrozen.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnUnFrozen.UseVisualStyleBackColor = true;
            this.btnUnFrozen.Visible = false;
            this.btnUnFrozen.Click += new System.EventHandler(this.btnUnFrozen_Click);
            // 
            // btnDeleteBatch
            // 
            this.btnDeleteBatch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDeleteBatch.Image = ((System.Drawing.Image)(resources.GetObject("btnDeleteBatch.Image")));
            this.btnDeleteBatch.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDeleteBatch.Location = new System.Drawing.Point(1076, 169);
            this.btnDeleteBatch.Name = "btnDeleteBatch";
            this.btnDeleteBatch.Size = new System.Drawing.Size(80, 23);
            this.btnDeleteBatch.TabIndex = 7;
            this.btnDeleteBatch.Text = "批量删除";
            this.btnDeleteBatch.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDeleteBatch.UseVisualStyleBackColor = true;
            this.btnDeleteBatch.Click += new System.EventHandler(this.btnDeleteBatch_Click);
            // 
            // btnExportExcel
            // 
            this.btnExportExcel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExportExcel.Image = ((System.Drawing.Image)(resources.GetObject("btnExportExcel.Image")));
            this.btnExportExcel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnExportExcel.Location = new System.Drawing.Point(977, 169);
            this.btnExportExcel.Name = "btnExportExcel";
            this.btnExportExcel.Size = new System.Drawing.Size(86, 23);
            this.btnExportExcel.TabIndex = 6;
            this.btnExportExcel.Text = "导出Excel";
            this.btnExportExcel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnExportExcel.UseVisualStyleBackColor = true;
            this.btnExportExcel.Click += new System.EventHandler(this.btnExportExcel_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrint.Image = ((System.Drawing.Image)(resources.GetObject("btnPrint.Image")));
            this.btnPrint.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPrint.Location = new System.Drawing.Point(882, 169);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(80, 23);
            this.btnPrint.TabIndex = 4;
            this.btnPrint.Text = "打印条码";
            this.btnPrint.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnAddNew
            // 
            this.btnAddNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddNew.Image = ((System.Drawing.Image)(resources.GetObject("btnAddNew.Image")));
            this.btnAddNew.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAddNew.Location = new System.Drawing.Point(804, 169);
            this.btnAddNew.Name = "btnAddNew";
            this.btnAddNew.Size = new System.Drawing.Size(63, 23);
            this.btnAddNew.TabIndex = 3;
            this.btnAddNew.Text = "新 增";
            this.btnAddNew.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnAddNew.UseVisualStyleBackColor = true;
            this.btnAddNew.Click += new System.EventHandler(this.btnAddNew_Click);
            // 
            // eam_mgt_list
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(1343, 741);
            this.Controls.Add(this.btnModifyBatch);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnQuery);
            this.Controls.Add(this.btnUnFrozen);
            this.Controls.Add(this.chkAll);
            this.Controls.Add(this.pager1);
            this.Controls.Add(this.chkAllPage);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.btnDeleteBatch);
            this.Controls.Add(this.btnExportExcel);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.btnAddNew);
            this.Controls.Add(this.btnRefresh);
            this.Name = "eam_mgt_list";
            this.Text = "资产信息维护";
            this.Load += new System.EventHandler(this.eam_mgt_list_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbSelDept)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSelUser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSelCategory)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnAddNew;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Button btnRelevanceAsset;
        private System.Windows.Forms.Button btnExportExcel;
        private System.Windows.Forms.Button btnDeleteBatch;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.CheckBox chkAllPage;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn1;
        private Callemex.UserControlPager.Pager pager1;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.CheckBox chkAll;
        private System.Windows.Forms.Button btnUnFrozen;
        private System.Windows.Forms.Button btnQuery;
        private System.Windows.Forms.DateTimePicker dtpRegEnd;
        private System.Windows.Forms.DateTimePicker dtpRegStart;
        private System.Windows.Forms.TextBox txt_hidSatus;
        private System.Windows.Forms.CheckedListBox chkbox;
        private System.Windows.Forms.TextBox txt_hidDeptId;
        private System.Windows.Forms.Label lbl_status;
        private System.Windows.Forms.TextBox txt_hidCategory;
        private System.Windows.Forms.PictureBox pbSelDept;
        private System.Windows.Forms.TextBox txtDeptName;
        private System.Windows.Forms.Label lbl_useDeptId;
        private System.Windows.Forms.TextBox txt_hidUserId;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.PictureBox pbSelUser;
        private System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.Label lbl_useUserId;
        private System.Windows.Forms.PictureBox pbSelCategory;
        private System.Windows.Forms.TextBox txtCategory;
        private System.Windows.Forms.Label lbl_category;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lbl_insDt;
        private System.Windows.Forms.ComboBox cbAssetType;
        private System.Windows.Forms.Label lbl_assetType;
        private System.Windows.Forms.TextBox txtAssetName;
        private System.Windows.Forms.Label lbl_assetName;
        private System.Windows.Forms.TextBox txtAssetCode;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lbl_assetCode;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Button btnSearch1;
        private System.Windows.Forms.Button btnModifyBatch;
        private System.Windows.Forms.DataGridViewCheckBoxColumn isSelected;
        private System.Windows.Forms.DataGridViewLinkColumn edit;
        private System.Windows.Forms.DataGridViewLinkColumn delete;
        private System.Windows.Forms.DataGridViewLinkColumn split;
        private System.Windows.Forms.DataGridViewLinkColumn assetCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn assetName;
        private System.Windows.Forms.DataGridViewTextBoxColumn quantity;
        private System.Windows.Forms.DataGridViewTextBoxColumn status;
        private System.Windows.Forms.DataGridViewTextBoxColumn statusCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn oriWorth;
        private System.Windows.Forms.DataGridViewTextBoxColumn useDetp;
        private System.Windows.Forms.DataGridViewTextBoxColumn userName;
        private System.Windows.Forms.DataGridViewTextBoxColumn buyDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn assetType;
        private System.Windows.Forms.DataGridViewTextBoxColumn category;
        private System.Windows.Forms.DataGridViewTextBoxColumn standard;
        private System.Windows.Forms.DataGridViewTextBoxColumn brand;
        private System.Windows.Forms.DataGridViewTextBoxColumn addType;
        private System.Windows.Forms.DataGridViewTextBoxColumn unit;
        private System.Windows.Forms.DataGridViewTextBoxColumn address;
        private System.Windows.Forms.DataGridViewTextBoxColumn useMonth;
        private System.Windows.Forms.DataGridViewTextBoxColumn yongtu;
        private System.Windows.Forms.DataGridViewTextBoxColumn xuliehao;
        private System.Windows.Forms.DataGridViewTextBoxColumn provider;
        private System.Windows.Forms.DataGridViewTextBoxColumn factory;
        private System.Windows.Forms.DataGridViewTextBoxColumn meno;
        private System.Windows.Forms.DataGridViewTextBoxColumn meno1;
        private System.Windows.Forms.DataGridViewTextBoxColumn meno2;
        private System.Windows.Forms.DataGridViewTextBoxColumn remark1;
        private System.Windows.Forms.DataGridViewTextBoxColumn remark2;
        private System.Windows.Forms.DataGridViewTextBoxColumn remark3;
        private System.Windows.Forms.DataGridViewTextBoxColumn remark4;
        private System.Windows.Forms.DataGridViewTextBoxColumn remark5;
        private System.Windows.Forms.DataGridViewTextBoxColumn remark6;
        private System.Windows.Forms.DataGridViewTextBoxColumn remark7;
        private System.Windows.Forms.DataGridViewTextBoxColumn remark8;
        private System.Windows.Forms.DataGridViewTextBoxColumn remark9;
        private System.Windows.Forms.DataGridViewTextBoxColumn remark10;
        private System.Windows.Forms.DataGridViewTextBoxColumn isFrozen;
        private System.Windows.Forms.DataGridViewTextBoxColumn isFrozenCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn isZhanyong;
        private System.Windows.Forms.DataGridViewTextBoxColumn isZhanYongCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn assetId;
    }
}
