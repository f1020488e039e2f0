/*
 * Shows, in pages of 20, the items recorded for one import, selected by an import type and import
 * id that are fixed when the form is built. The constructor lays out the grid, the pager and two
 * buttons, then binds at once. Each bind resets the pager to page 1. The paging handler rebuilds
 * the query from the two stored strings, fills the grid through the pager's binding source and
 * returns the total row count.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Callemex.UserControlPager;

namespace Callemex.Lvc.WinForm
{
    /// <summary>
    /// 导入物品列表：一次物品导入（INPLVC_R1）所新增的物品，分页显示。
    /// </summary>
    public class asm_transasset_list : Form
    {
        private DataGridView dataGridView1 = new DataGridView();
        private Pager pager1 = new Pager();
        /// <summary>
        /// Kept for the form's lifetime so every page change and refresh queries the same import.
        /// </summary>
        private string strimportDataType = string.Empty;
        private string strimportId = string.Empty;

        public asm_transasset_list(string importDataType, string importId)
        {
            this.strimportDataType = importDataType;
            this.strimportId = importId;
            this.Text = "导入物品列表";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ClientSize = new System.Drawing.Size(863, 580);
            Button btnRefresh = new Button { Text = "刷 新", Left = 706, Top = 8, Width = 63, Anchor = AnchorStyles.Top | AnchorStyles.Right };
            Button btnClose = new Button { Text = "关 闭", Left = 776, Top = 8, Width = 63, Anchor = AnchorStyles.Top | AnchorStyles.Right };
            dataGridView1.SetBounds(0, 38, 862, 507);
            dataGridView1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dataGridView1.BackgroundColor = System.Drawing.Color.White;
            dataGridView1.AllowUserToAddRows = false;
            // Only the columns added below are shown, so query fields without a column here, such
            // as ASSETID and STATUS, stay hidden.
            dataGridView1.AutoGenerateColumns = false;
            // The columns are those of TransBLL.GetAssetListByFlagSQL's item query.
            dataGridView1.Columns.Add(new DataGridViewTextBoxColumn { Name = "assetCode", DataPropertyName = "ASSETCODE", HeaderText = "物品编号", Width = 120 });
            dataGridView1.Columns.Add(new DataGridViewTextBoxColumn { Name = "assetName", DataPropertyName = "ASSETNAME", HeaderText = "物品名称", Width = 150 });
            dataGridView1.Columns.Add(new DataGridViewTextBoxColumn { Name = "categoryName", DataPropertyName = "CATEGORYNAME", HeaderText = "物品分类" });
            dataGridView1.Columns.Add(new DataGridViewTextBoxColumn { Name = "sequenceNumber", DataPropertyName = "sequenceNumber", HeaderText = "条码" });
            dataGridView1.Columns.Add(new DataGridViewTextBoxColumn { Name = "standard", DataPropertyName = "standard", HeaderText = "规格型号" });
            dataGridView1.Columns.Add(new DataGridViewTextBoxColumn { Name = "brand", DataPropertyName = "brand", HeaderText = "品牌" });
            dataGridView1.Columns.Add(new DataGridViewTextBoxColumn { Name = "warningBegin", DataPropertyName = "warningBegin", HeaderText = "库存下限" });
            dataGridView1.Columns.Add(new DataGridViewTextBoxColumn { Name = "warningEnd", DataPropertyName = "warningEnd", HeaderText = "库存上限" });
            dataGridView1.Columns.Add(new DataGridViewTextBoxColumn { Name = "statusDesc", DataPropertyName = "STATUSDESC", HeaderText = "状态" });
            pager1.SetBounds(0, 546, 862, 30);
            pager1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            // The handler's return value is the total row count for the whole import, not the
            // number of rows on the current page.
            pager1.EventPaging += new EventPagingHandler(pager1_EventPaging);
            btnRefresh.Click += new EventHandler(btnRefresh_Click);
            btnClose.Click += new EventHandler(btnClose_Click);
            this.Controls.AddRange(new Control[] { btnRefresh, btnClose, dataGridView1, pager1 });
            // Load runs after the constructor's first bind, so SetGridViewStyle colours the rows
            // already bound and hooks later sorts and rebinds. Because Load fires once, the style
            // handlers are attached once.
            this.Load += delegate
            {
                SetControlStyle setControlStyle = new SetControlStyle();
                setControlStyle.SetGridViewStyle(ref dataGridView1);
            };
            BindDataGridView();
        }

        /// <summary>
        /// Shared by the constructor and the refresh button. Errors are reported in a message box
        /// instead of escaping the constructor or the click.
        /// </summary>
        private void BindDataGridView()
        {
            try
            {
                // Each full rebind starts again from page 1 with 20 rows per page.
                this.pager1.PageCurrent = 1;
                this.pager1.PageSize = 20;
                this.pager1.Bind();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// 绑定当前页，返回该批物品总数
        /// </summary>
        private int pager1_EventPaging(EventPagingArg e)
        {
            PageParams pageParams = new PageParams();
            pageParams.PageSize = this.pager1.PageSize;
            // Page index and size come from the pager, which BindDataGridView has set to page 1
            // and 20 rows.
            pageParams.PageIndex = this.pager1.PageCurrent;
            // The query text is passed as the table name, so the paging query reads from it as a
            // derived table.
            pageParams.TableName = new TransBLL().GetAssetListByFlagSQL(this.strimportDataType, this.strimportId);
            pageParams.QueryFieldName = "*";
            pageParams.QueryCondition = "";
            pageParams.PrimaryKey = "assetId";
            PageDataBLL pageData = new PageDataBLL();
            DataSet ds = pageData.QueryDataTable(pageParams);
            // The grid is detached first, then the shared binding source receives the new page's
            // table and is bound again, so the grid shows the new rows rather than the previous
            // page's.
            this.dataGridView1.DataSource = null;
            this.pager1.bindingSource.DataSource = ds.Tables[0];
            this.pager1.bindingNavigator.BindingSource = this.pager1.bindingSource;
            this.dataGridView1.DataSource = this.pager1.bindingSource;
            // A second query runs on every page change to count all matching rows.
            return pageData.GetTotalCount(pageParams);
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // Refreshing reruns the query and returns to page 1, losing the page the user was on.
            BindDataGridView();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
