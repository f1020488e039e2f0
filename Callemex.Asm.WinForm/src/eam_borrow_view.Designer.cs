#pragma warning disable 1591

namespace Callemex.Asm.WinForm
{
    partial class eam_borrow_view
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
            this.txtConfirmTime = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtBorrowCode = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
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
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.txtMono = new System.Windows.Forms.TextBox();
            this.lbl_memo = new System.Windows.Forms.Label();
            this.txtIsReturn = new System.Windows.Forms.TextBox();
            this.lbl_str8 = new System.Windows.Forms.Label();
            this.txtDeptName = new System.Windows.Forms.TextBox();
            this.lbl_useDeptId = new System.Windows.Forms.Label();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.lbl_useUserId = new System.Windows.Forms.Label();
            this.txtJBUser = new System.Windows.Forms.TextBox();
            this.txtJBDept = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.txtReason = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.pager1 = new Callemex.UserControlPager.Pager();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // txtConfirmTime
            // 
            this.txtConfirmTime.Location = new System.Drawing.Point(103, 95);
            this.txtConfirmTime.Name = "txtConfirmTime";
            this.txtConfirmTime.ReadOnly = true;
            this.txtConfirmTime.Size = new System.Drawing.Size(230, 21);
            this.txtConfirmTime.TabIndex = 134;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(35, 98);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 133;
            this.label4.Text = "确认时间：";
            // 
            // txtBorrowCode
            // 
            this.txtBorrowCode.Location = new System.Drawing.Point(103, 12);
            this.txtBorrowCode.Name = "txtBorrowCode";
            this.txtBorrowCode.ReadOnly = true;
            this.txtBorrowCode.Size = new System.Drawing.Size(230, 21);
            this.txtBorrowCode.TabIndex = 130;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(35, 15);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 129;
            this.label3.Text = "单据编号：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(34, 264);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 126;
            this.label1.Text = "附件信息：";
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
            this.dataGridView1.GridColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.dataGridView1.Location = new System.Drawing.Point(8, 299);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(759, 386);
            this.dataGridView1.TabIndex = 125;
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            this.dataGridView1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dataGridView1_MouseMove);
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
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(102, 261);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(638, 20);
            this.flowLayoutPanel1.TabIndex = 123;
            // 
            // txtMono
            // 
            this.txtMono.Location = new System.Drawing.Point(103, 193);
            this.txtMono.Multiline = true;
            this.txtMono.Name = "txtMono";
            this.txtMono.ReadOnly = true;
            this.txtMono.Size = new System.Drawing.Size(637, 62);
            this.txtMono.TabIndex = 122;
            // 
            // lbl_memo
            // 
            this.lbl_memo.AutoSize = true;
            this.lbl_memo.Location = new System.Drawing.Point(36, 219);
            this.lbl_memo.Name = "lbl_memo";
            this.lbl_memo.Size = new System.Drawing.Size(65, 12);
            this.lbl_memo.TabIndex = 124;
            this.lbl_memo.Text = "借用备注：";
            // 
            // txtIsReturn
            // 
            this.txtIsReturn.Location = new System.Drawing.Point(509, 12);
            this.txtIsReturn.Name = "txtIsReturn";
            this.txtIsReturn.ReadOnly = true;
            this.txtIsReturn.Size = new System.Drawing.Size(230, 21);
            this.txtIsReturn.TabIndex = 120;
            // 
            // lbl_str8
            // 
            this.lbl_str8.AutoSize = true;
            this.lbl_str8.Location = new System.Drawing.Point(440, 15);
            this.lbl_str8.Name = "lbl_str8";
            this.lbl_str8.Size = new System.Drawing.Size(65, 12);
            this.lbl_str8.TabIndex = 114;
            this.lbl_str8.Text = "是否归还：";
            // 
            // txtDeptName
            // 
            this.txtDeptName.Location = new System.Drawing.Point(509, 40);
            this.txtDeptName.Name = "txtDeptName";
            this.txtDeptName.ReadOnly = true;
            this.txtDeptName.Size = new System.Drawing.Size(230, 21);
            this.txtDeptName.TabIndex = 119;
            // 
            // lbl_useDeptId
            // 
            this.lbl_useDeptId.AutoSize = true;
            this.lbl_useDeptId.Location = new System.Drawing.Point(438, 43);
            this.lbl_useDeptId.Name = "lbl_useDeptId";
            this.lbl_useDeptId.Size = new System.Drawing.Size(65, 12);
            this.lbl_useDeptId.TabIndex = 116;
            this.lbl_useDeptId.Text = "借用部门：";
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new System.Drawing.Point(103, 40);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.ReadOnly = true;
            this.txtUserName.Size = new System.Drawing.Size(230, 21);
            this.txtUserName.TabIndex = 118;
            // 
            // lbl_useUserId
            // 
            this.lbl_useUserId.AutoSize = true;
            this.lbl_useUserId.Location = new System.Drawing.Point(34, 43);
            this.lbl_useUserId.Name = "lbl_useUserId";
            this.lbl_useUserId.Size = new System.Drawing.Size(65, 12);
            this.lbl_useUserId.TabIndex = 117;
            this.lbl_useUserId.Text = "借用人员：";
            // 
            // txtJBUser
            // 
            this.txtJBUser.Location = new System.Drawing.Point(103, 68);
            this.txtJBUser.Name = "txtJBUser";
            this.txtJBUser.ReadOnly = true;
            this.txtJBUser.Size = new System.Drawing.Size(230, 21);
            this.txtJBUser.TabIndex = 139;
            // 
            // txtJBDept
            // 
            this.txtJBDept.Location = new System.Drawing.Point(509, 69);
            this.txtJBDept.Name = "txtJBDept";
            this.txtJBDept.ReadOnly = true;
            this.txtJBDept.Size = new System.Drawing.Size(230, 21);
            this.txtJBDept.TabIndex = 138;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(438, 72);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 12);
            this.label6.TabIndex = 137;
            this.label6.Text = "经办部门：";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(34, 71);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 12);
            this.label7.TabIndex = 136;
            this.label7.Text = "经办人员：";
            // 
            // txtReason
            // 
            this.txtReason.Location = new System.Drawing.Point(103, 125);
            this.txtReason.Multiline = true;
            this.txtReason.Name = "txtReason";
            this.txtReason.ReadOnly = true;
            this.txtReason.Size = new System.Drawing.Size(637, 62);
            this.txtReason.TabIndex = 140;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(37, 150);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(65, 12);
            this.label8.TabIndex = 141;
            this.label8.Text = "借用原因：";
            // 
            // pager1
            // 
            this.pager1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pager1.IsVisable = false;
            this.pager1.Location = new System.Drawing.Point(8, 691);
            this.pager1.Name = "pager1";
            this.pager1.NMax = 0;
            this.pager1.PageCount = 0;
            this.pager1.PageCurrent = 0;
            this.pager1.PageSize = 20;
            this.pager1.PropertySum = null;
            this.pager1.PropertySumText = null;
            this.pager1.Residual = null;
            this.pager1.ResidualText = null;
            this.pager1.Size = new System.Drawing.Size(759, 30);
            this.pager1.TabIndex = 142;
            this.pager1.EventPaging += new Callemex.UserControlPager.EventPagingHandler(this.pager1_EventPaging);
            // 
            // eam_borrow_view
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(774, 731);
            this.Controls.Add(this.pager1);
            this.Controls.Add(this.txtReason);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.txtJBUser);
            this.Controls.Add(this.txtJBDept);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.txtConfirmTime);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtBorrowCode);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.txtMono);
            this.Controls.Add(this.lbl_memo);
            this.Controls.Add(this.txtIsReturn);
            this.Controls.Add(this.lbl_str8);
            this.Controls.Add(this.txtDeptName);
            this.Controls.Add(this.lbl_useDeptId);
            this.Controls.Add(this.txtUserName);
            this.Controls.Add(this.lbl_useUserId);
            this.Name = "eam_borrow_view";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "借用信息查看";
            this.Load += new System.EventHandler(this.eam_borrow_view_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txtConfirmTime;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtBorrowCode;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.TextBox txtMono;
        private System.Windows.Forms.Label lbl_memo;
        private System.Windows.Forms.TextBox txtIsReturn;
        private System.Windows.Forms.Label lbl_str8;
        private System.Windows.Forms.TextBox txtDeptName;
        private System.Windows.Forms.Label lbl_useDeptId;
        private System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.Label lbl_useUserId;
        private System.Windows.Forms.TextBox txtJBUser;
        private System.Windows.Forms.TextBox txtJBDept;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtReason;
        private System.Windows.Forms.Label label8;
        private Callemex.UserControlPager.Pager pager1;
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
    }
}

#pragma warning restore 1591
