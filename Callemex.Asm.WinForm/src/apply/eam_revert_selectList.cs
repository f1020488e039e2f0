/*
 * Lets the user pick assets from a paged grid and returns their ids as a comma-separated string.
 * The constructor stores the ids to exclude, and BindGridView resets the pager and loads page one.
 * BindAccessGrid is called for every page, from BindGridView and from the pager's paging event.
 * The htIds table is shared state: checkbox clicks add or remove entries, SetCheckBoxSelected
 * re-ticks matching rows after each rebind, and the confirm button turns its keys into SelectIds.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Callemex.Message;
using Callemex.UserControlPager;

namespace Callemex.Asm.WinForm.apply
{
    public partial class eam_revert_selectList : Form
    {
        public delegate void ReturnListid();
        /// <summary>     
        /// 声明一个事件     
        /// </summary>     
        public event ReturnListid rl;

        #region 变量

        private string strQueryClause = string.Empty;
        private string strStatusClause = string.Empty;
        
        /// <summary>
        /// Selected assets, keyed by assetId. Each value is
        /// "assetId,assetCode,isZhanyong,isFrozen,quantity". Because it lives outside the grid,
        /// selections survive page changes.
        /// </summary>
        private System.Collections.Hashtable htIds = new System.Collections.Hashtable();
        /// <summary>
        /// Comma-separated ids that are excluded from the list; it is pasted as-is into a SQL "not
        /// in (...)" clause.
        /// </summary>
        private string _assetIds;
        private string selectIds = string.Empty;
        /// <summary>
        /// Holds the result only after the confirm button runs; after cancel it keeps its earlier
        /// value, which starts empty.
        /// </summary>
        public string SelectIds
        {
            get
            {
                return selectIds;
            }
            set
            {
                selectIds = value;
            }
        }
        
        #endregion

        #region 构造方法

        public eam_revert_selectList(string assetIds)
        {
            InitializeComponent();

            _assetIds = assetIds;
            // This must be set before BindGridView so the grid shows only the designer columns and
            // not one column per field of the returned table.
            this.dataGridView1.AutoGenerateColumns = false;
            BindGridView();
        }

        #endregion
        private void eam_apply_selectList_Load(object sender, EventArgs e)
        {
            if (this.dataGridView1.Rows.Count > 0)
            {
                // This runs after the constructor has already bound data, so the first row would
                // otherwise appear selected.
                this.dataGridView1.Rows[0].Selected = false;//每次打开模态窗口，清除默认选择的行
            }
            SetControlStyle controlStyle = new SetControlStyle();
            controlStyle.SetGridViewStyle(ref dataGridView1);
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on the column header row give RowIndex -1 and are ignored.
            if (e.RowIndex < 0) { return; }

            Rectangle scnRect;
            scnRect = new Rectangle();
            scnRect = System.Windows.Forms.Screen.GetWorkingArea(this);

            AssetBLL assetBll = new AssetBLL();
            DataGridViewColumn dc = dataGridView1.Columns[e.ColumnIndex];

            string assetName = string.Empty;
            string assetId = string.Empty;
    
            string assetCode=string.Empty;
            string isZhanyong=string.Empty;
            string isFrozen=string.Empty;
            string quantity = string.Empty;


            // These hidden and visible cells are read for every click, before the column type is
            // checked, because the checkbox branch stores them in htIds.
            assetId = dataGridView1.Rows[e.RowIndex].Cells["assetId"].Value.ToString();
            assetCode = dataGridView1.Rows[e.RowIndex].Cells["assetCode"].Value.ToString();
            isZhanyong = dataGridView1.Rows[e.RowIndex].Cells["isZhanYongCode"].Value.ToString();
            isFrozen = dataGridView1.Rows[e.RowIndex].Cells["isFrozenCode"].Value.ToString();
            quantity = dataGridView1.Rows[e.RowIndex].Cells["quantity"].Value.ToString();

            if (dc is DataGridViewLinkColumn)
            {
                assetName = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                eam_mgtframe_view mid = null;
                mid = new eam_mgtframe_view(assetId);
                if (null != mid)
                {
                    // The viewer is sized from the screen working area, e.g. a 1920x1040 area
                    // gives a 1248 wide by 832 high window.
                    mid.Height = (int)(scnRect.Height * 0.8);
                    mid.Width = (int)(scnRect.Width * 0.65);
                    mid.ShowDialog();
                    mid.Dispose();
                }
            }
            else if (dc is DataGridViewCheckBoxColumn)
            {
                DataGridViewCheckBoxCell checkCell = this.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewCheckBoxCell;
                // EditedFormattedValue is read because during a content click the cell's committed
                // Value still holds the state from before the click.
                string boolStr = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue.ToString();
                // A tick adds the asset only if it is not already there. An untick removes it, so
                // htIds always mirrors the boxes the user has ticked.
                if (boolStr.Equals("True"))
                {
                    if (!htIds.Contains(assetId))
                    {
                        htIds.Add(assetId, assetId + "," + assetCode + "," + isZhanyong + "," + isFrozen + "," + quantity);
                    }
                }
                else if (boolStr.Equals("False"))
                {
                    if (htIds.Contains(assetId))
                    {
                        htIds.Remove(assetId);
                    }
                }
            }
        }

        /// <summary>
        /// 清除选择
        /// </summary>
        private void ClearSelection()
        {
            // Unticks only the rows on the current page, but empties htIds completely, so
            // selections on other pages are lost as well.
            int grvRowCount = this.dataGridView1.Rows.Count;
            DataGridViewCheckBoxCell checkCell = null;
            for (int rowIndex = 0; rowIndex < grvRowCount; rowIndex++)
            {
                checkCell = this.dataGridView1.Rows[rowIndex].Cells["isSelected"] as DataGridViewCheckBoxCell;
                string boolStr = dataGridView1.Rows[rowIndex].Cells["isSelected"].EditedFormattedValue.ToString();
                if (boolStr.Equals("True"))
                {
                    checkCell.Value = "0";
                }
            }
            htIds.Clear();
        }


        #region 设置查询参数
        /// <summary>
        /// 根据查询条件绑定表格
        /// </summary>
        private void BindGridView()
        {
            try
            {
                AssetBLL assetBll = new AssetBLL();

                //获取查询条件
                MsQuery msQuery = GetQueryClause();

                //重新设定当前页码
                pager1.PageCurrent = 1;
                // Any new query restarts at page one with 20 rows per page.
                pager1.PageSize = 20;
                pager1.Bind();

                // The query is built again after pager1.Bind(); the earlier msQuery is not passed
                // on.
                MsQuery pmsQuery = GetQueryClause();

                string strTableName = assetBll.GetAssetListSQL(pmsQuery);
                string strQueryField = "*";
                string strPk = "assetId";
                string strQueryCondition = "";
                this.BindAccessGrid(strTableName, strQueryField, strPk, strQueryCondition);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        private MsQuery GetQueryClause()
        {
            MsQuery msqueryClause = new MsQuery();

            // With no exclusions the "not in" clause is left out, because "not in ()" would be
            // invalid SQL. Both branches keep the same fixed filters.
            if (_assetIds != "")
            {
                msqueryClause.queryText = " ASM_A1_10 not in (" + _assetIds + ") and ASM_A1_120 IN ('001002') and ASM_A1_120 is not null and ASM_A1_90=1";
            }
            else
            {
                msqueryClause.queryText = " ASM_A1_120 IN ('001002') and ASM_A1_120 is not null and ASM_A1_90=1";
            }
            msqueryClause.tableName = "ASM_A1";
            msqueryClause.rangType = "028001";
          
            return msqueryClause;
        }
        /// <summary>
        /// 绑定表格数据
        /// </summary>
        /// <returns>数据总行数</returns>
        protected int BindAccessGrid(string strTableName, string strQueryField, string strPk, string strQueryCondition)
        {
            // Page number and size come from pager1, so callers only supply the SQL source and the
            // key.
            PageParams param = new PageParams();
            param.PageSize = pager1.PageSize;
            param.PageIndex = pager1.PageCurrent;
            param.TableName = strTableName;
            param.QueryFieldName = strQueryField;
            param.QueryCondition = strQueryCondition;
            param.PrimaryKey = strPk;

            PageDataBLL pbll = new PageDataBLL();
            DataSet ds = pbll.QueryDataTable(param);
            DataTable table = ds.Tables[0];

            // The grid is detached first and only reattached after the binding source holds the
            // new table.
            this.dataGridView1.DataSource = null;
            pager1.bindingSource.DataSource = table;
            pager1.bindingNavigator.BindingSource = pager1.bindingSource;

            this.dataGridView1.DataSource = pager1.bindingSource;
            // isSelected has no DataPropertyName, so every rebind clears its ticks; they are
            // restored here from htIds.
            this.SetCheckBoxSelected();
            // The returned total row count comes from a second call with the same parameters.
            return pbll.GetTotalCount(param);
        }
        private void SetCheckBoxSelected()
        {
            // With nothing selected the loop is skipped. Rows whose assetId is not in htIds keep
            // the unticked state the rebind gave them.
            if (htIds != null && htIds.Count > 0)
            {
                int grvRowCount = this.dataGridView1.Rows.Count;
                DataGridViewCheckBoxCell checkCell = null;
                for (int rowIndex = 0; rowIndex < grvRowCount; rowIndex++)
                {
                    string assetId = dataGridView1.Rows[rowIndex].Cells["assetId"].Value.ToString();
                    if (htIds.Contains(assetId))
                    {
                        checkCell = this.dataGridView1.Rows[rowIndex].Cells["isSelected"] as DataGridViewCheckBoxCell;
                        checkCell.Value = "1";
                    }
                }
            }

        }
        /// <summary>
        /// Reloads the page the pager has moved to, using the same filter, and returns the total
        /// count to the pager.
        /// </summary>
        private int pager1_EventPaging(EventPagingArg e)
        {
            AssetBLL assetBll = new AssetBLL();
            MsQuery msQuery = GetQueryClause();

            string strTableName = assetBll.GetAssetListSQL(msQuery);
            string strQueryField = "*";
            string strPk = "assetId";
            string strQueryCondition = "";
            return this.BindAccessGrid(strTableName, strQueryField, strPk, strQueryCondition);
        }
        #endregion

        #region "设置返回的选中行"

        /// <summary>
        /// 设置选中数据id
        /// </summary>
        private string GetSelectedId()
        {
            string selectedIds = string.Empty;

            StringBuilder builder = new StringBuilder();
            if (htIds != null && htIds.Count > 0)
            {
                foreach (System.Collections.DictionaryEntry entry in htIds)
                {
                    // The first key is added bare and later keys get a leading comma, e.g. keys 12
                    // and 15 give "12,15". Order follows Hashtable enumeration, not click order.
                    builder.Append(string.IsNullOrEmpty(builder.ToString()) ? entry.Key.ToString() : "," + entry.Key.ToString());
                }
                // Returns an empty string when nothing is selected.
                selectedIds = builder.ToString().Trim(',');
            }

            return selectedIds;
        }

        #endregion

        private void button1_Click(object sender, EventArgs e)
        {
            selectIds = GetSelectedId();
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            // The form is hidden rather than disposed, so the caller can still read SelectIds
            // after ShowDialog returns OK.
            this.Hide();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel leaves selectIds untouched and sets no OK result.
            this.Close();
        }


    }
}
