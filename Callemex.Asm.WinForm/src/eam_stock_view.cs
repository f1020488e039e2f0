/*
 * A read-only WinForms dialog that shows the stored details of one asset within one stock-take
 * batch. The form is built by InitializeComponent. When the constructor gets an asset id, initPage
 * then asks StockBLL.GetStockDetail for that asset and batch. It copies each returned string into
 * its own read-only text box. Nothing is written back, so the form only displays data and has no
 * save path.
 */
using Callemex.Asm.Message;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Callemex.Asm.WinForm
{
    /// <summary>
    /// Form titled as a stock-take asset history viewer, laid out as two columns of label and
    /// read-only text box pairs.
    /// </summary>
    public class eam_stock_view : System.Windows.Forms.Form
    {
        private System.Windows.Forms.TextBox txtBuyDate;
        private System.Windows.Forms.Label lbl_status;
        private System.Windows.Forms.TextBox txtAddress;
        private System.Windows.Forms.Label lbl_str8;
        private System.Windows.Forms.TextBox txtDeptName;
        private System.Windows.Forms.Label lbl_useDeptId;
        private System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.Label lbl_useUserId;
        private System.Windows.Forms.TextBox txtQuantity;
        private System.Windows.Forms.Label lbl_quantity;
        private System.Windows.Forms.Label lbl_measureUnit;
        private System.Windows.Forms.Label lbl_addMode;
        private System.Windows.Forms.TextBox txtOriginalValue;
        private System.Windows.Forms.Label lbl_assetOriWorth;
        private System.Windows.Forms.TextBox txtBrand;
        private System.Windows.Forms.Label lbl_brand;
        private System.Windows.Forms.TextBox txtStandard;
        private System.Windows.Forms.Label lbl_standard;
        private System.Windows.Forms.TextBox txtCategory;
        private System.Windows.Forms.Label lbl_category;
        private System.Windows.Forms.Label lbl_assetType;
        private System.Windows.Forms.Label lbl_insDt;
        private System.Windows.Forms.TextBox txtAssetName;
        private System.Windows.Forms.TextBox txtOldAstCode;
        private System.Windows.Forms.Label lbl_assetOriCode;
        private System.Windows.Forms.TextBox txtAssetCode;
        private System.Windows.Forms.Label lbl_assetName;
        private System.Windows.Forms.Label lbl_assetCode;
        private System.Windows.Forms.TextBox txtYongtu;
        private System.Windows.Forms.Label lbl_assetPurpose;
        private System.Windows.Forms.TextBox txtUseMonth;
        /// <summary>
        /// Despite its name, this label's text reads as the usage-month limit and sits beside
        /// txtUseMonth.
        /// </summary>
        private System.Windows.Forms.Label lbl_purchaseDt;
        private System.Windows.Forms.TextBox txtProvider;
        private System.Windows.Forms.Label lbl_providerName;
        /// <summary>
        /// Shown under the serial-number label and filled from the record's str590 field.
        /// </summary>
        private System.Windows.Forms.TextBox txtXuliehao;
        private System.Windows.Forms.Label lbl_str9;
        private System.Windows.Forms.TextBox txtAssetType;
        private System.Windows.Forms.TextBox txtAddType;
        private System.Windows.Forms.TextBox txtUnit;
        private System.Windows.Forms.TextBox txtState;
        private System.Windows.Forms.TextBox txtFactoryName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtIsPrint;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Builds the layout only and runs no query, so every text box stays empty.
        /// </summary>
        public eam_stock_view(){
            InitializeComponent();
        }
        /// <summary>
        /// InitializeComponent must run before initPage, because initPage writes to the text boxes
        /// and they are null until InitializeComponent creates them.
        /// </summary>
        public eam_stock_view(String assetId, String batchId)
        {
            InitializeComponent();
            initPage(assetId, batchId);
        }
        /// <summary>
        /// A null or empty assetId skips the lookup and leaves the form blank. batchId is passed
        /// through unchecked, so a null batchId still reaches the query.
        /// </summary>
        private void initPage(String assetId, String batchId)
        {
            if (!string.IsNullOrEmpty(assetId))
            {
                // The query object carries only the two keys; GetStockDetail picks the record from
                // them.
                MsBatchAsset msbaWhere = new MsBatchAsset();
                msbaWhere.assetId = assetId;
                msbaWhere.batchId = batchId;
                StockBLL blll = new StockBLL();
                MsBatchAsset msba = new MsBatchAsset();
                // The returned record is used without a null check, so the assignments below rely
                // on GetStockDetail returning an object.
                msba = blll.GetStockDetail(msbaWhere);
                // Each field is copied as a string, so values such as quantity, original worth and
                // purchase date are shown in the format stored on the record.
                txtAssetCode.Text = msba.assetCode;
                txtOldAstCode.Text = msba.assetOriCode;
                txtAssetName.Text = msba.assetName;
                txtAssetType.Text = msba.assetTypeCodeName;
                txtCategory.Text = msba.categoryName;
                txtQuantity.Text = msba.quantity;
                txtDeptName.Text = msba.useDeptName;
                txtUserName.Text = msba.useUserName;
                txtState.Text = msba.stockStateName;
                txtStandard.Text = msba.standard;
                txtBrand.Text = msba.brand;
                txtUnit.Text = msba.measureUnit;
                txtAddress.Text = msba.addressName;
                txtOriginalValue.Text = msba.assetOriWorth;
                txtBuyDate.Text = msba.buyDt;
                txtProvider.Text = msba.supplierName;
                txtIsPrint.Text = msba.isPrintLable;
                txtUseMonth.Text = msba.userMonth;
                txtYongtu.Text = msba.assetPurpose;
                txtFactoryName.Text = msba.factoryName;
                txtXuliehao.Text = msba.str590;
                txtAddType.Text = msba.addModeName;
            }
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // components is only disposed when it was created; this form's InitializeComponent
            // never assigns it, so only base.Dispose releases the controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.txtBuyDate = new System.Windows.Forms.TextBox();
            this.lbl_status = new System.Windows.Forms.Label();
            this.txtAddress = new System.Windows.Forms.TextBox();
            this.lbl_str8 = new System.Windows.Forms.Label();
            this.txtDeptName = new System.Windows.Forms.TextBox();
            this.lbl_useDeptId = new System.Windows.Forms.Label();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.lbl_useUserId = new System.Windows.Forms.Label();
            this.txtQuantity = new System.Windows.Forms.TextBox();
            this.lbl_quantity = new System.Windows.Forms.Label();
            this.lbl_measureUnit = new System.Windows.Forms.Label();
            this.lbl_addMode = new System.Windows.Forms.Label();
            this.txtOriginalValue = new System.Windows.Forms.TextBox();
            this.lbl_assetOriWorth = new System.Windows.Forms.Label();
            this.txtBrand = new System.Windows.Forms.TextBox();
            this.lbl_brand = new System.Windows.Forms.Label();
            this.txtStandard = new System.Windows.Forms.TextBox();
            this.lbl_standard = new System.Windows.Forms.Label();
            this.txtCategory = new System.Windows.Forms.TextBox();
            this.lbl_category = new System.Windows.Forms.Label();
            this.lbl_assetType = new System.Windows.Forms.Label();
            this.lbl_insDt = new System.Windows.Forms.Label();
            this.txtAssetName = new System.Windows.Forms.TextBox();
            this.txtOldAstCode = new System.Windows.Forms.TextBox();
            this.lbl_assetOriCode = new System.Windows.Forms.Label();
            this.txtAssetCode = new System.Windows.Forms.TextBox();
            this.lbl_assetName = new System.Windows.Forms.Label();
            this.lbl_assetCode = new System.Windows.Forms.Label();
            this.txtYongtu = new System.Windows.Forms.TextBox();
            this.lbl_assetPurpose = new System.Windows.Forms.Label();
            this.txtUseMonth = new System.Windows.Forms.TextBox();
            this.lbl_purchaseDt = new System.Windows.Forms.Label();
            this.txtProvider = new System.Windows.Forms.TextBox();
            this.lbl_providerName = new System.Windows.Forms.Label();
            this.txtXuliehao = new System.Windows.Forms.TextBox();
            this.lbl_str9 = new System.Windows.Forms.Label();
            this.txtAssetType = new System.Windows.Forms.TextBox();
            this.txtAddType = new System.Windows.Forms.TextBox();
            this.txtUnit = new System.Windows.Forms.TextBox();
            this.txtState = new System.Windows.Forms.TextBox();
            this.txtFactoryName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtIsPrint = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // txtBuyDate
            // 
            this.txtBuyDate.Location = new System.Drawing.Point(516, 34);
            this.txtBuyDate.Name = "txtBuyDate";
            this.txtBuyDate.ReadOnly = true;
            this.txtBuyDate.Size = new System.Drawing.Size(230, 21);
            this.txtBuyDate.TabIndex = 152;
            // 
            // lbl_status
            // 
            this.lbl_status.AutoSize = true;
            this.lbl_status.Location = new System.Drawing.Point(443, 199);
            this.lbl_status.Name = "lbl_status";
            this.lbl_status.Size = new System.Drawing.Size(65, 12);
            this.lbl_status.TabIndex = 150;
            this.lbl_status.Text = "资产状态：";
            // 
            // txtAddress
            // 
            this.txtAddress.Location = new System.Drawing.Point(109, 196);
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.ReadOnly = true;
            this.txtAddress.Size = new System.Drawing.Size(230, 21);
            this.txtAddress.TabIndex = 132;
            // 
            // lbl_str8
            // 
            this.lbl_str8.AutoSize = true;
            this.lbl_str8.Location = new System.Drawing.Point(36, 199);
            this.lbl_str8.Name = "lbl_str8";
            this.lbl_str8.Size = new System.Drawing.Size(65, 12);
            this.lbl_str8.TabIndex = 149;
            this.lbl_str8.Text = "存放地点：";
            // 
            // txtDeptName
            // 
            this.txtDeptName.Location = new System.Drawing.Point(516, 169);
            this.txtDeptName.Name = "txtDeptName";
            this.txtDeptName.ReadOnly = true;
            this.txtDeptName.Size = new System.Drawing.Size(230, 21);
            this.txtDeptName.TabIndex = 131;
            // 
            // lbl_useDeptId
            // 
            this.lbl_useDeptId.AutoSize = true;
            this.lbl_useDeptId.Location = new System.Drawing.Point(443, 172);
            this.lbl_useDeptId.Name = "lbl_useDeptId";
            this.lbl_useDeptId.Size = new System.Drawing.Size(65, 12);
            this.lbl_useDeptId.TabIndex = 148;
            this.lbl_useDeptId.Text = "使用部门：";
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new System.Drawing.Point(109, 169);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.ReadOnly = true;
            this.txtUserName.Size = new System.Drawing.Size(230, 21);
            this.txtUserName.TabIndex = 130;
            // 
            // lbl_useUserId
            // 
            this.lbl_useUserId.AutoSize = true;
            this.lbl_useUserId.Location = new System.Drawing.Point(36, 172);
            this.lbl_useUserId.Name = "lbl_useUserId";
            this.lbl_useUserId.Size = new System.Drawing.Size(65, 12);
            this.lbl_useUserId.TabIndex = 147;
            this.lbl_useUserId.Text = "使用人员：";
            // 
            // txtQuantity
            // 
            this.txtQuantity.Location = new System.Drawing.Point(516, 115);
            this.txtQuantity.Name = "txtQuantity";
            this.txtQuantity.ReadOnly = true;
            this.txtQuantity.Size = new System.Drawing.Size(230, 21);
            this.txtQuantity.TabIndex = 128;
            // 
            // lbl_quantity
            // 
            this.lbl_quantity.AutoSize = true;
            this.lbl_quantity.Location = new System.Drawing.Point(469, 119);
            this.lbl_quantity.Name = "lbl_quantity";
            this.lbl_quantity.Size = new System.Drawing.Size(41, 12);
            this.lbl_quantity.TabIndex = 145;
            this.lbl_quantity.Text = "数量：";
            // 
            // lbl_measureUnit
            // 
            this.lbl_measureUnit.AutoSize = true;
            this.lbl_measureUnit.Location = new System.Drawing.Point(443, 145);
            this.lbl_measureUnit.Name = "lbl_measureUnit";
            this.lbl_measureUnit.Size = new System.Drawing.Size(65, 12);
            this.lbl_measureUnit.TabIndex = 146;
            this.lbl_measureUnit.Text = "计量单位：";
            // 
            // lbl_addMode
            // 
            this.lbl_addMode.AutoSize = true;
            this.lbl_addMode.Location = new System.Drawing.Point(36, 145);
            this.lbl_addMode.Name = "lbl_addMode";
            this.lbl_addMode.Size = new System.Drawing.Size(65, 12);
            this.lbl_addMode.TabIndex = 144;
            this.lbl_addMode.Text = "增加方式：";
            // 
            // txtOriginalValue
            // 
            this.txtOriginalValue.Location = new System.Drawing.Point(109, 115);
            this.txtOriginalValue.Name = "txtOriginalValue";
            this.txtOriginalValue.ReadOnly = true;
            this.txtOriginalValue.Size = new System.Drawing.Size(230, 21);
            this.txtOriginalValue.TabIndex = 126;
            // 
            // lbl_assetOriWorth
            // 
            this.lbl_assetOriWorth.AutoSize = true;
            this.lbl_assetOriWorth.Location = new System.Drawing.Point(36, 118);
            this.lbl_assetOriWorth.Name = "lbl_assetOriWorth";
            this.lbl_assetOriWorth.Size = new System.Drawing.Size(65, 12);
            this.lbl_assetOriWorth.TabIndex = 143;
            this.lbl_assetOriWorth.Text = "资产原值：";
            // 
            // txtBrand
            // 
            this.txtBrand.Location = new System.Drawing.Point(516, 88);
            this.txtBrand.Name = "txtBrand";
            this.txtBrand.ReadOnly = true;
            this.txtBrand.Size = new System.Drawing.Size(230, 21);
            this.txtBrand.TabIndex = 125;
            // 
            // lbl_brand
            // 
            this.lbl_brand.AutoSize = true;
            this.lbl_brand.Location = new System.Drawing.Point(468, 91);
            this.lbl_brand.Name = "lbl_brand";
            this.lbl_brand.Size = new System.Drawing.Size(41, 12);
            this.lbl_brand.TabIndex = 142;
            this.lbl_brand.Text = "品牌：";
            // 
            // txtStandard
            // 
            this.txtStandard.Location = new System.Drawing.Point(109, 88);
            this.txtStandard.Name = "txtStandard";
            this.txtStandard.ReadOnly = true;
            this.txtStandard.Size = new System.Drawing.Size(230, 21);
            this.txtStandard.TabIndex = 124;
            // 
            // lbl_standard
            // 
            this.lbl_standard.AutoSize = true;
            this.lbl_standard.Location = new System.Drawing.Point(36, 91);
            this.lbl_standard.Name = "lbl_standard";
            this.lbl_standard.Size = new System.Drawing.Size(65, 12);
            this.lbl_standard.TabIndex = 141;
            this.lbl_standard.Text = "规格型号：";
            // 
            // txtCategory
            // 
            this.txtCategory.Location = new System.Drawing.Point(516, 61);
            this.txtCategory.Name = "txtCategory";
            this.txtCategory.ReadOnly = true;
            this.txtCategory.Size = new System.Drawing.Size(230, 21);
            this.txtCategory.TabIndex = 123;
            // 
            // lbl_category
            // 
            this.lbl_category.AutoSize = true;
            this.lbl_category.Location = new System.Drawing.Point(443, 64);
            this.lbl_category.Name = "lbl_category";
            this.lbl_category.Size = new System.Drawing.Size(65, 12);
            this.lbl_category.TabIndex = 140;
            this.lbl_category.Text = "资产分类：";
            // 
            // lbl_assetType
            // 
            this.lbl_assetType.AutoSize = true;
            this.lbl_assetType.Location = new System.Drawing.Point(36, 64);
            this.lbl_assetType.Name = "lbl_assetType";
            this.lbl_assetType.Size = new System.Drawing.Size(65, 12);
            this.lbl_assetType.TabIndex = 139;
            this.lbl_assetType.Text = "资产类别：";
            // 
            // lbl_insDt
            // 
            this.lbl_insDt.AutoSize = true;
            this.lbl_insDt.Location = new System.Drawing.Point(443, 37);
            this.lbl_insDt.Name = "lbl_insDt";
            this.lbl_insDt.Size = new System.Drawing.Size(65, 12);
            this.lbl_insDt.TabIndex = 138;
            this.lbl_insDt.Text = "购置日期：";
            // 
            // txtAssetName
            // 
            this.txtAssetName.Location = new System.Drawing.Point(109, 34);
            this.txtAssetName.Name = "txtAssetName";
            this.txtAssetName.ReadOnly = true;
            this.txtAssetName.Size = new System.Drawing.Size(230, 21);
            this.txtAssetName.TabIndex = 121;
            // 
            // txtOldAstCode
            // 
            this.txtOldAstCode.Location = new System.Drawing.Point(516, 7);
            this.txtOldAstCode.Name = "txtOldAstCode";
            this.txtOldAstCode.ReadOnly = true;
            this.txtOldAstCode.Size = new System.Drawing.Size(230, 21);
            this.txtOldAstCode.TabIndex = 120;
            // 
            // lbl_assetOriCode
            // 
            this.lbl_assetOriCode.AutoSize = true;
            this.lbl_assetOriCode.Location = new System.Drawing.Point(431, 10);
            this.lbl_assetOriCode.Name = "lbl_assetOriCode";
            this.lbl_assetOriCode.Size = new System.Drawing.Size(77, 12);
            this.lbl_assetOriCode.TabIndex = 136;
            this.lbl_assetOriCode.Text = "旧资产编号：";
            // 
            // txtAssetCode
            // 
            this.txtAssetCode.Location = new System.Drawing.Point(109, 7);
            this.txtAssetCode.Name = "txtAssetCode";
            this.txtAssetCode.ReadOnly = true;
            this.txtAssetCode.Size = new System.Drawing.Size(230, 21);
            this.txtAssetCode.TabIndex = 119;
            // 
            // lbl_assetName
            // 
            this.lbl_assetName.AutoSize = true;
            this.lbl_assetName.Location = new System.Drawing.Point(36, 37);
            this.lbl_assetName.Name = "lbl_assetName";
            this.lbl_assetName.Size = new System.Drawing.Size(65, 12);
            this.lbl_assetName.TabIndex = 137;
            this.lbl_assetName.Text = "资产名称：";
            // 
            // lbl_assetCode
            // 
            this.lbl_assetCode.AutoSize = true;
            this.lbl_assetCode.Location = new System.Drawing.Point(36, 10);
            this.lbl_assetCode.Name = "lbl_assetCode";
            this.lbl_assetCode.Size = new System.Drawing.Size(65, 12);
            this.lbl_assetCode.TabIndex = 135;
            this.lbl_assetCode.Text = "资产编号：";
            // 
            // txtYongtu
            // 
            this.txtYongtu.Location = new System.Drawing.Point(516, 223);
            this.txtYongtu.Name = "txtYongtu";
            this.txtYongtu.ReadOnly = true;
            this.txtYongtu.Size = new System.Drawing.Size(230, 21);
            this.txtYongtu.TabIndex = 158;
            // 
            // lbl_assetPurpose
            // 
            this.lbl_assetPurpose.AutoSize = true;
            this.lbl_assetPurpose.Location = new System.Drawing.Point(443, 226);
            this.lbl_assetPurpose.Name = "lbl_assetPurpose";
            this.lbl_assetPurpose.Size = new System.Drawing.Size(65, 12);
            this.lbl_assetPurpose.TabIndex = 160;
            this.lbl_assetPurpose.Text = "资产用途：";
            // 
            // txtUseMonth
            // 
            this.txtUseMonth.Location = new System.Drawing.Point(109, 223);
            this.txtUseMonth.Name = "txtUseMonth";
            this.txtUseMonth.ReadOnly = true;
            this.txtUseMonth.Size = new System.Drawing.Size(230, 21);
            this.txtUseMonth.TabIndex = 157;
            // 
            // lbl_purchaseDt
            // 
            this.lbl_purchaseDt.AutoSize = true;
            this.lbl_purchaseDt.Location = new System.Drawing.Point(36, 226);
            this.lbl_purchaseDt.Name = "lbl_purchaseDt";
            this.lbl_purchaseDt.Size = new System.Drawing.Size(65, 12);
            this.lbl_purchaseDt.TabIndex = 159;
            this.lbl_purchaseDt.Text = "使用月限：";
            // 
            // txtProvider
            // 
            this.txtProvider.Location = new System.Drawing.Point(109, 250);
            this.txtProvider.Name = "txtProvider";
            this.txtProvider.ReadOnly = true;
            this.txtProvider.Size = new System.Drawing.Size(230, 21);
            this.txtProvider.TabIndex = 161;
            // 
            // lbl_providerName
            // 
            this.lbl_providerName.AutoSize = true;
            this.lbl_providerName.Location = new System.Drawing.Point(48, 253);
            this.lbl_providerName.Name = "lbl_providerName";
            this.lbl_providerName.Size = new System.Drawing.Size(53, 12);
            this.lbl_providerName.TabIndex = 164;
            this.lbl_providerName.Text = "供应商：";
            // 
            // txtXuliehao
            // 
            this.txtXuliehao.Location = new System.Drawing.Point(516, 250);
            this.txtXuliehao.Name = "txtXuliehao";
            this.txtXuliehao.ReadOnly = true;
            this.txtXuliehao.Size = new System.Drawing.Size(230, 21);
            this.txtXuliehao.TabIndex = 162;
            // 
            // lbl_str9
            // 
            this.lbl_str9.AutoSize = true;
            this.lbl_str9.Location = new System.Drawing.Point(455, 253);
            this.lbl_str9.Name = "lbl_str9";
            this.lbl_str9.Size = new System.Drawing.Size(53, 12);
            this.lbl_str9.TabIndex = 163;
            this.lbl_str9.Text = "序列号：";
            // 
            // txtAssetType
            // 
            this.txtAssetType.Location = new System.Drawing.Point(109, 61);
            this.txtAssetType.Name = "txtAssetType";
            this.txtAssetType.ReadOnly = true;
            this.txtAssetType.Size = new System.Drawing.Size(230, 21);
            this.txtAssetType.TabIndex = 165;
            // 
            // txtAddType
            // 
            this.txtAddType.Location = new System.Drawing.Point(109, 142);
            this.txtAddType.Name = "txtAddType";
            this.txtAddType.ReadOnly = true;
            this.txtAddType.Size = new System.Drawing.Size(230, 21);
            this.txtAddType.TabIndex = 166;
            // 
            // txtUnit
            // 
            this.txtUnit.Location = new System.Drawing.Point(516, 142);
            this.txtUnit.Name = "txtUnit";
            this.txtUnit.ReadOnly = true;
            this.txtUnit.Size = new System.Drawing.Size(230, 21);
            this.txtUnit.TabIndex = 167;
            // 
            // txtState
            // 
            this.txtState.Location = new System.Drawing.Point(516, 196);
            this.txtState.Name = "txtState";
            this.txtState.ReadOnly = true;
            this.txtState.Size = new System.Drawing.Size(230, 21);
            this.txtState.TabIndex = 168;
            // 
            // txtFactoryName
            // 
            this.txtFactoryName.Location = new System.Drawing.Point(109, 277);
            this.txtFactoryName.Name = "txtFactoryName";
            this.txtFactoryName.ReadOnly = true;
            this.txtFactoryName.Size = new System.Drawing.Size(230, 21);
            this.txtFactoryName.TabIndex = 169;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(36, 280);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 172;
            this.label1.Text = "生产厂家：";
            // 
            // txtIsPrint
            // 
            this.txtIsPrint.Location = new System.Drawing.Point(516, 277);
            this.txtIsPrint.Name = "txtIsPrint";
            this.txtIsPrint.ReadOnly = true;
            this.txtIsPrint.Size = new System.Drawing.Size(230, 21);
            this.txtIsPrint.TabIndex = 170;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(419, 280);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(89, 12);
            this.label2.TabIndex = 171;
            this.label2.Text = "是否打印标签：";
            // 
            // eam_stock_view
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(774, 666);
            this.Controls.Add(this.txtFactoryName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtIsPrint);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtState);
            this.Controls.Add(this.txtUnit);
            this.Controls.Add(this.txtAddType);
            this.Controls.Add(this.txtAssetType);
            this.Controls.Add(this.txtProvider);
            this.Controls.Add(this.lbl_providerName);
            this.Controls.Add(this.txtXuliehao);
            this.Controls.Add(this.lbl_str9);
            this.Controls.Add(this.txtYongtu);
            this.Controls.Add(this.lbl_assetPurpose);
            this.Controls.Add(this.txtUseMonth);
            this.Controls.Add(this.lbl_purchaseDt);
            this.Controls.Add(this.txtBuyDate);
            this.Controls.Add(this.lbl_status);
            this.Controls.Add(this.txtAddress);
            this.Controls.Add(this.lbl_str8);
            this.Controls.Add(this.txtDeptName);
            this.Controls.Add(this.lbl_useDeptId);
            this.Controls.Add(this.txtUserName);
            this.Controls.Add(this.lbl_useUserId);
            this.Controls.Add(this.txtQuantity);
            this.Controls.Add(this.lbl_quantity);
            this.Controls.Add(this.lbl_measureUnit);
            this.Controls.Add(this.lbl_addMode);
            this.Controls.Add(this.txtOriginalValue);
            this.Controls.Add(this.lbl_assetOriWorth);
            this.Controls.Add(this.txtBrand);
            this.Controls.Add(this.lbl_brand);
            this.Controls.Add(this.txtStandard);
            this.Controls.Add(this.lbl_standard);
            this.Controls.Add(this.txtCategory);
            this.Controls.Add(this.lbl_category);
            this.Controls.Add(this.lbl_assetType);
            this.Controls.Add(this.lbl_insDt);
            this.Controls.Add(this.txtAssetName);
            this.Controls.Add(this.txtOldAstCode);
            this.Controls.Add(this.lbl_assetOriCode);
            this.Controls.Add(this.txtAssetCode);
            this.Controls.Add(this.lbl_assetName);
            this.Controls.Add(this.lbl_assetCode);
            this.Name = "eam_stock_view";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "盘点资产历史信息查看";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

       


    }
}
