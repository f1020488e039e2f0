/*
 * A Windows Forms list for picking assets to dispose of. The constructor parses the menu parameter
 * string into htParams and turns operType into a status filter. It then binds the first page of a
 * paged grid, building the SQL through AssetBLL and paging it through PageDataBLL and the pager
 * control. Ticked assets are tracked across pages in htIds, keyed by assetId; the grid checkboxes,
 * the per-page and all-records tick boxes, and the scanner text box all add to or remove from that
 * one table. The dispose button validates htIds, opens the disposal edit form for the joined ids,
 * then rebinds and clears every selection.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

using Callemex.Message;
using Callemex.UserControlPager;
using Callemex.SysLogin.WinForm;


namespace Callemex.Asm.WinForm
{
    /// <summary>
    /// Designer fields and InitializeComponent come first, then runtime state and handlers;
    /// handlers find cells by column Name, so the designer Names must stay as they are.
    /// </summary>
    public class eam_scrap_list : Form
    {
        #region 窗体设计器生成的代码

        /// <summary>
        /// Holds the bindingNavigator, which is created with this container, so Dispose releases it
        /// with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Button btnScrap;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Button btnQuery;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.CheckBox chkAll;
        private System.Windows.Forms.CheckBox chkAllPage;
        private Callemex.UserControlPager.Pager pager1;
        private System.Windows.Forms.BindingNavigator bindingNavigator;
        /// <summary>
        /// Its TrueValue and FalseValue are the strings "1" and "0", which is why the handlers
        /// write "1" and "0" into cell.Value instead of booleans.
        /// </summary>
        private System.Windows.Forms.DataGridViewCheckBoxColumn isSelected;
        private System.Windows.Forms.DataGridViewLinkColumn assetCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn assetName;
        private System.Windows.Forms.DataGridViewTextBoxColumn quantity;
        private System.Windows.Forms.DataGridViewTextBoxColumn status;
        /// <summary>
        /// Hidden and bound to the raw "status" field, while the visible status column shows
        /// statusName.
        /// </summary>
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
        /// <summary>
        /// This and the hidden columns below (dic3, dic7, assetId) are read by the click and
        /// select-all handlers to build each htIds entry.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn isFrozen;
        private System.Windows.Forms.DataGridViewTextBoxColumn isFrozenCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn isZhanYongCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn isZhanyong;
        private System.Windows.Forms.DataGridViewTextBoxColumn assetId;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn1;
        /// <summary>
        /// Scanner input; pressing Enter here looks the scanned value up in txtacccode_KeyPress.
        /// </summary>
        private System.Windows.Forms.TextBox txtacccode;
        private System.Windows.Forms.Label label1;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit dispose, not from the finalizer
            // path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every control and wires the handlers: scrap, query, grid content click, paging,
        /// scanner key press and Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(eam_scrap_list));
            this.btnScrap = new System.Windows.Forms.Button();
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
            this.isFrozenCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.isZhanYongCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.isZhanyong = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.assetId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnQuery = new System.Windows.Forms.Button();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.chkAll = new System.Windows.Forms.CheckBox();
            this.chkAllPage = new System.Windows.Forms.CheckBox();
            this.pager1 = new Callemex.UserControlPager.Pager();
            this.bindingNavigator = new System.Windows.Forms.BindingNavigator(this.components);
            this.dataGridViewCheckBoxColumn1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.txtacccode = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.pager1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingNavigator)).BeginInit();
            this.SuspendLayout();
            // 
            // btnScrap
            // 
            this.btnScrap.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnScrap.Image = ((System.Drawing.Image)(resources.GetObject("btnScrap.Image")));
            this.btnScrap.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnScrap.Location = new System.Drawing.Point(700, 11);
            this.btnScrap.Name = "btnScrap";
            this.btnScrap.Size = new System.Drawing.Size(63, 23);
            this.btnScrap.TabIndex = 16;
            this.btnScrap.Text = "处 置";
            this.btnScrap.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnScrap.UseVisualStyleBackColor = true;
            this.btnScrap.Click += new System.EventHandler(this.btnScrap_Click);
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
            this.isFrozenCode,
            this.isZhanYongCode,
            this.isZhanyong,
            this.assetId});
            this.dataGridView1.GridColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.dataGridView1.Location = new System.Drawing.Point(3, 40);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(769, 619);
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
            // btnQuery
            // 
            this.btnQuery.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnQuery.Image = ((System.Drawing.Image)(resources.GetObject("btnQuery.Image")));
            this.btnQuery.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnQuery.Location = new System.Drawing.Point(615, 11);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(63, 23);
            this.btnQuery.TabIndex = 14;
            this.btnQuery.Text = "查 询";
            this.btnQuery.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnQuery.UseVisualStyleBackColor = true;
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRefresh.Image = ((System.Drawing.Image)(resources.GetObject("btnRefresh.Image")));
            this.btnRefresh.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRefresh.Location = new System.Drawing.Point(629, 15);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(40, 15);
            this.btnRefresh.TabIndex = 17;
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // chkAll
            // 
            this.chkAll.AutoSize = true;
            this.chkAll.Location = new System.Drawing.Point(137, 18);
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
            this.chkAllPage.Location = new System.Drawing.Point(49, 18);
            this.chkAllPage.Name = "chkAllPage";
            this.chkAllPage.Size = new System.Drawing.Size(72, 16);
            this.chkAllPage.TabIndex = 29;
            this.chkAllPage.Text = "单页全选";
            this.chkAllPage.UseVisualStyleBackColor = true;
            this.chkAllPage.CheckedChanged += new System.EventHandler(this.chkAllPage_CheckedChanged);
            // 
            // pager1
            // 
            this.pager1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pager1.Controls.Add(this.bindingNavigator);
            this.pager1.Location = new System.Drawing.Point(3, 658);
            this.pager1.Name = "pager1";
            this.pager1.NMax = 0;
            this.pager1.PageCount = 0;
            this.pager1.PageCurrent = 0;
            this.pager1.PageSize = 20;
            this.pager1.Size = new System.Drawing.Size(769, 30);
            this.pager1.TabIndex = 31;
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
            // dataGridViewCheckBoxColumn1
            // 
            this.dataGridViewCheckBoxColumn1.FalseValue = "0";
            this.dataGridViewCheckBoxColumn1.HeaderText = "";
            this.dataGridViewCheckBoxColumn1.Name = "dataGridViewCheckBoxColumn1";
            this.dataGridViewCheckBoxColumn1.TrueValue = "1";
            this.dataGridViewCheckBoxColumn1.Width = 20;
            // 
            // txtacccode
            // 
            this.txtacccode.Location = new System.Drawing.Point(329, 14);
            this.txtacccode.Name = "txtacccode";
            this.txtacccode.Size = new System.Drawing.Size(178, 21);
            this.txtacccode.TabIndex = 44;
            this.txtacccode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtacccode_KeyPress);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(223, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(101, 12);
            this.label1.TabIndex = 43;
            this.label1.Text = "扫描枪扫描登记：";
            // 
            // eam_scrap_list
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(774, 707);
            this.Controls.Add(this.txtacccode);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pager1);
            this.Controls.Add(this.chkAll);
            this.Controls.Add(this.chkAllPage);
            this.Controls.Add(this.btnScrap);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.btnQuery);
            this.Controls.Add(this.btnRefresh);
            this.Name = "eam_scrap_list";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "处置资产登记";
            this.Load += new System.EventHandler(this.eam_scrap_list_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.pager1.ResumeLayout(false);
            this.pager1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingNavigator)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// Handlers create their own AssetBLL locals, which hide this field inside those methods.
        /// </summary>
        private AssetBLL assetBLL = new AssetBLL();
        /// <summary>
        /// Backs operType; SetStatusClause prefers it over the menu's operType, and btnScrap_Click
        /// passes it to the disposal form.
        /// </summary>
        private string _operType = string.Empty;
        /// <summary>
        /// Backs clearquery, read in ClearQueryClause.
        /// </summary>
        private string _clearquery = string.Empty;
        private string _menuId = string.Empty;
        /// <summary>
        /// Menu parameters parsed in the constructor, e.g. "operType=1&amp;clearquery=1" gives
        /// {operType:"1", clearquery:"1"}; operType and clearquery are the keys read here.
        /// </summary>
        private Hashtable htParams = new Hashtable();
        /// <summary>
        /// Filter text returned by the query dialog; when non-empty, GetQueryClause uses it instead
        /// of strStatusClause.
        /// </summary>
        private string strQueryClause = string.Empty;
        /// <summary>
        /// Status filter chosen by SetStatusClause from operType; empty when operType is absent or
        /// unknown.
        /// </summary>
        private string strStatusClause = string.Empty;
        /// <summary>
        /// Selection that survives paging: key is assetId, value is
        /// "assetId,assetCode,dic7,dic3,quantity". Its keys give GetSelectedId's list, and the
        /// whole table goes to ValidateIsCanOperate.
        /// </summary>
        private Hashtable htIds = new Hashtable();

        /// <summary>
        /// The setup steps run in a fixed order: parse parameters, derive the status filter, clear
        /// the query, then bind page one. Because they all run inside the constructor, setting
        /// operType afterwards does not change the status filter already built.
        /// </summary>
        public eam_scrap_list()
        {
            InitializeComponent();

            // Without this, binding the DataTable would append a column for every field beyond the
            // designer columns.
            this.dataGridView1.AutoGenerateColumns = false;

            try
            {
                #region 取得菜单操作参数
                string pageParams = HomeForm.pageParams;
                if (!string.IsNullOrEmpty(pageParams))
                {
                    htParams.Clear();
                    // An item without '=' makes item[1] throw, and a repeated key makes
                    // Hashtable.Add throw. Either way the catch below runs and the filter and bind
                    // steps are skipped; a value containing a second '=' is cut off at it.
                    string[] items = pageParams.Split('&');

                    for (int i = 0; i < items.Length; i++)
                    {
                        string[] item = items[i].Split('=');
                        htParams.Add(item[0], item[1]);
                    }
                }
                #endregion

                // 设置查询条件
                SetStatusClause();
                // 清除查询条件
                ClearQueryClause();
                // 自动绑定查询结果
                BindGridView();
            }
            catch (Exception ex)
            {
                // Setup errors only show a message; the form is still created, possibly with an
                // empty grid.
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }


        }
        

           /// <summary>
           /// Menu operation type; when set and non-empty, it replaces htParams["operType"] in
           /// SetStatusClause.
           /// </summary>
           public string operType
        {
            get { return _operType; }
            set { _operType = value; }
        }

        /// <summary>
        /// 清空查询条件标识
        /// </summary>
        public string clearquery
        {
            get { return _clearquery; }
            set { _clearquery = value; }
        }

        /// <summary>
        /// 查询所依赖菜单ID
        /// </summary>
        public string menuId
        {
            get { return _menuId; }
            set { _menuId = value; }
        }

        #region 窗体事件

        /// <summary>
        /// 窗体加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void eam_scrap_list_Load(object sender, EventArgs e)
        {
            // Clears the highlight the grid puts on the first bound row, so no row looks selected
            // when the form opens.
            if (this.dataGridView1.Rows.Count > 0)
            {
                this.dataGridView1.Rows[0].Selected = false;
            }

            // Applies the shared grid styling; the grid is passed by ref.
            SetControlStyle setStyle = new SetControlStyle();
            setStyle.SetGridViewStyle(ref this.dataGridView1);
            // Puts the cursor in the scanner box so a scan can start immediately.
            this.txtacccode.Focus();

            // KeyPreview lets the form's KeyDown see Enter before the focused text box does.
            this.KeyPreview = true;
            this.KeyDown += new KeyEventHandler(eam_mgt_edit_KeyDown);
        }


        /// <summary>
        /// After each Enter in the scanner box, the whole text is selected, so the next scan
        /// replaces the previous code instead of appending to it.
        /// </summary>
        private void eam_mgt_edit_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && this.txtacccode.Focused)
            {
                txtacccode.Select(0, this.txtacccode.Text.Length);
                this.txtacccode.Focus();
            }

        }
        #endregion


        #region 查询事件
        /// <summary>
        /// 按查询条件查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnQuery_Click(object sender, EventArgs e)
        {

            // The dialog is only created when the menu supplied operType; without it the button
            // does nothing.
            eam_mgtquery_search queryForm = null;

            // 设置查询组件类别为固定资产
            if (htParams.ContainsKey("operType"))
            {
                // The dialog is built with "1", the current operType and an empty third argument.
                queryForm = new eam_mgtquery_search("1", htParams["operType"].ToString(), "");

                Rectangle r = new Rectangle();
                r = Screen.GetWorkingArea(this);

                if (null != queryForm)
                {
                    // The dialog is sized to 80% of the working-area height of the screen showing
                    // this form.
                    queryForm.Height = (int)(r.Height * 0.80);

                    if (DialogResult.OK == queryForm.ShowDialog())
                    {                     
                        // 取得查询条件绑定查询结果
                        this.strQueryClause = queryForm.strClause;
                        // A new filter rebinds from page 1; ticks in htIds are kept and reapplied
                        // by SetCheckBoxSelected.
                        BindGridView();
                    }
                    // Forms shown with ShowDialog are not disposed on close, so this is done
                    // explicitly.
                    queryForm.Dispose();
                }
            }
        }
        #endregion

        #region 业务办理

        /// <summary>
        /// 资产处置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnScrap_Click(object sender, EventArgs e)
        {
            // Comma-joined keys of htIds; empty when nothing is ticked on any page.
            string strSelectedId = GetSelectedId();

            if (!string.IsNullOrEmpty(strSelectedId))
            {
                // Removes row highlighting only; the checkbox ticks are cleared later by
                // ClearSelection.
                dataGridView1.ClearSelection();

                AsmCustomizeBLL asmBLL = new AsmCustomizeBLL();

                //验证资产是否可进行操作
                string strCanOps = asmBLL.ValidateIsCanOperate(htIds);

                // With no '_' in the result, arrayCanOps has one element and reading
                // arrayCanOps[1] throws.
                string[] arrayCanOps = strCanOps.Split('_');

                if (string.IsNullOrEmpty(arrayCanOps[0]))
                {
                    if (string.IsNullOrEmpty(arrayCanOps[1]))
                    {
                        eam_scrap_edit scrapForm = null;

                        // 设置主窗体
                        scrapForm = new eam_scrap_edit("", strSelectedId, this._operType);
                        // 监听返回事件
                        scrapForm.rl += new eam_scrap_edit.ReturnListid(BindGridView);

                        if (null != scrapForm)
                        {
                            Rectangle r = new Rectangle();
                            r = Screen.GetWorkingArea(this);
                            scrapForm.Height = (int)(r.Height * 0.80);
                            // Modal, so the grid is only rebound after the disposal form closes.
                            scrapForm.ShowDialog();
                            scrapForm.Dispose();
                        }
                        // Rebinds from page 1 so disposed assets drop out of the filtered list.
                        BindGridView();
                    }
                    else
                    {
                        MessageBox.Show("资产" + arrayCanOps[1] + "数量不为 1，不可处置！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
                else
                {
                    MessageBox.Show("资产" + arrayCanOps[0] + "被占用或冻结，不可处置！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }

                // Runs after success or either refusal, so the user must tick assets again after
                // any attempt.
                ClearSelection();
            }
            else
            {
                MessageBox.Show("请先勾选要处置的资产！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        #endregion

        #region Method

        /// <summary>
        /// 控制固定资产详细信息、是否选中事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // A RowIndex of -1 means the column header was clicked; it is ignored.
            if (e.RowIndex >= 0)
            {
                Rectangle r = new Rectangle();
                r = Screen.GetWorkingArea(this);

                AssetBLL assetBLL = new AssetBLL();
                DataGridViewColumn column = this.dataGridView1.Columns[e.ColumnIndex];
                string assetId = string.Empty;
                string assetCode = string.Empty;
                string isZhanYongCode = string.Empty;
                string isFrozenCode = string.Empty;
                string quantity = string.Empty;
                string strData = string.Empty;

                // These hidden and visible values are read for every content click because the
                // checkbox branch needs them for the htIds entry.
                assetId = dataGridView1.Rows[e.RowIndex].Cells["assetId"].Value.ToString();
                assetCode = dataGridView1.Rows[e.RowIndex].Cells["assetCode"].Value.ToString();
                isZhanYongCode = dataGridView1.Rows[e.RowIndex].Cells["isZhanYongCode"].Value.ToString();
                isFrozenCode = dataGridView1.Rows[e.RowIndex].Cells["isFrozenCode"].Value.ToString();
                quantity = dataGridView1.Rows[e.RowIndex].Cells["quantity"].Value.ToString();

                //点击查询详细信息
                if (column is DataGridViewLinkColumn)
                {
                    strData = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                    eam_mgtframe_view mgtView = null;
                    mgtView = new eam_mgtframe_view(assetId);
                    if (null != mgtView)
                    {
                        mgtView.Height = (int)(r.Height * 0.80);
                        mgtView.Width = (int)(r.Width * 0.65);
                        mgtView.ShowDialog();
                        mgtView.Dispose();
                    }
                }
                else if (column is DataGridViewCheckBoxColumn)
                {
                    DataGridViewCheckBoxCell cell = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewCheckBoxCell;
                    // EditedFormattedValue gives the checkbox state the click has just produced,
                    // before it is committed to Value, so ticking reads "True" here.
                    string isSelected = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue.ToString();
                    // 单元格的值发生改变时，判断单元格是否选中
                    // 如果选中选中的单元格行号加入列表；如果不选中则从列表中删除行号
                    if (isSelected.Equals("True") && !htIds.Contains(assetId))
                    {
                        htIds.Add(assetId, (assetId + "," + assetCode + "," + isZhanYongCode + "," + isFrozenCode + "," + quantity));
                    }
                    else if (isSelected.Equals("False") && htIds.Contains(assetId))
                    {
                        htIds.Remove(assetId);
                    }
                }
            }

        }
        /// <summary>
        /// 鼠标移动进入DataGridView
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView1_MouseMove(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// 设置查询条件
        /// </summary>
        private void SetStatusClause()
        {
            // _operType replaces the menu value only when the menu already supplied an operType
            // key; otherwise the property is ignored here.
            if (htParams.ContainsKey("operType") && !string.IsNullOrEmpty(_operType))
            {
                htParams["operType"] = operType;
            }

            if (htParams.ContainsKey("operType"))
            {
                // Each operType maps to a fixed clause built on $$assetStatus$$ or $$status$$
                // tokens, which GetQueryClause passes on to AssetBLL; cases "1" and "8" give the
                // same clause.
                switch (htParams["operType"].ToString())
                {
                    // 资产卡片处置
                    case "1":
                        this.strStatusClause = "$$assetStatus$$ NOT IN ('001005')";
                        break;
                    // 领用中使用
                    case "2":
                        this.strStatusClause = "$$status$$='001001' ";
                        break;
                    // 外借中使用
                    case "3":
                        this.strStatusClause = "$$status$$ IN ('001002') ";
                        break;
                    //领用外借中使用
                    case "4":
                        this.strStatusClause = "$$status$$ IN ('001002','001001') ";
                        break;
                    //维修送修中使用
                    case "5":
                        this.strStatusClause = "$$status$$ IN ('001002','001003') ";
                        break;
                    // 可盘点盘点查询
                    case "6":
                        this.strStatusClause = "$$status$$ IN ('001001','001002','001003','001006') ";
                        break;
                    // 盘点资产实时查询
                    case "7":
                        this.strStatusClause = "$$status$$ NOT IN ('001004','001005','001006') ";
                        break;
                    case "8":
                        this.strStatusClause = "$$assetStatus$$ NOT IN ('001005')";
                        break;
                    // An unknown operType leaves strStatusClause empty, so the list is not
                    // filtered by status.
                    default:
                        break;
                }
            }

        }

        /// <summary>
        /// 清除查询条件
        /// </summary>
        private void ClearQueryClause()
        {
            if (htParams.ContainsKey("clearquery") && !string.IsNullOrEmpty(_clearquery))
            {
                htParams["operType"] = clearquery;
            }

            // Only the exact value "1" clears the dialog filter; any other value leaves
            // strQueryClause as it is.
            if (htParams.ContainsKey("clearquery") && htParams["clearquery"].ToString().Equals("1"))
            {
                strQueryClause = string.Empty;
            }
        }

        /// <summary>
        /// 绑定GridView
        /// </summary>
        private void BindGridView()
        {
            // Resets the pager to page 1 with 20 rows before BindAccessGrid reads PageCurrent and
            // PageSize, so every rebind starts on the first page.
            try
            {
                AssetBLL assetBLL = new AssetBLL();

                this.pager1.PageCurrent = 1;
                this.pager1.PageSize = 20;
                this.pager1.Bind();

                MsQuery msQuery = GetQueryClause();

                // 绑定数据
                string strTableName = assetBLL.GetAssetListSQL(msQuery);
                string strQueryField = "*";
                string strPk = "assetId";
                string strQueryCondition = "";

                BindAccessGrid(strTableName, strQueryField, strPk, strQueryCondition);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// 获取勾选资产Id
        /// </summary>
        /// <returns></returns>
        private string GetSelectedId()
        {
            // Joins the htIds keys with commas, e.g. keys 12 and 15 give "12,15" or "15,12",
            // because Hashtable order is not defined. An empty or null table returns "".
            string lstrIds = string.Empty;

            StringBuilder strbIds = new StringBuilder();

            if (null != htIds && htIds.Count > 0)
            {
                foreach (DictionaryEntry item in htIds)
                {
                    strbIds.Append(string.IsNullOrEmpty(strbIds.ToString()) ? item.Key.ToString() : "," + item.Key.ToString());
                }

                lstrIds = (strbIds.ToString()).Trim(',');
            }

            return lstrIds;
        }

        /// <summary>
        /// 清除选择
        /// </summary>
        private void ClearSelection()
        {
            // Unticks only the rows on the current page, then clears htIds for every page.
            int iRow = this.dataGridView1.Rows.Count;
            DataGridViewCheckBoxCell cell = null;

            for (int i = 0; i < iRow; i++)
            {
                cell = this.dataGridView1.Rows[i].Cells["isSelected"] as DataGridViewCheckBoxCell;
                string isSelected = dataGridView1.Rows[i].Cells["isSelected"].EditedFormattedValue.ToString();

                if (isSelected.Equals("True"))
                {
                    cell.Value = "0";
                }
            }

            // Unchecking these fires their CheckedChanged handlers when they were checked;
            // chkAll's handler also unticks every visible row.
            chkAll.Checked = false;
            chkAllPage.Checked = false;

            htIds.Clear();
        }

        #endregion

        #region 全选、全部全选

        /// <summary>
        /// 全选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkAllPage_CheckedChanged(object sender, EventArgs e)
        {
            // Ticks or unticks every row on the current page only, keeping htIds in step; rows on
            // other pages keep their entries.
            int iRow = this.dataGridView1.Rows.Count;
            bool ischecked = chkAllPage.Checked;
            DataGridViewCheckBoxCell cell = null;

            string assetId = string.Empty;
            string assetCode = string.Empty;
            string isZhanYongCode = string.Empty;
            string isFrozenCode = string.Empty;
            string quantity = string.Empty;

            for (int i = 0; i < iRow; i++)
            {
                cell = this.dataGridView1.Rows[i].Cells["isSelected"] as DataGridViewCheckBoxCell;
                assetId = dataGridView1.Rows[i].Cells["assetId"].Value.ToString();
                assetCode = dataGridView1.Rows[i].Cells["assetCode"].Value.ToString();
                isZhanYongCode = dataGridView1.Rows[i].Cells["isZhanYongCode"].Value.ToString();
                isFrozenCode = dataGridView1.Rows[i].Cells["isFrozenCode"].Value.ToString();
                quantity = dataGridView1.Rows[i].Cells["quantity"].Value.ToString();

                // Writing "1" or "0" matches the column's TrueValue and FalseValue strings.
                if (ischecked)
                {
                    // 设置行选中状态
                    cell.Value = "1";
                    if (!htIds.Contains(assetId))
                    {
                        htIds.Add(assetId, (assetId + "," + assetCode + "," + isZhanYongCode + "," + isFrozenCode + "," + quantity));
                    }
                }
                else
                {
                    cell.Value = "0";
                    if (htIds.Contains(assetId))
                    {
                        htIds.Remove(assetId);
                    }
                }
            }

        }

        /// <summary>
        /// 全部全选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkAll_CheckedChanged(object sender, EventArgs e)
        {
            // Selecting all fetches every record matching the current filter in one unpaged query
            // and adds each one to htIds. Deselecting empties htIds for every page.
            try
            {
                bool ischecked = chkAll.Checked;

                if (ischecked)
                {

                    AssetBLL assetBLL = new AssetBLL();

                    // 设置查询条件
                    MsQuery msQuery = GetQueryClause();
                    // 绑定数据
                    DataSet dataSet = assetBLL.GetAssetList(msQuery);

                    if (null != dataSet && dataSet.Tables.Count > 0)
                    {

                        string assetId = string.Empty;
                        string assetCode = string.Empty;
                        string isZhanYongCode = string.Empty;
                        string isFrozenCode = string.Empty;
                        string quantity = string.Empty;

                        // Source columns are read by field name (dic7, dic3) here, not by the grid
                        // column names used elsewhere.
                        foreach (DataRow item in dataSet.Tables[0].Rows)
                        {
                            assetId = item["assetId"].ToString();
                            assetCode = item["assetCode"].ToString();
                            isZhanYongCode = item["dic7"].ToString();
                            isFrozenCode = item["dic3"].ToString();
                            quantity = item["quantity"].ToString();
                            if (!htIds.Contains(assetId))
                            {
                                htIds.Add(assetId, (assetId + "," + assetCode + "," + isZhanYongCode + "," + isFrozenCode + "," + quantity));
                            }
                        }
                    }

                }
                else
                {
                    htIds.Clear();
                    // Keeps the per-page box in step; its handler runs as well but finds nothing
                    // left to remove.
                    chkAllPage.Checked = false;
                }

                // Only the visible page's checkboxes are updated; other pages are ticked when they
                // load through SetCheckBoxSelected.
                int iRow = this.dataGridView1.Rows.Count;
                DataGridViewCheckBoxCell cell = null;

                for (int i = 0; i < iRow; i++)
                {
                    cell = this.dataGridView1.Rows[i].Cells["isSelected"] as DataGridViewCheckBoxCell;

                    if (ischecked)
                    {
                        // 设置行选中状态
                        cell.Value = "1";
                    }
                    else
                    {
                        cell.Value = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        #endregion

        #region Pager控件事件

        /// <summary>
        /// Pager控件事件
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        private int pager1_EventPaging(EventPagingArg e)
        {
            // Called by the pager when the page changes; it rebuilds the same query as
            // BindGridView for the pager's current page and returns the total row count to the
            // pager.
            AssetBLL assetBLL = new AssetBLL();

            // 设置查询条件
            MsQuery msQuery = GetQueryClause();
            // 绑定数据
            string strTableName = assetBLL.GetAssetListSQL(msQuery);
            string strQueryField = "*";
            string strPk = "assetId";
            string strQueryCondition = "";
            return BindAccessGrid(strTableName, strQueryField, strPk, strQueryCondition);
        }

        /// <summary>
        /// 设置查询条件
        /// </summary>
        /// <returns></returns>
        private MsQuery GetQueryClause()
        {
            // Combines the fixed table and range type with the active filter. With a dialog filter
            // "x", queryText is "x"; with no dialog filter, it is strStatusClause alone.
            MsQuery msQuery = new MsQuery();
            msQuery.tableName = "ASM_A1";
            msQuery.rangType = "028001";
            string strQueryStatusClause = !string.IsNullOrEmpty(strQueryClause) ? "" : strStatusClause;// 查询条件可覆盖掉设置的状态，所以查询条件不为空时，设置状态的条件自动为空
            msQuery.queryText = strQueryClause + strQueryStatusClause;

            return msQuery;
        }

        /// <summary>
        /// 通过PAGER的方式读取DataGridView中的数据，并且绑定GridView
        /// </summary>
        /// <param name="strTableName">表名：表的名称或是查询的语句</param>
        /// <param name="strQueryField">查询列名：* or username,realname...</param>
        /// <param name="strPk">主键列：主键列必须唯一</param>
        /// <param name="strQueryCondition">条件</param>
        /// <returns>共用该过程方法分页取数据</returns>
        protected int BindAccessGrid(string strTableName, string strQueryField, string strPk, string strQueryCondition)
        {
            #region 构建PageParams对象
            // The page size and index come from the pager, so callers must set PageCurrent and
            // PageSize before calling.
            PageParams p = new PageParams();
            p.PageSize = this.pager1.PageSize;
            p.PageIndex = this.pager1.PageCurrent;
            p.TableName = strTableName;
            p.QueryFieldName = strQueryField;
            p.QueryCondition = strQueryCondition;
            p.PrimaryKey = strPk;
            #endregion 构建PageParams对象

            #region 取得相应的数据
            PageDataBLL pdc = new PageDataBLL();
            DataSet ds = pdc.QueryDataTable(p);
            // Only the first table of the result is bound.
            DataTable dt = ds.Tables[0];

            // The grid is detached before the binding source gets the new table, and reattached
            // after, so it rebuilds its rows from the new page.
            this.dataGridView1.DataSource = null;
            this.pager1.bindingSource.DataSource = dt;
            this.pager1.bindingNavigator.BindingSource = this.pager1.bindingSource;
            this.dataGridView1.DataSource = this.pager1.bindingSource;

            // Newly bound rows start unticked, so ticks recorded in htIds are reapplied after
            // every bind.
            SetCheckBoxSelected();

            btnRefresh.PerformClick();
            
            #endregion

            #region 返回总记录数
            // Runs a second query for the total count, which the pager uses for page counts.
            return pdc.GetTotalCount(p);
            #endregion
        }

        /// <summary>
        /// 设置当前页的Checkbox选中状态
        /// </summary>
        private void SetCheckBoxSelected()
        {
            // Only sets ticks; rows whose assetId is not in htIds are left as bound.
            if (null != htIds && htIds.Count > 0)
            {
                int iRow = this.dataGridView1.Rows.Count;
                DataGridViewCheckBoxCell cell = null;

                for (int i = 0; i < iRow; i++)
                {
                    string assetIdCell = dataGridView1.Rows[i].Cells["assetId"].Value.ToString();

                    if (htIds.Contains(assetIdCell))
                    {
                        cell = this.dataGridView1.Rows[i].Cells["isSelected"] as DataGridViewCheckBoxCell;
                        // 设置行选中状态
                        cell.Value = "1";
                    }

                }
            }
        }

        /// <summary>
        /// 按指定查询条件绑定GridView
        /// </summary>
        /// <param name="msQuery">查询条件</param>
        private void BindGridView(MsQuery msQuery)
        {
            // Same as the parameterless BindGridView, but uses a caller-built query, as the
            // scanner path needs.
            try
            {
                AssetBLL assetBLL = new AssetBLL();

                this.pager1.PageCurrent = 1;
                this.pager1.PageSize = 20;
                this.pager1.Bind();

                // 绑定数据
                string strTableName = assetBLL.GetAssetListSQL(msQuery);
                string strQueryField = "*";
                string strPk = "assetId";
                string strQueryCondition = "";

                BindAccessGrid(strTableName, strQueryField, strPk, strQueryCondition);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        #endregion

        private void btnRefresh_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 按扫描枪进行筛选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtacccode_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 13 is the carriage return that ends a scan or a typed Enter.
            if (e.KeyChar == 13)
            {
                AssetBLL assetBLL = new AssetBLL();
                Callemex.Message.MsQuery msQuery = GetQueryClause();

                // Narrows the current filter to ASM_A1_20 equal to the scanned text; single quotes
                // are doubled so the text stays inside the string literal.
                msQuery.queryText = msQuery.queryText + " and ASM_A1_20='" + this.txtacccode.Text.Replace("'", "''") + "'";

                DataSet dataSet = assetBLL.GetAssetList(msQuery);
                string number = "";
                // A missing table or row throws here and is swallowed, leaving number empty, so an
                // unmatched scan changes nothing.
                try
                {
                    number = dataSet.Tables[0].Rows[0]["assetId"].ToString();

                }
                catch
                { }

                if (number != "")
                {
                    // Only the first matching row is used if several share the scanned value.
                    string assetId = dataSet.Tables[0].Rows[0]["assetId"].ToString();
                    string assetCode = dataSet.Tables[0].Rows[0]["assetCode"].ToString();
                    string isZhanYongCode = dataSet.Tables[0].Rows[0]["dic7"].ToString();
                    string isFrozenCode = dataSet.Tables[0].Rows[0]["dic3"].ToString();
                    string quantity = dataSet.Tables[0].Rows[0]["quantity"].ToString();

                    if (!htIds.Contains(assetId))
                    {
                        htIds.Add(assetId, (assetId + "," + assetCode + "," + isZhanYongCode + "," + isFrozenCode + "," + quantity));
                    }
                    msQuery = GetQueryClause();
                    // The grid is narrowed to every id ticked so far, so scans accumulate:
                    // scanning A and then B shows both rows, each ticked.
                    msQuery.queryText = msQuery.queryText + " and ASM_A1_10 in (" + GetSelectedId() + ")";
                    this.dataGridView1.DataSource = null;
                    // Rows.Clear is only allowed once the DataSource is detached, which the
                    // previous line does.
                    this.dataGridView1.Rows.Clear();
                    BindGridView(msQuery);
                    this.SetCheckBoxSelected();
                }

            }
        }

    }
}
