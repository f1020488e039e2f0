using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Callemex.Asm.WinForm;
using Callemex.Utils;

namespace Callemex.Tests
{
    /// <summary>Drives the real forms in the UI tests: fields, handlers, and the modal windows they open.</summary>
    internal static class FormDriver
    {
        internal static T Get<T>(object form, string field)
        {
            return (T)form.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>Runs an action; each modal window it opens is shown to onModal (when given), then closed with OK.
        /// Returns the message-box texts and the other windows' titles, in order.</summary>
        internal static List<string> Run(Action action, Action<Form> onModal = null)
        {
            var shown = new List<string>();
            var seen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            var timer = new Timer { Interval = 50 };
            Exception failure = null;
            timer.Tick += (s, e) =>
            {
                Form f = Application.OpenForms.Cast<Form>().LastOrDefault(o => o.Modal && !seen.Contains(o));
                if (f == null) return;
                seen.Add(f);
                FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                shown.Add(text != null ? (string)text.GetValue(f) : f.Text);
                try { if (text == null && onModal != null) onModal(f); }
                catch (Exception ex) { failure = failure ?? ex; }
                bool yesNo = text != null && f.GetType().GetField("msgbox_buttons", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f).ToString().StartsWith("YesNo");
                f.DialogResult = yesNo ? DialogResult.Yes : DialogResult.OK;
            };
            timer.Start();
            try { action(); }
            finally { timer.Dispose(); }
            if (failure != null) throw failure;
            return shown;
        }

        internal static List<string> Click(object form, string handler, object arg = null, Action<Form> onModal = null)
        {
            MethodInfo m = form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
            return Run(() => m.Invoke(form, new[] { null, arg ?? EventArgs.Empty }), onModal);
        }

        /// <summary>Picks the item shown as text in a grid's combo cell as a user does, through the grid's editing control
        /// (under Mono the cell then holds the item's text, not its value).</summary>
        internal static void Pick(DataGridViewCell cell, string text)
        {
            DataGridView grid = cell.DataGridView;
            grid.CurrentCell = cell;
            grid.BeginEdit(false);
            var box = (ComboBox)grid.EditingControl;
            box.SelectedIndex = box.FindStringExact(text);
            grid.EndEdit();
        }

        /// <summary>Creates and shows a form; the message boxes it shows on the way are answered and returned in shown.</summary>
        internal static T Open<T>(Func<T> create, List<string> shown = null) where T : Form
        {
            T form = null;
            List<string> texts = Run(() => { form = create(); form.Show(); });
            if (shown != null) shown.AddRange(texts);
            return form;
        }

        internal static string Scalar(string sql)
        {
            return Convert.ToString(DataAccessor.ExecuteScalar(sql));
        }

        /// <summary>Adds an asset through the asset edit form; returns the message boxes it showed.</summary>
        internal static List<string> AddAsset(string code, string name, string quantity = "1", string dept = "")
        {
            var shown = new List<string>();
            using (var form = Open(() => new eam_mgt_edit("", "", ""), shown))
            {
                Get<TextBox>(form, "txtAssetCode").Text = code;
                Get<TextBox>(form, "txtAssetName").Text = name;
                Get<TextBox>(form, "txtCategory").Text = "办公设备";
                Get<ComboBox>(form, "cbAddType").SelectedIndex = 1;
                Get<TextBox>(form, "txtQuantity").Text = quantity;
                Get<TextBox>(form, "txtDeptName").Text = dept;
                shown.AddRange(Click(form, "btnSave_Click"));
            }
            return shown;
        }

        internal static string AssetId(string code)
        {
            return Scalar("SELECT ASM_A1_10 FROM ASM_A1 WHERE ASM_A1_20='" + code + "'");
        }
    }
}
