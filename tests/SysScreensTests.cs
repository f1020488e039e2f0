/*
 * Exercises the system screens by invoking their private event handlers on real forms through
 * reflection, then checks the rows those handlers write to the scratch database. Click is the core
 * helper: it starts a UI-thread timer before calling a handler. While the handler is blocked
 * inside a message box or other modal dialog, the timer answers it. The texts and alert kinds of
 * the boxes are returned for assertion. Get reads private designer fields, and Scalar returns a
 * query's first value as a string for comparison with expected counts and column values.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Callemex.Common.WinForm;
using Callemex.Message;
using Callemex.SysRight.WinForm;
using Callemex.Utils;
using Xunit;

namespace Callemex.Tests
{
    using Common = Callemex.Utils.Common;

    /// <summary>System screens (Callemex.SysRight.WinForm roles and functions, Callemex.Common.WinForm backup record and attachments) through the real forms,
    /// behind the licence check, on a scratch copy of the database.</summary>
    public class SysScreensTests : ScratchDatabase
    {
        private static T Get<T>(object form, string field)
        {
            // For an unknown field name GetField returns null and the GetValue call then throws; a
            // wrong T fails the cast.
            return (T)form.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>Runs a form's event handler; answers OK to each message box it shows and returns their texts with their
        /// kind; hands any other dialog it opens to <paramref name="dialog"/>.</summary>
        private static List<string> Click(object form, string handler, object arg = null, Action<Form> dialog = null)
        {
            var shown = new List<string>();
            // A new timer is made for each call and disposed in finally, so it never ticks after
            // the handler returns, even when the handler throws.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // Each tick answers at most one window and then breaks, so OpenForms is not
                // enumerated while a box closes; any further box is caught on the next 50 ms tick.
                foreach (Form f in Application.OpenForms)
                    if (f.GetType().Name == "MessageBoxForm")
                    {
                        Type t = f.GetType();
                        // Entries take the form text|kind, for example 保存成功！|Information, with the
                        // kind taken from alert_type's string form.
                        shown.Add(t.GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f) + "|" +
                                  t.GetField("alert_type", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                        f.DialogResult = DialogResult.OK;
                        break;
                    }
                    else if (f.Modal && dialog != null)
                    {
                        dialog(f);
                        break;
                    }
            };
            timer.Start();
            // The handler is called with a null sender and the given args or EventArgs.Empty; an
            // exception it throws arrives wrapped in TargetInvocationException.
            try { form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new[] { null, arg ?? EventArgs.Empty }); }
            finally { timer.Dispose(); }
            return shown;
        }

        private static string Scalar(string sql)
        {
            // Convert.ToString returns an empty string for both null and DBNull, so a missing or
            // NULL value compares equal to "".
            return Convert.ToString(DataAccessor.ExecuteScalar(sql));
        }

        [Fact]
        public void RoleScreenAddsTicksEditsAndDeletesARole()
        {
            using (var form = new sys_role_list())
            {
                form.Show();
                Get<TextBox>(form, "txtRoleName").Text = "测试角色";
                Panel rights = Get<SplitContainer>(form, "splitContainer2").Panel2;
                rights.Controls.OfType<CheckBox>().Single(c => c.Name == "chk_mod_11_0").Checked = true;   // the seed's system module
                rights.Controls.OfType<CheckBox>().Single(c => c.Name == "chk_oper_1_0").Checked = true;   // 资产登记 ticks its own menus only
                // Ticking a module's operation box also ticks that module's menu boxes, such as
                // chk_oper_1_101_1.
                Assert.True(rights.Controls.OfType<CheckBox>().Single(c => c.Name == "chk_oper_1_101_1").Checked);
                Assert.DoesNotContain(rights.Controls.OfType<CheckBox>(), c => c.Name.StartsWith("chk_oper_10_") && c.Checked);   // 低值易耗品
                Assert.Equal(new[] { "保存成功！|Information" }, Click(form, "BtnSave_Click"));
                // After the save, module 11 is stored in PUR_R3 and menu 101 in PUR_R2 under the
                // new role id, while menu 1001 from the unticked module is absent.
                string roleId = Scalar("SELECT PUR_A1_10 FROM PUR_A1 WHERE PUR_A1_20='测试角色'");
                Assert.Equal("1", Scalar("SELECT COUNT(*) FROM PUR_R3 WHERE PUR_R3_20='11' AND PUR_R3_10=" + roleId));
                Assert.Equal("1", Scalar("SELECT COUNT(*) FROM PUR_R2 WHERE PUR_R2_20=101 AND PUR_R2_10=" + roleId));
                Assert.Equal("0", Scalar("SELECT COUNT(*) FROM PUR_R2 WHERE PUR_R2_20=1001 AND PUR_R2_10=" + roleId));

                TreeNode node = Get<TreeView>(form, "treeView1").Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "测试角色");
                // Selecting the node loads the role back into the form, and the next save renames
                // that row rather than adding one.
                Click(form, "treeView1_AfterSelect", new TreeViewEventArgs(node));
                Assert.True(rights.Controls.OfType<CheckBox>().Single(c => c.Name == "chk_mod_11_0").Checked);
                Get<TextBox>(form, "txtRoleName").Text = "测试角色二";
                Click(form, "BtnSave_Click");
                Assert.Equal("1", Scalar("SELECT COUNT(*) FROM PUR_A1 WHERE PUR_A1_20='测试角色二'"));
                Assert.Equal("0", Scalar("SELECT COUNT(*) FROM PUR_A1 WHERE PUR_A1_20='测试角色'"));

                // Only the last box, the success message, is checked; every box the delete shows
                // is answered OK.
                Assert.Equal("删除角色成功！|Information", Click(form, "BtnDelete_Click").Last());
                Assert.Equal("0", Scalar("SELECT COUNT(*) FROM PUR_A1 WHERE PUR_A1_20='测试角色二'"));
                Assert.Equal("0", Scalar("SELECT COUNT(*) FROM PUR_R3 WHERE PUR_R3_10=" + roleId));   // the next role takes its id
            }
        }

        [Fact]
        public void RoleScreenRefusesAnEmptyOrTakenName()
        {
            using (var form = new sys_role_list())
            {
                // The form is not shown: the name checks run without display, and equal row counts
                // before and after prove neither refusal wrote anything.
                string before = Scalar("SELECT COUNT(*) FROM PUR_A1");
                Assert.Equal(new[] { "请输入角色名称！|Warning" }, Click(form, "BtnSave_Click"));
                Get<TextBox>(form, "txtRoleName").Text = "系统管理员";
                Assert.Equal(new[] { "角色已经存在！|Warning" }, Click(form, "BtnSave_Click"));
                Assert.Equal(before, Scalar("SELECT COUNT(*) FROM PUR_A1"));
            }
        }

        [Fact]
        public void RoleWithoutARangeIsSavedWithoutThePreviousRolesRange()
        {
            // Seeds a second role that has a range, so selecting it and then the new role tests
            // whether its range leaks into the next save.
            DataAccessor.ExecuteNonQuery("INSERT INTO PUR_A1 (PUR_A1_10, PUR_A1_20, PUR_A1_40, PUR_A1_50, PUR_A1_60, PUR_A1_70, PUR_A1_9990)"
                + " VALUES (2, '岗位角色', '1', '2', '1', '0', 1)");   // its range: the post 资产管理员
            using (var form = new sys_role_list())
            {
                form.Show();
                Get<TextBox>(form, "txtRoleName").Text = "测试角色";
                Click(form, "BtnSave_Click");
                TreeNode[] roles = Get<TreeView>(form, "treeView1").Nodes[0].Nodes.Cast<TreeNode>().ToArray();
                Click(form, "treeView1_AfterSelect", new TreeViewEventArgs(roles.Single(n => n.Text == "岗位角色")));
                Click(form, "treeView1_AfterSelect", new TreeViewEventArgs(roles.Single(n => n.Text == "测试角色")));
                Click(form, "BtnSave_Click");
                // An empty result covers both NULL and an empty string, because Scalar maps DBNull
                // to "".
                Assert.Equal("", Scalar("SELECT PUR_A1_40 FROM PUR_A1 WHERE PUR_A1_20='测试角色'"));
            }
        }

        [Fact]
        public void RoleRangePickerCancelledLeavesTheRoleScreenUsable()
        {
            using (var form = new sys_role_list())
            {
                form.Show();
                // The picker is dismissed through its own close handler instead of a save, and the
                // role form must still be enabled afterwards.
                Click(form, "linkLabel1_Click", null, picker => picker.GetType().GetMethod("BtnClose_Click", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(picker, new object[] { null, EventArgs.Empty }));
                Assert.True(form.Enabled);
            }
        }

        [Fact]
        public void FunctionScreenAddsEditsAndDeletesAFunction()
        {
            using (var form = new sys_function_list())
            {
                form.Show();
                Get<TextBox>(form, "txtFunctionName").Text = "测试功能";
                Get<TextBox>(form, "txtShowOrder").Text = "9";
                Get<RadioButton>(form, "rdYesShow").Checked = true;
                // picked is set by the callback on a timer tick while pictureBox1_Click is still
                // waiting on the picker, so it is filled before the assertions that follow Click.
                DictLib picked = null;
                Click(form, "pictureBox1_Click", null, picker =>   // the category-code picker: take its first code
                {
                    ListBox codes = picker.Controls.OfType<ListBox>().Single();
                    picked = (DictLib)codes.Items[0];
                    codes.SelectedIndex = 0;
                    // The first button in the picker's control order is pressed to confirm the
                    // selection.
                    picker.Controls.OfType<Button>().First().PerformClick();
                });
                Assert.Equal(picked.dictText, Get<TextBox>(form, "txtCateCode1").Text);
                Assert.Equal(new[] { "保存成功！|Information" }, Click(form, "BtnSave_Click"));
                // With rdYesShow checked, ORG_D1_70 is stored as 051001; after switching to
                // rdNotShow it becomes 051000.
                Assert.Equal("051001", Scalar("SELECT ORG_D1_70 FROM ORG_D1 WHERE ORG_D1_40='测试功能' AND ORG_D1_90='0'"));
                Assert.Equal(picked.dictValue, Scalar("SELECT ORG_D1_120 FROM ORG_D1 WHERE ORG_D1_40='测试功能'"));

                TreeNode node = Get<TreeView>(form, "treeView1").Nodes.Cast<TreeNode>().Single(n => n.Text == "测试功能");
                Click(form, "treeView1_AfterSelect", new TreeViewEventArgs(node));
                Assert.Equal("9", Get<TextBox>(form, "txtShowOrder").Text);
                Get<TextBox>(form, "txtFunctionName").Text = "测试功能二";
                Get<RadioButton>(form, "rdNotShow").Checked = true;
                Assert.Equal(new[] { "更新成功！|Information" }, Click(form, "BtnSave_Click"));
                Assert.Equal("051000", Scalar("SELECT ORG_D1_70 FROM ORG_D1 WHERE ORG_D1_40='测试功能二'"));
                // After an update the form resets to a blank entry, so these values make a new row
                // rather than changing the edited one.
                Get<TextBox>(form, "txtFunctionName").Text = "测试功能三";   // the form is back to a new entry
                Get<TextBox>(form, "txtShowOrder").Text = "10";
                Get<RadioButton>(form, "rdYesShow").Checked = true;
                Assert.Equal(new[] { "保存成功！|Information" }, Click(form, "BtnSave_Click"));
                // Two rows show that the update kept its row and the later save inserted a
                // separate one.
                Assert.Equal("2", Scalar("SELECT COUNT(*) FROM ORG_D1 WHERE ORG_D1_40 IN ('测试功能二', '测试功能三')"));

                node = Get<TreeView>(form, "treeView1").Nodes.Cast<TreeNode>().Single(n => n.Text == "测试功能二");
                Click(form, "treeView1_AfterSelect", new TreeViewEventArgs(node));
                Assert.Equal("删除成功！|Information", Click(form, "BtnDelete_Click").Last());
                // Deleting keeps the row and sets ORG_D1_90 from 0 to 1.
                Assert.Equal("1", Scalar("SELECT ORG_D1_90 FROM ORG_D1 WHERE ORG_D1_40='测试功能二'"));
            }
        }

        [Fact]
        public void FunctionScreenRefusesAnEmptyName()
        {
            using (var form = new sys_function_list())
            {
                string before = Scalar("SELECT COUNT(*) FROM ORG_D1");
                Assert.Equal(new[] { "请填写功能名称！|Warning" }, Click(form, "BtnSave_Click"));
                // An equal count before and after the refusal shows nothing was inserted.
                Assert.Equal(before, Scalar("SELECT COUNT(*) FROM ORG_D1"));
            }
        }

        [Fact]
        public void BackupRecordShowsTheBackupAndSavesItsMemo()
        {
            // Inserts backup row 7 directly, so the form opened with that id has a record to load.
            DataAccessor.ExecuteNonQuery("INSERT INTO BAS_D1 (BAS_D1_10, BAS_D1_20, BAS_D1_30, BAS_D1_40, BAS_D1_50) VALUES (7, '2024-01-02 03:04:05', 'bk7.mdb', 'Backup/', 1)");
            using (var form = new sys_dbbackup_edit("7"))
            {
                form.Show();
                Assert.Equal("bk7.mdb", Get<TextBox>(form, "txtFileName").Text);
                // The memo holds an apostrophe and non-ASCII text and must read back unchanged.
                Get<TextBox>(form, "txtMemo").Text = "it's 月末备份";
                Assert.Equal(new[] { "保存成功！|Information" }, Click(form, "btnSave_Click"));
                Assert.Equal("it's 月末备份", Scalar("SELECT BAS_D1_80 FROM BAS_D1 WHERE BAS_D1_10=7"));
            }
        }

        [Fact]
        public void BackupRecordOpenedWithoutABackupWarnsOnSave()
        {
            using (var form = new sys_dbbackup_edit())
            {
                // With no id given there is no record to update, and the save answers with a
                // warning.
                Assert.Equal(new[] { "保存失败！|Warning" }, Click(form, "btnSave_Click"));
            }
        }

        [Fact]
        public void AttachmentListUploadsAndDeletesAFile()
        {
            string source = Path.Combine(Path.GetTempPath(), "发票.txt");
            // The file name without its extension becomes the list item's text.
            File.WriteAllText(source, "x");
            using (var form = new attach_info_list("006013", "42"))
            {
                form.Show();
                // UploadFile is private and is called directly with a path, so no file-picking
                // dialog is involved.
                form.GetType().GetMethod("UploadFile", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { source });
                ListView list = Get<ListView>(form, "listAttach");
                Assert.Equal("发票", list.Items.Cast<ListViewItem>().Single().Text);
                // ATT_B1_40 holds a path relative to Common.SysRootPath(), on the row keyed by the
                // module code and record id passed to the constructor.
                string stored = Common.SysRootPath() + Scalar("SELECT ATT_B1_40 FROM ATT_B1 WHERE ATT_B1_20='006013' AND ATT_B1_30=42");
                Assert.True(File.Exists(stored));

                list.Items[0].Selected = true;
                // Deleting the selected item shows no message box and removes both the list item
                // and the stored file.
                Assert.Empty(Click(form, "btnDelete_Click"));
                Assert.Empty(list.Items);
                Assert.False(File.Exists(stored));
                // Directory.Delete without recursion throws if a folder still holds anything, so
                // this also confirms both folders were left empty.
                Directory.Delete(Path.GetDirectoryName(stored));   // the attachment folders the upload made (empty again)
                Directory.Delete(Path.GetDirectoryName(Path.GetDirectoryName(stored)));
            }
        }
    }
}
