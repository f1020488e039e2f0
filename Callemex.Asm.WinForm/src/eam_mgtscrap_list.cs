/*
 * Lists assets for the disposal query screen in a paged grid and keeps a selection of asset IDs
 * that lives across pages. The constructor splits the page parameter string into htParams, builds
 * a status clause from its operType, and binds the first page. Each bind, whether it comes from
 * the constructor, a search or the pager, asks GetQueryClause for a fresh query, and
 * BindAccessGrid then loads one page through PageDataBLL and re-ticks the rows held in htIds. The
 * row checkboxes and the two select-all boxes add to or remove from htIds. Export uses those IDs,
 * or the business layer's own clause when nothing is selected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using Callemex.Interface;

using Callemex.Message;
using Callemex.SysLogin.WinForm;
using System.Collections;
using Callemex.Common.WinForm;
using Callemex.SysDictionary.WinForm;
using System.Data.SqlClient;
using System.Xml.Linq;
using Callemex.Common;
using Callemex.UserControlPager;
using Callemex.Asm.Message;


namespace Callemex.Asm.WinForm
{
    /// <summary>
    /// 资产列表页面
    /// </summary>
    public partial class eam_mgtscrap_list : System.Windows.Forms.Form
    {
        #region 成员变量 和  属性
        /// <summary>
        /// 业务逻辑对象
        /// </summary>
        private AssetBLL assetBLL = new AssetBLL();
        /// <summary>
        /// 操作类型标志 ：1 新增时页面带过来的参数，表示不需要查询状态为报废的资产，
        /// 报废中,返修中,闲置中,待维修中,借出中  6报废
        /// </summary>
        private string _operType = string.Empty;
        /// <summary>
        /// Read by SetStatusClause, where a non-empty value replaces the operType page parameter,
        /// but only when that parameter is already present.
        /// </summary>
        public string operType
        {
            get { return _operType; }
            set { _operType = value; }
        }
        /// <summary>
        /// 查询并清除-1不需要清除功能 ;  1 需要清除功能   
        /// </summary>
        private string _clearquery = string.Empty;
        public string clearquery
        {
            get { return _clearquery; }
            set { _clearquery = value; }
        }

        /// <summary>
        /// 菜单ID
        /// </summary>
        private string _menuId = string.Empty;
        public string menuId
        {
            get { return _menuId; }
            set { _menuId = value; }
        }
        //资产条件子句
        Hashtable htParams = new Hashtable();
        /// <summary>
        /// Clause returned by the search dialog. While it is non-empty it replaces the status
        /// clause in GetQueryClause rather than being combined with it.
        /// </summary>
        string strQueryClause = string.Empty;
        /// <summary>
        /// Status filter derived from operType. It is used only while no search clause is set.
        /// </summary>
        string strStatusClause = string.Empty;
        /// <summary>
        /// Selected assets keyed by assetId. Each value is
        /// "assetId,assetCode,occupiedCode,frozenCode,quantity" joined with commas, and later split
        /// by position, so the field order must stay the same wherever entries are added.
        /// </summary>
        Hashtable htIds = new Hashtable();//选中的ID集
        #endregion

        /// <summary>
        /// 构造方法
        /// </summary> 
        public eam_mgtscrap_list()
        {
            InitializeComponent();
            // Columns are declared in the designer and bound by DataPropertyName, so
            // auto-generation is turned off to stop a second set of columns from appearing.
            dataGridView1.AutoGenerateColumns = false;
            try
            {
                string pageparams = HomeForm.pageParams ;
                if (!string.IsNullOrEmpty(pageparams))
                {
                    htParams.Clear();
                    // The string is expected in the form "key=value&key=value". A segment without
                    // '=' throws on pair[1], and a repeated key throws on Add. Either case lands
                    // in the catch below, so the user sees a message and the grid is left unbound.
                    foreach (string param in pageparams.Split('&'))
                    {
                        string[] pair = param.Split('=');
                        
                        htParams.Add(pair[0], pair[1]);
                       
                    }
                }
               
               
                // Must run before BindGridView, because GetQueryClause reads strStatusClause. At
                // this point no caller has been able to set operType yet, so the page parameter
                // alone decides the clause.
                SetStatusClause();//设置状态子句
                ClearQueryClause();

                BindGridView();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }

        /// <summary>
        /// 设置状态条件子句
        /// </summary>
        private void SetStatusClause()
        {
            // The property wins only if the page parameter exists. Setting operType without an
            // operType page parameter has no effect here.
            if (htParams.ContainsKey("operType") && !string.IsNullOrEmpty(_operType))
            {
                htParams["operType"] = operType;

            }
            if (htParams.ContainsKey("operType"))
            {
                // Any value not listed below leaves strStatusClause empty, so the list is filtered
                // by range only. The $$...$$ tokens are passed on unchanged inside the query text
                // for the business layer to handle. Cases 1 and 8 use $$assetStatus$$, and the
                // others use $$status$$.
                switch (htParams["operType"].ToString())
                {
                    case "1":
                        strStatusClause = "$$assetStatus$$ NOT IN ('001005')";
                        break;
                    case "2":
                        strStatusClause = "$$status$$='001001' ";//新增范围是库房，故状态必须是库房
                        break;
                    case "3":
                        strStatusClause = "$$status$$ IN ('001002') ";//调拨不是闲置状态+借出中，
                        break;
                    case "4":
                        strStatusClause = "$$status$$ IN ('001002','001001') ";//借入范围是库房和闲置，不是占用状态和报废，
                        break;
                    case "5":
                        strStatusClause = "$$status$$ IN ('001002','001003') ";//闲置再利用
                        break;
                    case "6":
                        strStatusClause = "$$status$$ IN ('001005') ";//处置，等于报废
                        break;
                    case "7":
                        strStatusClause = "$$status$$ NOT IN ('001004','001005','001006') ";//盘盈,   非报废处置状态都可以拆分
                        break;
                    case "8":
                        strStatusClause = "$$assetStatus$$ NOT IN ('001005')";
                        break;


                }
            }
        }

        /// <summary>
        /// 需要清除上次查询条件，从菜单进来
        /// </summary>
        private void ClearQueryClause()
        {

          
            if (htParams.ContainsKey("clearquery") && !string.IsNullOrEmpty(_clearquery))
            {
                htParams["operType"] = clearquery;

            }
            // Only the exact string "1" resets the saved search clause. Any other value keeps it.
            if (htParams.ContainsKey("clearquery") && htParams["clearquery"].ToString().Equals("1"))
            {
                strQueryClause = string.Empty;

                
            }
           
        }

        /// <summary>
        /// 绑定GridView
        /// </summary>
        private void BindGridView()
        {
            try
            {
                AssetBLL assetBLL = new AssetBLL();
                MsQuery msQuery = GetQueryClause();
                // Every call through here returns to page 1 with 20 rows per page, including the
                // rebind after a search.
                pager1.PageCurrent = 1;//初次默认第一页 
                pager1.PageSize = 20;//一页20条
                pager1.Bind();//绑定数据
                MsQuery gridQuery = GetQueryClause();
                // The asset list SQL is handed to BindAccessGrid in the table-name slot, so the
                // paging query reads from it as its source. assetCode is the key that pages are
                // ordered and cut by.
                string strClause = assetBLL.GetAssetListSQL(gridQuery);
                string strQueryField = "*";
                string strPk = "assetCode";
                string strQueryCondition = "";
                BindAccessGrid(strClause, strQueryField, strPk, strQueryCondition);
              
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }

        /// <summary>
        /// 初始化GridView
        /// </summary>
        private void initGridView()
        {
            try
            {
                int cnt = dataGridView1.Rows.Count;
                int quantity = 0;
                string zhanyong = string.Empty;
                string frozen = string.Empty;
                string assetCode = string.Empty;
                DataGridViewLinkCell deletecell = null;
                DataGridViewLinkCell splitcell = null;
                for (int i = 0; i < cnt; i++)
                {
                    try
                    {
                        quantity = Convert.ToInt32(dataGridView1.Rows[i].Cells["quantity"].Value.ToString());
                    }
                    catch
                    {
                        quantity = 0;
                    }
                    assetCode = dataGridView1.Rows[i].Cells["assetCode"].Value.ToString();
                    zhanyong = dataGridView1.Rows[i].Cells["isZhanyong"].Value.ToString();
                    frozen = dataGridView1.Rows[i].Cells["isFrozen"].Value.ToString();
                    deletecell = (DataGridViewLinkCell)dataGridView1.Rows[i].Cells["delete"];
                    splitcell = (DataGridViewLinkCell)dataGridView1.Rows[i].Cells["split"];


                    if (zhanyong.Equals("051001") || frozen.Equals("051001"))
                    {
                        deletecell.LinkColor = Color.Gray;
                        deletecell.ReadOnly = true;

                    }
                    else if (Convert.ToInt32(Convert.ToDouble(quantity)) <= 1 || assetCode.IndexOf('-') >= 0)
                    {
                        splitcell.LinkColor = Color.Gray;
                        splitcell.ReadOnly = true;
                        splitcell.ActiveLinkColor = Color.Red;

                    }
                }

                
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }

        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAddNew_Click(object sender, EventArgs e)
        {
            AddNew();
        }

        /// <summary>
        /// 新增方法
        /// </summary>
        public void AddNew()
        {
            // The edit form gets empty arguments and its rl callback is wired to BindGridView, so
            // that form can ask this list to reload. The list also reloads after the dialog
            // closes, whatever the dialog result.
            eam_mgt_edit moduleEdit = null;
            moduleEdit = new eam_mgt_edit(string.Empty, string.Empty, string.Empty);
            moduleEdit.rl += new eam_mgt_edit.ReturnListid(BindGridView);
            Rectangle ca = new Rectangle();
            ca = Screen.GetWorkingArea(this);
            moduleEdit.Height = (int)(ca.Height * 0.8);
            if (null != moduleEdit)
            {
                moduleEdit.ShowDialog();
                moduleEdit.Dispose();
            }
            BindGridView();
        }

        /// <summary>
        /// 单元格单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // A negative RowIndex means a header was clicked, and headers have no asset cells to
            // read.
            if (e.RowIndex < 0)
            {
                return;
            }
            Rectangle ca = new Rectangle();
            ca = Screen.GetWorkingArea(this);
          
            AssetBLL assetBLL = new AssetBLL();
            MsResult msResult = new MsResult();
            DataGridViewColumn dataGridViewColumn = dataGridView1.Columns[e.ColumnIndex];
            string assetId = string.Empty;
            string assetCode = string.Empty;
            string isZhanyong = string.Empty;   //051001占用，051000未占用
            string isFrozen = string.Empty;     //051001冻结，051000未冻结
            string type = string.Empty;         //选中状态
            string quantity = string.Empty;     //数量
            // These cells are read before the column type is checked, so every content click needs
            // assetId, assetCode and both hidden code columns to hold non-null values.
            assetId = dataGridView1.Rows[e.RowIndex].Cells["assetId"].Value.ToString();
            assetCode = dataGridView1.Rows[e.RowIndex].Cells["assetCode"].Value.ToString();
            isZhanyong = dataGridView1.Rows[e.RowIndex].Cells["isZhanYongCode"].Value.ToString();
            isFrozen = dataGridView1.Rows[e.RowIndex].Cells["isFrozenCode"].Value.ToString();
            // In this grid the only link column is assetCode, so clicking an asset code opens that
            // asset's detail dialog at 65% of the working area's width and 80% of its height.
            if (dataGridViewColumn is DataGridViewLinkColumn)
            {
                type = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                eam_mgtframe_view moduleView = null;
                moduleView = new eam_mgtframe_view(assetId);
                if (null != moduleView)
                {
                    moduleView.Height = (int)(ca.Height * 0.8);
                    moduleView.Width = (int)(ca.Width * 0.65);
                    moduleView.ShowDialog();
                    moduleView.Dispose();
                }

            }
            else if (dataGridViewColumn is DataGridViewCheckBoxColumn)
            {
                DataGridViewCheckBoxCell dgvcbcell = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewCheckBoxCell;
                // EditedFormattedValue is used because during CellContentClick the checkbox's
                // Value has not yet been committed. The edited value reflects the tick the user
                // just made, as "True" or "False".
                type = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue.ToString();
                // The Contains checks make repeated clicks idempotent. Ticking an already-held ID
                // does not call Add, which would throw on a duplicate key.
                if (type.Equals("True") && !htIds.Contains(assetId))
                {
                    htIds.Add(assetId, assetId + "," + assetCode + "," + isZhanyong + "," + isFrozen + "," + quantity);
                }
                else if (type.Equals("False") && htIds.Contains(assetId))
                {
                    htIds.Remove(assetId);
                }
            }

        }

        /// <summary>
        /// 导出EXCEL
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExportExcel_Click(object sender, EventArgs e)
        {
            string strIds = GetSelectedId();
            string strClause = string.Empty;
            // When rows are selected, the export is limited to them. For example, held IDs 12 and
            // 15 give "1=1 AND ASM_A1_10 IN (12,15)". With no selection, the clause comes from the
            // business layer instead of from this screen's current filters.
            if (!string.IsNullOrEmpty(strIds))
            {
                strClause = "1=1 AND ASM_A1_10 IN (" + strIds + ")";
            }
            else
            {
                strClause = assetBLL.GetExcelClause();
            }
            excel_export_edit moduleEdit = null;
            Rectangle ca = new Rectangle();
            ca = Screen.GetWorkingArea(this);
            // The first argument is the module code the export dialog is opened for, and the
            // clause chooses which rows it exports.
            moduleEdit = new excel_export_edit("090001", strClause);//资产模块编码为:090001
            if (null != moduleEdit)
            {
                moduleEdit.Height = (int)(ca.Height * 0.8);
                moduleEdit.ShowDialog();
                moduleEdit.Dispose();
            }
        }

        /// <summary>
        /// 获取选中的资产ID
        /// </summary>
        /// <returns></returns>
        private string GetSelectedId()
        {
            string strIds = string.Empty;
            StringBuilder stringBuilder = new StringBuilder();
            if (htIds != null && htIds.Count > 0)
            {
                foreach (DictionaryEntry de in htIds)
                {
                    // Joins the keys with commas in Hashtable enumeration order, which is not the
                    // order of selection. The Trim below is a guard so no leading or trailing
                    // comma can reach the IN list.
                    stringBuilder.Append(string.IsNullOrEmpty(stringBuilder.ToString()) ? de.Key.ToString() : ("," + de.Key.ToString()));
                }
                strIds = stringBuilder.ToString().Trim(',');
            }
            return strIds;
        }

        /// <summary>
        /// 清除选中效果
        /// </summary>
        private void ClearSelection()
        {
            int cnt = dataGridView1.Rows.Count;
            DataGridViewCheckBoxCell dgvcbcell = null;
            for (int i = 0; i < cnt; i++)
            {
                dgvcbcell = dataGridView1.Rows[i].Cells["isSelected"] as DataGridViewCheckBoxCell;
                string value = dataGridView1.Rows[i].Cells["isSelected"].EditedFormattedValue.ToString();
                if (value.Equals("True"))
                {
                    dgvcbcell.Value = "0";
                }
            }
            chkAllPage.Checked = false;
            chkAll.Checked = false;
            htIds.Clear();
        }

        /// <summary>
        /// 验证选中的资产是否占用和冻结
        /// </summary>
        /// <returns></returns>
        private string ValidateIsCanOperate(Hashtable htIds)
        {
            string chkMsg = string.Empty;
            StringBuilder stringBuilder = new StringBuilder();
            if (htIds != null && htIds.Count > 0)
            {
                string[] result = null;
                string assetcode = string.Empty;
                foreach (DictionaryEntry de in htIds)
                {
                    result = de.Value.ToString().Split(',');
                    if (result[2].ToString().Equals("051001") || result[3].Equals("051001"))
                    {
                        assetcode = result[1].ToString();
                        stringBuilder.Append(!string.IsNullOrEmpty(stringBuilder.ToString()) ? "、[" + assetcode + "]" : "[" + assetcode + "]");
                    }
                }
                chkMsg = stringBuilder.ToString().Trim('、');
            }
            stringBuilder = null;
            return chkMsg;
        }



        /// <summary>
        /// 页面加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void eam_mgtscrap_list_Load(object sender, EventArgs e)
        {
            if (dataGridView1.Rows.Count > 0)
            {
                // Binding in the constructor happens before Load, so rows can already exist here.
                // Clearing the first row keeps the grid from opening with a highlighted row.
                dataGridView1.Rows[0].Selected = false;//默认不选中第一行
            }
            SetControlStyle styleControl = new SetControlStyle();
            styleControl.SetGridViewStyle(ref dataGridView1);//设置GridView控件样式
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnQuery_Click(object sender, EventArgs e)
        {
            mgtSearch();
        }

        /// <summary>
        /// 查询方法
        /// </summary>
        public void mgtSearch()
        {
            eam_mgtquery_search searchEdit = null;
            // The search dialog needs operType to build its initial status filter. Without that
            // page parameter, the Query button does nothing.
            if (htParams.ContainsKey("operType"))//初始化查询需要用到状态条件，所以必须
            {
                searchEdit = new eam_mgtquery_search("1", htParams["operType"].ToString(), "1");
                Rectangle ca = new Rectangle();
                ca = Screen.GetWorkingArea(this);
                if (null != searchEdit)
                {
                    searchEdit.Height = (int)(ca.Height * 0.8);
                    // Only OK replaces the search clause and rebinds. Cancelling keeps the
                    // previous clause and the page currently shown.
                    if (DialogResult.OK == searchEdit.ShowDialog())
                    {
                        strQueryClause = searchEdit.strClause;
                        BindGridView();
                    }
                    searchEdit.Dispose();
                }
            }
           
        }

        /// <summary>
        /// 单页全选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkAllPage_CheckedChanged(object sender, EventArgs e)
        {
            // Works on the visible page only. Rows on other pages keep their state in htIds.
            // Checkbox values are written as "1" and "0" to match the isSelected column's
            // TrueValue and FalseValue.
            int cnt = dataGridView1.Rows.Count;
            bool chkAll = chkAllPage.Checked;
            DataGridViewCheckBoxCell dgvcbcell = null;
            string assetId = string.Empty;
            string assetCode = string.Empty;
            string isZhanyong = string.Empty;   //051001占用，051000未占用
            string isFrozen = string.Empty; 
            string quantity = string.Empty;     //数量
            for (int i = 0; i < cnt; i++)
            {
                dgvcbcell = dataGridView1.Rows[i].Cells["isSelected"] as DataGridViewCheckBoxCell;
                assetId = dataGridView1.Rows[i].Cells["assetId"].Value.ToString();
                assetCode = dataGridView1.Rows[i].Cells["assetCode"].Value.ToString();
                isZhanyong = dataGridView1.Rows[i].Cells["isZhanYongCode"].Value.ToString();
                isFrozen = dataGridView1.Rows[i].Cells["isFrozenCode"].Value.ToString();
                // The quantity cell is read without a null check, so an empty quantity on any row
                // throws while this box is toggled.
                quantity = dataGridView1.Rows[i].Cells["quantity"].Value.ToString();
                if (chkAll)
                {
                    dgvcbcell.Value = "1";
                    if (!htIds.Contains(assetId))
                    {
                        htIds.Add(assetId, assetId + "," + assetCode + "," + isZhanyong + "," + isFrozen + "," + quantity);
                    }
                }
                else
                {
                    dgvcbcell.Value = "0";
                    if (htIds.Contains(assetId))
                    {
                        htIds.Remove(assetId);
                    }
                }
            }
        }


        /// <summary>
        /// 全部全选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkAll_CheckedChanged(object sender, EventArgs e)
        {

            try
            {
                /* *************获取选中的主键ID*************/
                bool chkAll = this.chkAll.Checked;//是否选中状态
                // Selecting all runs the same query as the grid, but through GetAssetList instead
                // of the paging path, so rows from every page are added to htIds. dic7 and dic3
                // are the sources of the hidden occupied and frozen code columns, which keeps the
                // stored strings the same as those built from grid cells.
                if (chkAll)
                {
                    AssetBLL assetBLL = new AssetBLL();
                    MsQuery msQuery = GetQueryClause();
                    DataSet ds = assetBLL.GetAssetList(msQuery);
                    if (ds != null && ds.Tables.Count > 0)
                    {
                        string assetId = string.Empty;
                        string assetCode = string.Empty;
                        string isZhanyong = string.Empty;   //051001占用，051000未占用
                        string isFrozen = string.Empty;
                        string quantity = string.Empty;     //数量
                        foreach (DataRow row in ds.Tables[0].Rows)
                        {
                            assetId = row["assetId"].ToString();
                            assetCode = row["assetCode"].ToString();
                            isZhanyong = row["dic7"].ToString();
                            isFrozen = row["dic3"].ToString();
                            quantity = row["quantity"].ToString();
                            if (!htIds.Contains(assetId))
                            {
                                htIds.Add(assetId, assetId + "," + assetCode + "," + isZhanyong + "," + isFrozen + "," + quantity);
                            }
                        }
                    }    
                }
                else
                {
                    // Unticking empties the whole selection, including rows on other pages. It
                    // also unticks the page-select box, which raises that box's own handler when
                    // it was ticked.
                    htIds.Clear();
                    chkAllPage.Checked = false;
                }
                /* *************设置单页全选*************/ 
                int cnt = dataGridView1.Rows.Count;
                DataGridViewCheckBoxCell dgvcbcell = null;
                for (int i = 0; i < cnt; i++)
                {
                    dgvcbcell = dataGridView1.Rows[i].Cells["isSelected"] as DataGridViewCheckBoxCell;
                    if (chkAll)
                    {
                        dgvcbcell.Value = "1";
                    }
                    else
                    {
                        dgvcbcell.Value = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }



        }

        /// <summary>
        /// 刷新数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 分页控件事件，重新绑定数据
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        int pager1_EventPaging(EventPagingArg e)
        {
            // The pager calls this when the page changes. The query is rebuilt from the current
            // clauses each time, and the returned total count is what the pager receives for this
            // request.
            AssetBLL assetBLL = new AssetBLL();
            MsQuery msQuery = GetQueryClause();
            string strClause = assetBLL.GetAssetListSQL(msQuery);
            string strQueryField = "*";
            string strPk = "assetCode";
            string strQueryCondition = "";
            return BindAccessGrid(strClause, strQueryField, strPk, strQueryCondition);
        }

        /// <summary>
        /// 获取资产的查询对象
        /// </summary>
        /// <returns></returns>
        private MsQuery GetQueryClause()
        {
            MsQuery msQuery = new MsQuery();
            AssetBLL assetBLL = new AssetBLL();
            msQuery.tableName = "ASM_A1";
            // Every query from this screen targets table ASM_A1 with this fixed range code. Only
            // queryText changes between binds.
            msQuery.rangType = "028001";

            //状态条件默认执行，但查询执行时不执行,
            string strStatClause = string.IsNullOrEmpty(strQueryClause) ? strStatusClause : "";
            msQuery.queryText = strQueryClause + strStatClause;

            return msQuery;
        }

        /// <summary>
        /// 分页绑定GridView
        /// </summary>
        /// <param name="strTableName">表名 = 连接表达式</param>
        /// <param name="strQueryField">查询字段</param>
        /// <param name="strPk">表主键字段</param>
        /// <param name="strQueryCondition">查询条件子句</param>
        /// <returns></returns>
        protected int BindAccessGrid(string strTableName, string strQueryField, string strPk, string strQueryCondition)
        {
            // Page size and index come from the pager, so callers must set PageCurrent and
            // PageSize before calling, as BindGridView does.
            PageParams pageParams = new PageParams();
            pageParams.PageSize = pager1.PageSize;
            pageParams.PageIndex = pager1.PageCurrent;
            pageParams.TableName = strTableName;
            pageParams.QueryFieldName = strQueryField;
            pageParams.QueryCondition = strQueryCondition;
            pageParams.PrimaryKey = strPk;
            PageDataBLL qd = new PageDataBLL();
            DataSet ds = qd.QueryDataTable(pageParams);

            // The first table of the result is assumed to exist. An empty DataSet throws here, and
            // each caller's own catch (or lack of one) decides what the user sees.
            DataTable dt = ds.Tables[0];
            // The grid is detached before the binding source gets the new table. The grid and the
            // pager's navigator then share one BindingSource, so both follow the same rows.
            dataGridView1.DataSource = null;
            pager1.bindingSource.DataSource = dt;
            pager1.bindingNavigator.BindingSource = pager1.bindingSource;
            dataGridView1.DataSource = pager1.bindingSource;
            // Fresh rows arrive unticked, so ticks have to be reapplied from htIds after every
            // page load. Otherwise the selection would look lost when the user pages back.
            SetCheckBoxSelected();//设置CheckBox为选中状态
            btnRefresh.PerformClick();
            // The total row count comes from a second call to the paging layer, separate from the
            // page query above.
            return qd.GetTotalCount(pageParams);
        }

        /// <summary>
        /// 设置CheckBox为选中状态
        /// </summary>
        private void SetCheckBoxSelected()
        {
            // Only adds ticks and never removes them. This relies on newly bound rows starting
            // unticked.
            if (htIds != null && htIds.Count > 0)
            {
                int cnt = dataGridView1.Rows.Count;
                DataGridViewCheckBoxCell dgvcbcell = null;
                for (int i = 0; i < cnt; i++)
                {
                    // Matching is done on the hidden assetId column, which is the same key htIds
                    // uses.
                    string assetId = dataGridView1.Rows[i].Cells["assetId"].Value.ToString();
                    if (htIds.Contains(assetId))
                    {
                        dgvcbcell = dataGridView1.Rows[i].Cells["isSelected"] as DataGridViewCheckBoxCell;
                        dgvcbcell.Value = "1";
                    }
                }
            }
        }

        /// <summary>
        /// 获取该资产解冻
        /// </summary>
        /// <returns></returns>
        private string getAssetsIsUnFrozen()
        {
            string chkMsg = string.Empty;
            StringBuilder stringBuilder = new StringBuilder();
            if (htIds != null && htIds.Count > 0)
            {
                string[] result = null;
                string assetcode = string.Empty;
                foreach (DictionaryEntry de in htIds)
                {
                    result = de.Value.ToString().Split(',');
                    assetcode = result[1].ToString();
                    if (result[3].Equals("051000"))
                    {
                        stringBuilder.Append(!string.IsNullOrEmpty(stringBuilder.ToString()) ? "、[" + assetcode + "]" : "[" + assetcode + "]");
                    }
                }
                chkMsg = stringBuilder.ToString().Trim('、');
            }
            stringBuilder = null;
            return chkMsg;
        }


    }
}
