/*
 * Lists repair registration orders in a paged grid, filtered by handling user, department and
 * registration time, and lets the user edit, view, print, mark complete, confirm or delete them.
 * GetQueryClause turns the filter panel into a clause. RepairBLL turns that clause into a table
 * source, and BindAccessGrid fetches one page of it through PageDataBLL and binds it via the
 * pager's binding source. Ticked orders are kept in the htIds hashtable, keyed by order id with an
 * "id,code,state" value, so a selection outlasts paging. Confirm and delete read htIds through
 * GetSelectedIdAndState, then rebind the grid and clear the selection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using Callemex.UserControlPager;
using Callemex.Message;
using Callemex.Common.WinForm;
using Callemex.SysLogin.WinForm;
using Callemex.Interface;
using Callemex.Utils;
using Callemex.Asm.Message;

using FastReport;

namespace Callemex.Asm.WinForm
{
    /// <summary>
    /// 维修完成登记
    /// </summary>
    public partial class eam_repair_deal : Form
    {
        /// <summary>
        /// 操作类型
        /// </summary>
        private string _operType = string.Empty;
        /// <summary>
        /// 清空queryText
        /// </summary>
        private string _clearquery = string.Empty;
        /// <summary>
        /// 附件类型
        /// </summary>
        private string _attachType = "006007";

        //设置checkbox项是否选中
        System.Collections.Hashtable htIds = new System.Collections.Hashtable();
        

        public eam_repair_deal()
        {
            // The FastReport locale is loaded from the system root before any control is built, so
            // report previews opened later use it.
            string configFile = Callemex.Utils.Common.SysRootPath() + "bin\\Localization\\Chinese (Simplified).frl";
            FastReport.Utils.Res.LoadLocale(configFile);
            InitializeComponent();
            // DropDown is wired to the same handlers as ValueChanged, so opening the calendar
            // switches the picker to a visible format even when the user keeps the shown date and
            // ValueChanged never fires.
            dtpRegStart.DropDown += dtpRegStart_ValueChanged;
            dtpRegEnd.DropDown += dtpRegEnd_ValueChanged;
            // Only the designer columns appear; each gets its data through its DataPropertyName.
            dataGridView1.AutoGenerateColumns = false;

            //初始化下拉框
            InitComboBox();
            //初始化数据
            BindGridView();
        }

        #region var

        /// <summary>
        /// 操作类型
        /// </summary>
        public string operType
        {
            // operType is passed unchanged to the eam_repair_edit dialog opened from the edit
            // link.
            get { return _operType; }
            set { _operType = value; }
        }

        /// <summary>
        /// 清空queryText
        /// </summary>
        public string clearquery
        {
            get { return _clearquery; }
            set { _clearquery = value; }
        }

        #endregion

        #region 事件

        /// <summary>
        /// 查看维修单报表
        /// </summary>
        /// <param name="repairId"></param>
        private void ViewReport(string repairId)
        {
            // An empty or null id opens nothing.
            if (!string.IsNullOrEmpty(repairId))
            {
                FastReport.Report report = new FastReport.Report();
                DataSet ds = new DataSet();
                RepairBLL bll = new RepairBLL();
                ds = bll.GetRepairReport(repairId);

                string rootPath = Callemex.Utils.Common.SysRootPath();
                string fastreportPath = rootPath + @"report\repairReport.frx";
                // The template is read from report\repairReport.frx under the system root.
                report.Load(fastreportPath);
                // The registered names must match both the table names in the DataSet from
                // GetRepairReport and the data source names looked up below.
                report.RegisterData(ds.Tables["repair"], "repair");
                report.RegisterData(ds.Tables["asset"], "asset");

                report.GetDataSource("repair").Enabled = true;
                report.GetDataSource("asset").Enabled = true;

                // Relations are refreshed after both sources are registered and enabled, so the
                // template's links between them see the new tables.
                report.Dictionary.UpdateRelations();

                DataBand masterBand = report.FindObject("Data1") as DataBand;
                // Data1 is bound to the repair (master) table and Data2 to the asset (detail)
                // table.
                masterBand.DataSource = report.GetDataSource("repair");

                DataBand detailBand = report.FindObject("Data2") as DataBand;
                detailBand.DataSource = report.GetDataSource("asset");

                report.Show();
                report.Dispose();
            }
        }

        /// <summary>
        /// 初始化下拉框
        /// </summary>
        private void InitComboBox()
        {
            try
            {
                DictionaryInterface dictInterface = new DictionaryInterface();
                // Fills cmbState from dictionary code "089" with a "--请选择--" entry. doClearQuery
                // later resets the box to index 0.
                dictInterface.BindComboBox(ref cmbState, "089", true, "--请选择--");

                dtpRegStart.Format = DateTimePickerFormat.Custom;
                // A custom format of two spaces makes the picker look empty. GetQueryClause trims
                // that text to "", so no date filter applies until a date is picked and the
                // ValueChanged handlers switch the format.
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
        /// 分页查询显示所有维修登记单
        /// </summary>
        private void BindGridView()
        {
            try
            {
                RepairBLL repairBll = new RepairBLL();
                // Every new query starts at page 1 with 20 rows per page. htIds is not touched, so
                // earlier ticks come back through SetCheckBoxSelected.
                this.pager1.PageCurrent = 1;
                this.pager1.PageSize = 20;
                this.pager1.Bind();

                MsQuery query = GetQueryClause();

                string tableName = repairBll.GetRepairRegInfoListSQL(query);

                string queryField = "*";
                string primaryKey = "ASM_B11_100";
                string queryCondition = string.Empty;

                // Uses the same arguments as pager1_EventPaging, so a fresh query and a page
                // change read the same source keyed on ASM_B11_100.
                BindAccessGrid(tableName, queryField, primaryKey, queryCondition);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 清空查询条件部分的文本框控件
        /// </summary>
        private void doClearQuery()
        {
            // Resets the pickers to the blank display, so GetQueryClause again treats both dates
            // as unset.
            dtpRegStart.Format = DateTimePickerFormat.Custom;
            dtpRegStart.CustomFormat = "  ";
            dtpRegEnd.Format = DateTimePickerFormat.Custom;
            dtpRegEnd.CustomFormat = "  ";

            txtDeptName.Text = string.Empty;
            txtUserName.Text = string.Empty;
            // The hidden id boxes are what GetQueryClause filters on; clearing only the names
            // would keep the old filter.
            hid_txtDeptId.Text = string.Empty;
            hid_txtUserId.Text = string.Empty;
            // The grid is not rebound here; the cleared filters apply on the next query.
            cmbState.SelectedIndex = 0;
        }

        /// <summary>
        /// Returns "acceptedIds_rejectedCodes". Each htIds value "id,code,state" is split on
        /// commas. States 089002 and 089004 send the bracketed code to the right-hand list, joined
        /// with "、". Any other state sends the id to the left-hand list, joined with ",". For
        /// example, "5,R1,089001" and "6,R2,089002" give "5_[R2]". Hashtable order is not defined,
        /// so the order of the ids can vary.
        /// </summary>
        private string GetSelectedIdAndState()
        {
            string reString = string.Empty;
            
            System.Text.StringBuilder sbIds = new System.Text.StringBuilder();

            System.Text.StringBuilder sbCode = new System.Text.StringBuilder();
            
            if (htIds != null && htIds.Count > 0)
            {
                foreach (DictionaryEntry item in htIds)
                {
                    string idAndCodeAndState = item.Value.ToString();

                    string[] parts = idAndCodeAndState.Split(',');

                    // A value without exactly three comma-separated parts, such as one whose code
                    // contains a comma, is left out of both lists.
                    if (parts != null && parts.Length == 3)
                    {
                        if (parts[2].Equals("089002") || parts[2].Equals("089004"))
                        {
                            sbCode.Append(string.IsNullOrEmpty(sbCode.ToString()) ? "[" + parts[1] + "]" : "、[" + parts[1] + "]");
                        }
                        else
                        {
                            sbIds.Append(string.IsNullOrEmpty(sbIds.ToString()) ? parts[0] : "," + parts[0]); 
                        }
                    }
                }
            }

            // The "_" separator is always present, so callers can read index 1 after Split('_')
            // even when both lists are empty.
            reString = sbIds.ToString() + "_"+ sbCode.ToString();

            return reString;

        }

        private void ClearSelection()
        {
            int gCount = dataGridView1.Rows.Count;

            DataGridViewCheckBoxCell cbCell = null;

            for (int i = 0; i < gCount; i++)
            {
                cbCell = dataGridView1.Rows[i].Cells["isSelected"] as DataGridViewCheckBoxCell;

                // EditedFormattedValue reflects a tick still being edited, which Value may not yet
                // hold.
                string val = dataGridView1.Rows[i].Cells["isSelected"].EditedFormattedValue.ToString();

                if (val.Equals("True"))
                {
                    // "0" is the column's FalseValue.
                    cbCell.Value = "0";
                }
            }

            // Unticking chkAll and chkAllPage also runs their handlers when they were ticked; the
            // Clear below then drops ids from other pages as well.
            chkAll.Checked = false;
            chkAllPage.Checked = false;

            htIds.Clear();
        
        }

        #endregion

        #region 控件事件

        private void pbSelUser_Click(object sender, EventArgs e)
        {
            string type = "0";
            // Type "0" opens the selector for users, seeded with the current names and ids.
            sys_range_select checkFrm = new sys_range_select(type, txtUserName.Text, hid_txtUserId.Text.Trim());
            if (checkFrm.ShowDialog() == DialogResult.OK)
            {
                string[] selectIds = checkFrm.SelectIds.Split(',');
                string[] selectNames = checkFrm.SelectNames.Split(',');
                // On OK, the comma-separated ids go to the hidden box that GetQueryClause reads,
                // and the names go to the read-only text box.
                hid_txtUserId.Text = checkFrm.SelectIds;
                txtUserName.Text = checkFrm.SelectNames;

                pbSelDept.Focus();

            }
            // The dialog is disposed whether or not OK was chosen.
            checkFrm.Dispose();
        }

        private void pbSelDept_Click(object sender, EventArgs e)
        {
            string type = "1";
            // Type "1" opens the same selector for departments.
            sys_range_select checkFrm = new sys_range_select(type, txtDeptName.Text, hid_txtDeptId.Text.Trim());
            if (checkFrm.ShowDialog() == DialogResult.OK)
            {
                string[] selectIds = checkFrm.SelectIds.Split(',');
                string[] selectNames = checkFrm.SelectNames.Split(',');
                hid_txtDeptId.Text = checkFrm.SelectIds;
                txtDeptName.Text = checkFrm.SelectNames.Trim();

                cmbState.Focus();
            }
            checkFrm.Dispose();
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            // Requeries from page 1 with the current filters.
            BindGridView();
        }

        private void btnConfirm_Click(object sender, EventArgs e)
        {
            try
            {
                string idAndCode = GetSelectedIdAndState();

                // Index 0 holds the accepted ids and index 1 the rejected codes.
                string[] codes = idAndCode.Split('_');

                string ids = codes[0];

                string disCode = codes[1];
                
                // The batch proceeds only when at least one id is accepted and no code is
                // rejected; one rejected order blocks all the others.
                if (!string.IsNullOrEmpty(ids) && string.IsNullOrEmpty(disCode))
                {
                    dataGridView1.ClearSelection();

                    // The prompt says a confirmed order can no longer be edited.
                    if (DialogResult.Yes == MessageBox.Show("确认后单据将不可修改，是否确认？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        RepairBLL bll = new RepairBLL();

                        MsResult msg = new MsResult();

                        // The ids are mapped to a table that ConfirmRepair takes. When no rows
                        // come back, the message shown is whatever a new MsResult holds.
                        DataTable dtId = bll.GetRepairRegAstIdsRelationDt(ids);
                        if (dtId != null && dtId.Rows.Count > 0)
                        {
                            msg = bll.ConfirmRepair(dtId);

                            if (msg.resultBool)
                                btnConfirm.Enabled = false;
                        }

                        MessageBox.Show(msg.resultMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);

                        BindGridView();
                        // The button is enabled again after the rebind, whatever the result.
                        btnConfirm.Enabled = true;
                    }

                    // The selection is cleared whether the user answered Yes or No.
                    ClearSelection();
                    
                }
                else if (!string.IsNullOrEmpty(disCode))
                {
                    MessageBox.Show("单据" + disCode + "设备已在维修或已经完成！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // Rejected codes are listed and every tick is dropped, so the user must choose
                    // again.
                    ClearSelection();
                }
                else
                {
                    MessageBox.Show("请先勾选要确认的单据！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                string idAndCode = GetSelectedIdAndState();

                string[] codes = idAndCode.Split('_');

                string ids = codes[0];

                string disCode = codes[1];

                // Tests htIds rather than the id list. A selection made only of rejected orders
                // therefore reaches the rejected-code message, and one where no value has three
                // parts runs neither branch and only clears the selection.
                if (htIds != null && htIds.Count > 0)
                {
                    if (!string.IsNullOrEmpty(ids) && string.IsNullOrEmpty(disCode))
                    {
                        RepairBLL bll = new RepairBLL();

                        if (DialogResult.Yes == MessageBox.Show("确定要删除所选单据？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            // DeleteById receives the comma-separated id list built by
                            // GetSelectedIdAndState.
                            MsResult msg = bll.DeleteById(ids);
                            MessageBox.Show(msg.resultMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            BindGridView();
                        }

                    }
                    else if (!string.IsNullOrEmpty(disCode))
                    {
                        MessageBox.Show("维修单" + disCode + "已经确认生效，不可删除！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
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

        #endregion

        private void dataGridView1_MouseMove(object sender, MouseEventArgs e)
        {
        }

        private void eam_repair_deal_Load(object sender, System.EventArgs e)
        {
            if (dataGridView1.Rows.Count > 0)
            {
                // Binding in the constructor leaves the first row selected; this removes that
                // highlight when the form loads.
                dataGridView1.Rows[0].Selected = false;
            }

            //设置控件样式
            SetControlStyle controlStyle = new SetControlStyle();
            // The shared grid style is applied by reference to the grid field.
            controlStyle.SetGridViewStyle(ref this.dataGridView1);
        }

        private void dtpRegStart_ValueChanged(object sender, System.EventArgs e)
        {
            this.dtpRegStart.Format = DateTimePickerFormat.Custom;
            // From now on the picker's Text is a real date, so GetQueryClause filters on it.
            this.dtpRegStart.CustomFormat = "yyyy-MM-dd HH:mm";
        }

        private void dtpRegEnd_ValueChanged(object sender, System.EventArgs e)
        {
            this.dtpRegEnd.Format = DateTimePickerFormat.Custom;
            this.dtpRegEnd.CustomFormat = "yyyy-MM-dd HH:mm";
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks arrive with row index -1 and are ignored.
            if (e.RowIndex < 0)
            {
                return;
            }

            try
            {
                Rectangle rect;
                rect = new Rectangle();
                // The screen working area sets dialog heights: 80% of a 1000-pixel area gives 800.
                rect = Screen.GetWorkingArea(this);

                // Id and code are read before the column test because both the link and checkbox
                // branches use them. A null cell value throws and is reported by the catch below.
                string repairId = dataGridView1.Rows[e.RowIndex].Cells["id"].Value.ToString();

                string repairCode = dataGridView1.Rows[e.RowIndex].Cells["repairCode"].Value.ToString();

                DataGridViewColumn col = dataGridView1.Columns[e.ColumnIndex];

                // Link cells are dispatched on their shown text. Edit, report, complete and
                // attachment links show their column Text, and a repairCode cell shows the order
                // code, so it falls through to the view dialog.
                if (col is DataGridViewLinkColumn)
                {
                    string columnName = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                    if (columnName.Equals("修改"))
                    {
                        eam_repair_edit dialog = null;
                        dialog = new eam_repair_edit(repairId, "", operType);
                        // The edit dialog can call back into BindGridView through rl; the grid is
                        // also rebound once the dialog closes.
                        dialog.rl += new eam_repair_edit.ReturnListid(this.BindGridView);
                        if (null != dialog)
                        {
                            dialog.Height = (int)(rect.Height * 0.8);
                            dialog.ShowDialog();
                            dialog.Dispose();
                            this.BindGridView();
                        }
                    }
                    else if (columnName.Equals("查看"))
                    {
                        // Attachments are listed by the fixed _attachType and the order id.
                        attach_info_list dialog = new attach_info_list(this._attachType, repairId);
                        if (null != dialog)
                        {
                            dialog.ShowDialog();
                            dialog.Dispose();
                        }
                    }
                    else if (columnName.Equals("报表"))
                    {
                        ViewReport(repairId);
                    }
                    else if (columnName.Equals("维修完成"))
                    {
                        RepairBLL bll = new RepairBLL();

                        // Marks the order complete, shows the service's message, then rebinds from
                        // page 1.
                        MsResult msg = bll.SetRepairComplete(repairId);

                        MessageBox.Show(msg.resultMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);

                        BindGridView();
                    }
                    else
                    {
                        eam_repair_view dialog = null;
                        dialog = new eam_repair_view(repairId);
                        if (null != dialog)
                        {
                            dialog.Height = (int)(rect.Height * 0.8);
                            dialog.ShowDialog();
                            dialog.Dispose();
                        }
                    }
                }
                //checkbox 选中保存选中的ID
                else if (col is DataGridViewCheckBoxColumn)
                {
                    DataGridViewCheckBoxCell cbCell = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewCheckBoxCell;

                    // During a content click the cell's Value still holds the state from before
                    // the click, so the edited value is read as the string "True" or "False".
                    string val = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue.ToString();

                    if (val.Equals("True") && !htIds.Contains(repairId))
                    {
                        // This stores "repairId,code,state", the three-part values GetSelectedIdAndState
                        // reads.
                        htIds.Add(repairId, repairId + "," + repairCode + "," + dataGridView1.Rows[e.RowIndex].Cells["stateCode"].Value);
                    }
                    else if (val.Equals("False") && htIds.Contains(repairId))
                    {
                        htIds.Remove(repairId);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }

        private void dataGridView1_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Header painting uses row index -1 and is skipped before any row lookup.
            if (e.RowIndex < 0)
                return;

            DataGridViewRow row = dataGridView1.Rows[e.RowIndex];

            DataGridViewLinkCell linkEdit = dataGridView1.Rows[e.RowIndex].Cells["edit"] as DataGridViewLinkCell;
            DataGridViewLinkCell linkRepairFinish = dataGridView1.Rows[e.RowIndex].Cells["repairFinish"] as DataGridViewLinkCell;

            try
            {
            }
            catch
            {
            }
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            // Only the filters are reset; the grid keeps its rows until the next query.
            doClearQuery();
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 当分页控件里面的页数改变的时候触发绑定方法
        /// </summary>
        /// <param name="e"></param>
        private int pager1_EventPaging(EventPagingArg e)
        {
            // Page changes rebuild the same source as BindGridView but keep the pager's current
            // page.
            RepairBLL repairBll = new RepairBLL();

            MsQuery query = GetQueryClause();

            string tableName = repairBll.GetRepairRegInfoListSQL(query);

            string queryField = "*";
            string primaryKey = "ASM_B11_100";
            string queryCondition = string.Empty;

            // The total count from BindAccessGrid is handed back to the pager.
            return BindAccessGrid(tableName, queryField, primaryKey, queryCondition);

        }

        /// <summary>
        /// 绑定Grid
        /// </summary>
        /// <param name="strTableName"></param>
        /// <param name="strQueryField"></param>
        /// <param name="strPk"></param>
        /// <param name="strQueryCondition"></param>
        protected int BindAccessGrid(string strTableName, string strQueryField, string strPk, string strQueryCondition)
        {
            PageParams pageParams = new PageParams();
            // Page size and index come from the pager: page 3 at size 20 asks PageDataBLL for the
            // third block of 20 rows.
            pageParams.PageSize = this.pager1.PageSize;
            pageParams.PageIndex = this.pager1.PageCurrent;
            pageParams.TableName = strTableName;
            pageParams.QueryFieldName = strQueryField;
            pageParams.QueryCondition = strQueryCondition;
            pageParams.PrimaryKey = strPk;
            PageDataBLL pageDataBll = new PageDataBLL();
            DataSet ds = pageDataBll.QueryDataTable(pageParams);
            DataTable dt = ds.Tables[0];
            // The grid is detached before the pager's binding source takes the new table and is
            // then reattached. The navigator shares that binding source.
            dataGridView1.DataSource = null;
            pager1.bindingSource.DataSource = dt;
            pager1.bindingNavigator.BindingSource = pager1.bindingSource;
            dataGridView1.DataSource = pager1.bindingSource;
            // Ticks are restored after binding, since the rows only exist now.
            SetCheckBoxSelected();
            this.btnRefresh.PerformClick();
            // The total is a separate query built from the same page parameters.
            return pageDataBll.GetTotalCount(pageParams);

        }

        private void SetCheckBoxSelected()
        {
            if (htIds != null && htIds.Count > 0)
            {
                int gCount = dataGridView1.Rows.Count;

                DataGridViewCheckBoxCell cbCell = null;

                for (int i = 0; i < gCount; i++)
                {
                    // Reads the hidden id column, the same key htIds is built with.
                    string repairId = dataGridView1.Rows[i].Cells["id"].Value.ToString();

                    if (htIds.Contains(repairId))
                    {
                        cbCell = dataGridView1.Rows[i].Cells["isSelected"] as DataGridViewCheckBoxCell;
                        // Rows whose id is not in htIds are left as they were bound.
                        cbCell.Value = "1";
                    }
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
                bool val = chkAll.Checked;

                if (val)
                {
                    RepairBLL bll = new RepairBLL();

                    MsQuery query = GetQueryClause();

                    // Ticking takes every order matching the current filters across all pages, not
                    // only the visible one.
                    List<MsRepairReg> list = bll.GetRepairRegInfoList(query);

                    if (list != null && list.Count > 0)
                    {
                        string id = string.Empty, code = string.Empty, state = string.Empty;

                        foreach (MsRepairReg item in list)
                        {
                            id = item.regRecId;

                            code = item.regCode;

                            state = item.regStateCode;

                            // Ids already present are skipped, since Hashtable.Add throws on a
                            // duplicate key.
                            if (!htIds.Contains(id))
                            {
                                htIds.Add(id, id + "," + code + "," + state);
                            }
                        }
                    }
                }
                else
                {
                    // Unticking empties the whole selection and also unticks the single-page box.
                    htIds.Clear();

                    chkAllPage.Checked = false;
                }

                int gCount = dataGridView1.Rows.Count;

                DataGridViewCheckBoxCell cbCell = null;

                // The visible rows are set to match: "1" or "0", the column's TrueValue or
                // FalseValue.
                for (int i = 0; i < gCount; i++)
                {
                    cbCell = dataGridView1.Rows[i].Cells["isSelected"] as DataGridViewCheckBoxCell;

                    if (val)
                    {
                        cbCell.Value = "1";
                    }
                    else
                    {
                        cbCell.Value = "0";
                    }
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// 获取查询信息
        /// </summary>
        private MsQuery GetQueryClause()
        {
            MsQuery query = new MsQuery();

            string userIds = hid_txtUserId.Text.Trim();

            String appDeptIds = hid_txtDeptId.Text.Trim();

            String dateStart = dtpRegStart.Text.Trim();

            String dateEnd = dtpRegEnd.Text.Trim();

            // The clause starts with "1=1" so each filter can be appended with " AND ". The
            // $$...$$ tokens are passed on as written in queryText.
            string query_clause = " 1=1 AND ASM_A1_130 is not null AND ASM_A1_130 <> '' ";

            if (!string.IsNullOrEmpty(userIds))
            {
                // userIds is the comma-separated id list from sys_range_select, inserted as is.
                // For example, "3,7" gives IN (3,7).
                query_clause += " AND $$repairUserId$$ IN (" + userIds + ") ";
            }
            if (!string.IsNullOrEmpty(appDeptIds))
            {
                // Department ids from the selector are added the same way as user ids.
                query_clause += " AND $$repairDeptIds$$ IN (" + appDeptIds + ") ";
            }

            // With both dates set, the range is inclusive at both ends. With only one set, just
            // that bound applies. A blank picker trims to "" and adds nothing.
            if (!string.IsNullOrEmpty(dateStart) && !string.IsNullOrEmpty(dateEnd))
            {
                query_clause += " AND $$repairDt$$>='" + dateStart + "' AND $$repairDt$$<='" + dateEnd + "' ";
            }
            else
            {
                if (!string.IsNullOrEmpty(dateStart))
                    query_clause += " AND $$repairDt$$>='" + dateStart + "' ";
                if (!string.IsNullOrEmpty(dateEnd))
                    query_clause += " AND $$repairDt$$<='" + dateEnd + "' ";
            }

            // rangType is a fixed code sent with every query.
            query.queryText = query_clause;
            query.rangType = "028001";
            return query;

        }

        /// <summary>
        /// 单页全选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkAllPage_CheckedChanged(object sender, EventArgs e)
        {
            // Works only on the rows of the current page.
            int gCount = dataGridView1.Rows.Count;

            bool val = chkAllPage.Checked;

            string id = string.Empty;

            string code = string.Empty;

            string state = string.Empty;

            DataGridViewCheckBoxCell cbCell = null;

            for (int i = 0; i < gCount; i++)
            {
                cbCell = dataGridView1.Rows[i].Cells["isSelected"] as DataGridViewCheckBoxCell;

                id = dataGridView1.Rows[i].Cells["id"].Value.ToString();

                code = dataGridView1.Rows[i].Cells["repairCode"].Value.ToString();

                // Storing the state lets GetSelectedIdAndState sort this order into the accepted
                // or rejected list.
                state = dataGridView1.Rows[i].Cells["stateCode"].Value.ToString();

                if (val)//全选
                {
                    cbCell.Value = "1";

                    if (!htIds.Contains(id))
                    {
                        // The value is "id,code,state", so a repaired or confirmed order is refused
                        // by GetSelectedIdAndState.
                        htIds.Add(id, id + "," + code + "," + state);
                    }
                }
                else
                {
                    // Unticking removes only this page's ids; selections made on other pages stay
                    // in htIds.
                    cbCell.Value = "0";

                    if (htIds.Contains(id))
                    {
                        htIds.Remove(id);
                    }
                }
            }
        }
    }
}
