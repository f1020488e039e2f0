/*
 * A paged asset grid for picking assets to count in a stocktake. Query criteria come from the
 * filter panel, the advanced-query dialog and the operType page parameter, and GetQueryClause
 * merges them into one MsQuery. BindGridView and pager1_EventPaging turn that query into SQL
 * through AssetBLL, and BindAccessGrid loads one page into dataGridView1. Ticked assets collect in
 * htIds, keyed by assetId, and survive page changes; the checkboxes, the two select-all boxes and
 * the barcode box all feed it. btnStock_Click sends those ids to eam_stock_edit.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using Callemex.Message;
using Callemex.Utils;
using Callemex.SysLogin.WinForm;
using Callemex.Interface;
using Callemex.UserControlPager;
using System.Data.SqlClient;
using Callemex.Asm;
using FastReport;
using Callemex.DEV_RAPI;

namespace Callemex.Asm.WinForm
{
    public partial class eam_stock_list : Form
    {
        private AssetBLL assetBLL = new AssetBLL();
        private string _operType = string.Empty;
        private string _clearquery = string.Empty;
        private string _menuId = string.Empty;
        /// <summary>
        /// 操作类型
        /// </summary>
        public string operType
        {
            get { return _operType; }
            set { _operType = value; }
        }

        public string clearquery
        {
            get { return _clearquery; }
            set { _clearquery = value; }
        }

        public string menuId
        {
            get { return _menuId; }
            set { _menuId = value; }
        }

        /// <summary>
        /// Key/value pairs parsed from HomeForm.pageParams in the constructor. SetStatusClause,
        /// btnStock_Click and btnQuery_Click read its operType entry.
        /// </summary>
        private Hashtable htParams = new Hashtable();
        /// <summary>
        /// The clause returned by the advanced-query dialog. While it is non-empty, GetQueryClause
        /// leaves out strStatusClause.
        /// </summary>
        private string strQueryClause = string.Empty;
        /// <summary>
        /// A fixed status filter chosen in SetStatusClause from operType. It stays empty when
        /// operType is missing or has no matching case.
        /// </summary>
        private string strStatusClause = string.Empty;
        /// <summary>
        /// Selected assets across all pages. The key is the assetId, and the value is the string
        /// "assetId,assetCode,dic7,dic3,quantity", which AsmCustomizeBLL.ValidateIsCanOperate
        /// checks before a stocktake.
        /// </summary>
        private Hashtable htIds = new Hashtable();
        private string strSelectedId = string.Empty;
        private Hashtable htSelAstStatus = new Hashtable();

        public eam_stock_list()
        {
            InitializeComponent();
            // DropDown is routed to the same handlers so that opening the calendar reveals the
            // date format even when the value does not change.
            this.dtpRegStart.DropDown += dtpRegStart_ValueChanged;
            this.dtpRegEnd.DropDown += dtpRegEnd_ValueChanged;

            // Only the designer's columns are shown, each bound through its DataPropertyName.
            dataGridView1.AutoGenerateColumns = false;
            this.initComBoxControl();

            try
            {
                // The expected form is "key=value&key=value". Every pair must contain '=' and
                // every key must be distinct, because Hashtable.Add throws on a duplicate key. Any
                // exception lands in the catch below, and the grid is then not bound.
                string pageParams = HomeForm.pageParams;
                if (!string.IsNullOrEmpty(pageParams))
                {
                    htParams.Clear();
                    string[] param = pageParams.Split(new char[] { '&' });
                    for (int i = 0; i < param.Length; i++)
                    {
                        string[] pValue = param[i].Split(new char[] { '=' });
                        htParams.Add(pValue[0], pValue[1]);
                    }
                }
                // These calls run in this order because the status clause and the query clause
                // must be settled before BindGridView builds the first query.
                this.SetStatusClause();

                this.ClearQueryClause();

                this.BindGridView();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }

        private void initComBoxControl()
        {
            try
            {
                AssetBLL assetBLL = new AssetBLL();

                DictionaryInterface dictionaryInterface = new DictionaryInterface();

                List<DictLib> dicListAssetType = new List<DictLib>();
                //资产类型
                dictionaryInterface.BindComboBox(ref this.cbAssetType, "003", true, "---请选择---");

                this.dtpRegStart.Format = DateTimePickerFormat.Custom;
                // A blank custom format makes the picker's Text trim to empty, so GetQueryClause
                // adds no date filter until the user picks a date.
                this.dtpRegStart.CustomFormat = "  ";
                this.dtpRegEnd.Format = DateTimePickerFormat.Custom;
                this.dtpRegEnd.CustomFormat = "  ";
            }
            catch (Exception ex)
            { MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning); }
        }

        private void SetStatusClause()
        {
            // A non-empty operType property overrides the value parsed from the page parameters,
            // but only when that key was already present.
            if (htParams.ContainsKey("operType") && !(String.IsNullOrEmpty(_operType)))
            {
                htParams["operType"] = operType;
            }
            if (htParams.ContainsKey("operType"))
            {
                // Maps operType to a status clause. For example, "2" gives "$$status$$='001001' "
                // (在库), and "4" gives the 使用 and 在库 codes. Cases "1" and "8" both exclude '001005'
                // on $$assetStatus$$. Other values leave strStatusClause as it was.
                switch (htParams["operType"].ToString())
                {
                    case "1":
                        strStatusClause = "$$assetStatus$$ NOT IN ('001005')";//非报废
                        break;
                    case "2":
                        strStatusClause = "$$status$$='001001' ";//在库
                        break;
                    case "3":
                        strStatusClause = "$$status$$ IN ('001002') ";//使用
                        break;
                    case "4":
                        strStatusClause = "$$status$$ IN ('001002','001001') ";//使用，在库
                        break;
                    case "5":
                        strStatusClause = "$$status$$ IN ('001002','001003') ";//使用，借用
                        break;
                    case "6":
                        strStatusClause = "$$status$$ IN ('001001','001002','001003','001006') ";//在库，使用，借用，待处置
                        break;
                    case "7":
                        strStatusClause = "$$status$$ NOT IN ('001004','001005','001006') ";//非维修，报废，待处置
                        break;
                    case "8":
                        strStatusClause = "$$assetStatus$$ NOT IN ('001005')";//非报废
                        break;
                    default:
                        break;

                }

            }

        }

        private void ClearQueryClause()
        {
            if (htParams.ContainsKey("clearquery") && !(String.IsNullOrEmpty(_clearquery)))
            {
                htParams["operType"] = clearquery;
            }
            // Only the page parameter clearquery equal to "1" wipes the advanced-query clause.
            if (htParams.ContainsKey("clearquery") && htParams["clearquery"].ToString().Equals("1"))
            {
                strQueryClause = string.Empty;
            }

        }

        private void BindGridView()
        {
            try
            {

                AssetBLL assetBLL = new AssetBLL();

                // Every full rebind restarts on page 1 with 20 rows per page, whatever page the
                // user was on.
                this.pager1.PageCurrent = 1;
                this.pager1.PageSize = 20;
                this.pager1.Bind();

                MsQuery msQuery = this.GetQueryClause();
                string strSql = assetBLL.GetAssetListSQL(msQuery);

                string strQueryField = "*";
                // The grid is paged on assetId, which must be a column of the SQL that
                // GetAssetListSQL returns.
                string strPk = "assetId"; // Primary key of the table
                string strQueryCondition = "";

                this.BindAccessGrid(strSql, strQueryField, strPk, strQueryCondition);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }

        private void dtpRegStart_ValueChanged(object sender, EventArgs e)
        {
            this.dtpRegStart.Format = DateTimePickerFormat.Custom;
            this.dtpRegStart.CustomFormat = "yyyy-MM-dd";
        }

        private void dtpRegEnd_ValueChanged(object sender, EventArgs e)
        {
            this.dtpRegEnd.Format = DateTimePickerFormat.Custom;
            this.dtpRegEnd.CustomFormat = "yyyy-MM-dd";
        }

        private void btnStock_Click(object sender, EventArgs e)
        {
            // An empty string means htIds holds nothing, which leads to the "tick assets" warning.
            string selIds = this.GetSelectedId();
            if (!string.IsNullOrEmpty(selIds))
            {
                dataGridView1.ClearSelection();

                AsmCustomizeBLL asmCustomizeBLL = new AsmCustomizeBLL();

                // The result is split on '_'. An empty second part lets the stocktake go ahead;
                // otherwise that part is put into the warning about quantity not being 1. The
                // result must contain at least one '_', or ret_a[1] is out of range.
                string ret = asmCustomizeBLL.ValidateIsCanOperate(htIds);
                string[] ret_a = ret.Split(new char[] { '_' });
                if (string.IsNullOrEmpty(ret_a[1]))
                {

                    eam_stock_edit frm = null;
                    // Requires operType among the page parameters; without it, ToString on the
                    // missing entry throws.
                    frm = new eam_stock_edit(selIds, htParams["operType"].ToString(), "");
                    // Lets the edit form call BindGridView to refresh this list.
                    frm.rl += new eam_stock_edit.ReturnListid(BindGridView);
                    System.Drawing.Rectangle rect = new System.Drawing.Rectangle();
                    rect = Screen.GetWorkingArea(this);
                    frm.Height = (int)(rect.Height * 0.8);
                    if (null != frm)
                    {
                        if (frm.ShowDialog() == DialogResult.OK)
                        {
                            // After a confirmed stocktake, opens the detail list for the batch the
                            // edit form created, without blocking this form.
                            new eam_stockdetail_list("1", frm._batchId).Show();
                        }
                        frm.Dispose();
                    }
                }
                else
                {
                    MessageBox.Show("资产" + ret_a[1] + "数量不为 1，不可盘点！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                // Runs on both outcomes, so the ticks and htIds are emptied even when validation
                // refuses the stocktake.
                ClearSelection();
            }
            else
            {
                MessageBox.Show("请勾选要盘点的资产！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void dataGridView1_MouseMove(object sender, MouseEventArgs e)
        {

        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                Rectangle rect = new Rectangle();
                rect = Screen.GetWorkingArea(this);

                AssetBLL bllAsset = new AssetBLL();
                MsResult msResult = new MsResult();

                DataGridViewColumn dc = dataGridView1.Columns[e.ColumnIndex];
                string strAssetCode = string.Empty;
                string strAssetId = string.Empty;
                string isZhanyongCode = string.Empty;
                string isFrozenCode = string.Empty;
                string strAssetStatus = string.Empty;
                string strQuantity = string.Empty;

                // Cells are read by column Name, and assetId, isZhanYongCode and isFrozenCode are
                // hidden columns. These reads come before the column test, so every content click
                // needs them to be non-null.
                strAssetId = dataGridView1.Rows[e.RowIndex].Cells["assetId"].Value.ToString();
                strAssetCode = dataGridView1.Rows[e.RowIndex].Cells["assetCode"].Value.ToString();
                isZhanyongCode = dataGridView1.Rows[e.RowIndex].Cells["isZhanYongCode"].Value.ToString();
                isFrozenCode = dataGridView1.Rows[e.RowIndex].Cells["isFrozenCode"].Value.ToString();
                strQuantity = dataGridView1.Rows[e.RowIndex].Cells["quantity"].Value.ToString();

                // Only the assetCode column is a link column. Clicking it opens the asset view
                // modally, then rebinds the whole grid, which returns to page 1.
                if (dc is DataGridViewLinkColumn)
                {
                    strAssetCode = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();

                    eam_mgtframe_view frm = null;
                    frm = new eam_mgtframe_view(strAssetId);
                    if (null != frm)
                    {
                        frm.Height = (int)(rect.Height * 0.8);
                        frm.Width = (int)(rect.Width * 0.65);
                        frm.ShowDialog();
                        frm.Dispose();

                    }
                    //刷新列表
                    BindGridView();
                }
                else if (dc is DataGridViewCheckBoxColumn)
                {
                    DataGridViewCheckBoxCell check = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewCheckBoxCell;
                    // EditedFormattedValue is read because during a content click the checkbox's
                    // new state is not yet committed to Value. It yields "True" or "False".
                    string chkValue = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue.ToString();
                    // The Contains checks keep htIds free of duplicates and make a repeated tick
                    // or untick a no-op.
                    if (chkValue.Equals("True") && !this.htIds.Contains(strAssetId))
                    {
                        this.htIds.Add(strAssetId, strAssetId + "," + strAssetCode + "," + isZhanyongCode + "," + isFrozenCode + "," + strQuantity);
                    }
                    else if (chkValue.Equals("False") && this.htIds.Contains(strAssetId))
                    {
                        this.htIds.Remove(strAssetId);
                    }
                }

            }

        }

        private string GetSelectedId()
        {
            string selIds = string.Empty;
            StringBuilder sb = new StringBuilder();
            // Builds a comma list of the htIds keys in Hashtable order, which is not the grid
            // order. For example, keys 12 and 7 give "12,7" or "7,12". An empty or null table
            // gives an empty string.
            if (null != htIds && htIds.Count > 0)
            {
                foreach (DictionaryEntry item in htIds)
                {
                    sb.Append(string.IsNullOrEmpty(sb.ToString()) ? item.Key.ToString() : "," + item.Key.ToString());
                }
                selIds = sb.ToString().Trim(new char[] { ',' });
            }
            return selIds;
        }

        private void ClearSelection()
        {
            // Unticks only rows whose box shows checked. Setting Value to "0" matches the column's
            // FalseValue.
            int rowCount = dataGridView1.Rows.Count;
            DataGridViewCheckBoxCell dataGridViewChkcBox = null;

            for (int i = 0; i < rowCount; i++)
            {
                dataGridViewChkcBox = dataGridView1.Rows[i].Cells["isSelected"] as DataGridViewCheckBoxCell;
                string chkValue = dataGridView1.Rows[i].Cells["isSelected"].EditedFormattedValue.ToString();
                if (chkValue.Equals("True"))
                {
                    dataGridViewChkcBox.Value = "0";
                }
            }
            // Setting these to false fires their CheckedChanged handlers when they were ticked.
            // chkAll's handler empties htIds, and the Clear below covers the case where neither
            // box was ticked.
            this.chkAll.Checked = false;
            this.chkAllPage.Checked = false;
            htIds.Clear();
        }

        private void eam_stock_list_Load(object sender, EventArgs e)
        {
            if (dataGridView1.Rows.Count > 0)
            {
                dataGridView1.Rows[0].Selected = false;
            }
            SetControlStyle style = new SetControlStyle();
            // The style helper is given the grid by ref after the data is already bound in the
            // constructor.
            style.SetGridViewStyle(ref dataGridView1);
            this.txtacccode.Focus();
            // KeyPreview lets this form see KeyDown before txtacccode does, so the handler below
            // can act on scanner input.
            this.KeyPreview = true;
            this.KeyDown += new KeyEventHandler(this.eam_mgt_edit_KeyDown);
        }
        private void eam_mgt_edit_KeyDown(object sender, KeyEventArgs e)
        {
            // After Enter in the barcode box, its whole text is selected so the next scan replaces
            // it. The lookup itself runs in txtacccode_KeyPress.
            if (e.KeyCode == Keys.Return && (this.txtacccode.Focused))
            {
                this.txtacccode.Select(0, this.txtacccode.Text.Length);
                this.txtacccode.Focus();
            }
        }
        private void btnQuery_Click(object sender, EventArgs e)
        {
            // Resets the filters and ticks before the dialog opens, so the dialog's clause is
            // combined with an empty filter panel. The status checklist items keep their check
            // states, because ClearSelected only removes highlighting.
            doClearQuery();
            this.chkbox.ClearSelected();
            dataGridView1.ClearSelection();
            this.ClearSelection();
            eam_mgtquery_search frm = null;
            // Nothing happens when operType was not among the page parameters.
            if (htParams.ContainsKey("operType"))
            {
                frm = new eam_mgtquery_search("1", htParams["operType"].ToString(), "");
                Rectangle rect = new Rectangle();
                rect = Screen.GetWorkingArea(this);
                if (null != frm)
                {
                    frm.Height = (int)(rect.Height * 0.8);
                    if (DialogResult.OK == frm.ShowDialog())
                    {
                        // A non-empty clause from the dialog makes GetQueryClause drop
                        // strStatusClause on every later query, until clearquery "1" clears it.
                        strQueryClause = frm.strClause;
                        BindGridView();
                    }
                    frm.Dispose();
                }
            }
        }

        /// <summary>
        /// Loads one page using pager1's current index and size, and rebinds the grid through the
        /// pager's bindingSource. The total row count it returns is what pager1_EventPaging gives
        /// back to the pager. strTableName carries a full SQL statement, not a table name.
        /// </summary>
        protected int BindAccessGrid(string strTableName, string strQueryField, string strPk, string strQueryCondition)
        {
            PageParams pageParams = new PageParams();

            pageParams.PageSize = this.pager1.PageSize;
            pageParams.PageIndex = this.pager1.PageCurrent;
            pageParams.TableName = strTableName;
            pageParams.QueryFieldName = strQueryField;
            pageParams.QueryCondition = strQueryCondition;
            pageParams.PrimaryKey = strPk;

            PageDataBLL pageBLL = new PageDataBLL();
            DataSet ds = pageBLL.QueryDataTable(pageParams);
            DataTable gridSource = ds.Tables[0];

            // The grid is unbound first so it drops its old bound rows before the new page is
            // attached.
            this.dataGridView1.DataSource = null;
            this.pager1.bindingSource.DataSource = gridSource;
            this.pager1.bindingNavigator.BindingSource = this.pager1.bindingSource;
            this.dataGridView1.DataSource = this.pager1.bindingSource;
            //数据绑定之后设置已选择的记录为选中状态
            this.SetCheckBoxSelected();
            this.BindAssetsSumAndCount();
            this.btnRefresh.PerformClick();

            return pageBLL.GetTotalCount(pageParams);

        }
        /// <summary>
        /// 数据绑定之后设置已选择行为选中状态
        /// </summary>
        private void SetCheckBoxSelected()
        {
            // Only ticks rows whose assetId is in htIds. It never unticks rows, so callers must
            // clear ticks themselves.
            if (htIds != null && htIds.Count > 0)
            {
                int rowCount = dataGridView1.Rows.Count;
                DataGridViewCheckBoxCell dataGridViewChkcBox = null;

                for (int i = 0; i < rowCount; i++)
                {
                    string assetId = dataGridView1.Rows[i].Cells["assetId"].Value.ToString();
                    if (this.htIds.Contains(assetId))
                    {
                        dataGridViewChkcBox = dataGridView1.Rows[i].Cells["isSelected"] as DataGridViewCheckBoxCell;
                        dataGridViewChkcBox.Value = "1";
                    }
                }
            }
        }

        private void chkAllPage_CheckedChanged(object sender, EventArgs e)
        {
            int rowCount = dataGridView1.Rows.Count;
            bool bChecked = chkAllPage.Checked;
            DataGridViewCheckBoxCell dataGridViewChkcBox = null;

            //单页全选
            string strAssetId = string.Empty;
            string strAssetCode = string.Empty;
            string strIsZhanyong = string.Empty;
            string strIsFrozen = string.Empty;
            string strQuantity = string.Empty;
            // Acts on the visible page only. Unticking removes just this page's ids from htIds, so
            // selections made on other pages remain.
            for (int i = 0; i < rowCount; i++)
            {
                dataGridViewChkcBox = dataGridView1.Rows[i].Cells["isSelected"] as DataGridViewCheckBoxCell;
                strAssetId = dataGridView1.Rows[i].Cells["assetId"].Value.ToString();
                strAssetCode = dataGridView1.Rows[i].Cells["assetCode"].Value.ToString();
                strIsZhanyong = dataGridView1.Rows[i].Cells["isZhanYongCode"].Value.ToString();
                strIsFrozen = dataGridView1.Rows[i].Cells["isFrozenCode"].Value.ToString();
                strQuantity = dataGridView1.Rows[i].Cells["quantity"].Value.ToString();
                if (bChecked)
                {
                    dataGridViewChkcBox.Value = "1";
                    if (!this.htIds.Contains(strAssetId))
                    {
                        this.htIds.Add(strAssetId, strAssetId + "," + strAssetCode + "," + strIsZhanyong + "," + strIsFrozen + "," + strQuantity);
                    }
                }
                else
                {
                    dataGridViewChkcBox.Value = "0";
                    if (this.htIds.Contains(strAssetId))
                    {
                        this.htIds.Remove(strAssetId);
                    }
                }
            }
        }

        private ArrayList GetCheckedItemsText()
        {
            ArrayList checkedItemsText = new ArrayList();

            // Returns the checked texts in list order, or an empty list when nothing is checked.
            if (chkbox.CheckedItems.Count != 0)
            {
                for (int i = 0; i < chkbox.Items.Count; i++)
                {
                    if (chkbox.GetItemChecked(i))
                        checkedItemsText.Add(chkbox.Items[i].ToString());
                }
            }
            return checkedItemsText;

        }

        private MsQuery GetQueryClause()
        {
            Callemex.Message.MsQuery msQuery = new Callemex.Message.MsQuery();
            // Single quotes are doubled so the typed text stays inside the LIKE string literal.
            string assetCode = this.txtAssetCode.Text.Replace("'", "''");
            string assetName = this.txtAssetName.Text.Replace("'", "''");
            // These hidden boxes hold comma lists written by the selection dialogs. They are
            // inserted as-is into IN (...), so their format must already suit SQL.
            string userId = txt_hidUserId.Text;//userId为集合
            string deptId = txt_hidDeptId.Text;
            string category = txt_hidCategory.Text;//目录ID为集合
            // Assumes SelectedItem is a DictLib. When its dictValue is empty, no type filter is
            // added.
            string type = ((Callemex.Message.DictLib)cbAssetType.SelectedItem).dictValue;//单选框
            // While the picker still has the blank format, its Text trims to empty and that bound
            // of the date range is skipped.
            string startDate = this.dtpRegStart.Text.Trim();
            string endDate = this.dtpRegEnd.Text.Trim();
            ArrayList list = GetCheckedItemsText();
            string[] arr = (string[])list.ToArray(typeof(string));

            //状态
            ArrayList arrStatus = new ArrayList();
            // Starting with " AND 1=1 " means each later clause can simply start with AND.
            string strStatus = " AND 1=1 ";
            foreach (string str in arr)
            {
                if (str == "在库")
                {
                    arrStatus.Add("001001");
                }
                else if (str == "使用")
                {
                    arrStatus.Add("001002");
                }
                else if (str == "借用")
                {
                    arrStatus.Add("001003");
                }
                else if (str == "维修")
                {
                    arrStatus.Add("001004");
                }
                else if (str == "处置")
                {
                    arrStatus.Add("001005");
                }
                else if (str == "待处置")
                {
                    arrStatus.Add("001006");
                }
            }
            // Example: ticking 在库 and 使用 gives "001001,001002". The Replace turns it into
            // "001001','001002", which produces " AND $$status$$ in ('001001','001002')".
            string status = string.Join(",", (string[])arrStatus.ToArray(typeof(string)));
            if (!string.IsNullOrEmpty(status))
            {
                status = status.Replace(",", "','");
                strStatus = strStatus + " AND $$status$$ in ('" + status + "')";
            }


            if (!string.IsNullOrEmpty(assetCode))
            {
                // Column names are written as $$name$$ tokens and passed unchanged in queryText
                // for AssetBLL to turn into SQL.
                strStatus = strStatus + "AND $$assetCode$$ LIKE '%" + assetCode + "%' ";
            }
            if (!string.IsNullOrEmpty(assetName))
            {
                strStatus = strStatus + "AND $$assetName$$ LIKE '%" + assetName + "%' ";
            }
            if (!string.IsNullOrEmpty(userId))
            {
                strStatus = strStatus + "AND $$useUserId$$ IN (" + userId + ") ";
            }

            if (!string.IsNullOrEmpty(deptId))
            {
                strStatus = strStatus + "AND $$useDeptId$$ IN (" + deptId + ") ";
            }
            if (!string.IsNullOrEmpty(category))
            {
                strStatus = strStatus + "AND $$category$$ IN (" + category + ")";
            }
            if (!string.IsNullOrEmpty(type))
            {
                strStatus = strStatus + "AND $$assetType$$ IN ('" + type + "')";
            }
            // With both dates a closed range is added, with one date a single bound, and with
            // neither no date filter.
            if (!string.IsNullOrEmpty(startDate) && !string.IsNullOrEmpty(endDate))
            {
                strStatus = strStatus + "AND $$insDt$$>='" + startDate + "' AND $$insDt$$<='" + endDate + "' ";
            }
            else if (!string.IsNullOrEmpty(startDate))
            {
                strStatus = strStatus + "AND $$insDt$$>='" + startDate + "' ";
            }
            else if (!string.IsNullOrEmpty(endDate))
            {
                strStatus = strStatus + "AND $$insDt$$<='" + endDate + "' ";
            }

            // The table "ASM_A1" and the rangType value "028001" are fixed for every query this
            // form builds.
            msQuery.tableName = "ASM_A1";
            msQuery.rangType = "028001";
            string strStatusClause1 = string.Empty;
            if (string.IsNullOrEmpty(strQueryClause))
            {
                strStatusClause1 = strStatusClause;
            }
            // The final text is the advanced-query clause, or the operType status clause when
            // there is none, followed by the filter-panel conditions.
            msQuery.queryText = strQueryClause + strStatusClause1 + strStatus;
            return msQuery;
        }

        private void chkAll_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                bool bChecked = this.chkAll.Checked;
                if (bChecked)
                {
                    AssetBLL bllAsset = new AssetBLL();

                    MsQuery msQuery = this.GetQueryClause();

                    // Ticking chkAll runs the full filter query with no paging, so every matching
                    // asset on any page is added to htIds. Assets already present are kept.
                    DataSet ds = bllAsset.GetAssetList(msQuery);
                    if (null != ds && ds.Tables.Count > 0)
                    {

                        string assetId = string.Empty;
                        string assetCode = string.Empty;
                        string zhanYongCode = string.Empty;
                        string frozenCode = string.Empty;
                        string quantity = string.Empty;
                        foreach (DataRow row in ds.Tables[0].Rows)
                        {
                            assetId = row["assetId"].ToString();
                            assetCode = row["assetCode"].ToString();
                            zhanYongCode = row["dic7"].ToString();
                            frozenCode = row["dic3"].ToString();
                            quantity = row["quantity"].ToString();
                            if (!this.htIds.Contains(assetId))
                            {
                                this.htIds.Add(assetId, assetId + "," + assetCode + "," + zhanYongCode + "," + frozenCode + "," + quantity);
                            }
                        }
                    }
                }
                else
                {
                    // Unticking chkAll clears every selection, including ones made page by page or
                    // by scan, and unticks the page box too.
                    this.htIds.Clear();
                    chkAllPage.Checked = false;
                }
                //更新已选择列
                int rowCount = dataGridView1.Rows.Count;
                DataGridViewCheckBoxCell dataGridViewChkcBox = null;
                for (int i = 0; i < rowCount; i++)
                {
                    dataGridViewChkcBox = dataGridView1.Rows[i].Cells["isSelected"] as DataGridViewCheckBoxCell;
                    if (bChecked)
                    {
                        dataGridViewChkcBox.Value = "1";
                    }
                    else
                    {
                        dataGridViewChkcBox.Value = "0";
                    }
                }
            }
            catch (Exception ex)
            { MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning); }
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
        }

        private int pager1_EventPaging(EventPagingArg e)
        {
            AssetBLL assetBLL = new AssetBLL();

            Callemex.Message.MsQuery msQuery = new Callemex.Message.MsQuery();

            // While anything is selected, paging shows only the selected assets by matching column
            // ASM_A1_10 against the selected ids, and the filters are ignored. With no selection,
            // the current filters apply.
            if (this.htIds.Count > 0)
            {
                string selIds = this.GetSelectedId();
                if (!string.IsNullOrEmpty(selIds))
                {
                    msQuery.queryText = " ASM_A1_10 in (" + this.GetSelectedId() + ") ";
                }
            }
            else
            { msQuery = this.GetQueryClause(); }


            string strSql = assetBLL.GetAssetListSQL(msQuery);

            string strQueryField = "*";
            string strPk = "assetId"; // Primary key of the table
            string strQueryCondition = "";

            return this.BindAccessGrid(strSql, strQueryField, strPk, strQueryCondition);
        }

        /// <summary>
        /// Same as the parameterless overload, but it uses a query supplied by the caller instead
        /// of building one from the filters.
        /// </summary>
        private void BindGridView(Callemex.Message.MsQuery msQuery)
        {
            try
            {

                AssetBLL assetBLL = new AssetBLL();

                this.pager1.PageCurrent = 1;
                this.pager1.PageSize = 20;
                this.pager1.Bind();

                string strSql = assetBLL.GetAssetListSQL(msQuery);

                string strQueryField = "*";
                string strPk = "assetId"; // Primary key of the table
                string strQueryCondition = "";

                this.BindAccessGrid(strSql, strQueryField, strPk, strQueryCondition);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }

        //借用，文本框回车事件
        private void txtacccode_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 13 is Enter, which a barcode scanner typically sends after the code.
            if (e.KeyChar == 13)
            {
                AssetBLL assetBLL = new AssetBLL();
                MsQuery msQuery = GetQueryClause();
                // The scanned text must match column ASM_A1_20 exactly, within the current
                // filters.
                msQuery.queryText = msQuery.queryText + " and ASM_A1_20='" + this.txtacccode.Text.Replace("'", "''") + "'";
                var rr = assetBLL.GetAssetList(msQuery);
                string rmarr = "";
                try
                {
                    // Any failure, such as no table or no rows, is swallowed and leaves rmarr
                    // empty, so an unknown code does nothing.
                    rmarr = rr.Tables[0].Rows[0]["assetId"].ToString();
                }
                catch
                { }
                if (rmarr != "")
                {

                    string assetId = rr.Tables[0].Rows[0]["assetId"].ToString();
                    string assetCode = rr.Tables[0].Rows[0]["assetCode"].ToString();
                    string zhanYongCode = rr.Tables[0].Rows[0]["dic7"].ToString();
                    string frozenCode = rr.Tables[0].Rows[0]["dic3"].ToString();
                    string quantity = rr.Tables[0].Rows[0]["quantity"].ToString();
                    if (!this.htIds.Contains(assetId))
                    {
                        this.htIds.Add(assetId, assetId + "," + assetCode + "," + zhanYongCode + "," + frozenCode + "," + quantity);
                    }

                    msQuery = GetQueryClause();
                    // The grid is then narrowed to all assets selected so far, which must be
                    // present in htIds, by matching ASM_A1_10 against the selected ids.
                    msQuery.queryText = msQuery.queryText + " and ASM_A1_10 in (" + this.GetSelectedId() + ")";
                    dataGridView1.DataSource = null;
                    dataGridView1.Rows.Clear();
                    this.BindGridView(msQuery);
                    //数据绑定之后设置已选择的记录为选中状态
                    this.SetCheckBoxSelected();
                }
            }
        }

        private void pbSelCategory_Click(object sender, EventArgs e)
        {
            // The dialog gets the current ids and names. On OK the hidden box takes the ids used
            // in the query and the visible box takes the names.
            asm_assetCategory_select frm = new asm_assetCategory_select(this.txt_hidCategory.Text.Trim(), this.txtCategory.Text, "2");
            if (null != frm)
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    this.txt_hidCategory.Text = frm.selectCode;
                    this.txtCategory.Text = frm.selectName;
                }
                frm.Dispose();
            }
        }

        private void pbSelUser_Click(object sender, EventArgs e)
        {
            // The same dialog picks users with type "0" and departments with type "1" below.
            string type = "0";
            sys_range_select frm = new sys_range_select(type, txtUserName.Text, txt_hidUserId.Text.Trim());
            if (frm.ShowDialog() == DialogResult.OK)
            {
                this.txt_hidUserId.Text = frm.SelectIds;
                this.txtUserName.Text = frm.SelectNames;
            }
            frm.Dispose();
        }

        private void pbSelDept_Click(object sender, EventArgs e)
        {
            string type = "1";
            sys_range_select frm = new sys_range_select(type, txtDeptName.Text, txt_hidDeptId.Text.Trim());
            if (frm.ShowDialog() == DialogResult.OK)
            {
                string[] selId = frm.SelectIds.Split(new char[] { ',' });
                string[] selName = frm.SelectNames.Split(new char[] { ',' });
                this.txt_hidDeptId.Text = frm.SelectIds;
                this.txtDeptName.Text = frm.SelectNames.Trim();
            }
            frm.Dispose();
        }

        private void btnSearch1_Click(object sender, EventArgs e)
        {
            // A new search discards all selections before rebinding from page 1.
            this.htIds.Clear();
            BindGridView();
        }

        private void doClearQuery()
        {
            this.dtpRegStart.Format = DateTimePickerFormat.Custom;
            this.dtpRegStart.CustomFormat = "  ";
            this.dtpRegEnd.Format = DateTimePickerFormat.Custom;
            this.dtpRegEnd.CustomFormat = "  ";
            this.txtDeptName.Text = string.Empty;
            this.txtUserName.Text = string.Empty;
            this.txt_hidDeptId.Text = string.Empty;
            this.txt_hidUserId.Text = string.Empty;
            this.txt_hidCategory.Text = string.Empty;
            this.txt_hidSatus.Text = string.Empty;
            // Index 0 is the combo's first item. Because GetQueryClause reads dictValue from the
            // selected item, that item must be a DictLib.
            this.cbAssetType.SelectedIndex = 0;
            this.txtAssetCode.Text = string.Empty;
            this.txtAssetName.Text = string.Empty;
            this.txtCategory.Text = string.Empty;
            // Also applies the clearquery page parameter, which may wipe the advanced-query
            // clause.
            this.ClearQueryClause();
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            this.doClearQuery();
        }

        private DataSet GetGirdSumAndCount()
        {
            AssetBLL assetBLL = new AssetBLL();
            MsQuery msQuery = this.GetQueryClause();
            string strSql = assetBLL.GetAssetListSQL(msQuery);

            // Totals come from the current filters, not the visible page, so they are unaffected
            // by paging.
            return assetBLL.GetGirdSumAndCount(strSql);
        }

        private void BindAssetsSumAndCount()
        {

            DataSet ds = GetGirdSumAndCount();
            if (ds.Tables.Count > 0)
            {
                DataTable dt = ds.Tables[0];
                if (dt.Rows.Count > 0)
                {
                    string strSumOriWorth = dt.Rows[0][0].ToString();
                    string strSumNetWorth = dt.Rows[0][1].ToString();
                    // If either total is blank, both are shown as zero.
                    if (string.IsNullOrWhiteSpace(strSumOriWorth) || string.IsNullOrWhiteSpace(strSumNetWorth))
                    {
                        strSumOriWorth = "0";
                        strSumNetWorth = "0";
                    }
                    this.pager1.IsVisable = true;
                    // The first value goes into PropertySum under the 数量合计 label, formatted as an
                    // integer with grouping, for example 12345 becomes "12,345". The second goes
                    // into Residual under 原值合计 with two decimals, for example 1234.5 becomes
                    // "1,234.50".
                    this.pager1.PropertySum = strSumOriWorth == "0" ? strSumOriWorth : Convert.ToInt32(strSumOriWorth).ToString("###,###");
                    this.pager1.Residual = string.Format("{0:N}", Convert.ToDecimal(strSumNetWorth));
                    this.pager1.PropertySumText = "数量合计：";
                    this.pager1.ResidualText = "原值合计：";
                }
            }
        }

    }
}
