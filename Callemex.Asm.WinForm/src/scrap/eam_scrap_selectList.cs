/*
 * Shows a paged, multi-select list of assets read from ASM_A1, leaving out the ids passed to the
 * constructor. Ticked rows are kept in htIds, keyed by asset id, so a choice survives a page
 * change. After each page load, SetCheckBoxSelected ticks those rows again. The constructor binds
 * page 1, and the pager's EventPaging handler rebinds later pages through the same GetQueryClause
 * and BindAccessGrid path. Confirm writes the ticked ids to SelectIds as a comma-separated list
 * and returns OK; cancel closes the form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Callemex.Message;
using Callemex.Asm.Message;
using System.Collections;
using System.Data.SqlClient;
using Callemex.UserControlPager;

namespace Callemex.Asm.WinForm.scrap
{
    public partial class eam_scrap_selectList : Form
    {
        /// <summary>
        /// InitializeComponent has to run first because the grid and pager exist only after it.
        /// _assetIds must be set before BindGridView, since GetQueryClause reads it. With
        /// AutoGenerateColumns off, only the designer columns show, each filled through its
        /// DataPropertyName.
        /// </summary>
        public eam_scrap_selectList(string assetIds)
        {
            InitializeComponent();
            _assetIds = assetIds;
            this.dataGridView1.AutoGenerateColumns = false;
            BindGridView();
        }
        private string _assetIds;
        /// <summary>
        /// Stays empty until confirm is pressed, and is empty after confirm if nothing was ticked.
        /// </summary>
        public string SelectIds
        {
            get { return selectIds; }
            set { selectIds = value; }
        }

        //定义 
        public delegate void ReturnListid();
        //声明 
        public event ReturnListid rl;

        private string strQueryClause = string.Empty;
        private string strStatusClause = string.Empty;
        /// <summary>
        /// Each value has the form "id,code,occupied code,frozen code,quantity". GetSelectedId
        /// reads only the keys.
        /// </summary>
        Hashtable htIds = new Hashtable();//选中的资产
        string selectIds = string.Empty;

        /// <summary>
        /// Clears the first row's default highlight before applying the shared grid style.
        /// </summary>
        private void eam_scrap_selectList_Load(object sender, EventArgs e)
        {
            if (dataGridView1.Rows.Count > 0)
                dataGridView1.Rows[0].Selected = false;
            SetControlStyle style = new SetControlStyle();
            style.SetGridViewStyle(ref dataGridView1);//调整表格样式
        }

        //编号列查看卡片信息或选中、取消选择
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // A header click arrives with RowIndex -1 and is ignored.
            if (e.RowIndex < 0) return;
            Rectangle rect = new Rectangle();
            rect = System.Windows.Forms.Screen.GetWorkingArea(this);
            AssetBLL oBLL = new AssetBLL();
            DataGridViewColumn column = dataGridView1.Columns[e.ColumnIndex];
            string assetCode = string.Empty;
            string assetId = string.Empty;
            string linkText = string.Empty;
            string isZhanyong = string.Empty;
            string isFrozen = string.Empty;
            string quantity = string.Empty;
            assetId = dataGridView1.Rows[e.RowIndex].Cells["assetId"].Value.ToString();
            assetCode = dataGridView1.Rows[e.RowIndex].Cells["assetCode"].Value.ToString();
            isZhanyong = dataGridView1.Rows[e.RowIndex].Cells["isZhanYongCode"].Value.ToString();
            isFrozen = dataGridView1.Rows[e.RowIndex].Cells["isFrozenCode"].Value.ToString();
            quantity = dataGridView1.Rows[e.RowIndex].Cells["quantity"].Value.ToString();
            #region  如果是超链接列则显示卡片窗体
            // assetCode is the only link column, so clicking a code opens the asset card. The card
            // is sized from the screen's working area: for 1920x1040 it gets width 1248 and height
            // 832.
            if (column is DataGridViewLinkColumn)
            {
                linkText = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                eam_mgtframe_view eam_asset_view = null;

                eam_asset_view = new eam_mgtframe_view(assetId);
                if (null == eam_asset_view) return;
                eam_asset_view.Height = (int)(rect.Height * 0.8);
                eam_asset_view.Width = (int)(rect.Width * 0.65);
                eam_asset_view.ShowDialog();
                eam_asset_view.Dispose();
            }
            #endregion
            else if (column is DataGridViewCheckBoxColumn)//选中、取消选择
            {
                DataGridViewCheckBoxCell checkCell = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewCheckBoxCell;
                // The click arrives before the checkbox commits its value, so EditedFormattedValue
                // is read to get the new tick state, as "True" or "False". The Contains checks
                // stop Hashtable.Add from throwing on a duplicate key and skip removing an id that
                // was never added.
                string cellVal = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue.ToString();
                if (cellVal.Equals("True")&&!htIds.Contains(assetId))
                {
                    htIds.Add(assetId, assetId + "," + assetCode + "," + isZhanyong + "," + isFrozen + "," + quantity);
                }
                else if (cellVal.Equals("False") && htIds.Contains(assetId))
                {
                    htIds.Remove(assetId);
                }
            }
        }

        /// <summary>
        /// 清空所有已选项
        /// </summary>
        private void ClearSelection()
        {
            // Puts every ticked row back to "0", the column's FalseValue, and forgets every stored
            // selection, including ids ticked on other pages.
            int count = dataGridView1.Rows.Count;
            DataGridViewCheckBoxCell checkcell = null;

            for (int i = 0; i < count; i++)
            {
                checkcell = dataGridView1.Rows[i].Cells["isSelected"] as DataGridViewCheckBoxCell;
                string cellVal = dataGridView1.Rows[i].Cells["isSelected"].EditedFormattedValue.ToString();
                if (cellVal.Equals("True"))
                    checkcell.Value = "0";
            }
            htIds.Clear();
        }

        /// <summary>
        /// 数据绑定
        /// </summary>
        private void BindGridView()
        {
            // Errors are shown to the user in a warning box instead of escaping the constructor
            // that calls this method.
            try
            {
                AssetBLL oBLL = new AssetBLL();
                MsQuery mq = GetQueryClause();
                // The pager is reset to page 1 with 20 rows before the first query, so
                // BindAccessGrid fetches the first page.
                pager1.PageCurrent = 1;
                pager1.PageSize = 20;
                pager1.Bind();
                MsQuery query = this.GetQueryClause();
                string strSQL = oBLL.GetAssetListSQL(query);
                string strQueryField = "*";
                string strPk = "assetId";
                string strQueryCondition = "";
                this.BindAccessGrid(strSQL, strQueryField, strPk, strQueryCondition);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }

        private MsQuery GetQueryClause()
        {
            MsQuery query = new MsQuery();
            // An empty result, whether _assetIds is empty or only commas, takes the branch without
            // the not-in filter.
            string idList = string.IsNullOrEmpty(_assetIds) ? string.Empty : ToSqlInList(_assetIds);
            if (idList != "")//不调出已选中资产
            {
                // Both branches keep the same ASM_A1_120 and ASM_A1_90 filters; only the exclusion
                // of the given ids differs.
                query.queryText = " ASM_A1_10 not in (" + idList + ") and ASM_A1_120 IN ('001001','001002','001006') and ASM_A1_120 is not null and ASM_A1_90=1 ";
            }
            else
            {
                query.queryText = " ASM_A1_120 IN ('001001','001002','001006') and ASM_A1_120 is not null and ASM_A1_90=1 ";
            }
            query.tableName = "ASM_A1";
            query.rangType = "028001";
            return query;
        }

        /// <summary>
        /// 将逗号分隔的编号转换为 SQL 字符串字面量列表
        /// </summary>
        private static string ToSqlInList(string ids)
        {
            // Example: "12, '34',,5'6" becomes "'12','34','5''6'". Blanks and outer quotes are
            // stripped, empty items are dropped, and inner quotes are doubled to keep them inside
            // the literal.
            List<string> items = new List<string>();
            foreach (string id in ids.Split(','))
            {
                string value = id.Trim().Trim('\'');
                if (value.Length > 0)
                    items.Add("'" + value.Replace("'", "''") + "'");
            }
            return string.Join(",", items.ToArray());
        }

        protected int BindAccessGrid(string strTableName, string strQueryField, string strPk,
            string strQueryCondition)
        {
            // The first argument is the SQL text from GetAssetListSQL, passed on as the table
            // name. Page size and index come from the pager. The total row count is returned to
            // the caller, which for the paging handler is the pager.
            PageParams pageParams = new PageParams();
            pageParams.PageSize = pager1.PageSize;
            pageParams.PageIndex = pager1.PageCurrent;
            pageParams.TableName = strTableName;
            pageParams.QueryFieldName = strQueryField;
            pageParams.QueryCondition = strQueryCondition;
            pageParams.PrimaryKey = strPk;
            PageDataBLL pageDataBll = new PageDataBLL();
            DataSet ds = pageDataBll.QueryDataTable(pageParams);
            DataTable table = ds.Tables[0];
            dataGridView1.DataSource = null;
            pager1.bindingSource.DataSource = table;
            pager1.bindingNavigator.BindingSource = pager1.bindingSource;
            dataGridView1.DataSource = pager1.bindingSource;
            // Has to run after the grid is bound, because it reads the rows just loaded.
            SetCheckBoxSelected();
            return pageDataBll.GetTotalCount(pageParams);
        }

        /// <summary>
        /// 选中的项状态设置
        /// </summary>
        private void SetCheckBoxSelected()
        {
            // Sets "1", the column's TrueValue, on each loaded row whose id is in htIds. Pages
            // without any stored ids are left untouched.
            if (htIds != null && htIds.Count > 0)
            {
                int count = dataGridView1.Rows.Count;
                DataGridViewCheckBoxCell checkcell = null;
                for (int i = 0; i < count; i++)
                {
                    string assetId = dataGridView1.Rows[i].Cells["assetId"].Value.ToString();
                    if (htIds.Contains(assetId))
                    {
                        checkcell = dataGridView1.Rows[i].Cells["isSelected"] as DataGridViewCheckBoxCell;
                        checkcell.Value = "1";
                    }
                }
            }
        }

        /// <summary>
        /// 分页
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        int pager1_EventPaging(EventPagingArg e)
        {
            // Unlike BindGridView, this leaves PageCurrent unchanged, so the page the pager moved
            // to is the one fetched.
            AssetBLL oBLL = new AssetBLL();
            MsQuery query = this.GetQueryClause();
            string strSQL = oBLL.GetAssetListSQL(query);
            string strQueryField = "*";
            string strPk = "assetId";
            string strQueryCondition = "";
            return this.BindAccessGrid(strSQL, strQueryField, strPk, strQueryCondition);
        }

        /// <summary>
        /// 返回选中的项
        /// </summary>
        /// <returns></returns>
        private string GetSelectedId()
        {
            // Hashtable order is unspecified, so keys 7 and 9 may come out as "7,9" or "9,7". With
            // no selection the result is an empty string.
            string sSelectedIds = string.Empty;
            StringBuilder sbSelected = new StringBuilder();
            if (htIds != null && htIds.Count > 0)
            {
                foreach (DictionaryEntry de in htIds)
                {
                    sbSelected.Append(string.IsNullOrEmpty(sbSelected.ToString()) ? de.Key.ToString() : "," + de.Key.ToString());
                }
                sSelectedIds = sbSelected.ToString().Trim(',');
            }
            return sSelectedIds;
        }

        //确认
        private void button1_Click(object sender, EventArgs e)
        {
            // Setting DialogResult to OK lets a ShowDialog caller see OK and then read SelectIds.
            selectIds = GetSelectedId();
            DialogResult = DialogResult.OK;
            this.Hide();
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closing a modal form without setting DialogResult gives the caller Cancel, and
            // SelectIds stays unchanged.
            this.Close();
        }
    }
}
