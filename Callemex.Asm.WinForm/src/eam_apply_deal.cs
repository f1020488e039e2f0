/*
 * Shows requisition documents in a paged grid, filtered by drawing user, drawing department,
 * document state and registration time. The user can tick rows across pages, then confirm or
 * delete them, and can open edit, view, attachment or report views from link cells. The shared
 * state is htIds, which maps a document id to "id,code,stateCode". Checkbox clicks and the two
 * select-all boxes fill it, GetSelectedIdAndState reads it, and ClearSelection empties it after
 * each confirm or delete. Every query and page change builds its filter in GetQueryClause and
 * loads the page through BindAccessGrid, which then re-ticks rows that are still in htIds.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
//subSystem
using Callemex.SysLogin.WinForm;
using Callemex.Message;
using Callemex.Interface;
using Callemex.Common.WinForm;
using Callemex.UserControlPager;
using Callemex.Utils;

namespace Callemex.Asm.WinForm
{
    public partial class eam_apply_deal : Form
    {
        /// <summary>
        /// Stored through operType and passed unchanged to the eam_apply_edit dialog.
        /// </summary>
        private string _operType = string.Empty; //操作菜单类型  
        private string _clearquery = string.Empty; //解除条件
        /// <summary>
        /// Passed with the document id to attach_info_list when a "查看" link is clicked.
        /// </summary>
        private string _attachType = "006006"; //附件类型
        /// <summary>
        /// Key is the document id; value is "id,code,stateCode". The map outlives page changes and
        /// requeries because BindGridView never clears it. GetSelectedIdAndState skips any value
        /// that does not split into exactly three comma parts.
        /// </summary>
        private Hashtable htIds = new Hashtable(); //保存勾选的单据id和状态
        public eam_apply_deal()
        {
            // The FastReport locale file is loaded from the system root path before any controls
            // are built.
            string path = Callemex.Utils.Common.SysRootPath() + @"bin\Localization\Chinese (Simplified).frl";
            FastReport.Utils.Res.LoadLocale(path);
            InitializeComponent();
            // DropDown is wired to the ValueChanged handlers, so just opening a picker switches it
            // from the blank format to a visible date.
            this.dtpRegStart.DropDown += dtpRegStart_ValueChanged;
            this.dtpRegEnd.DropDown += dtpRegEnd_ValueChanged;
            // Only the designer columns, each bound by its DataPropertyName, are shown. Extra
            // fields in the page table stay hidden.
            this.dataGridView1.AutoGenerateColumns = false; //禁止自动生成列

            // InitComboBox must run before BindGridView, because GetQueryClause reads the combo
            // index and the picker text. With both pickers blank, the first load has no date
            // filter.
            InitComboBox();
            BindGridView();
        }
        public string operType
        {
            // The value is only forwarded to the edit dialog when a "修改" link is clicked.
            set { _operType = value; }
            get { return _operType; }
        }
        //解除查询条件
        public string clearquery
        {
            get { return _clearquery; }
            set { _clearquery = value; }
        }


        #region 事件处理

        //领用人员：选择人员
        private void pbSelUser_Click(object sender, EventArgs e)
        {
            // The picker type passed here is "0", while the department picker uses "1". The
            // current names and ids are passed in so the dialog can show the existing choice.
            string rangType = "0";
            sys_range_select personalSelDialog = new sys_range_select(rangType, txtUserName.Text, hid_txtUserId.Text.Trim());
            if (personalSelDialog.ShowDialog() == DialogResult.OK)
            {
                string[] selectIds = personalSelDialog.SelectIds.Split(',');
                string[] selectNames = personalSelDialog.SelectNames.Split(',');
                // The comma-separated ids go into the hidden box that GetQueryClause puts into an
                // IN list. The names are only shown to the user.
                hid_txtUserId.Text = personalSelDialog.SelectIds;
                txtUserName.Text = personalSelDialog.SelectNames;
                pbSelDept.Focus();
            }
            personalSelDialog.Dispose();
        }
        //领用部门：选择部门
        private void pbSelDept_Click(object sender, EventArgs e)
        {
            string rangType = "1";
            // Same flow as the user picker, but with picker type "1" and trimmed names. Focus then
            // moves to the state combo.
            sys_range_select personalSelDialog = new sys_range_select(rangType, txtDeptName.Text, hid_txtDeptId.Text.Trim());
            if (personalSelDialog.ShowDialog() == DialogResult.OK)
            {
                string[] selectIds = personalSelDialog.SelectIds.Split(',');
                string[] selectNames = personalSelDialog.SelectNames.Split(',');
                hid_txtDeptId.Text = personalSelDialog.SelectIds;
                txtDeptName.Text = personalSelDialog.SelectNames.Trim();
                this.cmbState.Focus(); //设置cmb获得焦点；

            }
            personalSelDialog.Dispose();
        }


        //查询
        private void btnQuery_Click(object sender, EventArgs e)
        {
            // BindGridView goes back to page 1 with the current filters. Ticked documents stay in
            // htIds.
            BindGridView();
        }

        //清空按钮
        private void btnClear_Click(object sender, EventArgs e)
        {
            doClearQuery();
        }

        //确认单据
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            try
            {
                // The result has the form "eligibleIds_completedCodes". For example, id 5 in an
                // unfinished state plus id 7 with code A7 in state 104002 gives "5_[A7]". So
                // relIds is "5" and achievedIds is "[A7]", and the warning branch runs.
                string strSelected = GetSelectedIdAndState();
                string[] tmpStrs = strSelected.Split('_');
                string relIds = tmpStrs[0];
                string achievedIds = tmpStrs[1];
                // Confirmation only goes ahead when at least one document is ticked and none of
                // the ticked ones is completed. One completed document blocks the whole batch.
                if (!string.IsNullOrEmpty(relIds) && string.IsNullOrEmpty(achievedIds))
                {
                    if (DialogResult.Yes == MessageBox.Show("确认后单据将不可修改，是否确定操作？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        ApplyBLL blObj = new ApplyBLL();
                        MsResult msResult = new MsResult();
                       
                        // If no relation rows come back, ConfirmApply is not called and the
                        // message of the fresh MsResult is shown.
                        DataTable dtFromDraw = blObj.GetRelationInfoByApplyIds(relIds); //获取领用单关联的领用、领出、领入信息
                        if (dtFromDraw != null && dtFromDraw.Rows.Count > 0)
                        {
                            msResult = blObj.ConfirmApply(dtFromDraw);
                            if (msResult.resultBool)
                                this.btnConfirm.Enabled = false;
                        }
                        MessageBox.Show(msResult.resultMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        BindGridView();
                        this.dataGridView1.ClearSelection();
                        this.btnConfirm.Enabled = true;
                    }

                }
                else if (!string.IsNullOrEmpty(achievedIds))
                {
                    MessageBox.Show("单据" + achievedIds + "已经完成！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    MessageBox.Show("请先勾选要确认的单据！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                // The ticks are dropped after warnings as well as after a confirm. Only an
                // exception leaves them in place.
                ClearSelection();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        //删除单据
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                string strSelected = GetSelectedIdAndState();
                string[] tmpStrs = strSelected.Split('_');
                string relIds = tmpStrs[0];
                string achievedIds = tmpStrs[1];
                // This checks htIds itself, not relIds. If only completed documents are ticked,
                // the "cannot delete" branch below runs.
                if (htIds != null && htIds.Count > 0)
                {
                    // This clears the grid's row highlight only; the ticks are cleared later by
                    // ClearSelection.
                    this.dataGridView1.ClearSelection();
                    ApplyBLL blObj = new ApplyBLL();
                    if (string.IsNullOrEmpty(achievedIds))//领用单状态未完成
                    {
                        #region 全部符合删除条件
                        if (!string.IsNullOrEmpty(relIds))
                        {
                            if (DialogResult.Yes == MessageBox.Show("确定要删除所选单据？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                            {
                                // DeleteById gets the same comma-separated id list that confirm
                                // uses, then the grid is rebound from page 1.
                                MsResult msResult = blObj.DeleteById(relIds); ;
                                MessageBox.Show(msResult.resultMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                BindGridView();
                            }
                        }
                        #endregion
                    }
                    else
                    {
                        MessageBox.Show("领用单" + achievedIds + "已经完成，不可删除！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }

                }
                else
                {
                    MessageBox.Show("请先勾选要删除的单据！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                ClearSelection();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        #endregion


        private void dataGridView1_MouseMove(object sender, MouseEventArgs e)
        {
        }

        private void eam_apply_deal_Load(object sender, EventArgs e)
        {
            // Binding in the constructor selects the first row, so it is deselected here before
            // the shared grid style is applied.
            if (dataGridView1.Rows.Count > 0)
            {
                dataGridView1.Rows[0].Selected = false;
            }
            SetControlStyle ctrlStyle = new SetControlStyle();
            ctrlStyle.SetGridViewStyle(ref this.dataGridView1);
        }


        /// <summary>
        /// 绑定DataGridView方法
        /// </summary>
        protected int BindAccessGrid(string strTableName, string strQueryField, string strPk, string strQueryCondition)
        {
            //清空绑定
            PageParams myPageParams = new PageParams();

            //初始化值
            myPageParams.PageSize = pager1.PageSize;
            myPageParams.PageIndex = pager1.PageCurrent;//当前号
            myPageParams.TableName = strTableName;					//表名
            myPageParams.QueryFieldName = strQueryField;				//查询的字段
            myPageParams.QueryCondition = strQueryCondition;			//查询条件
            myPageParams.PrimaryKey = strPk;							//主键

            //查询数据
            PageDataBLL myBll = new PageDataBLL();
            DataSet dataSet = myBll.QueryDataTable(myPageParams);
            DataTable dataTable = dataSet.Tables[0];

            // The DataSource is set to null before the binding source gets the new table, so the
            // grid rebinds fully and does not keep the old columns or rows.
            this.dataGridView1.DataSource = null;
            pager1.bindingSource.DataSource = dataTable;
          
            this.pager1.bindingNavigator.BindingSource = this.pager1.bindingSource;
            this.dataGridView1.DataSource = this.pager1.bindingSource;
            //--设置gridview中的checkbox列选中状态
            SetCheckBoxSelected();
            this.btnRefresh.PerformClick();//刷新gridview
            return myBll.GetTotalCount(myPageParams);
        }

        //日期
        private void dtpRegStart_ValueChanged(object sender, EventArgs e)
        {
            // After the first change, the blank two-space format is replaced with a real date-time
            // format. From then on the picker text is non-empty and becomes part of the query.
            this.dtpRegStart.Format = DateTimePickerFormat.Custom;
            this.dtpRegStart.CustomFormat = "yyyy-MM-dd HH:mm";
        }
        private void dtpRegEnd_ValueChanged(object sender, EventArgs e)
        {
            this.dtpRegEnd.Format = DateTimePickerFormat.Custom;
            this.dtpRegEnd.CustomFormat = "yyyy-MM-dd HH:mm";
        }

        //单击一条单据，并跳转至这条单据；
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // A click on the header row has index -1 and has no document behind it.
            if (e.RowIndex < 0)
                return;

            try
            {
                Rectangle rect = new Rectangle();
                rect = Screen.GetWorkingArea(this);
                // The hidden id and stateCode cells are read for every click. A null cell value
                // throws here, and the catch below shows the error.
                string applyId = dataGridView1.Rows[e.RowIndex].Cells["id"].Value.ToString();
                string stateCode = dataGridView1.Rows[e.RowIndex].Cells["stateCode"].Value.ToString();
                string applyCode = dataGridView1.Rows[e.RowIndex].Cells["applyCode"].Value.ToString();
                DataGridViewColumn currColumn = dataGridView1.Columns[e.ColumnIndex];
                //单击列为超级链接列
                if (currColumn is DataGridViewLinkColumn)
                {
                    // The action is chosen by the cell's text. The edit, report and attachment
                    // columns show their column text. The applyCode link shows the document code
                    // itself, so it goes to the final branch and opens the read-only view.
                    string currOperValue = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                    if (currOperValue.Equals("修改"))
                    {
                        // The code treats 104002 as the completed state; CellPainting greys out
                        // the link for the same value.
                        if (stateCode.Equals("104002"))
                        {
                            MessageBox.Show("此单据已经完成，不可修改！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else
                        {
                            eam_apply_edit dialog = null;
                            dialog = new eam_apply_edit(applyId, "", _operType);
                            // The edit dialog can call BindGridView through its rl event. The grid
                            // is also rebound once the dialog closes.
                            dialog.rl += new eam_apply_edit.ReturnListid(this.BindGridView);
                            if (null == dialog) return;
                            // The dialog height is set to 80% of the screen working area that
                            // holds this form.
                            dialog.Height = (int)(rect.Height * 0.8);
                            dialog.ShowDialog();
                            dialog.Dispose();
                            BindGridView();
                        }
                    }
                    else if (currOperValue.Equals("查看"))
                    {
                        attach_info_list dialog = new attach_info_list(_attachType, applyId);
                        if (null != dialog)
                        {
                            dialog.ShowDialog();
                            dialog.Dispose();
                        }
                    }
                    else if (currOperValue.Equals("报表"))
                    {
                        ViewReport(applyId);
                    }
                    else //相当于详情
                    {
                        eam_apply_view dialog = null;
                        dialog = new eam_apply_view(applyId);
                        if (null == dialog) return;
                        dialog.Height = (int)(rect.Height * 0.8);
                        dialog.ShowDialog();
                        dialog.Dispose();
                    }
                }
                else if (currColumn is DataGridViewCheckBoxColumn)//单击列为CheckBox列
                {
                    DataGridViewCheckBoxCell checkcell = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewCheckBoxCell;
                    // EditedFormattedValue is used because the click has not yet committed the new
                    // value to Value. It gives "True" or "False".
                    string currCheckBoxValue = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue.ToString();
                    // The Contains checks stop Hashtable.Add from throwing on a duplicate key, and
                    // stop a Remove when nothing is stored.
                    if (currCheckBoxValue.Equals("True") && !htIds.Contains(applyId))
                    {
                        htIds.Add(applyId, applyId + "," + applyCode + "," + stateCode);
                    }
                    else if (currCheckBoxValue.Equals("False") && htIds.Contains(applyId))
                    {
                        htIds.Remove(applyId);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        //gridview绘制，隐藏完成单据修改功能并提示
        void dataGridView1_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // This runs for every painted cell. For completed rows, only the pass for column index
            // 1 changes the edit link. That index matches the designer order, where edit is the
            // second column.
            if (e.RowIndex < 0)
                return;
            //获取行数据源
            DataGridViewRow row = dataGridView1.Rows[e.RowIndex];
            DataGridViewLinkCell updateLinkCell = dataGridView1.Rows[e.RowIndex].Cells["edit"] as DataGridViewLinkCell;
            try
            {
                // A null stateCode throws here, and the empty catch lets painting continue with
                // the link left unchanged.
                string stateCode = row.Cells["stateCode"].Value.ToString();
                if (stateCode.Equals("104002"))//已经完成的单据
                {
                    if (e.ColumnIndex == 1)//单击列为修改按钮列
                    {
                        updateLinkCell.LinkColor = Color.Gray;
                        updateLinkCell.ReadOnly = true;
                        updateLinkCell.ToolTipText = "单据已完成不可修改！";
                    }
                }
            }
            catch (Exception)
            { }
        }

        //分页全选
        private void chkAllPage_CheckedChanged(object sender, EventArgs e)
        {
            // Only the rows of the current page are touched. Documents ticked on other pages stay
            // in htIds.
            int pageRecCount = dataGridView1.Rows.Count;
            bool isChecked = chkAllPage.Checked;
            string applyId = string.Empty;
            string applyCode = string.Empty;
            string applyStateCode = string.Empty;
            DataGridViewCheckBoxCell subCellCheck = null;

            for (int i = 0; i < pageRecCount; i++)
            {
                subCellCheck = dataGridView1.Rows[i].Cells["isSelected"] as DataGridViewCheckBoxCell;
                applyId = dataGridView1.Rows[i].Cells["id"].Value.ToString();
                applyCode = dataGridView1.Rows[i].Cells["applyCode"].Value.ToString();
                applyStateCode = dataGridView1.Rows[i].Cells["stateCode"].Value.ToString();
                if (isChecked)
                {
                    // "1" and "0" match the TrueValue and FalseValue set on the isSelected column.
                    subCellCheck.Value = "1";
                    if (!htIds.Contains(applyId))
                    {
                        htIds.Add(applyId, applyId + "," + applyCode + "," + applyStateCode);
                    }
                }
                else
                {
                    subCellCheck.Value = "0";
                    if (htIds.Contains(applyId))
                    {
                        htIds.Remove(applyId);
                    }
                }
            }
        }
        //全部全选
        private void chkAll_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                bool isChecked = chkAll.Checked;
                if (isChecked)//全部选中
                {
                    // When checked, every document that matches the current filters is added to
                    // htIds, not just the visible page. The query is built the same way as for the
                    // grid.
                    ApplyBLL blObj = new ApplyBLL();
                    MsQuery mosQuery = GetQueryClause();
                    List<Callemex.Asm.Message.MsDraw> listDraw = blObj.GetDrawInfoList(mosQuery);
                    if (listDraw != null && listDraw.Count > 0)
                    {
                        string drawRecId = string.Empty;
                        string drawCode = string.Empty;
                        string drawState = string.Empty;
                        foreach (var items in listDraw)
                        {
                            // MsDraw records are stored in the same "id,code,state" format as grid
                            // ticks, so GetSelectedIdAndState handles both alike.
                            drawRecId = items.drawRecId;
                            drawCode = items.drawCode;
                            drawState = items.drawState;
                            if (!htIds.Contains(drawRecId))
                            {
                                htIds.Add(drawRecId, drawRecId + "," + drawCode + "," + drawState);
                            }
                        }
                    }
                }
                else
                {
                    // Unchecking clears every stored id. Setting chkAllPage to false may also fire
                    // its handler, which unticks the current page.
                    htIds.Clear();
                    this.chkAllPage.Checked = false;
                }

                int pageRecCount = dataGridView1.Rows.Count;
                DataGridViewCheckBoxCell subCellCheck = null;
                // Afterwards the visible page is ticked or unticked to match the box.
                for (int i = 0; i < pageRecCount; i++)
                {
                    subCellCheck = dataGridView1.Rows[i].Cells["isSelected"] as DataGridViewCheckBoxCell;
                    if (isChecked)
                    {
                        subCellCheck.Value = "1";
                    }
                    else
                    {
                        subCellCheck.Value = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }


        #region 私有方法

        //查看领用单据的报表
        private void ViewReport(string applyId)
        {
            if (!string.IsNullOrEmpty(applyId))
            {
                // Loads report\applyReport.frx under the system root. It registers the "apply" and
                // "asset" tables returned by GetApplyReport and enables both data sources.
                // UpdateRelations lets the template's master-detail relation work.
                FastReport.Report report = new FastReport.Report();
                DataSet ds = new DataSet();
                ApplyBLL blObj = new ApplyBLL();
                ds = blObj.GetApplyReport(applyId);
                string fullPath = Callemex.Utils.Common.SysRootPath();
                string fileName = @"report\applyReport.frx";
                string fileFullPath = fullPath + fileName;
                report.Load(fileFullPath);
                report.RegisterData(ds.Tables["apply"], "apply");
                report.RegisterData(ds.Tables["asset"], "asset");
                report.GetDataSource("apply").Enabled = true;
                report.GetDataSource("asset").Enabled = true;
                report.Dictionary.UpdateRelations();
                // Band Data1 takes the apply rows and band Data2 takes the asset rows. The report
                // is previewed and then disposed.
                FastReport.DataBand masterBand = report.FindObject("Data1") as FastReport.DataBand;
                masterBand.DataSource = report.GetDataSource("apply");
                FastReport.DataBand detailBand = report.FindObject("Data2") as FastReport.DataBand;
                detailBand.DataSource = report.GetDataSource("asset");
                report.Show();
                report.Dispose();
            }

        }

        //初始化comboBox下拉控件
        private void InitComboBox()
        {
            try
            {
                DictionaryInterface dictionaryInstance = new DictionaryInterface();
                // The combo is filled from dictionary "104" with the "--请选择--" entry.
                // GetQueryClause treats index 0 as "no state filter".
                dictionaryInstance.BindComboBox(ref this.cmbState, "104", true, "--请选择--");
                dtpRegStart.Format = DateTimePickerFormat.Custom;
                // A custom format of two spaces shows an empty picker. Its trimmed Text is then
                // empty, so GetQueryClause adds no date condition until a date is picked.
                dtpRegStart.CustomFormat = "  ";
                dtpRegEnd.Format = DateTimePickerFormat.Custom;
                dtpRegEnd.CustomFormat = "  ";
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        //初始化显示表格
        private void BindGridView()
        {
            try
            {
                ApplyBLL blObj = new ApplyBLL();
                // Every new query starts at page 1 with 20 rows per page.
                pager1.PageCurrent = 1;
                pager1.PageSize = 20;
                pager1.Bind();
                MsQuery msQuery = GetQueryClause();
                // The SQL from GetDrawInfoSQL is passed as the table name, with all fields and
                // ASM_B2_10 as the key. The condition is empty because the filter is already in
                // msQuery.
                string strTableName = blObj.GetDrawInfoSQL(msQuery);
                string strQueryField = "*";
                string strPk = "ASM_B2_10";
                string strQueryCondition = "";
                //绑定数据gridView
                BindAccessGrid(strTableName, strQueryField, strPk, strQueryCondition);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        //获取查询条件
        private MsQuery GetQueryClause()
        {

            // Starts from " 1=1 " and appends an AND fragment for each filter that is filled in.
            // $$name$$ placeholders are left for GetDrawInfoSQL. For example, user ids "3,8" and
            // no other filter give " 1=1 AND $$drawUserId$$ IN (3,8) ".
            MsQuery mosQuery = new MsQuery();
            //设置领用人员、领用部门
            string strDrawUserIds = hid_txtUserId.Text.Trim();  //领用人员
            string strDrawDeptIds = hid_txtDeptId.Text.Trim();  //领用部门
            // Single quotes in the picker text are doubled before the text is placed in a quoted
            // literal.
            string strRegDateStart = dtpRegStart.Text.Trim().Replace("'", "''");   //领用日期-起始时间
            string strRegDateEnd = dtpRegEnd.Text.Trim().Replace("'", "''");       //领用日期-结束时间
            //查询条件
            string strQueryClause = " 1=1 ";
            if (!string.IsNullOrEmpty(strDrawUserIds))
            {
                strQueryClause = strQueryClause + "AND $$drawUserId$$ IN (" + strDrawUserIds +
                    ") ";
            }
            if (!string.IsNullOrEmpty(strDrawDeptIds))
            {
                strQueryClause = strQueryClause + "AND $$drawDeptId$$ IN (" + strDrawDeptIds
                    + ") ";
            }
            if (cmbState.SelectedIndex > 0)
            {
                // The state filter applies only when a real entry is chosen, that is, an index
                // above the placeholder at 0.
                strQueryClause = strQueryClause + " and ASM_B2_80='" + Convert.ToString(cmbState.SelectedValue).Replace("'", "''") + "' ";
            }
            // With both dates set, an inclusive range is used. With only one date set, only that
            // bound is applied.
            if (!string.IsNullOrEmpty(strRegDateStart) && !string.IsNullOrEmpty(strRegDateEnd))
            {
                strQueryClause = strQueryClause + "AND $$drawDt$$>='" + strRegDateStart +
                    "' AND $$drawDt$$<='" + strRegDateEnd + "' ";
            }
            else
            {
                if (!string.IsNullOrEmpty(strRegDateStart))
                {
                    strQueryClause = strQueryClause + "AND $$drawDt$$>='" + strRegDateStart +
                        "' ";
                }
                if (!string.IsNullOrEmpty(strRegDateEnd))
                {
                    strQueryClause = strQueryClause + "AND $$drawDt$$<='" + strRegDateEnd +
                        "' ";
                }
            }
            mosQuery.queryText = strQueryClause;
            // The range type is fixed for every query from this form.
            mosQuery.rangType = "028001";
            return mosQuery;
        }

        //清空查询条件
        private void doClearQuery()
        {
            // Resets the filter controls only. It neither rebinds the grid nor clears htIds, so
            // the old results stay until the next query.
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

        //点击按钮时，获取选中的单据
        private string GetSelectedIdAndState()
        {
            // Returns "ids_codes". The ids of unfinished documents are joined by ",", and the
            // codes of completed documents are bracketed and joined by "、". For example, entries 5
            // (code A5, unfinished), 7 (A7, 104002) and 9 (A9, 104002) give "5_[A7]、[A9]". The
            // result always contains "_", so the callers' Split returns at least two parts.
            string strIds = string.Empty;//符合条件的单据id用“,”分隔开
            StringBuilder stb = new StringBuilder();
            StringBuilder stbullText = new StringBuilder();//不符合条件的单据编号用“、”分隔开
            if (htIds != null && htIds.Count > 0)
            {
                // Hashtable has no fixed order, so the order of ids and codes in the result can
                // change between calls.
                foreach (DictionaryEntry item in htIds)
                {
                    string[] arrValues = item.Value.ToString().Split(',');
                    if (arrValues != null && arrValues.Length == 3)
                    {
                        if (arrValues[2].Equals("104002"))
                        {
                            stbullText.Append(string.IsNullOrEmpty(stbullText.ToString()) ? ("[" + arrValues[1] + "]") : ("、[" + arrValues[1] + "]"));
                        }
                        else
                        {
                            stb.Append(string.IsNullOrEmpty(stb.ToString()) ? arrValues[0] : "," + arrValues[0]);
                        }
                    }
                }

            }
            strIds = stb.ToString() + "_" + stbullText.ToString();
            return strIds;
        }

        //清除checkbox选择项
        private void ClearSelection()
        {
            int pageRecCount = dataGridView1.Rows.Count;
            DataGridViewCheckBoxCell subCellCheck = null;
            for (int i = 0; i < pageRecCount; i++)
            {
                subCellCheck = dataGridView1.Rows[i].Cells["isSelected"] as DataGridViewCheckBoxCell;
                // EditedFormattedValue is used so a tick that has not yet been committed is also
                // cleared.
                string isSelected =dataGridView1.Rows[i].Cells["isSelected"].EditedFormattedValue.ToString();
                if (isSelected.Equals("True"))
                {
                    subCellCheck.Value = "0";
                }
            }
            // Unchecking chkAll may also fire its handler, which clears htIds. The explicit Clear
            // below covers the case where both boxes were already unchecked.
            this.chkAllPage.Checked = false;
            this.chkAll.Checked = false;
            htIds.Clear();
        }


        //刷新时，设置表格中的checkbox选中状态
        private void SetCheckBoxSelected()
        {
            // After each rebind, rows whose id is still in htIds are ticked again, so earlier
            // choices reappear when the user pages back.
            if (htIds != null && htIds.Count > 0)
            {
                int pageRecCount = dataGridView1.Rows.Count;
                DataGridViewCheckBoxCell subCellCheck = null;
                for (int i = 0; i < pageRecCount; i++)
                {
                    string applyId = dataGridView1.Rows[i].Cells["id"].Value.ToString();
                    if (htIds.Contains(applyId))
                    {
                        subCellCheck = dataGridView1.Rows[i].Cells["isSelected"] as DataGridViewCheckBoxCell;
                        subCellCheck.Value = "1";
                    }
                }
            }
        }


        //分页控件 变换
        private int pager1_EventPaging(EventPagingArg e)
        {

            // The filter is rebuilt from the current controls. Filters changed without pressing
            // query take effect on the next page change.
            ApplyBLL blObj = new ApplyBLL();
            MsQuery msQuery = GetQueryClause();
            string strTableName = blObj.GetDrawInfoSQL(msQuery);
            string strQueryField = "*";
            string strPk = "ASM_B2_10";
            string strQueryCondition = "";
            //绑定数据gridView
            return BindAccessGrid(strTableName, strQueryField, strPk, strQueryCondition);

        }

        #endregion

        private void btnRefresh_Click(object sender, EventArgs e)
        {

        }


    }
}
