/*
 * Lists disposal documents in a paged grid, filtered by operator, department, state and
 * registration time, and lets the user confirm, delete, edit, view, print or open attachments for
 * them. Every reload reads the filter controls through GetQueryClause and fetches one page through
 * BindAccessGrid into pager1's binding source; BindGridView and pager1_EventPaging build the same
 * arguments for it. Ticked rows are kept in htIds, keyed by document id, so choices survive
 * paging: SetCheckBoxSelected re-ticks rows after each load, and the page-wide and all-records
 * check boxes add to or clear the same table. Confirm and delete read htIds through
 * GetSelectedIdAndState and refuse when any chosen document is already completed.
 */
using FastReport;
using FastReport.Data;
using FastReport.Utils;
using Callemex.Asm.Message;
using Callemex.Common.WinForm;
using Callemex.Interface;
using Callemex.Message;
using Callemex.SysLogin.WinForm;
using Callemex.Utils;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Callemex.UserControlPager;
using System.Drawing;

namespace Callemex.Asm.WinForm {
    public partial class eam_scrap_deal :Form {
        /// <summary>
        /// Passed unchanged to eam_scrap_edit when a row's edit link is clicked.
        /// </summary>
        private string _operType = string.Empty;

        /// <summary>
        /// 操作方式
        /// </summary>
        public string operType {
            get { return this._operType; }
            set { this._operType = value; }
        }

        private string _clearquery = string.Empty;

        /// <summary>
        /// 清空查询条件
        /// </summary>
        public string clearquery {
            get { return this._clearquery; }
            set { this._clearquery = value; }
        }

        /// <summary>
        /// 附件类型Id
        /// </summary>
        private string _attachType = "006010";

        //用于存储选中行ID；key:处置单ID(asm_b5_10);value:处置单ID,单据编号,单据状态编号
        private Hashtable htIds = new Hashtable();

        /// <summary>
        /// The FastReport locale is loaded before any report can be built. The grid is filled in
        /// the constructor, before Load runs, so Load sees rows already bound. The DropDown events
        /// reuse the ValueChanged handlers, so opening a picker is enough to switch it from blank
        /// to a real date.
        /// </summary>
        public eam_scrap_deal() {
            //加载报表中文版
            string languageFile = Callemex.Utils.Common.SysRootPath() + "bin\\Localization\\Chinese (Simplified).frl";
            Res.LoadLocale(languageFile);
            InitializeComponent();
            this.dtpRegStart.DropDown += dtpRegStart_ValueChanged;
            this.dtpRegEnd.DropDown += dtpRegEnd_ValueChanged;
            // Columns come only from the designer, each mapped by its DataPropertyName, so extra
            // query columns do not appear.
            this.dataGridView1.AutoGenerateColumns = false;//不自动生成列
            this.InitComboBox();
            this.BindGridView();
        }

        #region 查看报表

        /// <summary>
        /// 单条展示报告
        /// </summary>
        private void ViewReport(string scrapId)
        {
            // An empty or null id does nothing, so no report window opens.
            if (!string.IsNullOrEmpty(scrapId))
            {
                FastReport.Report report = new Report();
                DataSet ds = new DataSet();
                ScrapBLL scrapBll = new ScrapBLL();
                ds = scrapBll.GetScrapReport(scrapId);
                string sysRootPath = Callemex.Utils.Common.SysRootPath();
                // The template must contain sources named scrap and asset and bands named Data1
                // and Data2; if a band is missing, the as cast yields null and the assignment
                // below throws.
                string asPath = sysRootPath + "report\\scrapReport.frx";//打印固定资产处置报表
                report.Load(asPath);
                report.RegisterData(ds.Tables["scrap"], "scrap");//在report和DataSource之间建立一种联系
                report.RegisterData(ds.Tables["asset"], "asset");
                report.GetDataSource("scrap").Enabled = true;
                report.GetDataSource("asset").Enabled = true;
                // Relations are rebuilt after both tables are registered, so the asset detail band
                // can follow the scrap master band.
                report.Dictionary.UpdateRelations();
                DataBand masterBand = report.FindObject("Data1") as DataBand;
                masterBand.DataSource = report.GetDataSource("scrap");
                DataBand detailBand = report.FindObject("Data2") as DataBand;
                detailBand.DataSource = report.GetDataSource("asset");
                // The report is disposed right after Show returns.
                report.Show();
                report.Dispose();
            }
        }
        #endregion

        private void InitComboBox() {
            try {
                DictionaryInterface dictInterface = new DictionaryInterface();
                dictInterface.BindComboBox(ref cmbState, "109", true, "--请选择--");

                // A blank custom format is how the form marks a date as unset: the picker then
                // shows only spaces, Text.Trim() is empty, and GetQueryClause adds no time
                // condition.
                dtpRegStart.Format = DateTimePickerFormat.Custom;
                dtpRegStart.CustomFormat = "  ";
                dtpRegEnd.Format = DateTimePickerFormat.Custom;
                dtpRegEnd.CustomFormat = "  ";
            } catch (Exception ex) {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }
        
        /// <summary>
        /// 绑定GridView
        /// </summary>		
        private void BindGridView() {
            // Resets to page 1 with 20 rows on every new query, so a filtered reload never asks
            // for a page beyond the new result.
            try {
                ScrapBLL dealBll = new ScrapBLL();
                //实现分页
                this.pager1.PageCurrent = 1;
                this.pager1.PageSize = 20;
                this.pager1.Bind();

                MsQuery query = this.GetQueryClause();
                string tableName = dealBll.GetScrapInfoListSQL(query);
                // Pages are keyed on asm_b5_70, the column bound to the document code, not the id
                // column asm_b5_10.
                string primaryKeyName = "asm_b5_70";
                string queryField = "*";
                string queryCondition = "";
                this.BindAccessGrid(tableName, queryField, primaryKeyName, queryCondition);
            } catch (Exception ex) {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }

        /// <summary>
        /// Puts the filters back to their initial blank state without reloading the grid; the next
        /// query or page change uses the cleared filters.
        /// </summary>
        private void doClearQuery() {

            this.dtpRegStart.Format = DateTimePickerFormat.Custom;
            this.dtpRegStart.CustomFormat = "  ";
            this.dtpRegEnd.Format = DateTimePickerFormat.Custom;
            this.dtpRegEnd.CustomFormat = "  ";
            this.txtDeptName.Text = string.Empty;
            this.txtUserName.Text = string.Empty;
            this.hid_txtDeptId.Text = string.Empty;
            this.hid_txtUserId.Text = string.Empty;
            this.cmbState.SelectedIndex = 0;
        }

        /// <summary>
        /// Splits the selection into non-completed ids, joined with commas, and completed codes,
        /// each in brackets and joined with 、, then returns both joined by an underscore. Example:
        /// entries 5,BF1,109001 and 7,BF2,109002 give 5_[BF2]. Entries whose value does not split
        /// into three parts are skipped. The order of ids follows Hashtable enumeration, not grid
        /// order.
        /// </summary>
        private string GetSelectedIdAndState() {
            string result = string.Empty;
            StringBuilder ids = new StringBuilder();//用于存储未完成的单据ID
            StringBuilder codes = new StringBuilder();//用于存储已经完成的单据Code

            if (htIds != null && htIds.Count > 0) {
                foreach (DictionaryEntry d in htIds) {
                    string[] idAndCode = d.Value.ToString().Split(',');
                    if (idAndCode != null && idAndCode.Length == 3) {
                        if (idAndCode[2].Equals("109002")) {//单据状态=已完成
                            codes.Append(string.IsNullOrEmpty(codes.ToString()) ? "[" + idAndCode[1] + "]" : "、[" + idAndCode[1] + "]");
                        } else {
                            ids.Append(string.IsNullOrEmpty(ids.ToString()) ? idAndCode[0] : "," + idAndCode[0]);
                        }
                    }
                }
            }
            // Callers split on '_', taking index 0 as ids and index 1 as codes; an empty selection
            // gives "_", so both parts are empty.
            result = ids.ToString() + "_" + codes.ToString();
            return result;
        }

        /// <summary>
        /// EditedFormattedValue is read so that a tick still pending in the editor counts as
        /// checked.
        /// </summary>
        private void ClearSelection() {
            int iRowCnt = dataGridView1.Rows.Count;
            DataGridViewCheckBoxCell checkBoxCell = null;
            for (int i = 0; i < iRowCnt; i++) {
                checkBoxCell = dataGridView1.Rows[i].Cells["isSelected"] as DataGridViewCheckBoxCell;
                string issel = dataGridView1.Rows[i].Cells["isSelected"].EditedFormattedValue.ToString();
                if (issel.Equals("True")) {
                    checkBoxCell.Value = "0";
                }
            }
            // Unchecking chkAll runs its handler, which clears htIds and unchecks chkAllPage;
            // unchecking chkAllPage unticks visible rows. The final Clear empties htIds even when
            // neither box was checked.
            chkAll.Checked = false;
            chkAllPage.Checked = false;
            htIds.Clear();
        }
        #region 事件

        /// <summary>
        /// Range type 0 picks employees. The current names and ids are passed in so the dialog can
        /// start from the existing choice. Only an OK result writes back; the hidden box receives
        /// the id list that GetQueryClause puts into an IN clause.
        /// </summary>
        private void pbSelUser_Click(object sender, EventArgs e) {
            string rangeType = "0";
            sys_range_select rangeSelect =
                new sys_range_select(rangeType, txtUserName.Text,
                    hid_txtUserId.Text.Trim());

            if (rangeSelect.ShowDialog() == DialogResult.OK) {
                hid_txtUserId.Text = rangeSelect.SelectIds;
                txtUserName.Text = rangeSelect.SelectNames;
                pbSelDept.Focus();
            }
            rangeSelect.Dispose();
        }

        /// <summary>
        /// Same flow as pbSelUser_Click, but with range type 1 for departments; the returned names
        /// are trimmed before display.
        /// </summary>
        private void pbSelDept_Click(object sender, EventArgs e) {
            string rangeType = "1";//0表示员工，1表示部门
            sys_range_select rangeSelect =
                new sys_range_select(rangeType, txtDeptName.Text,
                    hid_txtDeptId.Text.Trim());

            if (rangeSelect.ShowDialog() == DialogResult.OK) {
                hid_txtDeptId.Text = rangeSelect.SelectIds;
                txtDeptName.Text = rangeSelect.SelectNames.Trim();
                cmbState.Focus();
            }
            rangeSelect.Dispose();
        }

        //查询设备处置单	
        private void btnQuery_Click(object sender, EventArgs e) {
            this.BindGridView();
        }

        //确认/完成
        private void btnConfirm_Click(object sender, EventArgs e) {
            // Only a selection made wholly of non-completed documents is confirmed; if any chosen
            // document is completed, the whole action is refused and its codes are listed.
            try {
                string val = GetSelectedIdAndState();
                this.dataGridView1.ClearSelection();
                string[] idAndcode = val.Split('_');
                string ids = idAndcode[0],codes=idAndcode[1];

                if (!string.IsNullOrEmpty(ids) && string.IsNullOrEmpty(codes)) {
                    this.dataGridView1.ClearSelection();
                    if (DialogResult.Yes == MessageBox.Show("确认后单据将不可修改，是否确认？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question)) {
                        ScrapBLL bll = new ScrapBLL();
                        MsResult result = new MsResult();
                        // The selected ids are first turned into related rows; ConfirmScrap runs
                        // only when that lookup returns at least one row.
                        DataTable dt = bll.GetRelationInfoByScrapIds(ids);
                        if (dt != null && dt.Rows.Count > 0) {
                            result = bll.ConfirmScrap(dt);
                            if (result.resultBool)
                                this.btnConfirm.Enabled = false;
                        }
                        MessageBox.Show(result.resultMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        // Reloading resets to page 1; ClearSelection below then drops all ticks,
                        // because confirmed documents change state.
                        this.BindGridView();
                        this.btnConfirm.Enabled = true;
                    }
                    ClearSelection();
                } else if (!string.IsNullOrEmpty(codes)) {
                    MessageBox.Show("单据" + codes + "已经完成！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    ClearSelection();
                } else {
                    MessageBox.Show("请先勾选要确认的单据！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            } catch (Exception ex) {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        //删除
        private void btnDelete_Click(object sender, EventArgs e) {
            // Deletion follows the same rule as confirm: it runs only when no chosen document is
            // completed. The selection is cleared whichever branch runs once something was ticked,
            // including when the user answers No.
            try {
                string val = GetSelectedIdAndState();
                string[] idAndcode = val.Split('_');
                string ids = idAndcode[0], codes = idAndcode[1];

                if (htIds != null && htIds.Count > 0) {
                    if (!string.IsNullOrEmpty(ids) && string.IsNullOrEmpty(codes)) {
                        this.dataGridView1.ClearSelection();
                        ScrapBLL delBll = new ScrapBLL();
                        if (DialogResult.Yes == MessageBox.Show("确定要删除所选单据？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question)) {
                            MsResult result = delBll.DeleteById(ids);
                            MessageBox.Show(result.resultMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            this.BindGridView();
                        }
                    } else if (!string.IsNullOrEmpty(codes)) {
                        MessageBox.Show("处置单" + codes + "已经确认生效，不可删除！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    ClearSelection();
                } else {
                    MessageBox.Show("请先勾选要删除的单据！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            } catch (Exception ex) {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion

        private void dataGridView1_MouseMove(object sender, MouseEventArgs e) {
            
        }

        //加载窗口
        private void eam_scrap_deal_Load(object sender, EventArgs e) {
            // Drops the default selection of the first row that binding in the constructor leaves,
            // before the shared grid style is applied.
            if (dataGridView1.Rows.Count > 0) {
                dataGridView1.Rows[0].Selected = false;
            }
            SetControlStyle setControlStyle = new SetControlStyle();
            setControlStyle.SetGridViewStyle(ref dataGridView1);
        }

        /// <summary>
        /// Any change or drop-down switches the picker from its blank format to a real date-time
        /// text, which GetQueryClause then passes into the time condition.
        /// </summary>
        private void dtpRegStart_ValueChanged(object sender, EventArgs e) {
            dtpRegStart.Format = DateTimePickerFormat.Custom;
            dtpRegStart.CustomFormat = "yyyy-MM-dd HH:mm";
        }

        private void dtpRegEnd_ValueChanged(object sender, EventArgs e) {
            dtpRegEnd.Format = DateTimePickerFormat.Custom;
            dtpRegEnd.CustomFormat = "yyyy-MM-dd HH:mm";
        }

        //行单元格内容单机事件
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e) {
            // Header clicks have row index -1 and are ignored.
            if (e.RowIndex < 0) return;
            try {
                Rectangle workingArea;//客户端区域 
                workingArea = Screen.GetWorkingArea(this);

                // All three values are read before dispatch because both the link and checkbox
                // branches need them; a null cell value throws, and the catch below reports it.
                string scrapId = dataGridView1.Rows[e.RowIndex].Cells["id"].Value.ToString();
                string stateCode = dataGridView1.Rows[e.RowIndex].Cells["stateCode"].Value.ToString();
                string scrapCode = dataGridView1.Rows[e.RowIndex].Cells["scrapCode"].Value.ToString();

                DataGridViewColumn dataGridViewColumn = dataGridView1.Columns[e.ColumnIndex];
                // With UseColumnTextForLinkValue set, a link cell's Value is its column's Text, so
                // the caption tells which link was clicked. The code column has no fixed text, so
                // its clicks fall through to the final else and open the read-only view.
                if (dataGridViewColumn is DataGridViewLinkColumn) {
                    string show = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                    if (show.Equals("修改")) {
                        // Completed documents, state 109002, are blocked here as well as greyed
                        // out in CellPainting.
                        if (stateCode.Equals("109002")) {
                            MessageBox.Show("此单据已经完成，不可修改！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        } else {
                            eam_scrap_edit eScrapEdit = null;
                            eScrapEdit = new eam_scrap_edit(scrapId, "", _operType);
                            // The edit form can ask for a reload through rl while it is open; the
                            // grid is reloaded again after it closes.
                            eScrapEdit.rl += new eam_scrap_edit.ReturnListid(this.BindGridView);
                            if (null != eScrapEdit) {
                                // The dialog takes 80% of the screen's working height; for
                                // example, 1040 pixels gives 832.
                                eScrapEdit.Height = (int)(workingArea.Height * 0.8);
                                eScrapEdit.ShowDialog();
                                eScrapEdit.Dispose();
                                this.BindGridView();
                            }
                        }
                    } else if (show.Equals("查看")) {
                        attach_info_list attachList = new attach_info_list(_attachType,scrapId);
                        if (null != attachList) {
                            attachList.ShowDialog();
                            attachList.Dispose();
                        }
                    } else if (show.Equals("报表")) {
                        ViewReport(scrapId);
                    } else {
                        eam_scrap_view eScrapEdit = null;
                        eScrapEdit = new eam_scrap_view(scrapId);
                        if (null != eScrapEdit) {
                            eScrapEdit.Height = (int)(workingArea.Height * 0.8);
                            eScrapEdit.ShowDialog();
                            eScrapEdit.Dispose();
                        }
                    }
                } else if (dataGridViewColumn is DataGridViewCheckBoxColumn) {
                    DataGridViewCheckBoxCell checkBoxCell =
                        dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewCheckBoxCell;
                    // During a content click the cell's Value is not yet committed, so the pending
                    // EditedFormattedValue gives the new state: True adds the id with its code and
                    // state, False removes it.
                    string issel = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue.ToString();
                    if (issel.Equals("True") && !htIds.Contains(scrapId)) {

                        htIds.Add(scrapId, scrapId + "," + scrapCode + "," + stateCode);
                    } else if (issel.Equals("False") && htIds.Contains(scrapId)) {
                        htIds.Remove(scrapId);
                    }
                }
            } catch (Exception ex) {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }

        private void dataGridView1_CellPainting(object sender, DataGridViewCellPaintingEventArgs e) {
            // Only the edit column, index 1 as added by the designer, of completed rows is
            // changed: grey, read-only, with a tooltip. Any exception, such as a null stateCode
            // value, is ignored so painting goes on.
            if (e.RowIndex < 0) return;
            DataGridViewRow dataGridRow = dataGridView1.Rows[e.RowIndex];
            DataGridViewLinkCell viewLinkCell = dataGridView1.Rows[e.RowIndex].Cells["edit"] as DataGridViewLinkCell;
            try {
                string state = dataGridRow.Cells["stateCode"].Value.ToString();
                //单据完成后不可修改
                if (state.Equals("109002")) {
                        if (e.ColumnIndex == 1) {
                            viewLinkCell.LinkColor = Color.Gray;
                            viewLinkCell.ReadOnly = true;
                            viewLinkCell.ToolTipText = "单据已完成不可修改！";
                        }
                }
            } catch { }
        }

        private void btnClear_Click(object sender, EventArgs e) {
            this.doClearQuery();
        }

        private void btnRefresh_Click(object sender, EventArgs e) {
        }

        //分页计算
        private int pager1_EventPaging(EventPagingArg e) {
            // Rebuilds the query from the current filters on every page change, so filter edits
            // made without pressing Query still apply when paging. The returned total lets the
            // pager work out its page count.
            ScrapBLL bll = new ScrapBLL();
            MsQuery query = GetQueryClause();
            string tableName = bll.GetScrapInfoListSQL(query);
            string queryField = "*";
            string primaryKeyName = "asm_b5_70";
            string queryCondition = "";
            return BindAccessGrid(tableName, queryField, primaryKeyName, queryCondition);
        }
        
        #region  protected method

        /// <summary>
        /// 页面数据绑定，返回总记录数
        /// </summary>
        protected int BindAccessGrid(string strTableName, string strQueryField, string strPk, string strQueryCondition) {
            // Page size and index come from pager1, so the caller must set PageCurrent first, as
            // BindGridView does.
            PageParams needPageParams = new PageParams();

            needPageParams.PageSize = this.pager1.PageSize;
            needPageParams.PageIndex = this.pager1.PageCurrent;
            needPageParams.TableName = strTableName;
            needPageParams.QueryFieldName = strQueryField;
            needPageParams.QueryCondition = strQueryCondition;
            needPageParams.PrimaryKey = strPk;
            PageDataBLL pageData = new PageDataBLL();
            DataSet da = pageData.QueryDataTable(needPageParams);
            DataTable dt = da.Tables[0];

            // The grid is detached before the binding source gets its new table, then reattached
            // to it.
            this.dataGridView1.DataSource = null;
            this.pager1.bindingSource.DataSource = dt;
            this.pager1.bindingNavigator.BindingSource = this.pager1.bindingSource;
            this.dataGridView1.DataSource = this.pager1.bindingSource;
            // Newly bound rows start unticked, so ticks are restored from htIds here; this is what
            // keeps a selection across pages.
            this.SetCheckBoxSelected();
            this.btnRefresh.PerformClick();
            return pageData.GetTotalCount(needPageParams);
        }

        /// <summary>
        /// Only ticks rows; rows not in htIds keep whatever value the new data gave them.
        /// </summary>
        private void SetCheckBoxSelected() {
            if (htIds != null && htIds.Count > 0) {
                int iRowCnt = dataGridView1.Rows.Count;
                DataGridViewCheckBoxCell checkBoxCell = null;
                for (int i = 0; i < iRowCnt; i++) {
                    string id = dataGridView1.Rows[i].Cells["id"].Value.ToString();
                    if (htIds.Contains(id)) {
                        checkBoxCell = dataGridView1.Rows[i].Cells["isSelected"] as DataGridViewCheckBoxCell;
                        checkBoxCell.Value = "1";
                    }
                }
            }
        }

        /// <summary>
        /// Acts only on rows of the current page, ticking or unticking each and adding or removing
        /// its id. Ids from other pages stay in htIds.
        /// </summary>
        private void chkAllPage_CheckedChanged(object sender, EventArgs e) {
            int iRowCnt = dataGridView1.Rows.Count;
            bool selected = chkAllPage.Checked;
            string scrapId = string.Empty;
            string scrapCode = string.Empty;
            string stateCode = string.Empty;
            
            DataGridViewCheckBoxCell checkBoxCell = null;
            for (int i = 0; i < iRowCnt; i++) {
                checkBoxCell = dataGridView1.Rows[i].Cells["isSelected"] as DataGridViewCheckBoxCell;
                scrapId = dataGridView1.Rows[i].Cells["id"].Value.ToString();
                scrapCode = dataGridView1.Rows[i].Cells["scrapCode"].Value.ToString();
                stateCode = dataGridView1.Rows[i].Cells["stateCode"].Value.ToString();
                if (selected) {
                    checkBoxCell.Value = "1";
                    if (!htIds.Contains(scrapId)) {
                        htIds.Add(scrapId, scrapId + "," + scrapCode + "," + stateCode);
                    }
                } else {
                    checkBoxCell.Value = "0";
                    if (htIds.Contains(scrapId)) {
                        htIds.Remove(scrapId);
                    }
                }
            }
        }

        /// <summary>
        /// Checking selects every record matching the current filters, fetched through
        /// GetScrapInfoList instead of the paged query, so htIds can hold ids from pages never
        /// shown. Unchecking clears all ids and unchecks chkAllPage.
        /// </summary>
        private void chkAll_CheckedChanged(object sender, EventArgs e) {
            try {
                bool selected = chkAll.Checked;
                if (selected) {//全部选择
                    ScrapBLL bll = new ScrapBLL();
                    MsQuery msQyery = this.GetQueryClause();
                    List<MsScrap> allList = bll.GetScrapInfoList(msQyery);
                    if (allList != null && allList.Count > 0) {
                        string scrapId = string.Empty;
                        string code = string.Empty;
                        string stateCode = string.Empty;
                        foreach (MsScrap s in allList) {
                            scrapId = s.scrapRecId;
                            code = s.scrapCode;
                            stateCode = s.scrapStatus;
                            if (!htIds.Contains(scrapId)) {
                                htIds.Add(scrapId, scrapId + "," + code + "," + stateCode);
                            }
                        }
                    }
                } else {//全部取消
                    htIds.Clear();
                    chkAllPage.Checked = false;
                }

                //表格中的记录全部选中
                int iRowCnt = dataGridView1.Rows.Count;
                DataGridViewCheckBoxCell checkBoxCell = null;
                for (int i = 0; i < iRowCnt; i++) {
                    checkBoxCell = dataGridView1.Rows[i].Cells["isSelected"] as DataGridViewCheckBoxCell;
                    if (selected) {
                        checkBoxCell.Value = "1";
                    } else {
                        checkBoxCell.Value = "0";
                    }
                }
            } catch (Exception ex) {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion

        /// <summary>
        /// 获取查询条件
        /// </summary>
        /// <returns></returns>
        private MsQuery GetQueryClause() {
            // Builds a condition that starts with 1=1, so each filter can be appended with AND;
            // the $$name$$ tokens are left as they are in queryText. The user and department ids
            // are comma lists from the selection dialogs and go into IN clauses.
            MsQuery msQyery = new MsQuery();
            string userIds = hid_txtUserId.Text.Trim();
            string deptIds = hid_txtDeptId.Text.Trim();
            string start = dtpRegStart.Text.Trim();
            string end = dtpRegEnd.Text.Trim();
            string queryString = " 1=1 ";

            if (!string.IsNullOrEmpty(userIds)) {
                queryString += " AND $$scrapUserId$$ IN (" + userIds + ") ";
            }
            if (!string.IsNullOrEmpty(deptIds)) {
                queryString += " AND $$scrapDeptIds$$ IN (" + deptIds + ") ";
            }
            // An empty selected value adds no state filter; single quotes in the value are doubled
            // before it is quoted.
            if (!string.IsNullOrEmpty(cmbState.SelectedValue.ToString())) {
                queryString += " and $$scrapState$$='" + cmbState.SelectedValue.ToString().Replace("'", "''") + "' ";
            }

            // Trimmed Text is empty while a picker has its blank format, so each date bound
            // applies only after that picker was changed or dropped down. Both set gives a closed
            // range; one set gives an open range on that side.
            if (!string.IsNullOrEmpty(start) && !string.IsNullOrEmpty(end)) {
                queryString += " AND $$scrapDt$$>='" + start + "' AND $$scrapDt$$<='" + end + "' ";
            } else {
                if (!string.IsNullOrEmpty(start)) {
                    queryString += " AND $$scrapDt$$>='" + start + "' ";
                }
                if (!string.IsNullOrEmpty(end)) {
                    queryString += " AND $$scrapDt$$<='" + end + "' ";
                }
            }
            msQyery.queryText = queryString;
            msQyery.rangType = "028001";//处置查询
            return msQyery;
        }
    }
}
