/*
 * Shows a paged list of repair records with filters for handling user, handling department, bill
 * state, asset category and registration time, and prints a report for the ticked rows. Each query
 * turns the filter controls into an MsQuery, gets SQL text from RepairBLL and pages it through
 * PageDataBLL into the grid; the pager control calls back for every later page. Ticked rows live
 * in htIds as "assetId_repairId" keys, so they survive paging, and the key set is pushed back onto
 * the check boxes after each rebind. The report button packs these keys into two comma lists and
 * hands them to FastReport.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Windows;

using Callemex.Utils;
using Callemex.Interface;
using Callemex.Message;
using Callemex.SysLogin.WinForm;
using Callemex.SysDictionary.WinForm;
using Callemex.UserControlPager;
using FastReport;

namespace Callemex.Asm.WinForm
{
    public partial class eam_repair_detail : Form
    {
        #region "自定义属性"

        /// <summary>
        /// 选中记录（资产ID_维修ID）
        /// </summary>
        private Hashtable htIds = new Hashtable();

        #endregion

        #region "构造函数"

        public eam_repair_detail()
        {
            // The FastReport locale file is read from the Localization folder under the system
            // root; it is loaded before any report object is built.
            string localePath = Callemex.Utils.Common.SysRootPath() + "bin\\Localization\\Chinese (Simplified).frl";
            FastReport.Utils.Res.LoadLocale(localePath);
            InitializeComponent();
            // DropDown is wired to the same handlers as ValueChanged, so merely opening a picker
            // switches it out of its blank format, even if the user keeps the shown date.
            dtpRegStart.DropDown += dtpRegStart_ValueChanged;
            dtpRegEnd.DropDown += dtpRegEnd_ValueChanged;

            // Turned off before the first bind, so the grid keeps only the designer columns, which
            // are matched to data fields by DataPropertyName.
            dataGridView1.AutoGenerateColumns = false;
            InitComboBox();
            // The combo box must be filled first, because GetQueryClause reads
            // cmbState.SelectedValue during this first bind.
            BindGridView();
        }

        #endregion

        #region "控件事件"

        private void pbSelUser_Click(object sender, EventArgs e)
        {
            // "0" goes to sys_range_select as its first argument; the department picker below
            // passes "1".
            string isOnlyDeptUser = "0";//是否只能选部门下面的人员--0:否，1是
            // The current names and ids are passed in, so the dialog opens with the earlier
            // choice.
            sys_range_select uiStyle = new sys_range_select(isOnlyDeptUser, txtUserName.Text, hid_txtUserId.Text.Trim());

            if (uiStyle.ShowDialog() == DialogResult.OK)
            {
                string accUserId = uiStyle.SelectIds;
                string[] userIds = accUserId.Split(',');
                string accUserName = uiStyle.SelectNames;
                string[] userNames = accUserName.Split(',');

                // The ids come back as one comma list and are stored as they are; GetQueryClause
                // puts them inside an IN (...) list.
                hid_txtUserId.Text = uiStyle.SelectIds;
                txtUserName.Text = uiStyle.SelectNames;
                pbSelAstType.Focus();
            }
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here
            // on every path.
            uiStyle.Dispose();
        }

        private void pbSelDept_Click(object sender, EventArgs e)
        {
            //打开部门选择界面
            string isOnlyDeptUser = "1";//是否只能选部门下面的人员--0:否，1是
            sys_range_select uiStyle = new sys_range_select(isOnlyDeptUser, txtDeptName.Text,
                hid_txtDeptId.Text.Trim());

            if (uiStyle.ShowDialog() == DialogResult.OK)
            {
                string accUserId = uiStyle.SelectIds;
                string[] userIds = accUserId.Split(',');
                string accUserName = uiStyle.SelectNames;
                string[] userNames = accUserName.Split(',');

                hid_txtDeptId.Text = uiStyle.SelectIds;
                // Same flow as the user picker, but the result lands in the department boxes and
                // the names are trimmed.
                txtDeptName.Text = uiStyle.SelectNames.Trim();
            }
            uiStyle.Dispose();
        }

        private void pbSelAstType_Click(object sender, EventArgs e)
        {
            // Arguments are the current code, current name and the fixed values "1" and "003",
            // passed through as they stand.
            dic_dicType_select dicTypeSelect = new dic_dicType_select(hid_txtAstType.Text, txtAssetType.Text, "1", "003");
            if (null == dicTypeSelect)
                return;
            if (dicTypeSelect.ShowDialog() == DialogResult.OK)
            {
                // The code, not the name, is what GetQueryClause uses for the asset category
                // filter.
                hid_txtAstType.Text = dicTypeSelect.selectCode;
                txtAssetType.Text = dicTypeSelect.selectName;
            }
            dicTypeSelect.Dispose();
        }

        private void dataGridView1_MouseMove(object sender, MouseEventArgs e)
        {
        }

        private void eam_repair_detail_Load(object sender, EventArgs e)
        {
            if (dataGridView1.Rows.Count > 0)
            {
                // Binding in the constructor happens before Load, so the grid can already have
                // rows here; the first row's default selection is cleared.
                dataGridView1.Rows[0].Selected = false;
            }

            SetControlStyle setCtStyle = new SetControlStyle();
            // The grid is passed by ref to SetControlStyle for styling.
            setCtStyle.SetGridViewStyle(ref dataGridView1);
        }

        private void dtpRegStart_ValueChanged(object sender, EventArgs e)
        {
            // Moves the picker from its blank format to minute precision; from then on its Text is
            // a date string, which GetQueryClause uses as a bound.
            dtpRegStart.Format = DateTimePickerFormat.Custom;
            dtpRegStart.CustomFormat = "yyyy-MM-dd HH:mm"; ;
        }

        private void dtpRegEnd_ValueChanged(object sender, EventArgs e)
        {
            dtpRegEnd.Format = DateTimePickerFormat.Custom;
            // Same switch as for the start picker; the end bound stays active until doClearQuery
            // blanks it again.
            dtpRegEnd.CustomFormat = "yyyy-MM-dd HH:mm"; ;
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            BindGridView();
        }

        #endregion

        #region "自定义函数"

        /// <summary>
        /// 加载DataGridView
        /// </summary>
        private void BindGridView()
        {
            try
            {
                RepairBLL eamBLL = new RepairBLL();

                // A new query always starts from page 1 with 20 rows per page, whatever page the
                // pager showed before.
                pager1.PageCurrent = 1;
                pager1.PageSize = 20;
                pager1.Bind();

                MsQuery mq = GetQueryClause();

                // The SQL is built from the current filters and paged by BindAccessGrid with every
                // field, "ID" as key and no extra filter.
                string sql = eamBLL.GetRepairDetailSQL(mq);
                string field = "*";
                string pk = "ID";//表的主建（区别大小写）
                string filter = "";

                //如果需要选择字段并且显示到DataGridView中，可以选择其中的字段，
                //如：field = "id, fileNo, fileName, inDate";
                BindAccessGrid(sql, field, pk, filter);
                // The total count from BindAccessGrid is dropped here; only pager1_EventPaging
                // hands it back to the pager.
                mq = null;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 初始化下拉框
        /// </summary>
        private void InitComboBox()
        {
            try
            {
                DictionaryInterface dictionaryInter = new DictionaryInterface();
                // The state combo is filled from dictionary code "089", with "--请选择--" passed as
                // the prompt text.
                dictionaryInter.BindComboBox(ref cmbState, "089", true, "--请选择--");

                dtpRegStart.Format = DateTimePickerFormat.Custom;
                // A custom format of two spaces shows the picker as empty; its Text then trims to
                // "", so GetQueryClause adds no date bound until the user opens or changes it.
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
        /// 查询清空
        /// </summary>
        private void doClearQuery()
        {
            // Puts both pickers back to the blank format, so their dates drop out of the next
            // query.
            dtpRegStart.Format = DateTimePickerFormat.Custom;
            dtpRegStart.CustomFormat = "  ";
            dtpRegEnd.Format = DateTimePickerFormat.Custom;
            dtpRegEnd.CustomFormat = "  ";

            txtDeptName.Text = string.Empty;
            txtUserName.Text = string.Empty;
            hid_txtDeptId.Text = string.Empty;
            hid_txtUserId.Text = string.Empty;

            // Index 0 is set without a check, so the combo box must hold at least one item.
            cmbState.SelectedIndex = 0;

            txtAssetType.Text = string.Empty;
            // Only the filter controls are reset; the grid and htIds stay as they are until the
            // next query.
            hid_txtAstType.Text = string.Empty;
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // A negative row index means a header click; it is ignored.
            if (e.RowIndex < 0) return;

            Rectangle rect = new Rectangle();
            rect = Screen.GetWorkingArea(this);

            // The hidden id and repairId columns supply the two halves of the selection key.
            string assetId = dataGridView1.Rows[e.RowIndex].Cells["id"].Value.ToString();
            string repairId = dataGridView1.Rows[e.RowIndex].Cells["repairId"].Value.ToString();

            DataGridViewColumn dataColumn = dataGridView1.Columns[e.ColumnIndex];

            // 打开资产编号对应的详细页面
            if (dataColumn is DataGridViewLinkColumn)
            {
                eam_mgtframe_view mgtframe_view = null;

                mgtframe_view = new eam_mgtframe_view(assetId);
                if (null == mgtframe_view)
                    return;

                //修改详细页面打开大小
                mgtframe_view.Height = (int)(rect.Height * 0.8);
                // The detail window is sized from this form's screen working area: for example
                // 1080×1920 gives a height of 864 and a width of 1248.
                mgtframe_view.Width = (int)(rect.Width * 0.65);

                mgtframe_view.ShowDialog();
                mgtframe_view.Dispose();
            }
            else if (dataColumn is DataGridViewCheckBoxColumn)
            {
                DataGridViewCheckBoxCell cell = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewCheckBoxCell;
                // CellContentClick fires before the check box commits its value, so
                // EditedFormattedValue is read to get the state after the click, as "True" or
                // "False".
                string value = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue.ToString();

                string key = assetId + "_" + repairId;

                // The Contains tests keep Hashtable.Add from throwing on a duplicate key and skip
                // removing keys that are not present.
                if (value.Equals("True") && !htIds.Contains(key))
                {
                    htIds.Add(key, key);
                }
                else if (value.Equals("False") && htIds.Contains(key))
                {
                    htIds.Remove(key);
                }
            }
        }

        private void btnReport_Click(object sender, EventArgs e)
        {
            try
            {
                // GetSelectedId always returns a string with at least one "_", so the split gives
                // at least two parts even when htIds is empty.
                string selectedIds = GetSelectedId();
                string[] idParts = selectedIds.Split('_');
                string assetId = idParts[0].ToString();
                string repairId = idParts[1].ToString();
                // An empty selection is caught here and shown as a prompt; otherwise the two comma
                // lists go to the report, and the ticks are cleared afterward.
                if (null != htIds && htIds.Count > 0)
                {
                    if (!string.IsNullOrEmpty(assetId) && !string.IsNullOrEmpty(repairId))
                    {
                        ViewReport(assetId, repairId);
                        ClearSelection();
                    }
                }
                else
                {
                    MessageBox.Show("请先勾选资产记录！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 预览报表
        /// </summary>
        /// <param name="assetId"></param>
        public void ViewReport(string assetId, string repairId)
        {
            Report report = new Report();

            DataSet dataSet=null;
            RepairBLL repairBll=new RepairBLL();
            if (!string.IsNullOrEmpty(assetId) && !string.IsNullOrEmpty(repairId) )
            {
                // The data set is only fetched when both id lists are non-empty.
                dataSet = repairBll.GetRepairDetailReport(assetId, repairId);            
            }

            string filePath = Callemex.Utils.Common.SysRootPath();
            string reportFileName = filePath + "report\\repairDetailReport.frx";
            // The report layout is loaded from report\repairDetailReport.frx under the system
            // root.
            report.Load(reportFileName);
            report.RegisterData(dataSet);

            // The report is disposed once the preview returns.
            report.Show();
            report.Dispose();
        }

        private string GetSelectedId()
        {
            string ass_id = string.Empty; string repair_id = string.Empty;
            string ids = string.Empty;
            string[] idsTemp;
            foreach (DictionaryEntry item in htIds)
            {
                string value = item.Value.ToString();
                idsTemp = value.Split('_');
                // Both lists grow in the same pass, so the n-th asset id and the n-th repair id
                // still belong together even though Hashtable order is not defined.
                ass_id += string.IsNullOrEmpty(ass_id) ? idsTemp[0] : "," + idsTemp[0];
                repair_id += string.IsNullOrEmpty(repair_id) ? idsTemp[1] : "," + idsTemp[1];
            }//foreach (DictionaryEntry item in htIds)

            // For example, keys "A1_R1" and "A2_R2" give "A1,A2_R1,R2", which btnReport_Click
            // splits back into "A1,A2" and "R1,R2".
            ids = ass_id + "_" + repair_id;

            return ids;
        }

        /// <summary>
        /// 清除已选择的资产选项
        /// </summary>
        private void ClearSelection()
        {
            int rowCount = dataGridView1.Rows.Count;
            DataGridViewCheckBoxCell isSelectedCell = null;

            for (int i = 0; i < rowCount; i++)
            {
                isSelectedCell = dataGridView1.Rows[i].Cells["isSelected"] as DataGridViewCheckBoxCell;
                string value = dataGridView1.Rows[i].Cells["isSelected"].EditedFormattedValue.ToString();

                if (value.Equals("True"))
                {
                    // "0" is the column's FalseValue, so writing it clears the tick.
                    isSelectedCell.Value = "0"; //已取消
                }
            }

            // Unchecking these boxes runs their CheckedChanged handlers when they were checked,
            // which also clear keys and cells; htIds is cleared last in any case.
            chkAll.Checked = false;
            chkAllPage.Checked = false;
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

        private void chkAllPage_CheckedChanged(object sender, EventArgs e)
        {
            // The grid only holds the current page, so this handler adds or removes just that
            // page's keys.
            int rowCount = dataGridView1.Rows.Count;
            bool isChecked = chkAllPage.Checked;

            DataGridViewCheckBoxCell isSelectedCell = null;
         
            string assetId = string.Empty; string repairId = string.Empty;
            string key = string.Empty;
			for (int i = 0; i < rowCount; i++)
            {
                isSelectedCell = dataGridView1.Rows[i].Cells["isSelected"] as DataGridViewCheckBoxCell;
                assetId = dataGridView1.Rows[i].Cells["id"].Value.ToString();
                repairId = dataGridView1.Rows[i].Cells["repairId"].Value.ToString();
                key = assetId + "_" + repairId;
                if (isChecked)
                {
                    // "1" is the column's TrueValue; the cell and htIds are updated together so
                    // they stay in step.
                    isSelectedCell.Value = "1"; //已选择
                    if (!htIds.Contains(key))
                    {
                        htIds.Add(key, key);
                    }
                }//if(isChecked)
                else
                {
                    isSelectedCell.Value = "0";//已取消
                    if (htIds.Contains(key))
                    {
                        htIds.Remove(key);
                    }
                }
            }//for (int i = 0; i < rowCount;i++)
        }

        private void chkAll_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                bool isChecked = chkAll.Checked;

                if (true == isChecked)
                {
                    RepairBLL repairBLL = new RepairBLL();
                    MsQuery mq = GetQueryClause();
                    // This query is not paged, so every row that matches the current filters is
                    // added, including rows on pages not yet shown.
                    DataTable dt = repairBLL.GetRepairDetail(mq).Tables[0];
                    if (null != dt && dt.Rows.Count > 0)
                    {
                        string assetId = string.Empty;string repairId = string.Empty;
                        string key = string.Empty;
                        foreach (DataRow dr in dt.Rows)
                        {
                            assetId = dr["ASSETID"].ToString();
                            // DataTable column lookup by name falls back to a case-insensitive
                            // match, so "repairId" still finds the REPAIRID column.
                            repairId = dr["repairId"].ToString();
                            key = assetId + "_" + repairId;
                            if (!htIds.Contains(key))
                            {
                                htIds.Add(key, key);
                            }
                        }//foreach (DataRow dr in dt.Rows)
                    }//if (null != dt && dt.Rows.Count > 0)
                }
                else
                {
                    htIds.Clear();
                    // Unchecking chkAllPage runs its handler, which clears the ticks on the
                    // current page.
                    chkAllPage.Checked = false;
                }

                int rowCount = dataGridView1.Rows.Count;
                DataGridViewCheckBoxCell isSelectedCell = null;
                for (int i = 0; i < rowCount; i++)
                {
                    // Only the visible page is ticked or unticked here; other pages get their
                    // ticks from SetCheckBoxSelected when they are bound.
                    isSelectedCell = dataGridView1.Rows[i].Cells["isSelected"] as DataGridViewCheckBoxCell;

                    if (true == isChecked)
                    {
                        isSelectedCell.Value = "1"; //已选择                    
                    }
                    else
                    {
                        isSelectedCell.Value = "0";//已取消                    
                    }
                }//for (int i = 0; i < rowCount;i++)
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message,"提示",MessageBoxButtons.OK,MessageBoxIcon.Warning);
            }
        }

        #region "分页绑定函数定义"

        /// <summary>
        /// 分页数据的绑定
        /// </summary>
        /// <returns></returns>
        protected int BindAccessGrid(string strTableName, string strQueryField, string strPk, string strQueryCondition)
        {
            PageParams pageParams = new PageParams();
            pageParams.PageSize = pager1.PageSize;
            // The pager's current page and page size decide which rows PageDataBLL returns.
            pageParams.PageIndex = pager1.PageCurrent;
            pageParams.TableName = strTableName;
            pageParams.QueryFieldName = strQueryField;
            pageParams.QueryCondition = strQueryCondition;

            pageParams.PrimaryKey = strPk;
            PageDataBLL pageBLL = new PageDataBLL();

            DataSet dataSet = pageBLL.QueryDataTable(pageParams);
            DataTable dt = dataSet.Tables[0];

            // Clearing DataSource first makes the grid rebuild its rows from the new binding
            // source.
            this.dataGridView1.DataSource = null;
            pager1.bindingSource.DataSource = dt;
            
            pager1.bindingNavigator.BindingSource = pager1.bindingSource;
            this.dataGridView1.DataSource = pager1.bindingSource;

            //判断CheckBox列是否选中
            SetCheckBoxSelected();

            // Fires the hidden refresh button's Click handler after every bind.
            btnRefresh.PerformClick();

            // The total row count goes back to the pager so it can work out the page count.
            return pageBLL.GetTotalCount(pageParams);
        }

        /// <summary>
        /// Rebinding creates fresh rows with empty check boxes, so rows whose key is in htIds are
        /// ticked again; rows not in htIds are left as they are.
        /// </summary>
        private void SetCheckBoxSelected()
        {
            if (null != htIds && htIds.Count > 0)
            {
                int rowCount = dataGridView1.Rows.Count;
                DataGridViewCheckBoxCell isSelectedCell = null;

                string assetId = string.Empty; string repairId = string.Empty;
                string key = string.Empty;
                for (int i = 0; i < rowCount; i++)
                {
                    assetId = dataGridView1.Rows[i].Cells["id"].Value.ToString();
                    repairId = dataGridView1.Rows[i].Cells["repairId"].Value.ToString();
                    key = assetId + "_" + repairId;

                    if (htIds.Contains(key))
                    {
                        isSelectedCell = dataGridView1.Rows[i].Cells["isSelected"] as DataGridViewCheckBoxCell;
                        isSelectedCell.Value = "1"; //已选择
                    }//if (htIds.Contains(key))
                }
            } // if (null != htIds && htIds.Count > 0)
        }

        /// <summary>
        /// 查询参数
        /// </summary>
        /// <returns></returns>
        private MsQuery GetQueryClause()
        {
            MsQuery msQuery = new MsQuery();

            //经办人员
            string apply_UserId = hid_txtUserId.Text;
            //经办部门
            string apply_DeptId = hid_txtDeptId.Text;
            //资产类别
            string apply_AssCateg = hid_txtAstType.Text;

            string reg_beginTime = dtpRegStart.Text.Trim();
            string reg_endTime = dtpRegEnd.Text.Trim();

            // Starting with " 1=1 " lets every filter below be appended as "AND ..." whether or
            // not an earlier one was added.
            string queryClause = " 1=1 ";
            if (!string.IsNullOrEmpty(apply_UserId))
            {
                // The id list is put in the IN clause as it stands, e.g. hidden text "12,15" gives
                // "AND $$repairUserId$$ IN (12,15) ".
                queryClause = queryClause + "AND $$repairUserId$$ IN (" + apply_UserId + ") ";
            }//if (!string.IsNullOrEmpty(apply_UserId))

            if (!string.IsNullOrEmpty(apply_DeptId))
            {
                queryClause = queryClause + "AND $$repairDeptIds$$ IN (" + apply_DeptId + ") ";
            }

            // SelectedValue is called with ToString directly, so the combo box must have a
            // selected value by this point.
            if (!string.IsNullOrEmpty(cmbState.SelectedValue.ToString()))
            {
                queryClause = queryClause + " and $$repairState$$='" + cmbState.SelectedValue + "' ";
            }

            if (!string.IsNullOrEmpty(apply_AssCateg))
            {
                queryClause = queryClause + "AND $$assetType$$ IN (" + apply_AssCateg + ") ";
            }
            // With both times set the filter is a closed range; with one set it is a one-sided
            // bound; blank pickers add nothing.
            if (!string.IsNullOrEmpty(reg_beginTime) && !string.IsNullOrEmpty(reg_endTime))
            {
                queryClause = queryClause + "AND $$repairDt$$>='" +
                    reg_beginTime + "' AND $$repairDt$$<='" + reg_endTime + "' ";
            }
            else
            {
                if (!string.IsNullOrEmpty(reg_beginTime))
                {
                    queryClause = queryClause + "AND $$repairDt$$>='" + reg_beginTime + "' ";
                }

                if (!string.IsNullOrEmpty(reg_endTime))
                {
                    queryClause = queryClause + "AND $$repairDt$$<='" + reg_endTime + "' ";
                }
            }
            msQuery.queryText = queryClause;
            // rangType is always the fixed value "028001".
            msQuery.rangType = "028001";
            return msQuery;
        }

        /// <summary>
        /// Unlike BindGridView, this handler leaves the pager's page number alone, so the page the
        /// user picked is what gets fetched with the current filters.
        /// </summary>
        private int pager1_EventPaging(EventPagingArg e)
        {
            RepairBLL eamBLL = new RepairBLL();

            MsQuery mq = GetQueryClause();

            string sql = eamBLL.GetRepairDetailSQL(mq);
            string field = "*";
            string pk = "ID";//表的主建（区别大小写）
            string filter = "";

            //如果需要选择字段并且显示到DataGridView中，可以选择其中的字段，
            //如：field = "id, fileNo, fileName, inDate";
            return BindAccessGrid(sql, field, pk, filter);
        }

        #endregion

    }
}
