/*
 * Shows assets in a paged grid and keeps a set of selected assets that survives page changes, then
 * hands that set to the eam_move_edit form. The selection lives in htIds, keyed by asset id, with
 * values in the form "id,code,dic7,dic3,quantity". The row checkboxes, the two select-all boxes
 * and the barcode text box all write this set, and GetSelectedId and ValidateIsCanOperate read it.
 * GetQueryClause builds the filter from strQueryClause or, when that is empty, from
 * strStatusClause, which SetStatusClause derives from the operType page parameter. BindGridView
 * resets the pager to page 1 and loads a page through BindAccessGrid, and pager1_EventPaging loads
 * later pages the same way.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Collections;
using Callemex.Message;
using Callemex.Utils;
using Callemex.Asm;
using Callemex.Common.WinForm;
using Callemex.SysDictionary.WinForm;

namespace Callemex.Asm.WinForm
{
    public partial class eam_move_list : Form
    {
        private AssetBLL assetBLL = new AssetBLL();

        /// <summary>
        /// Set from outside through operType. When it is non-empty, SetStatusClause copies it over
        /// the "operType" page parameter, but only if that key is already present.
        /// </summary>
        private string _operType = string.Empty;  //调拔方式
        /// <summary>
        /// Overrides the "clearquery" page parameter under the same rule; the value "1" empties
        /// strQueryClause.
        /// </summary>
        private string _clearquery = string.Empty;
        private string _menuId = string.Empty;

        /// <summary>
        /// Parses HomeForm.pageParams as "key=value&amp;key=value" into htParams, builds the status
        /// clause and binds page 1. Any exception while parsing or binding goes to the catch and is
        /// shown as a message box; htParams keeps the pairs added before the failure. This includes
        /// a pair without '=' and a key that repeats, since Hashtable.Add throws on an existing
        /// key.
        /// </summary>
        public eam_move_list()
        {
            InitializeComponent();

            // Only the designer columns are shown, each bound by its DataPropertyName. Without
            // this line, every field of the "*" query would be added as an extra column.
            this.dataGridView1.AutoGenerateColumns = false;
            try
            {
                string pageParams = Callemex.SysLogin.WinForm.HomeForm.pageParams;
                if (!string.IsNullOrEmpty(pageParams))
                {
                    htParams.Clear();
                    string[] pairs = pageParams.Split('&');
                    foreach (string pair in pairs)
                    {
                        string[] keyValue = pair.Split('=');
                        // Example: "operType=2&clearquery=1" gives htParams {operType:"2",
                        // clearquery:"1"}.
                        htParams.Add(keyValue[0], keyValue[1]);
                    }
                }
                // Both clauses must be set before binding, because GetQueryClause reads
                // strStatusClause and strQueryClause.
                SetStatusClause();
                ClearQueryClause();
                this.BindGridView();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        #region 外部赋值

        /// <summary>
        /// The constructor has already bound the grid by the time a caller can set this, so the
        /// value only takes effect through the rebind in the Load handler.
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

        #endregion

        #region 画面加载、键盘事件
        /// <summary>
        /// Rebinds only when operType or clearquery was set after construction; otherwise the data
        /// bound in the constructor is kept. It then drops the default first-row highlight, styles
        /// the grid, puts focus on the barcode box and hooks the form-level KeyDown.
        /// </summary>
        private void eam_move_list_Load(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(_operType) || !string.IsNullOrEmpty(_clearquery))
            {
                SetStatusClause();
                ClearQueryClause();
                this.BindGridView();
            }
            if (this.dataGridView1.Rows.Count > 0)
            {
                this.dataGridView1.Rows[0].Selected = false;
            }
            SetControlStyle uc = new SetControlStyle();

            uc.SetGridViewStyle(ref dataGridView1);
            this.txtacccode.Focus();

            //事件处理
            this.KeyPreview = true;
            // KeyPreview lets the form see keys pressed in any child control before that control
            // does.
            this.KeyDown += new KeyEventHandler(eam_mgt_edit_KeyDown);
        }

        /// <summary>
        /// 画面回车事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void eam_mgt_edit_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyDown fires before the text box's KeyPress, so selecting the text here does not
            // change what txtacccode_KeyPress reads. It only makes the next scan overwrite the old
            // code instead of appending to it.
            if (e.KeyCode == Keys.Enter && this.txtacccode.Focused == true)
            {
                this.txtacccode.Select(0, this.txtacccode.Text.Length);
                this.txtacccode.Focus();
            }
        }
        #endregion

        #region 按钮操作
        /// <summary>
        /// Does nothing unless the page parameters contain operType. On OK, the search form's
        /// clause replaces strQueryClause. Because that clause is now non-empty, GetQueryClause
        /// leaves out the status clause. Example: a working-area height of 1000 gives a dialog
        /// height of 800.
        /// </summary>
        private void btnQuery_Click(object sender, EventArgs e)
        {
            eam_mgtquery_search frmQuery = null;
            if (htParams.ContainsKey("operType"))
            {
                frmQuery = new eam_mgtquery_search("1", htParams["operType"].ToString(),"");
                Rectangle r = new Rectangle();
                r = Screen.GetWorkingArea(this);
                if (null != frmQuery)
                {
                    frmQuery.Height = Convert.ToInt32(r.Height * .8);
                    if (DialogResult.OK == frmQuery.ShowDialog())
                    {
                        strQueryClause = frmQuery.strClause;
                        this.BindGridView();
                    }
                    frmQuery.Dispose();
                }
            }
        }

        /// <summary>
        /// Validates the whole htIds set, not just the visible page. The returned string is split
        /// on '_': the first part names assets reported as occupied or frozen, and the second names
        /// assets whose quantity is not 1. The edit form opens only when both parts are empty.
        /// Example: "_A001" gives ["", "A001"] and shows the quantity warning. When the first part
        /// is empty, assetArr[1] is read, so the returned string must contain an underscore in that
        /// case.
        /// </summary>
        private void btnMove_Click(object sender, EventArgs e)
        {
            string assetId = GetSelectedId();
            if (!string.IsNullOrEmpty(assetId))
            {
                // This clears the row highlight only; the checkboxes are reset by the
                // ClearSelection call further down.
                this.dataGridView1.ClearSelection();
                AsmCustomizeBLL assetBLL = new AsmCustomizeBLL();
                
                string strReturn = assetBLL.ValidateIsCanOperate(htIds);

                string[] assetArr = strReturn.Split(Convert.ToChar("_"));
                if (string.IsNullOrEmpty(assetArr[0]))
                {
                    if (string.IsNullOrEmpty(assetArr[1]))
                    {
                        eam_move_edit frm = null;
                        frm = new eam_move_edit("", assetId, _operType);
                        // Lets the edit form trigger a rebind of this list while it is open. The
                        // list also rebinds after the dialog closes, which returns the pager to
                        // page 1.
                        frm.rl += new eam_move_edit.ReturnListid(BindGridView);
                        if (null != frm)
                        {
                            Rectangle r = new Rectangle();
                            r = Screen.GetWorkingArea(this);
                            frm.Height = Convert.ToInt32(r.Height * .8);
                            frm.ShowDialog();
                            frm.Dispose();
                        }
                        //调拔后重新绑定资产
                        this.BindGridView();
                    }
                    else
                    {
                        MessageBox.Show("资产" + assetArr[1] + "数量不为 1，不可调拔！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else
                {
                    MessageBox.Show("资产" + assetArr[0] + "被占用或冻结，不可调拔！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                // Runs after a successful open and after a failed validation alike, so the user
                // must tick assets again either way.
                ClearSelection();
            }
            else
            {
                MessageBox.Show("请先勾选要调拔的资产！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Clicking a link cell opens the eam_mgtframe_view detail form at 80% of the working-area
        /// height and 65% of its width. Clicking a checkbox cell adds or removes the row's asset in
        /// htIds, using the same value layout as the other selection paths. Header clicks (RowIndex
        /// -1) are ignored.
        /// </summary>
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                Rectangle r = new Rectangle();
                r = Screen.GetWorkingArea(this);

                AssetBLL assetBll = new AssetBLL();
                DataGridViewColumn col = this.dataGridView1.Columns[e.ColumnIndex];
                string assetCode = string.Empty;
                string assetId = string.Empty;
                string dic7Code = string.Empty;
                string dic7Name = string.Empty;
                string dic3 = string.Empty;
                string quantity = string.Empty;

                assetId = this.dataGridView1.Rows[e.RowIndex].Cells["assetId"].Value.ToString();
                assetCode = this.dataGridView1.Rows[e.RowIndex].Cells["assetCode"].Value.ToString();
                // The variable dic7Name actually holds the dic7 code from the hidden
                // isZhanYongCode column, not a display name.
                dic7Name = this.dataGridView1.Rows[e.RowIndex].Cells["isZhanYongCode"].Value.ToString();
                dic3 = this.dataGridView1.Rows[e.RowIndex].Cells["isFrozenCode"].Value.ToString();
                quantity = this.dataGridView1.Rows[e.RowIndex].Cells["quantity"].Value.ToString();
                //列选择事件
                if (col is DataGridViewLinkColumn)
                {
                    assetCode = this.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                    eam_mgtframe_view frm = null;
                    frm = new eam_mgtframe_view(assetId);
                    if (null != frm)
                    {
                        frm.Height = Convert.ToInt32(r.Height * .8);
                        frm.Width = Convert.ToInt32(r.Width * .65);
                        frm.ShowDialog();
                        frm.Dispose();
                    }
                }
                //列选择事件
                else if (col is DataGridViewCheckBoxColumn)
                {
                    DataGridViewCheckBoxCell checkCell = this.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewCheckBoxCell;
                    // At content-click time the cell's Value still holds the value from before
                    // this click. EditedFormattedValue already reflects the new state, so reading
                    // Value would lag one click behind.
                    string checkedText = this.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue.ToString();
                    // Both guards keep htIds in step with the cell and avoid Hashtable.Add
                    // throwing on an id that is already present.
                    if (checkedText.Equals("True") && !htIds.Contains(assetId))
                    {
                        htIds.Add(assetId, assetId + "," + assetCode + "," + dic7Name + "," + dic3+","+quantity);
                    }
                    else if (checkedText.Equals("False") && htIds.Contains(assetId))
                    {
                        htIds.Remove(assetId);
                    }
                }
            }
        }

        private void dataGridView1_MouseMove(object sender, MouseEventArgs e)
        {
        }
        #endregion



        #region  **********************数据绑定**********************
        /// <summary>
        /// 绑定DataGridViw
        /// </summary>
        /// <param name="strTableName"></param>
        /// <param name="strQueryField"></param>
        /// <param name="strPk"></param>
        /// <param name="strQueryCondition"></param>
        /// <returns></returns>
        protected int BindAccessGrid(string strTableName, string strQueryField, string strPk, string strQueryCondition)
        {
            Callemex.UserControlPager.PageParams pp = new Callemex.UserControlPager.PageParams();
            pp.PageSize = this.pager1.PageSize;
            pp.PageIndex = this.pager1.PageCurrent;
            pp.TableName = strTableName;
            pp.QueryFieldName = strQueryField;
            pp.QueryCondition = strQueryCondition;
            pp.PrimaryKey = strPk;
            Callemex.UserControlPager.PageDataBLL bll = new Callemex.UserControlPager.PageDataBLL();
            DataSet ds = bll.QueryDataTable(pp);
            DataTable dt = ds.Tables[0];
            // The same BindingSource object is assigned again below. Detaching it first makes the
            // grid drop its old rows and bind to the new table.
            dataGridView1.DataSource = null;
            this.pager1.bindingSource.DataSource = dt;
            this.pager1.bindingNavigator.BindingSource = this.pager1.bindingSource;
            dataGridView1.DataSource = this.pager1.bindingSource;
            // Must come after the rebind, because freshly bound rows start with unticked boxes.
            SetCheckBoxSelected();
            this.btnRefresh.PerformClick();
            return bll.GetTotalCount(pp);

        }

        /// <summary>
        /// 绑定dataGridView
        /// </summary>
        private void BindGridView()
        {
            try
            {
                AssetBLL assetBLL = new AssetBLL();
                MsQuery msQuery = GetQueryClause();
                pager1.PageCurrent = 1;
                pager1.PageSize = 20;
                pager1.Bind();
                MsQuery pageQuery = GetQueryClause();
                string strTableName = assetBLL.GetAssetListSQL(pageQuery);
                string strQueryField = "*";
                string strPk = "assetId";
                string strQueryCondition = "";
                BindAccessGrid(strTableName, strQueryField, strPk, strQueryCondition);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 获取查询条件
        /// </summary>
        /// <returns></returns>
        private MsQuery GetQueryClause()
        {
            MsQuery msQuery = new MsQuery();
            msQuery.tableName = "ASM_A1";
            msQuery.rangType = "028001";
            string statusClause = string.IsNullOrEmpty(strQueryClause) ? strStatusClause : "";
            msQuery.queryText = strQueryClause + statusClause;

            return msQuery;
        }

        /// <summary>
        /// 获取被选资产编号
        /// </summary>
        /// <returns></returns>
        private string GetSelectedId()
        {
            string selectedIds = string.Empty;
            StringBuilder sb = new StringBuilder();
            if (htIds != null && htIds.Count > 0)
            {
                foreach (DictionaryEntry entry in htIds)
                {
                    sb.Append(string.IsNullOrEmpty(sb.ToString()) ? entry.Key.ToString() : "," + entry.Key.ToString());
                }

                selectedIds = sb.ToString().Trim(Convert.ToChar(","));
            }

            return selectedIds;
        }

        /// <summary>
        /// Unticks the rows of the current page, then clears both select-all boxes. Unchecking a
        /// box that was checked fires its CheckedChanged handler. The final htIds.Clear also
        /// removes ids from other pages that those handlers do not touch.
        /// </summary>
        private void ClearSelection()
        {
            int gridCount = this.dataGridView1.Rows.Count;
            DataGridViewCheckBoxCell cbc = null;
            for (int i = 0; i < gridCount; i++)
            {
                cbc = this.dataGridView1.Rows[i].Cells["isSelected"] as DataGridViewCheckBoxCell;
                string strValue = dataGridView1.Rows[i].Cells["isSelected"].EditedFormattedValue.ToString();

                // Reads EditedFormattedValue so that a box still being edited counts as ticked.
                if (strValue.Equals("True"))
                {
                    cbc.Value = "0";
                }
            }
            chkAll.Checked = false;
            chkAllPage.Checked = false;
            htIds.Clear();
        }


        private void btnRefresh_Click(object sender, EventArgs e)
        {

        }
        #endregion

        /// <summary>
        /// On Enter, looks up the asset whose ASM_A1_20 equals the scanned text within the current
        /// filter. If one is found, it is added to htIds and the grid is rebound to show only the
        /// selected assets, so each scan adds a row.
        /// </summary>
        private void txtacccode_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                AssetBLL assetBLL = new AssetBLL();
                MsQuery msQuery = GetQueryClause();
                // Doubling quotes keeps the scanned text inside the SQL literal: O'B becomes
                // 'O''B'.
                msQuery.queryText += " and ASM_A1_20='" + txtacccode.Text.Replace("'", "''") + "'";
               
                DataSet ds = assetBLL.GetAssetList(msQuery);
                string strAssetId = "";
                try
                {
                    // When nothing matches, Rows[0] throws and strAssetId stays empty, so the scan
                    // is silently ignored.
                    strAssetId = ds.Tables[0].Rows[0]["assetId"].ToString();                    
                }
                catch
                {
                }
                if (strAssetId != "")
                {
                    string assetId = ds.Tables[0].Rows[0]["assetId"].ToString();
                    string strAssetCode = ds.Tables[0].Rows[0]["assetCode"].ToString();
                    string isZhanyongCode = ds.Tables[0].Rows[0]["dic7"].ToString();
                    string isFrozenCode = ds.Tables[0].Rows[0]["dic3"].ToString();
                    string quantity = ds.Tables[0].Rows[0]["quantity"].ToString();
                    if (!htIds.Contains(assetId))
                    {
                        htIds.Add(assetId, assetId + "," + strAssetCode + "," + isZhanyongCode + "," + isFrozenCode + "," + quantity);
                    }
                    msQuery = GetQueryClause();
                    // Ids are inserted unquoted into the IN list, e.g. "ASM_A1_10 in (12,7)".
                    msQuery.queryText += " and ASM_A1_10 in (" + GetSelectedId() + ")";
                    this.dataGridView1.DataSource = null;
                    this.dataGridView1.Rows.Clear();
                    // Paging after this goes through pager1_EventPaging, which rebuilds the query
                    // from GetQueryClause without this IN filter.
                    BindGridView(msQuery);
                    SetCheckBoxSelected();
                }
            }
        }
        /// <summary>
        /// Acts on the current page only. It ticks or unticks every visible row and adds or removes
        /// those ids in htIds, and selections on other pages stay as they are. The locals are
        /// filled from isZhanYongCode then isFrozenCode, so the stored value keeps the
        /// id,code,dic7,dic3,quantity order despite their names.
        /// </summary>
        private void chkAllPage_CheckedChanged(object sender, EventArgs e)
        {
            int iRow = this.dataGridView1.Rows.Count;
            bool bChecked = chkAllPage.Checked;
            DataGridViewCheckBoxCell dgvCheckBox = null;
            string gridAssetId = string.Empty;
            string gridAssetCode = string.Empty;
            string gridAssetTypeCode = string.Empty;
            string gridsZhanyongCode = string.Empty;
            string gridQty = string.Empty;
            for (int i = 0; i < iRow; i++)
            {
                dgvCheckBox = this.dataGridView1.Rows[i].Cells["isSelected"] as DataGridViewCheckBoxCell;
                gridAssetId = this.dataGridView1.Rows[i].Cells["assetId"].Value.ToString();
                gridAssetCode = this.dataGridView1.Rows[i].Cells["assetCode"].Value.ToString();
                gridAssetTypeCode = this.dataGridView1.Rows[i].Cells["isZhanYongCode"].Value.ToString();
                gridsZhanyongCode = this.dataGridView1.Rows[i].Cells["isFrozenCode"].Value.ToString();
                gridQty = this.dataGridView1.Rows[i].Cells["quantity"].Value.ToString();
                if (bChecked)
                {
                    dgvCheckBox.Value = "1";
                    if (!htIds.Contains(gridAssetId))
                    {
                        htIds.Add(gridAssetId, gridAssetId + "," + gridAssetCode + "," + gridAssetTypeCode + "," + gridsZhanyongCode + "," + gridQty);
                    }
                }
                else
                {
                    dgvCheckBox.Value = "0";
                    if (htIds.Contains(gridAssetId))
                    {
                        htIds.Remove(gridAssetId);
                    }
                }
            }
        }

        /// <summary>
        /// 画面参数
        /// </summary>
        private Hashtable htParams = new Hashtable();
        #region 参数变量
        /// <summary>
        /// 查询条件描述
        /// </summary>
        string strQueryClause = string.Empty;
        /// <summary>
        /// 状态条件描述
        /// </summary>
        string strStatusClause = string.Empty;
        /// <summary>
        /// 选择的Id
        /// </summary>
        private Hashtable htIds = new Hashtable();
        #endregion

        #region 状态条件

        /// <summary>
        /// A non-empty operType property replaces the page parameter only when that key already
        /// exists. Without the key, no status clause is set and btnQuery does nothing. Each code
        /// from "1" to "8" maps to a fixed clause; any other value leaves strStatusClause
        /// unchanged, empty at first. Example: "4" gives "$$status$$ IN ('001002','001001') ".
        /// </summary>
        private void SetStatusClause()
        {
            if (htParams.ContainsKey("operType") && !string.IsNullOrEmpty(_operType))
            {
                htParams["operType"] = operType;
            }
            if (htParams.ContainsKey("operType"))
            {
                switch (htParams["operType"].ToString())
                {
                    case "1":
                        strStatusClause = "$$assetStatus$$ NOT IN ('001005')";
                        break;
                    case "2":
                        strStatusClause = "$$status$$='001001' ";
                        break;
                    case "3":
                        strStatusClause = "$$status$$ IN ('001002') ";
                        break;
                    case "4":
                        strStatusClause = "$$status$$ IN ('001002','001001') ";
                        break;
                    case "5":
                        strStatusClause = "$$status$$ IN ('001002','001003') ";
                        break;
                    case "6":
                        strStatusClause = "$$status$$ IN ('001001','001002','001003','001006') ";
                        break;
                    case "7":
                        strStatusClause = "$$status$$ NOT IN ('001004','001005','001006') ";
                        break;
                    case "8":
                        strStatusClause = "$$assetStatus$$ NOT IN ('001005')";
                        break;
                }
            }
        }

        /// <summary>
        /// Only the value "1" empties strQueryClause, so GetQueryClause falls back to the status
        /// clause; any other value keeps the current search.
        /// </summary>
        private void ClearQueryClause()
        {
            if (htParams.ContainsKey("clearquery") && !string.IsNullOrEmpty(_clearquery))
            {
                htParams["clearquery"] = clearquery;
            }
            //清空查询条件
            if (htParams.ContainsKey("clearquery") && htParams["clearquery"].ToString().Equals("1"))
            {
                strQueryClause = string.Empty;
            }
        }
        #endregion

        #region 判断是否为全选
        /// <summary>
        /// When checked, loads every asset matching the current query through GetAssetList, not
        /// just one page, and adds them all to htIds. When unchecked, it empties htIds and unchecks
        /// chkAllPage. It then sets the visible boxes to match. Any failure is shown as a message
        /// box.
        /// </summary>
        private void chkAll_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                bool bChecked = chkAll.Checked;
                if (bChecked)
                {
                    AssetBLL assetBll = new AssetBLL();
                    MsQuery msQuery = GetQueryClause();
                    DataSet ds = assetBll.GetAssetList(msQuery);
                    if (ds != null && ds.Tables.Count > 0)
                    {
                        string assetId = string.Empty;
                        string assetCode = string.Empty;
                        string assetType = string.Empty;
                        string zhanyong = string.Empty;
                        string qty = string.Empty;
                        foreach (DataRow dtRow in ds.Tables[0].Rows)
                        {
                            assetId = dtRow["assetId"].ToString();
                            assetCode = dtRow["assetCode"].ToString();
                            assetType = dtRow["dic7"].ToString();
                            zhanyong = dtRow["dic3"].ToString();
                            qty = dtRow["quantity"].ToString();
                            if (!htIds.Contains(assetId))
                            {
                                htIds.Add(assetId, assetId + "," + assetCode + "," + assetType + "," + zhanyong + "," + qty);
                            }
                        }
                    }
                }
                else
                {
                    htIds.Clear();
                    // If chkAllPage was checked, this fires its handler, which unticks the current
                    // page and removes ids from the already empty htIds.
                    chkAllPage.Checked = false;
                }
                //设置分页是否选中                    
                int iRow = this.dataGridView1.Rows.Count;
                DataGridViewCheckBoxCell dgvCheckBox = null;
                for (int i = 0; i < iRow; i++)
                {
                    dgvCheckBox = this.dataGridView1.Rows[i].Cells["isSelected"] as DataGridViewCheckBoxCell;
                    if (bChecked)
                    {
                        dgvCheckBox.Value = "1";
                    }
                    else
                    {
                        dgvCheckBox.Value = "0";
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
        /// 分页后执行GridView的绑定
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        private int pager1_EventPaging(Callemex.UserControlPager.EventPagingArg e)
        {
            AssetBLL assetBLL = new AssetBLL();
            MsQuery msQuery = GetQueryClause();
            string strTableName = assetBLL.GetAssetListSQL(msQuery);
            string strQueryField = "*";
            string strPk = "assetId";
            string strQueryCondition = "";
            return BindAccessGrid(strTableName, strQueryField, strPk, strQueryCondition);
        }

        /// <summary>
        /// Only sets ticks and never clears them, so it relies on freshly bound rows starting
        /// unticked.
        /// </summary>
        private void SetCheckBoxSelected()
        {
            if (htIds != null && htIds.Count > 0)
            {

                int gridCount = this.dataGridView1.Rows.Count;
                DataGridViewCheckBoxCell cbc = null;
                for (int i = 0; i < gridCount; i++)
                {
                    string strAssetId = dataGridView1.Rows[i].Cells["assetId"].Value.ToString();
                    if (htIds.Contains(strAssetId))
                    {
                        cbc = this.dataGridView1.Rows[i].Cells["isSelected"] as DataGridViewCheckBoxCell;
                        cbc.Value = "1";
                    }
                }
            }
        }

        /// <summary>
        /// Same as the parameterless BindGridView but with the caller's query; the barcode lookup
        /// uses it to show just the selected assets.
        /// </summary>
        private void BindGridView(MsQuery msQuery)
        {
            try
            {
                AssetBLL assetBLL = new AssetBLL();
                pager1.PageCurrent = 1;
                pager1.PageSize = 20;
                pager1.Bind();
                string strTableName = assetBLL.GetAssetListSQL(msQuery);
                string strQueryField = "*";
                string strPk = "assetId";
                string strQueryCondition = "";
                BindAccessGrid(strTableName, strQueryField, strPk, strQueryCondition);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

      
    }
}
