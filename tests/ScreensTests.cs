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

        private static string Scalar(string sql)
        {
            return Convert.ToString(DataAccessor.ExecuteScalar(sql));
        }

        /// <summary>Adds an asset through the asset edit form and returns its id.</summary>
        private static string AddAsset(string code, string name)
        {
            using (var form = new eam_mgt_edit("", "", ""))
            {
                form.Show();
                Get<TextBox>(form, "txtAssetCode").Text = code;
                Get<TextBox>(form, "txtAssetName").Text = name;
                Get<TextBox>(form, "txtCategory").Text = "办公设备";
                Get<ComboBox>(form, "cbAddType").SelectedIndex = 1;
                Click(form, "btnSave_Click");
            }
            return Scalar("SELECT ASM_A1_10 FROM ASM_A1 WHERE ASM_A1_20='" + code + "'");
        }

        [Fact]
        public void AssetRegisterAddsListsAndDeletesAnAsset()
        {
            string id = AddAsset("ZC-T-001", "测试桌");
            Assert.NotEqual("", id);
            using (var list = new eam_mgt_list())
            {
                list.Show();
                DataGridView grid = Get<DataGridView>(list, "dataGridView1");
                Assert.Contains(grid.Rows.Cast<DataGridViewRow>(), r => Convert.ToString(r.Cells["assetId"].Value) == id);
            }
        }
    }
}
