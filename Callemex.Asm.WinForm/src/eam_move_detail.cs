/*
 * Shows a paged grid of asset move records and lets the user filter them, tick rows across pages
 * and preview a report for the ticked records. The constructor loads the report localization,
 * blanks the date pickers through InitComboBox and loads page one through BindGridView. Every
 * load, whether from the query button or a pager page change, goes through GetQueryClause and
 * BindAccessGrid. The htIds table is shared by all of these: it holds one "assetId_moveId" key per
 * ticked record, and it outlives grid rebinds, so ticks on other pages are kept. The report button
 * turns htIds into two parallel id lists for ViewReport.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Callemex.UserControlPager;
using Callemex.Interface;
using Callemex.Utils;
using Callemex.SysLogin.WinForm;
using Callemex.Asm.WinForm;
using Callemex.Message;
using System.Collections;
using Callemex.SysDictionary.WinForm;

namespace Callemex.Asm.WinForm
{
    /// <summary>
    /// 资产调拔明细查询
    /// </summary>
    public partial class eam_move_detail : System.Windows.Forms.Form
    {
        public eam_move_detail()
        {
            #region 批量打印转换器

            // The localization file is loaded before any form or report is created, so later
            // FastReport previews use that locale.
            string chinesePath = Callemex.Utils.Common.SysRootPath() + @"bin\Localization\Chinese (Simplified).frl";
            FastReport.Utils.Res.LoadLocale(chinesePath);

            #endregion 批量打印转换器

            InitializeComponent();
            // Opening a calendar runs the same handler as changing a value. Either way the picker
            // leaves its blank "  " format and shows a real date, and GetQueryClause only adds the
            // date filter once that has happened.
            dtpRegStart.DropDown += dtpRegStart_ValueChanged;
            dtpRegEnd.DropDown += dtpRegEnd_ValueChanged;
            //用户列表
            dataGridView1.AutoGenerateColumns = false;
            // InitComboBox must run before BindGridView. GetQueryClause reads
            // cmbState.SelectedValue and the picker text, so the combo has to be filled and the
            // pickers blanked first.
            InitComboBox();
            BindGridView();
        }
        //弹出选择用户
        private void pbSelUser_Click(object sender, EventArgs e)
        {
            // The current name text and id text are passed in so the dialog can open with the
            // current choice already marked.
            string selType = "0"; //单选是0，多选是1
            sys_range_select rangeSelect = new sys_range_select(selType, txtUserName.Text, hid_txtUserId.Text.Trim());
            if (rangeSelect.ShowDialog() == DialogResult.OK)
            {
                string[] ids = rangeSelect.SelectIds.Split(',');
                string[] names = rangeSelect.SelectNames.Split(',');
                // The comma-separated ids are stored unchanged, because GetQueryClause puts them
                // straight into an IN (...) list.
                hid_txtUserId.Text = rangeSelect.SelectIds;
                txtUserName.Text = rangeSelect.SelectNames;
                pbSelAstType.Focus();//解决报错问题
            }
            rangeSelect.Dispose();
        }
        #region 选择部门
        private void pbSelDept_Click(object sender, EventArgs e)
        {
            // This is the same selector as for users, but set to multiple choice, so hid_txtDeptId
            // may hold several comma-separated ids.
            string selType = "1";//单选是0，多选是1
            sys_range_select rangeSelect = new sys_range_select(selType, txtDeptName.Text, hid_txtDeptId.Text.Trim());
            if (rangeSelect.ShowDialog() == DialogResult.OK)
            {
                string[] ids = rangeSelect.SelectIds.Split(',');
                string[] names = rangeSelect.SelectNames.Split(',');
                hid_txtDeptId.Text = rangeSelect.SelectIds;
                txtDeptName.Text = rangeSelect.SelectNames.Trim();
            }
            rangeSelect.Dispose();
        }
        #endregion 选择部门
        #region 选择类别
        private void pbSelAstType_Click(object sender, EventArgs e) {
            // The hidden code and the visible name are passed in so the dialog starts from the
            // current choice. On OK, the selected code becomes the asset-type IN list in
            // GetQueryClause.
            dic_dicType_select dicSelect = new dic_dicType_select(hid_txtAstType.Text, txtAssetType.Text, "1", "003");
            if (null != dicSelect) {
                if (dicSelect.ShowDialog() == DialogResult.OK) {
                    hid_txtAstType.Text = dicSelect.selectCode;
                    txtAssetType.Text = dicSelect.selectName;
                }
                dicSelect.Dispose();
            }
        }
        #endregion 选择类别
        private void dataGridView1_MouseMove(object sender, MouseEventArgs e) {
        }
        #region 加载根据权限，初始化选择用户所属组织机构的值
        private void eam_move_detail_Load(object sender, EventArgs e) {

            if (this.dataGridView1.Rows.Count > 0) {
                // This only has an effect when the grid already has rows, which is true after the
                // constructor's BindGridView returned data.
                this.dataGridView1.Rows[0].Selected = false; //不要默认选中行
            }
          
            //用于解决datagrid中竖行直线断开问题
            SetControlStyle setControl = new SetControlStyle();
            // The grid is passed by ref, so the helper works on this form's own grid field.
            setControl.SetGridViewStyle(ref this.dataGridView1);
        }
        #endregion 加载根据权限，初始化选择用户所属组织机构的值
        private void dtpRegStart_ValueChanged(object sender, EventArgs e) {
            // Any real format makes dtpRegStart.Text non-empty. From then on, a start bound is
            // included in queries until doClearQuery sets the blank format again.
            dtpRegStart.Format = DateTimePickerFormat.Custom;
            dtpRegStart.CustomFormat = "yyyy-MM-dd HH:mm";
        }
        private void dtpRegEnd_ValueChanged(object sender, EventArgs e) {
            // Same as the start picker: once this runs, the end bound takes part in
            // GetQueryClause.
            dtpRegEnd.Format = DateTimePickerFormat.Custom;
            dtpRegEnd.CustomFormat = "yyyy-MM-dd HH:mm";
        }
        #region  查询
        private void btnQuery_Click(object sender, EventArgs e) {
            BindGridView();
        }
      
        /// <summary>
        /// Loads page one for the current filters. Any failure, such as a query error, is shown as
        /// a warning rather than thrown.
        /// </summary>
        private void BindGridView() {
            try {

                MoveBLL eBLL = new MoveBLL();
                // Resetting to page 1 with 20 rows per page before binding means a new query never
                // opens on a page from the previous result set.
                pager1.PageCurrent = 1;//当前页码
                pager1.PageSize = 20;//每页显示多少条
                pager1.Bind();
                MsQuery msQuery = GetQueryClause();
                // The returned SQL text is passed as the "table name", so the pager reads its page
                // from that derived source, with ID as its key.
                string strTableName = eBLL.GetMoveDetailSQL(msQuery);       //表名
                string strQueryField = "*";
                string strPk = "ID";          //主键
                string strQueryCondition = ""; //查询条件（select 后面的一切内容）
                // The total count returned by BindAccessGrid is not used here.
                BindAccessGrid(strTableName, strQueryField, strPk, strQueryCondition);
                msQuery = null;

            } catch (Exception ex) {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 初始化comboBox
        /// </summary>
        private void InitComboBox() {
            try {
                DictionaryInterface eSelect = new DictionaryInterface();
                //单据状态
                eSelect.BindComboBox(ref cmbState, "106", true, "--请选择--");
                dtpRegStart.Format = DateTimePickerFormat.Custom;
                // A custom format of two spaces makes the picker look empty. Its Text then trims
                // to "", so GetQueryClause adds no date condition.
                dtpRegStart.CustomFormat = "  ";
                dtpRegEnd.Format = DateTimePickerFormat.Custom;
                dtpRegEnd.CustomFormat = "  ";

            } catch (Exception ex) {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        //清空查询条件
        private void doClearQuery() {
            //登记时间开始
            dtpRegStart.Format = DateTimePickerFormat.Custom;
            // Putting the blank format back is how a date bound is removed. The picker still keeps
            // its Value, but its Text is blank again.
            dtpRegStart.CustomFormat = "  ";

            //登记时间结束
            dtpRegEnd.Format = DateTimePickerFormat.Custom;
            dtpRegEnd.CustomFormat = "  ";

            txtDeptName.Text = string.Empty;
            txtUserName.Text = string.Empty;
            hid_txtDeptId.Text = string.Empty;
            // Only the filter inputs are reset. The grid is not reloaded and htIds keeps its
            // ticked records.
            hid_txtUserId.Text = string.Empty;
            //单据状态
            cmbState.SelectedIndex = 0;
            txtAssetType.Text = string.Empty;
            hid_txtAstType.Text = string.Empty;
        }
        #endregion

        #region 点击资产编码
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e) {
            // A negative row index means a header click, which has no record behind it.
            if (e.RowIndex < 0) { return; }
            Rectangle rectangle = new Rectangle();
            rectangle = Screen.GetWorkingArea(this);
            //点单元格中的资产编码查询相关信息
            string assetId = dataGridView1.Rows[e.RowIndex].Cells["id"].Value.ToString();
            string moveId = dataGridView1.Rows[e.RowIndex].Cells["moveId"].Value.ToString();          
            DataGridViewColumn dataGridViewColumn = dataGridView1.Columns[e.ColumnIndex];           
            // Only the assetCode column is a link column, so clicking the asset code opens the
            // detail view.
            if (dataGridViewColumn is DataGridViewLinkColumn) {
                eam_mgtframe_view eam_mgtframe_view = null;
                eam_mgtframe_view = new eam_mgtframe_view(assetId);
                if (null != eam_mgtframe_view) {
                    eam_mgtframe_view.Height = (int)(rectangle.Height * 0.8);
                    // The viewer is sized from the screen's working area. For example, a 1920×1040
                    // working area gives a window 1248 wide and 832 high.
                    eam_mgtframe_view.Width = (int)(rectangle.Width * 0.65);
                    eam_mgtframe_view.ShowDialog();
                    eam_mgtframe_view.Dispose();
                }
            } else if (dataGridViewColumn is DataGridViewCheckBoxColumn) {
                //多选
                DataGridViewCheckBoxCell chk =
                   dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewCheckBoxCell;
                // EditedFormattedValue is read instead of Value because the click has not yet been
                // committed to the cell. It reads "True" once the box has just been ticked.
                string chkDefVal = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue.ToString();
                string strkey = assetId + "_" + moveId;
                // The key is stored as both key and value. The Contains checks keep a key from
                // being added twice or removed when it is absent.
                if (chkDefVal.Equals("True") && !htIds.Contains(strkey)) {
                    htIds.Add(strkey, strkey);
                } else if (chkDefVal.Equals("False") && htIds.Contains(strkey)) {
                    htIds.Remove(strkey);
                }
            }
        }
        #endregion 点击资产编码

        #region  报表预览
        private void btnReport_Click(object sender, EventArgs e) {
            try {
                #region 设置报表时间
                // GetSelectedId returns "assets_moves". For example, keys 15_7 and 16_9 give
                // "15,16_7,9", so the split puts the asset list in strs[0] and the move list in
                // strs[1].
                string ids = GetSelectedId();
                string[] strs = ids.Split('_');
                string assetId = strs[0].ToString();
                string moveId = strs[1].ToString();
                // With no ticks, GetSelectedId returns "_". The split still gives two empty parts,
                // so the indexing above works and the warning is shown.
                if (htIds != null && htIds.Count > 0) {
                    if (!string.IsNullOrEmpty(assetId) && !string.IsNullOrEmpty(moveId)) {
                        ViewReport(assetId, moveId);
                        // After the preview, every tick is cleared, both on screen and in htIds.
                        ClearSelection();
                    }
                }else {
                    MessageBox.Show("请先勾选资产记录！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                #endregion 设置报表样式

            } catch (Exception ex) {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        public void ViewReport(string assetId, string moveId) {

            FastReport.Report report = new FastReport.Report();
            DataSet ds = null;
            MoveBLL moveBLL = new MoveBLL();
            if (!string.IsNullOrEmpty(assetId) && !string.IsNullOrEmpty(moveId)) {
                // Both arguments are comma-separated lists whose positions match, as built by
                // GetSelectedId.
                ds = moveBLL.GetMoveDetailReport(assetId, moveId);
            }
            string rootPath = Callemex.Utils.Common.SysRootPath();
            string fname = rootPath + "report\\moveDetailReport.frx";
            // The report layout is read from the report folder under the application root each
            // time it is called.
            report.Load(fname);
            report.RegisterData(ds);
            report.Show();
            // The report is disposed right after Show returns.
            report.Dispose();
        }

        /// <summary>
        /// 功能：将ht中的id值用","连接起来
        /// </summary>
        /// <returns></returns>
        private string GetSelectedId() {
            // Each key is "assetId_moveId". The asset parts and the move parts are added to their
            // lists in the same pass, so the nth asset matches the nth move. Hashtable order
            // decides the sequence.
            string strIds = string.Empty;
            string assetIds = string.Empty;
            string moveIds = string.Empty;
            foreach (DictionaryEntry de in htIds) {
                string strkey = de.Value.ToString();
                string[] str = strkey.Split('_');
                assetIds += string.IsNullOrEmpty(assetIds) ? str[0] : "," + str[0];
                moveIds += string.IsNullOrEmpty(moveIds) ? str[1] : "," + str[1];
            }
            strIds = assetIds + "_" + moveIds;
            return strIds;
        }
        #endregion 报表预览

        //清空datagridview中所有选中的checkbox
        private void ClearSelection()
        {
            // Only the rows of the current page are unticked here; ticks on other pages exist only
            // in htIds, which is cleared below.
            int pageRows = dataGridView1.Rows.Count;
            DataGridViewCheckBoxCell chk = null;
            for (int i = 0; i < pageRows; i++)
            {
                chk = dataGridView1.Rows[i].Cells["isSelected"] as DataGridViewCheckBoxCell;
                string chkDefVal = dataGridView1.Rows[i].Cells["isSelected"].EditedFormattedValue.ToString();
                if (chkDefVal.Equals("True"))
                {
                    chk.Value = "0";
                }
            }
            // Setting these to false fires their CheckedChanged handlers if they were ticked.
            // Those handlers also untick rows and remove keys before the final Clear.
            chkAll.Checked = false;
            chkAllPage.Checked = false;
            htIds.Clear();
        }
        #region 刷新事件
        private void btnRefresh_Click(object sender, EventArgs e) {
        }
        #endregion 刷新结束
        //清空查询条件
        private void btnClear_Click(object sender, EventArgs e) {
            doClearQuery();
        }

        #region 页面全选或全消
        private void chkAllPage_CheckedChanged(object sender, EventArgs e)
        {
            // This acts only on rows of the current page. Unticking removes only this page's keys
            // and leaves ticks made on other pages.
            int rows = dataGridView1.Rows.Count;
            bool flag = chkAllPage.Checked;
            DataGridViewCheckBoxCell chk = null;
            string assetId = string.Empty;
            string moveId = string.Empty;
            string strkey = string.Empty;
            for (int i = 0; i < rows; i++)
            {
                chk = dataGridView1.Rows[i].Cells["isSelected"] as DataGridViewCheckBoxCell;
                assetId = dataGridView1.Rows[i].Cells["id"].Value.ToString();
                moveId = dataGridView1.Rows[i].Cells["moveId"].Value.ToString();
                strkey = assetId + "_" + moveId;
                if (flag)
                {
                    // "1" and "0" match the TrueValue and FalseValue set on the isSelected column.
                    chk.Value = "1";
                    if (!htIds.Contains(strkey))
                    {
                        htIds.Add(strkey, strkey);
                    }
                }
                else
                {
                    chk.Value = "0";
                    if (htIds.Contains(strkey))
                    {
                        htIds.Remove(strkey);
                    }
                }
            }
        }
        #endregion 页面全选或全消

        #region 全部全选或全消
        private void chkAll_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Ticking selects every record that matches the current filters, not just the
                // loaded pages. GetFlitDetail runs one more query without paging for that.
                bool flag = chkAll.Checked;
                if (flag)
                {
                    MoveBLL eamAssetOutBLL = new MoveBLL();
                    MsQuery msQuery = GetQueryClause();
                    DataTable dt = eamAssetOutBLL.GetFlitDetail(msQuery).Tables[0];
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        string assetId = string.Empty;
                        string moveId = string.Empty;
                        string strkey = string.Empty;
                        foreach (DataRow dr in dt.Rows)
                        {
                            assetId = dr["ASSETID"].ToString();
                            // The key is built in the same assetId_moveId form as the grid keys,
                            // so records already ticked are not added twice.
                            moveId = dr["moveId"].ToString();
                            strkey = assetId + "_" + moveId;
                            if (!htIds.Contains(strkey))
                            {
                                htIds.Add(strkey, strkey);
                            }
                        }
                    }
                }
                else
                {
                    // Clearing htIds here drops the ticks on every page. Unticking chkAllPage runs
                    // its own handler as well.
                    htIds.Clear();//清空全部
                    chkAllPage.Checked = false;
                }
                // The visible rows are set afterwards so the screen matches the new htIds state.
                int rows = dataGridView1.Rows.Count;
                DataGridViewCheckBoxCell chk = null;
                for (int i = 0; i < rows; i++)
                {
                    chk = dataGridView1.Rows[i].Cells["isSelected"] as DataGridViewCheckBoxCell;
                    if (flag)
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
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion 全部全选或全消

        #region  分页模块

        /// <summary>
        /// 绑定控件
        /// </summary>
        /// <param name="strTableName">表名</param>
        /// <param name="strQueryField">查询字段</param>
        /// <param name="strPk">主键</param>
        /// <param name="strQueryCondition">查询条件</param>
        /// <returns></returns>
        protected int BindAccessGrid(string strTableName, string strQueryField, string strPk, string strQueryCondition) {
            // The page index and page size come from the pager, so the caller decides which page
            // is loaded by setting PageCurrent first.
            PageParams oParams = new PageParams();
            oParams.PageSize = pager1.PageSize;
            oParams.PageIndex = pager1.PageCurrent;  //当前页索引
            oParams.TableName = strTableName;        //表名
            oParams.QueryFieldName = strQueryField;  //查询字段
            oParams.QueryCondition = strQueryCondition;  //查询条件
            oParams.PrimaryKey = strPk;                 //主键
            PageDataBLL ofPage = new PageDataBLL();
            DataSet ds = ofPage.QueryDataTable(oParams);
            DataTable dtTemp = ds.Tables[0];
            // The grid's DataSource is set to null before the new binding source is attached, so
            // the grid rebinds from scratch to the new page.
            dataGridView1.DataSource = null;
            pager1.bindingSource.DataSource = dtTemp;
            pager1.bindingNavigator.BindingSource = pager1.bindingSource;
            dataGridView1.DataSource = pager1.bindingSource;
            //设置checkbox至上次选择的状态
            SetCheckBoxSelected();
            //触发refresh方法
            btnRefresh.PerformClick();
            //返回总记录数
            return ofPage.GetTotalCount(oParams);
        }

        #region 设置datagridview中的checked状态
        private void SetCheckBoxSelected()
        {
            // With an empty htIds nothing needs ticking, and the row scan is skipped.
            if (htIds != null && htIds.Count > 0)
            {
                int rows = dataGridView1.Rows.Count;
                DataGridViewCheckBoxCell chk = null;
                string assetId = string.Empty;
                string moveId = string.Empty;
                string ids = string.Empty;
                for (int i = 0; i < rows; i++)
                {
                    assetId = dataGridView1.Rows[i].Cells["id"].Value.ToString();
                    moveId = dataGridView1.Rows[i].Cells["moveId"].Value.ToString();
                    ids = assetId + "_" + moveId;
                    if (htIds.Contains(ids))
                    {
                        chk = dataGridView1.Rows[i].Cells["isSelected"] as DataGridViewCheckBoxCell;
                        // Cells are only set to ticked here. Rows that are not in htIds keep the
                        // empty value they were bound with.
                        chk.Value = "1";
                    }
                }
            }
        }
        #endregion 设置datagridview中的checked状态

        #region 获取分页总数
        /// <summary>
        /// 功能：获得画面的查询条件
        /// </summary>
        private MsQuery GetQueryClause()
        {
            MsQuery msQuery = new MsQuery();
            string userIds = hid_txtUserId.Text; //选择的人员
            string deptIds = hid_txtDeptId.Text;//选择的部门
            string assetTypeIds = hid_txtAstType.Text;//资产类别
            // The picker's Text is empty while it shows the blank "  " format, so an untouched
            // picker adds no date bound.
            string inscarrierDtStart = dtpRegStart.Text.Trim();//登记时间需要起始checkbox非空的前提下传
            string inscarrierDtEnd = dtpRegEnd.Text.Trim();//登记时间需要结束checkbox非空的前提下传                    
            // " 1=1 " is always true, so each filter below can simply be appended with AND.
            string queryClause = " 1=1 ";
            if (!string.IsNullOrEmpty(userIds))
            {
                // The $$...$$ tokens stay in the clause text as written, and MoveBLL receives them
                // inside msQuery.queryText.
                queryClause = queryClause + "AND $$filtUserId$$ IN (" + userIds + ") ";
            }
            if (!string.IsNullOrEmpty(deptIds))
            {
                queryClause = queryClause + "AND $$filtDeptId$$ IN (" + deptIds + ") ";
            }
            // SelectedValue must not be null here. An empty value, as from the placeholder entry,
            // adds no state condition. Single quotes are doubled before the value goes into the
            // string literal.
            if (!string.IsNullOrEmpty(cmbState.SelectedValue.ToString()))
            {
                queryClause = queryClause + " and $$moveState$$='" + cmbState.SelectedValue.ToString().Replace("'", "''") + "' ";
            }
            if (!string.IsNullOrEmpty(assetTypeIds))
            {
                queryClause = queryClause + "AND $$assetType$$ IN (" + assetTypeIds + ") ";
            }
            
            // The two branches give the same result. Each bound is added whenever its picker has
            // text, so with only the start picker set, only the >= condition is added.
            if (!string.IsNullOrEmpty(inscarrierDtStart) && !string.IsNullOrEmpty(inscarrierDtEnd))
            {
                queryClause += "AND $$flitDt$$>='" + inscarrierDtStart + "' " +
                           "AND $$flitDt$$<='" + inscarrierDtEnd + "' ";
            }
            else
            {
                if (!string.IsNullOrEmpty(inscarrierDtStart))
                {
                    queryClause += "AND $$flitDt$$>='" + inscarrierDtStart + "' ";
                }
                if (!string.IsNullOrEmpty(inscarrierDtEnd))
                {
                    queryClause += "AND $$flitDt$$<='" + inscarrierDtEnd + "' ";
                }
            }
            msQuery.queryText = queryClause;
            msQuery.rangType = "028001";  //页面方式标记为search
            return msQuery;
        }

        /// <summary>
        /// 功能：点击页码时刷新数据列表
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        private int pager1_EventPaging(EventPagingArg e)
        {
            // The filters are read again from the controls on every page change. Filter edits made
            // since the last query therefore apply to later pages too.
            MoveBLL eBLL = new MoveBLL();
            MsQuery msQuery = GetQueryClause();
            string strTableName = eBLL.GetMoveDetailSQL(msQuery);       //表名
            string strQueryField = "*";
            string strPk = "ID";          //主键
            string strQueryCondition = ""; //查询条件（select 后面的一切内容）
            // Unlike BindGridView, this does not reset the page number. It loads whichever page
            // the pager now shows and hands the total count back as the event's result.
            return BindAccessGrid(strTableName, strQueryField, strPk, strQueryCondition);
        }
        #endregion 获取分页总数

        #endregion 分页模块
    }
}
