/*
 * Opens the FastReport designer on the asset module's report templates, with sample data already
 * attached so fields can be placed against real columns. Each link handler asks a business-layer
 * object for data and shows a warning when the first returned table has no rows. Otherwise it
 * loads an .frx template from the report folder under the system root, registers the data and
 * calls Design. Document handlers bind a named master table and an asset table to bands Data1 and
 * Data2, detail handlers register a whole DataSet, and summary handlers register one table as
 * data. Every handler catches any exception and shows its message in a box instead of letting it
 * propagate.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Callemex.Asm;
using FastReport;
using System.Data;
using FastReport.Data;
using Callemex.Message;
using Callemex.Utils;
namespace Callemex.Asm.WinForm
{
    public partial class ReportSign : Form
    {
        /// <summary>
        /// Builds the controls, then loads the simplified-Chinese FastReport localization file so
        /// the designer that each handler opens shows localized text. This runs once per form
        /// instance, before any link can be clicked.
        /// </summary>
        public ReportSign()
        {
            InitializeComponent();
            //完善FastReport汉化包
            string sPath = Callemex.Utils.Common.SysRootPath();
            // The relative part is appended with no separator, so SysRootPath must return a path
            // that ends in a backslash; every template path below relies on the same thing.
            sPath = sPath + "bin\\Localization\\Chinese (Simplified).frl";
            // This call is outside any try block, so anything it throws escapes the constructor.
            FastReport.Utils.Res.LoadLocale(sPath);
        }
        //1.领用

        private void linkApplyReport_Click(object sender, EventArgs e)
        {
            // Handler for the requisition document template. The designer wires it to Click rather
            // than LinkClicked, which is why it takes plain EventArgs. The sequence here (register
            // master and asset tables, enable them, rebuild relations, bind bands, design,
            // dispose) is the same one the revert, borrow, borrow-return, move, repair and scrap
            // document handlers repeat, with a different master table name.
            try
            {
                // This empty DataSet is replaced by the call result on the next line; the null
                // test in the guard covers a null return.
                DataSet vDataSet = new DataSet();
                ApplyBLL vApplyBLL = new ApplyBLL();
                vDataSet = vApplyBLL.GetApplyReportForDesign();
                // The && chain short-circuits, so Tables[0] is read only when the result is
                // non-null and has at least one table. Only the first table's rows are counted.
                // For example, one requisition row with an empty asset table still opens the
                // designer.
                if (vDataSet != null && vDataSet.Tables.Count > 0 && vDataSet.Tables[0].Rows.Count > 0)
                {
                    Report report = new FastReport.Report();
                    string spath = Callemex.Utils.Common.SysRootPath();
                    // Template files are fixed per handler and live in the report folder; the file
                    // must exist, or Load throws and the catch shows the message.
                    string sFrx = spath + "report\\applyReport.frx";
                    report.Load(sFrx);
                    // Tables are looked up by name, so the DataSet must contain tables named apply
                    // and asset. The second argument is the source name that the template's
                    // expressions and the GetDataSource calls below refer to.
                    report.RegisterData(vDataSet.Tables["apply"], "apply");
                    report.RegisterData(vDataSet.Tables["asset"], "asset");

                    // Both sources are enabled before relations are rebuilt and bands are bound.
                    // GetDataSource finds them by the names registered just above, so a name
                    // mismatch yields no source and the property access throws.
                    report.GetDataSource("apply").Enabled = true;
                    report.GetDataSource("asset").Enabled = true;
                    // Rebuilds the dictionary's relations from the registered data. It comes after
                    // both RegisterData calls so that both tables are known when relations are
                    // built, which lets the asset band be nested under its master.
                    report.Dictionary.UpdateRelations();
                    // Data1 and Data2 are band names inside the template. If the found object is
                    // not a DataBand, the as cast yields null and the next assignment throws, and
                    // the catch reports it.
                    DataBand db = report.FindObject("Data1") as DataBand;
                    db.DataSource = report.GetDataSource("apply");
                    DataBand detailBand = report.FindObject("Data2") as DataBand;
                    detailBand.DataSource = report.GetDataSource("asset");
                    // Opens the designer on the bound report. Dispose runs only after Design
                    // returns, and only on this success path.
                    report.Design();
                    report.Dispose();
                }
                else
                {
                    MessageBox.Show("请先做一条领用数据提供数据源，才可设计报表！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            catch (Exception err)
            {
                // Missing templates, absent table names and band lookups that fail all end here.
                // Only the exception message is shown, and the form stays open.
                MessageBox.Show(err.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        private void linkApplyDetailReport_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Detail-report variant. The whole DataSet is registered, so each table's source name
            // is its own TableName, and only asset is enabled explicitly. No bands are bound here,
            // so the template's saved band settings decide the layout. The revert, borrow, move,
            // repair and scrap detail handlers follow the same pattern.
            try
            {
                // The report is created before the data check, unlike the document handlers, which
                // create it only after the guard passes.
                Report report = new FastReport.Report();
                DataSet vDataSet = new DataSet();
                ApplyBLL vApplyBLL = new ApplyBLL();
                vDataSet = vApplyBLL.GetApplyDetailReportForDesign();
                if (vDataSet != null && vDataSet.Tables.Count > 0 && vDataSet.Tables[0].Rows.Count > 0)
                {
                    string spath = Callemex.Utils.Common.SysRootPath();
                    string sFrx = spath + "report\\applyDetailReport.frx";
                    report.Load(sFrx);
                    // Because the source names come from the table names the business layer sets,
                    // a template that expects asset works only if one returned table is named
                    // asset; GetDataSource on the next line depends on that.
                    report.RegisterData(vDataSet);
                    report.GetDataSource("asset").Enabled = true;
                    report.Design();
                    report.Dispose();
                }
                else
                {
                    MessageBox.Show("请先做一条领用数据提供数据源，才可设计报表！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

        }
        //2.退库
        private void linkRevertReport_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Return-to-stock document template, reached from the link named linkLabel1 in the
            // designer. It uses the requisition sequence with revert as the master source.
            try
            {
                DataSet vDataSet = new DataSet();
                ApplyBLL vApplyBLL = new ApplyBLL();
                vDataSet = vApplyBLL.GetRevertDataTableForDesign();
                if (vDataSet != null && vDataSet.Tables.Count > 0 && vDataSet.Tables[0].Rows.Count > 0)
                {
                    Report report = new FastReport.Report();
                    string spath = Callemex.Utils.Common.SysRootPath();
                    string sFrx = spath + "report\\revertReport.frx";
                    report.Load(sFrx);
                    // The master source is named revert, so template expressions use that name;
                    // the asset table keeps the same name across all document templates.
                    report.RegisterData(vDataSet.Tables["revert"], "revert");
                    report.RegisterData(vDataSet.Tables["asset"], "asset");

                    report.GetDataSource("revert").Enabled = true;
                    report.GetDataSource("asset").Enabled = true;
                    report.Dictionary.UpdateRelations();
                    DataBand db = report.FindObject("Data1") as DataBand;
                    db.DataSource = report.GetDataSource("revert");
                    DataBand detailBand = report.FindObject("Data2") as DataBand;
                    detailBand.DataSource = report.GetDataSource("asset");
                    report.Design();
                    report.Dispose();
                }
                else
                {
                    MessageBox.Show("请先做一条退库数据提供数据源，才可设计报表！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

        }
        private void linkRevertDetailReport_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Detail variant for returns. Its link is created with Visible set to false in the
            // designer, so this runs from the form only if that link is made visible.
            try
            {
                Report report = new FastReport.Report();
                DataSet vDataSet = new DataSet();
                ApplyBLL vApplyBLL = new ApplyBLL();
                vDataSet = vApplyBLL.GetRevertDetailReportForDesign();
                if (vDataSet != null && vDataSet.Tables[0].Rows.Count > 0)
                {
                    string spath = Callemex.Utils.Common.SysRootPath();
                    string sFrx = spath + "report\\revertDetailReport.frx";
                    report.Load(sFrx);
                    report.RegisterData(vDataSet);
                    report.GetDataSource("asset").Enabled = true;
                    report.Design();
                    report.Dispose();
                }
                else
                {
                    MessageBox.Show("请先做一条退库数据提供数据源，才可设计报表！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

        }
        //3.借用
        private void linkBorrowReport_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Borrow document template with borrow as the master source. The DataSet comes from
            // BorrowBLL rather than ApplyBLL.
            try
            {
                DataSet vDataSet = new DataSet();
                BorrowBLL vBorrowBLL = new BorrowBLL();
                vDataSet = vBorrowBLL.GetBorrowReportForDesign();
                if (vDataSet != null && vDataSet.Tables.Count > 0 && vDataSet.Tables[0].Rows.Count > 0)
                {
                    Report report = new FastReport.Report();
                    string spath = Callemex.Utils.Common.SysRootPath();
                    string sFrx = spath + "report\\borrowReport.frx";
                    report.Load(sFrx);
                    report.RegisterData(vDataSet.Tables["borrow"], "borrow");
                    report.RegisterData(vDataSet.Tables["asset"], "asset");

                    report.GetDataSource("borrow").Enabled = true;
                    report.GetDataSource("asset").Enabled = true;
                    report.Dictionary.UpdateRelations();
                    DataBand db = report.FindObject("Data1") as DataBand;
                    db.DataSource = report.GetDataSource("borrow");
                    DataBand detailBand = report.FindObject("Data2") as DataBand;
                    detailBand.DataSource = report.GetDataSource("asset");
                    report.Design();
                    report.Dispose();
                }
                else
                {
                    MessageBox.Show("请先做一条借用数据提供数据源，才可设计报表！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        //借用归还
        private void linkBorrowRetReport_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                DataSet vDataSet = new DataSet();
                BorrowBLL vBorrowBLL = new BorrowBLL();
                vDataSet = vBorrowBLL.GetBorrowRetReportForDesign();
                // Passes only when exactly two tables come back and the first has a row. For
                // example, three tables with data still show the warning. A null result throws on
                // Tables, and the catch reports it.
                if (vDataSet.Tables.Count == 2 && vDataSet.Tables[0].Rows.Count > 0)
                {
                    Report report = new FastReport.Report();
                    string spath = Callemex.Utils.Common.SysRootPath();
                    string sFrx = spath + "report\\borrowReturnReport.frx";
                    report.Load(sFrx);
                    // The master table is named borReturn here, so the template's expressions and
                    // the Data1 binding use that name rather than borrow.
                    report.RegisterData(vDataSet.Tables["borReturn"], "borReturn");
                    report.RegisterData(vDataSet.Tables["asset"], "asset");

                    report.GetDataSource("borReturn").Enabled = true;
                    report.GetDataSource("asset").Enabled = true;
                    report.Dictionary.UpdateRelations();
                    DataBand db = report.FindObject("Data1") as DataBand;
                    db.DataSource = report.GetDataSource("borReturn");
                    DataBand detailBand = report.FindObject("Data2") as DataBand;
                    detailBand.DataSource = report.GetDataSource("asset");
                    report.Design();
                    report.Dispose();
                }
                else
                {
                    MessageBox.Show("请先做一条借用归还数据提供数据源，才可设计报表！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        private void linkBorrowDetailReport_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Borrow detail-report variant: the whole DataSet is registered and only asset is
            // enabled, with band bindings left to the template.
            try
            {
                Report report = new FastReport.Report();
                DataSet vDataSet = new DataSet();
                BorrowBLL vBorrowBLL = new BorrowBLL();
                vDataSet = vBorrowBLL.GetBorrowDetailReportForDesign();
                // With no null test, a null return throws on Tables and the catch shows the
                // message. An empty first table shows the warning below.
                if (vDataSet.Tables.Count > 0 && vDataSet.Tables[0].Rows.Count > 0)
                {
                    string spath = Callemex.Utils.Common.SysRootPath();
                    string sFrx = spath + "report\\borrowDetailReport.frx";
                    report.Load(sFrx);
                    report.RegisterData(vDataSet);
                    report.GetDataSource("asset").Enabled = true;
                    report.Design();
                    report.Dispose();
                }
                else
                {
                    MessageBox.Show("请先做一条借用归还数据提供数据源，才可设计报表！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

        }
        //4.调拔
        private void linkMoveReport_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Transfer document template with move as the master source, built by the same
            // register, enable, relate, bind and design sequence.
            try
            {
                DataSet vDataSet = new DataSet();
                MoveBLL vMoveBLL = new MoveBLL();
                vDataSet = vMoveBLL.GetMoveReportForDesign();
                // Counts only the first table's rows. A null return from MoveBLL throws on Tables,
                // and the catch reports it.
                if (vDataSet.Tables.Count > 0 && vDataSet.Tables[0].Rows.Count > 0)
                {
                    Report report = new FastReport.Report();
                    string spath = Callemex.Utils.Common.SysRootPath();
                    string sFrx = spath + "report\\moveReport.frx";
                    report.Load(sFrx);
                    report.RegisterData(vDataSet.Tables["move"], "move");
                    report.RegisterData(vDataSet.Tables["asset"], "asset");

                    report.GetDataSource("move").Enabled = true;
                    report.GetDataSource("asset").Enabled = true;
                    report.Dictionary.UpdateRelations();
                    DataBand db = report.FindObject("Data1") as DataBand;
                    db.DataSource = report.GetDataSource("move");
                    DataBand detailBand = report.FindObject("Data2") as DataBand;
                    detailBand.DataSource = report.GetDataSource("asset");
                    report.Design();
                    report.Dispose();
                }
                else
                {
                    MessageBox.Show("请先做一条调拔数据提供数据源，才可设计报表！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        private void linkMoveDetailReport_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Transfer detail-report variant; source names come from the DataSet's own table
            // names.
            try
            {
                Report report = new FastReport.Report();
                DataSet vDataSet = new DataSet();
                MoveBLL vMoveBLL = new MoveBLL();
                vDataSet = vMoveBLL.GetMoveDetailReportForDesign();
                if (vDataSet.Tables.Count > 0 && vDataSet.Tables[0].Rows.Count > 0)
                {
                    string spath = Callemex.Utils.Common.SysRootPath();
                    string sFrx = spath + "report\\moveDetailReport.frx";
                    report.Load(sFrx);
                    report.RegisterData(vDataSet);
                    report.GetDataSource("asset").Enabled = true;
                    report.Design();
                    report.Dispose();
                }
                else
                {
                    MessageBox.Show("请先做一条调拔数据提供数据源，才可设计报表！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

        }
        //5.维修
        private void linkRepairReport_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Repair document template with repair as the master source and asset bound to Data2.
            try
            {
                DataSet vDataSet = new DataSet();
                RepairBLL vRepairBLL = new RepairBLL();
                vDataSet = vRepairBLL.GetRepairReportForDesign();
                // A result with at least one table and one master row opens the designer. No
                // tables, or an empty first table, falls through to the warning.
                if (vDataSet.Tables.Count > 0 && vDataSet.Tables[0].Rows.Count > 0)
                {
                    Report report = new FastReport.Report();
                    string spath = Callemex.Utils.Common.SysRootPath();
                    string sFrx = spath + "report\\repairReport.frx";
                    report.Load(sFrx);
                    report.RegisterData(vDataSet.Tables["repair"], "repair");
                    report.RegisterData(vDataSet.Tables["asset"], "asset");

                    report.GetDataSource("repair").Enabled = true;
                    report.GetDataSource("asset").Enabled = true;
                    report.Dictionary.UpdateRelations();
                    DataBand db = report.FindObject("Data1") as DataBand;
                    db.DataSource = report.GetDataSource("repair");
                    DataBand detailBand = report.FindObject("Data2") as DataBand;
                    detailBand.DataSource = report.GetDataSource("asset");
                    report.Design();
                    report.Dispose();
                }
                else
                {
                    MessageBox.Show("请先做一条维修数据提供数据源，才可设计报表！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        private void linkRepairDetailReport_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Repair detail-report variant: the whole DataSet is registered, and only asset is
            // enabled explicitly.
            try
            {
                Report report = new FastReport.Report();
                DataSet vDataSet = new DataSet();
                RepairBLL vRepairBLL = new RepairBLL();
                vDataSet = vRepairBLL.GetRepairDetailReportForDesign();
                if (vDataSet.Tables.Count > 0 && vDataSet.Tables[0].Rows.Count > 0)
                {

                    string spath = Callemex.Utils.Common.SysRootPath();
                    string sFrx = spath + "report\\repairDetailReport.frx";
                    report.Load(sFrx);
                    report.RegisterData(vDataSet);
                    report.GetDataSource("asset").Enabled = true;
                    report.Design();
                    report.Dispose();
                }
                else
                {
                    MessageBox.Show("请先做一条维修数据提供数据源，才可设计报表！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

        }
        //6.处置
        private void linkScrapReport_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Disposal document template with scrap as the master source. Like the requisition and
            // borrow handlers, it also tests for null before counting tables.
            try
            {
                DataSet vDataSet = new DataSet();
                ScrapBLL vScrapBLL = new ScrapBLL();
                vDataSet = vScrapBLL.GetScrapReportForDesign();
                if (vDataSet != null && vDataSet.Tables.Count > 0 && vDataSet.Tables[0].Rows.Count > 0)
                {
                    Report report = new FastReport.Report();
                    string spath = Callemex.Utils.Common.SysRootPath();
                    string sFrx = spath + "report\\scrapReport.frx";
                    report.Load(sFrx);
                    report.RegisterData(vDataSet.Tables["scrap"], "scrap");
                    report.RegisterData(vDataSet.Tables["asset"], "asset");

                    report.GetDataSource("scrap").Enabled = true;
                    report.GetDataSource("asset").Enabled = true;
                    report.Dictionary.UpdateRelations();
                    // The template must contain DataBand objects named Data1 and Data2, or the
                    // binding throws and the catch shows the message.
                    DataBand db = report.FindObject("Data1") as DataBand;
                    db.DataSource = report.GetDataSource("scrap");
                    DataBand detailBand = report.FindObject("Data2") as DataBand;
                    detailBand.DataSource = report.GetDataSource("asset");
                    report.Design();
                    report.Dispose();
                }
                else
                {
                    MessageBox.Show("请先做一条处置数据提供数据源，才可设计报表！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        private void linkScrapDetailReport_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Disposal detail-report variant; the report object exists before the guard and is
            // disposed only after Design returns.
            try
            {
                Report report = new FastReport.Report();
                DataSet vDataSet = new DataSet();
                ScrapBLL vScrapBLL = new ScrapBLL();
                vDataSet = vScrapBLL.GetScrapDetailReportForDesign();
                if (vDataSet.Tables.Count > 0 && vDataSet.Tables[0].Rows.Count > 0)
                {
                    string spath = Callemex.Utils.Common.SysRootPath();
                    string sFrx = spath + "report\\scrapDetailReport.frx";
                    report.Load(sFrx);
                    report.RegisterData(vDataSet);
                    report.GetDataSource("asset").Enabled = true;
                    report.Design();
                    report.Dispose();
                }
                else
                {
                    MessageBox.Show("请先做一条处置数据提供数据源，才可设计报表！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

        }
        //7.部门资产汇总表
        private void linkDeptReport_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Summary template: one DataTable registered under the source name data, with no
            // relations or band bindings, so the template's bands must already reference data.
            try
            {
                Report report = new FastReport.Report();
                AssetBLL vAssetBLL = new AssetBLL();
                // GetDeptDataTable is called with the fixed argument "3", and the result is used
                // as is; a null result throws on Rows, and the catch reports it.
                DataTable vDataTable = vAssetBLL.GetDeptDataTable("3");
                if (vDataTable.Rows.Count > 0)
                {
                    string spath = Callemex.Utils.Common.SysRootPath();
                    string sFrx = spath + "report\\deptReport.frx";
                    report.Load(sFrx);
                    // The source name data is shared by the three summary templates, so each .frx
                    // refers to its table as data.
                    report.RegisterData(vDataTable, "data");
                    report.GetDataSource("data").Enabled = true;
                    report.Design();
                    report.Dispose();
                }
                else
                {
                    MessageBox.Show("请先添加资产数据提供数据源，才可设计报表！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        //8.部门及类别交叉表
        private void linkdeptAndCategory_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Template for the department-by-category cross-tab. Asset rows come through an
            // MsQuery instead of a dedicated method, and are registered as data.
            try
            {
                Report report = new FastReport.Report();
                // Both fragments are always-true conditions, so wherever the query text is
                // appended they remove no rows. The guard below then only checks that at least one
                // asset exists.
                string sqlText = " and 1=1 ";
                string baseMeno1 = " where 1=1 ";
                AssetBLL vAssetBLL = new AssetBLL();
                MsQuery vMsQuery = new MsQuery();
                vMsQuery.queryText = sqlText;
                vMsQuery.baseMeno1 = baseMeno1;
                // The returned table is registered whole; the cross-tab groups it inside the
                // template, not here.
                DataTable vDataTable = vAssetBLL.GetAssetDataTable(vMsQuery);
                if (vDataTable.Rows.Count > 0)
                {
                    string spath = Callemex.Utils.Common.SysRootPath();
                    string sFrx = spath + "report\\deptCategoryReport.frx";
                    report.Load(sFrx);
                    report.RegisterData(vDataTable, "data");
                    report.GetDataSource("data").Enabled = true;
                    report.Design();
                    report.Dispose();
                }
                else
                {
                    MessageBox.Show("请先添加资产数据提供数据源，才可设计报表！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void linkStockReport_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Stock-count summary template. A single table from StockBLL is registered as data,
            // and the designer opens only when it has rows.
            try
            {
                Report report = new Report();
                System.Data.DataTable dt = new System.Data.DataTable();
                StockBLL bll = new StockBLL();
                MsQuery vMsQuery = new MsQuery();
                // Fixed query text containing a $$-delimited token, passed to
                // GetStockAstListForReport as is. The rows it returns serve only as design-time
                // data for the template.
                vMsQuery.queryText = " $$batchId$$=1";
                dt = bll.GetStockAstListForReport(vMsQuery);
                // An empty result shows the warning instead of opening the designer; a null result
                // throws on Rows, and the catch reports it.
                if (dt.Rows.Count > 0)
                {
                    string spath = Callemex.Utils.Common.SysRootPath();
                    string sFrx = spath + "report\\stockReport.frx";
                    report.Load(sFrx);
                    report.RegisterData(dt, "data");
                    report.GetDataSource("data").Enabled = true;
                    report.Design();
                    // Disposing after Design releases the report once the designer closes. The
                    // next click builds a fresh report and reloads the template from disk.
                    report.Dispose();
                }
                else
                {
                    MessageBox.Show("请先做盘点数据提供数据源，才可设计报表！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

    }
}
