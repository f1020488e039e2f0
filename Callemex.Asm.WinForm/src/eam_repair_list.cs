/*
 * Lists assets for repair registration in a paged grid and tracks which assets the user has
 * ticked, across pages, in a hashtable keyed by asset id. The constructor parses the page
 * parameters, derives a status filter from the operation type and binds the first page. Paging,
 * querying and scanning all rebuild the filter through GetQueryClause and reload rows through
 * BindAccessGrid, which re-ticks rows whose ids are still in the selection table. The repair
 * button sends the selection to a validation call and opens the repair editor only for a single
 * valid asset, then clears every selection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Callemex.SysDictionary.WinForm;
using Callemex.Message;
using Callemex.Asm.Message;
using Callemex.Asm;
using Callemex.UserControlPager;
using Callemex.Common;
using Callemex.SysLogin;
using Callemex.SysLogin.WinForm;

namespace Callemex.Asm.WinForm
{
    public partial class eam_repair_list : Form
    {
        /// <summary>
        /// Form-level business object; several methods create their own local AssetBLL instead of
        /// using this one.
        /// </summary>
        AssetBLL assetBLL = new AssetBLL();
        private string _operType = string.Empty;
        private string _clearquery = string.Empty;
        private string _menuId = string.Empty;
        /// <summary>
        /// Key/value pairs parsed from HomeForm.pageParams; the "operType" and "clearquery" keys
        /// drive the status filter and query reset.
        /// </summary>
        Hashtable htParams = new Hashtable();
        /// <summary>
        /// User-built filter from the search dialog; when non-empty it replaces the status filter
        /// entirely in GetQueryClause.
        /// </summary>
        string strQueryClause = string.Empty;   // 查询条件
        string strStatusClause = string.Empty;  // 资产状态查询条件
        /// <summary>
        /// Selected assets across all pages: key is the asset id, value is
        /// "id,code,dic7,dic3,quantity" joined by commas, for example "12,A001,0,0,1". Checkbox
        /// clicks, both select-all boxes and the scanner all write this same shape.
        /// </summary>
        Hashtable htIds = new Hashtable();
        public eam_repair_list()
        {
            InitializeComponent();

            // Columns are declared in the designer with DataPropertyName, so auto-generation is
            // turned off to avoid duplicate columns on binding.
            dataGridView1.AutoGenerateColumns = false;
            try
            {
                // 获取页面传值
                if (!string.IsNullOrEmpty(HomeForm.pageParams))
                {
                    htParams.Clear();
                    // Parameters come as "a=1&b=2"; each pair is split on '=' and added. A
                    // repeated key makes Hashtable.Add throw and a pair without '=' makes
                    // arrParams[1] throw, both landing in the catch below, so the grid is then
                    // never bound.
                    string[] arr = HomeForm.pageParams.Split('&');
                    foreach (string str in arr)
                    {
                        string[] arrParams = str.Split('=');
                        htParams.Add(arrParams[0], arrParams[1]);
                    }
                }
                // 获取查询条件
                SetStatusClause();
                // 查询条件置空标识
                ClearQueryClause();
                BindGridView();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Operation type that SetStatusClause writes into htParams["operType"] when both are
        /// present and this value is non-empty at the time it runs.
        /// </summary>
        public string operType
        {
            get { return _operType; }
            set { _operType = value; }
        }
        public string clearquery
        {
            get { return _clearquery; }
            set { _clearquery = value; }
        }
        public string menuId
        {
            get { return _menuId; }
            set { _menuId = value; }
        }

        private void eam_repair_list_Load(object sender, EventArgs e)
        {
            if (dataGridView1.Rows.Count > 0)
            {
                // Binding selects the first row by default; it is deselected so no row looks
                // chosen before the user acts.
                dataGridView1.Rows[0].Selected = false;
            }
            SetControlStyle setStyle = new SetControlStyle();
            setStyle.SetGridViewStyle(ref dataGridView1);

            txtacccode.Focus();
            // KeyPreview lets the form see Enter before the focused text box, so the handler below
            // can run for scanner input.
            this.KeyPreview = true;
            this.KeyDown += new KeyEventHandler(eam_mgt_edit_KeyDown);
        }

        private void eam_mgt_edit_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if (txtacccode.Focused)
                {
                    // After a scan ends with Enter, selecting all text lets the next scan
                    // overwrite the previous code instead of appending to it.
                    txtacccode.SelectAll();
                    txtacccode.Focus();
                }
            }
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            eam_mgtquery_search frmSearch = null;
            // Without an "operType" page parameter the search dialog is never opened and the click
            // does nothing.
            if (htParams.ContainsKey("operType"))
            {
                frmSearch = new eam_mgtquery_search("1", htParams["operType"].ToString(), "");               
                Rectangle r = new Rectangle();
                r = Screen.GetWorkingArea(this);

                if (null == frmSearch) return;
                frmSearch.Height = Convert.ToInt32(r.Height * 0.8);
                if (DialogResult.OK == frmSearch.ShowDialog())
                {
                    // The dialog's clause replaces strQueryClause, which from then on suppresses
                    // the status filter in GetQueryClause.
                    strQueryClause = frmSearch.strClause;
                    BindGridView();
                }
                frmSearch.Dispose();
            }            
        }

        private void btnRepair_Click(object sender, EventArgs e)
        {
            // The ids come from htIds, not from the grid's highlighted rows, so ticks made on
            // other pages count too.
            string stringId = GetSelectedId();
            if (!string.IsNullOrEmpty(stringId))
            {
                
                // Exactly one id is allowed: "12" splits into one part, while "12,15" splits into
                // two and shows the one-asset warning.
                if (stringId.Split(',').Length == 1)
                {
                    dataGridView1.ClearSelection();
                    //先判断勾选的资产是否能操作
                    AsmCustomizeBLL customizeBLL = new AsmCustomizeBLL();
                    // The returned message is split on '_': a non-empty first part names occupied
                    // or frozen assets, a non-empty second part names assets whose quantity is not
                    // 1; both empty means the repair can go ahead.
                    string message = customizeBLL.ValidateIsCanOperate(htIds);
                    string[] msgParts = message.Split('_');
                    if (string.IsNullOrEmpty(msgParts[0]))
                    {
                        if (string.IsNullOrEmpty(msgParts[1]))
                        {
                            eam_repair_edit frmEdit = null;
                            frmEdit = new eam_repair_edit("", stringId, _operType);
                            // The editor can call back into BindGridView through its rl delegate
                            // so the list refreshes after it saves.
                            frmEdit.rl += new eam_repair_edit.ReturnListid(BindGridView);
                            if (null != frmEdit)
                            {
                                Rectangle r = new Rectangle();
                                r = Screen.GetWorkingArea(this);
                                frmEdit.Height = Convert.ToInt32(r.Height * 0.8);
                                frmEdit.ShowDialog();
                                frmEdit.Dispose();
                            }
                            // Rebinds after the editor closes so the repaired asset's new status
                            // is reflected in the list.
                            BindGridView();
                        }
                        else
                        {
                            MessageBox.Show("资产" + msgParts[1] + "数量不为 1，不可维修！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    else
                    {
                        MessageBox.Show("资产" + msgParts[0] + "被占用或冻结，不可维修！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else
                {
                    MessageBox.Show("一次只能勾选一条资产！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                // Runs on every path once something was selected, including rejections, so the
                // user must tick again after any attempt.
                ClearSelection();
            }
            else
            {
                MessageBox.Show("请先勾选要维修的资产！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks carry RowIndex -1 and have no data row to read.
            if (e.RowIndex < 0) return;
            Rectangle screen = new Rectangle();
            screen = Screen.GetWorkingArea(this);
            AssetBLL assetBLL = new AssetBLL();
            DataGridViewColumn dgvColumn = this.dataGridView1.Columns[e.ColumnIndex];

            string newValue = string.Empty;
            string assetId = string.Empty;
            string assetCode = string.Empty;
            string isZhanyong = string.Empty;
            string isFrozen = string.Empty;
            string quantity = string.Empty;

            // Every value is read before the column type is checked, so an empty cell in any of
            // these five columns throws here for any clicked column.
            assetId = dataGridView1.Rows[e.RowIndex].Cells["assetId"].Value.ToString();
            assetCode = dataGridView1.Rows[e.RowIndex].Cells["assetCode"].Value.ToString();
            isZhanyong = dataGridView1.Rows[e.RowIndex].Cells["isZhanYongCode"].Value.ToString();
            isFrozen = dataGridView1.Rows[e.RowIndex].Cells["isFrozenCode"].Value.ToString();
            quantity = dataGridView1.Rows[e.RowIndex].Cells["quantity"].Value.ToString();

            // Only the asset code column is a link column; clicking it opens the asset view dialog
            // sized to 80% of the working area's height and 65% of its width.
            if (dgvColumn is DataGridViewLinkColumn)
            {
                newValue = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                eam_mgtframe_view assetView = null;
                assetView = new eam_mgtframe_view(assetId);

                if (null == assetView) return;
                assetView.Height = Convert.ToInt32(screen.Height * 0.8);
                assetView.Width = Convert.ToInt32(screen.Width * 0.65);
                assetView.ShowDialog();
                assetView.Dispose();
            }
            else if (dgvColumn is DataGridViewCheckBoxColumn)
            {
                DataGridViewCheckBoxCell cell = this.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewCheckBoxCell;
                // EditedFormattedValue is used because at content-click time the new check state
                // is not yet committed to Value; it formats as "True" or "False".
                string strValue = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue.ToString();
                if (strValue.Equals("True"))
                {
                    //存入Hashtable中
                    if (!htIds.Contains(assetId))
                    {
                        // Same five-field shape as the other writers of htIds; the Contains check
                        // keeps a second tick from throwing a duplicate-key error.
                        htIds.Add(assetId, assetId + "," + assetCode + "," + isZhanyong + "," + isFrozen + "," + quantity);
                    }
                }
                else if (strValue.Equals("False"))
                {
                    if (htIds.Contains(assetId))
                    {
                        htIds.Remove(assetId);
                    }
                }
            }
        }

        private void dataGridView1_MouseMove(object sender, MouseEventArgs e)
        {
        }

        #region 页面列表
        /// <summary>
        /// 设置资产状态
        /// </summary>
        private void SetStatusClause()
        {
            // An operType set on the form overrides the parsed page parameter, but only if the
            // parameter key already exists.
            if (htParams.ContainsKey("operType") && !string.IsNullOrEmpty(_operType))
            {
                htParams["operType"] = this.operType;
            }
            if (htParams.ContainsKey("operType"))
            {
                // Maps the operation type to a status filter; any value outside "1" to "8" leaves
                // strStatusClause as it was, empty by default, so no status filter applies.
                switch (htParams["operType"].ToString())
                {
                    case "1": //资产查看                        
                        strStatusClause = "$$assetStatus$$ NOT IN ('001005')";
                        break;
                    case "2":  //维修单                        
                        strStatusClause = "$$status$$='001001' ";
                        break;
                    case "3":  //调拨单                        
                        strStatusClause = "$$status$$ IN ('001002') ";
                        break;
                    case "4":  //减少单                        
                        strStatusClause = "$$status$$ IN ('001002','001001') ";
                        break;
                    case "5":  //报废单                        
                        strStatusClause = "$$status$$ IN ('001002','001003') ";
                        break;
                    case "6":  //资产冻结                        
                        strStatusClause = "$$status$$ IN ('001001','001002','001003','001006') ";
                        break;
                    case "7":  //固定资产卡片台账                        
                        strStatusClause = "$$status$$ NOT IN ('001004','001005','001006') ";
                        break;
                    case "8":  //无形资产卡片台账                        
                        strStatusClause = "$$assetStatus$$ NOT IN ('001005')";
                        break;
                }
            }
        }
        /// <summary>
        /// 查询条件置空标识
        /// </summary>
        private void ClearQueryClause()
        {
            if (htParams.ContainsKey("clearquery") && !string.IsNullOrEmpty(_clearquery))
            {
                htParams["operType"] = this.clearquery;
            }
            // A "clearquery" value of "1" discards any earlier user filter so the list starts from
            // the status filter alone.
            if (htParams.ContainsKey("clearquery") && htParams["clearquery"].ToString().Equals("1"))
            {
                strQueryClause = string.Empty;
            }            
        }
        /// <summary>
        /// 资产列表
        /// </summary>
        private void BindGridView()
        {
            try
            {
                AssetBLL assetBLL = new AssetBLL();

                MsQuery msQuery = GetQueryClause();
                // Each rebind restarts at page 1 with 20 rows per page, whatever page the user was
                // on.
                pager1.PageCurrent = 1;
                pager1.PageSize = 20;
                pager1.Bind();
                MsQuery queryMsg = GetQueryClause();
                // The SQL built from the current filter is passed as the "table name" to the pager
                // query, so paging wraps this statement.
                string strsql = assetBLL.GetAssetListSQL(queryMsg);
                string strQueryField = "*";
                string strPk = "assetId";
                string strQueryCondition = "";
                BindAccessGrid(strsql, strQueryField, strPk, strQueryCondition);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 获取资产id,以逗号分隔
        /// </summary>
        /// <returns></returns>
        private string GetSelectedId()
        {
            // Hashtable enumeration order is not insertion order, so the joined ids may come out
            // in any order.
            string strIds = string.Empty;
            StringBuilder assetIds = new StringBuilder(); ;
            if (htIds != null && htIds.Count > 0)
            {
                foreach (DictionaryEntry de in htIds)
                {
                    // A comma is prepended to every key but the first, so {"12","15"} yields
                    // "12,15"; an empty table returns an empty string.
                    assetIds.Append(string.IsNullOrEmpty(assetIds.ToString()) ? de.Key.ToString() : "," + de.Key.ToString());
                }
                strIds = assetIds.ToString().Trim(',');
            }
            return strIds;
        }
        /// <summary>
        /// 清除所有的选中项
        /// </summary>
        private void ClearSelection()
        {
            int count = dataGridView1.Rows.Count;
            DataGridViewCheckBoxCell cell = null;
            for (int i = 0; i < count; i++)
            {
                cell = this.dataGridView1.Rows[i].Cells["isSelected"] as DataGridViewCheckBoxCell;
                string strValue = dataGridView1.Rows[i].Cells["isSelected"].EditedFormattedValue.ToString();
                // Only ticked cells are reset; "0" is the column's FalseValue.
                if (strValue.Equals("True"))
                {
                    cell.Value = "0";
                }
            }
            // Setting these from true to false raises their CheckedChanged handlers, which also
            // prune htIds; the Clear below then empties it in full either way.
            chkAll.Checked = false;
            chkAllPage.Checked = false;
            htIds.Clear();
        }
        #endregion

        /// <summary>
        /// Affects only rows on the current page; ticks on other pages stay in htIds untouched.
        /// </summary>
        private void chkAllPage_CheckedChanged(object sender, EventArgs e)
        {
            //全选当前显示的资产
            int count = dataGridView1.Rows.Count;
            bool bCheck = chkAllPage.Checked;
            DataGridViewCheckBoxCell cell = null;
            string assetId = string.Empty;
            string assetCode = string.Empty;
            string isZhanyong = string.Empty;
            string isFrozen = string.Empty;
            string quantity = string.Empty;
            for (int i = 0; i < count; i++)
            {
                cell = this.dataGridView1.Rows[i].Cells["isSelected"] as DataGridViewCheckBoxCell;
                assetId = dataGridView1.Rows[i].Cells["assetId"].Value.ToString();
                assetCode = dataGridView1.Rows[i].Cells["assetCode"].Value.ToString();
                isZhanyong = dataGridView1.Rows[i].Cells["isZhanYongCode"].Value.ToString();
                isFrozen = dataGridView1.Rows[i].Cells["isFrozenCode"].Value.ToString();
                quantity = dataGridView1.Rows[i].Cells["quantity"].Value.ToString();
                if (bCheck)
                {
                    // "1" and "0" are the checkbox column's TrueValue and FalseValue, so the cell
                    // renders as checked or cleared.
                    cell.Value = "1";
                    if (!htIds.Contains(assetId))
                    {
                        htIds.Add(assetId, assetId + "," + assetCode + "," + isZhanyong + "," + isFrozen + "," + quantity);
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

        private void chkAll_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                bool bCheck = chkAll.Checked;
                if (bCheck)
                {
                    AssetBLL assetBLL = new AssetBLL();
                    MsQuery msQuery = GetQueryClause();
                    // Loads every asset matching the current filter, not just the current page, so
                    // the selection covers all pages.
                    DataSet ds = assetBLL.GetAssetList(msQuery);
                    if (ds != null && ds.Tables.Count > 0)
                    {
                        string assetId = string.Empty;
                        string assetCode = string.Empty;
                        string isZhanyong = string.Empty;
                        string isFrozen = string.Empty;
                        string quantity = string.Empty;
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            assetId = dr["assetId"].ToString();
                            assetCode = dr["assetCode"].ToString();
                            isZhanyong = dr["dic7"].ToString();
                            isFrozen = dr["dic3"].ToString();
                            quantity = dr["quantity"].ToString();
                            if (!htIds.Contains(assetId))
                            {
                                // Reads the raw dic7 and dic3 fields, which match the hidden code
                                // columns used when ticking rows one by one.
                                htIds.Add(assetId, assetId + "," + assetCode + "," + isZhanyong + "," + isFrozen + "," + quantity);
                            }
                        }
                    }
                }
                else
                {
                    // Unticking "select all" drops every selection, including ones made by hand
                    // before it was ticked.
                    htIds.Clear();
                    // Unchecks the page box too; if it was checked its handler fires and removes
                    // the page's ids, already gone here.
                    chkAllPage.Checked = false;
                }

                // Only rows currently shown are ticked; other pages pick up the state from htIds
                // through SetCheckBoxSelected when they are bound.
                int count = dataGridView1.Rows.Count;
                DataGridViewCheckBoxCell cell = null;
                for (int i = 0; i < count; i++)
                {
                    cell = this.dataGridView1.Rows[i].Cells["isSelected"] as DataGridViewCheckBoxCell;
                    if (bCheck)
                    {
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
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
        }

        // 设置CheckBox是已经选中
        private void SetCheckBoxSelected()
        {
            //遍历列表当前页，把选中的id的CheckBox状态置为选中
            if (htIds != null && htIds.Count > 0)
            {
                int count = dataGridView1.Rows.Count;
                DataGridViewCheckBoxCell cell = null;
                for (int i = 0; i < count; i++)
                {
                    // A null assetId cell would throw on ToString here.
                    string assetId = dataGridView1.Rows[i].Cells["assetId"].Value.ToString();
                    if (htIds.Contains(assetId))
                    {
                        cell = this.dataGridView1.Rows[i].Cells["isSelected"] as DataGridViewCheckBoxCell;
                        cell.Value = "1";
                    }
                }
            }
        }

        #region 页面列表使用DataTable
        /// <summary>
        /// 获取查询条件
        /// </summary>
        /// <returns></returns>
        private MsQuery GetQueryClause()
        {
            MsQuery query = new MsQuery();
            // Data always comes from the ASM_A1 table.
            query.tableName = "ASM_A1";
            query.rangType = "028001"; //范围类别 拼写固定为028001 未开发数据范围控制
            // User filter and status filter are exclusive: with strQueryClause empty and operType
            // "2" the text is "$$status$$='001001' "; with a user clause, only that clause is
            // used.
            string strStatus = string.IsNullOrEmpty(strQueryClause) ? strStatusClause : "";
            query.queryText = strQueryClause + strStatus;

            return query;
        }

        protected int BindAccessGrid(string strTableName, string strQueryField, string strPk, string strQueryCondition)
        {
            // Page size and index come from the pager, so the caller must set pager1 before
            // calling.
            PageParams pps = new PageParams();
            pps.PageSize = pager1.PageSize;
            pps.PageIndex = pager1.PageCurrent;
            pps.TableName = strTableName;
            pps.QueryFieldName = strQueryField;
            pps.QueryCondition = strQueryCondition;
            pps.PrimaryKey = strPk;
            PageDataBLL pageBll = new PageDataBLL();
            DataSet result = pageBll.QueryDataTable(pps);
            DataTable data = result.Tables[0];
            // Clearing the DataSource first makes the grid drop old rows before the pager's
            // binding source is pointed at the new table.
            dataGridView1.DataSource = null;
            pager1.bindingSource.DataSource = data;
            pager1.bindingNavigator.BindingSource = pager1.bindingSource;
            dataGridView1.DataSource = pager1.bindingSource;
            //设置已选中记录的CheckBox状态  
            SetCheckBoxSelected();
            btnRefresh.PerformClick();
            // The total row count is returned so the pager can work out its page count.
            return pageBll.GetTotalCount(pps);
        }

        // 分页控件代理
        private int pager1_EventPaging(EventPagingArg e)
        {
            AssetBLL assetBLL = new AssetBLL();
            MsQuery queryMsg = GetQueryClause();
            string strsql = assetBLL.GetAssetListSQL(queryMsg);
            string strQueryField = "*";
            string strPk = "assetId";
            string strQueryCondition = "";
            return BindAccessGrid(strsql, strQueryField, strPk, strQueryCondition);
        }

        /// <summary>
        /// 查询调用列表
        /// </summary>
        /// <param name="msQuery"></param>
        private void BindGridView(MsQuery msQuery)
        {
            try
            {
                AssetBLL assetBLL = new AssetBLL();

                pager1.PageCurrent = 1;
                pager1.PageSize = 20;
                pager1.Bind();
                string strsql = assetBLL.GetAssetListSQL(msQuery);
                string strQueryField = "*";
                string strPk = "assetId";
                string strQueryCondition = "";
                BindAccessGrid(strsql, strQueryField, strPk, strQueryCondition);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion

        private void txtacccode_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Scanners typically end input with Enter, which arrives here as a carriage return.
            if (e.KeyChar == '\r')
            {
                AssetBLL assetBLL = new AssetBLL();
                MsQuery queryMsg = GetQueryClause();
                // Single quotes are doubled so a code containing ' stays inside the SQL string
                // literal.
                queryMsg.queryText += " and ASM_A1_20='" + txtacccode.Text.Replace("'", "''") + "'";
                DataSet ds = assetBLL.GetAssetList(queryMsg);

                //查询出要新添加的资产ID
                string assetId = "";
                try
                {
                    // A missing row or a null DataSet throws here; the empty catch leaves assetId
                    // as "" so an unknown code simply does nothing.
                    assetId = ds.Tables[0].Rows[0]["assetId"].ToString();
                }
                catch { }

                if (assetId != "")
                {
                    if (ds != null && ds.Tables.Count > 0)
                    {
                        string resourceid = ds.Tables[0].Rows[0]["assetId"].ToString();
                        string assetCode = ds.Tables[0].Rows[0]["assetCode"].ToString();
                        string isZhanyong = ds.Tables[0].Rows[0]["dic7"].ToString();
                        string isFrozen = ds.Tables[0].Rows[0]["dic3"].ToString();
                        string quantity = ds.Tables[0].Rows[0]["quantity"].ToString();

                        if (!htIds.Contains(resourceid))
                        {
                            // As with the other entries, the occupied field here is filled from
                            // dic7.
                            htIds.Add(resourceid, resourceid + "," + assetCode + "," + isZhanyong + "," + isFrozen + "," + quantity);
                        }
                    }
                    queryMsg = GetQueryClause();
                    // Narrows the list to all scanned or ticked ids, so each scan adds one asset
                    // to the visible list; the ids go in unquoted.
                    queryMsg.queryText += " and ASM_A1_10 in (" + GetSelectedId() + ")";
                    //显示在列表
                    dataGridView1.DataSource = null;
                    // The DataSource is cleared first because Rows.Clear is not allowed on a bound
                    // grid.
                    dataGridView1.Rows.Clear();
                    BindGridView(queryMsg);
                    // Re-ticks the rows after the rebind, so every scanned asset shows as
                    // selected.
                    SetCheckBoxSelected();
                }
            }
        }
    }
}
