/*
 * Lists transfer documents in a paged grid and lets the user filter, tick, confirm, delete, edit,
 * view, attach to and print them. GetQueryClause turns the filter controls into a where clause,
 * MoveBLL turns that into a table source, and BindAccessGrid asks the pager's data layer for one
 * page and binds it. Ticked rows are remembered in htIds, keyed by row id with an
 * "id,code,stateCode" value, so ticks survive paging and requeries. SetCheckBoxSelected puts those
 * ticks back after every bind. Confirm and delete read htIds through GetSelectedIdAndState, refuse
 * the whole batch when any ticked row has state code 106002, and then empty the selection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using Callemex.Asm.Message;
using Callemex.Interface;
using Callemex.SysLogin.WinForm;
using Callemex.Message;
using Callemex.Utils;

namespace Callemex.Asm.WinForm
{
    /// <summary>
    /// 调拔处理
    /// </summary>
    public class eam_move_deal : Form
    {
        #region 变量定义
        /// <summary>
        /// Designer container released in Dispose; InitializeComponent never assigns it, so Dispose
        /// skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Operation type handed to the edit form when a row's edit link is clicked; it is set from
        /// outside through operType.
        /// </summary>
        private string _operType = string.Empty;

        private string _clearquery = string.Empty;

        private DataGridView dataGridView1;
        private DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn1;
        /// <summary>
        /// Row checkbox column whose TrueValue is "1" and FalseValue is "0", which is why the code
        /// writes those strings into its cells rather than booleans.
        /// </summary>
        private DataGridViewCheckBoxColumn isSelected;
        /// <summary>
        /// Every cell shows the column text, so a click is recognised by that text; it is grid
        /// column 1, which CellPainting relies on.
        /// </summary>
        private DataGridViewLinkColumn edit;
        private DataGridViewLinkColumn printReport;

        /// <summary>
        /// Link column bound to the document code; a click on it falls through to the read-only
        /// view form because its value matches none of the fixed link texts.
        /// </summary>
        private DataGridViewLinkColumn moveCode;
        private DataGridViewTextBoxColumn acceptDept;
        private DataGridViewTextBoxColumn acceptUser;
        private DataGridViewTextBoxColumn registerTime;
        private DataGridViewTextBoxColumn confirmUser;
        private DataGridViewTextBoxColumn confirmTime;
        private DataGridViewTextBoxColumn state;
        /// <summary>
        /// Hidden column with the raw state code that selection, editing and painting test against
        /// 106002.
        /// </summary>
        private DataGridViewTextBoxColumn stateCode;
        private DataGridViewTextBoxColumn memo;
        private DataGridViewLinkColumn attachFile;
        /// <summary>
        /// Hidden column holding the row id, used as the htIds key and passed to the edit, view,
        /// attachment and report forms.
        /// </summary>
        private DataGridViewTextBoxColumn id;

        private Button btnDelete;
        private Button btnConfirm;
        private Button btnQuery;
        private Label label1;
        private Panel panel1;
        private Label label2;
        private ComboBox cmbState;
        /// <summary>
        /// Hidden box holding the department ids chosen in the selector; GetQueryClause puts its
        /// text into an IN list.
        /// </summary>
        private TextBox hid_txtDeptId;
        /// <summary>
        /// Hidden box holding the user ids chosen in the selector, read by GetQueryClause the same
        /// way as the department ids.
        /// </summary>
        private TextBox hid_txtUserId;
        private PictureBox pbSelDept;
        private TextBox txtDeptName;
        private Label lbl_useDeptId;
        private PictureBox pbSelUser;
        private TextBox txtUserName;
        private Label lbl_useUserId;
        private DateTimePicker dtpRegEnd;
        private DateTimePicker dtpRegStart;
        private Label lbl_insDt;
        /// <summary>
        /// Ticks or unticks every row on the current page only.
        /// </summary>
        private CheckBox chkAllPage;
        /// <summary>
        /// Paging control; its EventPaging handler rebinds the requested page with the current
        /// filter.
        /// </summary>
        private Callemex.UserControlPager.Pager pager1;


        /// <summary>
        /// Attachment type code passed together with the row id to the attachment list form.
        /// </summary>
        private  string _attachType = "006009";   

        // 存放选中行的id
        private Hashtable htIds = new Hashtable();

        private Label label4;
        private Button btnClear;
        private Button btnRefresh;
        /// <summary>
        /// Ticks every document matching the current filter across all pages, not just the visible
        /// one.
        /// </summary>
        private CheckBox chkAll;
        #endregion

        #region 数据初始化
        /// <summary>
        /// 构造函数
        /// </summary>		
        public eam_move_deal()
        {            
            // The FastReport locale file in the system root's bin\Localization folder is loaded
            // before any report is built, so report previews opened later by ViewReport use it.
            string localePath = Callemex.Utils.Common.SysRootPath() + "bin\\" + @"Localization\Chinese (Simplified).frl";
            FastReport.Utils.Res.LoadLocale(localePath);

            InitializeComponent();
            // Opening the calendar also switches the picker to a visible format, so picking the
            // date already shown, which raises no ValueChanged, still puts a date into the filter.
            this.dtpRegStart.DropDown += dtpRegStart_ValueChanged;
            this.dtpRegEnd.DropDown += dtpRegEnd_ValueChanged;
            // Only the designer columns are shown; without this the bound table's columns would be
            // appended to the grid.
            this.dataGridView1.AutoGenerateColumns = false;
            // The combo box must be filled before the first bind, because GetQueryClause calls
            // ToString on its SelectedValue.
            InitComboBox();
            BindGridView();            
        }

        #region - 属性 -
        /// <summary>
        /// 操作类型
        /// </summary>
        public String operType
        {
            get { return _operType; }
            set { _operType = value; }
        }

        /// <summary>
        /// 清理元素
        /// </summary>
        public String clearquery
        {
            get { return _clearquery; }
            set { _clearquery = value; }
        }
       
        /// <summary>
        /// 初始化下拉框
        /// </summary>
        private void InitComboBox()
        {
            try
            {                
                DictionaryInterface dictInterface = new DictionaryInterface();

                #region - 单据状态 -        
                // Fills the state filter from dictionary type 106 with a leading "--请选择--" entry;
                // doClearQuery relies on that entry being at index 0.
                dictInterface.BindComboBox(ref this.cmbState, "106", true, "--请选择--");
                #endregion

                //设置调拔日期二个时间选择器的格式，这样才能正确绑定的数据库的字符串
                this.dtpRegStart.Format = DateTimePickerFormat.Custom;
                // A custom format of two spaces makes the picker show blank text, so
                // GetQueryClause's trimmed Text is empty and no date bound is added until the user
                // opens the calendar or changes the value.
                this.dtpRegStart.CustomFormat = "  ";

                this.dtpRegEnd.Format = DateTimePickerFormat.Custom;
                this.dtpRegEnd.CustomFormat = "  ";
            }
            catch (Exception e)
            {
                // A failure while filling the filters is shown as a warning and the form still
                // opens.
                MessageBox.Show(e.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 绑定数据
        /// </summary>
        private void BindGridView()
        {
            try
            {
                MoveBLL moveBll = new MoveBLL();

                // A fresh query always starts on page 1 with 20 rows per page; paging through
                // pager1_EventPaging skips this reset and keeps the page the pager moved to.
                pager1.PageCurrent = 1;
                pager1.PageSize = 20;
                pager1.Bind();

                MsQuery query = GetQueryClause();

                // The filter becomes a SQL source that the pager treats as a table name, with all
                // columns selected, asm_b4_90 as the key and no extra condition.
                string strTableName = moveBll.GetMoveInfoListSQL(query);
                string strQueryField = "*";
                string strPk = "asm_b4_90";
                string strQueryCondition = "";

                // The total count returned here is not used; only pager1_EventPaging hands it back
                // to the pager.
                BindAccessGrid(strTableName, strQueryField, strPk, strQueryCondition);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        #endregion

        #region 用户操作

        /// <summary>
        /// 清空查询
        /// </summary>
        private void doClearQuery()
        {
            //设置调拔日期二个时间选择器的格式，这样才能正确绑定的数据库的字符串
            this.dtpRegStart.Format = DateTimePickerFormat.Custom;
            // Puts both pickers back into the blank two-space format so their dates drop out of
            // the next query, while their Value stays as it was; clearing does not requery, so the
            // grid keeps its rows until the query button is pressed.
            this.dtpRegStart.CustomFormat = "  ";

            this.dtpRegEnd.Format = DateTimePickerFormat.Custom;
            this.dtpRegEnd.CustomFormat = "  ";

            this.txtDeptName.Text=string.Empty;
            this.txtUserName.Text=string.Empty;
            // GetQueryClause reads the hidden id boxes, so clearing only the names would keep the
            // user and department filters.
            this.hid_txtDeptId.Text = string.Empty;
            this.hid_txtUserId.Text = string.Empty;

            //默认选中--请选择--
            this.cmbState.SelectedIndex = 0;
        }

        /// <summary>
        /// 获取选中的ID和协议状态
        /// </summary>
        /// <returns></returns>
        private string GetSelectedIdAndState()
        {
            // Splits htIds into ids that may be acted on and codes that block the action, and
            // returns them as "ids_codes". For example, entries 5→"5,M01,106001" and
            // 7→"7,M02,106002" give "5_[M02]"; with several of each, ids are joined with commas
            // and the bracketed codes with "、". Hashtable order is not fixed, so the order inside
            // each part can vary.
            string idAndState = string.Empty;
            StringBuilder sbSelectId = new StringBuilder();
            StringBuilder sbUnSelect = new StringBuilder();

            if (htIds != null)
            {
                if (htIds.Count > 0)
                {
                    foreach (DictionaryEntry de in htIds)
                    {
                        string value = de.Value.ToString();
                        string[] arrValue = value.Split(',');

                        // A value that doesn't split into exactly three parts is ignored, so that
                        // row is counted in htIds but lands in neither list.
                        if (arrValue.Length == 3)
                        {
                            // A row in state 106002 is listed by its code for the warning message
                            // instead of by its id.
                            if (arrValue[2].Equals("106002"))
                            {
                                sbUnSelect.Append(string.IsNullOrEmpty(sbUnSelect.ToString()) ? "["+arrValue[1]+"]" : "、" + "[" + arrValue[1] + "]");
                            }
                            else
                            {
                                sbSelectId.Append(string.IsNullOrEmpty(sbSelectId.ToString()) ? arrValue[0] : "," + arrValue[0]);
                            }
                        }
                    }
                }
            }

            // Callers split on "_", taking part 0 as the ids and part 1 as the blocking codes;
            // both parts are empty when nothing usable is ticked.
            idAndState = sbSelectId.ToString() + "_" + sbUnSelect.ToString();

            return idAndState;
        }

        /// <summary>
        /// 清除已经选中的CheckBox
        /// </summary>
        private void ClearSelection()
        {
            // Unticks every ticked box on the current page, unchecks both select-all boxes and
            // empties htIds, so the next confirm or delete starts from no selection.
            int rows = this.dataGridView1.Rows.Count;

            DataGridViewCheckBoxCell dgvChkboxCell = null;

            for (int i = 0; i < rows; i++)
            {
                //获取当前行的CheckBox列
                dgvChkboxCell = this.dataGridView1.Rows[i].Cells["isSelected"] as DataGridViewCheckBoxCell;

                //是否为选中
                string isSelected = this.dataGridView1.Rows[i].Cells["isSelected"].EditedFormattedValue.ToString();
                // EditedFormattedValue reflects what the cell shows, including a tick not yet
                // committed.
                if (isSelected.Equals("True"))
                {
                    // Writes the column's FalseValue string.
                    dgvChkboxCell.Value = "0";
                }
            }

            // Unchecking these boxes raises their CheckedChanged handlers, which also untick rows
            // and remove or clear ids; htIds.Clear afterward makes sure it ends empty whatever
            // those handlers did.
            this.chkAllPage.Checked = false;
            this.chkAll.Checked = false;
            htIds.Clear();
        }

        /// <summary>
        /// 报表查看
        /// </summary>
        /// <param name="moveId"></param>
        private void ViewReport(string moveId)
        {
            // An empty id opens no report.
            if (!string.IsNullOrEmpty(moveId))
            {
                FastReport.Report report = new FastReport.Report();//创建报表对象
                DataSet ds = new DataSet();
                MoveBLL move = new MoveBLL();
                // The returned data set is expected to hold tables named move and asset, which are
                // registered under the same names the template's bands are bound to.
                ds = move.GetMoveReport(moveId);
                string strPath = Callemex.Utils.Common.SysRootPath();

                //加载文件
                string fileName = strPath + @"report\moveReport.frx";
                // The template is loaded from report\moveReport.frx under the system root.
                report.Load(fileName);

                //注册数据
                report.RegisterData(ds.Tables["move"], "move");
                report.RegisterData(ds.Tables["asset"], "asset");

                #region - 设置Enabled -
                //设置可见
                ((FastReport.Data.DataComponentBase)report.GetDataSource("move")).Enabled = true;                
                ((FastReport.Data.DataComponentBase)report.GetDataSource("asset")).Enabled = true;                
                #endregion

                //更新关系
                report.Dictionary.UpdateRelations();

                // Band Data1 is the master bound to move and Data2 the detail bound to asset;
                // relations are refreshed first so that the detail rows can follow the master.
                FastReport.DataBand masterBand = report.FindObject("Data1") as FastReport.DataBand;
                masterBand.DataSource = report.GetDataSource("move");

                FastReport.DataBand detailBand = report.FindObject("Data2") as FastReport.DataBand;
                detailBand.DataSource = report.GetDataSource("asset");

                //显示
                report.Show();
                report.Dispose();
            }
        }

        #endregion

        #region 用户选择事件

        //用户 
        private void pbSelUser_Click(object sender, EventArgs e)
        {
            // Selector mode 0 picks users; the current names and ids are passed in along with the
            // mode.
            string selType = "0";
            sys_range_select frmSel = new sys_range_select(selType, this.txtUserName.Text, this.hid_txtUserId.Text.Trim());
            if (frmSel.ShowDialog() == DialogResult.OK)
            {
                //给文本框赋值
                this.hid_txtUserId.Text = frmSel.SelectIds;
                // Ids go to the hidden box the filter reads and names go to the disabled box the
                // user sees; both change only when the dialog returns OK.
                this.txtUserName.Text = frmSel.SelectNames;
                pbSelDept.Focus();
            }
            frmSel.Dispose();
        }

        //部门
        private void pbSelDept_Click(object sender, EventArgs e)
        {
            // Selector mode 1 picks departments, the same way pbSelUser_Click picks users.
            string selType = "1";
            sys_range_select frmSel = new sys_range_select(selType, this.txtDeptName.Text, this.hid_txtDeptId.Text.Trim());
            if (frmSel.ShowDialog() == DialogResult.OK)
            {
                this.hid_txtDeptId.Text = frmSel.SelectIds;
                this.txtDeptName.Text = frmSel.SelectNames.Trim();
                this.cmbState.Focus();
            }
            frmSel.Dispose();
        }
        #endregion

        #region 按钮事件
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnQuery_Click(object sender, EventArgs e)
        {
            // Requeries from page 1 with the current filter; htIds is kept, so earlier ticks
            // reappear on rows that are still listed.
            BindGridView();
        }

        /// <summary>
        /// 确认
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            try
            {
                // Confirmation runs only when at least one id is usable and no ticked row is in
                // state 106002; a single such row blocks the whole batch.
                string idAndState = GetSelectedIdAndState();

                //先取消源头的选中状态，后面再勾上
                dataGridView1.ClearSelection();

                string[] arr = idAndState.Split('_');
                string selectIds = arr[0];
                string unCompleteState = arr[1];

                //有效行
                if (!string.IsNullOrEmpty(selectIds) && string.IsNullOrEmpty(unCompleteState))
                {
                    dataGridView1.ClearSelection();

                    // Nothing is sent unless the user answers Yes; answering No still falls
                    // through to ClearSelection below.
                    if (DialogResult.Yes == MessageBox.Show("调拨完毕资产归属关系随之改变，确认是否调拨？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        MoveBLL moveBll = new MoveBLL();
                        MsResult result = new MsResult();

                        // The relation rows for the ticked ids are fetched and passed to
                        // ConfirmFlit; if none come back, no confirm is attempted and the message
                        // shown is that of a new MsResult.
                        DataTable dt = moveBll.GetRelationInfoByFlitIds(selectIds);
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            result = moveBll.ConfirmFlit(dt);

                            if(result.resultBool)
                                btnConfirm.Enabled = false;
                        }

                        MessageBox.Show(result.resultMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);

                        //重新绑定
                        BindGridView();
                        // The button is disabled by a successful confirm and enabled again only
                        // after the grid has been rebound.
                        btnConfirm.Enabled = true;
                    }

                    //处理完成，重置所选ID
                    ClearSelection();
                }
                else if (!string.IsNullOrEmpty(unCompleteState))
                {
                    // Names the blocking codes and then drops the entire selection, so the user
                    // has to tick the rows again.
                    MessageBox.Show("单据" + unCompleteState + "已经完成！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    //处理完成，重置所选ID
                    ClearSelection();
                }
                else
                {
                    // With nothing usable ticked, htIds is left unchanged.
                    MessageBox.Show("请先勾选要确认的单据！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                // Uses the same "ids_codes" split as confirm.
                string idAndState = GetSelectedIdAndState();
                string[] arr = idAndState.Split('_');
                string selectIds = arr[0];
                string unCompleteState = arr[1];

                // Unlike confirm, an empty htIds is checked first; a selection whose entries are
                // all unusable reaches neither inner branch and is simply cleared.
                if (htIds != null && htIds.Count > 0)
                {
                    //有效行
                    if (!string.IsNullOrEmpty(selectIds) && string.IsNullOrEmpty(unCompleteState))
                    {
                        dataGridView1.ClearSelection();

                        MoveBLL moveBll = new MoveBLL();
                        MsResult result;

                        if (string.IsNullOrEmpty(unCompleteState))
                        {
                            if (DialogResult.Yes == MessageBox.Show("确定要删除所选单据？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                            {
                                // DeleteById receives the comma-joined id list in one call, and
                                // its result message is shown whether or not the delete succeeded.
                                result = moveBll.DeleteById(selectIds);
                                MessageBox.Show(result.resultMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);

                                //重新绑定
                                BindGridView();
                            }
                        }
                    }
                    else if (!string.IsNullOrEmpty(unCompleteState))
                    {
                        // The blocking codes are named and nothing is deleted.
                        MessageBox.Show("调拔单" + unCompleteState + "已经完成，不可删除！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }

                    //处理完成，重置所选ID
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

        private void eam_move_deal_Load(object sender, EventArgs e)
        {
            // Removes the highlight the grid gives its first row after binding, so no document
            // looks selected when the form opens.
            if (this.dataGridView1.Rows.Count > 0)
            {
                this.dataGridView1.Rows[0].Selected = false;
            }

            // Applies the shared grid style once the form has loaded.
            SetControlStyle controlStyle = new SetControlStyle();
            controlStyle.SetGridViewStyle(ref dataGridView1);
        }

        /// <summary>
        /// 时间选择器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dtpRegStart_ValueChanged(object sender, EventArgs e)
        {
            // Runs on both ValueChanged and DropDown. Switching from the blank format to a
            // year-month-day hour:minute format makes the picker's Text non-empty, and that is
            // what adds the date to the filter.
            this.dtpRegStart.Format = DateTimePickerFormat.Custom;
            this.dtpRegStart.CustomFormat = "yyyy-MM-dd HH:mm";
        }

        private void dtpRegEnd_ValueChanged(object sender, EventArgs e)
        {
            // Same switch for the end picker.
            this.dtpRegEnd.Format = DateTimePickerFormat.Custom;
            this.dtpRegEnd.CustomFormat = "yyyy-MM-dd HH:mm";
        }

        /// <summary>
        /// grid内容列点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            //表头是-1,所以从0开始            
            if (e.RowIndex >= 0)
            {
                try
                {
                    Rectangle rect = new Rectangle();
                    // Working area of the screen holding this form, used to size the edit and view
                    // dialogs to 80% of its height; for example, 1040 pixels gives 832.
                    rect = Screen.GetWorkingArea(this);

                    // These cells are read before the column is inspected, so any click on a data
                    // row reads the id, state code and code, even on plain text columns.
                    string tempId = this.dataGridView1.Rows[e.RowIndex].Cells["id"].Value.ToString();
                    string stateCode = this.dataGridView1.Rows[e.RowIndex].Cells["stateCode"].Value.ToString();
                    string moveCode = this.dataGridView1.Rows[e.RowIndex].Cells["moveCode"].Value.ToString();

                    DataGridViewColumn dgv = this.dataGridView1.Columns[e.ColumnIndex];

                    //编辑 和 附件和报表
                    if (dgv is DataGridViewLinkColumn)
                    {
                        // Link cells use their column text as their value, so that text tells
                        // which link was clicked; the code column holds the document code and so
                        // reaches the last branch.
                        string linkvalue = this.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                        if (linkvalue.Equals("修改"))
                        {
                            //先判断
                            if (stateCode.Equals("106002"))
                            {
                                // Editing is refused for state 106002, in line with the greyed
                                // link drawn in CellPainting.
                                MessageBox.Show("此单据已经完成，不可修改！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }

                            eam_move_edit frm = null;
                            //更新
                            frm = new eam_move_edit(tempId, "", this._operType);
                            // The edit form can call BindGridView itself through its rl delegate,
                            // and the grid is also rebound after the dialog closes.
                            frm.rl += new eam_move_edit.ReturnListid(BindGridView);

                            if (frm != null)
                            {
                                frm.Height = (int)(rect.Height * 0.8);
                                frm.ShowDialog();
                                frm.Dispose();

                                //重新绑定
                                this.BindGridView();
                            }
                        }
                        else if (linkvalue.Equals("查看"))
                        {
                            // Attachments are listed by this form's attachment type and the row
                            // id.
                            Callemex.Common.WinForm.attach_info_list frm = new Callemex.Common.WinForm.attach_info_list(this._attachType, tempId);

                            if (frm != null)
                            {
                                frm.ShowDialog();
                                frm.Dispose();
                            }
                        }
                        else if (linkvalue.Equals("报表"))
                        {
                            ViewReport(tempId);
                        }
                        else
                        {
                            // Any other link, here the code link, opens the read-only view.
                            eam_move_view frm = null;
                            frm = new eam_move_view(tempId);

                            if (frm != null)
                            {
                                frm.Height = (int)(rect.Height * 0.8);
                                frm.ShowDialog();
                                frm.Dispose();
                            }
                        }
                    }
                    else if (dgv is DataGridViewCheckBoxColumn)
                    {
                        DataGridViewCheckBoxCell cell = this.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewCheckBoxCell;
                        // EditedFormattedValue already holds the new state while the click is
                        // handled, so "True" means the box was just ticked.
                        string cellVal = this.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue.ToString();
                        // The Contains checks keep Hashtable.Add from throwing on a repeated id
                        // and skip removing an id that is not present.
                        if (cellVal.Equals("True") && !htIds.Contains(tempId))
                        {
                            // The value packs the id, code and state code with commas, the format
                            // that GetSelectedIdAndState splits.
                            this.htIds.Add(tempId, tempId + "," + moveCode + "," + stateCode);
                        }
                        else if (cellVal.Equals("False") && htIds.Contains(tempId))
                        {
                            this.htIds.Remove(tempId);
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// grid绘制单元格事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView1_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Header cells have row index -1 and are skipped.
            if (e.RowIndex < 0) return;

            DataGridViewRow curRow = this.dataGridView1.Rows[e.RowIndex];

            // Every painted cell of a row reads the edit cell again, but only the pass for column
            // 1, the edit column, changes it.
            DataGridViewLinkCell linkCell = this.dataGridView1.Rows[e.RowIndex].Cells["edit"] as DataGridViewLinkCell;

            //调拔状态
            try
            {
                string stateCode = curRow.Cells["stateCode"].Value.ToString();

                // For state 106002 the edit link is greyed, made read-only and given a tooltip;
                // the click handler refuses the edit separately.
                if (stateCode.Equals("106002"))
                {
                    //修改
                    if (e.ColumnIndex == 1)
                    {
                        linkCell.LinkColor = System.Drawing.Color.Gray;
                        linkCell.ReadOnly = true;
                        linkCell.ToolTipText = "单据已完成不可修改！";
                    }
                }
            }
            catch
            {
            }

        }

        /// <summary>
        /// 清空
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClear_Click(object sender, EventArgs e)
        {
            doClearQuery();
        }

        /// <summary>
        /// 刷新
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
        }

        #endregion

        #region 分页控件

        /// <summary>
        /// 绑定分页
        /// </summary>
        /// <param name="strTableName"></param>
        /// <param name="strQueryField"></param>
        /// <param name="strPk"></param>
        /// <param name="strQueryCondition"></param>
        protected int BindAccessGrid(string strTableName, string strQueryField, string strPk, string strQueryCondition)
        {
            // Packs pager1's page number and size with the SQL source into PageParams for
            // PageDataBLL.
            Callemex.UserControlPager.PageParams pageParams = new Callemex.UserControlPager.PageParams();
            pageParams.PageSize = pager1.PageSize;
            pageParams.PageIndex = pager1.PageCurrent;
            pageParams.TableName = strTableName;
            pageParams.QueryFieldName = strQueryField;
            pageParams.QueryCondition = strQueryCondition;
            pageParams.PrimaryKey = strPk;
            Callemex.UserControlPager.PageDataBLL pmd = new Callemex.UserControlPager.PageDataBLL();
            // Only the first table of the result is bound.
            DataSet ds = pmd.QueryDataTable(pageParams);
            DataTable dt = ds.Tables[0];
            // The grid is detached first so it drops its old rows before the binding source gets
            // the new table; the pager's navigator and the grid then share that one binding
            // source.
            this.dataGridView1.DataSource = null;
            this.pager1.bindingSource.DataSource = dt;
            this.pager1.bindingNavigator.BindingSource = this.pager1.bindingSource;
            this.dataGridView1.DataSource = this.pager1.bindingSource;

            // Binding builds fresh rows with unticked boxes, so the ticks for ids still in htIds
            // are put back here.
            SetCheckBoxSelected();

            //和btnRefresh事件没实质联系
            btnRefresh.PerformClick();

            // Returns the total row count for the same parameters, which pager1_EventPaging hands
            // back to the pager.
            return pmd.GetTotalCount(pageParams);
        }

        /// <summary>
        /// 设置重新查询后，已经选中的CheckBox，显示选中状态
        /// </summary>
        private void SetCheckBoxSelected()
        {
            // Nothing is restored when htIds is empty.
            if (htIds != null && htIds.Count > 0)
            {
                int rows = this.dataGridView1.Rows.Count;

                //设置CheckBox列的状态为选中状态
                DataGridViewCheckBoxCell dgvChkboxCell = null;

                for (int i = 0; i < rows; i++)
                {
                    //目前hashtable里只装了当前行的ID
                    string idTemp = this.dataGridView1.Rows[i].Cells["id"].Value.ToString();
                    if (htIds.Contains(idTemp))
                    {
                        //获取当前行的CheckBox列
                        dgvChkboxCell = this.dataGridView1.Rows[i].Cells["isSelected"] as DataGridViewCheckBoxCell;
                        // Writes the column's TrueValue string.
                        dgvChkboxCell.Value = "1";
                    }
                }
            }
        }

        #region - 事件 -

        /// <summary>
        /// 单页全选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkAllPage_CheckedChanged(object sender, EventArgs e)
        {
            // Ticks or unticks every row on the current page to match chkAllPage and adds or
            // removes their ids in htIds; entries for rows on other pages stay as they are.
            int rows = this.dataGridView1.Rows.Count;
            Boolean isSelected = this.chkAllPage.Checked;
            string idTemp = string.Empty;
            string moveCodeTemp = string.Empty;
            string stateTemp = string.Empty;

            //设置CheckBox列的状态为选中状态
            DataGridViewCheckBoxCell dgvChkboxCell = null;

            for (int i = 0; i < rows; i++)
            {
                //获取当前行的CheckBox列
                dgvChkboxCell = this.dataGridView1.Rows[i].Cells["isSelected"] as DataGridViewCheckBoxCell;

                //行数据
                idTemp = this.dataGridView1.Rows[i].Cells["id"].Value.ToString();
                moveCodeTemp = this.dataGridView1.Rows[i].Cells["moveCode"].Value.ToString();
                stateTemp = this.dataGridView1.Rows[i].Cells["stateCode"].Value.ToString();

                if (isSelected)
                {
                    dgvChkboxCell.Value = "1";

                    //加入隐藏域
                    if (!htIds.Contains(idTemp))
                    {
                        // Entries use the same id,code,state layout as single clicks.
                        this.htIds.Add(idTemp, idTemp + "," + moveCodeTemp + "," + stateTemp);
                    }
                }
                else
                {
                    // Unchecking also removes this page's ids, even those that were ticked one by
                    // one before.
                    dgvChkboxCell.Value = "0";

                    //从隐藏域中移除
                    if (htIds.Contains(idTemp))
                    {
                        htIds.Remove(idTemp);
                    }
                }
            }
        }

        /// <summary>
        /// 全部选中
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkAll_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                Boolean isSelected = this.chkAll.Checked;

                //不再需要走存储，这样避免存储里 limit约束条件的影响
                if (isSelected)
                {
                    // Checking loads every document matching the current filter through
                    // GetFlitInfoList rather than the paged source and adds all of them to htIds;
                    // ids already present keep their earlier value.
                    MoveBLL moveBll = new MoveBLL();
                    MsQuery query = GetQueryClause();

                    List<MsMove> lisMove = moveBll.GetFlitInfoList(query);

                    if (lisMove != null && lisMove.Count > 0)
                    {
                        string id = string.Empty;
                        string flitCode = string.Empty;
                        string flitState = string.Empty;

                        foreach (MsMove move in lisMove)
                        {
                            // MsMove fields are mapped to the same id,code,state layout used for
                            // grid rows.
                            id = move.flitRecId;
                            flitCode = move.flitCode;
                            flitState = move.flitStateCode;

                            //加入隐藏域
                            if (!htIds.Contains(id))
                            {
                                this.htIds.Add(id, id + "," + flitCode + "," + flitState);
                            }
                        }
                    }
                }
                else
                {
                    //从隐藏域中移除
                    htIds.Clear();
                    // Unchecking empties htIds for all pages; if chkAllPage was checked, its
                    // handler then unticks the current page as well.
                    chkAllPage.Checked = false;
                }

                // Only the visible page's boxes are set here; other pages take their state from
                // htIds through SetCheckBoxSelected when they are bound.
                int rows = this.dataGridView1.Rows.Count;
                DataGridViewCheckBoxCell dgvChkboxCell = null;

                //把当前页关联的行的已处理的数据放在隐藏域中
                for (int i = 0; i < rows; i++)
                {
                    //获取当前行的CheckBox列
                    dgvChkboxCell = this.dataGridView1.Rows[i].Cells["isSelected"] as DataGridViewCheckBoxCell;

                    if (isSelected)
                    {
                        dgvChkboxCell.Value = "1";
                    }
                    else
                    {
                        dgvChkboxCell.Value = "0";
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
        /// 翻页事件
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        private int pager1_EventPaging(Callemex.UserControlPager.EventPagingArg e)
        {
            // Rebuilds the same source as BindGridView but keeps the page the pager moved to, and
            // returns the total count to the pager.
            MoveBLL moveBll = new MoveBLL();
            MsQuery query = GetQueryClause();

            string strTableName = moveBll.GetMoveInfoListSQL(query);
            string strQueryField = "*";
            string strPk = "asm_b4_90";
            string strQueryCondition = "";

            return BindAccessGrid(strTableName, strQueryField, strPk, strQueryCondition);
        }
        #endregion

        #region 窗体控件查询栏

        /// <summary>
        /// 获取查询的语句
        /// </summary>
        /// <returns></returns>

        private MsQuery GetQueryClause()
        {
            // Builds the where clause as text with $$name$$ placeholders for the columns, starting
            // from 1=1 so that every condition can be appended with AND.
            MsQuery query = new MsQuery();

            #region - 赋值 -            
            string receUserId = this.hid_txtUserId.Text.Trim();
            string receDeptId = this.hid_txtDeptId.Text.Trim();
            string regStart = this.dtpRegStart.Text.Trim();
            string regEnd = this.dtpRegEnd.Text.Trim();
            #endregion

            string whereClause = " 1=1 ";

            if (!string.IsNullOrEmpty(receUserId))
            {
                // The hidden id text goes unchanged between the parentheses of an IN list.
                whereClause = whereClause + "AND $$receUserId$$ IN (" + receUserId + ") ";
            }

            if (!string.IsNullOrEmpty(receDeptId))
            {
                whereClause = whereClause + " AND $$receDeptId$$ IN (" + receDeptId + ") ";
            }

            // An item whose value converts to an empty string adds no state condition.
            if (!string.IsNullOrEmpty(this.cmbState.SelectedValue.ToString()))
            {
                whereClause = whereClause + " and $$moveState$$='" + this.cmbState.SelectedValue + "' ";
            }

            // Both dates give a closed range, and either one alone gives a single bound; the
            // values are the pickers' text in their minute-precision format.
            if (!string.IsNullOrEmpty(regStart) && !string.IsNullOrEmpty(regEnd))
            {
                whereClause = whereClause + " AND $$moveDt$$>='" + regStart + "' AND $$moveDt$$<='" + regEnd + "' ";
            }
            else
            {
                if (!string.IsNullOrEmpty(regStart))
                {
                    whereClause = whereClause + " AND $$moveDt$$>='" + regStart + "' ";
                }

                if (!string.IsNullOrEmpty(regEnd))
                {
                    whereClause = whereClause + " AND $$moveDt$$<='" + regEnd + "' ";
                }
            }

            // The query text and range type 028001 together form the MsQuery passed to MoveBLL.
            query.queryText = whereClause;

            // 查询类型
            query.rangType = "028001";

            return query;
        }

        #endregion

        #region 窗体设计
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout. The grid's columns are added in a fixed order, which makes the
        /// edit link column 1, and the hidden id and state code columns feed the click and paint
        /// handlers. Every event handler is wired here except the pickers' DropDown, which the
        /// constructor adds.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(eam_move_deal));
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.isSelected = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.edit = new System.Windows.Forms.DataGridViewLinkColumn();
            this.printReport = new System.Windows.Forms.DataGridViewLinkColumn();
            this.moveCode = new System.Windows.Forms.DataGridViewLinkColumn();
            this.acceptDept = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.acceptUser = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.registerTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.confirmUser = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.confirmTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.state = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.stateCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.memo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.attachFile = new System.Windows.Forms.DataGridViewLinkColumn();
            this.id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnConfirm = new System.Windows.Forms.Button();
            this.btnQuery = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.dtpRegEnd = new System.Windows.Forms.DateTimePicker();
            this.dtpRegStart = new System.Windows.Forms.DateTimePicker();
            this.lbl_insDt = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbState = new System.Windows.Forms.ComboBox();
            this.hid_txtDeptId = new System.Windows.Forms.TextBox();
            this.hid_txtUserId = new System.Windows.Forms.TextBox();
            this.pbSelDept = new System.Windows.Forms.PictureBox();
            this.txtDeptName = new System.Windows.Forms.TextBox();
            this.lbl_useDeptId = new System.Windows.Forms.Label();
            this.pbSelUser = new System.Windows.Forms.PictureBox();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.lbl_useUserId = new System.Windows.Forms.Label();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.chkAllPage = new System.Windows.Forms.CheckBox();
            this.pager1 = new Callemex.UserControlPager.Pager();
            this.chkAll = new System.Windows.Forms.CheckBox();
            this.dataGridViewCheckBoxColumn1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbSelDept)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSelUser)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.isSelected,
            this.edit,
            this.printReport,
            this.moveCode,
            this.acceptDept,
            this.acceptUser,
            this.registerTime,
            this.confirmUser,
            this.confirmTime,
            this.state,
            this.stateCode,
            this.memo,
            this.attachFile,
            this.id});
            this.dataGridView1.GridColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.dataGridView1.Location = new System.Drawing.Point(9, 117);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(827, 554);
            this.dataGridView1.TabIndex = 1;
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            this.dataGridView1.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dataGridView1_CellPainting);
            this.dataGridView1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dataGridView1_MouseMove);
            // 
            // isSelected
            // 
            this.isSelected.FalseValue = "0";
            this.isSelected.HeaderText = "";
            this.isSelected.Name = "isSelected";
            this.isSelected.TrueValue = "1";
            this.isSelected.Width = 20;
            // 
            // edit
            // 
            this.edit.HeaderText = "";
            this.edit.Name = "edit";
            this.edit.Text = "修改";
            this.edit.UseColumnTextForLinkValue = true;
            this.edit.Width = 40;
            // 
            // printReport
            // 
            this.printReport.HeaderText = "";
            this.printReport.Name = "printReport";
            this.printReport.Text = "报表";
            this.printReport.UseColumnTextForLinkValue = true;
            this.printReport.Width = 40;
            // 
            // moveCode
            // 
            this.moveCode.DataPropertyName = "ASM_B4_90";
            this.moveCode.HeaderText = "单据编号";
            this.moveCode.Name = "moveCode";
            this.moveCode.Text = "";
            // 
            // acceptDept
            // 
            this.acceptDept.DataPropertyName = "receDeptName";
            this.acceptDept.HeaderText = "接收部门";
            this.acceptDept.Name = "acceptDept";
            // 
            // acceptUser
            // 
            this.acceptUser.DataPropertyName = "receUserName";
            this.acceptUser.HeaderText = "接收人员";
            this.acceptUser.Name = "acceptUser";
            // 
            // registerTime
            // 
            this.registerTime.DataPropertyName = "ASM_B4_60";
            this.registerTime.HeaderText = "登记时间";
            this.registerTime.Name = "registerTime";
            this.registerTime.Width = 120;
            // 
            // confirmUser
            // 
            this.confirmUser.DataPropertyName = "confirmPerson";
            this.confirmUser.HeaderText = "确认人员";
            this.confirmUser.Name = "confirmUser";
            this.confirmUser.Visible = false;
            // 
            // confirmTime
            // 
            this.confirmTime.DataPropertyName = "ASM_B4_250";
            this.confirmTime.HeaderText = "确认时间";
            this.confirmTime.Name = "confirmTime";
            this.confirmTime.Width = 120;
            // 
            // state
            // 
            this.state.DataPropertyName = "flitStatus";
            this.state.HeaderText = "单据状态";
            this.state.Name = "state";
            this.state.Width = 80;
            // 
            // stateCode
            // 
            this.stateCode.DataPropertyName = "ASM_B4_100";
            this.stateCode.HeaderText = "单据状态编号";
            this.stateCode.Name = "stateCode";
            this.stateCode.Visible = false;
            // 
            // memo
            // 
            this.memo.DataPropertyName = "ASM_B4_70";
            this.memo.HeaderText = "调拔备注";
            this.memo.Name = "memo";
            // 
            // attachFile
            // 
            this.attachFile.HeaderText = "附件";
            this.attachFile.Name = "attachFile";
            this.attachFile.Text = "查看";
            this.attachFile.UseColumnTextForLinkValue = true;
            // 
            // id
            // 
            this.id.DataPropertyName = "ASM_B4_10";
            this.id.HeaderText = "id";
            this.id.Name = "id";
            this.id.Visible = false;
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDelete.Image = ((System.Drawing.Image)(resources.GetObject("btnDelete.Image")));
            this.btnDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDelete.Location = new System.Drawing.Point(772, 88);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(63, 23);
            this.btnDelete.TabIndex = 18;
            this.btnDelete.Text = "删 除";
            this.btnDelete.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnConfirm
            // 
            this.btnConfirm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnConfirm.Image = ((System.Drawing.Image)(resources.GetObject("btnConfirm.Image")));
            this.btnConfirm.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnConfirm.Location = new System.Drawing.Point(695, 88);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(63, 23);
            this.btnConfirm.TabIndex = 17;
            this.btnConfirm.Text = "确 认";
            this.btnConfirm.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnConfirm.UseVisualStyleBackColor = true;
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // btnQuery
            // 
            this.btnQuery.Image = ((System.Drawing.Image)(resources.GetObject("btnQuery.Image")));
            this.btnQuery.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnQuery.Location = new System.Drawing.Point(748, 35);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(63, 23);
            this.btnQuery.TabIndex = 16;
            this.btnQuery.Text = "查 询";
            this.btnQuery.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnQuery.UseVisualStyleBackColor = true;
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(19, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 14;
            this.label1.Text = "查询条件";
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.dtpRegEnd);
            this.panel1.Controls.Add(this.dtpRegStart);
            this.panel1.Controls.Add(this.lbl_insDt);
            this.panel1.Controls.Add(this.btnQuery);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.cmbState);
            this.panel1.Controls.Add(this.hid_txtDeptId);
            this.panel1.Controls.Add(this.hid_txtUserId);
            this.panel1.Controls.Add(this.pbSelDept);
            this.panel1.Controls.Add(this.txtDeptName);
            this.panel1.Controls.Add(this.lbl_useDeptId);
            this.panel1.Controls.Add(this.pbSelUser);
            this.panel1.Controls.Add(this.txtUserName);
            this.panel1.Controls.Add(this.lbl_useUserId);
            this.panel1.Controls.Add(this.btnClear);
            this.panel1.Controls.Add(this.btnRefresh);
            this.panel1.Location = new System.Drawing.Point(9, 14);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(826, 67);
            this.panel1.TabIndex = 15;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(595, 40);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(11, 12);
            this.label4.TabIndex = 124;
            this.label4.Text = "-";
            // 
            // dtpRegEnd
            // 
            this.dtpRegEnd.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dtpRegEnd.Location = new System.Drawing.Point(610, 36);
            this.dtpRegEnd.Name = "dtpRegEnd";
            this.dtpRegEnd.Size = new System.Drawing.Size(125, 21);
            this.dtpRegEnd.TabIndex = 122;
            this.dtpRegEnd.ValueChanged += new System.EventHandler(this.dtpRegEnd_ValueChanged);
            // 
            // dtpRegStart
            // 
            this.dtpRegStart.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dtpRegStart.Location = new System.Drawing.Point(466, 36);
            this.dtpRegStart.Name = "dtpRegStart";
            this.dtpRegStart.Size = new System.Drawing.Size(125, 21);
            this.dtpRegStart.TabIndex = 121;
            this.dtpRegStart.ValueChanged += new System.EventHandler(this.dtpRegStart_ValueChanged);
            // 
            // lbl_insDt
            // 
            this.lbl_insDt.AutoSize = true;
            this.lbl_insDt.Location = new System.Drawing.Point(395, 40);
            this.lbl_insDt.Name = "lbl_insDt";
            this.lbl_insDt.Size = new System.Drawing.Size(65, 12);
            this.lbl_insDt.TabIndex = 123;
            this.lbl_insDt.Text = "登记时间：";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(27, 40);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 83;
            this.label2.Text = "单据状态：";
            // 
            // cmbState
            // 
            this.cmbState.FormattingEnabled = true;
            this.cmbState.Location = new System.Drawing.Point(98, 36);
            this.cmbState.Name = "cmbState";
            this.cmbState.Size = new System.Drawing.Size(230, 20);
            this.cmbState.TabIndex = 82;
            // 
            // hid_txtDeptId
            // 
            this.hid_txtDeptId.Location = new System.Drawing.Point(339, 36);
            this.hid_txtDeptId.Name = "hid_txtDeptId";
            this.hid_txtDeptId.Size = new System.Drawing.Size(34, 21);
            this.hid_txtDeptId.TabIndex = 81;
            this.hid_txtDeptId.Visible = false;
            // 
            // hid_txtUserId
            // 
            this.hid_txtUserId.Location = new System.Drawing.Point(334, 10);
            this.hid_txtUserId.Name = "hid_txtUserId";
            this.hid_txtUserId.Size = new System.Drawing.Size(44, 21);
            this.hid_txtUserId.TabIndex = 80;
            this.hid_txtUserId.Visible = false;
            // 
            // pbSelDept
            // 
            this.pbSelDept.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbSelDept.Image = ((System.Drawing.Image)(resources.GetObject("pbSelDept.Image")));
            this.pbSelDept.Location = new System.Drawing.Point(715, 11);
            this.pbSelDept.Name = "pbSelDept";
            this.pbSelDept.Size = new System.Drawing.Size(20, 20);
            this.pbSelDept.TabIndex = 79;
            this.pbSelDept.TabStop = false;
            this.pbSelDept.Click += new System.EventHandler(this.pbSelDept_Click);
            // 
            // txtDeptName
            // 
            this.txtDeptName.Enabled = false;
            this.txtDeptName.Location = new System.Drawing.Point(466, 10);
            this.txtDeptName.Name = "txtDeptName";
            this.txtDeptName.Size = new System.Drawing.Size(238, 21);
            this.txtDeptName.TabIndex = 77;
            // 
            // lbl_useDeptId
            // 
            this.lbl_useDeptId.AutoSize = true;
            this.lbl_useDeptId.Location = new System.Drawing.Point(395, 13);
            this.lbl_useDeptId.Name = "lbl_useDeptId";
            this.lbl_useDeptId.Size = new System.Drawing.Size(65, 12);
            this.lbl_useDeptId.TabIndex = 74;
            this.lbl_useDeptId.Text = "接收部门：";
            // 
            // pbSelUser
            // 
            this.pbSelUser.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbSelUser.Image = ((System.Drawing.Image)(resources.GetObject("pbSelUser.Image")));
            this.pbSelUser.Location = new System.Drawing.Point(308, 11);
            this.pbSelUser.Name = "pbSelUser";
            this.pbSelUser.Size = new System.Drawing.Size(20, 20);
            this.pbSelUser.TabIndex = 78;
            this.pbSelUser.TabStop = false;
            this.pbSelUser.Click += new System.EventHandler(this.pbSelUser_Click);
            // 
            // txtUserName
            // 
            this.txtUserName.Enabled = false;
            this.txtUserName.Location = new System.Drawing.Point(98, 10);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(199, 21);
            this.txtUserName.TabIndex = 76;
            // 
            // lbl_useUserId
            // 
            this.lbl_useUserId.AutoSize = true;
            this.lbl_useUserId.Location = new System.Drawing.Point(27, 13);
            this.lbl_useUserId.Name = "lbl_useUserId";
            this.lbl_useUserId.Size = new System.Drawing.Size(65, 12);
            this.lbl_useUserId.TabIndex = 75;
            this.lbl_useUserId.Text = "接收人员：";
            // 
            // btnClear
            // 
            this.btnClear.Image = ((System.Drawing.Image)(resources.GetObject("btnClear.Image")));
            this.btnClear.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClear.Location = new System.Drawing.Point(748, 10);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(63, 23);
            this.btnClear.TabIndex = 126;
            this.btnClear.Text = "清 空";
            this.btnClear.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Location = new System.Drawing.Point(762, 13);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(40, 15);
            this.btnRefresh.TabIndex = 127;
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // chkAllPage
            // 
            this.chkAllPage.AutoSize = true;
            this.chkAllPage.Location = new System.Drawing.Point(51, 95);
            this.chkAllPage.Name = "chkAllPage";
            this.chkAllPage.Size = new System.Drawing.Size(72, 16);
            this.chkAllPage.TabIndex = 25;
            this.chkAllPage.Text = "单页全选";
            this.chkAllPage.UseVisualStyleBackColor = true;
            this.chkAllPage.CheckedChanged += new System.EventHandler(this.chkAllPage_CheckedChanged);
            // 
            // pager1
            // 
            this.pager1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pager1.Location = new System.Drawing.Point(9, 673);
            this.pager1.Name = "pager1";
            this.pager1.NMax = 0;
            this.pager1.PageCount = 0;
            this.pager1.PageCurrent = 0;
            this.pager1.PageSize = 20;
            this.pager1.Size = new System.Drawing.Size(827, 30);
            this.pager1.TabIndex = 26;
            this.pager1.EventPaging += new Callemex.UserControlPager.EventPagingHandler(this.pager1_EventPaging);
            // 
            // chkAll
            // 
            this.chkAll.AutoSize = true;
            this.chkAll.Location = new System.Drawing.Point(129, 95);
            this.chkAll.Name = "chkAll";
            this.chkAll.Size = new System.Drawing.Size(72, 16);
            this.chkAll.TabIndex = 27;
            this.chkAll.Text = "全部全选";
            this.chkAll.UseVisualStyleBackColor = true;
            this.chkAll.CheckedChanged += new System.EventHandler(this.chkAll_CheckedChanged);
            // 
            // dataGridViewCheckBoxColumn1
            // 
            this.dataGridViewCheckBoxColumn1.FalseValue = "0";
            this.dataGridViewCheckBoxColumn1.HeaderText = "";
            this.dataGridViewCheckBoxColumn1.Name = "dataGridViewCheckBoxColumn1";
            this.dataGridViewCheckBoxColumn1.TrueValue = "1";
            this.dataGridViewCheckBoxColumn1.Width = 20;
            // 
            // eam_move_deal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(845, 708);
            this.Controls.Add(this.chkAll);
            this.Controls.Add(this.pager1);
            this.Controls.Add(this.chkAllPage);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panel1);
            this.Name = "eam_move_deal";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "调拔处理";
            this.Load += new System.EventHandler(this.eam_move_deal_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbSelDept)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSelUser)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
