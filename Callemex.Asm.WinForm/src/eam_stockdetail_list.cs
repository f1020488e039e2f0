/*
 * Lists the assets of one stock-taking batch in a paged grid and lets the user tick assets, across
 * pages, for manual stock-taking, transfer, disposal, Excel export or deletion. Every ticked asset
 * is kept in htIds as a comma-joined record of seven fields. Each action button reads those
 * records, splits them by stock-type code into allowed ids and refused codes, calls StockBLL or
 * opens a child form, then clears the selection. Grid loading always runs through BindAccessGrid,
 * which pages through pager1, re-ticks rows found in htIds and refreshes the totals. A barcode
 * scanner typing into txtacccode narrows the grid to the scanned asset and ticks it.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Callemex.Interface;
using Callemex.Message;
using Callemex.UserControlPager;
using Callemex.Asm.Message;
namespace Callemex.Asm.WinForm
{
    public class eam_stockdetail_list : Form
    {
        /// <summary>
        /// Either "1" or "2", set by the business constructor; "1" hides the manual stock-taking
        /// button, "2" hides transfer and disposal and switches the delete rule to GetSelectedTJId.
        /// </summary>
        private string _operType;
        /// <summary>
        /// Pasted as-is, unquoted, after "=" in every filter string this form builds.
        /// </summary>
        private string _batchId;
        /// <summary>
        /// Selected assets keyed by asset id; each value is
        /// "id,assetCode,stockType,stockStatusDesc,isScrap,isMove,assetStatus", and the helpers
        /// below read these fields by position 0 to 6. Entries survive paging because only explicit
        /// clears remove them. Hashtable enumeration order is unspecified, so id and code lists
        /// built from it do not follow tick order.
        /// </summary>
        private Hashtable htIds = new Hashtable();
        /// <summary>
        ///默认构造函数
        /// </summary>
        public eam_stockdetail_list()
        {
            // Only builds the designer controls; no batch is loaded, and _operType and _batchId
            // stay null.
            InitializeComponent();
        }
        /// <summary>
        /// 业务重载构造函数
        /// </summary>
        /// <param name="operType">操作类型（1-业务，2-调试）</param>
        /// <param name="batchId">资产盘点批次id</param>
        public eam_stockdetail_list(string operType, string batchId)
        {
            InitializeComponent();
            // Off so the grid shows only the designer's columns, which map result columns through
            // DataPropertyName; with it on, every column of the asset query would be appended.
            dataGridView1.AutoGenerateColumns = false;
            // Both fields are set before the combobox is bound, because filling a ComboBox can
            // raise SelectedIndexChanged, and that handler already builds a query from _batchId.
            this._operType = operType;
            this._batchId = batchId;
            // Order matters: GetQueryClause reads cmbStockState, so the combobox must be filled
            // before BindGridView runs.
            initComboBox();
            initPage();
            BindGridView();
        }
        /// <summary>
        /// 初始化盘点状态下拉选择控件
        /// </summary>
        private void initComboBox()
        {
            // Fills the state filter from dictionary "009" with a "全部状态" entry; GetQueryClause
            // treats SelectedIndex 0 as all states and adds no state condition.
            var interfaceBLL = new DictionaryInterface();
            interfaceBLL.BindComboBox(ref cmbStockState, "009", true, "全部状态");
        }
        /// <summary>
        /// 初始化界面
        /// </summary>
        private void initPage()
        {
            // With no batch id the header labels keep their designer captions.
            if (!string.IsNullOrEmpty(this._batchId))
            {
                var stockBll = new StockBLL();
                MsStock stockObj = stockBll.GetBatchObject(this._batchId);
                // GetBatchObject returning null leaves the labels unchanged instead of failing.
                if (null != stockObj)
                {
                    lblBatchId.Text = stockObj.batchNumer;
                    lblUserName.Text = stockObj.buildUserName;
                }
                stockBll = null;
                stockObj = null;
            }
            // _operType must be non-null here, since Equals is called on it. Values other than "1"
            // and "2" leave every button visible at its designer position.
            if (this._operType.Equals("1"))
            {
                btnHandStock.Visible = false;
                // Fixed pixel positions close the gap left by the hidden button, so they must be
                // kept in step with the designer layout if controls are resized.
                lblStockState.Location = new Point(406, 52);
                cmbStockState.Location = new Point(474, 48);
            }
            else if (this._operType.Equals("2"))
            {
                // Mode "2" keeps manual stock-taking, export, delete and cancel, placed in one row
                // from x=503.
                btnMove.Visible = false;
                btnScrap.Visible = false;
                lblStockState.Location = new Point(298, 52);
                cmbStockState.Location = new Point(366, 48);
                btnHandStock.Location = new Point(503, 44);
                btnExportExcel.Location = new Point(600, 44);
                btnDelete.Location = new Point(695, 44);
                btnCancel.Location = new Point(785, 44);
            }
        }
        /// <summary>
        /// 根据盘点状态查询资产
        /// </summary>
        private void BindGridView()
        {
          
            MsQuery msQuery = GetQueryClause();
            StockBLL stockBLL = new StockBLL();
            // Every rebind returns to page 1 with 20 rows, so a filter change never leaves the
            // pager past the last page of the new result.
            pager1.PageCurrent = 1;
            pager1.PageSize = 20;
            pager1.Bind();
            // The same clause feeds both the page query and the totals, so the labels match the
            // grid.
            MsQuery mq = GetQueryClause();
            //获取标准列表查询SQL 
            string strQuerySQL = stockBLL.GetStockAstListSQL(mq); 
            string strQueryField = "*";
            string strPk = "ASSETID"; 
            string strOrder = ""; 
            // BindAccessGrid receives strOrder as its query-condition argument; the empty string
            // leaves all filtering to the SQL text itself.
            BindAccessGrid(strQuerySQL, strQueryField, strPk, strOrder);
            //绑定查询数量和
            string [] arrSum= stockBLL.GetStockAstSumCount(mq);
            // GetStockAstSumCount must return at least four values; in order they fill the counts
            // beside the 总数量, 应盘数量, 实盘数量 and 盘盈数量 captions in panel1.
            this.labZSLC.Text = arrSum[0];
            this.labYPSLC.Text = arrSum[1];
            this.labSPSLC.Text = arrSum[2];
            this.labPYSLC.Text = arrSum[3];

        }
        /// <summary>
        /// 绑定资产列表
        /// </summary>
        /// <param name="msQuery"></param>
        private void BindGridView(MsQuery msQuery)
        {
            // Same flow as BindGridView() but with a caller-built query, used for the scanner's id
            // list. Any failure, including fewer than four sums, is shown as a warning instead of
            // propagating.
            try
            {
                StockBLL stockBLL = new StockBLL();
                pager1.PageCurrent = 1;
                pager1.PageSize = 20;
                pager1.Bind();
                //获取标准列表查询SQL 
                string strQuerySQL = stockBLL.GetStockAstListSQL(msQuery);
                string strQueryField = "*";
                string strPk = "ASSETID";
                string strOrder = "";
                BindAccessGrid(strQuerySQL, strQueryField, strPk, strOrder);
                //绑定查询数量和
                string[] arrSum = stockBLL.GetStockAstSumCount(msQuery);
                this.labZSLC.Text = arrSum[0];
                this.labYPSLC.Text = arrSum[1];
                this.labSPSLC.Text = arrSum[2];
                this.labPYSLC.Text = arrSum[3];
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }
        /// <summary>
        /// 获取参数
        /// </summary>
        /// <returns></returns>
        private MsQuery GetQueryClause()
        {
            // Query text keeps $$batchId$$ and $$stockType$$ as tokens and hands them to StockBLL
            // unresolved. Example: batch "15" with selected state value "009002" gives "
            // $$batchId$$=15 AND $$stockType$$='009002'"; with index 0 it is only "
            // $$batchId$$=15".
            MsQuery msQuery = new MsQuery();
            msQuery.queryText = " $$batchId$$=" + this._batchId;
            // Index -1 (nothing selected) also adds no state condition.
            if (cmbStockState.SelectedIndex > 0)
            {
                msQuery.queryText += " AND $$stockType$$='" + cmbStockState.SelectedValue + "'";
            }
            return msQuery;
        }
        /// <summary>
        /// 绑定资产列表
        /// </summary>
        /// <returns></returns>
        protected int BindAccessGrid(string strTableName, string strQueryField, string strPk, string strQueryCondition)
        {
            
            //分页参数
            PageParams pp = new PageParams();
            // PageSize and PageCurrent come from pager1, so callers must set them before this
            // runs; BindGridView resets them to 20 and 1.
            pp.PageSize = this.pager1.PageSize;
            pp.PageIndex = this.pager1.PageCurrent;
            // TableName carries the full list SQL from GetStockAstListSQL instead of a table name,
            // and PrimaryKey names ASSETID as the paging key.
            pp.TableName = strTableName;
            pp.QueryFieldName = strQueryField;
            pp.QueryCondition = strQueryCondition;
            pp.PrimaryKey = strPk;
            //获取数据
            PageDataBLL bll = new PageDataBLL();
            // Only Tables[0] is read, so the result must contain at least one table.
            DataSet ds = bll.QueryDataTable(pp);
            DataTable dt = ds.Tables[0];

            //绑定到CompPage组件
            this.dataGridView1.DataSource = null;
            // The grid is detached before the binding source gets the new table, so rows of the
            // previous page are dropped first. After binding, rows whose id is in htIds are
            // re-ticked, which keeps a selection made on another page, and the totals are
            // requeried.
            pager1.bindingSource.DataSource = dt;
            //给导航控件赋值
            pager1.bindingNavigator.BindingSource = pager1.bindingSource;
            //控件与数据绑定
            this.dataGridView1.DataSource = this.pager1.bindingSource;
            //设置CHECKBOX是否选中
            SetCheckBoxSelected();
            //绑定数量，金额汇总信息
            BindAssetsSumAndCount();
            btnRefresh.PerformClick();
            // The total row count is returned so pager1_EventPaging can hand it back to the pager.
            return bll.GetTotalCount(pp);
        }
        /// <summary>
        /// 设置选中值
        /// </summary>
        private void SetCheckBoxSelected()
        {
            // Only adds ticks; rows absent from htIds keep whatever value the freshly bound cell
            // has.
            if (htIds != null && htIds.Count > 0)
            {
                int rowsCount = dataGridView1.Rows.Count;
                DataGridViewCheckBoxCell cell = null;
                for (int i = 0; i < rowsCount; i++)
                {
                    // The hidden id column is bound to assetId, the same value used as the htIds
                    // key.
                    string id = dataGridView1.Rows[i].Cells["id"].Value.ToString();
                    if (htIds.Contains(id))
                    {
                        cell = dataGridView1.Rows[i].Cells["isSelected"] as DataGridViewCheckBoxCell;
                        // "1" is the isSelected column's TrueValue, so the cell shows as ticked.
                        cell.Value = "1";
                    }
                }
            }
        }
        /// <summary>
        /// 获取选中ID数组
        /// </summary>
        /// <returns></returns>
        private string GetSelectedId()
        {
            // Returns the ids (field 0) of all entries joined with commas, e.g. entries 11 and 12
            // give "11,12"; empty when nothing is ticked. Export and scan paste the result into
            // SQL IN lists.
            string ids = string.Empty;
            StringBuilder sb = new StringBuilder();
            if (htIds != null && htIds.Count > 0)
            {
                foreach (DictionaryEntry d in htIds)
                {
                    string[] arr = d.Value.ToString().Split(',');
                    // The first id goes in bare and later ones get a leading comma, so no
                    // separator trails.
                    sb.Append(string.IsNullOrEmpty(sb.ToString()) ? arr[0] : "," + arr[0]);
                }
            }
            ids = sb.ToString().Trim(',');
            return ids;
        }
        /// <summary>
        /// 获取选中ID及状态(既有id也有已手工盘点的资产编号)手工盘点使用
        /// </summary>
        /// <param name="btnType">1-手工盘点按钮，2-调拨按钮，3-报废按钮 4- 导出excel</param>
        /// <returns></returns>
        private string GetSelectedIdAndState(string btnType)
        {
            // Splits ticked assets by stock type (field 2) into ids allowed for the action and
            // "[assetCode]stockStatusDesc" labels of refused ones, returned as "ids_labels".
            // Example with btnType "1": entries 11 (type 009001) and 12 (type 009002, code A02,
            // desc d) give "11_[A02]d". Callers split on '_' and treat a non-empty label part as a
            // refusal.
            string ids = string.Empty;
            string codestrs = string.Empty;
            StringBuilder sb = new StringBuilder();
            StringBuilder sbCode = new StringBuilder();
            if (htIds != null && htIds.Count > 0)
            {
                foreach (DictionaryEntry d in htIds)
                {
                    string[] arr = d.Value.ToString().Split(',');
                    switch (btnType)
                    {
                        // Manual stock-taking refuses types 009002 and 009003; every other type is
                        // allowed.
                        case "1"://手工盘点】 
                            if (arr[2].Equals("009002") || arr[2].Equals("009003"))
                            {
                                codestrs = "[" + arr[1] + "]" + arr[3];
                                sbCode.Append(string.IsNullOrEmpty(sbCode.ToString()) ? codestrs : "、" + codestrs);
                            }
                            else
                            {
                                sb.Append(string.IsNullOrEmpty(sb.ToString()) ? arr[0] : "," + arr[0]);
                            }
                            break;
                        // Transfer refuses 009002 and 009001, so only the remaining types reach
                        // the id list.
                        case "2"://资产调拔
                            if (arr[2].Equals("009002") || arr[2].Equals("009001"))
                            {
                                codestrs = "[" + arr[1] + "]" + arr[3];
                                sbCode.Append(string.IsNullOrEmpty(sbCode.ToString()) ? codestrs : "、" + codestrs);
                            }
                            else
                            {
                                sb.Append(string.IsNullOrEmpty(sb.ToString()) ? arr[0] : "," + arr[0]);
                            }
                            break;
                        // Disposal applies the same refusal set as case "1".
                        case "3"://资产报废
                            if (arr[2].Equals("009002") || arr[2].Equals("009003"))
                            {
                                codestrs = "[" + arr[1] + "]" + arr[3];
                                sbCode.Append(string.IsNullOrEmpty(sbCode.ToString()) ? codestrs : "、" + codestrs);
                            }
                            else
                            {
                                sb.Append(string.IsNullOrEmpty(sb.ToString()) ? arr[0] : "," + arr[0]);
                            }
                            break;
                        // Any other btnType, such as "4", leaves both parts empty, and the result
                        // is just "_".
                        default:
                            break;

                    }
                }
            }
            string assetIds = sb.ToString().Trim(',');
            string separator = "_";
            string codes = sbCode.ToString().Trim('、');
            // The separator is always present, so Split('_') yields at least two parts even when
            // both lists are empty.
            ids = assetIds + separator + codes;

            return ids;
        }
        /// <summary>
        /// 获取选中ID及状态(既有id也有已手工盘点的资产编号)资产调拨使用 ：已盘盈的不用操作
        /// </summary>
        /// <returns></returns>
        private string GetSelectedTJId()
        {
            // Delete rule for mode "2", the reverse of the other helpers: entries of type 009003
            // become ids and every other type becomes a refused "[code]desc" label. E.g. 11
            // (009003) and 12 (009001, A02, d) give "11_[A02]d".
            string ids = string.Empty;
            string codestrs = string.Empty;
            StringBuilder sb = new StringBuilder();
            StringBuilder sbCode = new StringBuilder();
            if (htIds != null && htIds.Count > 0)
            {
                foreach (DictionaryEntry d in htIds)
                {
                    string[] arr = d.Value.ToString().Split(',');
                    if (!(arr[2].Equals("009003")))
                    {
                        codestrs = "[" + arr[1] + "]" + arr[3];
                        sbCode.Append(string.IsNullOrEmpty(sbCode.ToString()) ? codestrs : "、" + codestrs);
                    }
                    else
                    {
                        sb.Append(string.IsNullOrEmpty(sb.ToString()) ? arr[0] : "," + arr[0]);
                    }
                }
            }
            string assetIds = sb.ToString().Trim(',');
            string separator = "_";
            string codes = sbCode.ToString().Trim('、');
            ids = assetIds + separator + codes;

            return ids;
        }
        /// <summary>
        /// 取消全选
        /// </summary>
        private void ClearSelection()
        {
            // Unticks visible rows, resets both select-all boxes and empties htIds.
            int rowsCount = dataGridView1.Rows.Count;
            DataGridViewCheckBoxCell cell = null;
            for (int i = 0; i < rowsCount; i++)
            {
                cell = dataGridView1.Rows[i].Cells["isSelected"] as DataGridViewCheckBoxCell;
                // EditedFormattedValue reflects a tick the user has not committed yet, which Value
                // would not.
                string ckvalue = dataGridView1.Rows[i].Cells["isSelected"].EditedFormattedValue.ToString();
                if (ckvalue.Equals("True"))
                {
                    cell.Value = "0";
                }
            }
            // Unchecking these raises their CheckedChanged handlers if they were checked, and
            // those handlers untick rows and remove entries themselves. The Clear below still
            // guarantees that htIds ends empty.
            chkAllPage.Checked = false;
            chkAll.Checked = false;
            htIds.Clear();
        }
        /// <summary>
        /// 获取资产中资产使用状态为在用的资产
        /// </summary>
        /// <param name="assetIds"></param>
        /// <returns></returns>
        private List<MsAsset> getAssetsIsUseStateCheckedKeyIds(string assetIds)
        {
            // Returns the assets among the given comma-separated ids whose dic7 or dic3 equals
            // 051001; callers refuse to continue when any are returned. A null or empty string
            // returns an empty list without a query.
            List<MsAsset> arr = new List<MsAsset>();
            if (!string.IsNullOrEmpty(assetIds))
            {
                //判断资产使用状态
                MsQuery msQuery = new MsQuery();
                // assetIds must be a comma-separated list usable inside SQL IN, such as "11,12".
                msQuery.queryText = " AND ASM_A1_10 IN (" + assetIds + ")";
                List<MsAsset> lstAsset = new AssetBLL().GetAssetObjList(msQuery);
                foreach (MsAsset asssetItem in lstAsset)
                {
                    if (asssetItem.dic7.Equals("051001") || asssetItem.dic3.ToString().Equals("051001"))
                    {
                        arr.Add(asssetItem);
                    }
                }
                msQuery = null;
                lstAsset = null;
            }
            return arr;
        }

        #region 处置资产：获取选中ID及状态(仅id)
        /// <summary>
        /// 处置资产：获取选中ID及状态(仅id)
        /// </summary>
        /// <param name="assetIds"></param>
        /// <returns></returns>
        private string getScrapKeyIds(string assetIds)
        {
            // Collects asset codes (field 1) of ticked entries whose field 4 (isScrap) is "1";
            // btnScrap_Click refuses disposal when the result is non-empty.
            string strKey = string.Empty;
            StringBuilder sb = new StringBuilder();
            char[] arr = { ',' };
            foreach (DictionaryEntry d in htIds)
            {
                string returnStr = d.Value.ToString().Split(arr)[4].ToString();
                string code = d.Value.ToString().Split(arr)[1].ToString();
                if (returnStr!="1")
                {
                    strKey = "";
                }
                else
                {
                    // Each code gets a leading comma and the final Trim removes the first one,
                    // e.g. A01 and A02 give ",A01,A02", then "A01,A02".
                    sb.Append(string.IsNullOrEmpty(code) ? code : "," + code);
                }
            }
            return sb.ToString().Trim(arr);
        }
        #endregion
        #region 资产调拔时：获取选中ID及状态(仅id)
        /// <summary>
        /// 资产调拨：获取选中ID及状态(仅id)
        /// </summary>
        /// <param name="assetIds"></param>
        /// <returns></returns>
        private string getMoveKeyIds(string assetIds)
        {
            // Collects asset codes of ticked entries whose field 4 is "1", with the same rule and
            // format as getScrapKeyIds.
            string strKey = string.Empty;
            StringBuilder sb = new StringBuilder();
            char[] arr = { ',' };
            foreach (DictionaryEntry d in htIds)
            {
                string returnStr = d.Value.ToString().Split(arr)[4].ToString();
                string code = d.Value.ToString().Split(arr)[1].ToString();
                if (returnStr != "1")
                {
                    strKey = "";
                }
                else
                {
                    sb.Append(string.IsNullOrEmpty(code) ? code : "," + code);
                }
            }
            return sb.ToString().Trim(arr);
        }
        #endregion
        #region 绑定事件
        //盘点状态发生改变 
        private void cmbStockState_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ticks made under the old filter are dropped, so the actions, which read htIds and
            // not the grid, only see assets picked under the new filter.
            this.htIds.Clear();
            BindGridView();
        }
        /// <summary>
        /// 手工盘点(仅处理编码类型的资产)
        /// 已存在发现的盘点资产不能再做盘点操作
        /// </summary>
        private void btnHandStock_Click(object sender, EventArgs e)
        {
            // Computed before the count check; with nothing ticked it is just "_".
            string strIdAndState = GetSelectedIdAndState("1");
            string[] strIdAndStates = strIdAndState.Split('_');
            string strIds = strIdAndStates[0];
            string strState = strIdAndStates[1];
            if (htIds != null && htIds.Count > 0)
            {
                bool blnF = true;
                string strMsg = "";
                //不等于未盘点，不允许做手工盘点
                if (!string.IsNullOrEmpty(strState))
                {
                    // Any refused label blocks the whole request, e.g. "[A02]d，无需再进行手工盘点操作！", even
                    // if other ticked assets were allowed.
                    strMsg += strState + "，无需再进行手工盘点操作！";
                    blnF = false;
                }
                //提示信息
                if (!blnF)
                {
                    MessageBox.Show(strMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else if (blnF && !string.IsNullOrEmpty(strIds))
                {
                    StockBLL stockBLL = new StockBLL();
                    // DoHandStock gets the batch id and the comma-joined asset ids; its message is
                    // shown whatever the outcome, then the grid reloads from page 1.
                    MsResult msResult = stockBLL.DoHandStock(this._batchId, strIds);
                    MessageBox.Show(msResult.resultMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    BindGridView();
                    stockBLL.Release();
                    stockBLL = null;
                }
                //取消选中值
                dataGridView1.ClearSelection();
                // The selection is cleared whether the action ran or was refused, so the user must
                // tick again.
                ClearSelection();
            }
            else
            {
                MessageBox.Show("请勾选要手工盘点的资产！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// 导出excel
        /// </summary>
        private void btnExportExcel_Click(object sender, EventArgs e)
        {
            string ids = GetSelectedId();
            if (htIds != null && htIds.Count > 0)
            {
                #region 导出excel
                string strIds = ids;
                //1=1 and ASM_C4_20 in (...ids) and ASM_C4_10=批次id
                string strQueryClause = string.Empty;
                if (!string.IsNullOrEmpty(strIds))
                {
                    strQueryClause = "1=1 AND ASM_C4_20 IN (" + strIds + ") AND ASM_C4_10=" + this._batchId;
                }
                excel_export_edit excelForm = null;
                //获取屏幕的大小
                Rectangle rect = new Rectangle();
                rect =  Screen.GetWorkingArea(this);
                // The export dialog gets the fixed code "090002" and the filter. Its height is 80%
                // of the working area, e.g. 1040 pixels give 832, and it is disposed after it
                // closes.
                excelForm = new excel_export_edit("090002", strQueryClause);
                if (null != excelForm)
                {
                    excelForm.Height = (int)(rect.Height * 0.8);
                    excelForm.ShowDialog();
                    excelForm.Dispose();
                }
                #endregion
                //取消选中值
                dataGridView1.ClearSelection();
                ClearSelection();
            }
            else
            {
                MessageBox.Show("请勾选要导出的资产！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// 资产调拔
        /// </summary>
        private void btnMove_Click(object sender, EventArgs e)
        {
            // Unlike manual stock-taking, the id split is computed only after something is ticked.
            if (htIds != null && htIds.Count > 0)
            {
                string strIdAndState = GetSelectedIdAndState("2");
                string[] strIdAndStates = strIdAndState.Split('_');
                string strIds = strIdAndStates[0];
                string strState = strIdAndStates[1];
                //如果已手工盘点的提示不能调拨，已调盈的可以调拨
                if (!string.IsNullOrEmpty(strIds) && string.IsNullOrEmpty(strState))
                {
                    StockBLL stockBLL =new StockBLL();
                    // A non-empty message from checkAssectCode returns before the selection is
                    // cleared, so the ticks stay for a retry.
                    string assignOper = stockBLL.checkAssectCode(this._batchId, strIds);
                    if (assignOper != string.Empty)
                    {
                        MessageBox.Show(assignOper, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                  // When GetBatTypeAdd returns false nothing is shown, and the method goes on to
                  // clear the selection.
                  bool flag= stockBLL.GetBatTypeAdd(this._batchId, strIds);
                    if(flag)
                    {
                    //资产冻结和占用判断-再次对选择的资产进行使用状态判断
                    List<MsAsset> keyArrl = getAssetsIsUseStateCheckedKeyIds(strIds);
                    // Codes are built as "【A01】,【A02】," and Substring cuts the trailing comma
                    // before the message is shown.
                    if (keyArrl.Count > 0)
                    {
                        StringBuilder sbCode = new StringBuilder();
                        for (int k = 0; k < keyArrl.Count; k++)
                        {
                            sbCode.Append("【" + keyArrl[k].assetCode + "】").Append(",");
                        }
                        if (!string.IsNullOrEmpty(sbCode.ToString()))
                        {
                            string strAM = sbCode.ToString().Substring(0, sbCode.Length- 1);
                            sbCode.Clear();
                            sbCode.Append("资产编号为").Append(strAM).Append("的资产被占用或冻结，不能进行操作！");
                            MessageBox.Show(sbCode.ToString(), "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    else
                    {
                        //处理资产调拨
                        eam_move_edit eamMove = null;
                        // The child form gets an empty first argument, the ids and "8";
                        // subscribing rl to BindGridView lets it reload this list when it reports
                        // back.
                        eamMove = new eam_move_edit("", strIds, "8");
                        eamMove.rl += new eam_move_edit.ReturnListid(BindGridView);
                        if (null != eamMove)
                        {
                            Rectangle rect = new Rectangle();
                            rect = Screen.GetWorkingArea(this);
                            // ShowDialog blocks until the transfer form closes, and Dispose then
                            // releases it.
                            eamMove.ShowDialog();
                            eamMove.Dispose();
                        }
                    }
                }

                }
                else if (!string.IsNullOrEmpty(strState))
                {
                    MessageBox.Show(strState + "，只有盘盈资产才能调拨！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                //取消选中值
                dataGridView1.ClearSelection();
                ClearSelection();
            }
            else
            {
                MessageBox.Show("请勾选要调拔的资产！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }
        /// <summary>
        /// 查询资产状态不正确的资产，状态不为在用、报废申请中、资产隔离的
        /// </summary>
        /// <returns></returns>
        private string GetSelectedStatus()
        {
            // Returns codes (field 1) of ticked entries whose assetStatus (field 6) is not 001001,
            // 001002 or 001006, joined with commas, e.g. "A03,A07"; btnScrap_Click refuses
            // disposal when it is non-empty. Empty when nothing is ticked.
            string ids = string.Empty;
            StringBuilder sb = new StringBuilder();
            if (htIds != null && htIds.Count > 0)
            {
                char[] arr = { ',' };
                foreach (DictionaryEntry d in htIds)
                {
                    string returnStr = d.Value.ToString().Split(arr)[6].ToString();
                    string code = d.Value.ToString().Split(arr)[1].ToString();
                    if (returnStr=="001001"||returnStr=="001002"||returnStr=="001006")
                    {
                        ids = "";
                    }
                    else
                    {
                        sb.Append(string.IsNullOrEmpty(code) ? code : "," + code);
                    }
                }
                ids = sb.ToString().Trim(arr);
            }
            return ids;

        }
        /// <summary>
        /// 报废申请
        /// </summary>
        private void btnScrap_Click(object sender, EventArgs e)
        {
            // Uses btnType "1", whose refusal set (009002, 009003) is the same as case "3".
            string strIdAndState = GetSelectedIdAndState("1");
            string[] strIdAndStates = strIdAndState.Split('_');
            string strIds = strIdAndStates[0];
            string strState = strIdAndStates[1];
            if (htIds != null && htIds.Count > 0)
            {
                // Checks run in order, and each of the first two returns with the selection still
                // ticked: already disposed, then disallowed asset status; then GetBatTypeDesc,
                // then occupied or frozen.
                if (!string.IsNullOrEmpty(strIds) && string.IsNullOrEmpty(strState) )
                {
                    //判断资产是否已处置
                    string scrappedAssets = getScrapKeyIds(strIds);
                    if (scrappedAssets != "")
                    {
                        MessageBox.Show(scrappedAssets + "资产已处置,不允许再处置！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    //判断资产状态
                    string blockedAssets = GetSelectedStatus();
                    if (blockedAssets != "")
                    {
                        MessageBox.Show(blockedAssets + "资产状态不允许处置", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    //只有盘亏资产才能报废

                        StockBLL stockBLL = new StockBLL();
                        // GetBatTypeDesc returning false ends the action silently, and the
                        // selection is then cleared.
                        bool flag = stockBLL.GetBatTypeDesc(this._batchId, strIds);
                        if (flag)
                        {
                        //资产冻结和占用判断-再次对选择的资产进行使用状态判断
                        List<MsAsset> keyArrl = getAssetsIsUseStateCheckedKeyIds(strIds);
                        if (keyArrl.Count > 0)
                        {
                            StringBuilder sbCode = new StringBuilder();
                            for (int k = 0; k < keyArrl.Count; k++)
                            {
                                sbCode.Append("【" + keyArrl[k].assetCode + "】").Append(",");
                            }
                            if (!string.IsNullOrEmpty(sbCode.ToString()))
                            {
                                string strAM = sbCode.ToString().Substring(0, sbCode.Length -1);
                                sbCode.Clear();
                                sbCode.Append("资产编号为").Append(strAM).Append("的资产被占用或冻结，不能进行操作！");
                                MessageBox.Show(sbCode.ToString(), "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                        }
                        else
                        {
                            //处理资产处置
                            eam_scrap_edit eamScrap = null;
                            // As with transfer, the disposal form can reload this list through rl.
                            eamScrap = new eam_scrap_edit("", strIds, "8");
                            eamScrap.rl += new eam_scrap_edit.ReturnListid(BindGridView);
                            if (null != eamScrap)
                            {
                                Rectangle rect = new Rectangle();
                                rect = Screen.GetWorkingArea(this);
                                eamScrap.ShowDialog();
                                eamScrap.Dispose();
                            }
                        }
                    }

                }
                else if (!string.IsNullOrEmpty(strState))
                {
                    // The refused labels come before the fixed text, e.g. "[A02]d，只有盘亏资产才能报废！".
                    MessageBox.Show(strState + "，只有盘亏资产才能报废！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            
                //取消选中值
                dataGridView1.ClearSelection();
                ClearSelection();
            }
            else
            {
                MessageBox.Show("请勾选要处置的资产！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

     /// <summary>
     /// 删除盘点资产
     /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        { 
            //删除为物理删除
            if (this._operType.Equals("1"))
            {
                // Mode "1" deletes only assets that pass the manual stock-taking rule, so no type
                // 009002 or 009003.
                string strIdAndState = GetSelectedIdAndState("1");
                string[] strIdAndStates = strIdAndState.Split('_');
                string strIds = strIdAndStates[0];
                string strState = strIdAndStates[1];
                if (htIds != null && htIds.Count > 0)
                {
                    StockBLL stockBLL = new StockBLL();
                    if (!string.IsNullOrEmpty(strIds) && string.IsNullOrEmpty(strState))
                    {
                        if (!string.IsNullOrEmpty(this._batchId))
                        {
                            if (DialogResult.Yes == MessageBox.Show("确定要删除所选资产?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                            {
                                // Clearing htIds here does not affect the delete, because strIds
                                // was copied out of it above; the scan box is emptied too.
                                dataGridView1.ClearSelection();
                                ClearSelection();
                                txtacccode.Text = string.Empty;
                                // DeleteStockAssets gets the batch id and comma-joined ids; its
                                // message is shown and the grid reloads from page 1.
                                MsResult msResult = stockBLL.DeleteStockAssets(this._batchId, strIds);
                                MessageBox.Show(msResult.resultMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                BindGridView();
                            }
                        }
                    }
                    else if (!string.IsNullOrEmpty(strState))
                    {
                        MessageBox.Show(strState + "，您选择的资产含有已盘或盘盈的资产，请重新选择！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show("删除失败，系统错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }

                }
                else
                {
                    MessageBox.Show("请勾选要删除的资产！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            // A separate if, not an else, so an _operType other than "1" or "2" makes the button
            // do nothing.
            if (this._operType.Equals("2"))
            {
                // Mode "2" inverts the rule: only entries of type 009003 can be deleted, and all
                // others are refused.
                string strIdAndState = GetSelectedTJId();
                string[] strIdAndStates = strIdAndState.Split('_');
                string strIds = strIdAndStates[0];
                string strState = strIdAndStates[1];
                if (htIds != null && htIds.Count > 0)
                {
                    StockBLL stockBLL = new StockBLL();
                    if (!string.IsNullOrEmpty(strIds) && string.IsNullOrEmpty(strState))
                    {
                        if (!string.IsNullOrEmpty(this._batchId))
                        {
                            if (DialogResult.Yes == MessageBox.Show("确定要删除所选资产?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                            {
                                dataGridView1.ClearSelection();
                                ClearSelection();
                                txtacccode.Text = string.Empty;
                                MsResult msResult = stockBLL.DeleteStockAssets(this._batchId, strIds);
                                MessageBox.Show(msResult.resultMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                BindGridView();
                            }
                        }
                    }
                    else if (!string.IsNullOrEmpty(strState))
                    {
                        MessageBox.Show(strState + "，您选择的资产含有已盘或盘亏的资产，请重新选择！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show("删除失败，系统错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }

                }
                else
                {
                    MessageBox.Show("请勾选要删除的资产！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }
        /// <summary>
        /// 关闭
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion
        //加载界面
        private void eam_stockdetail_list_Load(object sender, EventArgs e)
        {
            //清除默认选中
            if (dataGridView1.Rows.Count > 0)
            {
                // Binding in the constructor selects the first row; unselecting it keeps that row
                // from looking picked, since ticks, not row selection, drive the actions.
                dataGridView1.Rows[0].Selected = false;
            }
            SetControlStyle skin = new SetControlStyle();
            skin.SetGridViewStyle(ref dataGridView1);
            // Focus goes to the scan box so a scanner can type without a click. KeyPreview lets
            // the form's KeyDown see the scanner's closing Enter before the text box's KeyPress
            // handles it.
            this.txtacccode.Focus();
            //绑定扫描枪回车事件 
            this.KeyPreview = true;
            //注册窗体全局键盘事件（针对扫描枪扫描完毕后，自动发送回车符AscII=13）
            this.KeyDown += new KeyEventHandler(eam_stock_list_KeyDown);
        }
        //全局扫描枪事件
        void eam_stock_list_KeyDown(object sender, KeyEventArgs e)
        {
            //资产编号文本框回车 搜索资产编号
            if (e.KeyCode == Keys.Return && txtacccode.Focused)
            {
                // On Enter the text is selected in full, so the next scan replaces it instead of
                // appending. Text itself is unchanged, so the KeyPress handler that follows still
                // reads the whole code.
                txtacccode.Select(0, txtacccode.Text.Length);
                txtacccode.Focus();
            }

        }
        /// <summary>
        /// 扫描枪的回车事件仅限资产编号；
        /// 1、扫描仪必须封装为类似键盘的输入，扫描的数据一次性自动触发该文本框的键盘输入回车事件；
        /// 2、监听局部文本框的键盘回车事件 并将扫描的数据查询该资产
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtacccode_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only the carriage return that ends a scanned code triggers the lookup; other
            // characters are typed normally.
            if (e.KeyChar == '\r')
            {
                //取消选中值
                dataGridView1.ClearSelection();
                // Clearing first means each scan replaces the previous selection, so htIds holds
                // only the assets matched by this code.
                ClearSelection();
                //为回车事件，按资产编号进行查询
                StockBLL stockBLL = new StockBLL();
                MsQuery msQuery = new MsQuery();
                if (msQuery.queryText != "")
                {
                    msQuery.queryText += "or";
                }
                // Single quotes are doubled, e.g. A'01 becomes A''01, so the code stays one SQL
                // string literal; the batch id is added unquoted.
                msQuery.queryText += " ASM_C4_30='" + txtacccode.Text.Replace("'", "''") + "' and ASM_C4_10=" + this._batchId;
                DataSet ds = stockBLL.GetStockAstList(msQuery);
                try
                {
                    if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    {
                        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                        {
                            string id = ds.Tables[0].Rows[i]["assetId"].ToString();
                            string assetCode = ds.Tables[0].Rows[i]["assetCode"].ToString();
                            string stockType = ds.Tables[0].Rows[i]["stockType"].ToString();
                            string stockStatusDesc = ds.Tables[0].Rows[i]["stockStatusDesc"].ToString();
                            string isScrap = ds.Tables[0].Rows[i]["ISSCRAP"].ToString();
                            string isMove = ds.Tables[0].Rows[i]["ISMOVE"].ToString();
                            string assetStatus = ds.Tables[0].Rows[i]["assetStatus"].ToString();
                            // Several result rows for one code are all added, each keyed by its
                            // asset id; a repeat is skipped because Hashtable.Add throws on a
                            // duplicate key.
                            if (!htIds.Contains(id))
                            {
                                htIds.Add(id, id + "," + assetCode + "," + stockType + "," + stockStatusDesc + ',' + isScrap + ',' + isMove + ',' + assetStatus);
                            }
                        }
                    }
                }
                catch { }
                // Errors while reading rows are swallowed, so a missing column just means fewer or
                // no ticks. With no match, htIds stays empty and the grid is left as it was, with
                // its ticks cleared.
                if (htIds.Count > 0)
                {
                    MsQuery mq = new MsQuery();
                    // The grid is narrowed to the matched ids; BindGridView(MsQuery) resets to
                    // page 1, and SetCheckBoxSelected then ticks them. Later paging rebuilds from
                    // the batch and state filter, not from this id list.
                    mq.queryText = "  ASM_C4_20 in (" + GetSelectedId() + ") and ASM_C4_10=" + this._batchId;
                    this.dataGridView1.DataSource = null;
                    // The data source is detached first because Rows.Clear throws on a data-bound
                    // DataGridView.
                    dataGridView1.Rows.Clear();
                    BindGridView(mq);
                    SetCheckBoxSelected();
                }
            }
        }
        /// <summary>
        /// 列表单元格事件
        /// </summary>
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                #region 查询
                // Header clicks have RowIndex -1 and are ignored.
                if (e.RowIndex >= 0)
                {
                    //获取屏幕的大小
                    Rectangle rect = new Rectangle();
                    rect = Screen.GetWorkingArea(this);
                    DataGridViewColumn clickedColumn = dataGridView1.Columns[e.ColumnIndex];
                    string strcolumns = string.Empty;
                    string strAssetCodes = string.Empty;
                    string strId = string.Empty;
                    string strStockType = string.Empty;
                    string strStockStatus = string.Empty;
                    string strIsScrap = string.Empty;
                    string strIsMove = string.Empty;
                    string assetStatus = string.Empty;
                    // These reads expect the bound cells to hold values; a null Value throws, and
                    // the catch below shows it as a warning.
                    strAssetCodes = dataGridView1.Rows[e.RowIndex].Cells["assetCode"].Value.ToString();
                    strId = dataGridView1.Rows[e.RowIndex].Cells["id"].Value.ToString();
                    strStockType = dataGridView1.Rows[e.RowIndex].Cells["stockType"].Value.ToString();
                    strStockStatus = dataGridView1.Rows[e.RowIndex].Cells["stockStatusDesc"].Value.ToString();
                    strStockType = dataGridView1.Rows[e.RowIndex].Cells["stockType"].Value.ToString();
                    strStockStatus = dataGridView1.Rows[e.RowIndex].Cells["stockStatusDesc"].Value.ToString();
                    assetStatus = dataGridView1.Rows[e.RowIndex].Cells["assetStatus"].Value.ToString();
                    // A null isScrap or isMove becomes "", so the htIds record still has seven
                    // fields.
                    if (dataGridView1.Rows[e.RowIndex].Cells["isScrap"].Value == null)
                    {
                        strIsScrap = "";
                    }
                    else
                    {
                        strIsScrap = dataGridView1.Rows[e.RowIndex].Cells["isScrap"].Value.ToString();
                    }
                    if (dataGridView1.Rows[e.RowIndex].Cells["isMove"].Value == null)
                    {
                        strIsMove = "";
                    }
                    else
                    {
                        strIsMove = dataGridView1.Rows[e.RowIndex].Cells["isMove"].Value.ToString();
                    }
                    #region 资产编号，可查询盘点历史信息头表和资产信息
                    // Two link columns exist: assetInfo shows the fixed text "最新资产信息", and
                    // assetCode shows the asset code.
                    if (clickedColumn is DataGridViewLinkColumn)
                    {
                        strcolumns = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                        if (strcolumns.Equals("最新资产信息"))
                        {
                            eam_mgtframe_view eamMgtFrame = null;
                            eamMgtFrame = new eam_mgtframe_view(strId);
                            if (null != eamMgtFrame)
                            {
                                // The asset view is sized to 80% of the working height and 65% of
                                // its width, e.g. 1040 by 1920 gives 832 by 1248.
                                eamMgtFrame.Height = (int)(rect.Height * 0.8);
                                eamMgtFrame.Width = (int)(rect.Width * 0.65);
                                eamMgtFrame.ShowDialog();
                                eamMgtFrame.Dispose();
                            }

                        }
                        else
                        {
                            eam_stock_view eamStock = null;
                            // Any other link, i.e. the asset code, opens the batch stock view for
                            // this asset at 50% of the working height and 60% of its width.
                            eamStock = new eam_stock_view(strId, this._batchId);
                            if (null != eamStock)
                            {
                                eamStock.Height = (int)(rect.Height * 0.5);
                                eamStock.Width = (int)(rect.Width * 0.6);
                                eamStock.ShowDialog();
                                eamStock.Dispose();
                            }
                        }
                    }
                    #endregion
                    #region checkbox事件
                    // isSelected is the only checkbox column added to the grid.
                    if (clickedColumn is DataGridViewCheckBoxColumn)
                    {
                        DataGridViewCheckBoxCell cell = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewCheckBoxCell;
                        // CellContentClick fires before the tick is committed, so
                        // EditedFormattedValue gives the new state while Value would still hold
                        // the old one.
                        string ckvalue = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue.ToString();
                        if (ckvalue.Equals("True") && !htIds.Contains(strId))
                        {
                            // The record layout must match the ones built by the scan and
                            // select-all handlers, since the action helpers read fields by
                            // position.
                            htIds.Add(strId, strId + "," + strAssetCodes + "," + strStockType + "," + strStockStatus + "," + strIsScrap + "," + strIsMove + "," + assetStatus);
                        }
                        else if (ckvalue.Equals("False") && htIds.Contains(strId))
                        {
                            htIds.Remove(strId);
                        }
                        
                    }
                    #endregion
                }
                #endregion
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        ///鼠标经过单元格
        /// </summary>
        private void dataGridView1_MouseMove(object sender, MouseEventArgs e)
        {
           
        }
        #region 全部全选
        private void chkAll_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                bool blnOperType = chkAll.Checked;
                //检索所有的符合条件的key值 当全选时一次性绑定hashtable
                if (blnOperType)
                {
                    // Ticking loads every row of the current batch and state filter across all
                    // pages, not just the visible page, and adds any missing ones to htIds.
                    StockBLL stockBLL =new StockBLL();
                    MsQuery msQuery = GetQueryClause();
                    DataSet ds = stockBLL.GetStockAstList(msQuery);
                    if (ds != null && ds.Tables[0].Rows.Count > 0)
                    {
                        string id = string.Empty;
                        string assetCode = string.Empty;
                        string stockType = string.Empty;
                        string stockStatus = string.Empty;
                        string assetStatus = string.Empty;
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            id = dr["assetId"].ToString();
                            assetCode = dr["assetCode"].ToString();
                            stockType = dr["stockType"].ToString();
                            // Here field 3 comes from the stockStatusDic column of the full
                            // result.
                            stockStatus = dr["stockStatusDic"].ToString();
                            assetStatus = dr["assetStatus"].ToString();
                            if (!htIds.Contains(id))
                            {
                                htIds.Add(id, id + "," + assetCode + "," + stockType + "," + stockStatus + "," + dr["ISSCRAP"].ToString() + "," + dr["ISMOVE"].ToString() + "," + assetStatus + "");
                            }
                        }
                    }
             
                }
                else
                {
                    //全取消时清空hashtable
                    htIds.Clear();
                    // Unchecking removes every entry, including ticks made one by one, and also
                    // unchecks the page box, which raises its handler for the visible rows.
                    chkAllPage.Checked = false;
                }
                int rowsCount = dataGridView1.Rows.Count;
                DataGridViewCheckBoxCell cell = null;
                // Only rows on the current page are ticked directly; rows on other pages get
                // ticked by SetCheckBoxSelected when they are bound.
                for (int i = 0; i < rowsCount; i++)
                {
                    cell = dataGridView1.Rows[i].Cells["isSelected"] as DataGridViewCheckBoxCell;
                    if (blnOperType)
                    {
                        cell.Value = "1";
                    }
                    else
                    {
                        cell.Value = "0";
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion
        #region 单页全选
        /// <summary>
        /// Works on the visible page only: ticking adds its rows to htIds, and unticking removes
        /// just those rows, keeping selections from other pages.
        /// </summary>
        private void chkAllPage_CheckedChanged(object sender, EventArgs e)
        {
            int rowsCount = dataGridView1.Rows.Count;
            bool blnOperType = chkAllPage.Checked;
            DataGridViewCheckBoxCell cell = null;
            string id = string.Empty;
            string assetCode = string.Empty;
            string stockType = string.Empty;
            string stockStatus = string.Empty;
            string assetStatus = string.Empty;
            for (int i = 0; i < rowsCount; i++)
            {
                cell = dataGridView1.Rows[i].Cells["isSelected"] as DataGridViewCheckBoxCell;
                id = dataGridView1.Rows[i].Cells["id"].Value.ToString();
                assetCode = dataGridView1.Rows[i].Cells["assetCode"].Value.ToString();
                stockType = dataGridView1.Rows[i].Cells["stockType"].Value.ToString();
                stockStatus = dataGridView1.Rows[i].Cells["stockStatusDesc"].Value.ToString();
                assetStatus = dataGridView1.Rows[i].Cells["assetStatus"].Value.ToString();
                if (blnOperType)
                {
                    cell.Value = "1";
                    if (!htIds.Contains(id))
                    {
                        // Convert.ToString turns a null isScrap or isMove into "", keeping seven
                        // fields.
                        htIds.Add(id, id + "," + assetCode + "," + stockType + "," + stockStatus + "," + Convert.ToString(dataGridView1.Rows[i].Cells["isScrap"].Value) + "," + Convert.ToString(dataGridView1.Rows[i].Cells["isMove"].Value) + "," + assetStatus + "");
                    }
                }
                else
                {
                    cell.Value = "0";
                    if (htIds.Contains(id))
                    {
                        htIds.Remove(id);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// 刷新
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Runs when pager1 raises EventPaging; BindAccessGrid reads the page from
        /// pager1.PageCurrent and returns the total count to the pager.
        /// </summary>
        private int pager1_EventPaging(EventPagingArg e)
        {
            StockBLL stockBLL = new StockBLL();
            MsQuery msQuery = new MsQuery(); 
            // Both when ids are ticked with a non-empty GetSelectedId and when nothing is ticked,
            // the batch and state filter is used. The ticks are then restored by
            // SetCheckBoxSelected rather than by narrowing the query.
            if (htIds.Count > 0)
            {
                string ids = GetSelectedId();
                if (!string.IsNullOrEmpty(ids))
                {
                    msQuery = GetQueryClause();
                }
            }
            else
            {
                msQuery = GetQueryClause();
            }
          
            //获取标准列表查询SQL 
            string strQuerySQL = stockBLL.GetStockAstListSQL(msQuery);
            string strQueryField = "*";
            string strPk = "ASSETID";
            string strOrder = "";
            return BindAccessGrid(strQuerySQL, strQueryField, strPk, strOrder);
        }
        /// <summary>
        /// 获取分页数据表的数量和合计的DataSet
        /// </summary>
        /// <returns></returns>
        private DataSet GetGirdSumAndCount()
        {
            // Rebuilds the same list SQL as the grid, so the totals cover the whole filtered
            // result, not just the current page.
            StockBLL stockBLL = new StockBLL();
            MsQuery msQuery = GetQueryClause();
            //获取标准列表查询SQL 
            string strQuerySQL = stockBLL.GetStockAstListSQL(msQuery);
            return stockBLL.GetGirdSumAndCount(strQuerySQL);
        }
        /// <summary>
        /// 绑定分页数据表的数量和合计信息
        /// </summary>
        private void BindAssetsSumAndCount()
        {
            // Called from every BindAccessGrid, so the totals are refreshed on each page change.
            DataSet ds = GetGirdSumAndCount();
            if (ds.Tables.Count > 0)
            {
                DataTable dt = ds.Tables[0];
                if (dt.Rows.Count > 0)
                {
                    // Row 0, column 0 is the quantity sum and column 1 the original-value sum,
                    // matching the captions set below.
                    string strSum = dt.Rows[0][0].ToString();
                    string strResidual = dt.Rows[0][1].ToString();
                    // If either value is blank, both become "0", so the conversions below never
                    // see an empty string.
                    if (string.IsNullOrWhiteSpace(strSum) || string.IsNullOrWhiteSpace(strResidual))
                    {
                        strSum = "0";
                        strResidual = "0";
                    }
                    pager1.IsVisable = true; 
                    // "0" is passed through because "###,###" formats zero as an empty string; any
                    // other value, e.g. 1234567, becomes "1,234,567".
                    pager1.PropertySum = strSum == "0" ? strSum : Convert.ToInt32(strSum).ToString("###,###");
                    // "{0:N}" gives two decimals with the current culture's group separators, e.g.
                    // 12345.5 becomes "12,345.50".
                    pager1.Residual = string.Format("{0:N}", Convert.ToDecimal(strResidual));
                    pager1.PropertySumText = "数量合计：";
                    pager1.ResidualText = "原值合计：";
                     
                }
            }
        }

        #region Windows 窗体设计器生成的代码
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Releases the designer's component container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls and grid columns and wires every handler. isSelected uses "1" and
        /// "0" as TrueValue and FalseValue, which is why the code writes those strings. Each bound
        /// column maps a result column by DataPropertyName, e.g. id to assetId and stockStatusDesc
        /// to stktypedesc.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(eam_stockdetail_list));
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labPYSLC = new System.Windows.Forms.Label();
            this.labPYSL = new System.Windows.Forms.Label();
            this.labSPSLC = new System.Windows.Forms.Label();
            this.labSPSL = new System.Windows.Forms.Label();
            this.labYPSLC = new System.Windows.Forms.Label();
            this.labYPSL = new System.Windows.Forms.Label();
            this.labZSLC = new System.Windows.Forms.Label();
            this.labZSL = new System.Windows.Forms.Label();
            this.lblUserName = new System.Windows.Forms.Label();
            this.lblUser = new System.Windows.Forms.Label();
            this.lblBatchId = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblStockState = new System.Windows.Forms.Label();
            this.cmbStockState = new System.Windows.Forms.ComboBox();
            this.btnHandStock = new System.Windows.Forms.Button();
            this.btnExportExcel = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.chkAllPage = new System.Windows.Forms.CheckBox();
            this.pager1 = new Callemex.UserControlPager.Pager();
            this.chkAll = new System.Windows.Forms.CheckBox();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.txtacccode = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnScrap = new System.Windows.Forms.Button();
            this.btnMove = new System.Windows.Forms.Button();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.dataGridViewCheckBoxColumn1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.isSelected = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.isScrap = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.isMove = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.assetCode = new System.Windows.Forms.DataGridViewLinkColumn();
            this.assetName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.useDetp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.userName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.oriWorth = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.status = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.stockStatusDesc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.stockType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ypCounts = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.spCounts = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.diffCounts = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.stockDt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.stockMemo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.assetInfo = new System.Windows.Forms.DataGridViewLinkColumn();
            this.id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.assetStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(74, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "盘点批次：";
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.labPYSLC);
            this.panel1.Controls.Add(this.labPYSL);
            this.panel1.Controls.Add(this.labSPSLC);
            this.panel1.Controls.Add(this.labSPSL);
            this.panel1.Controls.Add(this.labYPSLC);
            this.panel1.Controls.Add(this.labYPSL);
            this.panel1.Controls.Add(this.labZSLC);
            this.panel1.Controls.Add(this.labZSL);
            this.panel1.Controls.Add(this.lblUserName);
            this.panel1.Controls.Add(this.lblUser);
            this.panel1.Controls.Add(this.lblBatchId);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new System.Drawing.Point(3, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1094, 31);
            this.panel1.TabIndex = 1;
            // 
            // labPYSLC
            // 
            this.labPYSLC.AutoSize = true;
            this.labPYSLC.Location = new System.Drawing.Point(789, 8);
            this.labPYSLC.Name = "labPYSLC";
            this.labPYSLC.Size = new System.Drawing.Size(11, 12);
            this.labPYSLC.TabIndex = 13;
            this.labPYSLC.Text = "0";
            // 
            // labPYSL
            // 
            this.labPYSL.AutoSize = true;
            this.labPYSL.Location = new System.Drawing.Point(723, 8);
            this.labPYSL.Name = "labPYSL";
            this.labPYSL.Size = new System.Drawing.Size(65, 12);
            this.labPYSL.TabIndex = 12;
            this.labPYSL.Text = "盘盈数量：";
            // 
            // labSPSLC
            // 
            this.labSPSLC.AutoSize = true;
            this.labSPSLC.Location = new System.Drawing.Point(683, 8);
            this.labSPSLC.Name = "labSPSLC";
            this.labSPSLC.Size = new System.Drawing.Size(11, 12);
            this.labSPSLC.TabIndex = 11;
            this.labSPSLC.Text = "0";
            // 
            // labSPSL
            // 
            this.labSPSL.AutoSize = true;
            this.labSPSL.Location = new System.Drawing.Point(623, 8);
            this.labSPSL.Name = "labSPSL";
            this.labSPSL.Size = new System.Drawing.Size(65, 12);
            this.labSPSL.TabIndex = 10;
            this.labSPSL.Text = "实盘数量：";
            // 
            // labYPSLC
            // 
            this.labYPSLC.AutoSize = true;
            this.labYPSLC.Location = new System.Drawing.Point(585, 8);
            this.labYPSLC.Name = "labYPSLC";
            this.labYPSLC.Size = new System.Drawing.Size(11, 12);
            this.labYPSLC.TabIndex = 9;
            this.labYPSLC.Text = "0";
            // 
            // labYPSL
            // 
            this.labYPSL.AutoSize = true;
            this.labYPSL.Location = new System.Drawing.Point(521, 8);
            this.labYPSL.Name = "labYPSL";
            this.labYPSL.Size = new System.Drawing.Size(65, 12);
            this.labYPSL.TabIndex = 8;
            this.labYPSL.Text = "应盘数量：";
            // 
            // labZSLC
            // 
            this.labZSLC.AutoSize = true;
            this.labZSLC.Location = new System.Drawing.Point(481, 8);
            this.labZSLC.Name = "labZSLC";
            this.labZSLC.Size = new System.Drawing.Size(11, 12);
            this.labZSLC.TabIndex = 7;
            this.labZSLC.Text = "0";
            // 
            // labZSL
            // 
            this.labZSL.AutoSize = true;
            this.labZSL.Location = new System.Drawing.Point(429, 8);
            this.labZSL.Name = "labZSL";
            this.labZSL.Size = new System.Drawing.Size(53, 12);
            this.labZSL.TabIndex = 6;
            this.labZSL.Text = "总数量：";
            // 
            // lblUserName
            // 
            this.lblUserName.AutoSize = true;
            this.lblUserName.Location = new System.Drawing.Point(346, 8);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(53, 12);
            this.lblUserName.TabIndex = 5;
            this.lblUserName.Text = "盘点人：";
            // 
            // lblUser
            // 
            this.lblUser.AutoSize = true;
            this.lblUser.Location = new System.Drawing.Point(287, 8);
            this.lblUser.Name = "lblUser";
            this.lblUser.Size = new System.Drawing.Size(53, 12);
            this.lblUser.TabIndex = 4;
            this.lblUser.Text = "盘点人：";
            // 
            // lblBatchId
            // 
            this.lblBatchId.AutoSize = true;
            this.lblBatchId.Location = new System.Drawing.Point(146, 8);
            this.lblBatchId.Name = "lblBatchId";
            this.lblBatchId.Size = new System.Drawing.Size(65, 12);
            this.lblBatchId.TabIndex = 3;
            this.lblBatchId.Text = "盘点批次：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 1);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "批次信息：";
            // 
            // lblStockState
            // 
            this.lblStockState.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblStockState.AutoSize = true;
            this.lblStockState.Location = new System.Drawing.Point(501, 51);
            this.lblStockState.Name = "lblStockState";
            this.lblStockState.Size = new System.Drawing.Size(65, 12);
            this.lblStockState.TabIndex = 3;
            this.lblStockState.Text = "盘点状态：";
            // 
            // cmbStockState
            // 
            this.cmbStockState.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbStockState.FormattingEnabled = true;
            this.cmbStockState.Location = new System.Drawing.Point(569, 47);
            this.cmbStockState.Name = "cmbStockState";
            this.cmbStockState.Size = new System.Drawing.Size(105, 20);
            this.cmbStockState.TabIndex = 4;
            this.cmbStockState.SelectedIndexChanged += new System.EventHandler(this.cmbStockState_SelectedIndexChanged);
            // 
            // btnHandStock
            // 
            this.btnHandStock.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnHandStock.Image = ((System.Drawing.Image)(resources.GetObject("btnHandStock.Image")));
            this.btnHandStock.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnHandStock.Location = new System.Drawing.Point(678, 45);
            this.btnHandStock.Name = "btnHandStock";
            this.btnHandStock.Size = new System.Drawing.Size(80, 24);
            this.btnHandStock.TabIndex = 9;
            this.btnHandStock.Text = "手工盘点";
            this.btnHandStock.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnHandStock.UseVisualStyleBackColor = true;
            this.btnHandStock.Click += new System.EventHandler(this.btnHandStock_Click);
            // 
            // btnExportExcel
            // 
            this.btnExportExcel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExportExcel.Image = ((System.Drawing.Image)(resources.GetObject("btnExportExcel.Image")));
            this.btnExportExcel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnExportExcel.Location = new System.Drawing.Point(760, 45);
            this.btnExportExcel.Name = "btnExportExcel";
            this.btnExportExcel.Size = new System.Drawing.Size(80, 24);
            this.btnExportExcel.TabIndex = 12;
            this.btnExportExcel.Text = "导出Excel";
            this.btnExportExcel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnExportExcel.UseVisualStyleBackColor = true;
            this.btnExportExcel.Click += new System.EventHandler(this.btnExportExcel_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
            this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancel.Location = new System.Drawing.Point(1035, 45);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(63, 24);
            this.btnCancel.TabIndex = 20;
            this.btnCancel.Text = "取 消";
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // chkAllPage
            // 
            this.chkAllPage.AutoSize = true;
            this.chkAllPage.Location = new System.Drawing.Point(12, 49);
            this.chkAllPage.Name = "chkAllPage";
            this.chkAllPage.Size = new System.Drawing.Size(72, 16);
            this.chkAllPage.TabIndex = 111;
            this.chkAllPage.Text = "单页全选";
            this.chkAllPage.UseVisualStyleBackColor = true;
            this.chkAllPage.CheckedChanged += new System.EventHandler(this.chkAllPage_CheckedChanged);
            // 
            // pager1
            // 
            this.pager1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pager1.IsVisable = false;
            this.pager1.Location = new System.Drawing.Point(8, 428);
            this.pager1.Name = "pager1";
            this.pager1.NMax = 0;
            this.pager1.PageCount = 0;
            this.pager1.PageCurrent = 0;
            this.pager1.PageSize = 20;
            this.pager1.PropertySum = null;
            this.pager1.PropertySumText = null;
            this.pager1.Residual = null;
            this.pager1.ResidualText = null;
            this.pager1.Size = new System.Drawing.Size(1089, 30);
            this.pager1.TabIndex = 112;
            this.pager1.EventPaging += new Callemex.UserControlPager.EventPagingHandler(this.pager1_EventPaging);
            // 
            // chkAll
            // 
            this.chkAll.AutoSize = true;
            this.chkAll.Location = new System.Drawing.Point(86, 49);
            this.chkAll.Name = "chkAll";
            this.chkAll.Size = new System.Drawing.Size(72, 16);
            this.chkAll.TabIndex = 118;
            this.chkAll.Text = "全部全选";
            this.chkAll.UseVisualStyleBackColor = true;
            this.chkAll.CheckedChanged += new System.EventHandler(this.chkAll_CheckedChanged);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Image = ((System.Drawing.Image)(resources.GetObject("btnRefresh.Image")));
            this.btnRefresh.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRefresh.Location = new System.Drawing.Point(1010, 74);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(40, 15);
            this.btnRefresh.TabIndex = 119;
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // txtacccode
            // 
            this.txtacccode.Location = new System.Drawing.Point(254, 46);
            this.txtacccode.Name = "txtacccode";
            this.txtacccode.Size = new System.Drawing.Size(127, 21);
            this.txtacccode.TabIndex = 121;
            this.txtacccode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtacccode_KeyPress);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(159, 50);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(101, 12);
            this.label3.TabIndex = 120;
            this.label3.Text = "扫描枪扫描登记：";
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDelete.Image = ((System.Drawing.Image)(resources.GetObject("btnDelete.Image")));
            this.btnDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDelete.Location = new System.Drawing.Point(972, 45);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(63, 24);
            this.btnDelete.TabIndex = 19;
            this.btnDelete.Text = "删 除";
            this.btnDelete.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnScrap
            // 
            this.btnScrap.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnScrap.Image = ((System.Drawing.Image)(resources.GetObject("btnScrap.Image")));
            this.btnScrap.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnScrap.Location = new System.Drawing.Point(908, 45);
            this.btnScrap.Name = "btnScrap";
            this.btnScrap.Size = new System.Drawing.Size(63, 24);
            this.btnScrap.TabIndex = 17;
            this.btnScrap.Text = "处 置";
            this.btnScrap.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnScrap.UseVisualStyleBackColor = true;
            this.btnScrap.Click += new System.EventHandler(this.btnScrap_Click);
            // 
            // btnMove
            // 
            this.btnMove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnMove.Image = ((System.Drawing.Image)(resources.GetObject("btnMove.Image")));
            this.btnMove.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnMove.Location = new System.Drawing.Point(843, 45);
            this.btnMove.Name = "btnMove";
            this.btnMove.Size = new System.Drawing.Size(63, 24);
            this.btnMove.TabIndex = 11;
            this.btnMove.Text = "调 拔";
            this.btnMove.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnMove.UseVisualStyleBackColor = true;
            this.btnMove.Click += new System.EventHandler(this.btnMove_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.isSelected,
            this.isScrap,
            this.isMove,
            this.assetCode,
            this.assetName,
            this.useDetp,
            this.userName,
            this.oriWorth,
            this.status,
            this.stockStatusDesc,
            this.stockType,
            this.ypCounts,
            this.spCounts,
            this.diffCounts,
            this.stockDt,
            this.stockMemo,
            this.assetInfo,
            this.id,
            this.assetStatus});
            this.dataGridView1.GridColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.dataGridView1.Location = new System.Drawing.Point(8, 73);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(1084, 349);
            this.dataGridView1.TabIndex = 122;
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            // 
            // dataGridViewCheckBoxColumn1
            // 
            this.dataGridViewCheckBoxColumn1.FalseValue = "0";
            this.dataGridViewCheckBoxColumn1.HeaderText = "";
            this.dataGridViewCheckBoxColumn1.Name = "dataGridViewCheckBoxColumn1";
            this.dataGridViewCheckBoxColumn1.TrueValue = "1";
            this.dataGridViewCheckBoxColumn1.Width = 20;
            // 
            // isSelected
            // 
            this.isSelected.FalseValue = "0";
            this.isSelected.HeaderText = "";
            this.isSelected.Name = "isSelected";
            this.isSelected.TrueValue = "1";
            this.isSelected.Width = 20;
            // 
            // isScrap
            // 
            this.isScrap.DataPropertyName = "isScrap";
            this.isScrap.HeaderText = "是否已处置";
            this.isScrap.Name = "isScrap";
            this.isScrap.Visible = false;
            // 
            // isMove
            // 
            this.isMove.DataPropertyName = "isMove";
            this.isMove.HeaderText = "是否已调拨";
            this.isMove.Name = "isMove";
            this.isMove.Visible = false;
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
            // useDetp
            // 
            this.useDetp.DataPropertyName = "DeptName";
            this.useDetp.HeaderText = "使用部门";
            this.useDetp.Name = "useDetp";
            // 
            // userName
            // 
            this.userName.DataPropertyName = "UserName";
            this.userName.HeaderText = "使用人员";
            this.userName.Name = "userName";
            this.userName.Width = 80;
            // 
            // oriWorth
            // 
            this.oriWorth.DataPropertyName = "OriWorth";
            this.oriWorth.HeaderText = "原值";
            this.oriWorth.Name = "oriWorth";
            this.oriWorth.Width = 80;
            // 
            // status
            // 
            this.status.DataPropertyName = "statusDesc";
            this.status.HeaderText = "状态";
            this.status.Name = "status";
            this.status.Width = 60;
            // 
            // stockStatusDesc
            // 
            this.stockStatusDesc.DataPropertyName = "stktypedesc";
            this.stockStatusDesc.HeaderText = "盘点状态";
            this.stockStatusDesc.Name = "stockStatusDesc";
            this.stockStatusDesc.Width = 80;
            // 
            // stockType
            // 
            this.stockType.DataPropertyName = "stockType";
            this.stockType.HeaderText = "stockType";
            this.stockType.Name = "stockType";
            this.stockType.Visible = false;
            // 
            // ypCounts
            // 
            this.ypCounts.DataPropertyName = "ypCounts";
            this.ypCounts.HeaderText = "应盘数量";
            this.ypCounts.Name = "ypCounts";
            // 
            // spCounts
            // 
            this.spCounts.DataPropertyName = "spCounts";
            this.spCounts.HeaderText = "实盘数量";
            this.spCounts.Name = "spCounts";
            this.spCounts.Width = 120;
            // 
            // diffCounts
            // 
            this.diffCounts.DataPropertyName = "diffCounts";
            this.diffCounts.HeaderText = "数量差异";
            this.diffCounts.Name = "diffCounts";
            // 
            // stockDt
            // 
            this.stockDt.DataPropertyName = "stockDt";
            this.stockDt.HeaderText = "盘点时间";
            this.stockDt.Name = "stockDt";
            this.stockDt.Width = 120;
            // 
            // stockMemo
            // 
            this.stockMemo.DataPropertyName = "stockMemo";
            this.stockMemo.HeaderText = "盘点说明";
            this.stockMemo.Name = "stockMemo";
            this.stockMemo.Width = 120;
            // 
            // assetInfo
            // 
            this.assetInfo.HeaderText = "";
            this.assetInfo.Name = "assetInfo";
            this.assetInfo.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.assetInfo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.assetInfo.Text = "最新资产信息";
            this.assetInfo.UseColumnTextForLinkValue = true;
            this.assetInfo.Width = 120;
            // 
            // id
            // 
            this.id.DataPropertyName = "assetId";
            this.id.HeaderText = "id";
            this.id.Name = "id";
            this.id.Visible = false;
            // 
            // assetStatus
            // 
            this.assetStatus.DataPropertyName = "assetStatus";
            this.assetStatus.HeaderText = "assetStatus";
            this.assetStatus.MinimumWidth = 2;
            this.assetStatus.Name = "assetStatus";
            this.assetStatus.Width = 2;
            // 
            // eam_stockdetail_list
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(1104, 487);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.txtacccode);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.chkAll);
            this.Controls.Add(this.pager1);
            this.Controls.Add(this.chkAllPage);
            this.Controls.Add(this.cmbStockState);
            this.Controls.Add(this.lblStockState);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnRefresh);
            this.Controls.Add(this.btnHandStock);
            this.Controls.Add(this.btnExportExcel);
            this.Controls.Add(this.btnMove);
            this.Controls.Add(this.btnScrap);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnCancel);
            this.Name = "eam_stockdetail_list";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "盘点批次明细";
            this.Load += new System.EventHandler(this.eam_stockdetail_list_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblUserName;
        private System.Windows.Forms.Label lblUser;
        private System.Windows.Forms.Label lblBatchId;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblStockState;
        private System.Windows.Forms.ComboBox cmbStockState;
        private System.Windows.Forms.Button btnHandStock;
        private System.Windows.Forms.Button btnExportExcel;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.CheckBox chkAllPage;
        /// <summary>
        /// Supplies page size and current page to BindAccessGrid and raises EventPaging on page
        /// changes.
        /// </summary>
        private Callemex.UserControlPager.Pager pager1;
        private System.Windows.Forms.CheckBox chkAll;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn1;
        /// <summary>
        /// Scan input; its Enter key runs the lookup in txtacccode_KeyPress.
        /// </summary>
        private System.Windows.Forms.TextBox txtacccode;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnScrap;
        private System.Windows.Forms.Button btnMove;
        private System.Windows.Forms.DataGridView dataGridView1;
        /// <summary>
        /// Shows arrSum[3] from GetStockAstSumCount.
        /// </summary>
        private System.Windows.Forms.Label labPYSLC;
        private System.Windows.Forms.Label labPYSL;
        private System.Windows.Forms.Label labSPSLC;
        private System.Windows.Forms.Label labSPSL;
        private System.Windows.Forms.Label labYPSLC;
        private System.Windows.Forms.Label labYPSL;
        /// <summary>
        /// Shows arrSum[0] from GetStockAstSumCount.
        /// </summary>
        private System.Windows.Forms.Label labZSLC;
        private System.Windows.Forms.Label labZSL;
        /// <summary>
        /// Tick column; the click and select-all handlers mirror its state into htIds.
        /// </summary>
        private System.Windows.Forms.DataGridViewCheckBoxColumn isSelected;
        /// <summary>
        /// Hidden flag stored as field 4 of each record and read by getScrapKeyIds.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn isScrap;
        private System.Windows.Forms.DataGridViewTextBoxColumn isMove;
        /// <summary>
        /// Link column whose click opens eam_stock_view for the row's asset.
        /// </summary>
        private System.Windows.Forms.DataGridViewLinkColumn assetCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn assetName;
        private System.Windows.Forms.DataGridViewTextBoxColumn useDetp;
        private System.Windows.Forms.DataGridViewTextBoxColumn userName;
        private System.Windows.Forms.DataGridViewTextBoxColumn oriWorth;
        private System.Windows.Forms.DataGridViewTextBoxColumn status;
        private System.Windows.Forms.DataGridViewTextBoxColumn stockStatusDesc;
        /// <summary>
        /// Hidden stock type stored as field 2 and tested by the action rules.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn stockType;
        private System.Windows.Forms.DataGridViewTextBoxColumn ypCounts;
        private System.Windows.Forms.DataGridViewTextBoxColumn spCounts;
        private System.Windows.Forms.DataGridViewTextBoxColumn diffCounts;
        private System.Windows.Forms.DataGridViewTextBoxColumn stockDt;
        private System.Windows.Forms.DataGridViewTextBoxColumn stockMemo;
        /// <summary>
        /// Link column with fixed text whose click opens eam_mgtframe_view.
        /// </summary>
        private System.Windows.Forms.DataGridViewLinkColumn assetInfo;
        /// <summary>
        /// Hidden asset id, the key of htIds.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn id;
        /// <summary>
        /// Only two pixels wide, yet it supplies field 6, which GetSelectedStatus tests.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn assetStatus;
        #endregion
    }
}
