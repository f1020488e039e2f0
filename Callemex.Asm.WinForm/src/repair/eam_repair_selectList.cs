/*
 * Shows a paged, tickable list of assets from table ASM_A1 and returns the ids the user ticks. The
 * constructor binds page 1 through BindGridView, and the pager's paging event re-runs the same
 * query through BindAccessGrid for whichever page the pager holds. Because each page change
 * rebinds the grid, ticks are kept in htIds, keyed by asset id, and SetCheckBoxSelected re-applies
 * them to the rows of each new page. On confirm, the ticked ids are joined into SelectIds and
 * DialogResult is set to OK.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using Callemex.UserControlPager;
using Callemex.Message;
using System.Data.Common;
using Callemex.Utils;
namespace Callemex.Asm.WinForm.repair
{
    public partial class eam_repair_selectList : Form
    {
        private string strQueryClause = string.Empty;
        private string strStatusClause = string.Empty;
        /// <summary>
        /// Keys are asset id strings; each value is "id,code,isZhanYong,isFrozen,quantity".
        /// GetSelectedId reads only the keys, and the table outlives page changes.
        /// </summary>
        private Hashtable htIds = new Hashtable();
        #region 公共属性
        /// <summary>
        /// Stays empty until the confirm button fills it.
        /// </summary>
        private string selectIds = string.Empty;

        public string SelectIds
        {
            get { return selectIds; }
            set { selectIds = value; }
        }
        #endregion
        /// <summary>
        /// Spliced as-is into a SQL "not in (...)" list, so it must already be comma-separated ids;
        /// an empty string skips that exclusion.
        /// </summary>
        private string _assetIds;//传进来的已选资产
        public eam_repair_selectList(string assetIds)
        {
            InitializeComponent();                                //初始化控件
            _assetIds = assetIds;
            // Must be set before BindGridView so the grid shows only the designer columns, matched
            // to data by DataPropertyName.
            this.dataGridView1.AutoGenerateColumns = false;       //禁止自动生成columns
            BindGridView();
        }
        //清空选择
        private void ClearSelection()
        {
            // Reads EditedFormattedValue so a tick not yet committed still counts. Each ticked
            // cell is set back to "0", the column's FalseValue, and htIds is emptied.
            int rowCount = this.dataGridView1.Rows.Count;
            DataGridViewCheckBoxCell c = null;

            for (int i = 0; i < rowCount; i++)
            {
                c = this.dataGridView1.Rows[i].Cells["isSelected"] as DataGridViewCheckBoxCell;
                string isChecked = this.dataGridView1.Rows[i].Cells["isSelected"].EditedFormattedValue.ToString();

                if (isChecked.Equals("True"))
                {
                    c.Value = "0";
                }
            }
            htIds.Clear();
        }
        #region 查询数据
        /// <summary>
        /// Resets the pager to page 1 with 20 rows before querying, so a fresh bind always starts
        /// at the first page. Any exception is shown as a warning box rather than propagated.
        /// </summary>
        private void BindGridView()
        {
            try
            {

                AssetBLL assetBLL = new AssetBLL();
                //初始化查询条件
                MsQuery query = GetQueryClause();
                string strTableName;
                string strQueryField;
                string strPk;
                string strQueryCondition;
                //设置每页行数   
                this.pager1.PageCurrent = 1;
                this.pager1.PageSize = 20;
                this.pager1.Bind();

                // The SQL built from the query is passed as the table name, so the paging query
                // selects "*" from it with assetId as key.
                strTableName = assetBLL.GetAssetListSQL(query);
                strQueryField = "*";
                strPk = "assetId";
                strQueryCondition = "";

                //数据查询
                BindAccessGrid(strTableName, strQueryField, strPk, strQueryCondition);                
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        // 初始化查询条件
        private MsQuery GetQueryClause()
        {
            MsQuery q = new MsQuery();
            // Example: _assetIds "12,15" gives " ASM_A1_10 not in (12,15) and ..." followed by the
            // same status and ASM_A1_90 filters as the else branch.
            if (_assetIds != "")
            {
                q.queryText = " ASM_A1_10 not in (" + _assetIds + ") and ASM_A1_120 not IN ('001003','001004','001005','001006','') and ASM_A1_90=1 ";
            }
            else {
                 q.queryText = " ASM_A1_120 not IN ('001003','001004','001005','001006','') and ASM_A1_90=1 ";
            }
            q.tableName = "ASM_A1";
           
            q.rangType = "028001";
            return q;
        }
        //数据查询
        protected int BindAccessGrid(string strTableName, string strQueryField, string strPk, string strQueryCondition)
        {
            // Page size and index come from the pager, so the pager must already hold the wanted
            // page.
            PageParams pageParams = new PageParams();
            pageParams.PageSize = this.pager1.PageSize;
            pageParams.PageIndex = this.pager1.PageCurrent;
            pageParams.TableName = strTableName;
            pageParams.QueryFieldName = strQueryField;
            pageParams.QueryCondition = strQueryCondition;
            pageParams.PrimaryKey = strPk;

            PageDataBLL pageDataBLL = new PageDataBLL();
            DataSet ds = pageDataBLL.QueryDataTable(pageParams);
            DataTable data = ds.Tables[0];

            // The grid is detached before the binding source's data is swapped, then reattached.
            this.dataGridView1.DataSource = null;
            this.pager1.bindingSource.DataSource = data;//绑定文件目录信息，准备绑定到控件上。
            this.pager1.bindingNavigator.BindingSource = this.pager1.bindingSource;
            this.dataGridView1.DataSource = this.pager1.bindingSource;

            // Must follow the rebinding, because the rows it ticks exist only once the new page is
            // bound.
            SetCheckBoxSelected();
            //返回总记录数
            return pageDataBLL.GetTotalCount(pageParams);
        }
        /// <summary>
        /// Example: tick asset 15 on page 1, move to page 2 and back; row 15 is ticked again
        /// because its id is still in htIds. "1" is the column's TrueValue.
        /// </summary>
        private void SetCheckBoxSelected()
        {
            //设置选择
            if (htIds != null && htIds.Count > 0)
            {
                int rowCount = this.dataGridView1.Rows.Count;
                DataGridViewCheckBoxCell c = null;

                for (int i = 0; i < rowCount; i++)
                {
                    string assetId = this.dataGridView1.Rows[i].Cells["assetId"].Value.ToString();

                    if (htIds.Contains(assetId))
                    {
                        c = this.dataGridView1.Rows[i].Cells["isSelected"] as DataGridViewCheckBoxCell;
                        c.Value = "1";
                    }
                }
            }
        }
        #endregion
        #region 单元格事件处理
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

            // Header clicks arrive with row index -1 and are ignored.
            if (e.RowIndex < 0)
            {
                return;
            }
            Rectangle rect;
            rect = Screen.GetWorkingArea(this);
            //实例化业务访问类
            AssetBLL assetBLL = new AssetBLL();
            DataGridViewColumn column = dataGridView1.Columns[e.ColumnIndex];
            //取资产编号,并为其附加超级链接功能
            string assetCode = String.Empty;
            string assetId = String.Empty;
            string isZhanYong = String.Empty;
            string isFrozen = String.Empty;
            string isSelected = String.Empty;
            string count = String.Empty;
            // These values are read from the clicked row before branching, so the tick branch can
            // store them in htIds.
            assetId = this.dataGridView1.Rows[e.RowIndex].Cells["assetId"].Value.ToString();
            assetCode = this.dataGridView1.Rows[e.RowIndex].Cells["assetCode"].Value.ToString();
            isZhanYong = this.dataGridView1.Rows[e.RowIndex].Cells["isZhanYongCode"].Value.ToString();
            isFrozen = this.dataGridView1.Rows[e.RowIndex].Cells["isFrozenCode"].Value.ToString();
            count = this.dataGridView1.Rows[e.RowIndex].Cells["quantity"].Value.ToString();
            if (column is DataGridViewLinkColumn)
            {
                assetCode = this.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString(); ;//从选中行第一个个单元格中获取关键字，通过该关键字再查询相关信息
                eam_mgtframe_view newForm = null;//定义单据子窗口名
                newForm = new eam_mgtframe_view(assetId);
                if (null == newForm) { return; }
                // Example: a 1920×1080 working area gives a detail dialog 864 high and 1248 wide.
                newForm.Height = (int)(rect.Height * 0.8);
                newForm.Width = (int)(rect.Width * 0.65);
                newForm.ShowDialog();
                newForm.Dispose();

            }
            else if (column is DataGridViewCheckBoxColumn)//复选框中产生的事件
            {
                DataGridViewCheckBoxCell c = this.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewCheckBoxCell;
                // The click has not been committed yet, so EditedFormattedValue gives the new tick
                // state. An id already present keeps its first entry rather than throwing on a
                // duplicate key.
                string isChecked = this.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue.ToString();

                if (isChecked.Equals("True"))
                {
                    if (!htIds.Contains(assetId))
                    {
                        htIds.Add(assetId, assetId+ ","+assetCode+ ","+ isZhanYong + "," + isFrozen + "," + count);
                    }
                }
                else if (isChecked.Equals("False"))
                {
                    if (htIds.Contains(assetId))
                    {
                        htIds.Remove(assetId);
                    }
                }

            }

        }
        #endregion
        #region 分页
        /// <summary>
        /// Does not reset the page, so BindAccessGrid fetches the pager's current page; the
        /// returned total count goes back to the pager.
        /// </summary>
        private int pager1_EventPaging(EventPagingArg e)
        {
            AssetBLL assetBLL = new AssetBLL();
            //初始化查询条件
            MsQuery query = GetQueryClause();
            string strTableName;
            string strQueryField;
            string strPk;
            string strQueryCondition;

            strTableName = assetBLL.GetAssetListSQL(query);
            strQueryField = "*";
            strPk = "assetId";
            strQueryCondition = "";

            //数据查询
            return BindAccessGrid(strTableName, strQueryField, strPk, strQueryCondition);
        }
        #endregion

        /// <summary>
        /// Joins the keys with commas, e.g. keys 12 and 15 give "12,15" or "15,12", since Hashtable
        /// order is not tick order. Returns an empty string when nothing is ticked.
        /// </summary>
        private string GetSelectedId()
        {
            string ids = string.Empty;

            StringBuilder sb = new StringBuilder();

            if (htIds != null && htIds.Count > 0)
            {
                foreach (DictionaryEntry d in htIds)
                {
                    sb.Append(string.IsNullOrEmpty(sb.ToString()) ? d.Key.ToString() : ("," + d.Key.ToString()));
                }

                ids = sb.ToString().Trim(',');
            }            
            return ids;
        }
        #region 自定义委托
        public delegate void ReturnListid();
        public event ReturnListid rl;
        #endregion

        /// <summary>
        /// Hide keeps the form object alive, so the caller can still read SelectIds after the
        /// dialog returns OK.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            selectIds = GetSelectedId();
            this.DialogResult = DialogResult.OK;            
            this.Hide();
        }

        /// <summary>
        /// Closes without setting DialogResult; a modal form closed this way reports Cancel.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The constructor has already bound data, so the first row's default selection is cleared
        /// here before the shared grid style is applied.
        /// </summary>
        private void eam_repair_selectList_Load(object sender, EventArgs e)
        {
            if (this.dataGridView1.Rows.Count > 0)
            { 
                this.dataGridView1.Rows[0].Selected = false; 
            }
            SetControlStyle c = new SetControlStyle();
            c.SetGridViewStyle(ref dataGridView1);
        }
    




    }
}
