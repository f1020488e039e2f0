/*
 * Fills a label with a fixed multi-line text when the form is built, and on the button click runs
 * AstTypeBLL.ClearASM only after two OK/Cancel dialogs, reporting success, failure or an exception
 * message in a message box.
 */
using System;
using System.Windows.Forms;
using Callemex.Asm;

namespace Callemex.Asm.WinForm
{
    public partial class clear_ASM : System.Windows.Forms.Form
    {
        public clear_ASM()
        {
            // The label text is set after InitializeComponent because labInfo is null until that
            // call creates it.
            InitializeComponent();
            string str = "资产管理初始化影响模块：\r\n";
            str += "资产基本信息\r\n";
            str += "日常管理\r\n";
            str += "资产盘点\r\n";
            str += "统计报表\r\n";
            this.labInfo.Text = str;
        }

        private void butInitialize_Click(object sender, EventArgs e)
        {
            try
            {
                // Both dialogs must return OK before anything is cleared; Cancel on either one
                // ends the handler without calling ClearASM.
                DialogResult result = System.Windows.Forms.MessageBox.Show("确定初始化资产数据?", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);
                if (result == DialogResult.OK)
                {
                    DialogResult confirm = System.Windows.Forms.MessageBox.Show("初始化资产数据后将不可恢复!", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);
                    if (confirm == DialogResult.OK)
                    {
                        AstTypeBLL Bll = new AstTypeBLL();
                        // When the call returns, the returned flag alone decides which message the user sees.
                        bool rst = Bll.ClearASM();
                        if (rst)
                        {
                            System.Windows.Forms.MessageBox.Show("初始化成功");
                        }
                        else
                            System.Windows.Forms.MessageBox.Show("初始化失败");
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception from the dialogs, from building AstTypeBLL or from ClearASM is
                // caught here, and its message is appended to the failure text rather than
                // escaping the click handler.
                System.Windows.Forms.MessageBox.Show("初始化失败：" + ex.Message);
                   
            }
        }
    }
}
