/*
 * Collects a user name and password, packs them into a LOGININFO XML document, and passes it to
 * SysAuthenty.AuthenticateLogin. It then reads LOGINCODE and ERRORDESC from the XML reply. Codes 1
 * and 2 close the form with DialogResult.OK. Any other code keeps the form open and shows the
 * description in red, so the caller checks the dialog result to decide whether to go on.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Linq;
using Callemex.SysLogin;

namespace Callemex
{
    /// <summary>
    /// 登录窗体：用户名、密码，经 SysAuthenty（先做授权检测）验证，成功时其写入 Common.MsLoginUser
    /// </summary>
    public class LoginForm : Form
    {
        private TextBox txtLoginName = new TextBox { Name = "txtLoginName", Location = new Point(90, 20), Width = 180 };
        private TextBox txtPassword = new TextBox { Name = "txtPassword", Location = new Point(90, 55), Width = 180, UseSystemPasswordChar = true };
        private Label lblMessage = new Label { Name = "lblMessage", Location = new Point(20, 90), Size = new Size(270, 36), ForeColor = Color.Red };
        private Button btnLogin = new Button { Name = "btnLogin", Text = "登录", Location = new Point(110, 135) };
        private Button btnCancel = new Button { Name = "btnCancel", Text = "取消", Location = new Point(195, 135), DialogResult = DialogResult.Cancel };

        public LoginForm()
        {
            Text = "系统登录";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(310, 180);
            Panel panel = new Panel { Name = "panel", Dock = DockStyle.Fill, BackColor = Color.AliceBlue };
            panel.Controls.AddRange(new Control[] { new Label { Text = "用户名：", Location = new Point(20, 23), AutoSize = true }, txtLoginName,
                new Label { Text = "密  码：", Location = new Point(20, 58), AutoSize = true }, txtPassword, lblMessage, btnLogin, btnCancel });
            Controls.Add(panel);
            // Enter in either box runs the login click, and Esc or Cancel closes the dialog with
            // DialogResult.Cancel.
            AcceptButton = btnLogin;
            CancelButton = btnCancel;
            btnLogin.Click += btnLogin_Click;
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            // Only the user name is required; an empty password is still sent to the
            // authenticator.
            if (txtLoginName.Text.Trim() == string.Empty)
            {
                lblMessage.Text = "请输入用户名！";
                txtLoginName.Focus();
                return;
            }
            // The user name is sent trimmed but the password exactly as typed. EPASS, PREVALIDATE
            // and LASTVALIDATE are always sent as fixed values.
            XElement loginInfo = new XElement("LOGININFO",
                new XElement("LOGINNAME", txtLoginName.Text.Trim()), new XElement("PASSWORD", txtPassword.Text),
                new XElement("EPASS", string.Empty), new XElement("PREVALIDATE", "0"), new XElement("LASTVALIDATE", "0"));
            XElement result = XElement.Parse(SysAuthenty.AuthenticateLogin(loginInfo.ToString()));
            // The reply must contain both LOGINCODE and ERRORDESC, or reading it throws.
            string code = result.Element("LOGINCODE").Value.Trim();
            string desc = result.Element("ERRORDESC").Value.Trim();
            if (code == "1" || code == "2")
            {
                if (code == "2") MessageBox.Show(desc, Text);   //试用授权提示
                // Setting DialogResult closes the modal form and returns OK to the caller of
                // ShowDialog.
                DialogResult = DialogResult.OK;
            }
            else
            {
                lblMessage.Text = desc;
            }
        }
    }
}
