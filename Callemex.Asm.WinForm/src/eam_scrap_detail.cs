/*
 * Shows a paged list of asset scrap records, filtered by handler, department, state, asset type
 * and registration time, and prints a report for the records the user ticks. Every query goes
 * through GetQueryClause, which reads the filter controls; BindGridView resets the pager to page 1
 * and binds, and pager1_EventPaging rebinds when the page changes. Ticked rows are kept in htIds
 * under keys of the form "assetId_scrapId", so a tick survives paging. The single-page and
 * all-pages checkboxes and single cell clicks all update htIds, and SetCheckBoxSelected restores
 * the ticks after each rebind. The report button turns htIds into two matching id lists, shows the
 * report and then clears every tick.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using Callemex.Utils;
using Callemex.Interface;
using Callemex.Message;
using Callemex.UserControlPager;
using Callemex.SysDictionary;
using Callemex.SysDictionary.WinForm;
using Callemex.SysLogin;
using Callemex.SysLogin.WinForm;
using FastReport;

namespace Callemex.Asm.WinForm
{
    /// <summary>
    /// 资产处置明细查询
    /// </summary>
    public partial class eam_scrap_detail : Form
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Builds the form and runs the first query, so the grid is filled before Load fires.
        /// </summary>
        public eam_scrap_detail()
        {
            #region 报表多语言支持
            // The report localisation file is loaded before any report is built, so later
            // ViewReport calls show their UI in that locale.
            string frlPath = Callemex.Utils.Common.SysRootPath() + @"bin\Localization\Chinese (Simplified).frl";
            FastReport.Utils.Res.LoadLocale(frlPath);
            #endregion

            InitializeComponent();
            // Opening the calendar also switches the picker to a visible format, even if the user
            // then keeps the same value and ValueChanged never fires.
            dtpRegStart.DropDown += dtpRegStart_ValueChanged;
            dtpRegEnd.DropDown += dtpRegEnd_ValueChanged;
            // With auto columns off, only the designer columns appear, and each is filled by its
            // DataPropertyName from the query result.
            dataGridView1.AutoGenerateColumns = false;
            // Must run before BindGridView, because GetQueryClause reads cmbState.SelectedValue
            // and the date picker texts.
            InitComboBox();
            //gridView数据绑定
            BindGridView();
        }

        /// <summary>
        /// Opens the range selector with the current names and ids. On OK it stores the chosen ids
        /// as a comma list in the hidden box, which GetQueryClause puts inside an IN (...) clause.
        /// </summary>
        private void pbSelUser_Click(object sender, EventArgs e)
        {
            string corpIds = "0";
            sys_range_select user = new sys_range_select(corpIds, txtUserName.Text, hid_txtUserId.Text.Trim());
            if (user.ShowDialog() == DialogResult.OK)
            {
                string[] userIds = user.SelectIds.Split(',');
                string[] userNames = user.SelectNames.Split(',');

                hid_txtUserId.Text = user.SelectIds;
                txtUserName.Text = user.SelectNames;
                pbSelAstType.Focus();
            }
            user.Dispose();
        }

        /// <summary>
        /// Same flow as pbSelUser_Click, but for departments. The ids go into hid_txtDeptId and the
        /// trimmed names are shown.
        /// </summary>
        private void pbSelDept_Click(object sender, EventArgs e)
        {
            string corpIds = "1";
            sys_range_select dept = new sys_range_select(corpIds, txtDeptName.Text, hid_txtDeptId.Text.Trim());
            if (dept.ShowDialog() == DialogResult.OK)
            {
                string[] deptIds = dept.SelectIds.Split(',');
                string[] deptNames = dept.SelectNames.Split(',');

                hid_txtDeptId.Text = dept.SelectIds;
                txtDeptName.Text = dept.SelectNames.Trim();
            }
            dept.Dispose();
        }

        /// <summary>
        /// Lets the user pick an asset type. The chosen code goes into hid_txtAstType for the IN
        /// clause and the name into the read-only box. Cancelling leaves both unchanged.
        /// </summary>
        private void pbSelAstType_Click(object sender, EventArgs e)
        {
            dic_dicType_select f = new dic_dicType_select(hid_txtAstType.Text, txtAssetType.Text, "1", "003");
            if (null != f)
            {
                if (f.ShowDialog() == DialogResult.OK)
                {
                    hid_txtAstType.Text = f.selectCode;
                    txtAssetType.Text = f.selectName;
                }
                f.Dispose();
            }
        }

        private void dataGridView1_MouseMove(object sender, MouseEventArgs e)
        {
        }


        /// <summary>
        /// Clears the default selection of the first row, then applies the shared grid style to
        /// dataGridView1 by reference.
        /// </summary>
        private void eam_scrap_detail_Load(object sender, EventArgs e)
        {
            if (dataGridView1.Rows.Count > 0)
            {
                dataGridView1.Rows[0].Selected = false;
            }
            SetControlStyle ss = new SetControlStyle();
            ss.SetGridViewStyle(ref dataGridView1);
        }



        /// <summary>
        /// While CustomFormat is "  " the picker text is blank and GetQueryClause skips the date.
        /// Switching to "yyyy-MM-dd HH:mm" makes the text a real bound, for example "2020-01-05
        /// 08:30".
        /// </summary>
        private void dtpRegStart_ValueChanged(object sender, EventArgs e)
        {
            dtpRegStart.Format = DateTimePickerFormat.Custom;
            dtpRegStart.CustomFormat = "yyyy-MM-dd HH:mm";
        }

        private void dtpRegEnd_ValueChanged(object sender, EventArgs e)
        {
            dtpRegEnd.Format = DateTimePickerFormat.Custom;
            dtpRegEnd.CustomFormat = "yyyy-MM-dd HH:mm";
        }

        /// <summary>
        /// Runs a fresh query with the current filters and always starts again from page 1.
        /// </summary>
        private void btnQuery_Click(object sender, EventArgs e)
        {
            BindGridView();
        }

        /// <summary>
        /// Resets the pager to page 1 with 20 rows per page, builds the detail SQL from the filters
        /// and binds it as the paged table source with primary key ID. The total count that
        /// BindAccessGrid returns is not used here. Any error is shown as a message, and the grid
        /// keeps what it had.
        /// </summary>
        private void BindGridView()
        {
            try
            {
                ScrapBLL scrap = new ScrapBLL();

                pager1.PageCurrent = 1;
                pager1.PageSize = 20;
                pager1.Bind();

                MsQuery query = GetQueryClause();
                string strTableName = scrap.GetScrapDetailSQL(query);
                string strQueryField = "*";
                string strPk = "ID";
                string strQueryCondition = "";
                BindAccessGrid(strTableName, strQueryField, strPk, strQueryCondition);

                query = null;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// 初始化下拉列表
        /// </summary>
        private void InitComboBox()
        {
            // Fills the state combo from dictionary "109" with a "--请选择--" entry. It then blanks
            // both date pickers so no date filter applies until the user opens one.
            try
            {
                DictionaryInterface first = new DictionaryInterface();
                first.BindComboBox(ref cmbState, "109", true, "--请选择--");

                dtpRegStart.Format = DateTimePickerFormat.Custom;
                dtpRegStart.CustomFormat = "  ";
                dtpRegEnd.Format = DateTimePickerFormat.Custom;
                dtpRegEnd.CustomFormat = "  ";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

        }

        /// <summary>
        /// 清空查询条件
        /// </summary>
        private void doClearQuery()
        {
            // Blanking CustomFormat makes each picker's Text empty, which GetQueryClause treats as
            // "no bound". It does not clear the picker Value.
            dtpRegStart.Format = DateTimePickerFormat.Custom;
            dtpRegStart.CustomFormat = "  ";
            dtpRegEnd.Format = DateTimePickerFormat.Custom;
            dtpRegEnd.CustomFormat = "  ";
            txtDeptName.Text = string.Empty;
            txtUserName.Text = string.Empty;
            hid_txtDeptId.Text = string.Empty;
            hid_txtUserId.Text = string.Empty;
            // Selects the first combo entry. This does not rerun the query, and the ticks in htIds
            // are kept.
            cmbState.SelectedIndex = 0;
            txtAssetType.Text = string.Empty;
            hid_txtAstType.Text = string.Empty;
        }

        /// <summary>
        /// Clicking the asset-code link opens the asset view. Clicking the tick column adds or
        /// removes that row's key in htIds. Header clicks (RowIndex -1) are ignored.
        /// </summary>
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                Rectangle workingArea = new Rectangle();
                workingArea = Screen.GetWorkingArea(this);

                // The hidden id and scrapId columns hold ASSETID and SCRAPID. Together they form
                // the selection key.
                string assetId = dataGridView1.Rows[e.RowIndex].Cells["id"].Value.ToString();
                string scrapId = dataGridView1.Rows[e.RowIndex].Cells["scrapId"].Value.ToString();

                DataGridViewColumn column = dataGridView1.Columns[e.ColumnIndex];

                if (column is DataGridViewLinkColumn)
                {
                    eam_mgtframe_view assetView = null;
                    assetView = new eam_mgtframe_view(assetId);
                    if (null != assetView)
                    {
                        // The view is sized from the screen's working area. For a 1920x1080 area
                        // it is 1248 wide and 864 high.
                        assetView.Height = (int)(workingArea.Height * 0.8);
                        assetView.Width = (int)(workingArea.Width * 0.65);
                        assetView.ShowDialog();
                        assetView.Dispose();
                    }
                }
                else if (column is DataGridViewCheckBoxColumn)
                {
                    DataGridViewCheckBoxCell cell = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewCheckBoxCell;
                    // EditedFormattedValue is read because the cell's Value is not yet committed
                    // while the tick is being edited. It gives "True" or "False".
                    string strIsSelected = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue.ToString();
                    // The key joins both ids, so the same asset in two scrap records gives two
                    // keys. For example, asset 12 in scrap 5 gives "12_5".
                    string keyIds = assetId + "_" + scrapId;
                    if (strIsSelected.Equals("True") && !htIds.Contains(keyIds))
                    {
                        htIds.Add(keyIds, keyIds);
                    }
                    else if (strIsSelected.Equals("False") && htIds.Contains(keyIds))
                    {
                        htIds.Remove(keyIds);
                    }
                }
            }
        }

        /// <summary>
        /// Builds "assetIds_scrapIds" from htIds and splits it into the two comma lists. The report
        /// is shown only when something is ticked; after showing it, every tick is cleared.
        /// </summary>
        private void btnReport_Click(object sender, EventArgs e)
        {
            try
            {
                string idsAndScrapIds = GetSelectedId();
                string[] idParts = idsAndScrapIds.Split('_');
                // With htIds empty, GetSelectedId returns "_", so both parts are empty strings and
                // the split still gives two elements.
                string ids = idParts[0].ToString();
                string scrapIds = idParts[1].ToString();
                if (htIds != null && htIds.Count > 0)
                {
                    if (!string.IsNullOrEmpty(ids) && !string.IsNullOrEmpty(scrapIds))
                    {
                        ViewReport(ids, scrapIds);
                        ClearSelection();
                    }
                }
                else
                {
                    MessageBox.Show("请先勾选资产记录！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Loads the report layout from report\scrapDetailReport.frx under the system root and
        /// registers the data set. It shows the report and disposes it afterwards. Data is fetched
        /// only when both id lists are non-empty.
        /// </summary>
        public void ViewReport(string assetId, string scrapId)
        {
            FastReport.Report report = new Report();
            DataSet reportDataSource = null;
            ScrapBLL bll = new ScrapBLL();
            if (!string.IsNullOrEmpty(assetId) && !string.IsNullOrEmpty(scrapId))
            {
                reportDataSource = bll.GetScrapDetailReport(assetId, scrapId);
            }
            string strApp = Callemex.Utils.Common.SysRootPath();
            string frxPath = strApp + "report\\scrapDetailReport.frx";
            report.Load(frxPath);

            report.RegisterData(reportDataSource);
            report.Show();
            report.Dispose();
        }

        /// <summary>
        /// Rebuilds two parallel comma lists from the keys, so position n in each list belongs to
        /// the same record. For {"12_5","13_7"} it returns "12,13_5,7". The order follows the
        /// Hashtable, not the grid.
        /// </summary>
        private string GetSelectedId()
        {
            string assetIds = string.Empty;
            string scrapIds = string.Empty;

            foreach (DictionaryEntry item in htIds)
            {
                string[] idAndScrapId = item.Value.ToString().Split('_');

                assetIds += string.IsNullOrEmpty(assetIds) ? idAndScrapId[0] : ("," + idAndScrapId[0]);
                scrapIds += string.IsNullOrEmpty(scrapIds) ? idAndScrapId[1] : ("," + idAndScrapId[1]);
            }

            return assetIds + "_" + scrapIds;
        }

        /// <summary>
        /// Unticks the visible rows, then resets both select-all boxes. Each reset can raise its
        /// CheckedChanged handler, which also edits htIds. The final Clear leaves htIds empty
        /// whatever those handlers did.
        /// </summary>
        private void ClearSelection()
        {
            int count = dataGridView1.Rows.Count;
            DataGridViewCheckBoxCell checkBox = null;
            for (int i = 0; i < count; i++)
            {
                checkBox = dataGridView1.Rows[i].Cells["isSelected"] as DataGridViewCheckBoxCell;
                // Reads the edited value so that a tick still in edit mode is also reset.
                string isSelected = dataGridView1.Rows[i].Cells["isSelected"].EditedFormattedValue.ToString();
                if (isSelected.Equals("True"))
                {
                    checkBox.Value = "0";
                }
            }

            chkAllPage.Checked = false;
            chkAll.Checked = false;

            htIds.Clear();
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 重置查询操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClear_Click(object sender, EventArgs e)
        {
            doClearQuery();
        }

        #region Pager

        /// <summary>
        /// Ticks or unticks only the rows of the current page and adds or removes their keys.
        /// Unticking leaves keys from other pages in htIds.
        /// </summary>
        private void chkAllPage_CheckedChanged(object sender, EventArgs e)
        {
            int count = dataGridView1.Rows.Count;
            bool isChecked = chkAllPage.Checked;
            DataGridViewCheckBoxCell checkBox = null;

            string assetIds = string.Empty;
            string scrapId = string.Empty;
            string keyIds = string.Empty;
            for (int i = 0; i < count; i++)
            {
                checkBox = dataGridView1.Rows[i].Cells["isSelected"] as DataGridViewCheckBoxCell;
                assetIds = dataGridView1.Rows[i].Cells["id"].Value.ToString();
                scrapId = dataGridView1.Rows[i].Cells["scrapId"].Value.ToString();
                keyIds = assetIds + "_" + scrapId;

                if (isChecked)
                {
                    checkBox.Value = "1";
                    if (!htIds.Contains(keyIds))
                    {
                        htIds.Add(keyIds, keyIds);
                    }
                }
                else
                {
                    checkBox.Value = "0";
                    if (htIds.Contains(keyIds))
                    {
                        htIds.Remove(keyIds);
                    }
                }
            }
        }

        /// <summary>
        /// Ticking loads every record that matches the filters through GetRetireDetail and adds all
        /// their keys, not just the current page. Unticking empties htIds and resets the
        /// single-page box. After either case, every visible row's tick is set to match.
        /// </summary>
        private void chkAll_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                bool isChecked = chkAll.Checked;
                if (isChecked)
                {
                    ScrapBLL bll = new ScrapBLL();
                    MsQuery query = GetQueryClause();
                    DataTable dataSource = bll.GetRetireDetail(query).Tables[0];

                    if (dataSource != null && dataSource.Rows.Count > 0)
                    {
                        string assetId = string.Empty;
                        string scrapId = string.Empty;
                        string keyIds = string.Empty;
                        foreach (DataRow row in dataSource.Rows)
                        {
                            assetId = row["ASSETID"].ToString();
                            // DataTable column lookup ignores case by default, so "scrapId" finds
                            // a SCRAPID column.
                            scrapId = row["scrapId"].ToString();
                            keyIds = assetId + "_" + scrapId;
                            if (!htIds.Contains(keyIds))
                            {
                                htIds.Add(keyIds, keyIds);
                            }
                        }
                    }
                }
                else
                {
                    htIds.Clear();
                    // If chkAllPage was ticked, this raises chkAllPage_CheckedChanged, which
                    // unticks the current page. htIds is already empty at that point.
                    chkAllPage.Checked = false;
                }

                int count = dataGridView1.Rows.Count;
                DataGridViewCheckBoxCell checkBox = null;
                for (int i = 0; i < count; i++)
                {
                    checkBox = dataGridView1.Rows[i].Cells["isSelected"] as DataGridViewCheckBoxCell;
                    if (isChecked)
                    {
                        checkBox.Value = "1";
                    }
                    else
                    {
                        checkBox.Value = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// 绑定分页表格数据
        /// </summary>
        protected int BindAccessGrid(string strTableName, string strQueryField, string strPk, string strQueryCondition)
        {
            // Sends page size, page index, source SQL, fields and key to the paging BLL and binds
            // the result through the pager's shared BindingSource. It returns the total row count,
            // which the pager uses in pager1_EventPaging.
            PageParams param = new PageParams();
            param.PageSize = pager1.PageSize;
            param.PageIndex = pager1.PageCurrent;
            param.TableName = strTableName;
            param.QueryFieldName = strQueryField;
            param.QueryCondition = strQueryCondition;
            param.PrimaryKey = strPk;
            PageDataBLL bll = new PageDataBLL();
            DataSet ds = bll.QueryDataTable(param);
            DataTable dataSource = ds.Tables[0];
            // Detaching the grid first makes it drop the old rows before the new binding source is
            // attached.
            dataGridView1.DataSource = null;
            pager1.bindingSource.DataSource = dataSource;
            pager1.bindingNavigator.BindingSource = pager1.bindingSource;
            dataGridView1.DataSource = pager1.bindingSource;

            // New rows arrive unticked, so ticks are restored from htIds after every bind. This is
            // how selections survive page changes.
            SetCheckBoxSelected();
            btnRefresh.PerformClick();
            return bll.GetTotalCount(param);
        }

        /// <summary>
        /// For each visible row, rebuilds the "assetId_scrapId" key and ticks the row if htIds
        /// holds it. It never unticks rows.
        /// </summary>
        private void SetCheckBoxSelected()
        {
            if (htIds != null && htIds.Count > 0)
            {
                int count = dataGridView1.Rows.Count;
                DataGridViewCheckBoxCell checkBox = null;
                string assetIds = string.Empty;
                string scrapId = string.Empty;
                string keyIds = string.Empty;
                for (int i = 0; i < count; i++)
                {
                    assetIds = dataGridView1.Rows[i].Cells["id"].Value.ToString();
                    scrapId = dataGridView1.Rows[i].Cells["scrapId"].Value.ToString();
                    keyIds = assetIds + "_" + scrapId;
                    if (htIds.Contains(keyIds))
                    {
                        checkBox = dataGridView1.Rows[i].Cells["isSelected"] as DataGridViewCheckBoxCell;
                        checkBox.Value = "1";
                    }
                }
            }
        }

        /// <summary>
        /// Builds the WHERE text from the filter controls. Columns are written as $$name$$ tokens
        /// and passed unchanged to ScrapBLL. The " 1=1 " start lets every clause begin with AND.
        /// Empty controls add no clause.
        /// </summary>
        private MsQuery GetQueryClause()
        {
            MsQuery query = new MsQuery();
            //查询条件拼接
            string userIds = hid_txtUserId.Text;
            string deptIds = hid_txtDeptId.Text;
            string astTypeIds = hid_txtAstType.Text;
            string startDT = dtpRegStart.Text.Trim();
            string endDT = dtpRegEnd.Text.Trim();
            string queryText = " 1=1 ";
            if (!string.IsNullOrEmpty(userIds))
            {
                // The user, department and asset-type ids are inserted as given into IN lists. For
                // example, "3,7" gives "IN (3,7)".
                queryText += "AND $$scrapUserId$$ IN (" + userIds + ") ";
            }
            if (!string.IsNullOrEmpty(deptIds))
            {
                queryText += "AND $$scrapDeptIds$$ IN (" + deptIds + ") ";
            }
            if (!string.IsNullOrEmpty(cmbState.SelectedValue.ToString()))
            {
                // The state value is quoted, and any single quote in it is doubled.
                queryText += " and $$scrapState$$='" + cmbState.SelectedValue.ToString().Replace("'", "''") + "' ";
            }
            if (!string.IsNullOrEmpty(astTypeIds))
            {
                queryText += "AND $$assetType$$ IN (" + astTypeIds + ") ";
            }
            // With both dates set this becomes a closed range. With only one set it becomes a
            // single bound. The blank format on an unopened picker counts as unset.
            if (!string.IsNullOrEmpty(startDT) && !string.IsNullOrEmpty(endDT))
            {
                queryText += "AND $$scrapDt$$>='" + startDT + "' AND $$scrapDt$$<='" + endDT + "' ";
            }
            else
            {
                if (!string.IsNullOrEmpty(startDT))
                {
                    queryText += "AND $$scrapDt$$>='" + startDT + "' ";
                }
                if (!string.IsNullOrEmpty(endDT))
                {
                    queryText += "AND $$scrapDt$$<='" + endDT + "' ";
                }
            }
            query.queryText = queryText;
            // The range type is a fixed value on every query from this form.
            query.rangType = "028001";
            return query;
        }

        /// <summary>
        /// Called by the pager when the page changes. It rebuilds the SQL from the current filters
        /// and binds the pager's current page, returning the total count so the pager can compute
        /// its page count.
        /// </summary>
        private int pager1_EventPaging(EventPagingArg e)
        {
            ScrapBLL bll = new ScrapBLL();
            MsQuery query = GetQueryClause();
            string strTableName = bll.GetScrapDetailSQL(query);
            string strQueryField = "*";
            string strPk = "ID";
            string strQueryCondition = "";
            return BindAccessGrid(strTableName, strQueryField, strPk, strQueryCondition);
        }
        #endregion
    }
}
