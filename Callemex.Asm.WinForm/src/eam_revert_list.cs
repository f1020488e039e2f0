/*
 * Lists assets in a paged grid and lets the user pick some and register them for return through a
 * separate edit dialog. Menu parameters parsed in the constructor choose a status filter, and
 * GetQueryClause combines it with any clause from the search dialog; BindGridView and the pager's
 * paging event both pass that query to BindAccessGrid, which loads one page. Selections are kept
 * in htIds, keyed by asset id, so they survive paging. Row checkboxes, the page and all-results
 * checkboxes, and scanner input all write to htIds. btnRevert_Click validates the selection before
 * opening the return dialog, then clears the selection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Collections;
using Callemex.Message;
using Callemex.Common.WinForm;
using Callemex.UserControlPager;
using Callemex.SysLogin.WinForm;

namespace Callemex.Asm.WinForm
{
    public partial class eam_revert_list : Form
    {
        /// <summary>
        /// Container disposed by the Dispose override in the designer half of this class.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Backing value for operType; when it is non-empty, SetStatusClause lets it override an
        /// operType taken from the menu parameters.
        /// </summary>
        private string _operType = string.Empty;
        public string operType
        {
            get
            {
                return this._operType;
            }
            set
            {
                _operType = value;
            }
        }
        
        /// <summary>
        /// Backing value for clearquery; ClearQueryClause reads it only when the menu parameters
        /// also contain a clearquery key.
        /// </summary>
        private string _clearquery = string.Empty;
        public string clearquery
        {
            get
            {
                return this._clearquery;
            }
            set
            {
                _clearquery = value;
            }
        }
        
        private string _menuId = string.Empty;
        /// <summary>
        /// 菜单ID
        /// </summary>
        public string menuId
        {
            get
            {
                return this._menuId;
            }
            set
            {
                _menuId = value;
            }
        }

        /// <summary>
        /// Key/value pairs parsed from HomeForm.pageParams; the "operType" and "clearquery" keys
        /// drive the status filter and query reset.
        /// </summary>
        Hashtable htParams = new Hashtable();
        /// <summary>
        /// 查询条件
        /// </summary>
        string strQueryClause = string.Empty;
        /// <summary>
        /// 各种资产状态查询条件
        /// </summary>
        string strStatusClause = string.Empty;
        /// <summary>
        /// 被选择部件ID
        /// </summary>
        Hashtable htIds = new Hashtable();
        /// <summary>
        /// Each htIds entry maps an asset id to "assetId,assetCode,dic7,dic3,quantity", built the
        /// same way by every selection path.
        /// </summary>
        string strSelectedId = string.Empty;
        Hashtable htSelAstStatus = new Hashtable();

        public eam_revert_list()
        {
            InitializeComponent();

            // Stops the grid from adding columns for every field in the bound table, so only the
            // designer columns appear and they bind through DataPropertyName.
            dataGridView1.AutoGenerateColumns = false;

            try
            {
                // Parameters arrive as "key=value" pairs joined by '&', e.g.
                // "operType=5&clearquery=1" gives htParams["operType"]="5" and
                // htParams["clearquery"]="1".
                string strPageParams = HomeForm.pageParams;

                if (!string.IsNullOrEmpty(strPageParams))
                {
                    htParams.Clear();

                    string[] pageParamsTemp = strPageParams.Split('&');

                    for (int i = 0; i < pageParamsTemp.Length; i++)
                    {
                        string[] pagePramasOne = pageParamsTemp[i].Split('=');
                        // A pair without '=' makes index 1 out of range, and a repeated key makes
                        // Hashtable.Add throw; either way the catch below shows the message and
                        // the grid is not bound.
                        htParams.Add(pagePramasOne[0], pagePramasOne[1]);
                    }
                }

                //状态筛选条件
                SetStatusClause();

                //查询前，清空查询条件
                ClearQueryClause();

                BindGridView();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 根据菜单设置状态筛选条件
        /// </summary>
        private void SetStatusClause()
        {
            // Both conditions must hold: a non-empty property value replaces the menu value only
            // when the menu already supplied an operType key.
            if (htParams.ContainsKey("operType") && !string.IsNullOrEmpty(_operType))
            {
                //设置界面传递的状态值优先于菜单参数
                htParams["operType"] = operType;
            }

            if (htParams.ContainsKey("operType"))
            {
                // Each case stores a clause with $$status$$ or $$assetStatus$$ placeholders;
                // GetQueryClause passes it on unchanged inside MsQuery.queryText. An unknown value
                // or a missing key leaves strStatusClause empty, so no status filter is applied.
                switch (htParams["operType"].ToString())
                {
                    case "1": //关闭借用
                        //借用处于关闭的资产不允许领用，其他任何状态皆允许领用
                        strStatusClause = "$$assetStatus$$ NOT IN ('001005')";
                        break;
                    case "2":         //领用
                        //闲置
                        strStatusClause = "$$status$$='001001' ";
                        break;
                    case "3":         //报修
                        //故障
                        strStatusClause = "$$status$$ IN ('001002') ";
                        break;
                    case "4":         //报废
                        //闲置、故障
                        strStatusClause = "$$status$$ IN ('001002','001001') ";
                        break;
                    case "5":         //退库
                        //故障、调拨
                        strStatusClause = "$$status$$ IN ('001002','001003') ";
                        break;
                    case "6":         //移库
                        //闲置、故障、调拨、租赁借用
                        strStatusClause = "$$status$$ IN ('001001','001002','001003','001006') ";
                        break;
                    case "7":     //冻结
                        //除借用、报废、已冻结的所有资产
                        strStatusClause = "$$status$$ NOT IN ('001004','001005','001006') ";
                        break;
                    case "8": //打开借用
                        //关闭借用、出售、报废
                        strStatusClause = "$$assetStatus$$ NOT IN ('001005')";
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// 清空查询条件
        /// </summary>
        private void ClearQueryClause()
        {
            if (htParams.ContainsKey("clearquery") && !string.IsNullOrEmpty(_clearquery))
            {
                //设置界面传递的状态值优先于菜单参数
                htParams["operType"] = clearquery;
            }

            // Only the exact string "1" empties the stored query clause; any other value keeps it.
            if (htParams.ContainsKey("clearquery") && htParams["clearquery"].ToString().Equals("1"))
            {
                strQueryClause = string.Empty;
            }
        }

        private void BindGridView()
        {
            try
            {
                AssetBLL assetBll = new AssetBLL();

                MsQuery msQuery = GetQueryClause();

                // Resets the pager to page 1 with 20 rows before loading, so every fresh bind
                // starts from the first page.
                pager1.PageCurrent = 1;
                pager1.PageSize = 20;
                pager1.Bind();

                MsQuery pageQuery = GetQueryClause();

                // The query is turned into a SQL source by AssetBLL and used as the table name, so
                // the page query itself needs no extra condition.
                string tableNames = assetBll.GetAssetListSQL(pageQuery);
                string queryFields = "*";
                string primaryKey = "assetId";
                string queryCondition = "";

                // The total count returned here is not used; paging later goes through
                // pager1_EventPaging.
                BindAccessGrid(tableNames, queryFields, primaryKey, queryCondition);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void dataGridView1_MouseMove(object sender, MouseEventArgs e)
        {
        }

        private void eam_revert_list_Load(object sender, EventArgs e)
        {
            // Clears the default highlight on the first row left by the binding done in the
            // constructor.
            if (dataGridView1.Rows.Count > 0)
            {
                dataGridView1.Rows[0].Selected = false;
            }

            SetControlStyle setControlStyle = new SetControlStyle();
            setControlStyle.SetGridViewStyle(ref dataGridView1);

            txtacccode.Focus();

            // KeyPreview lets the form see keys before the focused control, so this handler runs
            // for Enter while the scan box has focus.
            this.KeyPreview = true;
            this.KeyDown += new KeyEventHandler(eam_mgt_edit_KeyDown);
        }

        void eam_mgt_edit_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && this.txtacccode.Focused)
            {
                // Selecting all the text means the next scan overwrites the previous code instead
                // of appending to it.
                txtacccode.Select(0, this.txtacccode.Text.Length);
                txtacccode.Focus();
            }
        }

        /// <summary>
        /// winform 查询事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnQuery_Click(object sender, EventArgs e)
        {
            eam_mgtquery_search form = null;

            // The search dialog opens only when the menu supplied an operType; without it the
            // button does nothing.
            if (htParams.ContainsKey("operType"))
            {
                form = new eam_mgtquery_search("1", htParams["operType"].ToString(), "");

                //窗口进行自适应:客户跑回显示界面,希望窗口大小高度80%。
                var h = Screen.GetWorkingArea(this);
                if (null != form)
                {
                    form.Height = (int)(h.Height * 0.8);

                    // On OK the dialog's clause replaces the current one, and because
                    // GetQueryClause drops the status clause whenever a query clause exists, the
                    // dialog's clause alone filters the list. Cancel keeps the current list.
                    if (DialogResult.OK == form.ShowDialog())
                    {
                        strQueryClause = form.strClause;
                        BindGridView();
                    }
                    form.Dispose();
                }
            }
        }

        /// <summary>
        /// 退库登记
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRevert_Click(object sender, EventArgs e)
        {
            string strAssetIds = string.Empty;

            strAssetIds = GetSelectedId();

            if (!string.IsNullOrEmpty(strAssetIds))
            {
                dataGridView1.ClearSelection();

                AsmCustomizeBLL cusBll = new AsmCustomizeBLL();
                // ValidateIsCanOperate receives the whole htIds table and returns two parts joined
                // by '_': the first lists assets that are occupied or frozen, the second lists
                // assets whose quantity is not 1. The dialog opens only when both are empty, and
                // the split needs an '_' in the reply for msgParts[1] to exist.
                string msg = cusBll.ValidateIsCanOperate(htIds);
                string[] msgParts = msg.Split('_');
                if (string.IsNullOrEmpty(msgParts[0]))
                {
                    if (string.IsNullOrEmpty(msgParts[1]))
                    {
                        eam_revert_edit revert_edit = null;
                        revert_edit = new eam_revert_edit("", strAssetIds, _operType);
                        // The edit form can call BindGridView through its ReturnListid delegate,
                        // and the list is bound again after the dialog closes anyway.
                        revert_edit.rl += new eam_revert_edit.ReturnListid(BindGridView);

                        //窗口进行自适应:客户跑回显示界面,希望窗口大小高度80%。
                        var h = Screen.GetWorkingArea(this);
                        if (null != revert_edit)
                        {
                            revert_edit.Height = (int)(h.Height * 0.8);
                            revert_edit.ShowDialog();
                            revert_edit.Dispose();
                        }

                        BindGridView();
                    }
                    else
                    {
                        MessageBox.Show("资产" + msgParts[1] + "数量不为 1，不可退库！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else
                {
                    MessageBox.Show("资产" + msgParts[0] + "被占用或冻结，不可退库！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                // Runs on every path once a selection existed, so even a rejected validation
                // empties htIds and unchecks all boxes.
                ClearSelection();
            }
            else
            {
                MessageBox.Show("请先选择要退库的资产！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 鼠标单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

            // Header clicks carry RowIndex -1 and are ignored.
            if (e.RowIndex < 0) { return; };

            var h = Screen.GetWorkingArea(this);

            AssetBLL bll = new AssetBLL();
            DataGridViewColumn dataGridViewClumn = dataGridView1.Columns[e.ColumnIndex];
            //隶属下级_ID
            string affiliateSubordinate = string.Empty;

            string costCenterID = string.Empty;

            string assetCode = string.Empty;

            string isZhanyongcode = string.Empty;
            string isFrozencode = string.Empty;
            string quantity = string.Empty;
            //联接资产名称跳转
            costCenterID = dataGridView1.Rows[e.RowIndex].Cells["assetId"].Value.ToString();
            assetCode = dataGridView1.Rows[e.RowIndex].Cells["assetCode"].Value.ToString();
            isZhanyongcode = dataGridView1.Rows[e.RowIndex].Cells["isZhanYongCode"].Value.ToString();
            isFrozencode = dataGridView1.Rows[e.RowIndex].Cells["isFrozenCode"].Value.ToString();
            quantity = dataGridView1.Rows[e.RowIndex].Cells["quantity"].Value.ToString();
            // A click on the assetCode link column opens the asset's detail view at 80% of the
            // working-area height and 65% of its width.
            if (dataGridViewClumn is DataGridViewLinkColumn)
            {
                affiliateSubordinate = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();

                eam_mgtframe_view eam_allot_view = null;
                eam_allot_view = new eam_mgtframe_view(costCenterID);

                //窗口进行自适应:客户跑回显示界面,希望窗口大小高度80%，宽度65%。
                if (null != eam_allot_view)
                {
                    eam_allot_view.Height = (int)(h.Height * 0.8);
                    eam_allot_view.Width = (int)(h.Width * 0.65);

                    eam_allot_view.ShowDialog();
                    eam_allot_view.Dispose();
                }
            }
            else if (dataGridViewClumn is DataGridViewCheckBoxColumn)
            {
                DataGridViewCheckBoxCell dataGridViewCheckBoxCell = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewCheckBoxCell;
                // EditedFormattedValue holds the pending state of the clicked checkbox, which is
                // not yet committed to Value, so it reads "True" right after a box is ticked.
                string editingCellFormattedValue = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue.ToString();

                if (editingCellFormattedValue.Equals("True"))
                {
                    if (!htIds.Contains(costCenterID))
                    {
                        // Adding only when absent avoids Hashtable.Add throwing on a duplicate key
                        // when the same asset is ticked again.
                        htIds.Add(costCenterID, costCenterID + "," + assetCode + "," + isZhanyongcode + "," + isFrozencode + "," + quantity);
                    }
                }
                else if (editingCellFormattedValue.Equals("False"))
                {
                    if (htIds.Contains(costCenterID))
                    {
                        htIds.Remove(costCenterID);
                    }
                }                       
            }               
        }

        /// <summary>
        /// Paging 用到的参数
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        private int pager1_EventPaging(EventPagingArg e)
        {
            // Called by the pager when the page changes; it rebuilds the same query and returns
            // the total count for the pager to use.
            AssetBLL assetBll = new AssetBLL();

            MsQuery pageQuery = GetQueryClause();

            string tableNames = assetBll.GetAssetListSQL(pageQuery);
            string queryFields = "*";
            string primaryKey = "assetId";
            string queryCondition = "";
            return BindAccessGrid(tableNames, queryFields, primaryKey, queryCondition);
        }

        /// <summary>
        /// 获取Hashtable内部资产ID,拼接成字符串数据
        /// </summary>
        /// <returns></returns>
        private string GetSelectedId()
        {
            string retStr = string.Empty;
            StringBuilder sb = new StringBuilder();
            if (null != htIds && htIds.Count > 0)
            {
                foreach (DictionaryEntry de in htIds)
                {
                    // Joins the keys with commas, e.g. keys 12 and 15 give "12,15"; Hashtable
                    // order is not defined, so the order may differ. An empty htIds gives an empty
                    // string, which btnRevert_Click treats as no selection.
                    sb.Append(string.IsNullOrEmpty(sb.ToString()) ? de.Key.ToString() : "," + de.Key.ToString());
                }

                retStr = sb.ToString().Trim(',');
            }

            return retStr;
        }

        /// <summary>
        /// 选中所有资产按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkAllPage_CheckedChanged(object sender, EventArgs e)
        {
            // Only the rows of the page shown are touched; selections on other pages stay in
            // htIds.
            int pageCount = dataGridView1.Rows.Count;
            bool isChecked = chkAllPage.Checked;
            DataGridViewCheckBoxCell cell = null;

            string assetId = string.Empty;
            string assetCode = string.Empty;
            string isZhanyongcode = string.Empty;
            string isFrozencode = string.Empty;
            string quantity = string.Empty;

            for (int i = 0; i < pageCount; i++)
            {
                cell = dataGridView1.Rows[i].Cells["isSelected"] as DataGridViewCheckBoxCell;

                assetId = dataGridView1.Rows[i].Cells["assetId"].Value.ToString();
                assetCode = dataGridView1.Rows[i].Cells["assetCode"].Value.ToString();
                isZhanyongcode = dataGridView1.Rows[i].Cells["isZhanYongCode"].Value.ToString();
                isFrozencode = dataGridView1.Rows[i].Cells["isFrozenCode"].Value.ToString();
                quantity = dataGridView1.Rows[i].Cells["quantity"].Value.ToString();


                if (isChecked)
                {
                    // The checkbox column uses "1" and "0" as its TrueValue and FalseValue, so
                    // cells are set with those strings.
                    cell.Value = "1";

                    if (!htIds.Contains(assetId))
                    {
                        htIds.Add(assetId, assetId + "," + assetCode + "," + isZhanyongcode + "," + isFrozencode + "," + quantity);
                    }
                }
                else
                {
                    cell.Value = "0";

                    if (htIds.Contains(assetId))
                    {
                        htIds.Remove(assetId);
                    }
                }
            }
        }

        /// <summary>
        /// 移库后事件
        /// </summary>
        private void ClearSelection()
        {
            // Unticks only rows whose box shows as checked, then resets both select-all boxes and
            // empties htIds.
            int pageCount = dataGridView1.Rows.Count;
            DataGridViewCheckBoxCell cell = null;

            for (int i = 0; i < pageCount; i++)
            {
                cell = dataGridView1.Rows[i].Cells["isSelected"] as DataGridViewCheckBoxCell;                
                string sel = dataGridView1.Rows[i].Cells["isSelected"].EditedFormattedValue.ToString();
                if (sel.Equals("True"))
                {
                    cell.Value = "0";
                }
            }

            // Changing chkAll raises its handler, which clears htIds and unticks the page again
            // when it was checked; the explicit Clear below covers the case where it was not.
            chkAll.Checked = false;
            chkAllPage.Checked = false;
            htIds.Clear();
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {

        }

        private void chkAll_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Ticking loads every asset matching the current query, not just this page, so
                // selections cover all pages; unticking clears everything, including selections
                // made by hand or by scanning.
                bool isChecked = chkAll.Checked;
                AssetBLL assetBll;
                MsQuery msQuery;
                DataSet dsIds;
                string id = string.Empty;

                if (isChecked)
                {
                    assetBll = new AssetBLL();
                    msQuery = GetQueryClause();

                    dsIds = assetBll.GetAssetList(msQuery);

                    if (dsIds != null && dsIds.Tables.Count > 0)
                    {
                        string assetId = string.Empty;
                        string assetCode = string.Empty;
                        string isZhanyongcode = string.Empty;
                        string isFrozencode = string.Empty;
                        string quantity = string.Empty;

                        foreach (DataRow row in dsIds.Tables[0].Rows)
                        {
                            assetId = row["assetId"].ToString();
                            assetCode = row["assetCode"].ToString();
                            isZhanyongcode = row["dic7"].ToString();
                            isFrozencode = row["dic3"].ToString();
                            quantity = row["quantity"].ToString();

                            if (!htIds.Contains(assetId))
                            {                                
                                htIds.Add(assetId, assetId + "," + assetCode + "," + isZhanyongcode + "," + isFrozencode + "," + quantity);
                            }
                        }
                    }
                }
                else
                {
                    htIds.Clear();
                    // Setting chkAllPage raises its CheckStateChanged handler, which also sets the
                    // page's boxes to "0".
                    chkAllPage.Checked = false;
                }

               
                // Brings the visible page's boxes in line with the new state after htIds has been
                // updated.
                int pageCount = dataGridView1.Rows.Count;
                DataGridViewCheckBoxCell cell = null;
                for (int i = 0; i < pageCount; i++)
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
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 初始化查询语句
        /// </summary>
        /// <returns></returns>
        private MsQuery GetQueryClause()
        {
            MsQuery msQuery = new MsQuery();

            msQuery.tableName = "ASM_A1";
            // Fixed table name and range type sent with every query from this form.
            msQuery.rangType = "028001";            
            // The status clause is used only when there is no query clause, e.g. with an empty
            // search the clause for operType "5" is used alone; after a search the search text
            // alone is used.
            string strStatus = string.IsNullOrEmpty(strQueryClause) ? strStatusClause : "";
            msQuery.queryText = strQueryClause + strStatus;
            //状态条件拼接上去

            return msQuery;
        }
           
        /// <summary>
        /// Re-ticks rows on the current page whose asset id is in htIds; it only ever sets "1" and
        /// never unticks.
        /// </summary>
        private void SetCheckBoxSelected()
        {
            if (null != htIds && htIds.Count > 0)
            {
                int nTotalCount = dataGridView1.Rows.Count;

                DataGridViewCheckBoxCell cell = null;
                for (int i = 0; i < nTotalCount; i++)
                {
                    string strIDTemp = dataGridView1.Rows[i].Cells["assetId"].Value.ToString();
                    if (htIds.Contains(strIDTemp))
                    {
                        cell = dataGridView1.Rows[i].Cells["isSelected"] as DataGridViewCheckBoxCell;
                        cell.Value = "1";
                    }
                }
            }
        }

        /// <summary>
        /// 绑定DataGridView
        /// </summary>
        /// <returns></returns>
        protected int BindAccessGrid(string strTableName, string strQueryField, string strPk, string strQueryCondition)
        {
            // The page index and size come from pager1, so callers must set PageCurrent and
            // PageSize before binding.
            PageParams pageparams = new PageParams();
            pageparams.PageSize = pager1.PageSize;
            pageparams.PageIndex = pager1.PageCurrent;
            pageparams.TableName = strTableName;
            pageparams.QueryFieldName = strQueryField;
            pageparams.QueryCondition = strQueryCondition;
            pageparams.PrimaryKey = strPk;

            PageDataBLL pageBill = new PageDataBLL();
            DataSet dataSet = pageBill.QueryDataTable(pageparams);

            DataTable dataTable = dataSet.Tables[0];
            // Dropping the old source first makes the grid rebuild its rows from the new table
            // handed over through the pager's binding source.
            this.dataGridView1.DataSource = null;
            this.pager1.bindingSource.DataSource = dataTable;
            this.pager1.bindingNavigator.BindingSource = this.pager1.bindingSource;
            
            this.dataGridView1.DataSource = this.pager1.bindingSource;

            // New rows arrive with their unbound checkbox column unticked, so selections kept in
            // htIds are shown again on every page change.
            SetCheckBoxSelected();

            btnRefresh.PerformClick();

            // The total row count for the same parameters is returned to the pager.
            return pageBill.GetTotalCount(pageparams);
        }

        /// <summary>
        /// 绑定表格数据
        /// </summary>
        /// <param name="msQuery">查询条件对象</param>
        private void BindGridView(MsQuery msQuery)
        {
            // Same as the parameterless BindGridView but binds a query supplied by the caller, as
            // the scanner search does.
            try
            {
                AssetBLL assetBll = new AssetBLL();


                pager1.PageCurrent = 1;
                pager1.PageSize = 20;
                pager1.Bind();


                string tableNames = assetBll.GetAssetListSQL(msQuery);
                string queryFields = "*";
                string primaryKey = "assetId";
                string queryCondition = "";

                BindAccessGrid(tableNames, queryFields, primaryKey, queryCondition);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void txtacccode_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 13 is Enter, which a barcode scanner sends after each code.
            if (e.KeyChar == 13)
            {
                AssetBLL assetBll = new AssetBLL();
                MsQuery msQuery = GetQueryClause();

                // Adds a condition on ASM_A1_20 equal to the scanned text to the current query;
                // any single quote is doubled so the text stays inside the quoted literal.
                msQuery.queryText = msQuery.queryText + " and ASM_A1_20='" + txtacccode.Text.Replace("'", "''") + "'";

                DataSet dsIds = assetBll.GetAssetList(msQuery);
                string assetId = "";

                try
                {
                    // An empty result makes Rows[0] throw; the empty catch leaves assetId empty,
                    // so an unknown code is ignored without a message.
                    assetId = dsIds.Tables[0].Rows[0]["assetId"].ToString();
                }
                catch
                {
                }

                if (assetId != "")
                {
                    string scannedAssetId = dsIds.Tables[0].Rows[0]["assetId"].ToString();
                    string scannedCode = dsIds.Tables[0].Rows[0]["assetCode"].ToString();
                    string scannedZhanyongCode = dsIds.Tables[0].Rows[0]["dic7"].ToString();
                    string scannedFrozenCode = dsIds.Tables[0].Rows[0]["dic3"].ToString();
                    string scannedQuantity = dsIds.Tables[0].Rows[0]["quantity"].ToString();
                    // Only the first matching row is used, and it is added to htIds only if not
                    // already selected.
                    if (!htIds.Contains(scannedAssetId))
                    {
                        htIds.Add(scannedAssetId, scannedAssetId + "," + scannedCode + "," + scannedZhanyongCode + "," + scannedFrozenCode + "," + scannedQuantity);
                    }


                    msQuery = GetQueryClause();

                    // Limits the list to the ids in htIds, matching ASM_A1_10, so after each scan
                    // the grid shows exactly the assets selected so far; the ids are inserted
                    // unquoted, e.g. "in (12,15)".
                    msQuery.queryText = msQuery.queryText + " and ASM_A1_10 in (" + GetSelectedId() + ")";



                    // The grid is unbound and emptied before rebinding to page 1 with the filtered
                    // query.
                    dataGridView1.DataSource = null;
                    dataGridView1.Rows.Clear();
                    BindGridView(msQuery);
                    // Ticks the scanned and previously selected rows, as BindAccessGrid also does.
                    SetCheckBoxSelected();
                    
                }
            }
        }

       

    }
}
