/*
 * Drives start-up through the real WinForms forms on a scratch database. The login form is filled
 * in and clicked, then its message and DialogResult are checked. SignIn skips the form: it calls
 * LoginValidate directly and stores the resulting user in the shared static Common.MsLoginUser,
 * which the constructor clears before every test. MainForm builds its module panels and menu trees
 * from that stored user, so SignIn must run before a MainForm is created. All and Leaves walk the
 * control and tree hierarchies so a test can reach every module panel and every openable menu
 * node.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Callemex.Message;
using Callemex.SysLogin;
using Callemex.Utils;
using Xunit;

namespace Callemex.Tests
{
    using Common = Callemex.Utils.Common;

    /// <summary>The start (Callemex.exe): login form over SysAuthenty with the licence check in force, and behind
    /// the check the main window with the seeded module menus opening their screens in tabs.</summary>
    public class StartTests : ScratchDatabase
    {
        /// <summary>
        /// xUnit creates a new instance for every fact, so this reset runs before each test and
        /// every test starts signed out; the null check after the refused administrator login only
        /// means something because of it.
        /// </summary>
        public StartTests()
        {
            Callemex.Utils.Common.MsLoginUser = null;
        }

        private static string LoginXml(string name, string password)
        {
            // EPASS is left empty and both validate flags are 0, so only the name and password
            // vary between calls.
            return "<LOGININFO><LOGINNAME>" + name + "</LOGINNAME><PASSWORD>" + password + "</PASSWORD><EPASS></EPASS>"
                + "<PREVALIDATE>0</PREVALIDATE><LASTVALIDATE>0</LASTVALIDATE></LOGININFO>";
        }

        /// <summary>Types into the login form and presses its button; returns the message it shows.</summary>
        private static string Login(LoginForm form, string name, string password)
        {
            // Showing the form first creates its controls and runs its load handling before any
            // text is typed in.
            form.Show();
            // Controls are searched for by name through nested containers; indexing the first
            // match throws if the form has no control of that name.
            form.Controls.Find("txtLoginName", true)[0].Text = name;
            form.Controls.Find("txtPassword", true)[0].Text = password;
            ((Button)form.Controls.Find("btnLogin", true)[0]).PerformClick();
            // The outcome is read from the label, so every refusal asserted here must be one the
            // form writes to lblMessage rather than to a message box.
            return form.Controls.Find("lblMessage", true)[0].Text;
        }

        /// <summary>Signs a user in as SysAuthenty.writeSession does after LoginValidate accepts the password.</summary>
        private static LoginUser SignIn(string name, string password)
        {
            var result = new XmlDocument();
            result.LoadXml(LoginValidate.AuthenticateLogin(LoginXml(name, password)));
            // Failing here on any code other than 1 makes refused credentials show up in SignIn
            // rather than later inside MainForm.
            Assert.Equal("1", result.SelectSingleNode("//LOGINCODE").InnerText);
            var user = new LoginUser(result.SelectSingleNode("//LOGINUSER").OuterXml);
            // The operable menu ids are looked up by user id, user type and organisation and kept
            // on the user object that later forms read.
            user.OperMenuIds = new Callemex.Interface.SysRightInterface().GetOperMenuIdsByUserId(user.UserId, user.UserType, user.OrganId);
            // The same object is both stored in the shared static and returned, so every form
            // created afterwards sees this user.
            return Callemex.Utils.Common.MsLoginUser = user;
        }

        /// <summary>
        /// Depth-first and pre-order: a match is yielded before its descendants, and the walk
        /// continues into matches too. Results follow Controls collection order, which the ordered
        /// module-title assertion depends on.
        /// </summary>
        private static IEnumerable<T> All<T>(Control parent) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                if (c is T) yield return (T)c;
                foreach (T inner in All<T>(c)) yield return inner;
            }
        }

        private static IEnumerable<TreeNode> Leaves(TreeNodeCollection nodes)
        {
            // A node with a Tag counts as an openable leaf, and its Tag is compared with the
            // opened screen's full type name. An untagged node is a folder whose children are
            // searched, while a tagged node's children are never visited.
            return nodes.Cast<TreeNode>().SelectMany(n => n.Tag != null ? new[] { n } : Leaves(n.Nodes));
        }

        [Fact]
        public void EmptyUserNameIsAnsweredBeforeAnyCall()
        {
            using (var form = new LoginForm())
            {
                // A name of one space is refused like an empty one before any login call, and
                // DialogResult staying None shows the form did not close.
                Assert.Equal("请输入用户名！", Login(form, " ", "admin"));
                Assert.Equal(DialogResult.None, form.DialogResult);
            }
        }

        [Fact]
        public void AdministratorLoginEndsInTheLicenceRefusal()
        {
            using (var form = new LoginForm())
            {
                // Correct administrator credentials still stop at the licence message, with the
                // form left open and no user stored.
                Assert.Equal("密钥文件不存在！", Login(form, "admin", "admin"));
                Assert.Equal(DialogResult.None, form.DialogResult);
                Assert.Null(Callemex.Utils.Common.MsLoginUser);
            }
        }

        [Fact]
        public void PasswordCheckBehindTheLicenceRefusesAWrongPasswordAndKnowsTheAdministrator()
        {
            // Calling the validator directly reaches the password check that the form never gets
            // past the licence refusal: a wrong password answers -997, the right one 1, and the
            // administrator's UserType reads 1.
            var wrong = new XmlDocument();
            wrong.LoadXml(LoginValidate.AuthenticateLogin(LoginXml("admin", "wrong")));
            Assert.Equal("-997", wrong.SelectSingleNode("//LOGINCODE").InnerText);

            var right = new XmlDocument();
            right.LoadXml(LoginValidate.AuthenticateLogin(LoginXml("admin", "admin")));
            Assert.Equal("1", right.SelectSingleNode("//LOGINCODE").InnerText);
            Assert.Equal("1", new LoginUser(right.SelectSingleNode("//LOGINUSER").OuterXml).UserType);
        }

        [Fact]
        public void MainWindowListsTheSeededModulesAndOpensEveryScreenInATab()
        {
            SignIn("admin", "admin");
            using (var main = new MainForm())
            {
                main.Show();
                // Titles are compared in traversal order, so this also checks the order of the
                // module panels.
                var modules = All<BSE.Windows.Forms.XPanderPanel>(main).ToList();
                Assert.Equal(new[] { "资产登记", "资产领用", "资产退库", "资产借用", "资产调拨", "资产维修", "资产处置", "资产盘点", "数据导入", "低值易耗品", "系统管理" },
                    modules.Select(m => m.Text));

                TabControl tabs = All<TabControl>(main).Single();
                // The first page is the fixed navigation tab, and each opened screen adds a page
                // after it.
                Assert.Equal("导航", tabs.TabPages[0].Text);
                var leaves = modules.SelectMany(m => Leaves(All<TreeView>(m).Single().Nodes)).ToList();
                Assert.Equal(31, leaves.Count);
                var messages = new List<string>();
                // A WinForms timer ticks on the UI thread even while a modal box runs its own
                // message loop, which lets boxes be closed without stalling the loop over leaves.
                using (var timer = new Timer { Interval = 50 })
                {
                    // A screen that fails while it opens says so in a message box: note its text and close it.
                    timer.Tick += (s, e) =>
                    {
                        // The matching forms are copied with ToList before any DialogResult is
                        // set, because closing a box changes Application.OpenForms.
                        foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                        {
                            // The private msgbox_text field is read by reflection, and the prefix
                            // "" turns a null value into an empty string.
                            messages.Add("" + box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                            box.DialogResult = DialogResult.OK;
                        }
                    };
                    timer.Start();
                    foreach (TreeNode leaf in leaves)
                    {
                        // The count taken before the call tells whether this leaf raised a box or
                        // an exception. Such a leaf gets its type name prefixed and is skipped, so
                        // all failures are reported together instead of stopping at the first.
                        int before = messages.Count;
                        try { main.OpenForm(leaf.Name, (string)leaf.Tag); }
                        catch (Exception ex) { messages.Add(ex.GetBaseException().Message); }
                        if (messages.Count > before) { messages[before] = leaf.Tag + ": " + messages[before]; continue; }
                        // The opened screen must be the only control on the selected tab, and its
                        // type must match the Tag ignoring case.
                        Control screen = tabs.SelectedTab.Controls.Cast<Control>().Single();
                        Assert.Equal((string)leaf.Tag, screen.GetType().FullName, StringComparer.OrdinalIgnoreCase);
                        PropertyInfo menuId = screen.GetType().GetProperty("menuId");
                        // Only screens that expose a menuId property are checked, and they must
                        // have received the menu node's Name.
                        if (menuId != null) Assert.Equal(leaf.Name, menuId.GetValue(screen));
                    }
                }
                Assert.True(messages.Count == 0, string.Join("\n", messages));

                // A screen closed by its own button opens again in a new tab.
                Form closed = (Form)tabs.SelectedTab.Controls[0];
                closed.Close();
                main.OpenForm(leaves.Last().Name, (string)leaves.Last().Tag);
                Assert.False(((Form)tabs.SelectedTab.Controls.Cast<Control>().Single()).IsDisposed);
                // The expected count assumes closing a screen removes its tab: 1 navigation tab +
                // 31 screens − 1 closed + 1 reopened = 32 = leaves.Count + 1.
                Assert.Equal(leaves.Count + 1, tabs.TabPages.Count);
            }
        }

        [Fact]
        public void AUserSeesNoMenusUntilARoleIsGivenToTheirPositionThenExactlyItsMenus()
        {
            SignIn("liming", "kkkkkk");   // the seeded user, in position 资产管理员, with no role yet
            using (var main = new MainForm())
            {
                main.Show();
                // With no role on the position, the main window builds no module panels and shows
                // only the navigation tab.
                Assert.Empty(All<BSE.Windows.Forms.XPanderPanel>(main));
                Assert.Equal(new[] { "导航" }, All<TabControl>(main).Single().TabPages.Cast<TabPage>().Select(p => p.Text));
            }

            // The role screen is worked as the administrator, which replaces the shared signed-in
            // user.
            SignIn("admin", "admin");
            using (var roles = new Callemex.SysRight.WinForm.sys_role_list())
            {
                roles.Show();
                FormDriver.Get<TextBox>(roles, "txtRoleName").Text = "资产管理";
                // chk_oper_10_0 ticks the operations of 低值易耗品, the one module the user is expected
                // to see afterwards.
                FormDriver.Get<SplitContainer>(roles, "splitContainer2").Panel2.Controls.OfType<CheckBox>().Single(c => c.Name == "chk_oper_10_0").Checked = true;
                // The picker dialog opened by the link handler is given to the callback. It moves
                // the first position across and saves, after which the role's range list shows
                // that position.
                FormDriver.Click(roles, "linkLabel1_Click", null, picker =>   // 角色范围: the positions of the organisation
                {
                    ListBox positions = FormDriver.Get<ListBox>(picker, "lsbUnSelect");
                    Assert.Equal(new[] { "资产管理员", "职员" }, positions.Items.Cast<string>());
                    positions.SelectedIndex = 0;
                    FormDriver.Click(picker, "BtnSelect_Click");
                    FormDriver.Click(picker, "BtnSave_Click");
                });
                Assert.Equal(new[] { "资产管理员" }, FormDriver.Get<ListBox>(roles, "listRoleUser").Items.Cast<string>());
                Assert.Equal(new[] { "保存成功！" }, FormDriver.Click(roles, "BtnSave_Click"));
            }

            // Signing in again reloads OperMenuIds, so the new role's menus appear only in a
            // MainForm built after this point.
            SignIn("liming", "kkkkkk");
            using (var main = new MainForm())
            {
                main.Show();
                var modules = All<BSE.Windows.Forms.XPanderPanel>(main).ToList();
                Assert.Equal(new[] { "低值易耗品" }, modules.Select(m => m.Text));
                // The expected ids come straight from the tables: the menus granted to the role in
                // PUR_R2, filtered by PUR_B1_90. Both sides are sorted because GROUP_CONCAT order
                // and tree order need not agree.
                string[] given = FormDriver.Scalar("SELECT GROUP_CONCAT(PUR_B1_10) FROM PUR_B1 WHERE PUR_B1_90='1' AND PUR_B1_10 IN "
                    + "(SELECT PUR_R2_20 FROM PUR_R2 WHERE PUR_R2_10=(SELECT PUR_A1_10 FROM PUR_A1 WHERE PUR_A1_20='资产管理'))").Split(',');
                Assert.Equal(given.OrderBy(id => id), Leaves(All<TreeView>(modules[0]).Single().Nodes).Select(n => n.Name).OrderBy(id => id));
            }
        }
    }
}
