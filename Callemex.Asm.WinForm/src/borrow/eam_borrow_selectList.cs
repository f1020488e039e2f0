/*
 * Shows a paged grid of assets to pick for borrowing and reports the chosen asset ids back to the
 * caller. The constructor builds a query from the excluded ids and binds page 1. Each later page
 * comes through the pager callback, which runs the same query through BindAccessGrid. Ticked rows
 * are kept in htIds, keyed by asset id, so they survive paging. On confirm, the keys are joined
 * into SelectIds.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Callemex.Message;
using Callemex.Asm.Message;
using Callemex.UserControlPager;
using Callemex.SysLogin.WinForm;
using System.Collections;

namespace Callemex.Asm.WinForm.borrow
{
    public partial class eam_borrow_selectList : Form
    {
        private string strQueryClause = string.Empty;
        private string strStatusClause = string.Empty;
        /// <summary>
        /// Key is the asset id and the value is "id,code,occupied code,frozen code,quantity". Holds
        /// ticks across pages, because the unbound isSelected column loses them whenever the grid
        /// is rebound.
        /// </summary>
        private Hashtable htIds = new Hashtable();
        /// <summary>
        /// Ids that must not appear in the list, because they are inserted into the query's "not
        /// in" clause.
        /// </summary>
        private string _assetIds;
        private string selectIds = string.Empty;

        public delegate void ReturnListid();//声明委托外部窗体要执行的方法
        public event ReturnListid rl;//自定义事件

        /// <summary>
        /// Comma-separated asset ids of the confirmed selection. It is empty until confirm, and it
        /// keeps its old value on cancel.
        /// </summary>
        public string SelectIds
        {
            get { return selectIds; }
            set { selectIds = value; }
        }

        public eam_borrow_selectList(string assetIds)
        {
            InitializeComponent();
            // Must be set before BindGridView, because GetQueryClause reads it during that first
            // bind.
            _assetIds = assetIds;
            // Turned off before binding so that only the designer's columns show and their
            // DataPropertyName mappings apply.
            dataGridView1.AutoGenerateColumns = false;
            BindGridView();
        }

        private void eam_borrow_selectList_Load(object sender, EventArgs e)
        {
            if (dataGridView1.Rows.Count > 0)
            {
                dataGridView1.Rows[0].Selected = false;
            }
            SetControlStyle ass = new SetControlStyle();
            ass.SetGridViewStyle(ref dataGridView1);
        }

        /// <summary>
        /// A RowIndex of -1 is a header click, so it is ignored. Both branches need the row's
        /// hidden id, code and flag cells, so those are read up front.
        /// </summary>
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                Rectangle rectFormSize = new Rectangle();
                rectFormSize = Screen.GetWorkingArea(this);

                AssetBLL assetBLL = new AssetBLL();
                DataGridViewColumn column = dataGridView1.Columns[e.ColumnIndex];
                string showname = string.Empty;
                string assetId = string.Empty;
                string assetCode = string.Empty;
                string isZhanyong = string.Empty;
                string isFreezy = string.Empty;
                string quantity = string.Empty;

                assetId = dataGridView1.Rows[e.RowIndex].Cells["assetId"].Value.ToString();
                assetCode = dataGridView1.Rows[e.RowIndex].Cells["assetCode"].Value.ToString();
                isZhanyong = dataGridView1.Rows[e.RowIndex].Cells["isZhanYongCode"].Value.ToString();
                isFreezy = dataGridView1.Rows[e.RowIndex].Cells["isFrozenCode"].Value.ToString();
                quantity = dataGridView1.Rows[e.RowIndex].Cells["quantity"].Value.ToString();

                if (column is DataGridViewLinkColumn)
                {
                    showname = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();

                    eam_mgtframe_view assetView = null;
                    assetView = new eam_mgtframe_view(assetId);
                    if (!object.Equals(null, assetView))
                    {
                        // Sizes the detail dialog to a share of this screen's working area. For
                        // example, 1920x1040 gives a dialog 1248 wide and 832 high.
                        assetView.Height = (int)(rectFormSize.Height * 0.8);
                        assetView.Width = (int)(rectFormSize.Width * 0.65);
                        assetView.ShowDialog();
                        assetView.Dispose();
                    }
                }
                else if (column is DataGridViewCheckBoxColumn)
                {
                    DataGridViewCheckBoxCell cell = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewCheckBoxCell;
                    // EditedFormattedValue gives the state the click just produced, because the
                    // cell's Value is not committed yet. The Contains checks keep Hashtable.Add
                    // from throwing on a duplicate key.
                    string strSelected = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue.ToString();
                    if (strSelected.Equals("True") && !htIds.Contains(assetId))
                    {
                        htIds.Add(assetId, assetId + "," + assetCode + "," + isZhanyong + "," + isFreezy + "," + quantity);
                    }
                    else if (strSelected.Equals("False") && htIds.Contains(assetId))
                    {
                        htIds.Remove(assetId);
                    }
                }
            }
        }

        /// <summary>
        /// Sets ticked rows on the current page back to the column's FalseValue "0". It also
        /// empties htIds, which drops the selections on every page.
        /// </summary>
        private void ClearSelection()
        {
            int nRow = dataGridView1.Rows.Count;
            DataGridViewCheckBoxCell cell = null;
            for (int i = 0; i < nRow; i++)
            {
                cell = dataGridView1.Rows[i].Cells["isSelected"] as DataGridViewCheckBoxCell;
                string strSelected = dataGridView1.Rows[i].Cells["isSelected"].EditedFormattedValue.ToString();
                if (strSelected.Equals("True"))
                {
                    cell.Value = "0";
                }
            }
            htIds.Clear();
        }

        private void BindGridView()
        {
            try
            {
                AssetBLL assetBLL = new AssetBLL();
                MsQuery mq = GetQueryClause();

                // Resets the pager to page 1 with 20 rows, and BindAccessGrid then reads those
                // values.
                pager1.PageCurrent = 1;
                pager1.PageSize = 20;
                pager1.Bind();
                #region 执行分页查询

                MsQuery msQuery = GetQueryClause();
                string strQuerySQL = assetBLL.GetAssetListSQL(msQuery);
                // The generated SQL is passed as the "table" to page over, with all fields,
                // assetId as the key and no extra condition.
                string queryField = "*";
                string primaryKey = "assetId";
                string queryCondition = "";

                BindAccessGrid(strQuerySQL, queryField, primaryKey, queryCondition);
                #endregion

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        #region 查询

        private MsQuery GetQueryClause()
        {
            MsQuery msQuery = new MsQuery();
                       
            // A non-empty _assetIds is pasted verbatim inside the parentheses, so it must already
            // be a comma list. For example, "5,8" gives "ASM_A1_10 not in (5,8)".
            if (_assetIds != "")
            {
                msQuery.queryText = " ASM_A1_10 not in (" + _assetIds + ") and ASM_A1_120 IN ('001001') and ASM_A1_120 is not null and ASM_A1_90=1 " ;
            }
            else
            {
                msQuery.queryText = " ASM_A1_120 IN ('001001') and ASM_A1_120 is not null and ASM_A1_90=1" ;
            }
            
            msQuery.tableName = "ASM_A1";
            msQuery.rangType = "028001";

            return msQuery;
        }

        /// <summary>
        /// 执行分页查询
        /// </summary>
        protected int BindAccessGrid(string strTableName, string strQueryField, string strPk, string strQueryCondition)
        {
            PageParams pageparams = new PageParams();
            // Turns the pager's current page and size into PageParams. The first table of the
            // returned DataSet is the page's rows.
            pageparams.PageSize = pager1.PageSize;
            pageparams.PageIndex = pager1.PageCurrent;
            pageparams.TableName = strTableName;
            pageparams.QueryFieldName = strQueryField;
            pageparams.QueryCondition = strQueryCondition;
            pageparams.PrimaryKey = strPk;

            PageDataBLL pageBLL = new PageDataBLL();
            DataSet ds = pageBLL.QueryDataTable(pageparams);
            DataTable data = ds.Tables[0];

            // Detaching the grid first makes it pick up the new data. After that the grid and the
            // navigator share the pager's bindingSource.
            this.dataGridView1.DataSource = null;
            pager1.bindingSource.DataSource = data;
            pager1.bindingNavigator.BindingSource = pager1.bindingSource;
            this.dataGridView1.DataSource = pager1.bindingSource;
            // Runs after binding so that rows already in htIds show as ticked again on this page.
            SetCheckBoxSelected();

            // The total row count is returned so the paging callback can hand it back to the
            // pager.
            return pageBLL.GetTotalCount(pageparams);
        }

        private void SetCheckBoxSelected()
        {
            if (htIds != null && htIds.Count > 0)
            {
                int nRow = dataGridView1.Rows.Count;
                DataGridViewCheckBoxCell cell = null;
                for (int i = 0; i < nRow; i++)
                {
                    string assetId = dataGridView1.Rows[i].Cells["assetId"].Value.ToString();
                    if (htIds.Contains(assetId))
                    {
                        cell = dataGridView1.Rows[i].Cells["isSelected"] as DataGridViewCheckBoxCell;
                        // "1" matches the isSelected column's TrueValue, so the cell displays as
                        // checked.
                        cell.Value = "1";
                    }
                }
            }
        }

        #endregion

        #region 分页事件

        /// <summary>
        /// Runs on every page change and rebuilds the same query. The grid is then rebound at the
        /// pager's new PageCurrent.
        /// </summary>
        private int pager1_EventPaging(EventPagingArg e)
        {
            AssetBLL assetBLL = new AssetBLL();
            MsQuery msQuery = GetQueryClause();
            string strQuerySQL = assetBLL.GetAssetListSQL(msQuery);
            string queryField = "*";
            string primaryKey = "assetId";
            string queryCondition = "";

            return BindAccessGrid(strQuerySQL, queryField, primaryKey, queryCondition);

        }




        #endregion


        private string GetSelectedId()
        {
            string selectedIds = string.Empty;

            StringBuilder strSelectedIds = new StringBuilder();
            if (htIds != null && htIds.Count > 0)
            {
                // Only the keys are used. Their order follows Hashtable enumeration, not tick
                // order, so ids 3 and 7 may come out as "3,7" or "7,3". With no ticks, the result
                // is an empty string.
                foreach (DictionaryEntry de in htIds)
                {
                    strSelectedIds.Append(string.IsNullOrEmpty(strSelectedIds.ToString()) ? de.Key.ToString() : "," + de.Key.ToString());
                }
                selectedIds = strSelectedIds.ToString().Trim(',');
            }
            return selectedIds;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // The result is stored before DialogResult is set, so it is ready when the caller's
            // ShowDialog returns OK.
            this.selectIds = GetSelectedId();
            this.DialogResult = System.Windows.Forms.DialogResult.OK;

            this.Hide();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closing a modal form without a DialogResult returns Cancel, and SelectIds is left
            // unchanged.
            this.Close();
        }
    }
}
