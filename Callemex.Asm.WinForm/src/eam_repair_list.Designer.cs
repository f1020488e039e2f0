namespace Callemex.Asm.WinForm
{
    partial class eam_repair_list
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(eam_repair_list));
            this.btnRepair = new System.Windows.Forms.Button();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.isSelected = new System.Windows.Forms.DataGridViewCheckBoxColumn();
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
            this.isZhanyong = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.assetId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.isFrozenCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.isZhanYongCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnQuery = new System.Windows.Forms.Button();
            this.chkAll = new System.Windows.Forms.CheckBox();
            this.chkAllPage = new System.Windows.Forms.CheckBox();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.pager1 = new Callemex.UserControlPager.Pager();
            this.bindingNavigator = new System.Windows.Forms.BindingNavigator(this.components);
            this.txtacccode = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.pager1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingNavigator)).BeginInit();
            this.SuspendLayout();
            // 
            // btnRepair
            // 
            this.btnRepair.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRepair.Image = ((System.Drawing.Image)(resources.GetObject("btnRepair.Image")));
            this.btnRepair.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRepair.Location = new System.Drawing.Point(700, 9);
            this.btnRepair.Name = "btnRepair";
            this.btnRepair.Size = new System.Drawing.Size(63, 23);
            this.btnRepair.TabIndex = 13;
            this.btnRepair.Text = "维 修";
            this.btnRepair.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnRepair.UseVisualStyleBackColor = true;
            this.btnRepair.Click += new System.EventHandler(this.btnRepair_Click);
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
            this.isZhanyong,
            this.assetId,
            this.isFrozenCode,
            this.isZhanYongCode});
            this.dataGridView1.GridColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.dataGridView1.Location = new System.Drawing.Point(3, 38);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(769, 652);
            this.dataGridView1.TabIndex = 1;
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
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
            // isZhanyong
            // 
            this.isZhanyong.DataPropertyName = "dic7Name";
            this.isZhanyong.HeaderText = "是否占用";
            this.isZhanyong.Name = "isZhanyong";
            this.isZhanyong.Visible = false;
            // 
            // assetId
            // 
            this.assetId.DataPropertyName = "assetId";
            this.assetId.HeaderText = "id";
            this.assetId.Name = "assetId";
            this.assetId.Visible = false;
            // 
            // isFrozenCode
            // 
            this.isFrozenCode.DataPropertyName = "dic3";
            this.isFrozenCode.HeaderText = "isFrozenCode";
            this.isFrozenCode.Name = "isFrozenCode";
            this.isFrozenCode.Visible = false;
            // 
            // isZhanYongCode
            // 
            this.isZhanYongCode.DataPropertyName = "dic7";
            this.isZhanYongCode.HeaderText = "isZhanYongCode";
            this.isZhanYongCode.Name = "isZhanYongCode";
            this.isZhanYongCode.Visible = false;
            // 
            // btnQuery
            // 
            this.btnQuery.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnQuery.Image = ((System.Drawing.Image)(resources.GetObject("btnQuery.Image")));
            this.btnQuery.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnQuery.Location = new System.Drawing.Point(615, 9);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(63, 23);
            this.btnQuery.TabIndex = 11;
            this.btnQuery.Text = "查 询";
            this.btnQuery.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnQuery.UseVisualStyleBackColor = true;
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // chkAll
            // 
            this.chkAll.AutoSize = true;
            this.chkAll.Location = new System.Drawing.Point(138, 16);
            this.chkAll.Name = "chkAll";
            this.chkAll.Size = new System.Drawing.Size(72, 16);
            this.chkAll.TabIndex = 30;
            this.chkAll.Text = "全部全选";
            this.chkAll.UseVisualStyleBackColor = true;
            this.chkAll.CheckedChanged += new System.EventHandler(this.chkAll_CheckedChanged);
            // 
            // chkAllPage
            // 
            this.chkAllPage.AutoSize = true;
            this.chkAllPage.Location = new System.Drawing.Point(50, 16);
            this.chkAllPage.Name = "chkAllPage";
            this.chkAllPage.Size = new System.Drawing.Size(72, 16);
            this.chkAllPage.TabIndex = 29;
            this.chkAllPage.Text = "单页全选";
            this.chkAllPage.UseVisualStyleBackColor = true;
            this.chkAllPage.CheckedChanged += new System.EventHandler(this.chkAllPage_CheckedChanged);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRefresh.Image = ((System.Drawing.Image)(resources.GetObject("btnRefresh.Image")));
            this.btnRefresh.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRefresh.Location = new System.Drawing.Point(629, 12);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(40, 15);
            this.btnRefresh.TabIndex = 31;
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // pager1
            // 
            this.pager1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pager1.Controls.Add(this.bindingNavigator);
            this.pager1.Location = new System.Drawing.Point(3, 692);
            this.pager1.Name = "pager1";
            this.pager1.NMax = 0;
            this.pager1.PageCount = 0;
            this.pager1.PageCurrent = 0;
            this.pager1.PageSize = 20;
            this.pager1.Size = new System.Drawing.Size(769, 30);
            this.pager1.TabIndex = 32;
            this.pager1.EventPaging += new Callemex.UserControlPager.EventPagingHandler(this.pager1_EventPaging);
            // 
            // bindingNavigator
            // 
            this.bindingNavigator.AddNewItem = null;
            this.bindingNavigator.CountItem = null;
            this.bindingNavigator.DeleteItem = null;
            this.bindingNavigator.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bindingNavigator.Location = new System.Drawing.Point(0, 0);
            this.bindingNavigator.MoveFirstItem = null;
            this.bindingNavigator.MoveLastItem = null;
            this.bindingNavigator.MoveNextItem = null;
            this.bindingNavigator.MovePreviousItem = null;
            this.bindingNavigator.Name = "bindingNavigator";
            this.bindingNavigator.PositionItem = null;
            this.bindingNavigator.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.bindingNavigator.Size = new System.Drawing.Size(769, 30);
            this.bindingNavigator.TabIndex = 0;
            this.bindingNavigator.Text = "bindingNavigator1";
            // 
            // txtacccode
            // 
            this.txtacccode.Location = new System.Drawing.Point(325, 11);
            this.txtacccode.Name = "txtacccode";
            this.txtacccode.Size = new System.Drawing.Size(178, 21);
            this.txtacccode.TabIndex = 42;
            this.txtacccode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtacccode_KeyPress);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(219, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(101, 12);
            this.label1.TabIndex = 41;
            this.label1.Text = "扫描枪扫描登记：";
            // 
            // eam_repair_list
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(774, 740);
            this.Controls.Add(this.txtacccode);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pager1);
            this.Controls.Add(this.chkAll);
            this.Controls.Add(this.chkAllPage);
            this.Controls.Add(this.btnRepair);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.btnQuery);
            this.Controls.Add(this.btnRefresh);
            this.Name = "eam_repair_list";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "维修资产登记";
            this.Load += new System.EventHandler(this.eam_repair_list_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.pager1.ResumeLayout(false);
            this.pager1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingNavigator)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnRepair;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Button btnQuery;
        private System.Windows.Forms.CheckBox chkAll;
        private System.Windows.Forms.CheckBox chkAllPage;
        private System.Windows.Forms.Button btnRefresh;
        private Callemex.UserControlPager.Pager pager1;
        private System.Windows.Forms.BindingNavigator bindingNavigator;
        private System.Windows.Forms.DataGridViewCheckBoxColumn isSelected;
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
        private System.Windows.Forms.DataGridViewTextBoxColumn isZhanyong;
        private System.Windows.Forms.DataGridViewTextBoxColumn assetId;
        private System.Windows.Forms.DataGridViewTextBoxColumn isFrozenCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn isZhanYongCode;
        private System.Windows.Forms.TextBox txtacccode;
        private System.Windows.Forms.Label label1;
    }
}
