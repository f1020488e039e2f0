/*
 * Shows borrow records in a paged grid that can be filtered by borrower, department and
 * registration time, and opens return, attachment, return-history or borrow-detail dialogs from
 * its link cells. The constructor and the query button call BindGridView, which resets the pager
 * to page 1 and turns the filter controls into an MsQuery through GetQueryClause. BorrowBLL turns
 * that query into a table SQL string, and BindAccessGrid fetches one page of it through
 * PageDataBLL and binds the page to the grid through the pager's BindingSource. Page turns arrive
 * through pager1_EventPaging, which rebuilds the same query but keeps the pager's current page.
 * The two date pickers display blank until touched, and GetQueryClause reads their Text, so an
 * untouched picker adds no time filter.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using Callemex.Message;
using Callemex.Interface;
using Callemex.SysLogin.WinForm;
using Callemex.Common.WinForm;
using Callemex.UserControlPager;


namespace Callemex.Asm.WinForm
{
    public partial class eam_borrowret_list : Form
    {
        /// <summary>
        /// Its keys are matched against the grid's id cells in SetCheckBoxSelected, and its values
        /// are joined in GetSelectedId.
        /// </summary>
        Hashtable htIds = new Hashtable();
        string _operType = string.Empty;  //二次开发操作外部传入，用于区分页面如实际检查录入，
        string _clearquery = string.Empty;
        string _attachType = "006011";//附件类型

        public eam_borrowret_list() {
            InitializeComponent();

            //创建列头
            dataGridView1.AutoGenerateColumns = false;

            //开始时间
            dtpRegStart.Format = DateTimePickerFormat.Custom;
            // The two-space format makes the picker display nothing. GetQueryClause trims Text to
            // an empty string, so an untouched picker puts no bound on borDt.
            dtpRegStart.CustomFormat = "  ";

            //结束时间
            dtpRegEnd.Format = DateTimePickerFormat.Custom;
            dtpRegEnd.CustomFormat = "  ";
            // Opening the calendar also restores the real format, because choosing the date
            // already held raises no ValueChanged.
            dtpRegStart.DropDown += dtpRegStart_ValueChanged;
            dtpRegEnd.DropDown += dtpRegEnd_ValueChanged;

            // The grid is filled here, before Load fires, so the Load handler can find rows to
            // deselect.
            BindGridView();
        }

        /// <summary>
        /// The value is passed as the third argument to eam_borrowret_edit when a return link is
        /// clicked.
        /// </summary>
        public string operType {
            get { return _operType; }
            set { _operType = value; }
        }

        public string clearquery {
            get { return _clearquery; }
            set { _clearquery = value; }
        }

        #region 页面加载
        /// <summary>
        /// Binding selects the first row by default. Clearing the selection leaves the list with no
        /// row highlighted. This handler runs after eam_borrowret_list_Load_1, because the designer
        /// subscribes that one first.
        /// </summary>
        private void eam_borrowret_list_Load(object sender, EventArgs e) {
            if (dataGridView1.Rows.Count > 0) {
                dataGridView1.Rows[0].Selected = false;
            }
        }
        #endregion

        #region 开始时间
        /// <summary>
        /// Switching to a real format is what makes the value visible and lets GetQueryClause read
        /// it as a bound, for example text in the form yyyy-MM-dd HH:mm.
        /// </summary>
        private void dtpRegStart_ValueChanged( object sender, EventArgs e ) {
            dtpRegStart.Format = DateTimePickerFormat.Custom;
            dtpRegStart.CustomFormat = "yyyy-MM-dd HH:mm";
        }
        #endregion

        #region 结束时间
        private void dtpRegEnd_ValueChanged(object sender, EventArgs e) {
            dtpRegEnd.Format = DateTimePickerFormat.Custom;
            dtpRegEnd.CustomFormat = "yyyy-MM-dd HH:mm";
        }
        #endregion

        #region 人员选择
        /// <summary>
        /// The picker is opened with the current names and ids, so an earlier selection can be
        /// changed rather than retyped.
        /// </summary>
        private void pbSelUser_Click(object sender, EventArgs e) {
            string queryType = "0";

            sys_range_select f = new sys_range_select( queryType, txtUserName.Text, hid_txtUserId.Text.Trim() );
            if ( f.ShowDialog() == DialogResult.OK ) {
                string[] selecId = f.SelectIds.Split( ',' );
                string[] selectName = f.SelectNames.Split( ',' );
                // Ids are kept as one comma-joined string, and GetQueryClause puts it inside IN (
                // ... ) as it stands.
                hid_txtUserId.Text = f.SelectIds;
                txtUserName.Text = f.SelectNames;
                // Focus moves on to the department picker, the next filter.
                pbSelDept.Focus();
            }
            f.Dispose();

        }
        #endregion

        #region 部门选择
        /// <summary>
        /// This is the same flow as the user picker, with queryType "1". The chosen ids go into
        /// hid_txtDeptId for the borDeptId filter.
        /// </summary>
        private void pbSelDept_Click(object sender, EventArgs e) {
            string queryType = "1";
            sys_range_select f = new sys_range_select( queryType, txtDeptName.Text, hid_txtDeptId.Text.Trim() );

            if ( f.ShowDialog() == DialogResult.OK ) {
                string[] selecId = f.SelectIds.Split( ',' );
                string[] selectName = f.SelectNames.Split( ',' );
                hid_txtDeptId.Text = f.SelectIds;
                txtDeptName.Text = f.SelectNames.Trim();
                cmbState.Focus();
            }
            f.Dispose();
        }
        #endregion

        #region 查询
        /// <summary>
        /// A new query always starts again from page 1, because BindGridView resets the pager.
        /// </summary>
        private void btnQuery_Click(object sender, EventArgs e) {
            /* 页面初始化 */
            BindGridView();
        }
        #endregion

        #region 鼠标穿过事件
        private void dataGridView1_MouseMove( object sender, MouseEventArgs e ) {
        }
        #endregion

        #region 数据表行单击事件—链接列
        /// <summary>
        /// 单击链接列打开对应页面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e) {
            //行头不做操作
            if (e.RowIndex < 0) {
                // Clicks on the header row give RowIndex -1, and that index would throw when used
                // on Rows.
                return;
            }

            try {
                Rectangle rect = new Rectangle();
                rect = Screen.GetWorkingArea(this);

                // Only link columns react to a click. Plain text cells fall through without doing
                // anything.
                DataGridViewColumn col = dataGridView1.Columns[e.ColumnIndex];

                if (col is DataGridViewLinkColumn) {
                    // For the edit and attachFile columns, UseColumnTextForLinkValue makes Value
                    // the column Text, so the link text tells the action. For the applyCode and
                    // returnNum columns, Value is the bound borCode or retCount.
                    string colNameStr = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                    //选中值
                    string pkVal = dataGridView1.Rows[e.RowIndex].Cells["id"].Value.ToString();
                    //订单状态编码
                    string stateCode = dataGridView1.Rows[e.RowIndex].Cells["stateCode"].Value.ToString();
                    //归还状态
                    string returnState = dataGridView1.Rows[e.RowIndex].Cells["returnState"].Value.ToString();

                    //修改/归还
                    if ( colNameStr.Equals("归还") ) {
                        // A return is allowed only while the return state is not the fully
                        // returned text and the state code is not "107001". Either of the other
                        // cases shows a warning instead of a dialog. CellPainting greys the link
                        // under the same two conditions.
                        if (!returnState.Equals("已归还")) 
                        {
                            if ( stateCode.Equals("107001") ) {
                                MessageBox.Show( "此单据未完成，资产尚未借出！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning );
                                return;
                            }
                            else
                            {
                                eam_borrowret_edit f = null;
                                f = new eam_borrowret_edit(pkVal, "", _operType);
                                // The edit form can call BindGridView through rl while it is still
                                // open, so the list refreshes as soon as it reports a change.
                                f.rl += new eam_borrowret_edit.ReturnListid(this.BindGridView);
                                if (null != f) {
                                    // Dialogs are sized to 80% of the working area of the screen
                                    // showing this form. For example, a 1040-pixel-high working
                                    // area gives a height of 832.
                                    f.Height = (int)(rect.Height * 0.8);
                                    f.ShowDialog();
                                    f.Dispose();
                                    // The list is rebound after the dialog closes, and this
                                    // returns it to page 1.
                                    BindGridView();
                                }
                            }
                        }
                        else
                        {
                            MessageBox.Show("所借资产已全部归还！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    } 
                    else if (colNameStr.Equals("查看"))
                    {
                        // The attachment list is opened with the form's attachment type code and
                        // the row's borRecId.
                        attach_info_list f = new attach_info_list( this._attachType, pkVal );
                        if ( null != f ) {
                            f.ShowDialog();
                            f.Dispose();
                        }
                    }
                    else if ( col.HeaderText.Equals( "已归还次数" ) ) {
                        eam_borrowret_view f = null;
                        // A click on the return-count cell is recognised by its header text rather
                        // than its value, since the value is a number. The history dialog gets the
                        // row's borRecId.
                        f = new eam_borrowret_view( pkVal );
                        if ( null != f ) {
                            f.Height = (int)(rect.Height * 0.8);
                            f.ShowDialog();
                            f.Dispose();
                            BindGridView();
                        }
                    } else {
                        eam_borrow_view f = null;
                        // This is the remaining link column, applyCode, so a click on the record
                        // code opens the read-only borrow view.
                        f = new eam_borrow_view(pkVal);
                        if (null != f) {
                            f.Height = (int)(rect.Height * 0.8);
                            f.ShowDialog();
                            f.Dispose();
                        }
                    }
                }
            } catch ( Exception ex ) {
                MessageBox.Show( ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning );
            }
        }
        #endregion

        #region 设置归还链接状态
        /// <summary>
        /// 根据单据状态和归还状态设置归还链接的显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView1_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Header cells are painted with RowIndex -1 and carry no record data.
            if (e.RowIndex < 0) return;

            DataGridViewRow row = dataGridView1.Rows[e.RowIndex];

            // Every branch below changes only the edit column's link cell, whichever cell is being
            // painted.
            DataGridViewLinkCell oCell = dataGridView1.Rows[e.RowIndex].Cells["edit"] as DataGridViewLinkCell;

            try
            {                
                // An empty cell Value makes ToString throw. The empty catch then leaves that row's
                // link as it is.
                string returnState = row.Cells["returnState"].Value.ToString();
                string stateCode = row.Cells["stateCode"].Value.ToString();

                if (!returnState.Equals("已归还"))
                {
                    if (stateCode.Equals("107001"))
                    {
                        // The not-yet-lent case is applied only while the cell at column index 1
                        // is painted. The fully returned case below is applied whichever cell is
                        // painted.
                        if (e.ColumnIndex == 1)
                        {
                            oCell.LinkColor = Color.Gray;
                            oCell.ReadOnly = true;
                            oCell.ToolTipText = "此单据未完成，资产尚未借出！";
                        }

                    }
                }
                else
                {
                    // Setting ReadOnly greys the link, but CellContentClick still runs. The click
                    // is refused there by the same returnState check.
                    oCell.LinkColor = Color.Gray;
                    oCell.ReadOnly = true;
                    oCell.ToolTipText = "所借资产已全部归还！";
                }
                
            }
            catch
            {   
            }
        }
        #endregion 

        #region 初始化控件
        /// <summary>
        /// Fills cmbState from dictionary group "107" with a "--请选择--" placeholder, preselects
        /// "107002", and blanks both date pickers.
        /// </summary>
        private void InitComboBox()
        {
            try
            {
                // 订单状态
                DictionaryInterface dicInterface = new DictionaryInterface();
                dicInterface.BindComboBox(ref cmbState, "107", true, "--请选择--");
                cmbState.SelectedValue = "107002";

                dtpRegStart.Format = DateTimePickerFormat.Custom;
                dtpRegStart.CustomFormat = "  ";

                dtpRegEnd.Format = DateTimePickerFormat.Custom;
                dtpRegEnd.CustomFormat = "  ";

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion

        #region 绑定数据GridView
        private void BindGridView()
        {
            try
            {
                //加载到列表

                //--start
                BorrowBLL borrowBLL = new BorrowBLL();
                // Page index and size are reset before the query, so every rebind shows the first
                // 20 rows.
                pager1.PageCurrent = 1;
                pager1.PageSize = 20;
                pager1.Bind();
                MsQuery msQuery = this.GetQueryClause();
                // The filter clause travels inside the MsQuery. The SQL returned here is used as
                // the paged table source, so queryCondition can stay empty.
                string tableName = borrowBLL.GetBorrowInfoListSQL(msQuery, "BORSEARCH");
                string queryField = "*";
                string pk = "borCode";
                string queryCondition = "";
                BindAccessGrid(tableName, queryField, pk, queryCondition);
                //--end
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion

        #region 查询条件清空
        private void doClearQuery()
        {
            //初始化显示期间
            dtpRegStart.Format = DateTimePickerFormat.Custom;
            // Only the display is blanked; Value stays as it was. Opening the drop-down also
            // restores the format, so picking the same date again still shows it.
            // Clearing does not rebind; the next query or page turn uses the emptied filters.
            dtpRegStart.CustomFormat = "  ";
            dtpRegEnd.Format = DateTimePickerFormat.Custom;
            dtpRegEnd.CustomFormat = "  ";

            txtDeptName.Text = string.Empty;
            txtUserName.Text = string.Empty;
            hid_txtDeptId.Text = string.Empty;
            hid_txtUserId.Text = string.Empty;
        }
        #endregion

        #region 获取已选择Id主键
        /// <summary>
        /// Joins the htIds values with commas, following Hashtable enumeration order, which need
        /// not be insertion order. An empty table gives an empty string.
        /// </summary>
        private string GetSelectedId()
        {
            string ids = string.Empty;
            foreach (DictionaryEntry de in htIds)
            {
                ids += string.IsNullOrEmpty(ids) ? de.Value.ToString() : "," + de.Value.ToString();
            }
            return ids;
        }

        #endregion

        #region 按钮
        private void btnRefresh_Click(object sender, EventArgs e) {

        }

        /// <summary>
        /// Only the filter controls are reset. The grid keeps showing its current rows.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e) {
            doClearQuery();
        }
        #endregion

        #region Query处理
        private MsQuery GetQueryClause()
        {
            MsQuery query = new MsQuery();
            string ids = hid_txtUserId.Text.Trim();
            string insDeptId = hid_txtDeptId.Text.Trim();
            // With the blank format, Text is two spaces and trims to empty. With the real format
            // it is the formatted date and time.
            string startTime = dtpRegStart.Text.Trim();
            string endTime = dtpRegEnd.Text.Trim();

            // Starting from 1=1 lets each filter be appended with AND. For example, ids "3,5" with
            // no dept and no dates gives " 1=1  AND $$borUserId$$ IN (3,5) ".
            string querySql = " 1=1 ";
            if (!string.IsNullOrEmpty(ids))
            {
                querySql = querySql + " AND $$borUserId$$ IN (" + ids + ") ";
            }
            if (!string.IsNullOrEmpty(insDeptId))
            {
                querySql = querySql + " AND $$borDeptId$$ IN (" + insDeptId + ") ";
            }
            // When both dates are set, the range is inclusive at both ends. When only one is set,
            // that bound alone is applied.
            if (!string.IsNullOrEmpty(startTime) && !string.IsNullOrEmpty(endTime))
            {
                querySql = querySql + " AND $$borDt$$>='" + startTime + "' AND $$borDt$$<='" + endTime + "' ";
            }
            else
            {
                if (!string.IsNullOrEmpty(startTime))
                {
                    querySql = querySql + " AND $$borDt$$>='" + startTime + "' ";
                }
                if (!string.IsNullOrEmpty(endTime))
                {
                    querySql = querySql + " AND $$borDt$$<='" + endTime + "' ";
                }
            }

            query.queryText = querySql;
            // rangType is a fixed code and does not depend on any filter.
            query.rangType = "028001";

            return query;
        }
        #endregion

        #region 绑定数据集
        /// <summary>
        /// 绑定数据集
        /// </summary>
        protected int BindAccessGrid(string strTableName, string strQueryField, string strPk, string strQueryCondition)
        {
            // Page size and page index come from the pager, so the caller sets them before
            // calling. BindGridView forces page 1, and EventPaging keeps whatever page the pager
            // holds.
            PageParams objPageParams = new PageParams();
            objPageParams.PageSize = pager1.PageSize;
            objPageParams.PageIndex = pager1.PageCurrent;
            objPageParams.TableName = strTableName;
            objPageParams.QueryFieldName = strQueryField;
            objPageParams.QueryCondition = strQueryCondition;
            objPageParams.PrimaryKey = strPk;

            PageDataBLL pageDataBLL = new PageDataBLL();

            /* 通过对象返回结果集 */
            DataSet setPageData = pageDataBLL.QueryDataTable(objPageParams);

            /* 取结果集中的结果列表 */
            DataTable odt = setPageData.Tables[0];

            /* 将PageGrid的数据源设置为查询结果 */
            this.dataGridView1.DataSource = null;
            // The grid source is cleared first so the grid drops its old binding, even though the
            // same BindingSource instance is assigned again.
            pager1.bindingSource.DataSource = odt;
            pager1.bindingNavigator.BindingSource = pager1.bindingSource;
            this.dataGridView1.DataSource = pager1.bindingSource;

            //设置checkbox
            SetCheckBoxSelected();
            btnRefresh.PerformClick();

            // A second call returns the total row count. The paging handler passes this back to
            // the pager, while BindGridView ignores it.
            return pageDataBLL.GetTotalCount(objPageParams);
        }
        #endregion

        #region 设置checkbox选中
        /// <summary>
        /// 设置checkbox选中
        /// </summary>
        private void SetCheckBoxSelected()
        {
            // Runs only when htIds holds entries. For each grid row whose id cell is a key in
            // htIds, it stores "1" in that row's isSelected cell.
            if (htIds != null && htIds.Count > 0)
            {
                int count = dataGridView1.Rows.Count;
                DataGridViewCheckBoxCell checkBoxCell = null;
                for (int i = 0; i < count; i++)
                {
                    string id = dataGridView1.Rows[i].Cells["id"].Value.ToString();
                    if (htIds.Contains(id))
                    {
                        checkBoxCell = dataGridView1.Rows[i].Cells["isSelected"] as DataGridViewCheckBoxCell;
                        checkBoxCell.Value = "1";
                    }
                }
            }

        }
        #endregion

        #region 绑定外部翻页控件
        /// <summary>
        /// Called by the pager on a page change. It keeps PageCurrent as the pager set it and
        /// returns the total count for the pager's page figures.
        /// </summary>
        private int pager1_EventPaging(EventPagingArg e)
        {
            BorrowBLL borrowBLL = new BorrowBLL();
            MsQuery msQuery = this.GetQueryClause();
            string tableName = borrowBLL.GetBorrowInfoListSQL(msQuery, "BORSEARCH");
            string queryField = "*";
            string pk = "borCode";
            string queryCondition = "";


            return BindAccessGrid(tableName, queryField, pk, queryCondition);
        }
        #endregion

        /// <summary>
        /// 加载效果
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void eam_borrowret_list_Load_1(object sender, EventArgs e)
        {
            //GridView效果
            SetControlStyle getStyle = new SetControlStyle();
            // This handler is subscribed first, so the grid style is applied before
            // eam_borrowret_list_Load clears the selection.
            getStyle.SetGridViewStyle(ref this.dataGridView1);
        }

      

       
    }
}
