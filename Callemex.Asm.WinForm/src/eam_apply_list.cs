/*
 * Lists assets in a paged grid for the asset-requisition screen, lets the user tick them, and
 * hands the ticked ids to eam_apply_edit. The constructor parses HomeForm.pageParams into
 * htParams, derives a status filter from operType, and binds the first page. GetQueryClause
 * combines that filter with any clause from the search dialog, and BindAccessGrid fetches one page
 * through PageDataBLL, both for the first bind and for pager1 page changes. Selection lives in
 * htIds, keyed by assetId, rather than in the grid, so ticks survive paging. The row-click,
 * page-select, select-all and scanner handlers add to or remove from htIds, SetCheckBoxSelected
 * repaints ticks after each bind, and ClearSelection empties it after an apply.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Callemex.UserControlPager;
using Callemex.SysLogin.WinForm;
using Callemex.Message;
using Callemex.Asm.Message;

namespace Callemex.Asm.WinForm
{
    public partial class eam_apply_list :Form
    {
        AssetBLL assetBLL = new AssetBLL();
        /// <summary>
        /// Backing values for operType, clearquery and menuId; _operType and _clearquery override
        /// htParams only when htParams already has the matching key.
        /// </summary>
        string _operType = string.Empty;
        string _clearquery = string.Empty;
        string _menuId = string.Empty;
        /// <summary>
        /// Parameters parsed from HomeForm.pageParams, e.g. "operType=2&amp;clearquery=1" gives key
        /// operType with "2" and key clearquery with "1".
        /// </summary>
        Hashtable htParams = new Hashtable();
        /// <summary>
        /// Clause returned by the search dialog; while it is non-empty it replaces strStatusClause
        /// in GetQueryClause rather than being added to it.
        /// </summary>
        string strQueryClause = string.Empty;
        string strStatusClause = string.Empty;
        /// <summary>
        /// Selected assets across all pages: the key is assetId and the value is
        /// "assetId,assetCode,dic7,dic3,quantity". This table is what ValidateIsCanOperate receives
        /// and what GetSelectedId joins.
        /// </summary>
        Hashtable htIds = new Hashtable();
        string strSelectedId = string.Empty;
        Hashtable htSelAstStatus = new Hashtable();
        /// <summary>
        /// Read by SetStatusClause, which runs only from the constructor, so a value set after
        /// construction does not change the status filter; btnApply_Click still passes _operType to
        /// eam_apply_edit.
        /// </summary>
        public string operType
        {
            set { _operType = value; } get { return _operType; }
        }
        public string  clearquery
        {
            set { _clearquery = value; } get { return _clearquery; }
        }
        public string menuId
        {
            set { _menuId = value; }
            get { return _menuId; }
        }
        /// <summary>
        /// Order matters: htParams must be filled before SetStatusClause reads operType, and both
        /// clauses must be set before BindGridView builds the query.
        /// </summary>
        public eam_apply_list()
        {
            InitializeComponent();
            // Only the designer's columns show; each binds to a result column by DataPropertyName,
            // and the handlers look cells up by column Name (assetId, isSelected and so on).
            dataGridView1.AutoGenerateColumns = false;

            try
            {
                string strParameters = HomeForm.pageParams;
                if (!string.IsNullOrEmpty(strParameters))
                {
                    htParams.Clear();
                    // Each '&'-separated pair is split on '='. A pair without '=' throws
                    // IndexOutOfRangeException and a repeated key throws ArgumentException from
                    // Hashtable.Add; both are caught below, before the grid is bound. A value that
                    // itself contains '=' keeps only the text before its first '='.
                    string[] strParamList = strParameters.Split('&');
                    foreach (string p in strParamList)
                    {
                        string[] para = p.Split('=');
                        htParams.Add(para[0], para[1]);
                    }
                }
                //设置查询子句状态查询条件
                SetStatusClause();
                //根据操作类型显示画面
                ClearQueryClause();
                //绑定数据
                BindGridView();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
           
            
        }
        /// <summary>
        /// Maps operType "1" to "8" to a status filter string with $$...$$ placeholders. Any other
        /// value, or no operType key, leaves strStatusClause empty, so no status filter applies.
        /// For example, operType "4" gives "$$status$$ IN ('001002','001001') ".
        /// </summary>
        private void SetStatusClause()
        {
            #region  判断菜单权限显示画面

            // A non-empty operType property overrides the parsed value, but only when the menu
            // parameters already contain operType.
            if (htParams.ContainsKey("operType") && !string.IsNullOrEmpty(_operType))
            {
                htParams["operType"] = operType;
            }
            if (htParams.ContainsKey("operType"))
            {
                switch (htParams["operType"].ToString())
                {
                    case "1"://登记
                        strStatusClause = "$$assetStatus$$ NOT IN ('001005')";
                        break;
                    case "2"://申领
                        strStatusClause = "$$status$$='001001' ";
                        break;
                    case "3"://验收
                        strStatusClause = "$$status$$ IN ('001002') ";
                        break;
                    case "4"://维修
                        strStatusClause = "$$status$$ IN ('001002','001001') ";
                        break;
                    case "5"://报废
                        strStatusClause = "$$status$$ IN ('001002','001003') ";
                        break;
                    case "6"://派发/借用
                        strStatusClause = "$$status$$ IN ('001001','001002','001003','001006') ";
                        break;
                    case "7"://转移
                        strStatusClause = "$$status$$ NOT IN ('001004','001005','001006') ";
                        break;
                    case "8"://变更类操作
                        strStatusClause = "$$assetStatus$$ NOT IN ('001005')";
                        break;
                }
            }
            #endregion
        }
        /// <summary>
        /// Empties the search-dialog clause when the menu passes clearquery=1; any other value
        /// leaves it as it is.
        /// </summary>
        private void ClearQueryClause()
        {
            if (htParams.ContainsKey("clearquery") && !string.IsNullOrEmpty(_clearquery))
            {
                htParams["operType"] = clearquery;
            }
            //当菜单传参数clearquery=1时，清空查询条件
            if (htParams.ContainsKey("clearquery") && htParams["clearquery"].ToString().Equals("1"))
            {
                strQueryClause = string.Empty;
            }
        }
        /// <summary>
        /// Rebinds from page 1 with 20 rows per page using the current GetQueryClause. Exceptions
        /// are shown as warnings rather than passed on, so callers such as the edit form's rl event
        /// keep running.
        /// </summary>
        private void BindGridView()
        {
            try
            {
                AssetBLL bll = new AssetBLL();
                //设置分页每页记录数
                pager1.PageCurrent = 1;
                pager1.PageSize = 20;
                pager1.Bind();
                //设置查询条件
                MsQuery msQuery = GetQueryClause();
                // The SQL built for the query is passed as the table name, so BindAccessGrid pages
                // over that result with every column selected and assetId as the key.
                string strTableName = bll.GetAssetListSQL(msQuery);
                string strFieldName = "*";
                string strPK = "assetId";
                string strCondition = "";
                BindAccessGrid(strTableName, strFieldName, strPK, strCondition);//查询所有
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// Same as the parameterless overload but with a query built by the caller; the scanner
        /// handler uses it to show only selected assets, and GetQueryClause is not consulted here.
        /// </summary>
        private void BindGridView(MsQuery msQuery)
        {
            try
            {
                AssetBLL bll = new AssetBLL();
                //设置分页每页记录数
                pager1.PageCurrent = 1;
                pager1.PageSize = 20;
                pager1.Bind();
                string strTableName = bll.GetAssetListSQL(msQuery);
                string strFieldName = "*";
                string strPK = "assetId";
                string strCondition = "";
                BindAccessGrid(strTableName, strFieldName, strPK, strCondition);//查询所有
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #region 事件处理
        /// <summary>
        /// Resets every row to the default back colour and paints the row under the pointer
        /// Aquamarine. HitTest gives RowIndex -1 over headers or empty space, which the range check
        /// skips.
        /// </summary>
        private void dataGridView1_MouseMove(object sender, MouseEventArgs e)
        {
            DataGridView.HitTestInfo hti = dataGridView1.HitTest(e.X, e.Y);
            Color cl = dataGridView1.RowsDefaultCellStyle.BackColor;
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                dataGridView1.Rows[i].DefaultCellStyle.BackColor = cl;
                if (dataGridView1.RowCount > hti.RowIndex && hti.RowIndex >= 0)
                {
                    dataGridView1.Rows[hti.RowIndex].DefaultCellStyle.BackColor = Color.Aquamarine;
                }
            }
        }
        /// <summary>
        /// 点击编号显示查看页面，点击勾选列选择资产
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks have RowIndex -1 and are ignored.
            if (e.RowIndex >= 0)
            {
                Rectangle rect = Screen.GetWorkingArea(this);
                AssetBLL assetBll = new AssetBLL();
                DataGridViewColumn dgc = dataGridView1.Columns[e.ColumnIndex];
                //定义form表单
                string status = string.Empty;
                string assetId = string.Empty;
                string assetCode = string.Empty;
                string isZhanyong = string.Empty;
                string isFrozen = string.Empty;
                string quantity = string.Empty;
                // These values, partly from hidden columns, form the htIds entry for the row.
                assetId = dataGridView1.Rows[e.RowIndex].Cells["assetId"].Value.ToString();
                assetCode = dataGridView1.Rows[e.RowIndex].Cells["assetCode"].Value.ToString();
                isZhanyong = dataGridView1.Rows[e.RowIndex].Cells["isZhanYongCode"].Value.ToString();
                isFrozen = dataGridView1.Rows[e.RowIndex].Cells["isFrozenCode"].Value.ToString();
                quantity = dataGridView1.Rows[e.RowIndex].Cells["quantity"].Value.ToString();  //数量
                
                // assetCode is the only link column, so clicking a code opens the view form sized
                // to 65% of the working area's width and 80% of its height.
                if (dgc is DataGridViewLinkColumn)
                {
                    status = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                    eam_mgtframe_view eam_mgtframe_view = null;
                    eam_mgtframe_view = new eam_mgtframe_view(assetId);
                    if (null != eam_mgtframe_view)
                    {
                        eam_mgtframe_view.Height = (int)(rect.Height * 0.8);
                        eam_mgtframe_view.Width = (int)(rect.Width * 0.65);
                        eam_mgtframe_view.ShowDialog();
                        eam_mgtframe_view.Dispose();
                    }
                }
                else if (dgc is DataGridViewCheckBoxColumn)//领用页面选择资产并加入HashTable列表供save获取
                {
                    DataGridViewCheckBoxCell cell = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewCheckBoxCell;
                    // EditedFormattedValue gives the box's state after this click, before the edit
                    // is committed, as the text "True" or "False".
                    string checkedText = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue.ToString();
                    if (checkedText.Equals("True"))
                    {
                        // The Contains checks keep repeated clicks, or an earlier page or all
                        // selection, from adding the same id twice.
                        if (!htIds.Contains(assetId))
                        {
                            htIds.Add(assetId, assetId + "," + assetCode + "," + isZhanyong + "," + isFrozen + "," + quantity);
                        }
                    }
                    else if (checkedText.Equals("False"))
                    {
                        if (htIds.Contains(assetId))
                            htIds.Remove(assetId);
                    }
                }
            }
        }
        /// <summary>
        /// Runs after the constructor's first bind, so the style is applied to a grid that is
        /// already filled.
        /// </summary>
        private void eam_mgt_list_Load(object sender, EventArgs e)
        {
            //设置datatable显示的样式
            if (dataGridView1.Rows.Count > 0)
            {
                dataGridView1.Rows[0].Selected = false;
            }
            SetControlStyle style = new SetControlStyle();
            style.SetGridViewStyle(ref dataGridView1);
            this.Activate();
            txtacccode.Focus();
            // KeyPreview lets the form's KeyDown see Enter before the scan box's KeyPress handler
            // runs.
            this.KeyPreview = true;
            this.KeyDown += new KeyEventHandler(eam_mgt_edit_KeyDown);
        }
        /// <summary>
        ///回车选中扫描枪文本框文本
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void eam_mgt_edit_KeyDown(object sender, KeyEventArgs e)
        {
            // Selecting all the text after a scan means the next scan replaces it instead of
            // appending. Text itself is unchanged, so txtacccode_KeyPress still sees the scanned
            // code.
            if (e.KeyCode == Keys.Return && this.txtacccode.Focused)//如果按下了回车
            {
                txtacccode.Select(0, txtacccode.Text.Length);
                txtacccode.Focus();
            }
        }
        private void btnQuery_Click(object sender, EventArgs e)
        {
            eam_mgtquery_search eam_mgtquery_search = null;
            // Without an operType parameter the search dialog is never opened.
            if (htParams.ContainsKey("operType"))
            {
                eam_mgtquery_search = new eam_mgtquery_search("1", htParams["operType"].ToString(), "");
                Rectangle rect = Screen.GetWorkingArea(this);
                if (null != eam_mgtquery_search)
                {
                    eam_mgtquery_search.Height = (int)(rect.Height * 0.8);
                    if (DialogResult.OK == eam_mgtquery_search.ShowDialog())
                    {
                        // The returned clause now suppresses the status filter in GetQueryClause,
                        // and the rebind starts again at page 1.
                        strQueryClause = eam_mgtquery_search.strClause;
                        BindGridView();
                    }
                    eam_mgtquery_search.Dispose();
                }
            }
        }
        private void btnRefresh_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// 资产领用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnApply_Click(object sender, EventArgs e)
        {
            // Ids come from htIds, not from the grid, so ticks made on other pages are included.
            string strIds = GetSelectedId();       //获取选中的id
            if (!string.IsNullOrEmpty(strIds))
            {
                dataGridView1.ClearSelection();

                AsmCustomizeBLL customizeBLL = new AsmCustomizeBLL();
                // The result is split on '_' and must contain at least one underscore. An empty
                // second part lets the apply go ahead; otherwise that part names the assets shown
                // in the warning.
                string result = customizeBLL.ValidateIsCanOperate(htIds);
                string[] arr = result.Split('_');
                if (string.IsNullOrEmpty(arr[1]))
                {
                    eam_apply_edit formEAM_MgtEdit = null;
                    formEAM_MgtEdit = new eam_apply_edit("", strIds, _operType);
                    // rl lets the edit form ask this list to reload; the list also reloads itself
                    // after the dialog closes.
                    formEAM_MgtEdit.rl += new eam_apply_edit.ReturnListid(this.BindGridView);  //调用父类的方法，刷新
                    if (null != formEAM_MgtEdit)
                    {
                        Rectangle rect = Screen.GetWorkingArea(this);
                        formEAM_MgtEdit.Height = (int)(rect.Height * 0.8);
                        formEAM_MgtEdit.ShowDialog();
                        formEAM_MgtEdit.Dispose();
                    }
                    BindGridView();
                }
                else
                {
                    MessageBox.Show("资产"+arr[1]+"数量不为 1，不可领用！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                // Runs whether or not validation passed, so the user must tick assets again after
                // either outcome.
                ClearSelection(); 
            }
            else
            {
                MessageBox.Show("请先勾选要领用的资产！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }


        /// <summary>
        /// 获取已选中的资产id列表
        /// </summary>
        /// <returns></returns>
        private string GetSelectedId()
        {
            // Joins the keys of htIds with commas, e.g. keys "12" and "7" give "12,7" or "7,12",
            // since Hashtable order is not defined. The result is empty when nothing is selected.
            string arr = string.Empty;
            StringBuilder strId = new StringBuilder();
            if (htIds != null && htIds.Count > 0)
            {
                foreach (DictionaryEntry de in htIds)
                {
                    strId.Append(string.IsNullOrEmpty(strId.ToString()) ? de.Key.ToString() : ","+de.Key.ToString());
                }
                arr = strId.ToString().Trim(',');
            }
            return arr;
        }
        /// <summary>
        /// 清空选定，页面还原
        /// </summary>
        private void ClearSelection()
        {
            // Setting chkAll and chkAllPage to false fires their CheckedChanged handlers only if
            // they were checked, and those handlers also clear ticks and ids. htIds.Clear()
            // afterwards covers the case where neither was checked.
            int count = dataGridView1.Rows.Count;
            DataGridViewCheckBoxCell cell = null;
            for (int i = 0; i < count; i++)
            {
                cell = dataGridView1.Rows[i].Cells["isSelected"] as DataGridViewCheckBoxCell;
                string checkedText = dataGridView1.Rows[i].Cells["isSelected"].EditedFormattedValue.ToString();
                if (checkedText.Equals("True"))
                {
                    cell.Value = "0";
                }
            }
            chkAll.Checked = false;
            chkAllPage.Checked = false;
            htIds.Clear();
        }
        /// <summary>
        /// 分页面触发事件
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        private int pager1_EventPaging(EventPagingArg e)
        {
            // Rebuilds the current query for the page pager1 asks for, and returns
            // BindAccessGrid's total row count to the pager.
            AssetBLL bll = new AssetBLL();
            MsQuery msQuery = GetQueryClause();
            string strTableName = bll.GetAssetListSQL(msQuery);
            string strFieldName = "*";
            string strPK = "assetId";
            string strCondition = "";
            return BindAccessGrid(strTableName, strFieldName, strPK, strCondition);
        }
        private MsQuery GetQueryClause()
        {
            MsQuery msQuery = new MsQuery();
            msQuery.tableName = "ASM_A1";
            msQuery.rangType = "028001";
            // A search-dialog clause replaces the status filter rather than being combined with
            // it. With strQueryClause empty and operType "2", queryText is "$$status$$='001001' ";
            // with a clause set, queryText is that clause alone.
            string statusClause=!string.IsNullOrEmpty(strQueryClause)?"":strStatusClause;
            msQuery.queryText = strQueryClause+statusClause;
            return msQuery;
        }
        /// <summary>
        /// 后台分页bind方法
        /// </summary>
        /// <param name="strTableName"></param>
        /// <param name="strQueryField"></param>
        /// <param name="strPk"></param>
        /// <param name="strQueryCondition"></param>
        /// <returns></returns>
        protected int BindAccessGrid(string strTableName, string strQueryField, string strPk, string strQueryCondition)
        {
            // Page size and index come from pager1, so callers set PageCurrent before calling.
            PageParams pParams = new PageParams();
            pParams.PageSize = pager1.PageSize;
            pParams.PageIndex = pager1.PageCurrent;
            pParams.TableName = strTableName;
            pParams.QueryFieldName = strQueryField;
            pParams.QueryCondition = strQueryCondition;
            pParams.PrimaryKey = strPk;
            PageDataBLL dataCommand = new PageDataBLL();
            DataSet ds = dataCommand.QueryDataTable(pParams);
            DataTable dtSource = ds.Tables[0];
            // Clearing DataSource first makes the grid rebind to the new page's table through
            // pager1.bindingSource.
            this.dataGridView1.DataSource = null;
            pager1.bindingSource.DataSource = dtSource;
            pager1.bindingNavigator.BindingSource = pager1.bindingSource;
            this.dataGridView1.DataSource = pager1.bindingSource;
            // Newly bound rows start unticked, so ids already in htIds are marked again here.
            SetCheckBoxSelected();//按分页绑定数据时保持check状态
            btnRefresh.PerformClick();
            // The total comes from GetTotalCount with the same parameters; pager1_EventPaging
            // hands it to the pager.
            return dataCommand.GetTotalCount(pParams);
        }
        /// <summary>
        /// 显示页已勾选的状态
        /// </summary>
        private void SetCheckBoxSelected()
        {
            // Only sets ticks; rows not in htIds keep whatever value the new binding gave them.
            // "1" matches the isSelected column's TrueValue.
            if (htIds != null && htIds.Count > 0)
            {
                int count = dataGridView1.Rows.Count;
                DataGridViewCheckBoxCell cell = null;
                for (int i = 0; i < count; i++)
                {
                    string assetId = dataGridView1.Rows[i].Cells["assetId"].Value.ToString();
                    if (htIds.Contains(assetId))
                    {
                        cell = dataGridView1.Rows[i].Cells["isSelected"] as DataGridViewCheckBoxCell;
                        cell.Value = "1";
                    }
                }
            }
        }
        /// <summary>
        /// 单页全选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkAllPage_CheckedChanged(object sender, EventArgs e)
        {
            // Acts only on the rows of the current page. Unchecking removes those rows' ids even
            // if they were ticked one by one earlier, while ids from other pages stay.
            int count = dataGridView1.Rows.Count;
            bool isCheck = chkAllPage.Checked;
            DataGridViewCheckBoxCell cell = null;
            string strId = string.Empty;
            string assetCode = string.Empty;
            string isZhanyong = string.Empty;  //是否占用
            string isFrozen = string.Empty;  //是否冻结
            string quantity = string.Empty;  //数量
            for (int i = 0; i < count; i++)
            {
                cell = dataGridView1.Rows[i].Cells["isSelected"] as DataGridViewCheckBoxCell;
                strId = dataGridView1.Rows[i].Cells["assetId"].Value.ToString();
                assetCode = dataGridView1.Rows[i].Cells["assetCode"].Value.ToString();
                isZhanyong = dataGridView1.Rows[i].Cells["isZhanYongCode"].Value.ToString();
                isFrozen = dataGridView1.Rows[i].Cells["isFrozenCode"].Value.ToString();
                quantity = dataGridView1.Rows[i].Cells["quantity"].Value.ToString();
                if (isCheck)
                {
                    cell.Value = "1";
                    if (!htIds.Contains(strId))
                    {
                        htIds.Add(strId, strId + "," + assetCode + "," + isZhanyong + "," + isFrozen + "," + quantity);
                    }
                }
                else
                {
                    cell.Value = "0";
                    if (htIds.Contains(strId))
                        htIds.Remove(strId);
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
            try
            {
                bool isCheck = chkAll.Checked;
                // Checking fetches every matching asset with GetAssetList, not just the current
                // page, and adds each one to htIds.
                if (isCheck)//勾选全选时获取全部资产id列表
                {
                    AssetBLL bll = new AssetBLL();
                    MsQuery msQuery = GetQueryClause();
                    DataSet ds = bll.GetAssetList(msQuery);
                    if (ds != null && ds.Tables.Count > 0)
                    {
                        string strId = string.Empty;
                        string assetCode = string.Empty;
                        string isZhanyong = string.Empty;
                        string isFrozen = string.Empty;
                        string quantity = string.Empty;
                        foreach (DataRow row in ds.Tables[0].Rows)
                        {
                            strId=row["assetId"].ToString();
                            assetCode = row["assetCode"].ToString();
                            isZhanyong = row["dic7"].ToString();
                            isFrozen = row["dic3"].ToString();
                            quantity = row["quantity"].ToString();
                            if (!htIds.Contains(strId))
                                htIds.Add(strId, strId+","+assetCode+","+isZhanyong+","+isFrozen+","+quantity);
                        }
                    }
                }
                else
                {
                    // Unchecking drops all ids, including single ticks, and unchecks chkAllPage,
                    // whose handler then clears the current page's ticks and ids.
                    htIds.Clear();
                    chkAllPage.Checked = false;
                }
                // The visible page is ticked or unticked to match; other pages pick up their ticks
                // from htIds when they are bound.
                int count = dataGridView1.Rows.Count;
                DataGridViewCheckBoxCell cell = null;
                for (int i = 0; i < count; i++)
                {
                    cell = dataGridView1.Rows[i].Cells["isSelected"] as DataGridViewCheckBoxCell;
                    if (isCheck)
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
        #endregion

        /// <summary>
        /// 添加扫描枪添加资产编号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtacccode_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter (char 13) ends a scan. The scanned code is matched against ASM_A1_20 within
            // the current filter, with single quotes doubled.
            if (e.KeyChar == 13)    //如果输入回车键
            {
                AssetBLL bll = new AssetBLL();
                MsQuery msQuery = GetQueryClause();
                msQuery.queryText = msQuery.queryText + " and ASM_A1_20='" + txtacccode.Text.Replace("'", "''") + "'";
                DataSet ds = bll.GetAssetList(msQuery);	//获取此资产是否存在
                
                //账存并符合领用条件的才出来
                string id = "";
                // A missing table or row raises an exception that is swallowed, leaving id empty,
                // so an unknown or filtered-out code is ignored without a message.
                try
                {
                    id = ds.Tables[0].Rows[0]["assetId"].ToString();
                }
                catch { }

                if(id!="")
                {
                string strId = ds.Tables[0].Rows[0]["assetId"].ToString();
                string assetCode = ds.Tables[0].Rows[0]["assetCode"].ToString();
                string isZhanyong = ds.Tables[0].Rows[0]["dic7"].ToString();
                string isFrozen = ds.Tables[0].Rows[0]["dic3"].ToString();
                string quantity = ds.Tables[0].Rows[0]["quantity"].ToString();

                    if (!htIds.Contains(strId))
                        htIds.Add(strId, strId + "," + assetCode + "," + isZhanyong + "," + isFrozen + "," + quantity);

                    // The list is then rebuilt to show only the assets in htIds, filtered by
                    // ASM_A1_10, starting from page 1.
                    msQuery = GetQueryClause();
                    msQuery.queryText = msQuery.queryText + " and ASM_A1_10 in (" + GetSelectedId() + ")";
                    dataGridView1.DataSource = null;
                    dataGridView1.Rows.Clear();
                    BindGridView(msQuery);      //根据已选资产修改列表数据
                    SetCheckBoxSelected();//按分页绑定数据时保持check状态
                }

            }
        }
    }
} 
