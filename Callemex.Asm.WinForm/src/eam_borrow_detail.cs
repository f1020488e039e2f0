/*
 * Drives a query form that lists asset document rows of one chosen kind in one of seven
 * overlapping grids, with only one visible at a time. The text chosen in cmbState picks three
 * things: the GetQueryClause* builder that turns the filter boxes into a condition, the BLL call
 * that turns that condition into table SQL, and the grid to which BindAccessGrid attaches pager1's
 * BindingSource. Ticked rows survive paging and select-all because they are kept in htIds as
 * "assetId_documentId" keys, and the SetCheckBoxSelected* methods re-tick matching rows after
 * every page load. The report button joins those keys into two comma lists and hands them to the
 * matching ViewReport* method. It then clears the whole selection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

//工具类引用
using Callemex.Message;
using Callemex.Utils;
using Callemex.UserControlPager;
using Callemex.SysDictionary.WinForm;
using Callemex.SysLogin.WinForm;
using FastReport;

namespace Callemex.Asm.WinForm
{
    public partial class eam_borrow_detail : Form
    {
        /// <summary>
        /// Runs its steps in a fixed order. The FastReport locale is loaded before any report
        /// exists. InitializeComponent then creates the controls and wires the designer events.
        /// After that come the extra picker wiring, the grid settings, the combo box state and a
        /// first bind of the apply grid. Every step after InitializeComponent touches controls that
        /// only exist once it has run.
        /// </summary>
        public eam_borrow_detail()
        {
            //语言包-系统主语言-简体中文
            string resourceFile = Callemex.Utils.Common.SysRootPath() + @"bin\Localization\" + @"Chinese (Simplified).frl";
            // The path is the application root from SysRootPath plus a fixed relative file name.
            // LoadLocale is a static FastReport call, so it applies to every Report that the
            // ViewReport* methods later create and show.
            FastReport.Utils.Res.LoadLocale(resourceFile);
            InitializeComponent();
            // DropDown is routed to the same handlers as ValueChanged, so merely opening the
            // calendar switches the picker from its blank format to a visible date. Without this,
            // picking a value equal to the current one would raise no ValueChanged. The text would
            // then stay blank, and the query builders would leave that bound out.
            dtpRegStart.DropDown += dtpRegStart_ValueChanged;
            dtpRegEnd.DropDown += dtpRegEnd_ValueChanged;
            // With AutoGenerateColumns off, a bound table adds no columns of its own. Each grid
            // keeps only its designer columns, which find their values by DataPropertyName. This
            // is what keeps the hidden id columns and the check box column in place for the click
            // and selection code.
            dataGridViewBorrow.AutoGenerateColumns = false;
            dataGridViewBorrowRet.AutoGenerateColumns = false;
            dataGridViewMove.AutoGenerateColumns = false;
            dataGridViewRepair.AutoGenerateColumns = false;
            dataGridViewScrap.AutoGenerateColumns = false;
            dataGridViewApply.AutoGenerateColumns = false;
            dataGridViewRevert.AutoGenerateColumns = false;
            // InitComboBox sets SelectedIndex to 0. That raises cmbState_SelectedIndexChanged,
            // which was wired in InitializeComponent, so it already shows and binds the apply
            // grid. That first bind runs before the pickers are blanked. The BindGridViewApply
            // call that follows binds the same grid again, this time with both pickers blank.
            InitComboBox();
            BindGridViewApply();
        }

        #region combox 初始化方法


        /// <summary>
        /// 初始化cmbState 下拉列表框
        /// </summary>
        private void InitComboBox()
        {
            // Any exception while setting the initial state is shown in a message box, so
            // construction of the form still completes.
            try
            {
                // Index 0 is the first designer item, "领用". Setting it raises the change event,
                // which makes the apply grid visible, relabels the person and department filters
                // and runs a first query.
                cmbState.SelectedIndex = 0;

                // A custom format of two spaces makes the picker show blank text. Every query
                // builder trims dtpRegStart.Text and dtpRegEnd.Text, gets an empty string and so
                // adds no date bound. This lasts until the user opens or changes the picker.
                dtpRegStart.Format = DateTimePickerFormat.Custom;
                dtpRegStart.CustomFormat = "  ";
                dtpRegEnd.Format = DateTimePickerFormat.Custom;
                dtpRegEnd.CustomFormat = "  ";

            }
            catch (Exception ex)
            {
                //异常处理
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        #endregion

        #region 事件方法
        /// <summary>
        /// 程序装载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void eam_borrow_detail_Load(object sender, EventArgs e)
        {
            //设置GridView样式
            SetControlStyle ctrlStyle = new SetControlStyle();
            // Each grid is touched only if it already has rows, because indexing Rows[0] on an
            // empty grid would fail. Grids that are still empty here are skipped, and
            // cmbState_SelectedIndexChanged repeats the same styling after later binds.
            if (dataGridViewBorrow.Rows.Count > 0)
            {
                // The first row is selected by default after binding. Clearing it leaves no row
                // highlighted when the form opens.
                dataGridViewBorrow.Rows[0].Selected = false;
                // The grid field is passed by ref, so SetGridViewStyle receives the form's own
                // field rather than a copy of the reference.
                ctrlStyle.SetGridViewStyle(ref dataGridViewBorrow);
            }
            if (dataGridViewBorrowRet.Rows.Count > 0)
            {
                dataGridViewBorrowRet.Rows[0].Selected = false;
                ctrlStyle.SetGridViewStyle(ref dataGridViewBorrowRet);
            }
            if (dataGridViewMove.Rows.Count > 0)
            {
                dataGridViewMove.Rows[0].Selected = false;
                ctrlStyle.SetGridViewStyle(ref dataGridViewMove);
            }
            if (dataGridViewRepair.Rows.Count > 0)
            {
                dataGridViewRepair.Rows[0].Selected = false;
                ctrlStyle.SetGridViewStyle(ref dataGridViewRepair);
            }
            if (dataGridViewScrap.Rows.Count > 0)
            {
                dataGridViewScrap.Rows[0].Selected = false;
                ctrlStyle.SetGridViewStyle(ref dataGridViewScrap);
            }
            if (dataGridViewApply.Rows.Count > 0)
            {
                dataGridViewApply.Rows[0].Selected = false;
                ctrlStyle.SetGridViewStyle(ref dataGridViewApply);
            }
            if (dataGridViewRevert.Rows.Count > 0)
            {
                dataGridViewRevert.Rows[0].Selected = false;
                ctrlStyle.SetGridViewStyle(ref dataGridViewRevert);
            }

        }

        /// <summary>
        /// 人员选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pbSelUser_Click(object sender, EventArgs e)
        {
            // The first constructor argument sets the dialog's mode: this picker passes "0" and
            // the department picker passes "1". The current names and comma-joined ids are passed
            // in so the dialog can open with the existing choice.
            string strselect = "0";
            sys_range_select userSelect = new sys_range_select(strselect, txtUserName.Text, hid_txtUserId.Text.Trim());

            // Only an OK result changes the filter. Cancelling leaves both the visible names and
            // the hidden ids as they were.
            if (userSelect.ShowDialog() == DialogResult.OK)
            {
                string[] colIds = null;
                string[] colNames = null;

                colIds = userSelect.SelectIds.Split(',');
                colNames = userSelect.SelectNames.Split(',');
                // The id list goes into the hidden box that every GetQueryClause* method splices
                // into an IN (...) list. The names go into the read-only box the user sees. The
                // two are written together so that the shown filter and the applied filter match.
                hid_txtUserId.Text = userSelect.SelectIds;
                txtUserName.Text = userSelect.SelectNames;
                // After a choice, focus moves to the asset type picker image, the next filter on
                // the panel.
                pbSelAstType.Focus();
            }
            // The dialog is disposed after both OK and cancel. ShowDialog does not dispose a modal
            // form when it closes, so this call releases it.
            userSelect.Dispose();
        }
        /// <summary>
        /// 部门选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pbSelDept_Click(object sender, EventArgs e)
        {

            // Mode "1" opens the dialog for departments. Otherwise this follows the same flow as
            // pbSelUser_Click.
            string strselect = "1";
            sys_range_select deptselect = new sys_range_select(strselect, txtDeptName.Text, hid_txtDeptId.Text.Trim());

            if (deptselect.ShowDialog() == DialogResult.OK)
            {
                string[] colIds = null;
                string[] colNames = null;

                colIds = deptselect.SelectIds.Split(',');
                colNames = deptselect.SelectNames.Split(',');
                // The department names are trimmed before display. The id list is stored as
                // returned, and it becomes the department IN list in the query builders.
                hid_txtDeptId.Text = deptselect.SelectIds;
                txtDeptName.Text = deptselect.SelectNames.Trim();

            }
            deptselect.Dispose();
        }

        #region 资产类型

        /// <summary>
        /// 选择资产类型
        /// </summary>
        /// <param name="sender">事件方法</param>
        /// <param name="e"></param>
        private void pbSelAstType_Click(object sender, EventArgs e)
        {
            // Opens the dictionary picker seeded with the current code and name. The last two
            // arguments are fixed values passed through unchanged.
            dic_dicType_select arrForm = new dic_dicType_select(hid_txtAstType.Text, txtAssetType.Text, "1", "003");
            if (arrForm != null)
            {
                // Only an OK result replaces the asset type. Cancelling keeps the earlier code and
                // name.
                if (arrForm.ShowDialog() == DialogResult.OK)
                {
                    // selectCode lands in the hidden box that every query builder uses as the
                    // asset type IN list. selectName is for display only, in the disabled text
                    // box.
                    hid_txtAstType.Text = arrForm.selectCode;
                    txtAssetType.Text = arrForm.selectName;
                }
                arrForm.Dispose();
            }
        }
        #endregion

        /// <summary>
        /// Wired to dataGridViewBorrowRet's MouseMove in the designer. The body is empty, so moving
        /// the mouse over that grid changes nothing.
        /// </summary>
        private void dataGridView1_MouseMove(object sender, MouseEventArgs e)
        {
        }
        /// <summary>
        /// 按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnQuery_Click(object sender, EventArgs e)
        {
            // The combo text picks the bind method. Each Bind* method resets paging to the first
            // page and leaves htIds as it is. Keys ticked before the query are therefore
            // re-applied to any matching rows in the new result.
            if (cmbState.Text == "借用")
            {
                BindGridViewBorrow();
            }
            else if (cmbState.Text == "借用归还")
            {
                BindGridViewBorrowRet();
            }
            else if (cmbState.Text == "调拨")
            {
                BindGridViewMove();
            }
            else if (cmbState.Text == "维修")
            {
                BindGridViewRepair();
            }
            else if (cmbState.Text == "处置")
            {
                BindGridViewScrap();
            }
            else if (cmbState.Text == "领用")
            {
                BindGridViewApply();

            }
            else if (cmbState.Text == "退库")
            {
                // The revert grid is bound with a page size of 10, while the other kinds use 20.
                BindGridViewRevert();
            }
            else
            {
                //非空判断分支
                BindGridViewApply();
            }
        }

        /// <summary>
        /// 借用gv行事件处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewBorrow_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // A negative RowIndex means the column header was clicked. A header has no data cells
            // to read ids from, so the click is ignored.
            if (e.RowIndex >= 0)
            {
                Rectangle tScreenRect;
                tScreenRect = new Rectangle();
                // The working area of the screen that holds this form sizes the asset view to 80%
                // of its height and 65% of its width. For example, a 1920 × 1040 area gives a view
                // 1248 wide and 832 high.
                tScreenRect = Screen.GetWorkingArea(this);
                //资产id
                string assetId = this.dataGridViewBorrow.Rows[e.RowIndex].Cells["idB"].Value.ToString();
                //借用id
                string borrowIdB = this.dataGridViewBorrow.Rows[e.RowIndex].Cells["borrowIdB"].Value.ToString();
                // Columns are told apart by their designer Name, not by header text or
                // DataPropertyName. Renaming a column in the designer therefore needs the same
                // change here and in the other handlers that test names.
                DataGridViewColumn dc = this.dataGridViewBorrow.Columns[e.ColumnIndex];
                // ASSETCODEB is the link column that shows the asset code. Clicking it opens the
                // asset view for the row's hidden idB.
                if (dc.Name == "ASSETCODEB")
                {
                    eam_mgtframe_view mgtframe = null;
                    mgtframe = new eam_mgtframe_view(assetId);
                    if (null != mgtframe)
                    {
                        mgtframe.Height = (int)(tScreenRect.Height * 0.8);
                        mgtframe.Width = (int)(tScreenRect.Width * 0.65);
                        // The view is modal: this handler waits until it closes and then disposes
                        // it.
                        mgtframe.ShowDialog();
                        mgtframe.Dispose();
                    }
                }
                else if (dc.Name == "BORROWCODEB")
                {
                    // The BORROWCODEB link opens the borrow document view for the row's hidden
                    // borrowIdB. Only the asset view is resized here; this one keeps its own size.
                    eam_borrow_view borrowview = null;
                    borrowview = new eam_borrow_view(borrowIdB);
                    if (null != borrowview)
                    {
                        borrowview.ShowDialog();
                        borrowview.Dispose();
                    }

                }
                else if (dc is DataGridViewCheckBoxColumn)
                {
                    DataGridViewCheckBoxCell checkCell = (DataGridViewCheckBoxCell)this.dataGridViewBorrow.Rows[e.RowIndex].Cells[e.ColumnIndex];
                    // EditedFormattedValue is read instead of Value because, during
                    // CellContentClick, the click is not yet committed to Value. The edited value
                    // already shows the new state, formatted as "True" or "False".
                    string isSelected = this.dataGridViewBorrow.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue.ToString();
                    //资产ID_借用id
                    string assetIdandid = assetId + "_" + borrowIdB;
                    // The key pairs the asset with its borrow record; for example, asset 15 on
                    // borrow 204 gives "15_204". The Contains check stops Hashtable.Add from
                    // throwing on a key that is already stored. The same string is used as both
                    // key and value.
                    if (isSelected.Equals("True") && !htIds.Contains(assetIdandid))
                    {
                        htIds.Add(assetIdandid, assetIdandid);//将选中的内容添加到自定义的ArrayList列表内
                    }
                    else if (isSelected.Equals("False") && htIds.Contains(assetIdandid))
                    {
                        htIds.Remove(assetIdandid);//将存在于链表内的未选中项移除
                    }

                }
            }
        }

        /// <summary>
        /// 借用归还gv行事件处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewBorrowRet_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Same flow as the borrow grid handler, but on the return grid. Here the hidden id
            // columns are named id and borrowId, and the link columns are assetCode and
            // BORROWCODE.
            if (e.RowIndex >= 0)
            {
                Rectangle tScreenRect;
                tScreenRect = new Rectangle();
                tScreenRect = Screen.GetWorkingArea(this);
                //资产id
                string assetId = this.dataGridViewBorrowRet.Rows[e.RowIndex].Cells["id"].Value.ToString();
                //借用id
                string borrowId = this.dataGridViewBorrowRet.Rows[e.RowIndex].Cells["borrowId"].Value.ToString();
                DataGridViewColumn dc = this.dataGridViewBorrowRet.Columns[e.ColumnIndex];
                // The asset code link opens the asset view at 80% of the working area's height and
                // 65% of its width.
                if (dc.Name == "assetCode")
                {
                    eam_mgtframe_view mgtframe = null;
                    mgtframe = new eam_mgtframe_view(assetId);
                    if (null != mgtframe)
                    {
                        mgtframe.Height = (int)(tScreenRect.Height * 0.8);
                        mgtframe.Width = (int)(tScreenRect.Width * 0.65);
                        mgtframe.ShowDialog();
                        mgtframe.Dispose();
                    }
                }
                else if (dc.Name == "BORROWCODE")
                {
                    eam_borrow_view borrowview = null;
                    borrowview = new eam_borrow_view(borrowId);
                    if (null != borrowview)
                    {
                        borrowview.ShowDialog();
                        borrowview.Dispose();
                    }

                }
                else if (dc is DataGridViewCheckBoxColumn)
                {
                    DataGridViewCheckBoxCell checkCell = (DataGridViewCheckBoxCell)this.dataGridViewBorrowRet.Rows[e.RowIndex].Cells[e.ColumnIndex];
                    string isSelected = this.dataGridViewBorrowRet.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue.ToString();
                    //资产ID_借用id
                    string assetIdandid = assetId + "_" + borrowId;
                    if (isSelected.Equals("True") && !htIds.Contains(assetIdandid))
                    {
                        htIds.Add(assetIdandid, assetIdandid);//将选中的内容添加到自定义的ArrayList列表内
                    }
                    else if (isSelected.Equals("False") && htIds.Contains(assetIdandid))
                    {
                        htIds.Remove(assetIdandid);//将存在于链表内的未选中项移除
                    }

                }

            }
        }

        /// <summary>
        /// 调拨gv行事件处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewMove_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Same pattern for the move grid. The hidden idMove and moveId columns supply the
            // asset id and the move id.
            if (e.RowIndex >= 0)
            {
                Rectangle tScreenRect;
                tScreenRect = new Rectangle();
                tScreenRect = Screen.GetWorkingArea(this);
                //资产id
                string assetId = this.dataGridViewMove.Rows[e.RowIndex].Cells["idMove"].Value.ToString();
                //调拨id
                string moveId = this.dataGridViewMove.Rows[e.RowIndex].Cells["moveId"].Value.ToString();
                DataGridViewColumn dc = this.dataGridViewMove.Columns[e.ColumnIndex];
                // The asset code link opens the asset view sized from the screen's working area.
                if (dc.Name == "assetCodeMove")
                {
                    eam_mgtframe_view mgtframe = null;
                    mgtframe = new eam_mgtframe_view(assetId);
                    if (null != mgtframe)
                    {
                        mgtframe.Height = (int)(tScreenRect.Height * 0.8);
                        mgtframe.Width = (int)(tScreenRect.Width * 0.65);
                        mgtframe.ShowDialog();
                        mgtframe.Dispose();
                    }
                }
                else if (dc.Name == "FILTCODE")
                {
                    // The FILTCODE link opens the move document view for the row's moveId.
                    eam_move_view moveview = null;
                    moveview = new eam_move_view(moveId);
                    if (null != moveview)
                    {
                        moveview.ShowDialog();
                        moveview.Dispose();
                    }

                }
                else if (dc is DataGridViewCheckBoxColumn)
                {
                    DataGridViewCheckBoxCell checkCell = (DataGridViewCheckBoxCell)this.dataGridViewMove.Rows[e.RowIndex].Cells[e.ColumnIndex];
                    string isSelected = this.dataGridViewMove.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue.ToString();
                    //资产ID_调拨id
                    string assetIdandid = assetId + "_" + moveId;
                    if (isSelected.Equals("True") && !htIds.Contains(assetIdandid))
                    {
                        htIds.Add(assetIdandid, assetIdandid);//将选中的内容添加到自定义的ArrayList列表内
                    }
                    else if (isSelected.Equals("False") && htIds.Contains(assetIdandid))
                    {
                        htIds.Remove(assetIdandid);//将存在于链表内的未选中项移除
                    }

                }

            }
        }

        /// <summary>
        /// 维修gv行事件处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewRepair_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Same pattern for the repair grid. The hidden idRepair and repairId columns supply
            // the two ids.
            if (e.RowIndex >= 0)
            {
                Rectangle tScreenRect;
                tScreenRect = new Rectangle();
                tScreenRect = Screen.GetWorkingArea(this);
                //资产id
                string assetId = this.dataGridViewRepair.Rows[e.RowIndex].Cells["idRepair"].Value.ToString();
                //维修id
                string repairId = this.dataGridViewRepair.Rows[e.RowIndex].Cells["repairId"].Value.ToString();
                DataGridViewColumn dc = this.dataGridViewRepair.Columns[e.ColumnIndex];
                if (dc.Name == "assetCodeRepair")
                {
                    eam_mgtframe_view mgtframe = null;
                    mgtframe = new eam_mgtframe_view(assetId);
                    if (null != mgtframe)
                    {
                        mgtframe.Height = (int)(tScreenRect.Height * 0.8);
                        mgtframe.Width = (int)(tScreenRect.Width * 0.65);
                        mgtframe.ShowDialog();
                        mgtframe.Dispose();
                    }
                }
                // dataGridViewTextBoxColumn10 is the repair code link column despite its generated
                // name. Clicking it opens the repair view for the row's repairId.
                if (dc.Name == "dataGridViewTextBoxColumn10")
                {
                    eam_repair_view repairview = null;
                    repairview = new eam_repair_view(repairId);
                    if (null != repairview)
                    {
                        repairview.ShowDialog();
                        repairview.Dispose();
                    }

                }
                else if (dc is DataGridViewCheckBoxColumn)
                {
                    DataGridViewCheckBoxCell checkCell = (DataGridViewCheckBoxCell)this.dataGridViewRepair.Rows[e.RowIndex].Cells[e.ColumnIndex];
                    string isSelected = this.dataGridViewRepair.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue.ToString();
                    //资产ID_维修id
                    string assetIdandid = assetId + "_" + repairId;
                    if (isSelected.Equals("True") && !htIds.Contains(assetIdandid))
                    {
                        htIds.Add(assetIdandid, assetIdandid);//将选中的内容添加到自定义的ArrayList列表内
                    }
                    else if (isSelected.Equals("False") && htIds.Contains(assetIdandid))
                    {
                        htIds.Remove(assetIdandid);//将存在于链表内的未选中项移除
                    }

                }

            }
        }

        /// <summary>
        /// 处置gv行事件处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewScrap_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Same pattern for the scrap grid. The hidden idScrap and scrapId columns supply the
            // two ids.
            if (e.RowIndex >= 0)
            {
                Rectangle tScreenRect;
                tScreenRect = new Rectangle();
                tScreenRect = Screen.GetWorkingArea(this);
                //资产id
                string assetId = this.dataGridViewScrap.Rows[e.RowIndex].Cells["idScrap"].Value.ToString();
                //处置id
                string scrapId = this.dataGridViewScrap.Rows[e.RowIndex].Cells["scrapId"].Value.ToString();
                DataGridViewColumn dc = this.dataGridViewScrap.Columns[e.ColumnIndex];
                if (dc.Name == "assetCodeScrap")
                {
                    eam_mgtframe_view mgtframe = null;
                    mgtframe = new eam_mgtframe_view(assetId);
                    if (null != mgtframe)
                    {
                        mgtframe.Height = (int)(tScreenRect.Height * 0.8);
                        mgtframe.Width = (int)(tScreenRect.Width * 0.65);
                        mgtframe.ShowDialog();
                        mgtframe.Dispose();
                    }
                }
                else if (dc.Name == "SCRAPCODE")
                {
                    eam_scrap_view scrapview = null;
                    scrapview = new eam_scrap_view(scrapId);
                    if (null != scrapview)
                    {
                        scrapview.ShowDialog();
                        scrapview.Dispose();
                    }

                }
                else if (dc is DataGridViewCheckBoxColumn)
                {
                    DataGridViewCheckBoxCell checkCell = (DataGridViewCheckBoxCell)this.dataGridViewScrap.Rows[e.RowIndex].Cells[e.ColumnIndex];
                    string isSelected = this.dataGridViewScrap.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue.ToString();
                    //资产ID_处置id
                    string assetIdandid = assetId + "_" + scrapId;
                    if (isSelected.Equals("True") && !htIds.Contains(assetIdandid))
                    {
                        htIds.Add(assetIdandid, assetIdandid);//将选中的内容添加到自定义的ArrayList列表内
                    }
                    else if (isSelected.Equals("False") && htIds.Contains(assetIdandid))
                    {
                        htIds.Remove(assetIdandid);//将存在于链表内的未选中项移除
                    }

                }

            }
        }

        /// <summary>
        /// 领用gv行事件处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewApply_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Unlike the borrow, return, move, repair and scrap handlers, this one catches any
            // exception and shows its message. A failure while reading cells or opening a view
            // therefore ends in a message box.
            try
            {
                if (e.RowIndex >= 0)
                {
                    Rectangle tScreenRect;
                    tScreenRect = new Rectangle();
                    tScreenRect = Screen.GetWorkingArea(this);
                    //资产id
                    string assetId = this.dataGridViewApply.Rows[e.RowIndex].Cells["idApply"].Value.ToString();
                    //领用id
                    string applyId = this.dataGridViewApply.Rows[e.RowIndex].Cells["applyId"].Value.ToString();
                    DataGridViewColumn dc = this.dataGridViewApply.Columns[e.ColumnIndex];
                    // The asset code link opens the asset view for the row's hidden idApply.
                    if (dc.Name == "assetCodeApply")
                    {
                        eam_mgtframe_view mgtframe = null;
                        mgtframe = new eam_mgtframe_view(assetId);
                        if (null != mgtframe)
                        {
                            mgtframe.Height = (int)(tScreenRect.Height * 0.8);
                            mgtframe.Width = (int)(tScreenRect.Width * 0.65);
                            mgtframe.ShowDialog();
                            mgtframe.Dispose();
                        }
                    }
                    else if (dc.Name == "APPLYCODE")
                    {
                        // The APPLYCODE link opens the apply document view for the row's hidden
                        // applyId.
                        eam_apply_view applyview = null;
                        applyview = new eam_apply_view(applyId);
                        if (null != applyview)
                        {
                            applyview.ShowDialog();
                            applyview.Dispose();
                        }

                    }
                    else if (dc is DataGridViewCheckBoxColumn)
                    {
                        DataGridViewCheckBoxCell checkCell = (DataGridViewCheckBoxCell)this.dataGridViewApply.Rows[e.RowIndex].Cells[e.ColumnIndex];
                        string isSelected = this.dataGridViewApply.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue.ToString();
                        //资产ID_领用id
                        string assetIdandid = assetId + "_" + applyId;
                        if (isSelected.Equals("True") && !htIds.Contains(assetIdandid))
                        {
                            htIds.Add(assetIdandid, assetIdandid);//将选中的内容添加到自定义的ArrayList列表内
                        }
                        else if (isSelected.Equals("False") && htIds.Contains(assetIdandid))
                        {
                            htIds.Remove(assetIdandid);//将存在于链表内的未选中项移除
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

        }

        /// <summary>
        /// 退库gv行事件处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewRevert_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // The revert handler is also wrapped, so any exception raised while handling the click
            // is shown as a message.
            try
            {
                if (e.RowIndex >= 0)
                {
                    Rectangle tScreenRect;
                    tScreenRect = new Rectangle();
                    tScreenRect = Screen.GetWorkingArea(this);
                    // Here the column is fetched before the ids. The asset id comes from the
                    // hidden ASSETID column and the document id from revertId.
                    DataGridViewColumn dc = this.dataGridViewRevert.Columns[e.ColumnIndex];
                    //资产id
                    string assetId = this.dataGridViewRevert.Rows[e.RowIndex].Cells["ASSETID"].Value.ToString();
                    //退库id
                    string revertId = this.dataGridViewRevert.Rows[e.RowIndex].Cells["revertId"].Value.ToString();

                    //资产编号
                    if (dc.Name == "assetCodeRevert")
                    {
                        eam_mgtframe_view mgtframe = null;
                        mgtframe = new eam_mgtframe_view(assetId);
                        if (null != mgtframe)
                        {
                            mgtframe.Height = (int)(tScreenRect.Height * 0.8);
                            mgtframe.Width = (int)(tScreenRect.Width * 0.65);
                            mgtframe.ShowDialog();
                            mgtframe.Dispose();
                        }
                    }
                    //退库单编号
                    else if (dc.Name == "revertCode")
                    {
                        // The revertCode link opens the revert document view for the row's
                        // revertId.
                        eam_revert_view revertview = null;
                        revertview = new eam_revert_view(revertId);
                        if (null != revertview)
                        {
                            // Only the height is set, to 80% of the working area; the width stays
                            // as the view defines it.
                            revertview.Height = (int)(tScreenRect.Height * 0.8);
                            revertview.ShowDialog();
                            revertview.Dispose();
                        }

                    }
                    //选择列
                    else if (dc is DataGridViewCheckBoxColumn)
                    {
                        DataGridViewCheckBoxCell checkCell = (DataGridViewCheckBoxCell)this.dataGridViewRevert.Rows[e.RowIndex].Cells[e.ColumnIndex];
                        string isSelected = this.dataGridViewRevert.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue.ToString();
                        //资产id_退库id
                        string assetIdandid = assetId + "_" + revertId;
                        if (isSelected.Equals("True") && !htIds.Contains(assetIdandid))
                        {
                            htIds.Add(assetIdandid, assetIdandid);//将选中的内容添加到自定义的ArrayList列表内
                        }
                        else if (isSelected.Equals("False") && htIds.Contains(assetIdandid))
                        {
                            htIds.Remove(assetIdandid);//将存在于链表内的未选中项移除
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        #region 登记时间范围

        /// <summary>
        /// 登记时间范围 开始时间 值变化时用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dtpRegStart_ValueChanged(object sender, EventArgs e)
        {
            // Switching to a real format makes the picker's Text non-empty, which is what the
            // query builders test before adding a date bound. This handler runs for both
            // ValueChanged and DropDown, so opening the calendar is enough to activate the bound.
            dtpRegStart.Format = DateTimePickerFormat.Custom;
            dtpRegStart.CustomFormat = "yyyy-MM-dd HH:mm";
        }

        /// <summary>
        /// 登记时间范围 结束时间 值变化时用
        /// </summary>
        /// <param name="sender">控件</param>
        /// <param name="e">变化事件</param>
        private void dtpRegEnd_ValueChanged(object sender, EventArgs e)
        {
            // Same for the end picker. Either end can be active on its own, which gives a
            // one-sided range in the query.
            dtpRegEnd.Format = DateTimePickerFormat.Custom;
            dtpRegEnd.CustomFormat = "yyyy-MM-dd HH:mm";
        }

        /// <summary>
        /// 报表打印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnReport_Click(object sender, EventArgs e)
        {
            // Any exception is reported in a message box, whether it comes from joining the keys
            // or from a report method.
            try
            {
                // GetSelectedId returns "assets_others", two comma lists joined by an underscore.
                // With htIds empty it returns "_", which splits into two empty strings, so indexes
                // 0 and 1 both exist before the count check below.
                string selectedIds = GetSelectedId();
                string[] strArr = selectedIds.Split('_');
                string assetId = strArr[0].ToString();
                // For the keys "15_204" and "16_205", strArr is {"15,16", "204,205"}. Each
                // ViewReport* method receives the two lists exactly as they are.
                string applyId = strArr[1].ToString();
                //判断是否选中资产记录
                if (htIds != null && htIds.Count > 0)
                {
                    //判断是否准备好资产和单据id
                    if (!string.IsNullOrEmpty(assetId) && !string.IsNullOrEmpty(applyId))
                    {
                        // "借用" and "借用归还" share one borrow report. Every other kind has its own
                        // method and template. Once the report step returns, ClearSelection
                        // unticks the visible grid and empties htIds, so the next report needs a
                        // fresh selection.
                        if (cmbState.Text == "借用" || cmbState.Text == "借用归还")
                        {
                            ViewReport(strArr[0].ToString(), strArr[1].ToString());
                        }
                        else if (cmbState.Text == "调拨")
                        {
                            ViewReportMove(strArr[0].ToString(), strArr[1].ToString());
                        }
                        else if (cmbState.Text == "维修")
                        {
                            ViewReportRepair(strArr[0].ToString(), strArr[1].ToString());
                        }
                        else if (cmbState.Text == "处置")
                        {
                            ViewReportScrap(strArr[0].ToString(), strArr[1].ToString());
                        }
                        else if (cmbState.Text == "领用")
                        {
                            ViewReportApply(strArr[0].ToString(), strArr[1].ToString());
                        }
                        else if (cmbState.Text == "退库")
                        {
                            ViewReportRevert(strArr[0].ToString(), strArr[1].ToString());
                        }
                        //初始化选择状态
                        ClearSelection(cmbState.Text);
                    }
                }
                else
                {
                    // Shown when nothing is ticked on any page and no select-all is in force,
                    // because htIds is empty.
                    MessageBox.Show("请先勾选资产记录！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception E)
            {
                // The exception's message is shown as is, with the same caption as the other error
                // boxes on this form.
                MessageBox.Show(E.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// 明细报表
        /// </summary>
        /// <param name="assetId">资产ID</param>
        /// <param name="borrowId">借用ID</param>
        public void ViewReport(string assetId, string borrowId)
        {
            // A new Report is created per call and disposed once Show returns. Between those
            // steps, the template is loaded from disk and given the dataset.
            Report report = new Report();
            DataSet ds = null;
            BorrowBLL cmBLL = new BorrowBLL();
            // ds stays null when either list is empty. In that case, RegisterData is called with
            // null.
            if (!string.IsNullOrEmpty(assetId) && !string.IsNullOrEmpty(borrowId))
            {
                // Both arguments are comma lists built by GetSelectedId, for example "15,16" and
                // "204,205". The BLL receives them unchanged.
                ds = cmBLL.GetBorrowDetailReport(assetId, borrowId);
            }
            string temPath = Callemex.Utils.Common.SysRootPath();
            // The template is a .frx file under the report folder of the application root. Each
            // ViewReport* method loads its own file, so each kind's layout lives outside this
            // code.
            string temString = temPath + @"report\borrowDetailReport.frx";
            report.Load(temString);
            // Registering the dataset makes its tables available to the loaded template before it
            // is shown.
            report.RegisterData(ds);
            report.Show();
            report.Dispose();
        }

        /// <summary>
        /// 维修
        /// </summary>
        /// <param name="assetId"></param>
        /// <param name="repairId"></param>
        public void ViewReportRepair(string assetId, string repairId)
        {
            // Same steps as ViewReport, but with RepairBLL and the repair template.
            Report report = new Report();
            DataSet ds = null;
            RepairBLL rBLL = new RepairBLL();
            if (!string.IsNullOrEmpty(assetId) && !string.IsNullOrEmpty(repairId))
            {
                ds = rBLL.GetRepairDetailReport(assetId, repairId);
            }
            string temPath = Callemex.Utils.Common.SysRootPath();
            string temString = temPath + @"report\repairDetailReport.frx";
            report.Load(temString);
            report.RegisterData(ds);
            report.Show();
            report.Dispose();
        }

        /// <summary>
        /// 处置
        /// </summary>
        /// <param name="assetId"></param>
        /// <param name="scrapId"></param>
        public void ViewReportScrap(string assetId, string scrapId)
        {
            // Same steps as ViewReport, but with ScrapBLL and the scrap template.
            Report report = new Report();
            DataSet ds = null;
            ScrapBLL sBLL = new ScrapBLL();
            if (!string.IsNullOrEmpty(assetId) && !string.IsNullOrEmpty(scrapId))
            {
                ds = sBLL.GetScrapDetailReport(assetId, scrapId);
            }
            string temPath = Callemex.Utils.Common.SysRootPath();
            string temString = temPath + @"report\scrapDetailReport.frx";
            report.Load(temString);
            report.RegisterData(ds);
            report.Show();
            report.Dispose();
        }

        /// <summary>
        /// 调拨
        /// </summary>
        /// <param name="assetId"></param>
        /// <param name="moveId"></param>

        public void ViewReportMove(string assetId, string moveId)
        {
            // Same steps as ViewReport, but with MoveBLL and the move template.
            Report report = new Report();
            DataSet ds = null;
            MoveBLL mBLL = new MoveBLL();
            if (!string.IsNullOrEmpty(assetId) && !string.IsNullOrEmpty(moveId))
            {
                ds = mBLL.GetMoveDetailReport(assetId, moveId);
            }
            string temPath = Callemex.Utils.Common.SysRootPath();
            string temString = temPath + @"report\moveDetailReport.frx";
            report.Load(temString);
            report.RegisterData(ds);
            report.Show();
            report.Dispose();
        }

        /// <summary>
        /// 领用
        /// </summary>
        /// <param name="assetId">资产ID</param>
        /// <param name="applyId">领用ID</param>
        public void ViewReportApply(string assetId, string applyId)
        {
            // Same steps as ViewReport, but with ApplyBLL and the apply template.
            Report report = new Report();
            DataSet ds = null;
            ApplyBLL cmBLL = new ApplyBLL();
            if (!string.IsNullOrEmpty(assetId) && !string.IsNullOrEmpty(applyId))
            {
                ds = cmBLL.GetApplyDetailReport(assetId, applyId);
            }
            string temPath = Callemex.Utils.Common.SysRootPath();
            string temString = temPath + @"report\applyDetailReport.frx";
            report.Load(temString);
            report.RegisterData(ds);
            report.Show();
            report.Dispose();
        }
        /// <summary>
        /// 退库
        /// </summary>
        /// <param name="assetId">资产ID</param>
        /// <param name="revertId">退库ID</param>
        public void ViewReportRevert(string assetId, string revertId)
        {
            // The revert dataset comes from ApplyBLL, the same class that serves the apply report.
            // The revert template is a separate file.
            Report report = new Report();
            DataSet ds = null;
            ApplyBLL cmBLL = new ApplyBLL();
            if (!string.IsNullOrEmpty(assetId) && !string.IsNullOrEmpty(revertId))
            {
                ds = cmBLL.GetRevertDetailReport(assetId, revertId);
            }
            string temPath = Callemex.Utils.Common.SysRootPath();
            string temString = temPath + @"report\revertDetailReport.frx";
            report.Load(temString);
            report.RegisterData(ds);
            report.Show();
            report.Dispose();
        }
        #endregion
        #endregion
        #region 公共方法

        #region 借用



        /// <summary>
        /// 数据绑定
        /// </summary>
        private void BindGridViewBorrow()
        {
            // Builds the borrow detail SQL from the current filters and shows its first page in
            // dataGridViewBorrow. Any failure is shown in a message box.
            try
            {
                BorrowBLL cmBLL = new BorrowBLL();


                // Paging is reset to page 1 with 20 rows before BindAccessGrid reads PageCurrent
                // and PageSize. A new query therefore never starts on a page left over from an
                // earlier one.
                pager1.PageCurrent = 1;
                pager1.PageSize = 20;
                pager1.Bind();
                MsQuery msq = GetQueryClauseBorrow();
                // The BLL returns SQL text that is passed on as the table name. PageDataBLL then
                // pages over it, with "*" as the fields, ID as the key and no extra condition.
                string strTableName = cmBLL.GetBorrowDetailSQL(msq);
                string strQueryField = "*";
                string strPk = "ID";
                string strQueryCondition = "";
                // The literal "借用" selects the target grid in BindAccessGrid, so it has to match
                // the text tested there exactly.
                BindAccessGrid(strTableName, strQueryField, strPk, strQueryCondition, "借用");
                msq = null;

            }
            catch (Exception ex)
            {
                //异常处理
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        #endregion
        #region 借用归还



        /// <summary>
        /// 数据绑定
        /// </summary>
        private void BindGridViewBorrowRet()
        {
            // Uses the same borrow filter builder as BindGridViewBorrow, but asks the BLL for the
            // return SQL and targets the return grid.
            try
            {
                BorrowBLL cmBLL = new BorrowBLL();


                pager1.PageCurrent = 1;
                pager1.PageSize = 20;
                pager1.Bind();
                MsQuery msq = GetQueryClauseBorrow();
                string strTableName = cmBLL.GetBorrowRetDetailSQL(msq);
                string strQueryField = "*";
                string strPk = "ID";
                string strQueryCondition = "";
                // The literal "借用归还" sends the page to dataGridViewBorrowRet and restores its
                // ticks.
                BindAccessGrid(strTableName, strQueryField, strPk, strQueryCondition, "借用归还");
                msq = null;
            }
            catch (Exception ex)
            {
                //异常处理
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        #endregion


        #region 调拨



        /// <summary>
        /// 数据绑定
        /// </summary>
        private void BindGridViewMove()
        {
            // Builds the move SQL from the move filter tokens and binds page 1 of 20 rows to
            // dataGridViewMove.
            try
            {
                MoveBLL cmBLL = new MoveBLL();


                pager1.PageCurrent = 1;
                pager1.PageSize = 20;
                pager1.Bind();
                MsQuery msq = GetQueryClauseMove();
                string strTableName = cmBLL.GetMoveDetailSQL(msq);
                string strQueryField = "*";
                string strPk = "ID";
                string strQueryCondition = "";
                BindAccessGrid(strTableName, strQueryField, strPk, strQueryCondition, "调拨");
                msq = null;
            }
            catch (Exception ex)
            {
                //异常处理
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        #endregion

        #region 处置



        /// <summary>
        /// 数据绑定
        /// </summary>
        private void BindGridViewScrap()
        {
            // Builds the scrap SQL and binds page 1 of 20 rows to dataGridViewScrap.
            try
            {
                ScrapBLL cmBLL = new ScrapBLL();


                pager1.PageCurrent = 1;
                pager1.PageSize = 20;
                pager1.Bind();
                MsQuery msq = GetQueryClauseScrap();
                string strTableName = cmBLL.GetScrapDetailSQL(msq);
                string strQueryField = "*";
                string strPk = "ID";
                string strQueryCondition = "";
                BindAccessGrid(strTableName, strQueryField, strPk, strQueryCondition, "处置");

            }
            catch (Exception ex)
            {
                //异常处理
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        #endregion

        #region 维修



        /// <summary>
        /// 数据绑定
        /// </summary>
        private void BindGridViewRepair()
        {
            // Builds the repair SQL and binds page 1 of 20 rows to dataGridViewRepair.
            try
            {
                RepairBLL cmBLL = new RepairBLL();


                pager1.PageCurrent = 1;
                pager1.PageSize = 20;
                pager1.Bind();
                MsQuery msq = GetQueryClauseRepair();
                string strTableName = cmBLL.GetRepairDetailSQL(msq);
                string strQueryField = "*";
                string strPk = "ID";
                string strQueryCondition = "";
                BindAccessGrid(strTableName, strQueryField, strPk, strQueryCondition, "维修");

            }
            catch (Exception ex)
            {
                //异常处理
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        #endregion

        #region 领用



        /// <summary>
        /// Gv1数据绑定
        /// </summary>
        private void BindGridViewApply()
        {
            // Builds the apply SQL and binds page 1 of 20 rows to dataGridViewApply. This is the
            // kind shown when the form opens.
            try
            {
                ApplyBLL cmBLL = new ApplyBLL();


                pager1.PageCurrent = 1;
                pager1.PageSize = 20;
                pager1.Bind();
                MsQuery msq = GetQueryClauseApply();
                string strTableName = cmBLL.GetApplyDetailSQL(msq);
                string strQueryField = "*";
                string strPk = "ID";
                string strQueryCondition = "";
                BindAccessGrid(strTableName, strQueryField, strPk, strQueryCondition, "领用");
                msq = null;

            }
            catch (Exception ex)
            {
                //异常处理
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        #endregion

        #region 退库



        /// <summary>
        /// Gv1数据绑定
        /// </summary>
        private void BindGridViewRevert()
        {
            // Builds the revert SQL through ApplyBLL and binds it to dataGridViewRevert.
            try
            {
                ApplyBLL cmBLL = new ApplyBLL();


                pager1.PageCurrent = 1;
                // The revert grid pages 10 rows at a time, while every other kind pages 20.
                pager1.PageSize = 10;
                pager1.Bind();
                MsQuery msq = GetQueryClauseRevert();
                string strTableName = cmBLL.GetRevertDetailSQL(msq);
                string strQueryField = "*";
                string strPk = "ID";
                string strQueryCondition = "";
                BindAccessGrid(strTableName, strQueryField, strPk, strQueryCondition, "退库");
                msq = null;

            }
            catch (Exception ex)
            {
                //异常处理
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        #endregion

        #region 清空

        /// <summary>
        /// 清空查询条件
        /// </summary>
        private void doClearQuery()
        {
            // Restores the blank picker format so Text trims to empty and both date bounds drop
            // out of the next query. The pickers' underlying values are not changed.
            dtpRegStart.Format = DateTimePickerFormat.Custom;
            dtpRegStart.CustomFormat = "  ";
            dtpRegEnd.Format = DateTimePickerFormat.Custom;
            dtpRegEnd.CustomFormat = "  ";
            // Visible names and hidden ids are cleared together. The grid is not rebound, so the
            // cleared filter takes effect at the next query, page change or kind change. htIds is
            // also left untouched.
            txtDeptName.Text = string.Empty;
            txtUserName.Text = string.Empty;
            hid_txtDeptId.Text = string.Empty;
            hid_txtUserId.Text = string.Empty;
            txtAssetType.Text = string.Empty;
            hid_txtAstType.Text = string.Empty;
        }
        #endregion

        #region 报表

        /// <summary>
        /// 保存checkbox选中状态
        /// </summary>
        Hashtable htIds = new Hashtable();

        /// <summary>
        /// Joins every htIds value into one "assetIds_otherIds" string. Both lists are built in the
        /// same pass, so the n-th asset id and the n-th document id come from the same key, even
        /// though Hashtable enumeration order is not defined. For example, "15_204" and "16_205"
        /// give "15,16_204,205" or "16,15_205,204".
        /// </summary>
        private string GetSelectedId()
        {
            string idAll = string.Empty;
            string assetId = string.Empty;
            string otherId = string.Empty;

            foreach (DictionaryEntry de in htIds)
            {
                // Splitting on '_' relies on neither id containing an underscore. A key without
                // one would have no index 1.
                string[] tempIds = de.Value.ToString().Split('_');
                // The first id is added bare and later ones with a leading comma, so the list
                // never starts or ends with a separator.
                assetId += string.IsNullOrEmpty(assetId) ? tempIds[0] : "," + tempIds[0];
                otherId += string.IsNullOrEmpty(otherId) ? tempIds[1] : "," + tempIds[1];
            }

            // With htIds empty, both lists stay empty and the result is just "_".
            idAll = assetId + "_" + otherId;
            return idAll;
        }

        /// <summary>
        /// Unticks the visible rows of the given kind, then turns off both select-all boxes and
        /// empties htIds. It is called after a report so that the next report starts from nothing.
        /// </summary>
        private void ClearSelection(string type)
        {

            // Only cells whose edited value reads "True" are written. Writing "0", the column's
            // FalseValue, shows the cell unticked.
            if (type == "借用")
            {
                int iRow = dataGridViewBorrow.Rows.Count;
                DataGridViewCheckBoxCell cbChecked = null;
                for (int i = 0; i < iRow; i++)
                {


                    cbChecked = (DataGridViewCheckBoxCell)dataGridViewBorrow.Rows[i].Cells["isSelectedB"];

                    string isSelected = dataGridViewBorrow.Rows[i].Cells["isSelectedB"].EditedFormattedValue.ToString();
                    if (isSelected.Equals("True"))
                    {
                        //赋值会触发 gridview编辑状态改变事件
                        cbChecked.Value = "0";

                    }

                }
            }
            // The return grid's check column is named isSelected, without a suffix.
            if (type == "借用归还")
            {
                int iRow = dataGridViewBorrowRet.Rows.Count;
                DataGridViewCheckBoxCell cbChecked = null;
                for (int i = 0; i < iRow; i++)
                {


                    cbChecked = (DataGridViewCheckBoxCell)dataGridViewBorrowRet.Rows[i].Cells["isSelected"];

                    string isSelected = dataGridViewBorrowRet.Rows[i].Cells["isSelected"].EditedFormattedValue.ToString();
                    if (isSelected.Equals("True"))
                    {
                        //赋值会触发 gridview编辑状态改变事件
                        cbChecked.Value = "0";

                    }

                }
            }
            else if (type == "调拨")
            {
                int iRow = dataGridViewMove.Rows.Count;
                DataGridViewCheckBoxCell cbChecked = null;
                for (int i = 0; i < iRow; i++)
                {


                    cbChecked = (DataGridViewCheckBoxCell)dataGridViewMove.Rows[i].Cells["isSelectedMove"];

                    string isSelected = dataGridViewMove.Rows[i].Cells["isSelectedMove"].EditedFormattedValue.ToString();
                    if (isSelected.Equals("True"))
                    {
                        //赋值会触发 gridview编辑状态改变事件
                        cbChecked.Value = "0";

                    }

                }
            }
            else if (type == "维修")
            {
                int iRow = dataGridViewRepair.Rows.Count;
                DataGridViewCheckBoxCell cbChecked = null;
                for (int i = 0; i < iRow; i++)
                {


                    cbChecked = (DataGridViewCheckBoxCell)dataGridViewRepair.Rows[i].Cells["isSelectedRepair"];

                    string isSelected = dataGridViewRepair.Rows[i].Cells["isSelectedRepair"].EditedFormattedValue.ToString();
                    if (isSelected.Equals("True"))
                    {
                        //赋值会触发 gridview编辑状态改变事件
                        cbChecked.Value = "0";

                    }

                }
            }
            else if (type == "处置")
            {
                int iRow = dataGridViewScrap.Rows.Count;
                DataGridViewCheckBoxCell cbChecked = null;
                for (int i = 0; i < iRow; i++)
                {


                    cbChecked = (DataGridViewCheckBoxCell)dataGridViewScrap.Rows[i].Cells["isSelectedScrap"];

                    string isSelected = dataGridViewScrap.Rows[i].Cells["isSelectedScrap"].EditedFormattedValue.ToString();
                    if (isSelected.Equals("True"))
                    {
                        //赋值会触发 gridview编辑状态改变事件
                        cbChecked.Value = "0";

                    }

                }
            }
            else if (type == "领用")
            {
                int iRow = dataGridViewApply.Rows.Count;
                DataGridViewCheckBoxCell cbChecked = null;
                for (int i = 0; i < iRow; i++)
                {


                    cbChecked = (DataGridViewCheckBoxCell)dataGridViewApply.Rows[i].Cells["isSelectedApply"];

                    string isSelected = dataGridViewApply.Rows[i].Cells["isSelectedApply"].EditedFormattedValue.ToString();
                    if (isSelected.Equals("True"))
                    {
                        //赋值会触发 gridview编辑状态改变事件
                        cbChecked.Value = "0";

                    }

                }
            }
            else if (type == "退库")
            {
                int iRow = dataGridViewRevert.Rows.Count;
                DataGridViewCheckBoxCell cbChecked = null;
                for (int i = 0; i < iRow; i++)
                {
                    cbChecked = (DataGridViewCheckBoxCell)dataGridViewRevert.Rows[i].Cells["isSelectedRevert"];

                    string isSelected = dataGridViewRevert.Rows[i].Cells["isSelectedRevert"].EditedFormattedValue.ToString();
                    if (isSelected.Equals("True"))
                    {
                        //赋值会触发 gridview编辑状态改变事件
                        cbChecked.Value = "0";

                    }

                }
            }
            // Turning off chkAll while it is checked raises chkAll_CheckedChanged, which clears
            // htIds, unticks the visible grid and turns off chkAllPage. Turning off chkAllPage
            // raises its own handler, which walks the visible grid and removes that page's keys.
            // The Clear below empties whatever is left either way.
            chkAll.Checked = false;
            chkAllPage.Checked = false;

            //清空已选中资产列表
            htIds.Clear();
        }
        #endregion



        /// <summary>
        /// 刷新事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 清空
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClear_Click(object sender, EventArgs e)
        {
            // Only the filter boxes are reset. Ticked rows and the keys in htIds stay, as does the
            // rows currently shown.
            doClearQuery();
        }

        /// <summary>
        /// gv所有选项改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkAllPage_CheckedChanged(object sender, EventArgs e)
        {
            // Ticks or unticks every row on the current page of the visible kind's grid and keeps
            // htIds in step. Keys that belong to other pages are left as they are.
            bool isChecked = chkAllPage.Checked;
            DataGridViewCheckBoxCell checkCell = null;
            string assetId = string.Empty;
            string borrowId = string.Empty;
            string moveOrScrapId = string.Empty;
            string applyId = string.Empty;
            string repairId = string.Empty;
            string revertId = string.Empty;
            if (cmbState.Text == "借用")
            {
                // Rows.Count covers only the rows now bound, which is one page from the pager.
                int iRow = dataGridViewBorrow.Rows.Count;
                for (int i = 0; i < iRow; i++)
                {
                    checkCell = (DataGridViewCheckBoxCell)dataGridViewBorrow.Rows[i].Cells["isSelectedB"];
                    //资产id
                    assetId = dataGridViewBorrow.Rows[i].Cells["idB"].Value.ToString();
                    // The key is built from the same hidden columns as the click handler, so the
                    // two stay interchangeable.
                    borrowId = dataGridViewBorrow.Rows[i].Cells["borrowIdB"].Value.ToString();

                    //资产ID_借用id
                    string assetIdandid = assetId + "_" + borrowId;
                    if (isChecked)
                    {
                        // "1" is the column's TrueValue, so writing it shows the cell ticked.
                        checkCell.Value = "1";
                        // The Contains guard keeps Hashtable.Add from throwing when the row was
                        // already ticked by hand or by select-all.
                        if (!htIds.Contains(assetIdandid))
                        {
                            htIds.Add(assetIdandid, assetIdandid);//将选中的内容添加到自定义的ArrayList列表内
                        }
                    }
                    else
                    {
                        checkCell.Value = "0";
                        if (htIds.Contains(assetIdandid))
                        {
                            htIds.Remove(assetIdandid);//将存在于链表内的未选中项移除
                        }
                    }
                }
            }
            // The return grid uses id and borrowId for its key and isSelected as its check column.
            if (cmbState.Text == "借用归还")
            {
                int iRow = dataGridViewBorrowRet.Rows.Count;
                for (int i = 0; i < iRow; i++)
                {
                    checkCell = (DataGridViewCheckBoxCell)dataGridViewBorrowRet.Rows[i].Cells["isSelected"];
                    //资产id
                    assetId = dataGridViewBorrowRet.Rows[i].Cells["id"].Value.ToString();
                    borrowId = dataGridViewBorrowRet.Rows[i].Cells["borrowId"].Value.ToString();

                    //资产ID_借用id
                    string assetIdandid = assetId + "_" + borrowId;
                    if (isChecked)
                    {
                        checkCell.Value = "1";
                        if (!htIds.Contains(assetIdandid))
                        {
                            htIds.Add(assetIdandid, assetIdandid);//将选中的内容添加到自定义的ArrayList列表内
                        }
                    }
                    else
                    {
                        checkCell.Value = "0";
                        if (htIds.Contains(assetIdandid))
                        {
                            htIds.Remove(assetIdandid);//将存在于链表内的未选中项移除
                        }
                    }
                }
            }
            else if (cmbState.Text == "调拨")
            {
                int iRow = dataGridViewMove.Rows.Count;
                for (int i = 0; i < iRow; i++)
                {
                    checkCell = (DataGridViewCheckBoxCell)dataGridViewMove.Rows[i].Cells["isSelectedMove"];
                    //资产id
                    assetId = dataGridViewMove.Rows[i].Cells["idMove"].Value.ToString();
                    // moveOrScrapId is shared by the move and scrap branches. Only one of them
                    // runs per call.
                    moveOrScrapId = dataGridViewMove.Rows[i].Cells["moveId"].Value.ToString();
                    //资产ID_调拨id
                    string assetIdandid = assetId + "_" + moveOrScrapId;
                    if (isChecked)
                    {
                        checkCell.Value = "1";
                        if (!htIds.Contains(assetIdandid))
                        {
                            htIds.Add(assetIdandid, assetIdandid);//将选中的内容添加到自定义的ArrayList列表内
                        }
                    }
                    else
                    {
                        checkCell.Value = "0";
                        if (htIds.Contains(assetIdandid))
                        {
                            htIds.Remove(assetIdandid);//将存在于链表内的未选中项移除
                        }
                    }
                }
            }
            else if (cmbState.Text == "维修")
            {
                int iRow = dataGridViewRepair.Rows.Count;
                for (int i = 0; i < iRow; i++)
                {
                    checkCell = (DataGridViewCheckBoxCell)dataGridViewRepair.Rows[i].Cells["isSelectedRepair"];
                    //资产id
                    assetId = dataGridViewRepair.Rows[i].Cells["idRepair"].Value.ToString();
                    // The repair key uses idRepair and repairId, matching
                    // dataGridViewRepair_CellContentClick.
                    repairId = dataGridViewRepair.Rows[i].Cells["repairId"].Value.ToString();
                    //资产ID_维修id
                    string assetIdandid = assetId + "_" + repairId;
                    if (isChecked)
                    {
                        checkCell.Value = "1";
                        if (!htIds.Contains(assetIdandid))
                        {
                            htIds.Add(assetIdandid, assetIdandid);//将选中的内容添加到自定义的ArrayList列表内
                        }
                    }
                    else
                    {
                        checkCell.Value = "0";
                        if (htIds.Contains(assetIdandid))
                        {
                            htIds.Remove(assetIdandid);//将存在于链表内的未选中项移除
                        }
                    }
                }
            }
            else if (cmbState.Text == "处置")
            {
                int iRow = dataGridViewScrap.Rows.Count;
                for (int i = 0; i < iRow; i++)
                {
                    checkCell = (DataGridViewCheckBoxCell)dataGridViewScrap.Rows[i].Cells["isSelectedScrap"];
                    //资产id
                    assetId = dataGridViewScrap.Rows[i].Cells["idScrap"].Value.ToString();
                    // The scrap key uses idScrap and scrapId, matching
                    // dataGridViewScrap_CellContentClick.
                    moveOrScrapId = dataGridViewScrap.Rows[i].Cells["scrapId"].Value.ToString();
                    //资产ID_处置id
                    string assetIdandid = assetId + "_" + moveOrScrapId;
                    if (isChecked)
                    {
                        checkCell.Value = "1";
                        if (!htIds.Contains(assetIdandid))
                        {
                            htIds.Add(assetIdandid, assetIdandid);//将选中的内容添加到自定义的ArrayList列表内
                        }
                    }
                    else
                    {
                        checkCell.Value = "0";
                        if (htIds.Contains(assetIdandid))
                        {
                            htIds.Remove(assetIdandid);//将存在于链表内的未选中项移除
                        }
                    }
                }
            }
            else if (cmbState.Text == "领用")
            {
                int iRow = dataGridViewApply.Rows.Count;
                for (int i = 0; i < iRow; i++)
                {
                    checkCell = (DataGridViewCheckBoxCell)dataGridViewApply.Rows[i].Cells["isSelectedApply"];
                    //资产id
                    assetId = dataGridViewApply.Rows[i].Cells["idApply"].Value.ToString();
                    // The apply key uses idApply and applyId, matching
                    // dataGridViewApply_CellContentClick.
                    applyId = dataGridViewApply.Rows[i].Cells["applyId"].Value.ToString();
                    //资产ID_领用id
                    string assetIdandid = assetId + "_" + applyId;
                    if (isChecked)
                    {
                        checkCell.Value = "1";
                        if (!htIds.Contains(assetIdandid))
                        {
                            htIds.Add(assetIdandid, assetIdandid);//将选中的内容添加到自定义的ArrayList列表内
                        }
                    }
                    else
                    {
                        checkCell.Value = "0";
                        if (htIds.Contains(assetIdandid))
                        {
                            htIds.Remove(assetIdandid);//将存在于链表内的未选中项移除
                        }
                    }
                }
            }
            else if (cmbState.Text == "退库")
            {
                int iRow = dataGridViewRevert.Rows.Count;
                for (int i = 0; i < iRow; i++)
                {
                    checkCell = (DataGridViewCheckBoxCell)dataGridViewRevert.Rows[i].Cells["isSelectedRevert"];
                    //资产id
                    assetId = dataGridViewRevert.Rows[i].Cells["idRevert"].Value.ToString();
                    // The revert key pairs the idRevert cell with revertId.
                    revertId = dataGridViewRevert.Rows[i].Cells["revertId"].Value.ToString();
                    //资产ID_退库id
                    string assetIdandid = assetId + "_" + revertId;
                    if (isChecked)
                    {
                        checkCell.Value = "1";
                        if (!htIds.Contains(assetIdandid))
                        {
                            htIds.Add(assetIdandid, assetIdandid);//将选中的内容添加到自定义的ArrayList列表内
                        }
                    }
                    else
                    {
                        checkCell.Value = "0";
                        if (htIds.Contains(assetIdandid))
                        {
                            htIds.Remove(assetIdandid);//将存在于链表内的未选中项移除
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 所有全选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkAll_CheckedChanged(object sender, EventArgs e)
        {
            // Works as select-all across every page. When checked, the full result set for the
            // current filters is fetched and every key is added to htIds. When cleared, htIds is
            // emptied outright. Either way, the rows on the visible page are then ticked or
            // unticked to match.
            try
            {
                bool isChecked = chkAll.Checked;
                // "借用" and "借用归还" share the same borrow detail query and the same key format.
                if (cmbState.Text == "借用" || cmbState.Text == "借用归还")
                {
                    if (isChecked)
                    {
                        BorrowBLL cBLL = new BorrowBLL();

                        MsQuery msq = GetQueryClauseBorrow();
                        // GetBorrowDetail is given the same clause that built the grid's SQL but
                        // is not paged, so every matching row contributes a key. Only Tables[0] is
                        // read.
                        DataTable dt = cBLL.GetBorrowDetail(msq).Tables[0];

                        // An empty result adds no keys, but the visible rows are still ticked in
                        // the loop below.
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            string assetId = string.Empty;
                            string borrowId = string.Empty;
                            string idAll = string.Empty;
                            foreach (DataRow dr in dt.Rows)
                            {
                                // The key is built from the ASSETID and borrowId columns in the
                                // same "asset_document" form as the grid handlers. A later page
                                // load can therefore re-tick rows that were never shown when
                                // select-all was clicked.
                                assetId = dr["ASSETID"].ToString();
                                borrowId = dr["borrowId"].ToString();
                                idAll = assetId + "_" + borrowId;
                                if (!htIds.Contains(idAll))
                                {
                                    htIds.Add(idAll, idAll);//将选中的内容添加到自定义的ArrayList列表内
                                }

                            }
                        }

                    }
                    else
                    {
                        // Clearing removes the keys of every page, including rows ticked by hand.
                        // chkAllPage is turned off too, which raises its handler for the visible
                        // page.
                        htIds.Clear();
                        chkAllPage.Checked = false;
                    }


                    //借用显示借用表格，借用归还显示归还表格
                    bool isBorrow = cmbState.Text == "借用";
                    // Only one of the two borrow grids is visible, chosen by the combo text, and
                    // only that grid's cells are changed.
                    DataGridView dgvShown = isBorrow ? dataGridViewBorrow : dataGridViewBorrowRet;
                    string checkColumn = isBorrow ? "isSelectedB" : "isSelected";
                    int iRow = dgvShown.Rows.Count;
                    DataGridViewCheckBoxCell checkCell = null;
                    for (int i = 0; i < iRow; i++)
                    {
                        checkCell = (DataGridViewCheckBoxCell)dgvShown.Rows[i].Cells[checkColumn];
                        if (isChecked)
                        {
                            // "1" is the TrueValue of both borrow check columns.
                            checkCell.Value = "1";

                        }
                        else
                        {
                            checkCell.Value = "0";
                        }
                    }
                }
                else if (cmbState.Text == "调拨")
                {
                    // Same flow for moves: GetFlitDetail returns the full result, and the key is
                    // built from its ASSETID and moveId columns.
                    if (isChecked)
                    {
                        MoveBLL cBLL = new MoveBLL();

                        MsQuery msq = GetQueryClauseMove();
                        DataTable dt = cBLL.GetFlitDetail(msq).Tables[0];

                        if (dt != null && dt.Rows.Count > 0)
                        {
                            string assetId = string.Empty;
                            string moveId = string.Empty;
                            string idAll = string.Empty;
                            foreach (DataRow dr in dt.Rows)
                            {
                                assetId = dr["ASSETID"].ToString();
                                moveId = dr["moveId"].ToString();
                                idAll = assetId + "_" + moveId;
                                if (!htIds.Contains(idAll))
                                {
                                    htIds.Add(idAll, idAll);//将选中的内容添加到自定义的ArrayList列表内
                                }

                            }
                        }

                    }
                    else
                    {
                        htIds.Clear();
                        chkAllPage.Checked = false;
                    }


                    // Only the loaded page of the move grid is ticked here. Other pages are ticked
                    // through htIds when they load.
                    int iRow = dataGridViewMove.Rows.Count;
                    DataGridViewCheckBoxCell checkCell = null;
                    for (int i = 0; i < iRow; i++)
                    {
                        checkCell = (DataGridViewCheckBoxCell)dataGridViewMove.Rows[i].Cells["isSelectedMove"];
                        if (isChecked)
                        {
                            checkCell.Value = "1";

                        }
                        else
                        {
                            checkCell.Value = "0";
                        }
                    }
                }
                else if (cmbState.Text == "维修")
                {
                    // Same flow for repairs: GetRepairDetail returns the full result, and the key
                    // uses ASSETID and repairId.
                    if (isChecked)
                    {
                        RepairBLL cBLL = new RepairBLL();

                        MsQuery msq = GetQueryClauseRepair();
                        DataTable dt = cBLL.GetRepairDetail(msq).Tables[0];

                        if (dt != null && dt.Rows.Count > 0)
                        {
                            string assetId = string.Empty;
                            string repairId = string.Empty;
                            string idAll = string.Empty;
                            foreach (DataRow dr in dt.Rows)
                            {
                                assetId = dr["ASSETID"].ToString();
                                repairId = dr["repairId"].ToString();
                                idAll = assetId + "_" + repairId;
                                if (!htIds.Contains(idAll))
                                {
                                    htIds.Add(idAll, idAll);//将选中的内容添加到自定义的ArrayList列表内
                                }

                            }
                        }

                    }
                    else
                    {
                        htIds.Clear();
                        chkAllPage.Checked = false;
                    }


                    int iRow = dataGridViewRepair.Rows.Count;
                    DataGridViewCheckBoxCell checkCell = null;
                    for (int i = 0; i < iRow; i++)
                    {
                        checkCell = (DataGridViewCheckBoxCell)dataGridViewRepair.Rows[i].Cells["isSelectedRepair"];
                        if (isChecked)
                        {
                            checkCell.Value = "1";

                        }
                        else
                        {
                            checkCell.Value = "0";
                        }
                    }
                }
                else if (cmbState.Text == "处置")
                {
                    // Same flow for scraps: GetRetireDetail returns the full result, and the key
                    // uses ASSETID and SCRAPID.
                    if (isChecked)
                    {
                        ScrapBLL cBLL = new ScrapBLL();

                        MsQuery msq = GetQueryClauseScrap();
                        DataTable dt = cBLL.GetRetireDetail(msq).Tables[0];

                        if (dt != null && dt.Rows.Count > 0)
                        {
                            string assetId = string.Empty;
                            string scrapId = string.Empty;
                            string idAll = string.Empty;
                            foreach (DataRow dr in dt.Rows)
                            {
                                assetId = dr["ASSETID"].ToString();
                                scrapId = dr["SCRAPID"].ToString();
                                idAll = assetId + "_" + scrapId;
                                if (!htIds.Contains(idAll))
                                {
                                    htIds.Add(idAll, idAll);//将选中的内容添加到自定义的ArrayList列表内
                                }

                            }
                        }

                    }
                    else
                    {
                        htIds.Clear();
                        chkAllPage.Checked = false;
                    }


                    int iRow = dataGridViewScrap.Rows.Count;
                    DataGridViewCheckBoxCell checkCell = null;
                    for (int i = 0; i < iRow; i++)
                    {
                        checkCell = (DataGridViewCheckBoxCell)dataGridViewScrap.Rows[i].Cells["isSelectedScrap"];
                        if (isChecked)
                        {
                            checkCell.Value = "1";

                        }
                        else
                        {
                            checkCell.Value = "0";
                        }
                    }
                }
                else if (cmbState.Text == "领用")
                {
                    // Same flow for applies: GetApplyDetail returns the full result, and the key
                    // uses ASSETID and applyId.
                    if (isChecked)
                    {
                        ApplyBLL cBLL = new ApplyBLL();

                        MsQuery msq = GetQueryClauseApply();
                        DataTable dt = cBLL.GetApplyDetail(msq).Tables[0];

                        if (dt != null && dt.Rows.Count > 0)
                        {
                            string assetId = string.Empty;
                            string applyId = string.Empty;
                            string idAll = string.Empty;
                            foreach (DataRow dr in dt.Rows)
                            {
                                assetId = dr["ASSETID"].ToString();
                                applyId = dr["applyId"].ToString();
                                idAll = assetId + "_" + applyId;
                                if (!htIds.Contains(idAll))
                                {
                                    htIds.Add(idAll, idAll);//将选中的内容添加到自定义的ArrayList列表内
                                }

                            }
                        }

                    }
                    else
                    {
                        htIds.Clear();
                        chkAllPage.Checked = false;
                    }


                    int iRow = dataGridViewApply.Rows.Count;
                    DataGridViewCheckBoxCell checkCell = null;
                    for (int i = 0; i < iRow; i++)
                    {
                        checkCell = (DataGridViewCheckBoxCell)dataGridViewApply.Rows[i].Cells["isSelectedApply"];
                        if (isChecked)
                        {
                            checkCell.Value = "1";

                        }
                        else
                        {
                            checkCell.Value = "0";
                        }
                    }
                }
                else if (cmbState.Text == "退库")
                {
                    // Same flow for reverts: ApplyBLL.GetRevertDetail returns the full result, and
                    // the key uses ASSETID and revertId.
                    if (isChecked)
                    {
                        ApplyBLL cBLL = new ApplyBLL();

                        MsQuery msq = GetQueryClauseRevert();
                        DataTable dt = cBLL.GetRevertDetail(msq).Tables[0];

                        if (dt != null && dt.Rows.Count > 0)
                        {
                            string assetId = string.Empty;
                            string revertId = string.Empty;
                            string idAll = string.Empty;
                            foreach (DataRow dr in dt.Rows)
                            {
                                assetId = dr["ASSETID"].ToString();
                                revertId = dr["revertId"].ToString();
                                idAll = assetId + "_" + revertId;
                                if (!htIds.Contains(idAll))
                                {
                                    htIds.Add(idAll, idAll);//将选中的内容添加到自定义的ArrayList列表内
                                }

                            }
                        }

                    }
                    else
                    {
                        htIds.Clear();
                        chkAllPage.Checked = false;
                    }


                    int iRow = dataGridViewRevert.Rows.Count;
                    DataGridViewCheckBoxCell checkCell = null;
                    for (int i = 0; i < iRow; i++)
                    {
                        checkCell = (DataGridViewCheckBoxCell)dataGridViewRevert.Rows[i].Cells["isSelectedRevert"];
                        if (isChecked)
                        {
                            checkCell.Value = "1";

                        }
                        else
                        {
                            checkCell.Value = "0";
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // A failed fetch or a bad cell cast ends here. Any keys added before the failure
                // stay in htIds.
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        /// <summary>
        /// 绑定数据表
        /// </summary>
        /// <param name="strTableName">表名</param>
        /// <param name="strQueryField">查询字段</param>
        /// <param name="strPk">主键</param>
        /// <param name="strQueryCondition">查询条件</param>
        protected int BindAccessGrid(string strTableName, string strQueryField, string strPk, string strQueryCondition, string type)
        {
            // Shared pager and grid binder. It pages over strTableName with PageDataBLL, puts the
            // page's rows into pager1's BindingSource, attaches that source to the grid named by
            // type and restores ticks from htIds. It returns the total row count.
            PageParams pageParams = new PageParams();
            // PageSize and PageIndex come from pager1 as they stand. The Bind* methods set page 1
            // before calling; the paging event leaves the pager's chosen page in place.
            pageParams.PageSize = pager1.PageSize;
            pageParams.PageIndex = pager1.PageCurrent;
            pageParams.TableName = strTableName;
            pageParams.QueryFieldName = strQueryField;
            pageParams.QueryCondition = strQueryCondition;
            pageParams.PrimaryKey = strPk;
            PageDataBLL pds = new PageDataBLL();
            //得到返回的DataSet
            DataSet pset = pds.QueryDataTable(pageParams);
            //得到返回的DataTable
            DataTable dt = pset.Tables[0];
            //回到第一行再换数据源，已绑定的表格都随之回到第一行（Mono会停在新数据之外的行）
            pager1.bindingSource.Position = 0;
            //绑定BindingSource控件到DataTable
            pager1.bindingSource.DataSource = dt;
            //将BindingSource控件的数据集绑定到BindingNavigator控件
            pager1.bindingNavigator.BindingSource = pager1.bindingSource;
            // type has to be one of the seven combo literals. Any other value binds no grid,
            // although the BindingSource has already been given the new rows.
            if (type == "借用")
            {
                dataGridViewBorrow.DataSource = pager1.bindingSource;
                // Ticks are restored right after binding. A fresh bind creates new rows whose
                // check cells start unticked, and only htIds remembers the earlier choice.
                SetCheckBoxSelectedBorrow();
            }
            if (type == "借用归还")
            {
                dataGridViewBorrowRet.DataSource = pager1.bindingSource;
                SetCheckBoxSelectedBorrowRet();
            }
            else if (type == "调拨")
            {
                dataGridViewMove.DataSource = pager1.bindingSource;
                SetCheckBoxSelectedMove();
            }
            else if (type == "维修")
            {
                dataGridViewRepair.DataSource = pager1.bindingSource;
                SetCheckBoxSelectedRepair();
            }
            else if (type == "处置")
            {
                dataGridViewScrap.DataSource = pager1.bindingSource;
                SetCheckBoxSelectedScrap();
            }
            else if (type == "领用")
            {
                dataGridViewApply.DataSource = pager1.bindingSource;
                SetCheckBoxSelectedApply();
            }
            else if (type == "退库")
            {
                dataGridViewRevert.DataSource = pager1.bindingSource;
                SetCheckBoxSelectedRevert();
            }
            btnRefresh.PerformClick();
            // A second query counts all rows for the same parameters. pager1_EventPaging returns
            // this count to the pager; the Bind* callers ignore it.
            return pds.GetTotalCount(pageParams);

        }

        /// <summary>
        /// 设置CheckBox选中状态
        /// </summary>
        private void SetCheckBoxSelectedBorrow()
        {
            // With no stored keys, nothing can match, so the walk over the rows is skipped.
            if (htIds != null && htIds.Count > 0)
            {

                int iRow = dataGridViewBorrow.Rows.Count;
                DataGridViewCheckBoxCell cbChecked = null;
                string assetId = string.Empty;
                string borrowId = string.Empty;
                string assetIdandid = string.Empty;
                for (int i = 0; i < iRow; i++)
                {
                    //资产id
                    assetId = dataGridViewBorrow.Rows[i].Cells["idB"].Value.ToString();
                    // Each bound row's key is rebuilt from the same hidden columns as the click
                    // handler and looked up in htIds. Matching rows get "1"; the others keep the
                    // unticked state from binding.
                    borrowId = dataGridViewBorrow.Rows[i].Cells["borrowIdB"].Value.ToString();
                    //资产ID_借用id
                    assetIdandid = assetId + "_" + borrowId;
                    if (htIds.Contains(assetIdandid))
                    {
                        cbChecked = (DataGridViewCheckBoxCell)dataGridViewBorrow.Rows[i].Cells["isSelectedB"];

                        cbChecked.Value = "1";

                    }

                }

            }
        }

        /// <summary>
        /// 设置CheckBox选中状态
        /// </summary>
        private void SetCheckBoxSelectedBorrowRet()
        {
            // Same restore for the return grid, keyed by id and borrowId and ticking isSelected.
            if (htIds != null && htIds.Count > 0)
            {

                int iRow = dataGridViewBorrowRet.Rows.Count;
                DataGridViewCheckBoxCell cbChecked = null;
                string assetId = string.Empty;
                string borrowId = string.Empty;
                string assetIdandid = string.Empty;
                for (int i = 0; i < iRow; i++)
                {
                    //资产id
                    assetId = dataGridViewBorrowRet.Rows[i].Cells["id"].Value.ToString();
                    borrowId = dataGridViewBorrowRet.Rows[i].Cells["borrowId"].Value.ToString();
                    //资产ID_借用id
                    assetIdandid = assetId + "_" + borrowId;
                    if (htIds.Contains(assetIdandid))
                    {
                        cbChecked = (DataGridViewCheckBoxCell)dataGridViewBorrowRet.Rows[i].Cells["isSelected"];

                        cbChecked.Value = "1";

                    }

                }

            }
        }

        /// <summary>
        /// 设置CheckBox选中状态
        /// </summary>
        private void SetCheckBoxSelectedMove()
        {
            // Same restore for the move grid, keyed by idMove and moveId.
            if (htIds != null && htIds.Count > 0)
            {

                int iRow = dataGridViewMove.Rows.Count;
                DataGridViewCheckBoxCell cbChecked = null;
                for (int i = 0; i < iRow; i++)
                {
                    //资产id
                    string assetId = dataGridViewMove.Rows[i].Cells["idMove"].Value.ToString();
                    //资产ID_调拨id
                    string assetIdandid = assetId + "_" + dataGridViewMove.Rows[i].Cells["moveId"].Value.ToString();

                    if (htIds.Contains(assetIdandid))
                    {
                        cbChecked = (DataGridViewCheckBoxCell)dataGridViewMove.Rows[i].Cells["isSelectedMove"];

                        cbChecked.Value = "1";

                    }

                }

            }
        }

        /// <summary>
        /// 设置CheckBox选中状态
        /// </summary>
        private void SetCheckBoxSelectedRepair()
        {
            // Same restore for the repair grid, keyed by idRepair and repairId.
            if (htIds != null && htIds.Count > 0)
            {

                int iRow = dataGridViewRepair.Rows.Count;
                DataGridViewCheckBoxCell cbChecked = null;
                for (int i = 0; i < iRow; i++)
                {
                    //资产id
                    string assetId = dataGridViewRepair.Rows[i].Cells["idRepair"].Value.ToString();
                    //资产ID_维修id
                    string assetIdandid = assetId + "_" + dataGridViewRepair.Rows[i].Cells["repairId"].Value.ToString();

                    if (htIds.Contains(assetIdandid))
                    {
                        cbChecked = (DataGridViewCheckBoxCell)dataGridViewRepair.Rows[i].Cells["isSelectedRepair"];

                        cbChecked.Value = "1";

                    }

                }

            }
        }

        /// <summary>
        /// 设置CheckBox选中状态
        /// </summary>
        private void SetCheckBoxSelectedScrap()
        {
            // Same restore for the scrap grid, keyed by idScrap and scrapId.
            if (htIds != null && htIds.Count > 0)
            {

                int iRow = dataGridViewScrap.Rows.Count;
                DataGridViewCheckBoxCell cbChecked = null;
                for (int i = 0; i < iRow; i++)
                {
                    //资产id
                    string assetId = dataGridViewScrap.Rows[i].Cells["idScrap"].Value.ToString();
                    //资产ID_处置id
                    string assetIdandid = assetId + "_" + dataGridViewScrap.Rows[i].Cells["scrapId"].Value.ToString();

                    if (htIds.Contains(assetIdandid))
                    {
                        cbChecked = (DataGridViewCheckBoxCell)dataGridViewScrap.Rows[i].Cells["isSelectedScrap"];

                        cbChecked.Value = "1";

                    }

                }

            }
        }

        /// <summary>
        /// 设置CheckBox选中状态
        /// </summary>
        private void SetCheckBoxSelectedApply()
        {
            // Same restore for the apply grid, keyed by idApply and applyId.
            if (htIds != null && htIds.Count > 0)
            {

                int iRow = dataGridViewApply.Rows.Count;
                DataGridViewCheckBoxCell cbChecked = null;
                string assetId = string.Empty;
                string applyId = string.Empty;
                string assetIdandid = string.Empty;
                for (int i = 0; i < iRow; i++)
                {
                    //资产id
                    assetId = dataGridViewApply.Rows[i].Cells["idApply"].Value.ToString();
                    applyId = dataGridViewApply.Rows[i].Cells["applyId"].Value.ToString();
                    //资产ID_领用id
                    assetIdandid = assetId + "_" + applyId;
                    if (htIds.Contains(assetIdandid))
                    {
                        cbChecked = (DataGridViewCheckBoxCell)dataGridViewApply.Rows[i].Cells["isSelectedApply"];

                        cbChecked.Value = "1";

                    }

                }

            }
        }

        /// <summary>
        /// 设置CheckBox选中状态
        /// </summary>
        private void SetCheckBoxSelectedRevert()
        {
            // Same restore for the revert grid. Here the asset part of the key is read from the
            // Idrevert column, and the document part from revertId.
            if (htIds != null && htIds.Count > 0)
            {

                int iRow = dataGridViewRevert.Rows.Count;
                DataGridViewCheckBoxCell cbChecked = null;
                string assetId = string.Empty;
                string revertId = string.Empty;
                string assetIdandid = string.Empty;
                for (int i = 0; i < iRow; i++)
                {
                    //资产id
                    assetId = dataGridViewRevert.Rows[i].Cells["Idrevert"].Value.ToString();
                    revertId = dataGridViewRevert.Rows[i].Cells["revertId"].Value.ToString();
                    //资产ID_退库id
                    assetIdandid = assetId + "_" + revertId;
                    if (htIds.Contains(assetIdandid))
                    {
                        cbChecked = (DataGridViewCheckBoxCell)dataGridViewRevert.Rows[i].Cells["isSelectedRevert"];

                        cbChecked.Value = "1";

                    }

                }

            }
        }

        #region 组装查询条件
        #region 查询菜单 —借用
        /// <summary>
        /// 组装查询条件
        /// </summary>
        /// <returns></returns>

        private MsQuery GetQueryClauseBorrow()
        {
            // Turns the filter boxes into a condition string. Tokens such as $$borrowUserId$$ are
            // written as is, for the code that receives the MsQuery. The clause starts with " 1=1
            // " so that every filter can be appended with AND, and with no filters at all the
            // result still reads as a valid condition.
            MsQuery msq = new MsQuery();
            // The hidden boxes hold comma-joined ids from the pickers and are spliced in as
            // written. For example, user ids "3,8" add "AND $$borrowUserId$$ IN (3,8) ".
            string borrowUserId = hid_txtUserId.Text;
            string borrowDeptId = hid_txtDeptId.Text;
            string assetType = hid_txtAstType.Text;

            // A picker still in its blank format trims to an empty string and so adds no bound.
            string regStart = dtpRegStart.Text.Trim(); //登记开始时间
            string regEnd = dtpRegEnd.Text.Trim(); //登记结束时间



            //查询条件默认值
            string queryClause = " 1=1 ";

            //借用人
            if (!string.IsNullOrEmpty(borrowUserId))
            {
                queryClause += "AND $$borrowUserId$$ IN (" + borrowUserId + ") ";
            }

            //借用部门
            if (!string.IsNullOrEmpty(borrowDeptId))
            {
                queryClause += "AND $$borrowDeptId$$ IN (" + borrowDeptId + ") ";
            }


            //资产类型
            if (!string.IsNullOrEmpty(assetType))
            {

                //查询条件
                queryClause += "AND $$assetType$$ IN (" + assetType + ") ";
            }

            //登记时间
            if (!string.IsNullOrEmpty(regStart) && !string.IsNullOrEmpty(regEnd))
            {

                // With both ends set, the range is inclusive on both sides. Each end is the
                // picker's "yyyy-MM-dd HH:mm" text wrapped in single quotes.
                queryClause += "AND $$borrowDt$$>='" + regStart + "' AND $$borrowDt$$<='" + regEnd + "' ";
            }
            else
            {

                // With only one end set, the clause gets a one-sided bound on that end.
                if (!string.IsNullOrEmpty(regStart))
                {

                    queryClause += "AND $$borrowDt$$>='" + regStart + "' ";
                }
                if (!string.IsNullOrEmpty(regEnd))
                {

                    queryClause += "AND $$borrowDt$$<='" + regEnd + "' ";
                }
            }

            // rangType is set to the same fixed value in every builder on this form.
            msq.queryText = queryClause;
            msq.rangType = "028001";
            return msq;

        }
        #endregion


        #region 查询菜单 —调拨

        /// <summary>
        /// Same structure as GetQueryClauseBorrow. Here the person and department ids filter
        /// $$filtUserId$$ and $$filtDeptId$$, and the dates filter $$flitDt$$. For this kind the
        /// labels read as receiving person and department.
        /// </summary>
        private MsQuery GetQueryClauseMove()
        {
            MsQuery msq = new MsQuery();
            string borrowUserId = hid_txtUserId.Text;
            string borrowDeptId = hid_txtDeptId.Text;
            string assetType = hid_txtAstType.Text;

            string regStart = dtpRegStart.Text.Trim(); //登记开始时间
            string regEnd = dtpRegEnd.Text.Trim(); //登记结束时间



            //查询条件默认值
            string queryClause = " 1=1 ";

            //接收人员
            if (!string.IsNullOrEmpty(borrowUserId))
            {
                queryClause += "AND $$filtUserId$$ IN (" + borrowUserId + ") ";
            }

            //接收部门
            if (!string.IsNullOrEmpty(borrowDeptId))
            {
                queryClause += "AND $$filtDeptId$$ IN (" + borrowDeptId + ") ";
            }


            //资产类型
            if (!string.IsNullOrEmpty(assetType))
            {

                //查询条件
                queryClause += "AND $$assetType$$ IN (" + assetType + ") ";
            }

            //登记时间
            if (!string.IsNullOrEmpty(regStart) && !string.IsNullOrEmpty(regEnd))
            {

                // The inclusive range on $$flitDt$$ uses the same quoted picker text as the other
                // builders.
                queryClause += "AND $$flitDt$$>='" + regStart + "' AND $$flitDt$$<='" + regEnd + "' ";
            }
            else
            {

                if (!string.IsNullOrEmpty(regStart))
                {

                    queryClause += "AND $$flitDt$$>='" + regStart + "' ";
                }
                if (!string.IsNullOrEmpty(regEnd))
                {

                    queryClause += "AND $$flitDt$$<='" + regEnd + "' ";
                }
            }

            msq.queryText = queryClause;
            msq.rangType = "028001";
            return msq;

        }
        #endregion


        #region 查询菜单 —维修


        /// <summary>
        /// The ids are trimmed here before use, and each condition starts with a space. The person
        /// filter is $$repairUserId$$, the department filter $$repairDeptIds$$ and the date filter
        /// $$repairDt$$.
        /// </summary>
        private MsQuery GetQueryClauseRepair()
        {
            MsQuery msq = new MsQuery();
            string repairUserId = hid_txtUserId.Text.Trim(); //操作人员Id
            string repairDeptId = hid_txtDeptId.Text.Trim(); //部门Id
            string regStart = dtpRegStart.Text.Trim(); //登记开始时间
            string regEnd = dtpRegEnd.Text.Trim(); //登记结束时间
            string assetType = hid_txtAstType.Text;

            //查询条件默认值
            string queryClause = " 1=1 ";

            //经办人员
            if (!string.IsNullOrEmpty(repairUserId))
            {
                queryClause += " AND $$repairUserId$$ IN (" + repairUserId + ") ";
            }
            //使用部门
            if (!string.IsNullOrEmpty(repairDeptId))
            {
                queryClause += " AND $$repairDeptIds$$ IN (" + repairDeptId + ") ";
            }

            //资产类型
            if (!string.IsNullOrEmpty(assetType))
            {

                //查询条件
                queryClause += "AND $$assetType$$ IN (" + assetType + ") ";
            }
            //登记时间
            if (!string.IsNullOrEmpty(regStart) && !string.IsNullOrEmpty(regEnd))
            {

                // Both repair date bounds are inclusive. A single set end gives a one-sided bound,
                // as in the other builders.
                queryClause += " AND $$repairDt$$>='" + regStart + "' AND $$repairDt$$<='" + regEnd + "' ";
            }
            else
            {

                if (!string.IsNullOrEmpty(regStart))
                {

                    queryClause += " AND $$repairDt$$>='" + regStart + "' ";
                }
                if (!string.IsNullOrEmpty(regEnd))
                {

                    queryClause += " AND $$repairDt$$<='" + regEnd + "' ";
                }
            }
            msq.queryText = queryClause;
            msq.rangType = "028001";
            return msq;

        }
        #endregion

        #region 查询菜单 —处置


        /// <summary>
        /// Same shape as GetQueryClauseRepair, with the scrap tokens $$scrapUserId$$,
        /// $$scrapDeptIds$$ and $$scrapDt$$.
        /// </summary>
        private MsQuery GetQueryClauseScrap()
        {
            MsQuery msq = new MsQuery();
            string repairUserId = hid_txtUserId.Text.Trim(); //操作人员Id
            string repairDeptId = hid_txtDeptId.Text.Trim(); //部门Id
            string regStart = dtpRegStart.Text.Trim(); //登记开始时间
            string regEnd = dtpRegEnd.Text.Trim(); //登记结束时间
            string assetType = hid_txtAstType.Text;

            //查询条件默认值
            string queryClause = " 1=1 ";

            //经办人员
            if (!string.IsNullOrEmpty(repairUserId))
            {
                queryClause += " AND $$scrapUserId$$ IN (" + repairUserId + ") ";
            }
            //使用部门
            if (!string.IsNullOrEmpty(repairDeptId))
            {
                queryClause += " AND $$scrapDeptIds$$ IN (" + repairDeptId + ") ";
            }

            //资产类型
            if (!string.IsNullOrEmpty(assetType))
            {

                //查询条件
                queryClause += "AND $$assetType$$ IN (" + assetType + ") ";
            }

            //登记时间
            if (!string.IsNullOrEmpty(regStart) && !string.IsNullOrEmpty(regEnd))
            {

                queryClause += " AND $$scrapDt$$>='" + regStart + "' AND $$scrapDt$$<='" + regEnd + "' ";
            }
            else
            {

                if (!string.IsNullOrEmpty(regStart))
                {

                    queryClause += " AND $$scrapDt$$>='" + regStart + "' ";
                }
                if (!string.IsNullOrEmpty(regEnd))
                {

                    queryClause += " AND $$scrapDt$$<='" + regEnd + "' ";
                }
            }
            msq.queryText = queryClause;
            msq.rangType = "028001";
            return msq;

        }
        #endregion

        #region 查询菜单 —领用


        /// <summary>
        /// Same as the borrow builder except for the asset type filter, which names the column
        /// ASM_A1_60 directly instead of a $$ token. The person, department and date filters use
        /// the draw tokens.
        /// </summary>
        private MsQuery GetQueryClauseApply()
        {
            MsQuery msq = new MsQuery();
            string borrowUserId = hid_txtUserId.Text;
            string borrowDeptId = hid_txtDeptId.Text;
            string assetType = hid_txtAstType.Text;

            string regStart = dtpRegStart.Text.Trim(); //登记开始时间
            string regEnd = dtpRegEnd.Text.Trim(); //登记结束时间



            //查询条件默认值
            string queryClause = " 1=1 ";

            //领用人
            if (!string.IsNullOrEmpty(borrowUserId))
            {
                queryClause += "AND $$drawUserId$$ IN (" + borrowUserId + ") ";
            }

            //领用部门
            if (!string.IsNullOrEmpty(borrowDeptId))
            {
                queryClause += "AND $$drawDeptId$$ IN (" + borrowDeptId + ") ";
            }


            //资产类型
            if (!string.IsNullOrEmpty(assetType))
            {

                //查询条件
                queryClause += "AND ASM_A1_60 IN (" + assetType + ") ";
            }

            //登记时间
            if (!string.IsNullOrEmpty(regStart) && !string.IsNullOrEmpty(regEnd))
            {

                // The inclusive range on $$drawDt$$ uses the quoted picker text.
                queryClause += "AND $$drawDt$$>='" + regStart + "' AND $$drawDt$$<='" + regEnd + "' ";
            }
            else
            {

                if (!string.IsNullOrEmpty(regStart))
                {

                    queryClause += "AND $$drawDt$$>='" + regStart + "' ";
                }
                if (!string.IsNullOrEmpty(regEnd))
                {

                    queryClause += "AND $$drawDt$$<='" + regEnd + "' ";
                }
            }

            msq.queryText = queryClause;
            msq.rangType = "028001";
            return msq;

        }
        #endregion

        #region 查询菜单 —退库

        /// <summary>
        /// Same structure, with the person, department and date filters on $$revertUserId$$,
        /// $$revertDeptId$$ and $$revertDt$$.
        /// </summary>
        private MsQuery GetQueryClauseRevert()
        {

            MsQuery msq = new MsQuery();
            string borrowUserId = hid_txtUserId.Text;
            string borrowDeptId = hid_txtDeptId.Text;
            string assetType = hid_txtAstType.Text;

            string regStart = dtpRegStart.Text.Trim(); //登记开始时间
            string regEnd = dtpRegEnd.Text.Trim(); //登记结束时间



            //查询条件默认值
            string queryClause = " 1=1 ";

            //退库人
            if (!string.IsNullOrEmpty(borrowUserId))
            {
                queryClause += "AND $$revertUserId$$ IN (" + borrowUserId + ") ";
            }

            //退库部门
            if (!string.IsNullOrEmpty(borrowDeptId))
            {
                queryClause += "AND $$revertDeptId$$ IN (" + borrowDeptId + ") ";
            }


            //资产类型
            if (!string.IsNullOrEmpty(assetType))
            {

                //查询条件
                queryClause += "AND $$assetType$$ IN (" + assetType + ") ";
            }

            //登记时间
            if (!string.IsNullOrEmpty(regStart) && !string.IsNullOrEmpty(regEnd))
            {

                // Both revert date bounds are inclusive when both pickers hold a date.
                queryClause += "AND $$revertDt$$>='" + regStart + "' AND $$revertDt$$<='" + regEnd + "' ";
            }
            else
            {

                if (!string.IsNullOrEmpty(regStart))
                {

                    queryClause += "AND $$revertDt$$>='" + regStart + "' ";
                }
                if (!string.IsNullOrEmpty(regEnd))
                {

                    queryClause += "AND $$revertDt$$<='" + regEnd + "' ";
                }
            }

            msq.queryText = queryClause;
            msq.rangType = "028001";
            return msq;

        }
        #endregion
        #endregion

        /// <summary>
        /// 分页事件
        /// </summary>
        private int pager1_EventPaging(EventPagingArg e)
        {
            // Raised by pager1 when another page is requested. It rebuilds the table SQL for the
            // current kind from the current filter boxes, so edits made since the last query take
            // effect on a page change. It then rebinds through BindAccessGrid and returns its
            // total count.
            string strTableName = "";
            string strQueryField = "";
            string strPk = "";
            string strQueryCondition = "";
            // Combo text outside the seven literals leaves all four strings empty, and
            // BindAccessGrid then receives an empty table name.
            if (cmbState.Text == "借用")
            {
                BorrowBLL cmBLL = new BorrowBLL();

                MsQuery msq = GetQueryClauseBorrow();
                strTableName = cmBLL.GetBorrowDetailSQL(msq);
                strQueryField = "*";
                strPk = "ID";
                strQueryCondition = "";
            }
            if (cmbState.Text == "借用归还")
            {
                BorrowBLL cmBLL = new BorrowBLL();

                MsQuery msq = GetQueryClauseBorrow();
                strTableName = cmBLL.GetBorrowRetDetailSQL(msq);
                strQueryField = "*";
                strPk = "ID";
                strQueryCondition = "";
            }
            else if (cmbState.Text == "调拨")
            {
                MoveBLL cmBLL = new MoveBLL();

                MsQuery msq = GetQueryClauseMove();
                strTableName = cmBLL.GetMoveDetailSQL(msq);
                strQueryField = "*";
                strPk = "ID";
                strQueryCondition = "";
            }
            else if (cmbState.Text == "维修")
            {
                RepairBLL cmBLL = new RepairBLL();

                MsQuery msq = GetQueryClauseRepair();
                strTableName = cmBLL.GetRepairDetailSQL(msq);
                strQueryField = "*";
                strPk = "ID";
                strQueryCondition = "";
            }
            else if (cmbState.Text == "处置")
            {
                ScrapBLL cmBLL = new ScrapBLL();

                MsQuery msq = GetQueryClauseScrap();
                strTableName = cmBLL.GetScrapDetailSQL(msq);
                strQueryField = "*";
                strPk = "ID";
                strQueryCondition = "";
            }
            else if (cmbState.Text == "领用")
            {
                ApplyBLL cmBLL = new ApplyBLL();

                MsQuery msq = GetQueryClauseApply();
                strTableName = cmBLL.GetApplyDetailSQL(msq);
                strQueryField = "*";
                strPk = "ID";
                strQueryCondition = "";
            }
            else if (cmbState.Text == "退库")
            {
                ApplyBLL cmBLL = new ApplyBLL();

                MsQuery msq = GetQueryClauseRevert();
                strTableName = cmBLL.GetRevertDetailSQL(msq);
                strQueryField = "*";
                strPk = "ID";
                strQueryCondition = "";
            }


            // cmbState.Text is passed as the type, so the page goes to whichever grid matches the
            // current kind.
            return BindAccessGrid(strTableName, strQueryField, strPk, strQueryCondition, cmbState.Text);

        }



        #endregion


        #region 下拉列表事件

        private void cmbState_SelectedIndexChanged(object sender, EventArgs e)
        {
            // htIds is emptied on every kind change, so ticks made for one kind are not carried
            // into another kind's grid or report.
            htIds.Clear();
            // Exactly one grid is made visible. All seven sit at the same place below the filter
            // panel, so hiding the others is what decides which one the user sees.
            if (cmbState.Text == "借用")
            {
                dataGridViewBorrow.Visible = true;
                dataGridViewBorrowRet.Visible = false;
                dataGridViewMove.Visible = false;
                dataGridViewRepair.Visible = false;
                dataGridViewScrap.Visible = false;
                dataGridViewApply.Visible = false;
                dataGridViewRevert.Visible = false;
                // The filter labels follow the kind. The text boxes and hidden ids keep their
                // values and now filter the new kind's person and department.
                lbl_useUserId.Text = "借用人员：";
                lbl_useDeptId.Text = "借用部门：";
                // Binding right away means that changing the kind also runs a query with the
                // current filters, reset to the first page.
                BindGridViewBorrow();

            }
            if (cmbState.Text == "借用归还")
            {
                dataGridViewBorrow.Visible = false;
                dataGridViewBorrowRet.Visible = true;
                dataGridViewMove.Visible = false;
                dataGridViewRepair.Visible = false;
                dataGridViewScrap.Visible = false;
                dataGridViewApply.Visible = false;
                dataGridViewRevert.Visible = false;
                lbl_useUserId.Text = "借用人员：";
                lbl_useDeptId.Text = "借用部门：";
                BindGridViewBorrowRet();

            }
            else if (cmbState.Text == "调拨")
            {
                dataGridViewBorrow.Visible = false;
                dataGridViewBorrowRet.Visible = false;
                dataGridViewMove.Visible = true;
                dataGridViewRepair.Visible = false;
                dataGridViewScrap.Visible = false;
                dataGridViewApply.Visible = false;
                dataGridViewRevert.Visible = false;
                // For moves, the person and department filters are labelled as receiving person
                // and department, matching the $$filtUserId$$ and $$filtDeptId$$ tokens.
                lbl_useUserId.Text = "接收人员：";
                lbl_useDeptId.Text = "接收部门：";
                BindGridViewMove();

            }
            else if (cmbState.Text == "维修")
            {
                dataGridViewBorrow.Visible = false;
                dataGridViewBorrowRet.Visible = false;
                dataGridViewMove.Visible = false;
                dataGridViewRepair.Visible = true;
                dataGridViewScrap.Visible = false;
                dataGridViewApply.Visible = false;
                dataGridViewRevert.Visible = false;
                // For repairs, and likewise for scraps and reverts, the person and department
                // filters are labelled as handling person and department.
                lbl_useUserId.Text = "经办人员：";
                lbl_useDeptId.Text = "经办部门：";
                BindGridViewRepair();

            }
            else if (cmbState.Text == "处置")
            {
                dataGridViewBorrow.Visible = false;
                dataGridViewBorrowRet.Visible = false;
                dataGridViewMove.Visible = false;
                dataGridViewRepair.Visible = false;
                dataGridViewScrap.Visible = true;
                dataGridViewApply.Visible = false;
                dataGridViewRevert.Visible = false;
                lbl_useUserId.Text = "经办人员：";
                lbl_useDeptId.Text = "经办部门：";
                BindGridViewScrap();

            }
            else if (cmbState.Text == "领用")
            {
                dataGridViewBorrow.Visible = false;
                dataGridViewBorrowRet.Visible = false;
                dataGridViewMove.Visible = false;
                dataGridViewRepair.Visible = false;
                dataGridViewScrap.Visible = false;
                dataGridViewApply.Visible = true;
                dataGridViewRevert.Visible = false;
                lbl_useUserId.Text = "领用人员：";
                lbl_useDeptId.Text = "领用部门：";

                BindGridViewApply();
            }
            else if (cmbState.Text == "退库")
            {
                dataGridViewBorrow.Visible = false;
                dataGridViewBorrowRet.Visible = false;
                dataGridViewMove.Visible = false;
                dataGridViewRepair.Visible = false;
                dataGridViewScrap.Visible = false;
                dataGridViewApply.Visible = false;
                dataGridViewRevert.Visible = true;
                lbl_useUserId.Text = "经办人员：";
                lbl_useDeptId.Text = "经办部门：";

                BindGridViewRevert();
            }

            //设置GridView样式
            SetControlStyle ctrlStyle = new SetControlStyle();
            // Styling is repeated after the bind. Grids that are still empty are skipped, and the
            // first row of each filled grid is deselected.
            if (dataGridViewBorrowRet.Rows.Count > 0)
            {
                dataGridViewBorrowRet.Rows[0].Selected = false;
                ctrlStyle.SetGridViewStyle(ref dataGridViewBorrowRet);
            }
            if (dataGridViewMove.Rows.Count > 0)
            {
                dataGridViewMove.Rows[0].Selected = false;
                ctrlStyle.SetGridViewStyle(ref dataGridViewMove);
            }
            if (dataGridViewRepair.Rows.Count > 0)
            {
                dataGridViewRepair.Rows[0].Selected = false;
                ctrlStyle.SetGridViewStyle(ref dataGridViewRepair);
            }
            if (dataGridViewScrap.Rows.Count > 0)
            {
                dataGridViewScrap.Rows[0].Selected = false;
                ctrlStyle.SetGridViewStyle(ref dataGridViewScrap);
            }
            if (dataGridViewApply.Rows.Count > 0)
            {
                dataGridViewApply.Rows[0].Selected = false;
                ctrlStyle.SetGridViewStyle(ref dataGridViewApply);
            }
            if (dataGridViewRevert.Rows.Count > 0)
            {
                dataGridViewRevert.Rows[0].Selected = false;
                ctrlStyle.SetGridViewStyle(ref dataGridViewRevert);
            }

        }

        #endregion
    }
}
