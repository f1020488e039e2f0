/*
 * Shows the login dialog modally after marking the framework type as "CS", and runs the main form
 * only when the dialog returns OK; any other result ends the program.
 */
using System;
using System.Windows.Forms;

namespace Callemex
{
    static class Program
    {
        /// <summary>
        /// 应用程序入口：CS框架，先登录，登录成功后打开主界面
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Callemex.Utils.Common.FrameType = "CS";
            if (new LoginForm().ShowDialog() == DialogResult.OK)
            {
                Application.Run(new MainForm());
            }
        }
    }
}
