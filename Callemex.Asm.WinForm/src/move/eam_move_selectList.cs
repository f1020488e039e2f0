/*
 * Shows a paged, checkbox grid of assets for the user to pick from, leaving out the IDs passed to
 * the constructor. The constructor binds the first page. The pager's paging event reloads the grid
 * through the same query builder and BindAccessGrid. Ticked rows are kept in htIds keyed by
 * assetId, so ticks survive page changes and are re-applied after each bind. Confirm copies the
 * ticked IDs into SelectIds as a comma-separated string and hides the dialog with an OK result.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using Callemex.Message;
using Callemex.Utils;
using Callemex.UserControlPager;
using Callemex.Asm.Message;
using Callemex.Interface;

namespace Callemex.Asm.WinForm.move
{
    /// <summary>
    /// 选择调拨资产画面 
    /// </summary>
    public partial class eam_move_selectList : Form
    {
        /// <summary>
        /// Raw comma-separated asset IDs to exclude; they pass through GetSafeIdList before
        /// reaching the query text.
        /// </summary>
        private string _assetIds = string.Empty;
        /// <summary>
        /// Filled only by the confirm button. Cancel leaves it unchanged, empty unless set earlier.
        /// </summary>
        public string SelectIds
        {
            get { return selectIds; }
            set { selectIds = value; }
        }

        public eam_move_selectList(string assetIds)
        {
            InitializeComponent();
            _assetIds = assetIds;
            // Turned off so only the designer columns show, matched by DataPropertyName, when the
            // data table is bound.
            dataGridView1.AutoGenerateColumns = false;
            // The first page is loaded here in the constructor, before Load runs.
            BindGridView();
        }

        string strQueryClause = string.Empty;
        string strStatusClause = string.Empty;
        /// <summary>
        /// Maps each ticked assetId to the row's id, code, isZhanYongCode, isFrozenCode and
        /// quantity joined by commas. Only the keys are read back by GetSelectedId.
        /// </summary>
        Hashtable htIds = new Hashtable();
        string selectIds = string.Empty;

        private void eam_move_selectList_Load(object sender, EventArgs e)
        {
            if (dataGridView1.Rows.Count > 0)
            {
                // Binding leaves the first row selected. This clears that highlight.
                dataGridView1.Rows[0].Selected = false;
            }
            //设定查询画面按钮风格
            SetControlStyle st = new SetControlStyle();
            st.SetGridViewStyle(ref dataGridView1);
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // A header click gives RowIndex -1, which has no data row to read.
            if (e.RowIndex < 0)
            {
                return;
            }
            Rectangle rect = new Rectangle();
            rect = Screen.GetWorkingArea(this);
            AssetBLL bll = new AssetBLL();

            var col = dataGridView1.Columns[e.ColumnIndex];
            string assetCode = string.Empty;
            string id = string.Empty;

            string id_code = string.Empty;
            string isZhanYongCode = string.Empty;
            string isFrozenCode = string.Empty;
            string quantity = string.Empty;

            // The hidden columns are read by column name, so those column names must stay as set
            // in the designer.
            id = dataGridView1.Rows[e.RowIndex].Cells["assetId"].Value.ToString();
            id_code = dataGridView1.Rows[e.RowIndex].Cells["assetCode"].Value.ToString();
            isZhanYongCode = dataGridView1.Rows[e.RowIndex].Cells["isZhanYongCode"].Value.ToString();
            isFrozenCode = dataGridView1.Rows[e.RowIndex].Cells["isFrozenCode"].Value.ToString();
            quantity = dataGridView1.Rows[e.RowIndex].Cells["quantity"].Value.ToString();

            if (col is DataGridViewLinkColumn)
            {
                // 就是点击了编码超链接否则转至详情画面
                assetCode = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                eam_mgtframe_view m_view = null;
                m_view = new eam_mgtframe_view(id);
                if (null != m_view)
                {
                    // The detail dialog is sized from the screen working area. For example,
                    // 1080×1920 gives a height of 864 and a width of 1248.
                    m_view.Height = (int)(rect.Height * 0.8);
                    m_view.Width = (int)(rect.Width * 0.65);
                    m_view.ShowDialog();
                    m_view.Dispose();
                }
            }
            else if (col is DataGridViewCheckBoxColumn)
            {
                // 就是点击了勾选选择框
                DataGridViewCheckBoxCell cellTemp = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewCheckBoxCell;
                // EditedFormattedValue is read instead of Value because the click has not yet
                // committed the new check state to Value.
                string editedValue = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue.ToString();
                if (editedValue.Equals("True"))
                {
                    // The Contains check keeps Hashtable.Add from throwing when a tick is repeated
                    // for the same id.
                    if (!htIds.Contains(id))
                    {
                        // 勾选（并且ID不存在contains）！
                        htIds.Add(id, id + "," + id_code + "," + isZhanYongCode + "," + isFrozenCode + "," + quantity);
                    }
                }
                else if (editedValue.Equals("False"))
                {
                    if (htIds.Contains(id))
                    {
                        // 反选
                        htIds.Remove(id);
                    }
                }
            }
        }

        /// <summary>
        /// 清空选择
        /// </summary>
        private void ClearSelection()
        {
            int iRowCount = dataGridView1.Rows.Count;
            DataGridViewCheckBoxCell cellTemp = null;
            for (int i = 0; i < iRowCount; i++)
            {
                cellTemp = dataGridView1.Rows[i].Cells["isSelected"] as DataGridViewCheckBoxCell;

                string editedValue = dataGridView1.Rows[i].Cells["isSelected"].EditedFormattedValue.ToString();
                //勾选选中的资产
                if (editedValue.Equals("True"))
                {
                    // "0" is the column's FalseValue, so this unticks the cell.
                    cellTemp.Value = "0";
                }
            }
            // 清空已选择资产
            htIds.Clear();
        }

        /// <summary>
        /// 绑定资产数据
        /// </summary>
        private void BindGridView()
        {
            try
            {
                AssetBLL bll = new AssetBLL();
                //初始化查询条件
                MsQuery tempQuery = GetQueryClause();
                // Resets the pager to page 1 with 20 rows per page before the query runs.
                // BindAccessGrid reads PageCurrent and PageSize.
                pager1.PageCurrent = 1;
                pager1.PageSize = 20;
                pager1.Bind();
                MsQuery query = GetQueryClause();
                string strTableName = bll.GetAssetListSQL(query);
                string strQueryField = "*";
                string strPk = "assetId";
                string strQueryCondition = "";
                BindAccessGrid(strTableName, strQueryField, strPk, strQueryCondition);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 初始化查询条件画面
        /// </summary>
        private MsQuery GetQueryClause()
        {
            MsQuery query = new MsQuery();
            // With exclusions present, the same filter also drops every asset whose ASM_A1_10 is
            // in the sanitized list.
            if (_assetIds != "")
            {
                query.queryText = " ASM_A1_10 not in (" + GetSafeIdList(_assetIds) + ") and ASM_A1_120 IN ('001002') and ASM_A1_120 is not null and ASM_A1_90=1";

            }
            else
            {
                query.queryText = " ASM_A1_120 IN ('001002') and ASM_A1_120 is not null and ASM_A1_90=1 ";
            }

            query.tableName = "ASM_A1";

            query.rangType = "028001";
            return query;
        }

        /// <summary>
        /// 只保留合法的ID
        /// </summary>
        private string GetSafeIdList(string ids)
        {
            if (string.IsNullOrEmpty(ids)) return string.Empty;
            // Keeps only tokens made of word characters and hyphens, either bare or wrapped in
            // single quotes. Example: "'A1', 12 , x;y" becomes "'A1',12", because "x;y" is
            // rejected.
            var parts = ids.Split(',').Select(p => p.Trim()).Where(p => Regex.IsMatch(p, @"^('[\w\-]*'|[\w\-]+)$"));
            return string.Join(",", parts);
        }

        /// <summary>
        /// 绑定列表
        /// </summary>
        protected int BindAccessGrid(string strTableName, string strQueryField, string strPk, string strQueryCondition)
        {
            PageParams pageParams = new PageParams();

            pageParams.PageSize = pager1.PageSize;

            pageParams.PageIndex = pager1.PageCurrent;

            pageParams.TableName = strTableName;

            pageParams.QueryFieldName = strQueryField;

            pageParams.QueryCondition = strQueryCondition;

            pageParams.PrimaryKey = strPk;

            PageDataBLL bll = new PageDataBLL();

            DataSet ds = bll.QueryDataTable(pageParams);

            DataTable table = ds.Tables[0];

            // Clearing DataSource first makes the grid rebind from scratch when the same
            // bindingSource is assigned again.
            dataGridView1.DataSource = null;
            pager1.bindingSource.DataSource = table;

            pager1.bindingNavigator.BindingSource = pager1.bindingSource;

            dataGridView1.DataSource = pager1.bindingSource;

            // Runs after binding because the rows only exist once the DataSource is set.
            SetCheckBoxSelected();

            // Returns the total row count for the same parameters, which is passed back through
            // the paging event.
            return bll.GetTotalCount(pageParams);
        }

        private void SetCheckBoxSelected()
        {
            // 画面CheckBox选中绑定
            if (htIds != null && htIds.Count > 0)
            {
                int iRowCount = dataGridView1.Rows.Count;
                DataGridViewCheckBoxCell cellTemp = null;
                for (int i = 0; i < iRowCount; i++)
                {
                    string id = dataGridView1.Rows[i].Cells["assetId"].Value.ToString();

                    if (htIds.Contains(id))
                    {
                        cellTemp = dataGridView1.Rows[i].Cells["isSelected"] as DataGridViewCheckBoxCell;
                        // "1" is the column's TrueValue, so this shows the tick.
                        cellTemp.Value = "1";
                    }
                }
            }
        }

        /// <summary>
        /// Raised by the pager when the page changes. It rebuilds the query and rebinds at the
        /// pager's current page.
        /// </summary>
        private int pager1_EventPaging(EventPagingArg e)
        {
            AssetBLL bll = new AssetBLL();

            Callemex.Message.MsQuery query = GetQueryClause();

            string strTableName = bll.GetAssetListSQL(query);

            string strQueryField = "*";

            string strPk = "assetId";

            string strQueryCondition = "";

            return BindAccessGrid(strTableName, strQueryField, strPk, strQueryCondition);
        }

        /// <summary>
        /// 取本次选择的所有ID集合
        /// </summary>
        /// <returns></returns>
        private string GetSelectedId()
        {
            string strReturn = string.Empty; ;
            StringBuilder strSB = new StringBuilder("");
            if (htIds != null && htIds.Count > 0)
            {
                foreach (DictionaryEntry de in htIds)
                {
                    // Produces keys like "7,12,30". Hashtable enumeration order is not defined, so
                    // the order need not match the order of ticking.
                    strSB.Append(string.IsNullOrEmpty(strSB.ToString()) ? de.Key.ToString() : "," + de.Key.ToString());
                }
                strReturn = strSB.ToString().Trim(',');
            }

            return strReturn;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            selectIds = GetSelectedId();
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            // Hidden rather than closed, so the caller can still read SelectIds after the dialog
            // returns OK.
            this.Hide();

        }
        //声明自己的事件
        public delegate void ReturnListid();
        public event ReturnListid rl;

        private void btnCancel_Click(object sender, EventArgs e)
        {

            // Closes without touching selectIds.
            this.Close();
        }
    }
}
