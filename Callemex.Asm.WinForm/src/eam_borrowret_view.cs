/*
 * Shows the return records for one return ID in a paged upper grid and, on demand, the assets of a
 * chosen record in a paged lower grid inside a hidden panel. The constructor that takes a return
 * ID loads the FastReport locale, builds the controls, turns off column auto-generation and binds
 * the first page. Clicking the "查看归还资产" link stores that record's asset ID string in _assetId,
 * reveals the panel and binds the asset grid. The pagers' EventPaging handlers rebuild the same
 * queries and rebind through BindAccessGridReturn or BindAccessGridAsset, which hand the total
 * count back to the pager. The "归还报表" link builds a master-detail FastReport, and an asset-code
 * link opens the asset detail form as a dialog.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;
using Callemex.UserControlPager;
using Callemex.Utils;
using FastReport;
using Callemex.Message;

namespace Callemex.Asm.WinForm
{
    public partial class eam_borrowret_view : Form
    {
        /// <summary>
        /// Set only by the constructor that takes a return ID; with the parameterless constructor
        /// it stays null and nothing is bound.
        /// </summary>
        private string _returnId; //当前归还装备的ID
        /// <summary>
        /// Inserted verbatim into the IN (...) list in GetQueryClauseAsset; pager2 paging reuses
        /// whatever the last clicked record stored here.
        /// </summary>
        private string _assetId;//归还的装备Id串

        public eam_borrowret_view()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 显示当前归还记录
        /// </summary>
        /// <param name="returnId">归还记录ID</param>
        public eam_borrowret_view(string returnId)
        {
            // Loaded before InitializeComponent and ahead of any Report that ViewReport creates.
            string local = Callemex.Utils.Common.SysRootPath() + "bin\\Localization\\Chinese (Simplified).frl";

            FastReport.Utils.Res.LoadLocale(local); //指定FASTREPORT中文语言设置的相对路径

            InitializeComponent();

            _returnId = returnId;
            // With auto-generation off, only the designer columns appear, filled through their
            // DataPropertyName; otherwise every field of the "*" query would be appended as an
            // extra column.
            dataGridView1.AutoGenerateColumns = false;
            dataGridView2.AutoGenerateColumns = false;
            BindGridView();
        }

        /// <summary>
        /// 第一个表格加载的触发函数
        /// </summary>
        private void BindGridView()
        {
            try
            {
                if (!String.IsNullOrEmpty(_returnId))
                {
                    BorrowBLL bll = new BorrowBLL();

                    // Page 1 with size 10 overrides the designer's PageSize of 20; both must be
                    // set before BindAccessGridReturn, which copies them into PageParams.
                    pager1.PageCurrent = 1;

                    pager1.PageSize = 10;

                    pager1.Bind();

                    // The generated SQL is passed as the table name, so the paging query selects
                    // from it with "*" and no extra condition.
                    string query = bll.GetRetInfoListSQL(_returnId);

                    string queryField = "*";

                    // The same key backs the hidden "id" column that
                    // dataGridView1_CellContentClick reads.
                    string pk = "ASM_B7_10";

                    string condition = "";

                    BindAccessGridReturn(query, queryField, pk, condition);

    	            bll.Release();
    	            bll = null;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void eam_borrowret_view_Load(object sender, EventArgs e)
        {
            // Binding happened in the constructor, so this clears the first-row selection the grid
            // shows by default.
            if (dataGridView1.Rows.Count > 0)
                dataGridView1.Rows[0].Selected = false;

            SetControlStyle ss = new SetControlStyle();
            ss.SetGridViewStyle(ref this.dataGridView1);
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks arrive with RowIndex -1.
            if (e.RowIndex < 0)
                return;
            DataGridViewColumn d = this.dataGridView1.Columns[e.ColumnIndex];
            string linkValue = string.Empty;
            string id = string.Empty;
            if (d is DataGridViewLinkColumn)
            {
                // Both link columns use their column Text as the cell value, so dispatch compares
                // against those texts; changing either Text in the designer breaks the matching
                // below.
                linkValue = this.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                id = this.dataGridView1.Rows[e.RowIndex].Cells["id"].Value.ToString();

                if (linkValue.Equals("查看归还资产")) //查看归还资产信息
                {
                    lblAssetInfo.Visible = true;
                    panel1.Visible = true;

                    BorrowBLL borrowBLL = new BorrowBLL();
                    // If the result is empty, the panel still becomes visible but the asset grid
                    // is not rebound and keeps its previous rows.
                    _assetId = borrowBLL.GetBorAstIds(id, "R330", true); //获取归还的装备Id串

                    if (!String.IsNullOrEmpty(_assetId))
                    {
                        AssetBLL assetBLL = new AssetBLL();
                        pager2.PageCurrent = 1;
                        pager2.PageSize = 10;
                        pager2.Bind();

                        MsQuery msQuery = GetQueryClauseAsset();

                        string query = assetBLL.GetAssetListSQL(msQuery); ;

                        string queryField = "*";

                        string pk = "assetId";

                        string condition = "";

                        BindAccessGridAsset(query, queryField, pk, condition);

                        assetBLL = null;
                        msQuery = null;
                    }
                }
                else if (linkValue.Equals("归还报表")) //归还的装备归还报表打印
                {
                    ViewReport(id);
                }
            }
        }

        private void ViewReport(string returnId)
        {
            try
            {
                if (!String.IsNullOrEmpty(returnId))
                {
                    Report report = new Report();
                    DataSet ds = new DataSet();
                    BorrowBLL bll = new BorrowBLL();
                    ds = bll.GetBorrowRetReport(returnId);

                    // The report needs exactly two tables, named "borReturn" and "asset"; any
                    // other result shows the warning instead.
                    if (ds.Tables.Count == 2)
                    {
                        string rootUrl = Callemex.Utils.Common.SysRootPath();
                        string url = rootUrl + "report\\borrowReturnReport.frx";

                        report.Load(url);

                        /********绑定打印数据源***********/
                        report.RegisterData(ds.Tables["borReturn"], "borReturn");
                        report.RegisterData(ds.Tables["asset"], "asset");

                        report.GetDataSource("borReturn").Enabled = true;
                        report.GetDataSource("asset").Enabled = true;

                        // Relations are refreshed after both sources are registered so the detail
                        // band can follow the master rows; the .frx must contain bands named Data1
                        // and Data2.
                        report.Dictionary.UpdateRelations();

                        DataBand masterBand = report.FindObject("Data1") as DataBand; //和数据表中Master相关
                        masterBand.DataSource = report.GetDataSource("borReturn");
                        DataBand detailBand = report.FindObject("Data2") as DataBand; //和数据表中deta相关
                        detailBand.DataSource = report.GetDataSource("asset");

                        /********绑定结束***********/
                        report.Show();
                        report.Dispose();
                    }
                    else
                    {
                        MessageBox.Show("未查询到时还资产的信息！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 装备详细信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView2_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;

            //屏幕常用信息
            System.Drawing.Rectangle rect = new Rectangle();
            // Working area of the screen holding this form; for 1920×1040 the detail dialog
            // becomes 1040×0.80 = 832 high and 1920×0.65 = 1248 wide.
            rect = System.Windows.Forms.Screen.GetWorkingArea(this);

            AssetBLL assetBLL = new AssetBLL();
            DataGridViewColumn d = this.dataGridView2.Columns[e.ColumnIndex];
            string linkValue = string.Empty;
            string id = string.Empty;
            string assetCode = string.Empty;
            string status = string.Empty;
            string returnStatus = string.Empty;

            // assetCode is the grid's only link column, so any link click opens the detail form
            // for that row's hidden assetId.
            if (d is DataGridViewLinkColumn)
            {
                linkValue = this.dataGridView2.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                id = this.dataGridView2.Rows[e.RowIndex].Cells["assetId"].Value.ToString();
                assetCode = this.dataGridView2.Rows[e.RowIndex].Cells["assetCode"].Value.ToString();

                eam_mgtframe_view asset = null;
                asset = new eam_mgtframe_view(id);
                if (null != asset)
                {
                    asset.Height = (int)(rect.Height * 0.80);
                    asset.Width = (int)(rect.Width * 0.65);
                    asset.ShowDialog();
                    asset.Dispose();
                }
            }
        }

        private void dataGridView1_MouseMove(object sender, MouseEventArgs e)
        {
        }

        private void dataGridView2_MouseMove(object sender, MouseEventArgs e)
        {
        }

        /*******************************************分页控件***********************************************/
        //分页控件之归还的装备清单
        int pager1_EventPaging(EventPagingArg e)
        {
            // Rebuilds the query from _returnId on every page change; the count returned by
            // BindAccessGridReturn goes back to pager1.
            BorrowBLL bll = new BorrowBLL();

            string query = bll.GetRetInfoListSQL(_returnId);

            string queryField = "*";

            string pk = "ASM_B7_10";

            string condition = "";
            return BindAccessGridReturn(query, queryField, pk, condition);
        }

        //分页控件之归还的装备
        int pager2_EventPaging(EventPagingArg e)
        {
            // Depends on _assetId from the last "查看归还资产" click, so it pages the assets of that
            // record.
            AssetBLL assetBLL = new AssetBLL();

            MsQuery msQuery = GetQueryClauseAsset();

            string query = assetBLL.GetAssetListSQL(msQuery);

            string queryField = "*";

            string pk = "assetId";

            string condition = "";
            return BindAccessGridAsset(query, queryField, pk, condition);
        }

        MsQuery GetQueryClauseAsset()
        {
            MsQuery msQuery = new MsQuery();
            // Filters ASM_A1_10 against the stored ID string.
            msQuery.queryText = " ASM_A1_10 in (" + _assetId + ")";
            msQuery.tableName = "ASM_A1";
            msQuery.rangType = "028001";

            return msQuery;
        }

        /// <summary>
        /// 第一个表格设置数据源的函数
        /// </summary>
        protected int BindAccessGridReturn(string strTableName, string strQueryField, string strPk, string strQueryCondition)
        {
            // Page size and index come straight from pager1, so the pager must be set up before
            // this runs.
            PageParams para = new PageParams();
            para.PageSize = pager1.PageSize;
            para.PageIndex = pager1.PageCurrent;
            para.TableName = strTableName;
            para.QueryFieldName = strQueryField;
            para.QueryCondition = strQueryCondition;
            para.PrimaryKey = strPk;

            //调用分页函数
            PageDataBLL bll = new PageDataBLL();
            DataSet ds = bll.QueryDataTable(para);

            DataTable dt = ds.Tables[0];

            // Detaching the grid first and reattaching it after the binding source gets the new
            // table makes the grid read the fresh data through the same source that pager1's
            // navigator uses.
            dataGridView1.DataSource = null;
            pager1.bindingSource.DataSource = dt;
            pager1.bindingNavigator.BindingSource = pager1.bindingSource;
            dataGridView1.DataSource = pager1.bindingSource;

            // The total is fetched with the same parameters as the page query, and the pager uses
            // it as the full row count.
            return bll.GetTotalCount(para);
        }

        /// <summary>
        /// 第二个表格设置数据源的函数
        /// </summary>
        protected int BindAccessGridAsset(string strTableName, string strQueryField, string strPk, string strQueryCondition)
        {
            // Works like BindAccessGridReturn, but with pager2's settings, and it fills
            // dataGridView2.
            PageParams para = new PageParams();
            para.PageSize = pager2.PageSize;
            para.PageIndex = pager2.PageCurrent;
            para.TableName = strTableName;
            para.QueryFieldName = strQueryField;
            para.QueryCondition = strQueryCondition;
            para.PrimaryKey = strPk;

            //调用分页函数
            PageDataBLL bll = new PageDataBLL();
            DataSet ds = bll.QueryDataTable(para);

            DataTable dt = ds.Tables[0];

            dataGridView2.DataSource = null;
            pager2.bindingSource.DataSource = dt;
            pager2.bindingNavigator.BindingSource = pager2.bindingSource;
            dataGridView2.DataSource = pager2.bindingSource;

            return bll.GetTotalCount(para);
        }
    }
}
