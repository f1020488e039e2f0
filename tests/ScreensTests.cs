using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Callemex.Asm.WinForm;
using Callemex.Interface;
using Callemex.Message;
using Callemex.SysLogin.WinForm;
using Callemex.Utils;
using Xunit;

namespace Callemex.Tests
{
    using Common = Callemex.Utils.Common;

    /// <summary>Asset screens (006) through the real forms, behind the licence check, on a scratch copy of the database.</summary>
    public class ScreensTests : IDisposable
    {
        private readonly ScratchDatabase db = new ScratchDatabase();

        public ScreensTests()
        {
            // As the main window sets it from the menu row that opens a list screen.
            HomeForm.pageParams = "operType=1&clearquery=1";
            // Dictionary rows the asset screens read that the seed does not hold yet.
            DataAccessor.ExecuteNonQuery("INSERT INTO BAS_A1 (BAS_A1_10,BAS_A1_20,BAS_A1_30,BAS_A1_40,BAS_A1_50,BAS_A1_60,BAS_A1_70) VALUES (901,'020','020001','购置','','0','1')");
        }

        public void Dispose()
        {
            db.Dispose();
        }

        private static T Get<T>(object form, string field)
        {
            return (T)form.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>Runs an action; each modal window it opens is shown to onModal (when given), then closed with OK.
        /// Returns the message-box texts and the other windows' titles, in order.</summary>
        private static List<string> Run(Action action, Action<Form> onModal = null)
        {
            var shown = new List<string>();
            var seen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form f = Application.OpenForms.Cast<Form>().LastOrDefault(o => o.Modal && !seen.Contains(o));
                if (f == null) return;
                seen.Add(f);
                FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                shown.Add(text != null ? (string)text.GetValue(f) : f.Text);
                if (text == null && onModal != null) onModal(f);
                f.DialogResult = DialogResult.OK;
            };
            timer.Start();
            try { action(); }
            finally { timer.Dispose(); }
            return shown;
        }

        private static List<string> Click(object form, string handler, object arg = null, Action<Form> onModal = null)
        {
            MethodInfo m = form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
            return Run(() => m.Invoke(form, new[] { null, arg ?? EventArgs.Empty }), onModal);
        }

        /// <summary>Creates and shows a form; the message boxes it shows on the way are answered and returned in shown.</summary>
        private static T Open<T>(Func<T> create, List<string> shown = null) where T : Form
        {
            T form = null;
            List<string> texts = Run(() => { form = create(); form.Show(); });
            if (shown != null) shown.AddRange(texts);
            return form;
        }

        private static string Scalar(string sql)
        {
            return Convert.ToString(DataAccessor.ExecuteScalar(sql));
        }

        /// <summary>Adds an asset through the asset edit form; returns the message boxes it showed.</summary>
        private static List<string> AddAsset(string code, string name)
        {
            var shown = new List<string>();
            using (var form = Open(() => new eam_mgt_edit("", "", ""), shown))
            {
                Get<TextBox>(form, "txtAssetCode").Text = code;
                Get<TextBox>(form, "txtAssetName").Text = name;
                Get<TextBox>(form, "txtCategory").Text = "办公设备";
                Get<ComboBox>(form, "cbAddType").SelectedIndex = 1;
                shown.AddRange(Click(form, "btnSave_Click"));
            }
            return shown;
        }

        private static string AssetId(string code)
        {
            return Scalar("SELECT ASM_A1_10 FROM ASM_A1 WHERE ASM_A1_20='" + code + "'");
        }

        [Fact]
        public void AssetEditSavesANewAsset()
        {
            Assert.Contains("保存成功！", AddAsset("ZC-T-001", "测试桌"));
            Assert.Equal("测试桌", Scalar("SELECT ASM_A1_50 FROM ASM_A1 WHERE ASM_A1_20='ZC-T-001'"));
        }

        [Fact]
        public void AssetEditRefusesAnEmptyName()
        {
            Assert.Contains("请输入资产名称！", AddAsset("ZC-T-002", ""));
            Assert.Equal("", AssetId("ZC-T-002"));
        }

        [Fact]
        public void AssetCardShowsItsTabsForTheAsset()
        {
            AddAsset("ZC-T-003", "测试椅");
            using (var card = Open(() => new eam_mgtframe_view(AssetId("ZC-T-003"))))
            {
                Assert.Equal(AssetId("ZC-T-003"), eam_mgtframe_view._assetId);
                Assert.Equal(new[] { "资产详细信息浏览", "历史信息浏览", "维修信息浏览", "相关资产浏览" },
                    card.Controls.OfType<TabControl>().Single().TabPages.Cast<TabPage>().Select(t => t.Text));
            }
        }

        [Fact]
        public void StockBatchTakesTheSelectedAssetsAndFreezesThem()
        {
            AddAsset("ZC-T-004", "测试柜");
            string id = AssetId("ZC-T-004");
            using (var form = Open(() => new eam_stock_edit(id, "1", "")))
            {
                Get<TextBox>(form, "txtBatchNumber").Text = "";
                Assert.Equal(new[] { "盘点批次号不能为空！" }, Click(form, "btnSave_Click"));
                Get<TextBox>(form, "txtBatchNumber").Text = "PD-T-1";
                List<string> shown = Click(form, "btnSave_Click");
                Assert.Equal(new[] { "增加盘点资产成功！" }, shown);
            }
            string batch = Scalar("SELECT ASM_C3_10 FROM ASM_C3 WHERE ASM_C3_20='PD-T-1'");
            Assert.Equal(id, Scalar("SELECT ASM_C4_20 FROM ASM_C4 WHERE ASM_C4_10=" + batch));
        }

        [Fact]
        public void BorrowReturnRefusesWhenNoAssetIsTicked()
        {
            using (var form = Open(() => new eam_borrowret_edit("1", "", "5")))
            {
                Assert.Equal(new[] { "请勾选要归还的资产！" }, Click(form, "btnSave_Click"));
            }
        }

        [Fact]
        public void DataWipeClearsTheAssetsAfterTwoConfirmations()
        {
            AddAsset("ZC-T-005", "测试台");
            using (var form = Open(() => new clear_ASM()))
            {
                Assert.Equal(new[] { "确定初始化资产数据?", "初始化资产数据后将不可恢复!", "初始化成功" }, Click(form, "butInitialize_Click"));
            }
            Assert.Equal("0", Scalar("SELECT COUNT(*) FROM ASM_A1"));
        }

        [Fact]
        public void ReportDesignAsksForAnOrderWhenThereIsNoneToDesignWith()
        {
            using (var form = Open(() => new ReportSign()))
            {
                Assert.Equal(new[] { "请先做一条领用数据提供数据源，才可设计报表！" }, Click(form, "linkApplyReport_Click"));
            }
        }

        [Fact]
        public void FastReportStandInPrintsTheOrderAndItsAssets()
        {
            var ds = new DataSet();
            DataTable order = ds.Tables.Add("apply");
            order.Columns.Add("单据编号");
            order.Rows.Add("LY-1");
            DataTable asset = ds.Tables.Add("asset");
            asset.Columns.Add("资产编号");
            asset.Rows.Add("ZC-1");
            var report = new FastReport.Report();
            report.Load(Common.SysRootPath() + "report\\applyReport.frx");
            report.RegisterData(ds.Tables["apply"], "apply");
            report.RegisterData(ds.Tables["asset"], "asset");
            report.GetDataSource("apply").Enabled = true;
            report.GetDataSource("asset").Enabled = true;
            (report.FindObject("Data1") as FastReport.DataBand).DataSource = report.GetDataSource("apply");
            (report.FindObject("Data2") as FastReport.DataBand).DataSource = report.GetDataSource("asset");
            Assert.Equal(new[] { "资产领用单", "单据编号", "LY-1", "资产编号", "ZC-1" }, report.Prepare());
        }
    }
}
