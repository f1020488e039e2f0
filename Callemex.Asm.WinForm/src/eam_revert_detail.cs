/*
 * Shows a paged, filterable list of revert detail rows and opens a FastReport report for the rows
 * the user ticks. GetQueryClause turns the filter panel into a where-clause, and BindGridView
 * saves it in lastQuery and hands it to ApplyBLL for SQL. The pager then fetches that SQL page by
 * page through pager1_EventPaging and BindAccessGrid. Ticked rows are kept in htIds under an
 * "assetId_revertId" key, so selections survive paging and can be filled from the whole result by
 * the select-all box. After each query the filter inputs are blanked, so paging and select-all
 * reuse lastQuery rather than the panel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Callemex.Utils;
using Callemex.Message;
using Callemex.Interface;
using Callemex.UserControlPager;
using Callemex.Asm.Message;
using Callemex.SysLogin.WinForm;
using FastReport;

namespace Callemex.Asm.WinForm
{
    public class eam_revert_detail : Form
    {
        /// <summary>
        /// Selected rows, with the same "assetId_revertId" string as key and value. The set
        /// outlives page changes and new queries and is emptied only by ClearSelection or by
        /// unticking chkAll.
        /// </summary>
        private Hashtable htIds = new Hashtable();

        //最近一次查询使用的条件
        private MsQuery lastQuery = null;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 资产退库明细报表
        /// </summary>
        public eam_revert_detail()
        {
            // The locale file is loaded before any control is built so FastReport's own texts come
            // from it; the path is the application root plus bin\Localization.
            string strFilePath = Callemex.Utils.Common.SysRootPath() + @"bin\Localization\Chinese (Simplified).frl"; 
            FastReport.Utils.Res.LoadLocale(strFilePath);
            InitializeComponent();
            // Opening the calendar also switches the picker to the visible date format.
            // ValueChanged alone would not fire if the user accepts the date already held, which
            // would leave the picker blank and its filter ignored.
            this.dtpRegStart.DropDown += dtpRegStart_ValueChanged;
            this.dtpRegEnd.DropDown += dtpRegEnd_ValueChanged;
            // Only the designer columns are shown, each matched to a result column by
            // DataPropertyName; for example, the hidden id column reads ASSETID.
            this.dataGridView1.AutoGenerateColumns = false;
            // This must run before BindGridView because GetQueryClause calls
            // cmbState.SelectedValue.ToString(), which needs the combo to be bound already.
            InitComboBox();
            BindGridView();
        }

        #region 事件

        //选择经办人
        private void pbSelUser_Click(object sender, EventArgs e)
        {
            string itemType = "0";
            // The selector opens with the current names and comma-separated ids. On OK its ids
            // replace the hidden box, and GetQueryClause puts them inside an IN (...) list.
            sys_range_select frm = new sys_range_select(itemType, txtUserName.Text, hid_txtUserId.Text.Trim());
            if (frm.ShowDialog() == DialogResult.OK)
            {
                string[] selectIds = frm.SelectIds.Split(',');
                string[] selectNames = frm.SelectNames.Split(',');
                hid_txtUserId.Text = frm.SelectIds;
                txtUserName.Text = frm.SelectNames;
                pbSelAstType.Focus();
            }
            // The dialog is disposed whether or not the user confirmed.
            frm.Dispose();
        }

        //选择经办部门
        private void pbSelDept_Click(object sender, EventArgs e)
        {
            string itemType = "1";
            sys_range_select frm = new sys_range_select(itemType, txtDeptName.Text, hid_txtDeptId.Text.Trim());
            if (frm.ShowDialog() == DialogResult.OK)
            {
                string[] selectIds = frm.SelectIds.Split(',');
                string[] selectNames = frm.SelectNames.Split(',');
                hid_txtDeptId.Text = frm.SelectIds;
                txtDeptName.Text = frm.SelectNames.Trim();
            }
            frm.Dispose();
        }

        //选择资产类型
        private void pbSelAstType_Click(object sender, EventArgs e)
        {
            Callemex.SysDictionary.WinForm.dic_dicType_select frm = new Callemex.SysDictionary.WinForm.dic_dicType_select(hid_txtAstType.Text, txtAssetType.Text,"1", "003");
            if (null != frm)
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    // The selected codes go to the hidden box and end up inside IN (...); the
                    // visible box only shows names.
                    this.hid_txtAstType.Text = frm.selectCode;
                    this.txtAssetType.Text = frm.selectName;
                }
                frm.Dispose();
            }
        }

        private void dataGridView1_MouseMove(object sender, MouseEventArgs e)
        {
        }

        private void eam_apply_detail_Load(object sender, EventArgs e)
        {
            if (this.dataGridView1.Rows.Count > 0)
            {
                this.dataGridView1.Rows[0].Selected = false;
            }
        }

        //选择启始时间
        private void dtpRegStart_ValueChanged(object sender, EventArgs e)
        {
            // Replacing the blank "  " format set by InitComboBox and doClearQuery makes Text
            // non-empty, which is what lets GetQueryClause add a date bound.
            dtpRegStart.Format = DateTimePickerFormat.Custom;
            dtpRegStart.CustomFormat = "yyyy-MM-dd HH:mm";
        }

        //选择结束时间
        private void dtpRegEnd_ValueChanged(object sender, EventArgs e)
        {
            dtpRegEnd.Format = DateTimePickerFormat.Custom;
            dtpRegEnd.CustomFormat = "yyyy-MM-dd HH:mm";
        }

        //查询
        private void btnQuery_Click(object sender, EventArgs e)
        {
            this.BindGridView();
        }

        #endregion

        //加载网格
        private void BindGridView()
        {
            try
            {
                ApplyBLL appBLL = new ApplyBLL();
                // lastQuery is captured before doClearQuery wipes the panel at the end, so later
                // page changes and select-all still filter by what was queried.
                lastQuery = GetQueryClause();
                this.pager1.PageCurrent = 1;
                // Each query restarts at page one with 10 rows a page, overriding the designer's
                // 20.
                this.pager1.PageSize = 10;
                this.pager1.Bind();
               
                MsQuery query = GetQueryClause();
                // The BLL builds the full SQL from the where-clause. It is passed as the table
                // name for the paging service, keyed on ID with no extra condition.
                string tableName = appBLL.GetRevertDetailSQL(query);
                string queryField = "*";
                string primaryKey = "ID";
                string queryCondition = "";
                BindAccessGrid(tableName, queryField, primaryKey, queryCondition);
                query = null;
                // htIds is not cleared here, so ticks from an earlier query stay in the set and
                // are shown again if those rows return.
                doClearQuery();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 绑定下拉框
        /// </summary>
        private void InitComboBox()
        {
            try
            {
                DictionaryInterface dictInterface = new DictionaryInterface();
                // The state options are bound, and the blank "  " custom formats make both pickers
                // show nothing, so no date filter applies until a date is picked.
                dictInterface.BindComboBox(ref cmbState, "105", true, "--请选择--");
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

        //清空查询条件
        private void doClearQuery()
        {
            // Back in the blank format, each picker's Text trims to empty and GetQueryClause skips
            // the date bound. lastQuery is left as it was, so paging still uses the last query.
            dtpRegStart.Format = DateTimePickerFormat.Custom;
            dtpRegStart.CustomFormat = "  ";
            dtpRegEnd.Format = DateTimePickerFormat.Custom;
            dtpRegEnd.CustomFormat = "  ";
            txtDeptName.Text = string.Empty;
            txtUserName.Text = string.Empty;
            hid_txtDeptId.Text = string.Empty;
            hid_txtUserId.Text = string.Empty;
            cmbState.SelectedIndex = 0;
            txtAssetType.Text = string.Empty;
            hid_txtAstType.Text = string.Empty;
        }

        //選択相关确认
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks come with RowIndex -1 and are ignored.
            if (e.RowIndex >= 0)
            {
                Rectangle rectangle = default(Rectangle);
                rectangle = Screen.GetWorkingArea(this);
                DataGridViewColumn col = this.dataGridView1.Columns[e.ColumnIndex];
                // The hidden id (ASSETID) and revertId (REVERTID) cells together identify the row.
                string id = dataGridView1.Rows[e.RowIndex].Cells["id"].Value.ToString();
                string revertId = dataGridView1.Rows[e.RowIndex].Cells["revertId"].Value.ToString();

                //查看资产登记卡片
                if (col is DataGridViewLinkColumn)
                {
                    eam_mgtframe_view frm = null;
                    frm = new eam_mgtframe_view(id);
                    if (null != frm)
                    {
                        frm.Height = (int)(rectangle.Height * 0.8);
                        frm.Width = (int)(rectangle.Width * 0.65);
                        frm.ShowDialog();
                        frm.Dispose();
                    }
                }
                //选择
                else if (col is DataGridViewCheckBoxColumn)
                {
                    DataGridViewCheckBoxCell checkCell = this.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewCheckBoxCell;
                    // EditedFormattedValue includes the click that is not yet committed, and it
                    // reads as "True" or "False".
                    string val = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue.ToString();
                    // For example, asset 12 in revert 5 gives "12_5"; the same asset in two
                    // reverts stays as two entries.
                    string retId = id + "_" + revertId;
                    // The Contains checks keep Hashtable.Add from throwing on a duplicate key and
                    // keep Remove to keys that are present.
                    if (val.Equals("True") && !htIds.Contains(retId))
                    {
                        htIds.Add(retId, retId);
                    }
                    else if (val.Equals("False") && htIds.Contains(retId))
                    {
                        htIds.Remove(retId);
                    }
                }
            }
        }

        private void eam_revert_detail_Load(object sender, EventArgs e)
        {
            //点击数据行或者查询让列表没有条目被默认选中的方法
            if (this.dataGridView1.Rows.Count > 0)
            {
                this.dataGridView1.Rows[0].Selected = false;
            }
            // Shared grid styling is applied after construction, once the first page is already
            // bound.
            Callemex.Asm.SetControlStyle oSCS = new SetControlStyle();
            oSCS.SetGridViewStyle(ref dataGridView1);
        }

        //生成报表
        private void btnReport_Click(object sender, EventArgs e)
        {
            try
            {
                // For ticked keys "12_5" and "13_5", GetSelectedId returns "12,13_5,5", so assetId
                // becomes "12,13" and revertId "5,5". With nothing ticked it returns "_", both
                // parts are empty, and the htIds count check below shows the warning.
                string ids = GetSelectedId();
                string[] idStr = ids.Split('_');
                string assetId = idStr[0].ToString();
                string revertId = idStr[1].ToString();
                if (htIds!=null && htIds.Count>0)
                {
                    if (!string.IsNullOrEmpty(assetId) && !string.IsNullOrEmpty(revertId))
                    {
                        // ClearSelection runs only after ViewReport returns, so all ticks are
                        // dropped once a report has been shown.
                        ViewReport(assetId,revertId);
                        //反选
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
        /// 生成报表
        /// </summary>
        public void ViewReport(string assetId,string revertId)
        {
            Report report = new Report();
            DataSet ds = null;
            ApplyBLL appBLL = new ApplyBLL();
            // If either id is empty, no data is fetched and ds stays null.
            if (!string.IsNullOrEmpty(assetId) && !string.IsNullOrEmpty(revertId))
            {
                ds = appBLL.GetRevertDetailReport(assetId,revertId);
            }
            string strFilePath = Callemex.Utils.Common.SysRootPath();
            string strFile = strFilePath + @"report\revertDetailReport.frx";
            // The template is read from the report folder under the application root and is given
            // the data set before Show. The report is disposed right after.
            report.Load(strFile);
            report.RegisterData(ds);
            report.Show();
            report.Dispose();
        }

        private string GetSelectedId()
        {
            string retStr = string.Empty;
            string assetIds = string.Empty;
            string revertIds = string.Empty;
            // Both lists are built in one pass over the same enumeration, so the nth asset id and
            // the nth revert id come from the same key even though Hashtable order is arbitrary.
            foreach (DictionaryEntry entry in htIds)
            {
                string stamp = entry.Value.ToString();
                string[] ids = stamp.Split('_');
                assetIds += string.IsNullOrEmpty(assetIds) ? ids[0] : "," + ids[0];
                revertIds += string.IsNullOrEmpty(revertIds) ? ids[1] : "," + ids[1];
            }
            retStr = assetIds + "_" + revertIds;
            return retStr;
        }

        /// <summary>
        /// 生成报表后反选
        /// </summary>
        private void ClearSelection()
        {
            // Writes "0", the column's FalseValue, into ticked cells on the visible page only;
            // htIds.Clear covers ticks on other pages. Unchecking the two select-all boxes also
            // fires their handlers.
            int rCount = dataGridView1.Rows.Count;
            DataGridViewCheckBoxCell checkCell = null;
            for (int i = 0; i < rCount; i++)
            {
                checkCell = this.dataGridView1.Rows[i].Cells["isSelected"] as DataGridViewCheckBoxCell;
                string val = dataGridView1.Rows[i].Cells["isSelected"].EditedFormattedValue.ToString();
                if (val.Equals("True"))
                {
                    checkCell.Value = "0";
                }
            }
            this.chkAll.Checked = false;
            this.chkAllPage.Checked = false;
            this.htIds.Clear();
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {

        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            doClearQuery();
        }

        //单页全选
        private void chkAllPage_CheckedChanged(object sender, EventArgs e)
        {
            // Only rows on the current page are set to "1" or "0" and added to or removed from
            // htIds; keys from other pages are kept.
            int rCount = dataGridView1.Rows.Count;
            bool IsCheck = chkAllPage.Checked;
            DataGridViewCheckBoxCell checkCell = null;
            string id = string.Empty;
            string revertId = string.Empty;
            string retId = string.Empty;
            for (int i = 0; i < rCount; i++)
            {
                checkCell = this.dataGridView1.Rows[i].Cells["isSelected"] as DataGridViewCheckBoxCell;
                id = dataGridView1.Rows[i].Cells["id"].Value.ToString();
                revertId = dataGridView1.Rows[i].Cells["revertId"].Value.ToString();
                retId = id + "_" + revertId;
                if (IsCheck)
                {
                    checkCell.Value = "1";
                    if (!htIds.Contains(retId))
                    {
                        htIds.Add(retId, retId);
                    }
                }
                else
                {
                    checkCell.Value = "0";
                    if (htIds.Contains(retId))
                    {
                        htIds.Remove(retId);
                    }
                }
            }
        }

        //全部全选
        private void chkAll_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                bool IsCheck = chkAll.Checked;
                if (IsCheck)
                {
                    ApplyBLL appBLL = new ApplyBLL();
                    // lastQuery makes select-all cover the last query's rows rather than the
                    // emptied panel. Every row GetRevertDetail returns is added, not just the
                    // visible page.
                    MsQuery query = lastQuery ?? GetQueryClause();
                    DataTable resTable = appBLL.GetRevertDetail(query).Tables[0];
                    if (resTable != null && resTable.Rows.Count > 0)
                    {
                        string id = string.Empty;
                        string revertId = string.Empty;
                        string retId = string.Empty;
                        foreach (DataRow dr in resTable.Rows)
                        {
                            // ASSETID and revertId are the fields behind the grid's id and
                            // revertId columns, so these keys match the ones built from grid rows.
                            id = dr["ASSETID"].ToString();
                            revertId = dr["revertId"].ToString();
                            retId = id + "_" + revertId;
                            if (!htIds.Contains(retId))
                            {
                                htIds.Add(retId, retId);
                            }
                        }
                    }
                }
                else
                {
                    // Setting chkAllPage to false fires its handler, which also unticks the
                    // current page.
                    this.htIds.Clear();
                    this.chkAllPage.Checked = false;
                }
                // Ticks on other pages show up when SetCheckBoxSelected runs after each page bind.
                int rCount = dataGridView1.Rows.Count;
                DataGridViewCheckBoxCell checkCell = null;
                for (int i = 0; i < rCount; i++)
                {
                    checkCell = this.dataGridView1.Rows[i].Cells["isSelected"] as DataGridViewCheckBoxCell;
                    if (IsCheck)
                    {
                        checkCell.Value = "1";
                    }
                    else
                    {
                        checkCell.Value = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 绑定网格数据
        /// </summary>
        /// <returns></returns>
        protected int BindAccessGrid(string strTableName, string strQueryField, string strPk, string strQueryCondition)
        {
            PageParams pp = new PageParams();
            // Page size and index come from the pager, so the same call serves the first query and
            // every later page change.
            pp.PageSize = this.pager1.PageSize;
            pp.PageIndex = this.pager1.PageCurrent;

            pp.TableName = strTableName;
            pp.QueryFieldName = strQueryField;
            pp.QueryCondition = strQueryCondition;
            pp.PrimaryKey = strPk;

            PageDataBLL pdBLL = new PageDataBLL();
            DataSet ds = pdBLL.QueryDataTable(pp);//统一返回的ds
            DataTable dt = ds.Tables[0];
            // DataSource is cleared before rebinding through the pager's binding source, so the
            // grid rebuilds its rows from the new page table.
            dataGridView1.DataSource = null;
            this.pager1.bindingSource.DataSource = dt;
            this.pager1.bindingNavigator.BindingSource = this.pager1.bindingSource;
            dataGridView1.DataSource = pager1.bindingSource;
            // Ticks are reapplied after binding because freshly bound rows start unticked.
            SetCheckBoxSelected();
            btnRefresh.PerformClick();
            // The total row count goes back to the pager, which uses it for its page count.
            return pdBLL.GetTotalCount(pp);
        }

        //已选中的记录同时显示选中状态
        private void SetCheckBoxSelected()
        {
            // Cells are only ever set to "1" here, never back to "0", because rebound rows already
            // start clear.
            if (htIds != null && htIds.Count > 0)
            {
                int rCount = dataGridView1.Rows.Count;
                DataGridViewCheckBoxCell checkCell = null;
                string id = string.Empty;
                string revertId = string.Empty;
                string retId = string.Empty;
                for (int i = 0; i < rCount; i++)
                {
                    id = dataGridView1.Rows[i].Cells["id"].Value.ToString();
                    revertId = dataGridView1.Rows[i].Cells["revertId"].Value.ToString();
                    retId = id + "_" + revertId;
                    if (htIds.Contains(retId))
                    {
                        checkCell = this.dataGridView1.Rows[i].Cells["isSelected"] as DataGridViewCheckBoxCell;
                        checkCell.Value = "1";
                    }
                }
            }
        }

        //获取查询条件
        private MsQuery GetQueryClause()
        {
            // " 1=1 " lets every condition begin with AND. For example, user ids "3,7" and state
            // "02" give " 1=1 AND $$revertUserId$$ IN (3,7)  and $$revertState$$='02' ".
            MsQuery query = new MsQuery();

            // The hidden boxes hold comma-separated ids that are placed as they are inside IN
            // (...).
            string strUserId = this.hid_txtUserId.Text;
            string strDeptId = this.hid_txtDeptId.Text;
            string strAstType = this.hid_txtAstType.Text;
            string dStart = dtpRegStart.Text.Trim();
            string dEnd = dtpRegEnd.Text.Trim();

            //构建查询条件
            String sqlWhere = " 1=1 ";
            //经办人
            if (!string.IsNullOrEmpty(strUserId))
            {
                sqlWhere += "AND $$revertUserId$$ IN (" + strUserId + ") ";
            }
            //经办部门
            if (!string.IsNullOrEmpty(strDeptId))
            {
                sqlWhere += "AND $$revertDeptId$$ IN (" + strDeptId + ") ";
            }
            //状态
            if (!string.IsNullOrEmpty(cmbState.SelectedValue.ToString()))
            {
                sqlWhere = sqlWhere +" and $$revertState$$='" + cmbState.SelectedValue + "' ";
            }
            //资产类别
            if (!string.IsNullOrEmpty(strAstType))
            {
                sqlWhere += "AND $$assetType$$ IN (" + strAstType + ") ";
            }
            //开始时间
            if (!string.IsNullOrEmpty(dStart) && !string.IsNullOrEmpty(dEnd))
            {
                sqlWhere += "AND $$revertDt$$>='" + dStart + "' " + "AND $$revertDt$$<='" + dEnd + "' ";
            }
            else
            {
                if (!string.IsNullOrEmpty(dStart))
                {
                    sqlWhere += "AND $$revertDt$$>='" + dStart + "' ";
                }
                if (!string.IsNullOrEmpty(dEnd))
                {
                    sqlWhere += "AND $$revertDt$$<='" + dEnd + "' ";
                }
            }

            query.queryText = sqlWhere;
            // rangType is sent along with the where-clause on every query built here.
            query.rangType = "028001";
            return query;
        }


        //查询前先对应页码的网格进行刷新
        private int pager1_EventPaging(EventPagingArg e)
        {
            ApplyBLL appBLL = new ApplyBLL();
            // Paging keeps the last query's filter; the panel is read only if no query has run
            // yet.
            MsQuery query = lastQuery ?? GetQueryClause();
            //调用DataPager自定义托管控件分页显示
            string tableName = appBLL.GetRevertDetailSQL(query);
            string queryField = "*";
            string primaryKey = "ID";
            string queryCondition = "";
            return BindAccessGrid(tableName, queryField, primaryKey, queryCondition);//返回总笔数
        }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposing the components container releases the designer-created components before
            // the base form cleans up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(eam_revert_detail));
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.isSelected = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.revertId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.assetCode = new System.Windows.Forms.DataGridViewLinkColumn();
            this.assetName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.assetCategory = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.revertCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.revertDept = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.revertUser = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.signTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.confirmTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.state = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.memo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.hid_txtAstType = new System.Windows.Forms.TextBox();
            this.pbSelAstType = new System.Windows.Forms.PictureBox();
            this.txtAssetType = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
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
            this.btnQuery = new System.Windows.Forms.Button();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.btnReport = new System.Windows.Forms.Button();
            this.pager1 = new Callemex.UserControlPager.Pager();
            this.chkAll = new System.Windows.Forms.CheckBox();
            this.chkAllPage = new System.Windows.Forms.CheckBox();
            this.dataGridViewCheckBoxColumn1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbSelAstType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSelDept)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSelUser)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            |System.Windows.Forms.AnchorStyles.Left) 
            |System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.isSelected,
            this.revertId,
            this.assetCode,
            this.assetName,
            this.assetCategory,
            this.revertCode,
            this.revertDept,
            this.revertUser,
            this.signTime,
            this.confirmTime,
            this.state,
            this.memo,
            this.id});
            this.dataGridView1.GridColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.dataGridView1.Location = new System.Drawing.Point(9, 148);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(756, 511);
            this.dataGridView1.TabIndex = 1;
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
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
            // revertId
            // 
            this.revertId.DataPropertyName = "REVERTID";
            this.revertId.HeaderText = "revertId";
            this.revertId.Name = "revertId";
            this.revertId.Visible = false;
            // 
            // assetCode
            // 
            this.assetCode.DataPropertyName = "ASSETCODE";
            this.assetCode.HeaderText = "资产编号";
            this.assetCode.Name = "assetCode";
            this.assetCode.Text = "";
            // 
            // assetName
            // 
            this.assetName.DataPropertyName = "ASSETNAME";
            this.assetName.HeaderText = "资产名称";
            this.assetName.Name = "assetName";
            // 
            // assetCategory
            // 
            this.assetCategory.DataPropertyName = "ASSETCATEGORY";
            this.assetCategory.HeaderText = "资产分类";
            this.assetCategory.Name = "assetCategory";
            // 
            // revertCode
            // 
            this.revertCode.DataPropertyName = "REVERTCODE";
            this.revertCode.HeaderText = "单据编号";
            this.revertCode.Name = "revertCode";
            this.revertCode.Width = 120;
            // 
            // revertDept
            // 
            this.revertDept.DataPropertyName = "REVERTEPTNAME";
            this.revertDept.HeaderText = "经办部门";
            this.revertDept.Name = "revertDept";
            this.revertDept.Visible = false;
            // 
            // revertUser
            // 
            this.revertUser.DataPropertyName = "REVERTUSERNAME";
            this.revertUser.HeaderText = "经办人员";
            this.revertUser.Name = "revertUser";
            this.revertUser.Width = 120;
            // 
            // signTime
            // 
            this.signTime.DataPropertyName = "REVERTDATE";
            this.signTime.HeaderText = "登记时间";
            this.signTime.Name = "signTime";
            // 
            // confirmTime
            // 
            this.confirmTime.DataPropertyName = "CONFIRMTIME";
            this.confirmTime.HeaderText = "确认时间";
            this.confirmTime.Name = "confirmTime";
            // 
            // state
            // 
            this.state.DataPropertyName = "REVERTSTATE";
            this.state.HeaderText = "单据状态";
            this.state.Name = "state";
            this.state.Width = 80;
            // 
            // memo
            // 
            this.memo.DataPropertyName = "REVERTMEMO";
            this.memo.HeaderText = "退库备注";
            this.memo.Name = "memo";
            // 
            // id
            // 
            this.id.DataPropertyName = "ASSETID";
            this.id.HeaderText = "id";
            this.id.Name = "id";
            this.id.Visible = false;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            |System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(19, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 18;
            this.label1.Text = "查询条件";
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            |System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.hid_txtAstType);
            this.panel1.Controls.Add(this.pbSelAstType);
            this.panel1.Controls.Add(this.txtAssetType);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.dtpRegEnd);
            this.panel1.Controls.Add(this.dtpRegStart);
            this.panel1.Controls.Add(this.lbl_insDt);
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
            this.panel1.Controls.Add(this.btnQuery);
            this.panel1.Controls.Add(this.btnRefresh);
            this.panel1.Location = new System.Drawing.Point(9, 14);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(755, 96);
            this.panel1.TabIndex = 19;
            // 
            // hid_txtAstType
            // 
            this.hid_txtAstType.Location = new System.Drawing.Point(344, 63);
            this.hid_txtAstType.Name = "hid_txtAstType";
            this.hid_txtAstType.Size = new System.Drawing.Size(34, 21);
            this.hid_txtAstType.TabIndex = 128;
            this.hid_txtAstType.Visible = false;
            // 
            // pbSelAstType
            // 
            this.pbSelAstType.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbSelAstType.Image = ((System.Drawing.Image)(resources.GetObject("pbSelAstType.Image")));
            this.pbSelAstType.Location = new System.Drawing.Point(308, 63);
            this.pbSelAstType.Name = "pbSelAstType";
            this.pbSelAstType.Size = new System.Drawing.Size(20, 20);
            this.pbSelAstType.TabIndex = 127;
            this.pbSelAstType.TabStop = false;
            this.pbSelAstType.Click += new System.EventHandler(this.pbSelAstType_Click);
            // 
            // txtAssetType
            // 
            this.txtAssetType.Enabled = false;
            this.txtAssetType.Location = new System.Drawing.Point(98, 63);
            this.txtAssetType.Name = "txtAssetType";
            this.txtAssetType.Size = new System.Drawing.Size(199, 21);
            this.txtAssetType.TabIndex = 126;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(27, 67);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 125;
            this.label3.Text = "资产类别：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(595, 41);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(11, 12);
            this.label4.TabIndex = 124;
            this.label4.Text = "-";
            // 
            // dtpRegEnd
            // 
            this.dtpRegEnd.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dtpRegEnd.Location = new System.Drawing.Point(610, 37);
            this.dtpRegEnd.Name = "dtpRegEnd";
            this.dtpRegEnd.Size = new System.Drawing.Size(125, 21);
            this.dtpRegEnd.TabIndex = 122;
            this.dtpRegEnd.ValueChanged += new System.EventHandler(this.dtpRegEnd_ValueChanged);
            // 
            // dtpRegStart
            // 
            this.dtpRegStart.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dtpRegStart.Location = new System.Drawing.Point(466, 37);
            this.dtpRegStart.Name = "dtpRegStart";
            this.dtpRegStart.Size = new System.Drawing.Size(125, 21);
            this.dtpRegStart.TabIndex = 121;
            this.dtpRegStart.ValueChanged += new System.EventHandler(this.dtpRegStart_ValueChanged);
            // 
            // lbl_insDt
            // 
            this.lbl_insDt.AutoSize = true;
            this.lbl_insDt.Location = new System.Drawing.Point(395, 41);
            this.lbl_insDt.Name = "lbl_insDt";
            this.lbl_insDt.Size = new System.Drawing.Size(65, 12);
            this.lbl_insDt.TabIndex = 123;
            this.lbl_insDt.Text = "登记时间：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(27, 41);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 83;
            this.label2.Text = "单据状态：";
            // 
            // cmbState
            // 
            this.cmbState.FormattingEnabled = true;
            this.cmbState.Location = new System.Drawing.Point(98, 37);
            this.cmbState.Name = "cmbState";
            this.cmbState.Size = new System.Drawing.Size(230, 20);
            this.cmbState.TabIndex = 82;
            // 
            // hid_txtDeptId
            // 
            this.hid_txtDeptId.Location = new System.Drawing.Point(339, 37);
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
            this.txtDeptName.Location = new System.Drawing.Point(466, 10);
            this.txtDeptName.Name = "txtDeptName";
            this.txtDeptName.ReadOnly = true;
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
            this.lbl_useDeptId.Text = "经办部门：";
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
            this.txtUserName.Location = new System.Drawing.Point(98, 10);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.ReadOnly = true;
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
            this.lbl_useUserId.Text = "经办人员：";
            // 
            // btnClear
            // 
            this.btnClear.Image = ((System.Drawing.Image)(resources.GetObject("btnClear.Image")));
            this.btnClear.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClear.Location = new System.Drawing.Point(549, 62);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(63, 23);
            this.btnClear.TabIndex = 127;
            this.btnClear.Text = "清 空";
            this.btnClear.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnQuery
            // 
            this.btnQuery.Image = ((System.Drawing.Image)(resources.GetObject("btnQuery.Image")));
            this.btnQuery.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnQuery.Location = new System.Drawing.Point(468, 62);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(63, 23);
            this.btnQuery.TabIndex = 16;
            this.btnQuery.Text = "查 询";
            this.btnQuery.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnQuery.UseVisualStyleBackColor = true;
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Location = new System.Drawing.Point(481, 65);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(40, 15);
            this.btnRefresh.TabIndex = 130;
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // btnReport
            // 
            this.btnReport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReport.Image = ((System.Drawing.Image)(resources.GetObject("btnReport.Image")));
            this.btnReport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnReport.Location = new System.Drawing.Point(702, 119);
            this.btnReport.Name = "btnReport";
            this.btnReport.Size = new System.Drawing.Size(63, 23);
            this.btnReport.TabIndex = 21;
            this.btnReport.Text = "报 表";
            this.btnReport.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnReport.UseVisualStyleBackColor = true;
            this.btnReport.Click += new System.EventHandler(this.btnReport_Click);
            // 
            // pager1
            // 
            this.pager1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            |System.Windows.Forms.AnchorStyles.Right)));
            this.pager1.Location = new System.Drawing.Point(9, 661);
            this.pager1.Name = "pager1";
            this.pager1.NMax = 0;
            this.pager1.PageCount = 0;
            this.pager1.PageCurrent = 0;
            this.pager1.PageSize = 20;
            this.pager1.Size = new System.Drawing.Size(756, 30);
            this.pager1.TabIndex = 23;
            this.pager1.EventPaging += new Callemex.UserControlPager.EventPagingHandler(this.pager1_EventPaging);
            // 
            // chkAll
            // 
            this.chkAll.AutoSize = true;
            this.chkAll.Location = new System.Drawing.Point(141, 126);
            this.chkAll.Name = "chkAll";
            this.chkAll.Size = new System.Drawing.Size(72, 16);
            this.chkAll.TabIndex = 25;
            this.chkAll.Text = "全部全选";
            this.chkAll.UseVisualStyleBackColor = true;
            this.chkAll.CheckedChanged += new System.EventHandler(this.chkAll_CheckedChanged);
            // 
            // chkAllPage
            // 
            this.chkAllPage.AutoSize = true;
            this.chkAllPage.Location = new System.Drawing.Point(54, 126);
            this.chkAllPage.Name = "chkAllPage";
            this.chkAllPage.Size = new System.Drawing.Size(72, 16);
            this.chkAllPage.TabIndex = 24;
            this.chkAllPage.Text = "单页全选";
            this.chkAllPage.UseVisualStyleBackColor = true;
            this.chkAllPage.CheckedChanged += new System.EventHandler(this.chkAllPage_CheckedChanged);
            // 
            // dataGridViewCheckBoxColumn1
            // 
            this.dataGridViewCheckBoxColumn1.FalseValue = "0";
            this.dataGridViewCheckBoxColumn1.HeaderText = "";
            this.dataGridViewCheckBoxColumn1.Name = "dataGridViewCheckBoxColumn1";
            this.dataGridViewCheckBoxColumn1.TrueValue = "1";
            this.dataGridViewCheckBoxColumn1.Width = 20;
            // 
            // eam_revert_detail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(774, 703);
            this.Controls.Add(this.chkAll);
            this.Controls.Add(this.chkAllPage);
            this.Controls.Add(this.pager1);
            this.Controls.Add(this.btnReport);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panel1);
            this.Name = "eam_revert_detail";
            this.Text = "资产退库明细查询";
            this.Load += new System.EventHandler(this.eam_revert_detail_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbSelAstType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSelDept)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSelUser)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        } 

        #endregion

        //退库记录查询网格
        private DataGridView dataGridView1;
        private Label label1;
        private Panel panel1;
        /// <summary>
        /// Hidden box holding the asset-type codes chosen in the type picker; it is read by
        /// GetQueryClause and emptied by doClearQuery.
        /// </summary>
        private TextBox hid_txtAstType;
        private PictureBox pbSelAstType;
        private TextBox txtAssetType;
        private Label label3;
        private Label label4;
        private Button btnQuery;
        private DateTimePicker dtpRegEnd;
        /// <summary>
        /// While its custom format is blank, this picker's Text trims to empty and no start bound
        /// is added.
        /// </summary>
        private DateTimePicker dtpRegStart;
        private Label lbl_insDt;
        private Label label2;
        /// <summary>
        /// Its SelectedValue decides whether a state clause is added; doClearQuery resets it to
        /// index 0.
        /// </summary>
        private ComboBox cmbState;
        private TextBox hid_txtDeptId;
        /// <summary>
        /// Hidden box holding the comma-separated ids from the user selector, used as an IN list.
        /// </summary>
        private TextBox hid_txtUserId;
        private PictureBox pbSelDept;
        private TextBox txtDeptName;
        private Label lbl_useDeptId;
        private PictureBox pbSelUser;
        private TextBox txtUserName;
        private Label lbl_useUserId;
        private Button btnReport;
        /// <summary>
        /// Its EventPaging handler fetches each page; BindGridView resets it to page one and 10
        /// rows on every query.
        /// </summary>
        private Pager pager1;
        /// <summary>
        /// Its TrueValue is "1" and FalseValue "0", so the code writes those strings into cells
        /// while reads through EditedFormattedValue yield "True" or "False".
        /// </summary>
        private DataGridViewCheckBoxColumn isSelected;
        //退库转借主表id
        private DataGridViewTextBoxColumn revertId;
        //资产编号
        private DataGridViewLinkColumn assetCode;
        //资产名称
        private DataGridViewTextBoxColumn assetName;
        //资产分类
        private DataGridViewTextBoxColumn assetCategory;
        //退库编号
        private DataGridViewTextBoxColumn revertCode;
        //退库部门
        private DataGridViewTextBoxColumn revertDept;
        //退库人
        private DataGridViewTextBoxColumn revertUser;
        //登记时间
        private DataGridViewTextBoxColumn signTime;
        //确认时间
        private DataGridViewTextBoxColumn confirmTime;
        //退库状态
        private DataGridViewTextBoxColumn state;
        //退库备注
        private DataGridViewTextBoxColumn memo;
        //资产id
        private DataGridViewTextBoxColumn id;
        //清空查询条件按钮
        private Button btnClear;
        //隐藏按钮（焦点跳出）
        private System.Windows.Forms.Button btnRefresh;
        //全部全选
        private CheckBox chkAll;
        //单页全选
        private CheckBox chkAllPage;
        private DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn1;
    }
}
