namespace Callemex.Asm.WinForm
{
    partial class eam_borrowret_view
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
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.edit = new System.Windows.Forms.DataGridViewLinkColumn();
            this.printReport = new System.Windows.Forms.DataGridViewLinkColumn();
            this.retCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.retUserName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.retDt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.retMeno = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pager2 = new Callemex.UserControlPager.Pager();
            this.dataGridView2 = new System.Windows.Forms.DataGridView();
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
            this.lblAssetInfo = new System.Windows.Forms.Label();
            this.pager1 = new Callemex.UserControlPager.Pager();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.edit,
            this.printReport,
            this.retCode,
            this.retUserName,
            this.retDt,
            this.retMeno,
            this.id});
            this.dataGridView1.Location = new System.Drawing.Point(6, 12);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(756, 284);
            this.dataGridView1.TabIndex = 20;
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            this.dataGridView1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dataGridView1_MouseMove);
            // 
            // edit
            // 
            this.edit.HeaderText = "";
            this.edit.Name = "edit";
            this.edit.Text = "查看归还资产";
            this.edit.UseColumnTextForLinkValue = true;
            this.edit.Width = 150;
            // 
            // printReport
            // 
            this.printReport.HeaderText = "";
            this.printReport.Name = "printReport";
            this.printReport.Text = "归还报表";
            this.printReport.UseColumnTextForLinkValue = true;
            this.printReport.Width = 120;
            // 
            // retCode
            // 
            this.retCode.DataPropertyName = "ASM_B7_70";
            this.retCode.HeaderText = "归还编号";
            this.retCode.Name = "retCode";
            // 
            // retUserName
            // 
            this.retUserName.DataPropertyName = "retUserName";
            this.retUserName.HeaderText = "归还人员";
            this.retUserName.Name = "retUserName";
            // 
            // retDt
            // 
            this.retDt.DataPropertyName = "ASM_B7_40";
            this.retDt.HeaderText = "归还时间";
            this.retDt.Name = "retDt";
            this.retDt.Width = 120;
            // 
            // retMeno
            // 
            this.retMeno.DataPropertyName = "ASM_B7_50";
            this.retMeno.HeaderText = "归还备注";
            this.retMeno.Name = "retMeno";
            // 
            // id
            // 
            this.id.DataPropertyName = "ASM_B7_10";
            this.id.HeaderText = "id";
            this.id.Name = "id";
            this.id.Visible = false;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.pager2);
            this.panel1.Controls.Add(this.dataGridView2);
            this.panel1.Location = new System.Drawing.Point(1, 350);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(772, 337);
            this.panel1.TabIndex = 21;
            this.panel1.Visible = false;
            // 
            // pager2
            // 
            this.pager2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pager2.Location = new System.Drawing.Point(5, 293);
            this.pager2.Name = "pager2";
            this.pager2.NMax = 0;
            this.pager2.PageCount = 0;
            this.pager2.PageCurrent = 0;
            this.pager2.PageSize = 20;
            this.pager2.Size = new System.Drawing.Size(759, 30);
            this.pager2.TabIndex = 8;
            this.pager2.EventPaging += new Callemex.UserControlPager.EventPagingHandler(this.pager2_EventPaging);
            // 
            // dataGridView2
            // 
            this.dataGridView2.AllowUserToAddRows = false;
            this.dataGridView2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView2.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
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
            this.assetId});
            this.dataGridView2.Location = new System.Drawing.Point(5, 9);
            this.dataGridView2.Name = "dataGridView2";
            this.dataGridView2.RowTemplate.Height = 23;
            this.dataGridView2.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView2.Size = new System.Drawing.Size(759, 282);
            this.dataGridView2.TabIndex = 7;
            this.dataGridView2.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView2_CellContentClick);
            this.dataGridView2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dataGridView2_MouseMove);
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
            // lblAssetInfo
            // 
            this.lblAssetInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblAssetInfo.AutoSize = true;
            this.lblAssetInfo.Location = new System.Drawing.Point(18, 344);
            this.lblAssetInfo.Name = "lblAssetInfo";
            this.lblAssetInfo.Size = new System.Drawing.Size(53, 12);
            this.lblAssetInfo.TabIndex = 0;
            this.lblAssetInfo.Text = "资产信息";
            this.lblAssetInfo.Visible = false;
            // 
            // pager1
            // 
            this.pager1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pager1.Location = new System.Drawing.Point(6, 298);
            this.pager1.Name = "pager1";
            this.pager1.NMax = 0;
            this.pager1.PageCount = 0;
            this.pager1.PageCurrent = 0;
            this.pager1.PageSize = 20;
            this.pager1.Size = new System.Drawing.Size(756, 30);
            this.pager1.TabIndex = 22;
            this.pager1.EventPaging += new Callemex.UserControlPager.EventPagingHandler(this.pager1_EventPaging);
            // 
            // eam_borrowret_view
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(774, 707);
            this.Controls.Add(this.pager1);
            this.Controls.Add(this.lblAssetInfo);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.dataGridView1);
            this.Name = "eam_borrowret_view";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "归还记录查看";
            this.Load += new System.EventHandler(this.eam_borrowret_view_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblAssetInfo;
        private System.Windows.Forms.DataGridView dataGridView2;
        private UserControlPager.Pager pager2;
        private UserControlPager.Pager pager1;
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
        private System.Windows.Forms.DataGridViewLinkColumn edit;
        private System.Windows.Forms.DataGridViewLinkColumn printReport;
        private System.Windows.Forms.DataGridViewTextBoxColumn retCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn retUserName;
        private System.Windows.Forms.DataGridViewTextBoxColumn retDt;
        private System.Windows.Forms.DataGridViewTextBoxColumn retMeno;
        private System.Windows.Forms.DataGridViewTextBoxColumn id;
    }
}
