/*
 * Runs a paged query over asset requisition detail rows, filtered by requisition user, department,
 * asset category and registration time range, and previews a FastReport report for the rows the
 * user ticks. The filter controls feed GetQueryClause, whose where-clause text ApplyBLL turns into
 * a table expression that BindAccessGrid pages through PageDataBLL into the grid via the pager's
 * binding source. Ticked rows are tracked in htIds under an "assetId_applyId" key, used as both
 * key and value, so ticks survive page changes and are re-applied to the unbound isSelected column
 * after every rebind. The report button joins the keys into two comma lists, shows the report and
 * then clears all selection state.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Callemex.Interface;

using Callemex.UserControlPager;
using Callemex.Asm.Message;
using Callemex.Message;

using Callemex.Utils;
using Callemex.SysDictionary.WinForm;
using Callemex.SysLogin.WinForm;
using FastReport;

namespace Callemex.Asm.WinForm
{
    /// <summary>
    /// 设备领用明细
    /// </summary>
    public partial class eam_apply_detail : Form
    {
        /// <summary>
        /// 选中的编码
        /// </summary>
        private System.Collections.Hashtable htIds = new System.Collections.Hashtable();

        /// <summary>
        /// 构造函数
        /// </summary>
        public eam_apply_detail()
        {
            // The FastReport locale file is loaded from the bin\Localization folder under the
            // system root before the form exists, so every report shown from this form uses those
            // resources.
            string localeFile = Callemex.Utils.Common.SysRootPath() + @"bin\Localization\Chinese (Simplified).frl";
            FastReport.Utils.Res.LoadLocale(localeFile);

            InitializeComponent();
            // Opening a picker's drop-down runs the same handler as a value change, so the date
            // becomes visible even when the user accepts the value already shown, which raises no
            // ValueChanged.
            dtpRegStart.DropDown += dtpRegStart_ValueChanged;
            dtpRegEnd.DropDown += dtpRegEnd_ValueChanged;

            //禁用自动生成列
            this.dataGridView1.AutoGenerateColumns = false;
            // InitComboBox blanks both pickers before the first BindGridView, so their text is
            // empty and the first query has no date filter; AutoGenerateColumns is already off, so
            // only the designer columns, bound by DataPropertyName, appear.
            InitComboBox();

            //绑定列表信息
            BindGridView();
        }

        /// <summary>
        /// 人员选择查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pbSelUser_Click(object sender, EventArgs e)
        {
            // Flag "0" asks the range dialog for persons; the names and ids currently in the boxes
            // are passed in.
            string strFlag = "0";//人员
            Callemex.SysLogin.WinForm.sys_range_select f = new Callemex.SysLogin.WinForm.sys_range_select(strFlag, txtUserName.Text, hid_txtUserId.Text.Trim());
            if (f.ShowDialog() == DialogResult.OK)
            {
                string[] sName = f.SelectIds.Split(new char[] { ',' });
                string[] sCode = f.SelectNames.Split(new char[] { ',' });

                // Only the hidden box matters to the query: GetQueryClause puts its
                // comma-separated ids into the user IN list, while the visible box just shows
                // names.
                hid_txtUserId.Text = f.SelectIds;
                txtUserName.Text = f.SelectNames;

                pbSelAstType.Focus();
            }
            f.Dispose();
        }

        /// <summary>
        /// 部门树形选择查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pbSelDept_Click(object sender, EventArgs e)
        {
            // Flag "1" asks the same dialog for departments; the hidden box receives the ids used
            // by the department filter.
            string strFlag = "1";//部门
            Callemex.SysLogin.WinForm.sys_range_select f
                = new Callemex.SysLogin.WinForm.sys_range_select(strFlag, txtDeptName.Text, hid_txtDeptId.Text);
            if (f.ShowDialog() == DialogResult.OK)
            {
                string[] sName = f.SelectIds.Split(new char[] { ',' });
                string[] sCode = f.SelectNames.Split(new char[] { ',' });

                hid_txtDeptId.Text = f.SelectIds;
                txtDeptName.Text = f.SelectNames.Trim();
            }
            f.Dispose();
        }
        /// <summary>
        /// 资产类别选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pbSelAstType_Click(object sender, EventArgs e)
        {
            //类别为单选
            dic_dicType_select dlg = new dic_dicType_select(this.hid_txtAstType.Text, this.txtAssetType.Text, "1", "003");
            if (null != dlg)
            {
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // The code goes to the hidden box read by the ASM_A1_60 filter; the disabled
                    // text box only displays the name.
                    this.hid_txtAstType.Text = dlg.selectCode;
                    this.txtAssetType.Text = dlg.selectName;
                }
                dlg.Dispose();
            }
        }

        private void dataGridView1_MouseMove(object sender, MouseEventArgs e)
        {
        }


        private void eam_apply_detail_Load(object sender, EventArgs e)
        {
            //去掉全选
            if (this.dataGridView1.Rows.Count > 0)
            {
                // Removes the selection the grid gives its first row after binding, then the
                // shared style is applied.
                this.dataGridView1.Rows[0].Selected = false;
            }
            SetControlStyle controlStyle = new SetControlStyle();
            //表格样式
            controlStyle.SetGridViewStyle(ref dataGridView1);
        }

        #region --------------------查询区域--------------

        /// <summary>
        /// start日期选择触发事件，改变页面日期格式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dtpRegStart_ValueChanged(object sender, EventArgs e)
        {
            // Pickers start with a blank custom format, so their Text is whitespace; switching to
            // this format is what makes the value appear as text such as a yyyy-MM-dd HH:mm date,
            // which GetQueryClause then adds as a filter.
            dtpRegStart.Format = DateTimePickerFormat.Custom;
            dtpRegStart.CustomFormat = "yyyy-MM-dd HH:mm";
        }

        /// <summary>
        /// end日期选择触发事件，改变页面日期格式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dtpRegEnd_ValueChanged(object sender, EventArgs e)
        {
            dtpRegEnd.Format = DateTimePickerFormat.Custom;
            dtpRegEnd.CustomFormat = "yyyy-MM-dd HH:mm";
        }

        /// <summary>
        /// 绑定列表
        /// </summary>
        private void btnQuery_Click(object sender, EventArgs e)
        {
            BindGridView();
        }

        /// <summary>
        /// 绑定列表
        /// </summary>
        private void BindGridView()
        {
            try
            {
                ApplyBLL applyBll = new ApplyBLL();

                // Every new query restarts at page 1 with a fixed page size of 20, whatever page
                // the pager showed before.
                pager1.PageCurrent = 1;
                pager1.PageSize = 20;//人为控制分页记录
                pager1.Bind();

                MsQuery queryInfo = GetQueryClause();

                // The table expression is paged with "*" as fields, "ID" as key and no extra
                // condition; all filtering lives inside the expression.
                string strTableName = applyBll.GetApplyDetailSQL(queryInfo);
                string strQueryField = "*";
                string strPk = "ID";
                string strQueryCondition = "";

                //分页显示信息
                BindAccessGrid(strTableName, strQueryField, strPk, strQueryCondition);
                queryInfo = null;
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 初始化Combox
        /// </summary>
        private void InitComboBox()
        {
            try
            {
                DictionaryInterface bll = new DictionaryInterface();
                // Fills cmbState from dictionary "104" with a leading "--请选择--" entry; the combo
                // is hidden and GetQueryClause never reads it.
                bll.BindComboBox(ref this.cmbState, "104", true, "--请选择--");

                dtpRegStart.Format = DateTimePickerFormat.Custom;
                // A format of two spaces makes the picker look empty; GetQueryClause trims that
                // text to an empty string and skips the date filter.
                dtpRegStart.CustomFormat = "  ";
                dtpRegEnd.Format = DateTimePickerFormat.Custom;
                dtpRegEnd.CustomFormat = "  ";
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 清空查询条件
        /// </summary>
        private void doClearQuery()
        {
            // Back to the blank format removes the date filter, but the pickers' Value is not
            // reset, so the next drop-down shows the earlier date again.
            dtpRegStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            dtpRegStart.CustomFormat = "  ";
            dtpRegEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            dtpRegEnd.CustomFormat = "  ";

            // Visible and hidden boxes are both cleared; the grid is not queried again until the
            // query button is pressed.
            txtDeptName.Text = string.Empty;
            txtUserName.Text = string.Empty;

            hid_txtDeptId.Text = string.Empty;
            hid_txtUserId.Text = string.Empty;

            txtAssetType.Text = string.Empty;
            hid_txtAstType.Text = string.Empty;
        }


        /// <summary>
        /// 点击资产名称打开详细界面
        /// </summary>
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Header clicks arrive with RowIndex -1 and are ignored.
                if (e.RowIndex >= 0)
                {
                    //获取屏幕工作区
                    System.Drawing.Rectangle rect = new System.Drawing.Rectangle();
                    rect = Screen.GetWorkingArea(this);

                    // Both hidden key columns are read for any clicked cell; id carries ASSETID,
                    // used by the detail view and the selection key.
                    string id = dataGridView1.Rows[e.RowIndex].Cells["id"].Value.ToString();
                    string applyId = dataGridView1.Rows[e.RowIndex].Cells["applyId"].Value.ToString();
                    DataGridViewColumn dgvColumn = dataGridView1.Columns[e.ColumnIndex];
                    if (dgvColumn is DataGridViewLinkColumn)
                    {
                        eam_mgtframe_view dlg = null;
                        dlg = new eam_mgtframe_view(id);
                        if (null != dlg)
                        {
                            //屏幕工作区高度的80%、宽度的65%
                            dlg.Height = (int)(rect.Height * 0.8);
                            // The detail view is sized from the screen working area, e.g. a
                            // 1920x1040 area gives a height of 832 and a width of 1248.
                            dlg.Width = (int)(rect.Width * 0.65);
                            dlg.ShowDialog();
                            dlg.Dispose();
                        }
                    }
                    else if (dgvColumn is DataGridViewCheckBoxColumn)
                    {
                        DataGridViewCheckBoxCell chBoxCell = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewCheckBoxCell;
                        // EditedFormattedValue reflects the click before it is committed to Value,
                        // so "True" means the row is being ticked now.
                        string dgvValue = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue.ToString();
                        // The key format must match chkAllPage, chkAll and SetCheckBoxSelected;
                        // the Contains checks matter because Hashtable.Add throws on an existing
                        // key.
                        string value = id + "_" + applyId;
                        if (dgvValue.Equals("True") && !htIds.Contains(value))
                        {
                            htIds.Add(value, value);
                        }
                        else if (dgvValue.Equals("False") && htIds.Contains(value))
                        {
                            htIds.Remove(value);
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 报表预览
        /// </summary>
        private void btnReport_Click(object sender, EventArgs e)
        {
            try
            {
                //获取选择的资产ID
                string selectedIds = GetSelectedId();
                // GetSelectedId returns "assetIds_applyIds"; with no keys it returns "_", which
                // still splits into two empty parts, so reading index 1 works and the count check
                // below shows the prompt.
                string[] results = selectedIds.Split('_');
                string assetId = results[0].ToString();
                string applyId = results[1].ToString();

                if (htIds != null && htIds.Count > 0)
                {
                    if (!string.IsNullOrEmpty(assetId) && !string.IsNullOrEmpty(applyId))
                    {
                        //报表预览
                        ViewReport(assetId, applyId);
                        // After the preview every tick is dropped, including keys from pages not
                        // on screen.
                        ClearSelection();
                    }
                }
                else
                {
                    MessageBox.Show("请先勾选资产记录！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 报表预览
        /// </summary>
        public void ViewReport(string assetId, string applyId)
        {
            Report rpt = new Report();
            DataSet ds = null;
            ApplyBLL bll = new ApplyBLL();
            // If either id list is empty the data set stays null and is registered as it is.
            if (!string.IsNullOrEmpty(assetId)&&!string.IsNullOrEmpty(applyId))
            {
                ds = bll.GetApplyDetailReport(assetId, applyId);
            }
            string path = Callemex.Utils.Common.SysRootPath();
            // The template is read from report\applyDetailReport.frx under the system root on
            // every preview.
            string reportPath = path + @"report\applyDetailReport.frx";
            rpt.Load(reportPath);
            rpt.RegisterData(ds);
            rpt.Show();
            rpt.Dispose();
        }

        /// <summary>
        /// 获取选中的资产编号
        /// </summary>
        /// <returns></returns>
        private string GetSelectedId()
        {
            string assetIds = string.Empty;
            string applyIds = string.Empty;
            string[] results;
            // Hashtable order is not defined, but both lists are built in the same pass, so the
            // nth asset id pairs with the nth apply id; keys "5_12" and "7_13" give "5,7_12,13" or
            // "7,5_13,12".
            foreach (System.Collections.DictionaryEntry entry in htIds)
            {
                string value = entry.Value.ToString();
                results = value.Split('_');
                assetIds += string.IsNullOrEmpty(assetIds) ? results[0] : "," + results[0];
                applyIds += string.IsNullOrEmpty(applyIds) ? results[1] : "," + results[1];
            }
            return assetIds + "_" + applyIds;
        }

        /// <summary>
        /// 页面选择清空
        /// </summary>
        private void ClearSelection()
        {
            int rowCount = dataGridView1.Rows.Count;
            DataGridViewCheckBoxCell cell = null;
            for (int i = 0; i < rowCount; i++)
            {
                cell = dataGridView1.Rows[i].Cells["isSelected"] as DataGridViewCheckBoxCell;
                string value = dataGridView1.Rows[i].Cells["isSelected"].EditedFormattedValue.ToString();
                // Only ticked cells are written; "0" is the column's FalseValue.
                if (value.Equals("True"))
                {
                    cell.Value = "0";
                }
            }
            // When these were checked, unchecking them runs their CheckedChanged handlers too,
            // which untick visible cells and remove keys; the Clear below then also drops keys
            // from other pages.
            chkAllPage.Checked = false;
            chkAll.Checked = false;
            htIds.Clear();
        }

        /// <summary>
        /// 单页全选
        /// </summary>
        private void chkAllPage_CheckedChanged(object sender, EventArgs e)
        {
            int rowCount = dataGridView1.Rows.Count;
            bool isChecked = chkAllPage.Checked;
            DataGridViewCheckBoxCell cell = null;
            string assetId = string.Empty;
            string applyId = string.Empty;
            string assetIdAndApplyId = string.Empty;
            // Only rows of the page currently loaded are touched; keys from other pages stay in
            // htIds.
            for (int i = 0; i < rowCount; i++)
            {
                cell = dataGridView1.Rows[i].Cells["isSelected"] as DataGridViewCheckBoxCell;
                assetId = dataGridView1.Rows[i].Cells["id"].Value.ToString();
                applyId = dataGridView1.Rows[i].Cells["applyId"].Value.ToString();
                assetIdAndApplyId = assetId + "_" + applyId;
                if (isChecked)
                {
                    // "1" and "0" are the isSelected column's TrueValue and FalseValue.
                    cell.Value = "1";
                    if (!htIds.Contains(assetIdAndApplyId))
                    {
                        htIds.Add(assetIdAndApplyId, assetIdAndApplyId);
                    }
                }
                else
                {
                    cell.Value = "0";
                    if (htIds.Contains(assetIdAndApplyId))
                    {
                        htIds.Remove(assetIdAndApplyId);
                    }
                }
            }
        }

        /// <summary>
        /// 全部全选操作
        /// </summary>
        private void chkAll_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                bool isChecked = chkAll.Checked;
                if (isChecked)
                {
                    ApplyBLL bll = new ApplyBLL();
                    // Same filter as the grid, but GetApplyDetail returns every matching row
                    // rather than one page, so keys for all pages are added and later pages show
                    // them ticked through SetCheckBoxSelected.
                    MsQuery queryInfo = GetQueryClause();
                    //信息查询
                    DataTable dtResult = bll.GetApplyDetail(queryInfo).Tables[0];
                    if (dtResult != null && dtResult.Rows.Count > 0)
                    {
                        string assetId = string.Empty;
                        string applyId = string.Empty;
                        string assetIdAndApplyId = string.Empty;
                        foreach (DataRow dr in dtResult.Rows)
                        {
                            assetId = dr["ASSETID"].ToString();
                            applyId = dr["applyId"].ToString();
                            assetIdAndApplyId = assetId + "_" + applyId;
                            if (!htIds.Contains(assetIdAndApplyId))
                            {
                                htIds.Add(assetIdAndApplyId, assetIdAndApplyId);
                            }
                        }
                    }
                }
                else
                {
                    // Unticking removes every key, then unchecks chkAllPage, whose handler also
                    // runs if it was checked.
                    htIds.Clear();
                    chkAllPage.Checked = false;
                }
                int rowCount = dataGridView1.Rows.Count;
                DataGridViewCheckBoxCell cell = null;

                // The visible page is set to match, since only those cells exist right now.
                for (int i = 0; i < rowCount; i++)
                {
                    cell = dataGridView1.Rows[i].Cells["isSelected"] as DataGridViewCheckBoxCell;
                    if (isChecked)
                    {
                        cell.Value = "1";
                    }
                    else
                    {
                        cell.Value = "0";
                    }
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 清空
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            doClearQuery();
        }

        #endregion

        #region ------------------分页显示共用方法区--------------

        /// <summary>
        /// 显示分页内容
        /// </summary>
        /// <param name="strTableName">表名</param>
        /// <param name="strQueryField">查询域名</param>
        /// <param name="strPk">主键</param>
        /// <param name="strQueryCondition">查询条件</param>
        protected int BindAccessGrid(string strTableName, string strQueryField,
            string strPk, string strQueryCondition)
        {
            // Page size and index come from the pager, so BindGridView's reset to page 1 and the
            // pager's own navigation both end here.
            PageParams pageParams = new PageParams();
            pageParams.PageSize = this.pager1.PageSize;
            pageParams.PageIndex = this.pager1.PageCurrent;
            pageParams.TableName = strTableName;
            pageParams.QueryFieldName = strQueryField;
            pageParams.QueryCondition = strQueryCondition;
            pageParams.PrimaryKey = strPk;
            PageDataBLL bll = new PageDataBLL();

            //分页数据
            DataSet ds = bll.QueryDataTable(pageParams);
            // The first table of the returned set holds this page's rows; the total from
            // GetTotalCount is returned, and the pager event hands it back to the pager.
            DataTable dtTemp = ds.Tables[0];

            // The grid is detached before the binding source gets the new table, so it rebinds to
            // the new rows.
            this.dataGridView1.DataSource = null;
            pager1.bindingSource.DataSource = dtTemp;
            pager1.bindingNavigator.BindingSource = pager1.bindingSource;
            this.dataGridView1.DataSource = pager1.bindingSource;
            // Rebinding recreates the rows and isSelected has no DataPropertyName, so ticks are
            // lost; they are restored from htIds here.
            SetCheckBoxSelected();
            btnRefresh.PerformClick();
            //记录数
            return bll.GetTotalCount(pageParams);
        }

        /// <summary>
        /// 设置CheckBox选中状态
        /// </summary>
        private void SetCheckBoxSelected()
        {
            // With no keys there is nothing to restore; rows without a key keep the unticked state
            // the rebind gave them.
            if (htIds != null && htIds.Count > 0)
            {
                int rowCount = dataGridView1.Rows.Count;
                DataGridViewCheckBoxCell cell = null;
                string assetId = string.Empty;
                string applyId = string.Empty;
                string value = string.Empty;
                for (int i = 0; i < rowCount; i++)
                {
                    assetId = dataGridView1.Rows[i].Cells["id"].Value.ToString();
                    applyId = dataGridView1.Rows[i].Cells["applyId"].Value.ToString();
                    value = assetId + "_" + applyId;
                    if (htIds.Contains(value))
                    {
                        cell = dataGridView1.Rows[i].Cells["isSelected"] as DataGridViewCheckBoxCell;
                        cell.Value = "1";
                    }
                }
            }
        }

        /// <summary>
        /// 分页事件
        /// </summary>
        private int pager1_EventPaging(EventPagingArg e)
        {
            // The paging callback rebuilds the query from the current filter controls, so filter
            // edits made after the last query take effect when the page changes.
            ApplyBLL applyBll = new ApplyBLL();
            MsQuery queryInfo = GetQueryClause();

            string strTableName = applyBll.GetApplyDetailSQL(queryInfo);
            string strQueryField = "*";
            string strPk = "ID";
            string strQueryCondition = "";
            return BindAccessGrid(strTableName, strQueryField, strPk, strQueryCondition);
        }

        #endregion

        #region ------------------组件构建公共方法区--------------

        /// <summary>
        /// 获取查询子句
        /// </summary>
        /// <returns></returns>
        private MsQuery GetQueryClause()
        {
            MsQuery query = new MsQuery();
            string userIds = hid_txtUserId.Text;
            string deptIds = hid_txtDeptId.Text;
            string astTypeIds = hid_txtAstType.Text;           
            string strStartDt = dtpRegStart.Text.Trim();
            string strEndDt = dtpRegEnd.Text.Trim();
            // " 1=1 " lets every following condition start with AND whether or not earlier ones
            // were added.
            StringBuilder sbWhere = new StringBuilder(" 1=1 ");

            if (!string.IsNullOrEmpty(userIds))
            {
                // The id lists go in unquoted as they came from the dialogs, e.g. hidden ids "3,8"
                // give " 1=1 AND $$drawUserId$$ IN (3,8) ".
                sbWhere.Append("AND $$drawUserId$$ IN (" + userIds + ") ");
            }
            if (!string.IsNullOrEmpty(deptIds))
            {
                sbWhere.Append("AND $$drawDeptId$$ IN (" + deptIds + ") ");
            }
            if (!string.IsNullOrEmpty(astTypeIds))
            {
                sbWhere.Append("AND ASM_A1_60 IN (" + astTypeIds + ") ");
            }              
           
            // Each date bound is added only when its picker shows text, so a blank start with a
            // set end gives only the upper bound.
            if (!string.IsNullOrEmpty(strStartDt) && !string.IsNullOrEmpty(strEndDt))
            {
                sbWhere.Append("AND $$drawDt$$>='" + strStartDt + "' " + "AND $$drawDt$$<='" + strEndDt + "' ");
            }
            else
            {
                if (!string.IsNullOrEmpty(strStartDt))
                {
                    sbWhere.Append("AND $$drawDt$$>='" + strStartDt + "' ");
                }
                if (!string.IsNullOrEmpty(strEndDt))
                {
                    sbWhere.Append("AND $$drawDt$$<='" + strEndDt + "' ");
                }
            }
            

            query.queryText = sbWhere.ToString();
            // rangType is the same fixed value for every query built here.
            query.rangType = "028001";
            return query;
        }

        #endregion

    }
}
