/*
 * Shows a paged grid of assets and lets the user filter it, tick assets across pages and start one
 * action on the ticked set: 领用, 退库, 借用, 调拨, 维修 or 处置. Every bind goes through GetQueryClause,
 * which builds an MsQuery from the filter controls. It adds either the advanced-search clause
 * (strQueryClause) or the clause derived from the operType page parameter (strStatusClause), never
 * both. BindGridView then resets the pager to page 1 and calls BindAccessGrid, which fetches one
 * page through PageDataBLL and refreshes the totals. Ticked assets live in htIds across rebinds
 * and pages, keyed by assetId, with the value "assetId,assetCode,dic7,dic3,quantity,status". The
 * check box handlers, the scan box and the action buttons all read or write that shared table.
 * Each action checks the status and quantity of the ticked assets, opens its edit dialog with the
 * comma-joined ids, then rebinds and clears the selection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Callemex.Message;
using System.Collections;
using Callemex.UserControlPager;
using Callemex.Interface;
using Callemex.SysLogin.WinForm;

namespace Callemex.Asm.WinForm
{
    /// <summary>
    /// 日常管理登记列表窗口
    /// </summary>
    public partial class eam_borrow_list : System.Windows.Forms.Form
    {
        #region 类级内部变量

        /// <summary>
        /// 状态
        /// </summary>
        private string _operType = string.Empty;
        /// <summary>
        /// 清空查询条件
        /// </summary>
        private string _clearquery = string.Empty;

        /// <summary>
        /// 菜单编号
        /// </summary>
        private string _menuId = string.Empty;

        /// <summary>
        /// 传递过来的参数集合
        /// </summary>
        private Hashtable htParams = new Hashtable();
        /// <summary>
        /// 查询条件子串
        /// </summary>
        private string strQueryClause = string.Empty;
        /// <summary>
        /// 状态查询条件子串
        /// </summary>
        private string strStatusClause = string.Empty;

        /// <summary>
        /// 复选框选中的id集合
        /// </summary>
        private Hashtable htIds = new Hashtable();

        #endregion

        #region 类级构造函数

        /// <summary>
        /// Construction order matters: the combo box and date pickers are prepared first, then page
        /// parameters are parsed, and only then are the status and clause fields set and the first
        /// page bound, because GetQueryClause reads all of them.
        /// </summary>
        public eam_borrow_list()
        {
            InitializeComponent();
            // Opening the calendar also switches the picker to a visible yyyy-MM-dd format.
            // Picking the date already held raises no ValueChanged, so without this hook the blank
            // "  " format set in initComBoxControl would stay and the date would not count as a
            // filter.
            dtpRegStart.DropDown += dtpRegStart_ValueChanged;
            dtpRegEnd.DropDown += dtpRegEnd_ValueChanged;
            // Only the designer's columns are shown, matched to dataset columns by
            // DataPropertyName; extra columns returned by the query are not added to the grid.
            dataGridView1.AutoGenerateColumns = false;
            // The combo box must be bound before BindGridView runs, because GetQueryClause casts
            // cbAssetType.SelectedItem to DictLib.
            this.initComBoxControl();
            // 获取传递过来的参数
            try
            {
                // Parameters arrive as "key=value" pairs joined by '&'. For example,
                // "operType=5&clearquery=1" becomes htParams {operType:"5", clearquery:"1"}.
                string pageParams = HomeForm.pageParams;
                if (!string.IsNullOrEmpty(pageParams))
                {
                    htParams.Clear();
                    string[] strPageParams;
                    strPageParams = pageParams.Split('&');

                    for (int i = 0; i < strPageParams.Length; i++)
                    {
                        string[] sPageParams = strPageParams[i].Split('=');
                        // A pair with no '=' makes the [1] index throw, and a repeated key makes
                        // Hashtable.Add throw. Either error goes to the catch below, so the first
                        // bind is skipped. For "a=b=c" only "b" is kept.
                        htParams.Add(sPageParams[0], sPageParams[1]);
                    }
                }
                // SetStatusClause and ClearQueryClause only read htParams here, because the
                // operType and clearquery properties cannot be set until the constructor has
                // returned.
                this.SetStatusClause();
                this.ClearQueryClause();
                BindGridView();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        #endregion

        #region 访问器
        /// <summary>
        /// 状态
        /// </summary>
        public string operType
        {
            // _operType is passed to every edit dialog. A non-empty value overrides
            // htParams["operType"] the next time SetStatusClause runs, but only if that key came
            // in the page parameters.
            get { return _operType; }
            set { _operType = value; }
        }
        /// <summary>
        /// 清空查询条件
        /// </summary>
        public string clearquery
        {
            // A non-empty value replaces htParams["clearquery"] in ClearQueryClause, but only if
            // that key came in the page parameters. doClearQuery calls ClearQueryClause again, so
            // setting this affects later Clear clicks.
            get { return _clearquery; }
            set { _clearquery = value; }
        }
        /// <summary>
        /// 菜单编号
        /// </summary>
        public string menuId
        {
            get { return _menuId; }
            set { _menuId = value; }
        }

        #endregion

        #region 事件

        #region 查询按钮单击 btnQuery_Click
        /// <summary>
        /// 查询按钮
        /// </summary>
        private void btnQuery_Click(object sender, EventArgs e)
        {
            // The advanced-search dialog opens only when the page parameters carried an operType;
            // otherwise the click does nothing.
            eam_mgtquery_search formMgtquerysearch = null;

            if (htParams.ContainsKey("operType"))
            {
                formMgtquerysearch = new eam_mgtquery_search("1", htParams["operType"].ToString(), "");
                System.Drawing.Rectangle rec = new System.Drawing.Rectangle();
                rec = System.Windows.Forms.Screen.GetWorkingArea(this);
                if (null != formMgtquerysearch)
                {
                    // The dialog height is 80% of the working area of the screen holding this
                    // form; for a 1040-pixel-high area that is 832 pixels.
                    formMgtquerysearch.Height = (int)(rec.Height * 0.8);
                    if (DialogResult.OK == formMgtquerysearch.ShowDialog())
                    {
                        // The dialog's clause replaces any earlier one. Because it is usually
                        // non-empty, GetQueryClause then leaves out strStatusClause, so the
                        // operType status filter no longer applies.
                        strQueryClause = formMgtquerysearch.strClause;
                        BindGridView();
                    }
                    // A form shown with ShowDialog is hidden, not disposed, when it closes, so it
                    // is disposed here by hand.
                    formMgtquerysearch.Dispose();
                }
            }
        }
        #endregion

        #region 领用按钮单击 btnapply_Click
        /// <summary>
        /// 领用按钮
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            // The first check runs on the ticked assets' stored status: for 领用 only status 001001,
            // which GetQueryClause maps from "在库", passes. Any other status returns a list of
            // codes and stops the action.
            string statusTip = this.GetSelectedStatus("领用");
            if (statusTip != "")
            {
                MessageBox.Show(statusTip + "资产状态不允许领用", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            string id = string.Empty;
            id = this.GetSelectedId();
            // The quantity check runs only when something is ticked. With nothing ticked the edit
            // dialog still opens, with an empty id list.
            if (!String.IsNullOrEmpty(id))
            {
                dataGridView1.ClearSelection();
                AsmCustomizeBLL custBll = new AsmCustomizeBLL();
                // ValidateIsCanOperate receives the whole htIds table. The part of its result
                // after the first '_' is shown as the offending assets, and any non-empty value
                // there aborts. A result with no '_' would make tip[1] throw.
                string result = custBll.ValidateIsCanOperate(htIds);
                string[] tip = result.Split('_');
                if (!string.IsNullOrEmpty(tip[1]))
                {
                    MessageBox.Show("资产" + tip[1] + "数量不为 1，不可领用！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
            }
            eam_apply_edit formapplyedit = null;
            // 添加了窗体编辑保存对当前窗体列表窗体的刷新方法
            formapplyedit = new eam_apply_edit("", id, _operType);
            formapplyedit.rl += new eam_apply_edit.ReturnListid(BindGridView);
            if (null != formapplyedit)
            {
                System.Drawing.Rectangle rec = new System.Drawing.Rectangle();
                rec = System.Windows.Forms.Screen.GetWorkingArea(this);
                formapplyedit.Height = (int)(rec.Height * 0.8);
                formapplyedit.ShowDialog();
                formapplyedit.Dispose();
            }
            // After the dialog closes, the list is rebound from page 1 and the selection is
            // dropped, because the dialog may have changed the statuses that the ticks were
            // checked against.
            BindGridView();
            ClearSelection();
        }
        #endregion

        #region 退库按钮单击 btnRevert_Click
        /// <summary>
        /// 退库按钮
        /// </summary>
        private void btnRevert_Click(object sender, EventArgs e)
        {
            // For 退库 only status 001002, which GetQueryClause maps from "使用", passes the status
            // check.
            string statusTip = this.GetSelectedStatus("退库");
            if (statusTip != "")
            {
                MessageBox.Show(statusTip + "资产状态不允许退库", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            string id = string.Empty;
            id = this.GetSelectedId();
            if (!String.IsNullOrEmpty(id))
            {
                dataGridView1.ClearSelection();
                AsmCustomizeBLL custBll = new AsmCustomizeBLL();
                string result = custBll.ValidateIsCanOperate(htIds);
                string[] tip = result.Split('_');
                if (!string.IsNullOrEmpty(tip[1]))
                {
                    MessageBox.Show("资产" + tip[1] + "数量不为 1，不可退库！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
            }
            // The same flow as 领用: quantity-checked ids and _operType go to the 退库 dialog, whose
            // rl event triggers a rebind.
            eam_revert_edit formReVertEdit = null;
            // 添加了窗体编辑保存对当前窗体列表窗体的刷新方法
            formReVertEdit = new eam_revert_edit("", id, _operType);
            //退库申请界面刷新方法
            formReVertEdit.rl += new eam_revert_edit.ReturnListid(BindGridView);
            if (null != formReVertEdit)
            {
                System.Drawing.Rectangle rec = new System.Drawing.Rectangle();
                rec = System.Windows.Forms.Screen.GetWorkingArea(this);
                formReVertEdit.Height = (int)(rec.Height * 0.8);
                formReVertEdit.ShowDialog();
                formReVertEdit.Dispose();
            }
            BindGridView();
            ClearSelection();
        }

        #endregion

        #region 借用按钮单击 btnBorrow_Click
        /// <summary>
        /// 借用按钮
        /// </summary>
        private void btnBorrow_Click(object sender, EventArgs e)
        {
            // For 借用 only status 001001 ("在库" in GetQueryClause) passes the status check.
            string statusTip = this.GetSelectedStatus("借用");
            if (statusTip != "")
            {
                MessageBox.Show(statusTip + "资产状态不允许借用", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            string id = string.Empty;
            id = GetSelectedId();
            if (!String.IsNullOrEmpty(id))
            {
                dataGridView1.ClearSelection();
                AsmCustomizeBLL custBll = new AsmCustomizeBLL();
                string result = custBll.ValidateIsCanOperate(htIds);
                string[] tip = result.Split('_');
                if (!string.IsNullOrEmpty(tip[1]))
                {
                    MessageBox.Show("资产" + tip[1] + "数量不为 1，不可借用！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
            }
            // The 借用 dialog follows the same pattern: ids plus _operType in, rl event wired to
            // BindGridView, then a rebind and ClearSelection after it closes.
            eam_borrow_edit formBorrowEdit = null;
            // 添加了窗体编辑保存对当前窗体列表窗体的刷新方法
            formBorrowEdit = new eam_borrow_edit("", id, _operType);
            //添加了窗体编辑保存对当前窗体列表窗体的刷新方法
            formBorrowEdit.rl += new eam_borrow_edit.ReturnListid(BindGridView);
            if (null != formBorrowEdit)
            {
                System.Drawing.Rectangle rec = new System.Drawing.Rectangle();
                rec = System.Windows.Forms.Screen.GetWorkingArea(this);
                formBorrowEdit.Height = (int)(rec.Height * 0.8);
                formBorrowEdit.ShowDialog();
                formBorrowEdit.Dispose();
            }
            BindGridView();
            ClearSelection();
        }
        #endregion

        #region 窗体加载事件 eam_borrow_list_Load
        /// <summary>
        /// 窗体加载事件
        /// </summary>
        private void eam_borrow_list_Load(object sender, EventArgs e)
        {

            // The constructor already bound the first page, and the grid selects its first row by
            // default; clearing that avoids a highlighted row nobody chose.
            if (this.dataGridView1.Rows.Count > 0)
            {
                this.dataGridView1.Rows[0].Selected = false;
            }
            // SetGridViewStyle takes the grid by ref and applies the shared grid look after the
            // designer settings.
            SetControlStyle setStyle = new SetControlStyle();
            //设置DataGridView的样式
            setStyle.SetGridViewStyle(ref dataGridView1);
            //查询条件"扫描枪扫描登记"默认光标落在该文本框
            txtacccode.Focus();
            //窗体的键事件设置为true
            this.KeyPreview = true;
            // KeyPreview lets the form see key presses before the focused control, so this handler
            // runs for Enter typed in the scan box.
            this.KeyDown += new KeyEventHandler(eam_mgt_edit_KeyDown);
        }

        #endregion

        #region 界面键盘事件 eam_mgt_edit_KeyDown
        /// <summary>
        /// 扫描登记文本框中按回车时，全选其内容并保持焦点
        /// </summary>
        private void eam_mgt_edit_KeyDown(object sender, KeyEventArgs e)
        {

            // KeyDown fires before KeyPress, so the scanned text is selected first and
            // txtacccode_KeyPress still searches the full text. The next scan then overwrites it
            // instead of appending.
            if (e.KeyCode == Keys.Return && txtacccode.Focused)
            {
                txtacccode.Select(0, txtacccode.Text.Length);
                txtacccode.Focus();
            }
        }
        #endregion

        #region 列表单元格点击 dataGridView1_CellContentClick
        /// <summary>
        /// Grid单元格点击：编号列打开资产查看，复选框列维护选中集合
        /// </summary>
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // A negative row index means the header was clicked; there is no data row to read.
            if (e.RowIndex < 0) return;
            System.Drawing.Rectangle rec = new System.Drawing.Rectangle();
            rec = System.Windows.Forms.Screen.GetWorkingArea(this);
            AssetBLL assetBll = new AssetBLL();

            DataGridViewColumn col = dataGridView1.Columns[e.ColumnIndex];
            string assetCode = string.Empty;
            string assetId = string.Empty;
            string isZhanYongCode = string.Empty;
            string isFrozenCode = string.Empty;
            string quantity = string.Empty;
            string status = string.Empty;
            // The hidden id, status and flag cells are read on every click, whichever column was
            // hit. They supply both the view dialog and the htIds entry, whose layout must match
            // what GetSelectedStatus splits.
            assetId = dataGridView1.Rows[e.RowIndex].Cells["assetId"].Value.ToString();
            assetCode = dataGridView1.Rows[e.RowIndex].Cells["assetCode"].Value.ToString();
            isZhanYongCode = dataGridView1.Rows[e.RowIndex].Cells["isZhanYongCode"].Value.ToString();
            isFrozenCode = dataGridView1.Rows[e.RowIndex].Cells["isFrozenCode"].Value.ToString();
            quantity = dataGridView1.Rows[e.RowIndex].Cells["quantity"].Value.ToString();
            status = dataGridView1.Rows[e.RowIndex].Cells["statusCode"].Value.ToString();

            // 判断类型
            if (col is DataGridViewLinkColumn)
            {
                // Only the assetCode column is a link column, so this branch means the user
                // clicked an asset code.
                assetCode = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();

                eam_mgtframe_view formMgtFrameView = null;
                // The detail view is opened by assetId, not by the code just read. It is sized to
                // 80% of the working-area height and 65% of its width.
                formMgtFrameView = new eam_mgtframe_view(assetId);
                if (null != formMgtFrameView)
                {
                    formMgtFrameView.Height = (int)(rec.Height * 0.8);
                    formMgtFrameView.Width = (int)(rec.Width * 0.65);
                    formMgtFrameView.ShowDialog();
                    formMgtFrameView.Dispose();
                }
            }
            else if (col is DataGridViewCheckBoxColumn)
            {
                // Only the isSelected column is a check box column, so this branch keeps htIds in
                // step with that row's tick.
                DataGridViewCheckBoxCell chk = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewCheckBoxCell;
                // 判断如果当前是选中状态，添加或修改Hashtable;否则，从Hashtable移除
                string IscheckBox = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue.ToString();
                // CellContentClick fires before the toggled value is committed, so Value still
                // holds the old state. EditedFormattedValue already shows the new one as "True" or
                // "False". The Contains guards make repeated clicks harmless.
                if (IscheckBox.Equals("True") && !htIds.Contains(assetId))
                {
                    // The value keeps the row's data so later checks need no grid access: index 1
                    // is the asset code and index 5 the status code. None of the six parts may
                    // contain a comma.
                    htIds.Add(assetId, assetId + "," + assetCode + "," + isZhanYongCode + "," + isFrozenCode + "," + quantity + "," + status);
                }
                else if (IscheckBox.Equals("False") && htIds.Contains(assetId))
                {
                    htIds.Remove(assetId);
                }
            }
        }
        #endregion

        #region 列表鼠标移动 dataGridView1_MouseMove
        private void dataGridView1_MouseMove(object sender, MouseEventArgs e)
        {
        }
        #endregion

        #region 刷新按钮单击 btnRefresh_Click
        /// <summary>
        /// 刷新按钮
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {

        }

        #endregion

        #region 登记日期OnChanged dtpRegStart_ValueChanged
        /// <summary>
        /// 登记日期
        /// </summary>
        private void dtpRegStart_ValueChanged(object sender, EventArgs e)
        {
            dtpRegStart.Format = DateTimePickerFormat.Custom;
            dtpRegStart.CustomFormat = "yyyy-MM-dd";
        }
        #endregion

        #region 登记日期OnChanged dtpRegEnd_ValueChanged
        /// <summary>
        /// 登记日期
        /// </summary>
        private void dtpRegEnd_ValueChanged(object sender, EventArgs e)
        {
            dtpRegEnd.Format = DateTimePickerFormat.Custom;
            dtpRegEnd.CustomFormat = "yyyy-MM-dd";
        }
        #endregion

        #region 清楚选择
        /// <summary>
        /// 清楚选择
        /// </summary>
        private void ClearSelection()
        {
            // Unticks only the rows of the page now shown. Other pages are reset simply because
            // htIds is cleared below.
            int cnt = dataGridView1.Rows.Count;
            DataGridViewCheckBoxCell chk = null;
            for (int row = 0; row < cnt; row++)
            {
                chk = dataGridView1.Rows[row].Cells["isSelected"] as DataGridViewCheckBoxCell;
                string IscheckBox = dataGridView1.Rows[row].Cells["isSelected"].EditedFormattedValue.ToString();
                if (IscheckBox.Equals("True"))
                {
                    // "0" is the isSelected column's FalseValue, so the cell shows as unticked.
                    chk.Value = "0";
                }
            }
            // Setting these raises their CheckedChanged handlers when they were ticked: chkAll's
            // unticked branch clears htIds, and chkAllPage's removes this page's ids. htIds is
            // then cleared anyway, whatever ran.
            chkAll.Checked = false;
            chkAllPage.Checked = false;
            htIds.Clear();
        }
        #endregion
        #endregion

        #region 类级自定义函数

        #region 绑定表格数据
        /// <summary>
        /// 绑定表格数据
        /// </summary>
        private void BindGridView()
        {
            try
            {
                // Every call jumps back to page 1 with 20 rows per page, so a rebind after an
                // action never stays on a later page.
                AssetBLL assetBll = new AssetBLL();
                MsQuery querys = GetQueryClause();
                pager1.PageCurrent = 1;
                pager1.PageSize = 20;
                pager1.Bind();
                MsQuery msQuery = GetQueryClause();
                // GetAssetListSQL turns the MsQuery into SQL text, which is passed to
                // BindAccessGrid as the "table" so the paging query runs over it.
                string table = assetBll.GetAssetListSQL(msQuery);//查询表名获取SQL
                //查询字段
                string field = "*";
                //主键
                string pk = "assetId";
                //查询条件
                string strCondition = "";
                // All columns, paged by assetId; the condition is empty because every filter is
                // already inside the generated SQL.
                BindAccessGrid(table, field, pk, strCondition);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        #endregion



        #region
        /// <summary>
        /// 带入参数msQuery绑定Grid
        /// </summary>
        private void BindGridView(MsQuery msQuery)
        {
            try
            {
                // Same flow as the parameterless overload, but the caller supplies the MsQuery.
                // The scan box uses it to show only scanned assets.
                AssetBLL assetBll = new AssetBLL();
                pager1.PageCurrent = 1;
                pager1.PageSize = 20;
                pager1.Bind();
                string sql = assetBll.GetAssetListSQL(msQuery);//查询表
                //查询字段
                string field = "*";
                //主键
                string pk = "assetId";
                //查询条件
                string strCondition = "";
                BindAccessGrid(sql, field, pk, strCondition);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        #endregion

        /// <summary>
        /// 获取最终需要操作的 ID 集合
        /// </summary>
        /// <returns></returns>
        private string GetSelectedId()
        {
            // Builds the comma-joined key list handed to the edit dialogs and paging query. It
            // returns empty when nothing is ticked.
            string strIds = string.Empty;
            StringBuilder sbId = new StringBuilder();
            if (htIds != null && htIds.Count > 0)
            {
                foreach (DictionaryEntry entry in htIds)
                {
                    // Keys come out in Hashtable order, which is not the order they were ticked.
                    // For keys 12 and 15 the result is "12,15" or "15,12".
                    sbId.Append(string.IsNullOrEmpty(sbId.ToString()) ? entry.Key.ToString() : "," + entry.Key.ToString());
                }
                strIds = sbId.ToString().Trim(',');
            }

            return strIds;
        }

        /// <summary>
        /// 根据操作类型判断资产状态是否符合要求
        /// </summary>
        /// <returns></returns>
        private string GetSelectedStatus(string type)
        {
            // Returns the asset codes, comma-joined, of ticked assets whose status the action does
            // not allow. An empty string means all pass, nothing is ticked, or the action name is
            // not one of the six handled.
            string strTips = string.Empty;
            StringBuilder sbName = new StringBuilder();
            if (htIds != null && htIds.Count > 0)
            {
                // Allowed status codes per action: 借用 and 领用 take 001001; 调拨 and 退库 take 001002;
                // 维修 takes 001001 or 001002; 处置 takes 001001, 001002 or 001006.
                if (type == "借用")
                {
                    foreach (var id in htIds)
                    {
                        DictionaryEntry entry = (DictionaryEntry)id;
                        char[] trimssempty = new char[] { ',' };
                        // The stored value is split on commas: index 5 is the status and index 1
                        // the asset code, matching the order used wherever htIds entries are
                        // added.
                        string status = entry.Value.ToString().Split(trimssempty)[5].ToString();
                        string assetCode = entry.Value.ToString().Split(trimssempty)[1].ToString();
                        if (status == "001001")
                        {
                            strTips = "";
                        }
                        else
                        {
                            // With two rejected assets X1 and X2 the builder holds ",X1,X2", and
                            // the Trim below turns it into "X1,X2".
                            sbName.Append(string.IsNullOrEmpty(assetCode) ? assetCode : "," + assetCode);
                        }

                    }
                }
                else if (type == "调拨")
                {
                    foreach (var id in htIds)
                    {
                        DictionaryEntry entry = (DictionaryEntry)id;
                        char[] trimssempty = new char[] { ',' };
                        string status = entry.Value.ToString().Split(trimssempty)[5].ToString();
                        string assetCode = entry.Value.ToString().Split(trimssempty)[1].ToString();
                        if (status == "001002")
                        {
                            strTips = "";
                        }
                        else
                        {
                            sbName.Append(string.IsNullOrEmpty(assetCode) ? assetCode : "," + assetCode);
                        }

                    }
                }
                else if (type == "维修")
                {
                    foreach (var id in htIds)
                    {
                        DictionaryEntry entry = (DictionaryEntry)id;
                        char[] trimssempty = new char[] { ',' };
                        string status = entry.Value.ToString().Split(trimssempty)[5].ToString();
                        string assetCode = entry.Value.ToString().Split(trimssempty)[1].ToString();
                        if (status == "001001" || status == "001002")
                        {
                            strTips = "";
                        }
                        else
                        {
                            sbName.Append(string.IsNullOrEmpty(assetCode) ? assetCode : "," + assetCode);
                        }

                    }
                }
                else if (type == "处置")
                {
                    foreach (var id in htIds)
                    {
                        DictionaryEntry entry = (DictionaryEntry)id;
                        char[] trimssempty = new char[] { ',' };
                        string status = entry.Value.ToString().Split(trimssempty)[5].ToString();
                        string assetCode = entry.Value.ToString().Split(trimssempty)[1].ToString();
                        if (status == "001001" || status == "001002" || status == "001006")
                        {
                            strTips = "";
                        }
                        else
                        {
                            sbName.Append(string.IsNullOrEmpty(assetCode) ? assetCode : "," + assetCode);
                        }

                    }
                }
                else if (type == "领用")
                {
                    foreach (var id in htIds)
                    {
                        DictionaryEntry entry = (DictionaryEntry)id;
                        char[] trimssempty = new char[] { ',' };
                        string status = entry.Value.ToString().Split(trimssempty)[5].ToString();
                        string assetCode = entry.Value.ToString().Split(trimssempty)[1].ToString();
                        if (status == "001001")
                        {
                            strTips = "";
                        }
                        else
                        {
                            sbName.Append(string.IsNullOrEmpty(assetCode) ? assetCode : "," + assetCode);
                        }

                    }
                }
                else if (type == "退库")
                {
                    foreach (var id in htIds)
                    {
                        DictionaryEntry entry = (DictionaryEntry)id;
                        char[] trimssempty = new char[] { ',' };
                        string status = entry.Value.ToString().Split(trimssempty)[5].ToString();
                        string assetCode = entry.Value.ToString().Split(trimssempty)[1].ToString();
                        if (status == "001002")
                        {
                            strTips = "";
                        }
                        else
                        {
                            sbName.Append(string.IsNullOrEmpty(assetCode) ? assetCode : "," + assetCode);
                        }

                    }
                }
                // Only the rejected codes decide the result; passing assets add nothing to it.
                strTips = sbName.ToString().Trim(',');
            }
            return strTips;
        }

        /// <summary>
        /// 不同操作类型状态过滤（1.全部登记操作列表）
        /// </summary>
        private void SetStatusClause()
        {
            // A non-empty operType property replaces the page parameter, but only when the page
            // parameters already had an operType key.
            if (htParams.ContainsKey("operType") && !string.IsNullOrEmpty(_operType))
            {
                htParams["operType"] = operType;
            }

            if (htParams.ContainsKey("operType"))
            {
                switch (htParams["operType"].ToString())
                {
                    // The clause carries no leading AND because GetQueryClause puts it before "
                    // AND 1=1 ". For operType "2" the text becomes "$$status$$='001001'  AND 1=1 "
                    // plus any control filters.
                    case "1"://全部登记操作列表
                        strStatusClause = "$$assetStatus$$ NOT IN ('001005')";
                        break;
                    case "2"://领用申领
                        strStatusClause = "$$status$$='001001' ";
                        break;
                    case "3"://退库申请
                        strStatusClause = "$$status$$ IN ('001002') ";
                        break;
                    case "4"://调拨处理
                        strStatusClause = "$$status$$ IN ('001002','001001') ";
                        break;
                    case "5"://借用申请
                        strStatusClause = "$$status$$ IN ('001002','001003') ";
                        break;
                    case "6"://处置申请
                        strStatusClause = "$$status$$ IN ('001001','001002','001003','001006') ";
                        break;
                    case "7"://维修登记
                        strStatusClause = "$$status$$ NOT IN ('001004','001005','001006') ";
                        break;
                    case "8"://登记操作列表
                        strStatusClause = "$$assetStatus$$ NOT IN ('001005')";
                        break;
                    // Unknown operType values leave strStatusClause unchanged, which is empty
                    // unless set before.
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// 清空过滤
        /// </summary>
        private void ClearQueryClause()
        {
            // A non-empty clearquery property replaces the page parameter, but only when that key
            // is present.
            if (htParams.ContainsKey("clearquery") && !string.IsNullOrEmpty(_clearquery))
            {
                htParams["clearquery"] = clearquery;
            }

            // Only the value "1" wipes the advanced-search clause. Otherwise doClearQuery resets
            // the controls but keeps strQueryClause.
            if (htParams.ContainsKey("clearquery") && htParams["clearquery"].ToString().Equals("1"))
            {
                strQueryClause = string.Empty;
            }
        }

        /// <summary>
        /// 单页数据全选
        /// </summary>
        private void chkAllPage_CheckedChanged(object sender, EventArgs e)
        {
            // Ticks or unticks every row of the page now shown and mirrors that in htIds, building
            // the same six-part value as a single-cell click.
            int cnt = dataGridView1.Rows.Count;
            bool isChecked = chkAllPage.Checked;
            DataGridViewCheckBoxCell chk = null;
            string assetId = string.Empty;
            string assetCode = string.Empty;
            string isZhanYongCode = string.Empty;
            string isFrozenCode = string.Empty;
            string quantity = string.Empty;
            string status = string.Empty;
            // Each row must have non-null values in the hidden cells read here, since
            // Value.ToString() is called on them.
            for (int row = 0; row < dataGridView1.Rows.Count; row++)
            {
                chk = dataGridView1.Rows[row].Cells["isSelected"] as DataGridViewCheckBoxCell;
                assetId = dataGridView1.Rows[row].Cells["assetId"].Value.ToString();
                assetCode = dataGridView1.Rows[row].Cells["assetCode"].Value.ToString();
                isZhanYongCode = dataGridView1.Rows[row].Cells["isZhanYongCode"].Value.ToString();
                isFrozenCode = dataGridView1.Rows[row].Cells["isFrozenCode"].Value.ToString();
                quantity = dataGridView1.Rows[row].Cells["quantity"].Value.ToString();
                status = dataGridView1.Rows[row].Cells["statusCode"].Value.ToString();
                // 选中状态
                if (isChecked)
                {
                    chk.Value = "1";
                    if (!htIds.Contains(assetId))
                    {
                        htIds.Add(assetId, assetId + "," + assetCode + "," + isZhanYongCode + "," + isFrozenCode + "," + quantity + "," + status);
                    }
                }
                else
                {
                    // Unticking removes only this page's assets; ticks made on other pages stay in
                    // htIds.
                    chk.Value = "0";
                    if (htIds.Contains(assetId))
                    {
                        htIds.Remove(assetId);
                    }
                }
            }
        }

        /// <summary>
        /// 全部数据全选
        /// </summary>
        private void chkAll_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Ticking fetches the whole filtered result set, not just the shown page, and adds
                // every asset to htIds.
                bool isChecked = chkAll.Checked;
                if (isChecked)
                {
                    AssetBLL assetBll = new AssetBLL();
                    MsQuery querys = GetQueryClause();
                    // GetAssetList runs the same MsQuery that paging uses but without a page
                    // limit, so the selection matches everything the filters return.
                    DataSet ds = assetBll.GetAssetList(querys);
                    if (ds != null && ds.Tables.Count > 0)
                    {
                        string assetId = string.Empty;
                        string assetCode = string.Empty;
                        string isZhanYongCode = string.Empty;
                        string isFrozenCode = string.Empty;
                        string quantity = string.Empty;
                        string status = string.Empty;
                        foreach (DataRow row in ds.Tables[0].Rows)
                        {
                            assetId = row["assetId"].ToString();
                            assetCode = row["assetCode"].ToString();
                            // dic7 and dic3 are the columns bound to the hidden isZhanYongCode and
                            // isFrozenCode grid columns, so entries match those built from grid
                            // rows.
                            isZhanYongCode = row["dic7"].ToString();
                            isFrozenCode = row["dic3"].ToString();
                            quantity = row["quantity"].ToString();
                            status = row["status"].ToString();
                            if (!htIds.Contains(assetId))
                            {
                                htIds.Add(assetId, assetId + "," + assetCode + "," + isZhanYongCode + "," + isFrozenCode + "," + quantity + "," + status);
                            }

                        }
                    }
                }
                else
                {
                    // Unticking drops every selection, including ones made by single clicks or by
                    // scanning.
                    htIds.Clear();
                    // This raises chkAllPage's handler when it was ticked, which unticks the page
                    // rows; the loop below sets them again anyway.
                    chkAllPage.Checked = false;
                }

                int cnt = dataGridView1.Rows.Count;
                DataGridViewCheckBoxCell chk = null;
                for (int row = 0; row < cnt; row++)
                {
                    chk = dataGridView1.Rows[row].Cells["isSelected"] as DataGridViewCheckBoxCell;
                    if (isChecked)
                    {
                        chk.Value = "1";
                    }
                    else
                    {
                        chk.Value = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// 数据项绑定
        /// </summary>
        private void SetCheckBoxSelected()
        {
            // The isSelected column has no DataPropertyName, so each rebind shows every box
            // unticked; this re-ticks rows whose assetId is in htIds so ticks survive paging and
            // rebinds.
            if (htIds != null && htIds.Count > 0)
            {
                int cnt = dataGridView1.Rows.Count;
                DataGridViewCheckBoxCell chk = null;
                string assetId = string.Empty;
                for (int row = 0; row < cnt; row++)
                {
                    assetId = dataGridView1.Rows[row].Cells["assetId"].Value.ToString();
                    if (htIds.Contains(assetId))
                    {
                        chk = dataGridView1.Rows[row].Cells["isSelected"] as DataGridViewCheckBoxCell;
                        chk.Value = "1";
                    }
                }
            }
        }

        /// <summary>
        /// 根据查询数据源绑定Form界面的NavigationGrid
        /// </summary>
        /// <param name="strTableName">表或查询语句</param>
        /// <param name="strQueryField">查询的列</param>
        /// <param name="strPk">主键(分页参数需求必须指定主键)</param>
        /// <param name="strQueryCondition">查询条件</param>
        protected int BindAccessGrid(string strTableName, string strQueryField, string strPk, string strQueryCondition)
        {
            // 分页参数类
            PageParams clPageParams = new PageParams();
            // The pager's current page and page size decide which slice of the SQL result is
            // fetched.
            clPageParams.PageSize = pager1.PageSize;
            clPageParams.PageIndex = pager1.PageCurrent;
            clPageParams.TableName = strTableName;
            clPageParams.QueryFieldName = strQueryField;
            clPageParams.QueryCondition = strQueryCondition;
            clPageParams.PrimaryKey = strPk;

            // 查询数据库获取数据的方法
            PageDataBLL clPageAccess = new PageDataBLL();
            DataSet ds = clPageAccess.QueryDataTable(clPageParams);

            // The grid is detached before the binding source gets the new table and reattached
            // after, so it rebuilds its rows against the new data.
            this.dataGridView1.DataSource = null;
            this.pager1.bindingSource.DataSource = ds.Tables[0];//绑定数据到BindingSource
            this.pager1.bindingNavigator.BindingSource = this.pager1.bindingSource;//将BindingSource赋值为控件

            this.dataGridView1.DataSource = pager1.bindingSource;//赋值数据源
            // Ticks must be restored after binding, because the fresh rows start unticked.
            this.SetCheckBoxSelected();
            // The totals are recomputed on every page change, from the full filtered set rather
            // than the page.
            BindAssetsSumAndCount();
            btnRefresh.PerformClick();
            // 返回总记录数
            return clPageAccess.GetTotalCount(clPageParams);
        }


        /// <summary>
        /// PageType=1的分页事件
        /// </summary>
        private int pager1_EventPaging(EventPagingArg e)
        {
            // Called by the pager when the user changes page; the return value is the total count
            // from BindAccessGrid.
            AssetBLL assetBll = new AssetBLL();//查询表
            MsQuery querys = new MsQuery();
            // While anything is ticked, paging shows only the ticked assets and ignores the
            // filters; with no ticks it pages through the filtered list.
            if (htIds.Count > 0)
            {
                string id = this.GetSelectedId();
                if (!string.IsNullOrEmpty(id))
                {
                    // With ticked ids 12 and 15 the clause is " ASM_A1_10 in (12,15) ". The ids go
                    // in unquoted.
                    querys.queryText = " ASM_A1_10 in (" + this.GetSelectedId() + ") ";
                }
            }
            else
            {
                querys = GetQueryClause();
            }

            string tableName = assetBll.GetAssetListSQL(querys);
            //查询字段
            string field = "*";
            //主键
            string pk = "assetId";
            //查询条件
            string strCondition = "";
            return BindAccessGrid(tableName, field, pk, strCondition);
        }

        /// <summary>
        /// 生成查询条件
        /// </summary>
        /// <returns></returns>
        private MsQuery GetQueryClause()
        {
            // Builds the query text in three parts: strQueryClause, then strStatusClause only when
            // strQueryClause is empty, then " AND 1=1 " followed by one AND clause per filled
            // control.
            MsQuery query = new MsQuery();
            string assetCode = txtAssetCode.Text;
            string assetName = txtAssetName.Text;
            string userId = txt_hidUserId.Text;
            string deptId = txt_hidDeptId.Text;
            string category = txt_hidCategory.Text;
            // A SelectedItem that is not a DictLib, or null, throws here, which is why the combo
            // box is bound before the first query.
            string type = ((DictLib)cbAssetType.SelectedItem).dictValue;//获取资产类型下拉框
            // While a picker keeps the "  " custom format its Text is blank after Trim, so no date
            // filter is added; once dropped down or changed it yields yyyy-MM-dd.
            string dtStart = dtpRegStart.Text.Trim();//获取购置日期下拉框
            string dtEnd = dtpRegEnd.Text.Trim();//获取购置日期下拉框
            ArrayList arrSta = GetCheckedItemsText();
            string[] arrStatus = (string[])arrSta.ToArray(typeof(string));
            ArrayList arr = new ArrayList();
            // The leading " AND 1=1 " lets every later clause start with AND, and it also joins
            // this part to a status or advanced clause placed in front.
            string str = " AND 1=1 ";
            foreach (string strs in arrStatus)
            {
                if (strs == "在库")
                {
                    arr.Add("001001");
                }
                else if (strs == "使用")
                {
                    arr.Add("001002");
                }
                else if (strs == "借用")
                {
                    arr.Add("001003");
                }
                else if (strs == "维修")
                {
                    arr.Add("001004");
                }
                else if (strs == "处置")
                {
                    arr.Add("001005");
                }
                else if (strs == "待处置")
                {
                    arr.Add("001006");
                }
            }
            // Ticking 在库 and 借用 gives "001001,001003", and the Replace turns that into
            // "001001','001003". The clause becomes " AND $$status$$ in ('001001','001003')".
            // Nothing ticked adds no status filter.
            string status = string.Join(",", (string[])arr.ToArray(typeof(string)));
            if (!string.IsNullOrEmpty(status))
            {
                status = status.Replace(",", "','");
                str = str + " AND $$status$$ in ('" + status + "')";
            }

            if (!string.IsNullOrEmpty(assetCode))
            {
                // Single quotes are doubled so the typed text stays inside the LIKE literal; the
                // match is a contains search.
                str = str + "AND $$assetCode$$ LIKE '%" + assetCode.Replace("'", "''") + "%' ";
            }

            if (!string.IsNullOrEmpty(assetName))
            {
                str = str + "AND $$assetName$$ LIKE '%" + assetName.Replace("'", "''") + "%' ";
            }

            if (!string.IsNullOrEmpty(userId))
            {
                // The user, department and category ids come from the selection dialogs as comma
                // lists and go into IN (...) unquoted.
                str = str + "AND $$useUserId$$ IN (" + userId + ") ";
            }

            if (!string.IsNullOrEmpty(deptId))
            {
                str = str + "AND $$useDeptId$$ IN (" + deptId + ") ";
            }

            if (!string.IsNullOrEmpty(category))
            {
                str = str + "AND $$category$$ IN (" + category + ")";
            }
            if (!string.IsNullOrEmpty(type))
            {
                str = str + "AND $$assetType$$ IN ('" + type + "')";
            }

            // Both dates give a closed range. One date gives only the matching lower or upper
            // bound on $$insDt$$.
            if (!string.IsNullOrEmpty(dtStart) && !string.IsNullOrEmpty(dtEnd))
            {
                str = str + "AND $$insDt$$>='" + dtStart + "' AND $$insDt$$<='" + dtEnd + "' ";
            }
            else
            {
                if (!string.IsNullOrEmpty(dtStart))
                {
                    str = str + "AND $$insDt$$>='" + dtStart + "' ";
                }
                if (!string.IsNullOrEmpty(dtEnd))
                {
                    str = str + "AND $$insDt$$<='" + dtEnd + "' ";
                }
            }
            // The table name and range type are passed through to AssetBLL as given.
            query.tableName = "ASM_A1";
            query.rangType = "028001";
            // A non-empty advanced clause suppresses the operType status clause, so the two are
            // never combined.
            string statusClause = !string.IsNullOrEmpty(strQueryClause) ? "" : strStatusClause;
            query.queryText = strQueryClause + statusClause + str;

            return query;
        }

        /// <summary>
        /// 获取checkboxlist中项
        /// </summary>
        private ArrayList GetCheckedItemsText()
        {
            // Returns the texts of the ticked status items in list order; it is empty when none
            // are ticked.
            ArrayList arr = new ArrayList();
            if (chkbox.CheckedItems.Count != 0)
            {
                for (int i = 0; i < chkbox.Items.Count; i++)
                {
                    if (chkbox.GetItemChecked(i)) arr.Add(chkbox.Items[i].ToString());
                }
            }

            return arr;
        }

        /// <summary>
        /// 扫描编号
        /// </summary>
        private void txtacccode_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Char 13 is Enter, which a barcode scanner sends after the code; other keys are typed
            // normally.
            if (e.KeyChar == 13)
            {
                AssetBLL assetBll = new AssetBLL();//查询
                MsQuery querys = GetQueryClause();
                // The scan is matched by exact equality on ASM_A1_20 within the current filters,
                // so an asset filtered out cannot be scanned in.
                querys.queryText += " and ASM_A1_20='" + txtacccode.Text.Replace("'", "''") + "'";
                DataSet ds = assetBll.GetAssetList(querys);
                string assetId = "";
                try
                {
                    // Any missing table or row leaves assetId empty, and the scan is ignored
                    // without a message.
                    assetId = ds.Tables[0].Rows[0]["assetId"].ToString();
                }
                catch { }
                if (assetId != "")
                {
                    string ids = ds.Tables[0].Rows[0]["assetId"].ToString();
                    string assetCode = ds.Tables[0].Rows[0]["assetCode"].ToString();
                    string isZhanYongCode = ds.Tables[0].Rows[0]["dic7"].ToString();
                    string isFrozenCode = ds.Tables[0].Rows[0]["dic3"].ToString();
                    string quantity = ds.Tables[0].Rows[0]["quantity"].ToString();
                    string status = ds.Tables[0].Rows[0]["status"].ToString();
                    // Scanning the same asset again does not duplicate it in htIds.
                    if (!htIds.Contains(ids))
                    {
                        htIds.Add(ids, ids + "," + assetCode + "," + isZhanYongCode + "," + isFrozenCode + "," + quantity + "," + status);
                    }
                    querys = GetQueryClause();
                    // The grid is rebound to show only the assets scanned so far, within the
                    // current filters, so the list grows with each scan.
                    querys.queryText += " and ASM_A1_10 in (" + this.GetSelectedId() + ")";
                    dataGridView1.DataSource = null;
                    // Rows.Clear after detaching removes leftover rows before BindGridView
                    // attaches the new source.
                    dataGridView1.Rows.Clear();
                    BindGridView(querys);
                    //选中查询出来的资产
                    this.SetCheckBoxSelected();
                }
            }
        }

        /// <summary>
        /// 调拔按钮
        /// </summary>
        private void btnMove_Click(object sender, EventArgs e)
        {
            // For 调拨 only status 001002 ("使用" in GetQueryClause) passes; the rest follows the same
            // check, dialog, rebind and clear flow.
            string statusTip = this.GetSelectedStatus("调拨");
            if (statusTip != "")
            {
                MessageBox.Show(statusTip + "资产状态不允许调拨", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            string id = string.Empty;
            id = this.GetSelectedId();
            if (!String.IsNullOrEmpty(id))
            {
                dataGridView1.ClearSelection();
                AsmCustomizeBLL custBll = new AsmCustomizeBLL();
                string result = custBll.ValidateIsCanOperate(htIds);
                string[] tip = result.Split('_');
                if (!string.IsNullOrEmpty(tip[1]))
                {
                    MessageBox.Show("资产" + tip[1] + "数量不为 1，不可调拔！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
            }
            // The 调拨 dialog gets the same ids and _operType, and its rl event is wired to
            // BindGridView.
            eam_move_edit formMoveEdit = null;
            // 添加了窗体编辑保存对当前窗体列表窗体的刷新方法
            formMoveEdit = new eam_move_edit("", id, _operType);
            formMoveEdit.rl += new eam_move_edit.ReturnListid(BindGridView);
            if (null != formMoveEdit)
            {
                Rectangle rec = Screen.GetWorkingArea(this);
                formMoveEdit.Height = (int)(rec.Height * 0.8);
                formMoveEdit.ShowDialog();
                formMoveEdit.Dispose();
            }
            BindGridView();
            ClearSelection();
        }
        /// <summary>
        /// 维修按钮
        /// </summary>
        private void btnRepair_Click(object sender, EventArgs e)
        {
            // For 维修 statuses 001001 and 001002 pass the status check.
            string statusTip = this.GetSelectedStatus("维修");
            if (statusTip != "")
            {
                MessageBox.Show(statusTip + "资产状态不允许维修", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            string id = string.Empty;
            id = this.GetSelectedId();
            if (!String.IsNullOrEmpty(id))
            {
                dataGridView1.ClearSelection();
                AsmCustomizeBLL custBll = new AsmCustomizeBLL();
                string result = custBll.ValidateIsCanOperate(htIds);
                string[] tip = result.Split('_');
                if (!string.IsNullOrEmpty(tip[1]))
                {
                    MessageBox.Show("资产" + tip[1] + "数量不为 1，不可维修！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
            }
            // The 维修 dialog is opened, sized and disposed like the others, followed by a rebind
            // and ClearSelection.
            eam_repair_edit formRepairEdit = null;
            // 添加了窗体编辑保存对当前窗体列表窗体的刷新方法
            formRepairEdit = new eam_repair_edit("", id, _operType);
            formRepairEdit.rl += new eam_repair_edit.ReturnListid(BindGridView);
            if (null != formRepairEdit)
            {
                Rectangle rec = Screen.GetWorkingArea(this);
                formRepairEdit.Height = (int)(rec.Height * 0.8);
                formRepairEdit.ShowDialog();
                formRepairEdit.Dispose();
            }
            BindGridView();
            ClearSelection();
        }
        /// <summary>
        /// 处置按钮
        /// </summary>
        private void btnScrap_Click(object sender, EventArgs e)
        {
            // For 处置 statuses 001001, 001002 and 001006 pass the status check.
            string statusTip = this.GetSelectedStatus("处置");
            if (statusTip != "")
            {
                MessageBox.Show(statusTip + "资产状态不允许处置", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            string id = string.Empty;
            id = this.GetSelectedId();
            if (!String.IsNullOrEmpty(id))
            {
                dataGridView1.ClearSelection();

                AsmCustomizeBLL custBll = new AsmCustomizeBLL();
                string result = custBll.ValidateIsCanOperate(htIds);
                string[] tip = result.Split('_');
                if (!string.IsNullOrEmpty(tip[1]))
                {
                    MessageBox.Show("资产" + tip[1] + "数量不为 1，不可处置！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
            }
            // The 处置 dialog gets the same ids and _operType, and its rl event is wired to
            // BindGridView.
            eam_scrap_edit formScrapEdit = null;
            // 添加了窗体编辑保存对当前窗体列表窗体的刷新方法
            formScrapEdit = new eam_scrap_edit("", id, _operType);
            formScrapEdit.rl += new eam_scrap_edit.ReturnListid(BindGridView);
            if (null != formScrapEdit)
            {
                Rectangle rec = Screen.GetWorkingArea(this);
                formScrapEdit.Height = (int)(rec.Height * 0.8);
                formScrapEdit.ShowDialog();
                formScrapEdit.Dispose();
            }
            BindGridView();
            ClearSelection();
        }


        /// <summary>
        /// 赋值按钮
        /// </summary>
        private void pbSelUser_Click(object sender, EventArgs e)
        {
            string windowFlag = "0";
            // The dialog is seeded with the current names and ids so it opens with them
            // preselected. On OK the ids go to the hidden box that GetQueryClause reads as an IN
            // list.
            sys_range_select form = new sys_range_select(windowFlag, txtUserName.Text, txt_hidUserId.Text.Trim());
            if (form.ShowDialog() == DialogResult.OK)
            {
                txt_hidUserId.Text = form.SelectIds;
                txtUserName.Text = form.SelectNames;
            }
            form.Dispose();
        }

        /// <summary>
        /// 赋值按钮
        /// </summary>
        private void pbSelCategory_Click(object sender, EventArgs e)
        {
            // The category dialog is seeded with the current codes and names. On OK the codes go
            // to the hidden box used for the $$category$$ IN filter.
            asm_assetCategory_select form = new asm_assetCategory_select(txt_hidCategory.Text.Trim(), txtCategory.Text, "2");
            if (null != form)
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    txt_hidCategory.Text = form.selectCode;
                    txtCategory.Text = form.selectName;
                }
                form.Dispose();
            }
        }

        /// <summary>
        /// 赋值按钮
        /// </summary>
        private void pbSelDept_Click(object sender, EventArgs e)
        {
            string windowFlag = "1";
            // Same dialog as the user picker but with flag "1"; on OK the ids go to the hidden box
            // used for the $$useDeptId$$ IN filter.
            sys_range_select form = new sys_range_select(windowFlag, txtDeptName.Text, txt_hidDeptId.Text.Trim());
            if (form.ShowDialog() == DialogResult.OK)
            {
                string[] strIds = form.SelectIds.Split(',');
                string[] strNames = form.SelectNames.Split(',');
                txt_hidDeptId.Text = form.SelectIds;
                txtDeptName.Text = form.SelectNames.Trim();
            }
            form.Dispose();
        }

        /// <summary>
        /// 初始化查询条件界面combox下拉框
        /// </summary>
        private void initComBoxControl()
        {
            try
            {
                // Errors here are only shown, so a failed bind leaves the combo box empty and the
                // first GetQueryClause call then throws inside BindGridView's catch.
                AssetBLL assetBll = new AssetBLL();
                DictionaryInterface dictInterface = new DictionaryInterface();
                List<DictLib> dictList = new List<DictLib>();
                //绑定资产类型
                dictInterface.BindComboBox(ref cbAssetType, "003", true, "---请选择---");
                //绑定购置日期
                dtpRegStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
                // A custom format of two spaces makes the picker show blank text, which
                // GetQueryClause reads as no date filter until the user opens or changes the
                // picker.
                dtpRegStart.CustomFormat = "  ";
                dtpRegEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
                dtpRegEnd.CustomFormat = "  ";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// 查询按钮
        /// </summary>
        private void btnSearch1_Click(object sender, EventArgs e)
        {
            // Old ticks are dropped before searching, so the new result set starts with an empty
            // selection and paging uses the filters again.
            htIds.Clear();
            BindGridView();
        }

        /// <summary>
        /// 清楚查询条件
        /// </summary>
        private void doClearQuery()
        {
            // Resets the filter controls to their startup state. It does not rebind, so the grid
            // keeps its old rows until the next search.
            dtpRegStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            dtpRegStart.CustomFormat = "  ";
            dtpRegEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            dtpRegEnd.CustomFormat = "  ";
            txtDeptName.Text = string.Empty;
            txtUserName.Text = string.Empty;
            txt_hidDeptId.Text = string.Empty;
            txt_hidUserId.Text = string.Empty;
            txt_hidCategory.Text = string.Empty;
            txt_hidSatus.Text = string.Empty;
            // Index 0 is the first item the combo box binding placed in the list.
            cbAssetType.SelectedIndex = 0;
            txtAssetCode.Text = string.Empty;
            txtAssetName.Text = string.Empty;
            txtCategory.Text = string.Empty;
            // The advanced clause is wiped only when clearquery resolves to "1".
            ClearQueryClause();
        }

        /// <summary>
        /// 清空按钮
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            doClearQuery();
        }

        /// <summary>
        /// 获取gird合计及合计
        /// </summary>
        /// <returns></returns>
        private DataSet GetGirdSumAndCount()
        {
            // The totals use the same filter SQL as the grid but over the whole result, not one
            // page.
            AssetBLL assetBll = new AssetBLL();
            MsQuery msQuery = GetQueryClause();
            string sql = assetBll.GetAssetListSQL(msQuery);
            return assetBll.GetGirdSumAndCount(sql);
        }

        /// <summary>
        /// 绑定GRID行数及总金额
        /// </summary>
        private void BindAssetsSumAndCount()
        {
            // The first row of the first table holds the total quantity in column 0 and the total
            // original value in column 1.
            DataSet ds = GetGirdSumAndCount();
            if (ds.Tables.Count > 0)
            {
                DataTable dt = ds.Tables[0];
                if (dt.Rows.Count > 0)
                {
                    string assetQuantity = dt.Rows[0][0].ToString();
                    string assetOriWorth = dt.Rows[0][1].ToString();
                    // If either total is blank, both are shown as 0 so the pager never displays
                    // one figure without the other.
                    if (string.IsNullOrWhiteSpace(assetQuantity) || string.IsNullOrWhiteSpace(assetOriWorth))
                    {
                        assetQuantity = "0";
                        assetOriWorth = "0";
                    }

                    pager1.IsVisable = true;
                    // "0" is kept as is because the "###,###" format turns zero into an empty
                    // string; 1234567 becomes "1,234,567".
                    pager1.PropertySum = (assetQuantity == "0" ? assetQuantity : Convert.ToInt32(assetQuantity).ToString("###,###"));
                    // The "{0:N}" format adds group separators and two decimals under the current
                    // culture, so 12345.6 shows as "12,345.60" where ',' groups digits.
                    pager1.Residual = string.Format("{0:N}", Convert.ToDecimal(assetOriWorth));
                    pager1.PropertySumText = "数量合计：";
                    pager1.ResidualText = "原值合计：";
                }
            }

        }

        #endregion
    }
}
