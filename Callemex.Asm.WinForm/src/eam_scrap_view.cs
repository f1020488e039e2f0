/*
 * A read-only WinForms window that shows one disposal record: header text boxes, a panel of
 * attachment links, and a paged grid of the assets tied to the record. The id constructor fills
 * the header through InitEditInfo, which also builds the links through ShowAttach. BindGridView
 * then gathers the record's asset ids into _assetIds and binds the first page through
 * BindAccessGrid. Later page changes come back through pager1_EventPaging, which rebuilds the same
 * query from GetQueryClause. Clicking a link copies the stored file to a path the user picks, and
 * clicking an asset code opens that asset's detail window.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;

using System.Windows.Forms;
using System.Drawing;
using Callemex.Utils;
using Callemex.Message;
using Callemex.Interface;
using Callemex.Asm.WinForm;

using Callemex.SysLogin.WinForm;
using Callemex.SysDictionary.WinForm;
using Callemex.Asm.Message;
using System.IO;
using Callemex.UserControlPager;
namespace Callemex.Asm.WinForm
{
    /// <summary>
    /// Read-only view of one disposal record, its attachments and a paged list of its assets.
    /// </summary>
    public class eam_scrap_view : Form
    {
        private TextBox txtMemo;
        private Label label6;
        private TextBox txtReason;
        private Label label8;
        private Label label4;
        private TextBox txtRepairCode;
        private Label label3;
        private Label label1;
        private DataGridView dataGridView1;
        private FlowLayoutPanel flowLayoutPanel1;
        private TextBox txtResult;
        private Label lbl_memo;
        private TextBox txtDeptName;
        private Label lbl_useDeptId;
        private TextBox txtUserName;
        private Label lbl_useUserId;
        private DataGridViewLinkColumn assetCode;
        private DataGridViewTextBoxColumn assetName;
        private DataGridViewTextBoxColumn quantity;
        private DataGridViewTextBoxColumn status;
        private DataGridViewTextBoxColumn statusCode;
        private DataGridViewTextBoxColumn oriWorth;
        private DataGridViewTextBoxColumn useDetp;
        private DataGridViewTextBoxColumn userName;
        private DataGridViewTextBoxColumn buyDate;
        private DataGridViewTextBoxColumn assetType;
        private DataGridViewTextBoxColumn category;
        private DataGridViewTextBoxColumn standard;
        private DataGridViewTextBoxColumn brand;
        private DataGridViewTextBoxColumn addType;
        private DataGridViewTextBoxColumn unit;
        private DataGridViewTextBoxColumn address;
        private DataGridViewTextBoxColumn useMonth;
        private DataGridViewTextBoxColumn yongtu;
        private DataGridViewTextBoxColumn xuliehao;
        private DataGridViewTextBoxColumn provider;
        private DataGridViewTextBoxColumn factory;
        private DataGridViewTextBoxColumn meno;
        private DataGridViewTextBoxColumn meno1;
        private DataGridViewTextBoxColumn meno2;
        private DataGridViewTextBoxColumn remark1;
        private DataGridViewTextBoxColumn remark2;
        private DataGridViewTextBoxColumn remark3;
        private DataGridViewTextBoxColumn remark4;
        private DataGridViewTextBoxColumn remark5;
        private DataGridViewTextBoxColumn remark6;
        private DataGridViewTextBoxColumn remark7;
        private DataGridViewTextBoxColumn remark8;
        private DataGridViewTextBoxColumn remark9;
        private DataGridViewTextBoxColumn remark10;
        private DataGridViewTextBoxColumn isFrozen;
        private DataGridViewTextBoxColumn isZhanyong;
        private DataGridViewTextBoxColumn assetId;
        /// <summary>
        /// Set only by the id constructor. The same value serves as the scrapId filter, as the key
        /// for the relation lookup and as the actRecId that attachments are matched on.
        /// </summary>
        private string _strOrderId;//处置单标识（ID）
        /// <summary>
        /// Comma-separated asset ids of this disposal record, used as the grid's filter.
        /// </summary>
        private string _assetIds;
        private TextBox txtConfirmTime;
        private TextBox txtScrapType;
        private Label label7;
        /// <summary>
        /// Holds the binding source the grid is bound to, and its PageCurrent and PageSize are read
        /// by BindAccessGrid on every bind.
        /// </summary>
        private Pager pager1;

        /// <summary>
        /// Passed as the attachType filter when the attachments are listed.
        /// </summary>
        private string _attachType = "006010";//附件类型（资产报废附件）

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
            this.txtMemo = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtReason = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtRepairCode = new System.Windows.Forms.TextBox();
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
            this.txtResult = new System.Windows.Forms.TextBox();
            this.lbl_memo = new System.Windows.Forms.Label();
            this.txtDeptName = new System.Windows.Forms.TextBox();
            this.lbl_useDeptId = new System.Windows.Forms.Label();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.lbl_useUserId = new System.Windows.Forms.Label();
            this.txtConfirmTime = new System.Windows.Forms.TextBox();
            this.txtScrapType = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.pager1 = new Callemex.UserControlPager.Pager();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // txtMemo
            // 
            this.txtMemo.Location = new System.Drawing.Point(102, 168);
            this.txtMemo.Multiline = true;
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.ReadOnly = true;
            this.txtMemo.Size = new System.Drawing.Size(638, 70);
            this.txtMemo.TabIndex = 175;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(34, 197);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 12);
            this.label6.TabIndex = 188;
            this.label6.Text = "处置备注：";
            // 
            // txtReason
            // 
            this.txtReason.Location = new System.Drawing.Point(102, 92);
            this.txtReason.Multiline = true;
            this.txtReason.Name = "txtReason";
            this.txtReason.ReadOnly = true;
            this.txtReason.Size = new System.Drawing.Size(638, 70);
            this.txtReason.TabIndex = 174;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(35, 119);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(65, 12);
            this.label8.TabIndex = 187;
            this.label8.Text = "处置原因：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(32, 68);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 186;
            this.label4.Text = "确认时间：";
            // 
            // txtRepairCode
            // 
            this.txtRepairCode.Location = new System.Drawing.Point(103, 10);
            this.txtRepairCode.Name = "txtRepairCode";
            this.txtRepairCode.ReadOnly = true;
            this.txtRepairCode.Size = new System.Drawing.Size(230, 21);
            this.txtRepairCode.TabIndex = 170;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(35, 13);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 184;
            this.label3.Text = "单据编号：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(36, 323);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 182;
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
            this.dataGridView1.Location = new System.Drawing.Point(8, 346);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(759, 347);
            this.dataGridView1.TabIndex = 181;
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
            this.flowLayoutPanel1.Location = new System.Drawing.Point(103, 320);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(638, 20);
            this.flowLayoutPanel1.TabIndex = 177;
            // 
            // txtResult
            // 
            this.txtResult.Location = new System.Drawing.Point(102, 244);
            this.txtResult.Multiline = true;
            this.txtResult.Name = "txtResult";
            this.txtResult.ReadOnly = true;
            this.txtResult.Size = new System.Drawing.Size(637, 70);
            this.txtResult.TabIndex = 176;
            // 
            // lbl_memo
            // 
            this.lbl_memo.AutoSize = true;
            this.lbl_memo.Location = new System.Drawing.Point(35, 273);
            this.lbl_memo.Name = "lbl_memo";
            this.lbl_memo.Size = new System.Drawing.Size(65, 12);
            this.lbl_memo.TabIndex = 180;
            this.lbl_memo.Text = "处置结果：";
            // 
            // txtDeptName
            // 
            this.txtDeptName.Location = new System.Drawing.Point(510, 37);
            this.txtDeptName.Name = "txtDeptName";
            this.txtDeptName.ReadOnly = true;
            this.txtDeptName.Size = new System.Drawing.Size(230, 21);
            this.txtDeptName.TabIndex = 173;
            // 
            // lbl_useDeptId
            // 
            this.lbl_useDeptId.AutoSize = true;
            this.lbl_useDeptId.Location = new System.Drawing.Point(439, 41);
            this.lbl_useDeptId.Name = "lbl_useDeptId";
            this.lbl_useDeptId.Size = new System.Drawing.Size(65, 12);
            this.lbl_useDeptId.TabIndex = 178;
            this.lbl_useDeptId.Text = "经办部门：";
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new System.Drawing.Point(103, 37);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.ReadOnly = true;
            this.txtUserName.Size = new System.Drawing.Size(230, 21);
            this.txtUserName.TabIndex = 172;
            // 
            // lbl_useUserId
            // 
            this.lbl_useUserId.AutoSize = true;
            this.lbl_useUserId.Location = new System.Drawing.Point(35, 41);
            this.lbl_useUserId.Name = "lbl_useUserId";
            this.lbl_useUserId.Size = new System.Drawing.Size(65, 12);
            this.lbl_useUserId.TabIndex = 179;
            this.lbl_useUserId.Text = "经办人员：";
            // 
            // txtConfirmTime
            // 
            this.txtConfirmTime.Location = new System.Drawing.Point(103, 64);
            this.txtConfirmTime.Name = "txtConfirmTime";
            this.txtConfirmTime.ReadOnly = true;
            this.txtConfirmTime.Size = new System.Drawing.Size(230, 21);
            this.txtConfirmTime.TabIndex = 190;
            // 
            // txtScrapType
            // 
            this.txtScrapType.Location = new System.Drawing.Point(509, 10);
            this.txtScrapType.Name = "txtScrapType";
            this.txtScrapType.ReadOnly = true;
            this.txtScrapType.Size = new System.Drawing.Size(230, 21);
            this.txtScrapType.TabIndex = 192;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(442, 13);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 12);
            this.label7.TabIndex = 191;
            this.label7.Text = "处置方式：";
            // 
            // pager1
            // 
            this.pager1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pager1.IsVisable = false;
            this.pager1.Location = new System.Drawing.Point(8, 699);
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
            this.pager1.TabIndex = 193;
            this.pager1.EventPaging += new Callemex.UserControlPager.EventPagingHandler(this.pager1_EventPaging);
            // 
            // eam_scrap_view
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(774, 727);
            this.Controls.Add(this.pager1);
            this.Controls.Add(this.txtScrapType);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.txtConfirmTime);
            this.Controls.Add(this.txtMemo);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtReason);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtRepairCode);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.txtResult);
            this.Controls.Add(this.lbl_memo);
            this.Controls.Add(this.txtDeptName);
            this.Controls.Add(this.lbl_useDeptId);
            this.Controls.Add(this.txtUserName);
            this.Controls.Add(this.lbl_useUserId);
            this.Name = "eam_scrap_view";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "处置信息查看";
            this.Load += new System.EventHandler(this.eam_scrap_view_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.ComponentModel.IContainer components = null;

        public eam_scrap_view()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Entry point for viewing a record: the header, the attachment links and the first asset
        /// page are all loaded here, before the form is shown.
        /// </summary>
        public eam_scrap_view(string orderId)
        {
            InitializeComponent();
            _strOrderId = orderId;
            // Must be off before binding, or the data columns would be added next to the designer
            // columns mapped by DataPropertyName.
            dataGridView1.AutoGenerateColumns = false;
            // Both steps read _strOrderId, so it has to be assigned first. The parameterless
            // constructor loads nothing and leaves the grid unbound.
            initializePage();
            BindGridView();
        }

        //页面初始化
        private void initializePage()
        {
            // A null or empty id skips the lookup, so every header box and the attachment panel
            // stay empty.
            if (!string.IsNullOrEmpty(_strOrderId))
            {
                InitEditInfo();
            }
        }

        //初始化修改页面
        private void InitEditInfo()
        {
            // Any exception from the lookup or from ShowAttach becomes a warning box, and whatever
            // was filled before the failure stays on screen.
            try
            {
                ScrapBLL scrapBLL = new ScrapBLL();
                MsQuery msQuery = new MsQuery();
                // The id goes unquoted into an in-list, so it must be numeric or a comma-separated
                // list; only the first returned record is shown.
                msQuery.queryText = "$$scrapId$$ in (" + _strOrderId + ")";
                List<MsScrap> listMsScrap = scrapBLL.GetScrapObject(msQuery);
                // With no matching record the header stays blank and ShowAttach is not called, so
                // no links appear.
                if (listMsScrap != null && listMsScrap.Count > 0)
                {
                    MsScrap msScrap = listMsScrap[0];
                    //填充文本
                    this.txtRepairCode.Text = msScrap.scrapCode;
                    this.txtUserName.Text = msScrap.scrapUserName;
                    this.txtDeptName.Text = msScrap.scrapDeptName;
                    // The disposal type and confirmation time come from the generic fields
                    // baseMeno1 and string210 and are shown as the text they hold.
                    this.txtScrapType.Text = msScrap.baseMeno1;
                    this.txtConfirmTime.Text = msScrap.string210;
                    // Turns doubled single quotes back into one. A null reason, memo or result
                    // is shown as empty text.
                    this.txtReason.Text = (msScrap.scrapReason ?? "").Replace("''", "'");
                    this.txtMemo.Text = (msScrap.scrapMemo ?? "").Replace("''", "'");
                    this.txtResult.Text = (msScrap.recordFileName ?? "").Replace("''", "'");
                    //设置查看图片
                    ShowAttach(_strOrderId, _attachType);
                }
                scrapBLL = null;
                msQuery = null;
                listMsScrap = null;
 
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning); 
            }
        }

        //绑定gridview
        private void BindGridView()
        {
            try
            {
                // Without an id the relation lookup is skipped, but the grid is still bound below
                // with whatever _assetIds already holds.
                if (!string.IsNullOrEmpty(_strOrderId))
                {
                    ScrapBLL scrapBLL = new ScrapBLL();
                    // This local shadows the _assetIds field; only the assignment through
                    // this._assetIds below reaches the field.
                    System.Text.StringBuilder _assetIds = new System.Text.StringBuilder();
                    // Each relation row's assetsId column holds one asset id of this disposal
                    // record.
                    System.Data.DataTable table = scrapBLL.GetRelationInfoByScrapIds(_strOrderId);
                    if (table != null && table.Rows.Count > 0)
                    {
                        for (int i = 0; i < table.Rows.Count; i++)
                        {
                            // Joins the ids with commas, testing the builder rather than the
                            // index; rows 5, 8, 13 give "5,8,13".
                            string value = string.IsNullOrEmpty(_assetIds.ToString()) ? table.Rows[i]["assetsId"].ToString()
                        : "," + table.Rows[i]["assetsId"].ToString();

                            _assetIds.Append(value);
                        }
                        // The field is set only when relation rows come back, so with none it
                        // keeps its previous value, null on first load, and GetQueryClause then
                        // builds an empty in-list.
                        this._assetIds = _assetIds.ToString();

                    }
                    scrapBLL = null;
                    _assetIds = null;
                    table = null;
                }
                AssetBLL assetBLL = new AssetBLL();
                //设置页码
                this.pager1.PageCurrent = 1;
                // Resets to page 1 and sets 10 rows per page, replacing the designer's 20. This
                // happens before the first bind because BindAccessGrid reads both values.
                this.pager1.PageSize = 10;
                this.pager1.Bind();
                // This builds the same query as pager1_EventPaging, and the two must stay in step
                // or page changes would show other rows.
                MsQuery msQuery = GetQueryClause();
                // GetAssetListSQL turns the query into SQL text, which is handed on as the table
                // name. The extra condition stays empty because the id filter is already inside
                // that text.
                string strTableName = assetBLL.GetAssetListSQL(msQuery);
                string strQueryField = "*";
                string strPk = "assetId";
                string strQueryCondition = "";
                BindAccessGrid(strTableName, strQueryField, strPk, strQueryCondition);
                assetBLL = null;
                msQuery = null;

            }
            catch (Exception ex)
            {
                // A failure here leaves the grid unbound or showing its previous rows.
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning); 

            }
        }

        /// <summary>
        /// 显示图片
        /// </summary>
        /// <param name="assetId">id</param>
        private void ShowAttach(string assetId, string attachType)
        {
            // Clearing first means a repeat call replaces the links instead of adding to them.
            flowLayoutPanel1.Controls.Clear();
            // The caller passes the disposal id as assetId, so attachments are matched on the
            // disposal record rather than on any one asset.
            MsAttach m_MsAttach = new MsAttach();
            // attachType is compared as quoted text and actRecId as an unquoted number.
            m_MsAttach.queryText = "$$attachType$$='" + attachType + "' AND $$actRecId$$=" + assetId;
            AttachInterface assetInterface = new AttachInterface();
            List<MsAttach> fileList = assetInterface.GetAttaches(m_MsAttach);
            // With no attachments the panel is left empty.
            if (fileList != null && fileList.Count > 0)
            {
                LinkLabel linkLable = null;
                foreach (MsAttach caseFile in fileList)
                {
                    linkLable = new LinkLabel();
                    // Appending recId keeps control names distinct when two attachments share a
                    // file name.
                    linkLable.Name = caseFile.fileName + "_" + caseFile.recId;
                    linkLable.Text = caseFile.fileName;
                    // The click handler reads the attachment back from Tag.
                    linkLable.Tag = caseFile;
                    linkLable.LinkClicked += new LinkLabelLinkClickedEventHandler(attachLink_LinkClicked);
                    flowLayoutPanel1.Controls.Add(linkLable);
                    linkLable = null;
                }
            }
        }

        //显示附件
        private void attachLink_LinkClicked(object sender, EventArgs e)
        {
            try
            {
                LinkLabel link = (LinkLabel)sender;
                MsAttach msAttach = (MsAttach)link.Tag;
                // The stored folderPath already ends with the stored file name, so this path
                // points at the file itself.
                string sourcePath = getUpLoadPath(msAttach);
                // A missing source file ends the click silently, with no message.
                if (File.Exists(sourcePath))
                {
                    // Takes the stored file name after the last "/"; folderPath "/up/ab12.pdf"
                    // gives "ab12.pdf".
                    int i = msAttach.folderPath.LastIndexOf("/") + 1;
                    int j = msAttach.folderPath.Length;
                    string sourceFileName = msAttach.folderPath.Substring(i, j - i);
                    // Swaps the stored stem for the display name, so "ab12.pdf" with fileName
                    // "report" becomes "report.pdf". A name with no dot makes Substring throw, and
                    // the outer catch shows the message.
                    string destFileName = sourceFileName.Replace(sourceFileName.Substring(0, sourceFileName.LastIndexOf(".")), msAttach.fileName);
                    SaveFileDialog saveFileDialog = new SaveFileDialog();
                    // Takes the text after the last dot; for "ab12.pdf" the dialog filter becomes
                    // "pdf|*.pdf" and the suggested name is destFileName.
                    string extensionName = sourceFileName.Substring(sourceFileName.LastIndexOf(".") + 1);
                    saveFileDialog.Title = "保存";
                    saveFileDialog.Filter = extensionName + "|*." + extensionName;
                    saveFileDialog.FileName = destFileName;
                    // Cancelling the dialog skips the copy.
                    if (saveFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        try
                        {
                            string destPath = saveFileDialog.FileName;
                            // File.Copy without the overwrite flag throws on an existing target,
                            // so an existing file is deleted first after the dialog has confirmed
                            // the name.
                            if (File.Exists(destPath))
                            {
                                File.Delete(destPath);
                            }
                            // The stored source file is copied and stays in place.
                            File.Copy(sourcePath, destPath);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning); 
                            return;
                        }
                    }
                    saveFileDialog.Dispose();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning); 
                return;
            }
        }

        // 文件上传路径
        private string getUpLoadPath(MsAttach msAttach)
        {
            // With root "D:\eam" and folderPath "/up/ab12.pdf" the result is "D:\eam/up/ab12.pdf",
            // and Windows accepts the mixed separators.
            string rootPath = Callemex.Utils.Common.SysRootPath();
            string folderPath = msAttach.folderPath;
            string fileName = msAttach.fileName;
            // Plain concatenation, so folderPath must carry its own leading separator.
            string upLoadPath = rootPath + folderPath;
            return upLoadPath;
        }

        private void dataGridView1_MouseMove(object sender, MouseEventArgs e)
        {

        }

        /// <summary>
        /// 加载页面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void eam_scrap_view_Load(object sender, EventArgs e)
        {
            // The grid is already bound by the constructor, so this clears the default selection
            // of the first row.
            if (dataGridView1.Rows.Count > 0)
            {
                dataGridView1.Rows[0].Selected = false;
            }
            // Styling is applied after the constructor has bound the rows. The grid is passed by
            // ref to the shared helper.
            SetControlStyle setControlStyle = new SetControlStyle();
            setControlStyle.SetGridViewStyle(ref dataGridView1);
        }


        /// <summary>
        /// gridview 中点击资产详细信息页面
        /// </summary>
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header cells report RowIndex -1 and are ignored.
            if (e.RowIndex >= 0)
            {
                // 获取屏幕工作区大小
                Rectangle rect = new Rectangle();
                // The working area is that of the screen the form is on, without the taskbar.
                rect = Screen.GetWorkingArea(this);
                // 获取选中的列 
                DataGridViewColumn gcolumn = dataGridView1.Columns[e.ColumnIndex];
                //获取资产id
                if (gcolumn is DataGridViewLinkColumn)
                {
                    // The hidden assetId column supplies the id; assetCode is the only link
                    // column, so only asset codes open the detail window.
                    string assetId = dataGridView1.Rows[e.RowIndex].Cells["assetId"].Value.ToString();
                    eam_mgtframe_view asset_frm_view = null;
                    asset_frm_view = new eam_mgtframe_view(assetId);
                    if (null != asset_frm_view)
                    {
                        // The detail window gets 80% of the working area's height and 65% of its
                        // width; 1040 by 1920 gives 832 by 1248.
                        asset_frm_view.Height = (int)(rect.Height * 0.8);
                        asset_frm_view.Width = (int)(rect.Width * 0.65);
                        // ShowDialog blocks until the detail window closes, and the window is
                        // disposed right after.
                        asset_frm_view.ShowDialog();
                        asset_frm_view.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// gridview 加载分页
        /// </summary>
        /// <returns></returns>
        private int pager1_EventPaging(EventPagingArg e)
        {
            // The pager calls this on each page change. It rebuilds the query from _assetIds,
            // binds the pager's current page and returns the total row count. Unlike BindGridView,
            // nothing here catches exceptions.
            AssetBLL assetBLL = new AssetBLL();
            MsQuery msQuery = GetQueryClause();
            string strTableName = assetBLL.GetAssetListSQL(msQuery);
            string strQueryField = "*";
            string strPk = "assetId";
            string strQueryCondition = "";
            return BindAccessGrid(strTableName, strQueryField, strPk, strQueryCondition);
        }

        //ID查询
        private MsQuery GetQueryClause()
        {
            // For _assetIds "5,8,13" the filter reads " ASM_A1_10 in (5,8,13)". tableName and
            // rangType are fixed values handed to GetAssetListSQL with it.
            MsQuery msQuery = new MsQuery();
            // _assetIds is read on every page, so it must already be filled by BindGridView.
            msQuery.queryText = " ASM_A1_10 in (" + _assetIds + ")";
            msQuery.tableName = "ASM_A1";
            msQuery.rangType = "028001";
            return msQuery;
        }

        /// <summary>
        /// GridView列表的绑定数据
        /// </summary>
        /// <param name="strTableName">表名</param>
        /// <param name="strQueryField">查询字段</param>
        /// <param name="strPk">主键</param>
        /// <param name="strQueryCondition">查询条件</param>
        /// <returns>GridView中的总记录数</returns>
        protected int BindAccessGrid(string strTableName, string strQueryField, string strPk, string strQueryCondition)
        {
            //分页参数对象
            PageParams pageParams = new PageParams();
            //页码大小
            pageParams.PageSize = this.pager1.PageSize;
            //当前页
            pageParams.PageIndex = this.pager1.PageCurrent;
            //表名
            pageParams.TableName = strTableName;
            //查询字段
            pageParams.QueryFieldName = strQueryField;
            //查询条件
            pageParams.QueryCondition = strQueryCondition;
            //主键
            pageParams.PrimaryKey = strPk;
            //实例化分页BLL对象
            PageDataBLL pageDataBLL = new PageDataBLL();
            //查询得到数据结果集
            DataSet ds = pageDataBLL.QueryDataTable(pageParams);
            //设置pagr控件数据源
            DataTable dtAccessList = ds.Tables[0];
            // The table goes through the pager's binding source, and the grid binds to that same
            // source.
            this.dataGridView1.DataSource = null;
            // ds.Tables[0] holds only the current page's rows. The grid was detached just before
            // this line, so it rebinds to the refreshed source below instead of keeping the old
            // one.
            this.pager1.bindingSource.DataSource = dtAccessList;
            // Pointing the navigator at the same binding source keeps the navigator's position and
            // the grid's current row together.
            this.pager1.bindingNavigator.BindingSource = this.pager1.bindingSource;
            //设置GridView数据源
            this.dataGridView1.DataSource = this.pager1.bindingSource;
            //得到数据记录集
            return pageDataBLL.GetTotalCount(pageParams);
        }
    }
}
