/*
 * Shows return orders (退库单) in a paged grid, filtered by handling user, department, order state
 * and registration time range, and lets the user confirm, delete, edit, view or print them.
 * GetQueryClause turns the filter controls into a where-clause. BindGridView resets the pager to
 * page 1 and calls BindAccessGrid, while pager1_EventPaging calls BindAccessGrid for whatever page
 * the pager holds. Checked orders are kept in htIds, keyed by order id with the value
 * "id,code,state", so checks survive paging; SetCheckBoxSelected re-applies them after every bind.
 * Confirm and delete both start from GetSelectedIdAndState, which splits the checked orders into
 * actionable ids and the codes of completed orders.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Callemex.Interface;
using Callemex.Utils;
using Callemex.Message;
using Callemex.Asm.Message;
using Callemex.Common.WinForm;
using FastReport;
using Callemex.SysLogin.WinForm;
using Callemex.UserControlPager;

namespace Callemex.Asm.WinForm
{
    public partial class eam_revert_deal : Form
    {
        /// <summary>
        /// ID
        /// </summary>
        private DataGridViewTextBoxColumn id;
        /// <summary>
        /// Passed with the order id to attach_info_list when a link cell holding "查看" is clicked.
        /// </summary>
        private string _attachType = "006016";
        /// <summary>
        /// Set from outside through operType and forwarded unchanged to eam_revert_edit; stays
        /// empty unless a caller sets it.
        /// </summary>
        private string _operType = string.Empty;
        private string _clearquery = string.Empty;

        /// <summary>
        ///哈希表存储所选
        /// </summary>
        Hashtable htIds = new Hashtable();

        /// <summary>
        /// The FastReport locale file is loaded on every construction, before any report can be
        /// built in ViewReport.
        /// </summary>
        public eam_revert_deal()
        {
            string languageFile = Callemex.Utils.Common.SysRootPath() + "bin\\Localization\\Chinese (Simplified).frl";    //报表控件汉化

            FastReport.Utils.Res.LoadLocale(languageFile);

            InitializeComponent();
            // DropDown is wired to the same handlers as ValueChanged so that just opening the
            // calendar switches the picker from its blank format to a visible date. Otherwise,
            // picking the value already held would raise no ValueChanged and the picker would stay
            // blank.
            dtpRegStart.DropDown += dtpRegStart_ValueChanged;
            dtpRegEnd.DropDown += dtpRegEnd_ValueChanged;
            // Only the designer columns appear. They bind by DataPropertyName, so the extra fields
            // returned by the "*" query are not added as columns.
            dataGridView1.AutoGenerateColumns = false; //设置表格不产生列

            // InitComboBox must run before BindGridView because GetQueryClause calls
            // cmbState.SelectedValue.ToString(), which needs the combo box to be bound already.
            InitComboBox();
            BindGridView();
        }

        /// <summary>
        /// 操作方式
        /// </summary>
        public string operType
        {
            get
            {
                return _operType;
            }
            set
            {
                _operType = value;
            }
        }


        public string clearquery
        {
            get
            {
                return _clearquery;
            }
            set
            {
                _clearquery = value;
            }
        }
        //***********************************************************************
        // 【事件】单击 pbSelUser(选择经办人员) 时响应
        //************************************************************************
        private void pbSelUser_Click(object sender, EventArgs e)
        {
            // "0" asks sys_range_select for persons. The ids it returns go into hid_txtUserId, and
            // GetQueryClause places them verbatim inside an IN (...) list.
            string selectType = "0";//人员

            sys_range_select rangeSelect = new sys_range_select(selectType, txtUserName.Text, hid_txtUserId.Text.Trim());
            if (rangeSelect.ShowDialog() == DialogResult.OK)
            {
                hid_txtUserId.Text = rangeSelect.SelectIds;
                txtUserName.Text = rangeSelect.SelectNames;
                // On OK, focus moves on to the department picker, the next filter in the panel.
                pbSelDept.Focus();
            }
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here
            // whether the dialog returned OK or not.
            rangeSelect.Dispose();
        }

        //***********************************************************************
        // 【事件】单击 pbSelDept(选择经办部门) 时响应
        //************************************************************************
        private void pbSelDept_Click(object sender, EventArgs e)
        {
            // "1" asks sys_range_select for departments. Unlike the user picker, the returned
            // names are trimmed before display.
            string selectType = "1";//部门

            sys_range_select rangeSelect = new sys_range_select(selectType, txtDeptName.Text, hid_txtDeptId.Text.Trim());
            if (rangeSelect.ShowDialog() == DialogResult.OK)
            {
                hid_txtDeptId.Text = rangeSelect.SelectIds;
                txtDeptName.Text = rangeSelect.SelectNames.Trim();
                cmbState.Focus();
            }
            rangeSelect.Dispose();
        }

        /// <summary>
        /// Querying always jumps back to page 1 through BindGridView. Entries already in htIds are
        /// kept and re-checked on the new rows.
        /// </summary>
        private void btnQuery_Click(object sender, EventArgs e)
        {
            BindGridView();
        }

        private void btnConfirm_Click(object sender, EventArgs e)
        {
            try
            {
                // The result always contains one '_' (ids before it, completed codes after it), so
                // strArr[1] exists even when nothing is checked. Example: htIds holds
                // {7:"7,R1,105001", 9:"9,R2,105002"}, giving "7_[R2]". comName is then "[R2]", so
                // the confirm is refused and the warning names 单据[R2].
                string selectedIds = GetSelectedIdAndState();
                dataGridView1.ClearSelection();

                string[] strArr = selectedIds.Split(new char[] { '_' });
                string selectString = strArr[0];
                string comName = strArr[1];
                // A single completed order among the checked ones blocks the whole batch.
                // Confirming goes ahead only when there are actionable ids and no completed codes.
                if (!string.IsNullOrEmpty(selectString) && string.IsNullOrEmpty(comName))  //只有可以确认的单据列表不为空，才确认，否则弹出提示
                {
                    dataGridView1.ClearSelection();
                    if (DialogResult.Yes == MessageBox.Show("确认后单据将不可修改，是否确定操作？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        ApplyBLL appBLL = new ApplyBLL();
                        MsResult ret = new MsResult();
                        //通过退库单ID获取关联信息
                        DataTable dt_ret = appBLL.GetRelationInfoByReturnIds(selectString);
                        if (dt_ret != null && dt_ret.Rows.Count > 0)
                        {
                            ret = appBLL.ConfirmReturn(dt_ret);
                            if (ret.resultBool)
                                btnConfirm.Enabled = false;
                        }
                        MessageBox.Show(ret.resultMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        BindGridView();
                        btnConfirm.Enabled = true;
                    }
                    // Runs after both Yes and No, so cancelling the prompt also drops every check
                    // and empties htIds.
                    ClearSelection();
                }
                else if (!string.IsNullOrEmpty(comName))
                {
                    MessageBox.Show("单据" + comName + "已经完成！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    ClearSelection();
                }
                else
                {
                    // Reached when htIds is empty, or when none of its entries splits into exactly
                    // three parts.
                    MessageBox.Show("请先勾选要确认的单据！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// 删除单据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                string selectedIds = GetSelectedIdAndState();
                string[] strArr = selectedIds.Split(new char[] { '_' });
                string selectString = strArr[0];
                string comName = strArr[1];
                // Unlike confirm, this tests htIds directly. If every checked order is completed,
                // the "不可删除" warning is shown. If all entries are malformed, selectString is empty
                // and nothing is deleted, but the selection is still cleared.
                if (htIds != null && htIds.Count > 0)
                {
                    dataGridView1.ClearSelection();
                    ApplyBLL appBLL = new ApplyBLL();
                    if (string.IsNullOrEmpty(comName)) //如果选择的没有已经完成的退库单，则执行删除操作
                    {
                        if (!string.IsNullOrEmpty(selectString))
                        {

                            if (DialogResult.Yes == MessageBox.Show("确定要删除所选单据？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                            {
                                // Deletes all actionable ids in one call with the comma-joined
                                // list, then rebinds from page 1.
                                MsResult ret = appBLL.DeleteByRetId(selectString); //执行删除操作
                                MessageBox.Show(ret.resultMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                BindGridView();
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show("退库单" + comName + "已经完成，不可删除！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    ClearSelection();
                }
                else
                {
                    MessageBox.Show("请先勾选要删除的单据！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void dataGridView1_MouseMove(object sender, MouseEventArgs e)
        {
        }
        /// <summary>
        /// 窗体加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void eam_revert_deal_Load(object sender, EventArgs e)
        {
            // Clears the grid's default selection of the first row, then applies the shared grid
            // style; the grid is passed by ref.
            if (this.dataGridView1.Rows.Count > 0)
            {
                this.dataGridView1.Rows[0].Selected = false;
            }
            SetControlStyle toBindClass = new SetControlStyle();
            toBindClass.SetGridViewStyle(ref this.dataGridView1);   //表格样式初始化

        }

        private void dtpRegStart_ValueChanged(object sender, EventArgs e)
        {
            // Switching from the blank "  " format set by InitComboBox and doClearQuery makes the
            // picker show text again. From then on, GetQueryClause treats that date as an active
            // filter.
            dtpRegStart.Format = DateTimePickerFormat.Custom;
            dtpRegStart.CustomFormat = "yyyy-MM-dd HH:mm";
        }

        private void dtpRegEnd_ValueChanged(object sender, EventArgs e)
        {
            dtpRegEnd.Format = DateTimePickerFormat.Custom;
            dtpRegEnd.CustomFormat = "yyyy-MM-dd HH:mm";
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on the header row (RowIndex -1) are ignored.
            if (e.RowIndex < 0) return;
            try
            {
                #region 操作列
                Rectangle workingArea = Screen.GetWorkingArea(this);
                DataGridViewRow row = dataGridView1.Rows[e.RowIndex];
                // The id, state and code cells are read on every content click, whatever column
                // was clicked. A failure here falls to the catch below and is shown as a message.
                string retId = row.Cells["id"].Value.ToString();              //退库单id
                string retState = row.Cells["stateCode"].Value.ToString();    //退库单状态编号
                string retCode = row.Cells["revertCode"].Value.ToString();    //退库单编码
                DataGridViewColumn dgvColumn = dataGridView1.Columns[e.ColumnIndex];    //判断列类型
                if (dgvColumn is DataGridViewLinkColumn)
                {
                    // The link text picks the action. edit and printReport use their column text
                    // ("修改" and "报表"). revertCode shows the order number from the data, so
                    // clicking it falls through to the read-only view form.
                    string lnkValue = row.Cells[e.ColumnIndex].Value.ToString(); //修改、查看
                    if (lnkValue.Equals("修改")) //跳转到修改页面
                    {
                        // 105002 is the state the code treats as completed; such orders cannot
                        // open the edit form. CellPainting also greys this link.
                        if (retState.Equals("105002")) //已完成判断
                        {
                            MessageBox.Show("此单据已经完成，不可修改！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else
                        {
                            eam_revert_edit editForm = new eam_revert_edit(retId, "", _operType);
                            // The edit form can call BindGridView through its rl delegate while
                            // open, and the grid is rebound once more after it closes.
                            editForm.rl += new eam_revert_edit.ReturnListid(this.BindGridView);
                            // The dialog height is 80% of the working area of the screen holding
                            // this form; a 1040-pixel working area gives 832.
                            editForm.Height = (int)(workingArea.Height * 0.8);
                            editForm.ShowDialog();
                            editForm.Dispose();
                            BindGridView();
                        }
                    }
                    else if (lnkValue.Equals("查看"))
                    {
                        attach_info_list attachForm = new attach_info_list(_attachType, retId);
                        attachForm.ShowDialog();
                        attachForm.Dispose();
                    }
                    else if (lnkValue.Equals("报表"))
                    {
                        ViewReport(retId);
                    }
                    else
                    {
                        eam_revert_view viewForm = new eam_revert_view(retId);
                        viewForm.Height = (int)(workingArea.Height * 0.8);
                        viewForm.ShowDialog();
                        viewForm.Dispose();
                    }
                }
                else if (dgvColumn is DataGridViewCheckBoxColumn)
                {
                    // EditedFormattedValue is used because the click has not yet committed the
                    // checkbox edit, so Value would still hold the old state. The text is "True"
                    // or "False".
                    string checkedText = row.Cells[e.ColumnIndex].EditedFormattedValue.ToString();
                    //如果为选择且哈希表中不存在该单据
                    if (checkedText.Equals("True") && !htIds.Contains(retId))
                    {
                        // The value must stay in the "id,code,state" form. GetSelectedIdAndState
                        // splits it on commas and ignores entries that do not give exactly three
                        // parts.
                        htIds.Add(retId, retId + "," + retCode + "," + retState);  //退库单ID，退库单编码和退库单状态
                    }
                    //复选框不被选中，同时哈希列表存在
                    else if (checkedText.Equals("False") && htIds.Contains(retId))
                    {
                        htIds.Remove(retId);
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void dataGridView1_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Header cells (RowIndex -1) have no row to inspect.
            if (e.RowIndex < 0) return;
            DataGridViewRow row = dataGridView1.Rows[e.RowIndex];
            DataGridViewLinkCell editLinkCell = dataGridView1.Rows[e.RowIndex].Cells["edit"] as DataGridViewLinkCell;  //修改列单元格
            try
            {
                #region 单元格文本渲染
                string state = row.Cells["stateCode"].Value.ToString();//退库单状态
                if (state.Equals("105002")) //判断状态是已完成
                {
                    // Column index 1 is the edit column only because of the order in which the
                    // designer adds the columns (isSelected is 0). Reordering the columns would
                    // grey the wrong cell.
                    if (e.ColumnIndex == 1)
                    {
                        //链接列不可用
                        editLinkCell.LinkColor = Color.Gray;//设置为灰色
                        editLinkCell.ReadOnly = true; //只读
                        editLinkCell.ToolTipText = "单据已完成不可修改！";
                    }
                }
                #endregion
            }
            catch { }
        }

        private void chkAllPage_CheckedChanged(object sender, EventArgs e)
        {
            // Acts only on rows of the current page. Checking writes "1", the column's TrueValue,
            // and adds missing ids. Unchecking writes "0" and removes only this page's ids,
            // leaving other pages' entries in htIds.
            int rowCount = dataGridView1.Rows.Count;
            bool isChecked = this.chkAllPage.Checked;
            string retId = string.Empty;
            string retCode = string.Empty;
            string retState = string.Empty;
            DataGridViewCheckBoxCell cell = null;
            for (int i = 0; i < rowCount; i++)
            {
                cell = dataGridView1.Rows[i].Cells["isSelected"] as DataGridViewCheckBoxCell;   //是否选择列
                retId = dataGridView1.Rows[i].Cells["id"].Value.ToString();                     //退库单ID
                retCode = dataGridView1.Rows[i].Cells["revertCode"].Value.ToString();           //退库单编码
                retState = dataGridView1.Rows[i].Cells["stateCode"].Value.ToString();           //退库单状态
                if (isChecked) //被选免
                {
                    cell.Value = "1";
                    if (!htIds.Contains(retId))
                    {
                        htIds.Add(retId, retId + "," + retCode + "," + retState);
                    }
                }
                else //不选免
                {
                    cell.Value = "0";
                    if (htIds.Contains(retId))
                    {
                        htIds.Remove(retId);
                    }
                }
            }
        }

        private void chkAll_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Checking loads every order matching the current filters through
                // GetRevertInfoList, not only the visible page, and adds each one to htIds. Other
                // pages show their checks later through SetCheckBoxSelected.
                bool isChecked = this.chkAll.Checked;
                if (isChecked) //全选-将所有id添加到哈希表中
                {
                    ApplyBLL apBLL = new ApplyBLL();
                    MsQuery query = GetQueryClause();
                    List<MsRevert> retList = apBLL.GetRevertInfoList(query);
                    if (retList != null && retList.Count > 0)
                    {
                        string retId = string.Empty;
                        string retCode = string.Empty;
                        string retState = string.Empty;
                        foreach (MsRevert ret in retList)
                        {
                            retId = ret.retRecId;
                            retCode = ret.retRecCode;
                            retState = ret.retState;
                            if (!htIds.Contains(retId))
                            {
                                htIds.Add(retId, retId + "," + retCode + "," + retState);
                            }
                        }
                    }
                }
                else //全不选，情况哈希表
                {
                    // Clears selections from every page. Setting chkAllPage.Checked to false
                    // raises its handler when it was checked, which resets this page's cells as
                    // well.
                    htIds.Clear();
                    chkAllPage.Checked = false;
                }
                // Only the visible rows are set here; rows on other pages are handled when they
                // are bound.
                int rowCount = dataGridView1.Rows.Count;
                DataGridViewCheckBoxCell cell = null;
                for (int i = 0; i < rowCount; i++)
                {
                    cell = dataGridView1.Rows[i].Cells["isSelected"] as DataGridViewCheckBoxCell;  //是否选择列
                    if (isChecked)
                    {
                        cell.Value = "1";
                    }
                    else cell.Value = "0";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        #region 自定义方法

        /// <summary>
        /// 退库报表
        /// </summary>
        /// <param name="revertId">退库单ID</param>
        private void ViewReport(string revertId)
        {
            // An empty id does nothing.
            if (!string.IsNullOrEmpty(revertId))
            {
                Report report = new Report();
                DataSet ds = new DataSet();
                ApplyBLL apBLL = new ApplyBLL();
                ds = apBLL.GetRevertDataTable(revertId);        //取数据源
                string viewName = Callemex.Utils.Common.SysRootPath();         //根目录
                string fullViewName = viewName + "report\\revertReport.frx";   //报表文件
                // The report file is read from report\revertReport.frx under the system root path.
                // The DataSet must contain tables named "revert" and "asset", which are registered
                // under the same names.
                report.Load(fullViewName);
                report.RegisterData(ds.Tables["revert"], "revert");   //退库单数据
                report.RegisterData(ds.Tables["asset"], "asset");   //资产信息
                //应用
                report.GetDataSource("revert").Enabled = true;   //退库单数据
                report.GetDataSource("asset").Enabled = true;   //资产数据
                // Runs after the sources are registered and enabled, so that the relations of the
                // registered DataSet are picked up by the report dictionary.
                report.Dictionary.UpdateRelations();
                //使用数据
                DataBand masterBand = report.FindObject("Data1") as DataBand;
                masterBand.DataSource = report.GetDataSource("revert");
                DataBand detailBand = report.FindObject("Data2") as DataBand;
                detailBand.DataSource = report.GetDataSource("asset");
                report.Show();
                report.Dispose();
            }
        }

        /// <summary>
        /// 状态下拉框
        /// </summary>
        private void InitComboBox()
        {
            try
            {
                DictionaryInterface dict = new DictionaryInterface();
                // Fills cmbState from dictionary "105" with a leading "--请选择--" entry. The pickers
                // are then blanked with the "  " custom format, so their trimmed Text is empty and
                // no date filter applies until a date is picked.
                dict.BindComboBox(ref cmbState, "105", true, "--请选择--");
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

        /// <summary>
        /// 绑定列表
        /// </summary>
        private void BindGridView()
        {
            try
            {
                ApplyBLL apBLL = new ApplyBLL();
                // A fresh query always starts from page 1 with 20 rows per page.
                pager1.PageCurrent = 1;
                pager1.PageSize = 20;
                pager1.Bind();
                //调用方法获取查询条件
                MsQuery query = GetQueryClause();
                //获取查询SQL
                String setSql = apBLL.GetRevertInfoListSQL(query);
                // The generated SQL is passed where BindAccessGrid expects a table name. The
                // primary key ASM_B10_10 is the same field the hidden id column binds to.
                string selectFields = "*";      //查询字段
                string primaryKey = "ASM_B10_10";     //主键
                string condition = "";
                BindAccessGrid(setSql, selectFields, primaryKey, condition);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 清空查询条件
        /// </summary>
        private void doClearQuery()
        {
            // Resets the filter controls only; nothing is rebound until the user queries again.
            // cmbState returns to its first item.
            dtpRegStart.Format = DateTimePickerFormat.Custom;
            dtpRegStart.CustomFormat = "  ";
            dtpRegEnd.Format = DateTimePickerFormat.Custom;
            dtpRegEnd.CustomFormat = "  ";
            txtDeptName.Text = string.Empty;
            txtUserName.Text = string.Empty;
            hid_txtDeptId.Text = string.Empty;
            hid_txtUserId.Text = string.Empty;
            cmbState.SelectedIndex = 0;
        }

        /// <summary>
        /// 获取被选中的单据
        /// </summary>
        /// <returns>id和状态</returns>
        private string GetSelectedIdAndState()
        {
            int rowCount = dataGridView1.Rows.Count;
            string selectString = string.Empty;
            StringBuilder sb = new StringBuilder();     //执行添加、修改
            StringBuilder sbComName = new StringBuilder();
            // Hashtable order is not defined, so the order of ids and codes in the result can vary
            // between calls.
            foreach (DictionaryEntry de in htIds) //被选中的单据
            {
                string[] rets = de.Value.ToString().Split(new char[] { ',' });
                // Entries that do not split into exactly three parts are skipped.
                if (rets != null && rets.Length == 3)
                {
                    if (rets[2].Equals("105002"))//已完成单据
                    {
                        // Completed orders contribute their code in brackets, joined by "、"; the
                        // others contribute their id, joined by ",". Codes R2 and R5 with ids 7
                        // and 12 give "7,12_[R2]、[R5]".
                        sbComName.Append(string.IsNullOrEmpty(sbComName.ToString()) ? "[" + rets[1] + "]" : "、[" + rets[1] + "]");
                    }
                    else
                    {
                        sb.Append(string.IsNullOrEmpty(sb.ToString()) ? rets[0] : "," + rets[0]);
                    }
                }
            }
            selectString = sb.ToString() + "_" + sbComName.ToString();
            return selectString;
        }

        /// <summary>
        /// 清除选择
        /// </summary>
        private void ClearSelection()
        {
            // Unchecks only the rows of the current page. The checkbox resets may raise their
            // handlers, and htIds is cleared last regardless, so checks on other pages are dropped
            // too.
            int rowCount = dataGridView1.Rows.Count;
            DataGridViewCheckBoxCell cell = null;
            for (int i = 0; i < rowCount; i++)
            {
                cell = dataGridView1.Rows[i].Cells["isSelected"] as DataGridViewCheckBoxCell;  //是否选择列
                string checkedText = dataGridView1.Rows[i].Cells["isSelected"].EditedFormattedValue.ToString();
                if (checkedText.Equals("True"))
                {
                    cell.Value = "0";
                }
            }
            chkAllPage.Checked = false;
            chkAll.Checked = false;
            htIds.Clear();
        }
        #endregion

        private void btnRefresh_Click(object sender, EventArgs e)
        {
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            doClearQuery();
        }

        #region 分页控件

        /// <summary>
        /// 绑定记录到grid
        /// </summary>
        /// <param name="strTableName">表名或视图名</param>
        /// <param name="strQueryField">检索字段名</param>
        /// <param name="strPk">主键字段名</param>
        /// <param name="strQueryCondition">检索条件</param>
        /// <returns>数据总数</returns>
        protected Int32 BindAccessGrid(String strTableName, String strQueryField, String strPk, String strQueryCondition)
        {
            // The paging size and index are taken from pager1. BindGridView sets these to page 1
            // and size 20; during paging they are whatever the pager holds.
            PageParams pageParams = new PageParams();
            pageParams.PageSize = this.pager1.PageSize;
            pageParams.PageIndex = this.pager1.PageCurrent;
            pageParams.TableName = strTableName;
            pageParams.QueryFieldName = strQueryField;
            pageParams.QueryCondition = strQueryCondition;
            pageParams.PrimaryKey = strPk;

            PageDataBLL dataBll = new PageDataBLL();

            DataSet ds = dataBll.QueryDataTable(pageParams);
            DataTable dt = ds.Tables[0];
            // The grid is detached first, then bound through the pager's bindingSource, which the
            // navigator shares, so grid and pager show the same rows.
            this.dataGridView1.DataSource = null;
            this.pager1.bindingSource.DataSource = dt;
            this.pager1.bindingNavigator.BindingSource = this.pager1.bindingSource;
            this.dataGridView1.DataSource = this.pager1.bindingSource;
            //检查选中的checkbox是否需要选中
            SetCheckBoxSelected();
            btnRefresh.PerformClick();
            // The total count comes from a separate BLL call and is what pager1_EventPaging hands
            // back to the pager.
            return dataBll.GetTotalCount(pageParams);
        }

        /// <summary>
        /// 检查选中的checkbox是否需要选中
        /// </summary>
        private void SetCheckBoxSelected()
        {
            // Only sets "1" for ids found in htIds; it never clears cells, which start unchecked
            // after a rebind.
            if (htIds != null && htIds.Count > 0)
            {
                int rowCount = dataGridView1.Rows.Count;
                DataGridViewCheckBoxCell cell = null;
                for (int i = 0; i < rowCount; i++)
                {
                    string factId = dataGridView1.Rows[i].Cells["id"].Value.ToString();
                    if (htIds.Contains(factId))
                    {
                        cell = dataGridView1.Rows[i].Cells["isSelected"] as DataGridViewCheckBoxCell;
                        cell.Value = "1";
                    }
                }
            }
        }

        /// <summary>
        /// Unlike BindGridView, keeps the page the pager moved to and re-reads the current filters
        /// for each page.
        /// </summary>
        private int pager1_EventPaging(EventPagingArg e)
        {
            ApplyBLL apBLL = new ApplyBLL();
            MsQuery query = GetQueryClause();
            String setSql = apBLL.GetRevertInfoListSQL(query);
            string selectFields = "*";      //查询字段
            string primaryKey = "ASM_B10_10";     //主键
            string condition = "";
            return BindAccessGrid(setSql, selectFields, primaryKey, condition);
        }

        /// <summary>
        /// 获取查询条件，并转化为查询语句
        /// </summary>
        /// <returns></returns>
        private MsQuery GetQueryClause()
        {
            MsQuery query = new MsQuery();
            string userId = hid_txtUserId.Text.Trim();
            string deptId = hid_txtDeptId.Text.Trim();
            string regStart = dtpRegStart.Text.Trim();     //登记日期-起
            string regEnd = dtpRegEnd.Text.Trim();     //登记日期-止
            // Starting with " 1=1 " lets every optional filter be appended with a leading AND. The
            // $$name$$ tokens are passed to ApplyBLL as they stand.
            string whereClause = " 1=1 ";
            if (!string.IsNullOrEmpty(userId))
            {
                // The ids from the picker are inserted as they are; a value of "3,8" yields " AND
                // $$retUserId$$ IN (3,8) ".
                whereClause += " AND $$retUserId$$ IN (" + userId + ") ";
            }
            if (!string.IsNullOrEmpty(deptId))
            {
                whereClause += " AND $$deptId$$ IN (" + deptId + ") ";
            }
            // A state filter is added only when the selected item's value is non-empty.
            if (!string.IsNullOrEmpty(cmbState.SelectedValue.ToString()))
            {
                whereClause += " AND $$retState$$='" + cmbState.SelectedValue + "' ";
            }
            // With both ends set, the range is inclusive on both sides. With one end set, only
            // that bound is applied. A picker still in the blank "  " format contributes nothing.
            if (!(string.IsNullOrEmpty(regStart)) && !(string.IsNullOrEmpty(regEnd)))
            {
                whereClause += " AND $$retDt$$>='" + regStart + "' AND $$retDt$$<='" + regEnd + "' ";
            }
            else
            {
                if (!(string.IsNullOrEmpty(regStart)))
                {
                    whereClause += " AND $$retDt$$>='" + regStart + "' ";
                }
                if ((!string.IsNullOrEmpty(regEnd)))
                {
                    whereClause += " AND $$retDt$$<='" + regEnd + "' ";
                }
            }
            query.queryText = whereClause;
            // rangType is always this fixed code, whatever the filters.
            query.rangType = "028001";     //经办
            return query;
        }
        #endregion
    }
}
