/*
 * Shows the assets of one import batch, given by the import data type and id passed to the second
 * constructor, in a paged grid with quantity and original-value totals. BindDataGridView resets
 * the pager to page 1 and builds the batch's table expression through TransBLL. BindAccessGrid
 * then fetches one page through PageDataBLL, routes it through the pager's binding source into the
 * grid and refreshes the totals. Later page changes come back through pager1_EventPaging, which
 * reruns BindAccessGrid with the pager's current page and returns the total row count. Every query
 * reads the same two stored batch keys.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Callemex.UserControlPager;

namespace Callemex.Asm.WinForm
{
    public class asm_transasset_list : Form
    {
        private DataGridView dataGridView1;
        private Button btnClose;
        private Pager pager1;
        private Button btnRefresh;
        private DataGridViewTextBoxColumn assetCode;
        private DataGridViewTextBoxColumn assetName;
        private DataGridViewTextBoxColumn category;
        private DataGridViewTextBoxColumn statusDesc;
        private DataGridViewTextBoxColumn oriWorth;
        private DataGridViewTextBoxColumn astcount;
        private DataGridViewTextBoxColumn useDept;
        private DataGridViewTextBoxColumn ResponseName;

        private IContainer components = null;
        /// <summary>
        /// The batch keys are set only by the two-argument constructor. With the parameterless one
        /// they stay empty, yet the query methods still build their table expression from them.
        /// </summary>
        private string strimportDataType = string.Empty;
        private string strimportId = string.Empty;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(asm_transasset_list));
            this.dataGridView1 = new DataGridView();
            this.btnClose = new Button();
            this.pager1 = new Pager();
            this.btnRefresh = new Button();
            this.assetCode = new DataGridViewTextBoxColumn();
            this.assetName = new DataGridViewTextBoxColumn();
            this.category = new DataGridViewTextBoxColumn();
            this.statusDesc = new DataGridViewTextBoxColumn();
            this.oriWorth = new DataGridViewTextBoxColumn();
            this.astcount = new DataGridViewTextBoxColumn();
            this.useDept = new DataGridViewTextBoxColumn();
            this.ResponseName = new DataGridViewTextBoxColumn();
            ((ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dataGridView1.BackgroundColor = Color.White;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
                this.assetCode,
                this.assetName,
                this.category,
                this.statusDesc,
                this.oriWorth,
                this.astcount,
                this.useDept,
                this.ResponseName});
            this.dataGridView1.GridColor = SystemColors.GradientActiveCaption;
            this.dataGridView1.Location = new Point(0, 38);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new Size(862, 507);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.MouseMove += new MouseEventHandler(this.dataGridView1_MouseMove);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnClose.Image = (Image)resources.GetObject("btnClose.Image");
            this.btnClose.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnClose.Location = new Point(776, 8);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(63, 23);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "关 闭";
            this.btnClose.TextAlign = ContentAlignment.MiddleRight;
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // pager1
            // 
            this.pager1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.pager1.IsVisable = false;
            this.pager1.Location = new Point(0, 546);
            this.pager1.Name = "pager1";
            this.pager1.NMax = 0;
            this.pager1.PageCount = 0;
            this.pager1.PageCurrent = 0;
            this.pager1.PageSize = 20;
            this.pager1.PropertySum = null;
            this.pager1.PropertySumText = null;
            this.pager1.Residual = null;
            this.pager1.ResidualText = null;
            this.pager1.Size = new Size(862, 30);
            this.pager1.TabIndex = 2;
            this.pager1.EventPaging += new EventPagingHandler(this.pager1_EventPaging);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnRefresh.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnRefresh.Location = new Point(776, 8);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new Size(63, 23);
            this.btnRefresh.TabIndex = 3;
            this.btnRefresh.Text = "btnRefresh";
            this.btnRefresh.TextAlign = ContentAlignment.MiddleRight;
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new EventHandler(this.btnRefresh_Click);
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
            // category
            // 
            this.category.DataPropertyName = "category";
            this.category.HeaderText = "资产分类";
            this.category.Name = "category";
            this.category.Width = 120;
            // 
            // statusDesc
            // 
            this.statusDesc.DataPropertyName = "statusName";
            this.statusDesc.HeaderText = "资产状态";
            this.statusDesc.Name = "statusDesc";
            // 
            // oriWorth
            // 
            this.oriWorth.DataPropertyName = "oriWorth";
            this.oriWorth.HeaderText = "资产原值";
            this.oriWorth.Name = "oriWorth";
            // 
            // astcount
            // 
            this.astcount.DataPropertyName = "astcount";
            this.astcount.HeaderText = "数量";
            this.astcount.Name = "astcount";
            // 
            // useDept
            // 
            this.useDept.DataPropertyName = "useDept";
            this.useDept.HeaderText = "使用部门";
            this.useDept.Name = "useDept";
            this.useDept.Width = 120;
            // 
            // ResponseName
            // 
            this.ResponseName.DataPropertyName = "ResponseName";
            this.ResponseName.HeaderText = "使用人员";
            this.ResponseName.Name = "ResponseName";
            // 
            // asm_transasset_list
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(863, 580);
            this.Controls.Add(this.pager1);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.btnRefresh);
            this.Name = "asm_transasset_list";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "导入资产列表";
            this.Load += new EventHandler(this.asm_transasset_list_Load);
            ((ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }

        public asm_transasset_list()
        {
            InitializeComponent();
        }

        public asm_transasset_list(string importDataType, string importId)
        {
            this.InitializeComponent();
            this.strimportDataType = importDataType;
            this.strimportId = importId;
            // This must be set before binding so that only the eight designer columns, matched by
            // DataPropertyName, are shown.
            this.dataGridView1.AutoGenerateColumns = false;
            // Data is bound here in the constructor, before Load applies the grid style. The
            // parameterless constructor binds nothing.
            this.BindDataGridView();
        }

        private void BindDataGridView()
        {
            try
            {
                // Any exception from building or running the query is caught here and shown as a
                // warning box, so it does not propagate out of the constructor.
                TransBLL bll = new TransBLL();
                // Each full rebind starts again from page 1 with 20 rows per page.
                this.pager1.PageCurrent = 1;
                this.pager1.PageSize = 20;
                // The pager is reset and bound before the query runs, so BindAccessGrid reads page
                // 1 and a page size of 20 from it.
                this.pager1.Bind();
                string strTableName = bll.GetAssetListByFlagSQL(this.strimportDataType, this.strimportId);
                // The query selects all columns of the table expression, pages on assetId and adds
                // no extra filter.
                string strQueryField = "*";
                string strPk = "assetId";
                string strQueryCondition = "";
                this.BindAccessGrid(strTableName, strQueryField, strPk, strQueryCondition);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        protected int BindAccessGrid(string strTableName, string strQueryField, string strPk, string strQueryCondition)
        {
            PageParams pp = new PageParams();
            pp.PageSize = this.pager1.PageSize;
            // PageIndex is taken from the pager, so the first bind (page 1) and any later page
            // change go through the same query.
            pp.PageIndex = this.pager1.PageCurrent;
            pp.TableName = strTableName;
            pp.QueryFieldName = strQueryField;
            pp.QueryCondition = strQueryCondition;
            pp.PrimaryKey = strPk;
            PageDataBLL pdbll = new PageDataBLL();
            DataSet ds = pdbll.QueryDataTable(pp);
            // The first table of the result is taken as the page data, so the call relies on the
            // query returning at least one table.
            DataTable dt = ds.Tables[0];
            // The grid is detached first and reattached only after the binding source holds the
            // new table and the totals are updated.
            this.dataGridView1.DataSource = null;
            this.pager1.bindingSource.DataSource = dt;
            this.pager1.bindingNavigator.BindingSource = this.pager1.bindingSource;
            // The totals use only the batch's table expression, not the page parameters, so they
            // cover the whole batch on every page change.
            BindAssetsSumAndCount();
            this.dataGridView1.DataSource = this.pager1.bindingSource;
            // This raises btnRefresh's Click event, which runs btnRefresh_Click.
            this.btnRefresh.PerformClick();
            // The pager receives this total through pager1_EventPaging. BindDataGridView ignores
            // it.
            return pdbll.GetTotalCount(pp);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void dataGridView1_MouseMove(object sender, MouseEventArgs e)
        {

        }

        private void asm_transasset_list_Load(object sender, EventArgs e)
        {
            SetControlStyle scs = new SetControlStyle();
            // The style is applied in Load, so it runs after the constructor has already bound the
            // first page.
            scs.SetGridViewStyle(ref this.dataGridView1);
        }

        /// <summary>
        /// This rebuilds the same query as BindDataGridView but keeps the pager's current page.
        /// </summary>
        private int pager1_EventPaging(EventPagingArg e)
        {
            TransBLL bll = new TransBLL();
            string strTableName = bll.GetAssetListByFlagSQL(this.strimportDataType, this.strimportId);
            string strQueryField = "*";
            string strPk = "assetId";
            string strQueryCondition = "";
            return BindAccessGrid(strTableName, strQueryField, strPk, strQueryCondition);
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 统计合计数
        /// </summary>
        /// <returns></returns>
        private DataSet GetGirdSumAndCount()
        {
            TransBLL bll = new TransBLL();
            string strTableName = bll.GetAssetListByFlagSQL(this.strimportDataType, this.strimportId);
            // The table expression is rebuilt from the stored batch keys on each call, so the
            // totals follow the same batch as the grid.
            return bll.GetGirdSumAndCount(strTableName);
        }
        /// <summary>
        /// 显示数量合计 和原值合计
        /// </summary>
        private void BindAssetsSumAndCount()
        {
            DataSet ds = GetGirdSumAndCount();
            // With no table or no row, the pager keeps IsVisable false from the designer and no
            // totals appear.
            if (ds.Tables.Count > 0)
            {
                DataTable dt = ds.Tables[0];
                // Row 0 holds the quantity total in column 0 and the original-value total in
                // column 1.
                if (dt.Rows.Count > 0)
                {
                    // If either total is blank, both fall back to "0", so the quantity and the
                    // value are never shown from mismatched sources.
                    string Count = dt.Rows[0][0].ToString();
                    string OriWorthTotal = dt.Rows[0][1].ToString();
                    if (string.IsNullOrWhiteSpace(Count) || string.IsNullOrWhiteSpace(OriWorthTotal))
                    {
                        Count = "0";
                        OriWorthTotal = "0";
                    }
                    // IsVisable is set to true only here and is never set back to false. After
                    // totals have been shown once, they stay visible even if a later call finds no
                    // rows.
                    this.pager1.IsVisable = true;
                    // Zero is passed through as is because the "###,###" format renders 0 as an
                    // empty string. For example, 1234 becomes "1,234".
                    pager1.PropertySum = Count == "0" ? Count : Convert.ToInt32(Count).ToString("###,###");
                    // The N format uses the current culture with two decimals, so 12345.6 shows as
                    // "12,345.60".
                    pager1.Residual = string.Format("{0:N}", Convert.ToDecimal(OriWorthTotal));
                    pager1.PropertySumText = "数量合计：";
                    pager1.ResidualText = "原值合计：";
                }
            }
        }
    }
}
