/*
 * Dialog for one dictionary entry that builds its controls in code, loads the entry by id through
 * AstTypeBLL and shows its two names. Saving needs a non-blank first name and sends both trimmed
 * names to UpdateDict. The returned message is always shown, and the result becomes OK only when
 * resultNum is "1", so a failed update leaves the dialog open for another try.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Callemex.Asm.Message;
using Callemex.Message;

namespace Callemex.Asm.WinForm
{
    /// <summary>
    /// 备用字段维护: names one spare field of the asset table (DIC_B1_40/50) and its import column name (DIC_B1_140).
    /// </summary>
    public class asm_backup_edit : Form
    {
        /// <summary>
        /// Id of the entry being edited. It is set once in the constructor and used again on save.
        /// </summary>
        private string _dicId;
        private TextBox txtChineseName = new TextBox();
        private TextBox txtImportName = new TextBox();
        private Button btnSave = new Button();
        private Button btnCancel = new Button();

        public asm_backup_edit(string dicId)
        {
            _dicId = dicId;
            this.Text = "备用字段维护";
            this.ClientSize = new Size(330, 130);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Controls.Add(new Label { Text = "字段中文名", Location = new Point(12, 15), AutoSize = true });
            this.Controls.Add(new Label { Text = "导入字段中文名称", Location = new Point(12, 48), AutoSize = true });
            txtChineseName.Name = "txtChineseName";
            txtChineseName.SetBounds(130, 12, 180, 21);
            txtImportName.Name = "txtImportName";
            txtImportName.SetBounds(130, 45, 180, 21);
            btnSave.Text = "保 存";
            btnSave.Name = "btnSave";
            btnSave.SetBounds(150, 90, 75, 23);
            btnSave.Click += new EventHandler(btnSave_Click);
            btnCancel.Text = "取 消";
            btnCancel.SetBounds(235, 90, 75, 23);
            // A button with a DialogResult closes a modally shown form by itself, so Cancel needs
            // no handler.
            btnCancel.DialogResult = DialogResult.Cancel;
            this.Controls.AddRange(new Control[] { txtChineseName, txtImportName, btnSave, btnCancel });

            // If the lookup returns null, both boxes stay empty, and saving still updates by the
            // same id.
            MsAssetDict dict = new AstTypeBLL().GetFiledObj(dicId);
            if (dict != null)
            {
                txtChineseName.Text = dict.initChineseName;
                txtImportName.Text = dict.importChineseName;
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // The text is trimmed before the check, so a name of only spaces counts as empty; the
            // import name may be blank.
            if (string.IsNullOrEmpty(txtChineseName.Text.Trim()))
            {
                MessageBox.Show("字段中文名不能为空！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            MsResult result = new AstTypeBLL().UpdateDict(_dicId, txtChineseName.Text.Trim(), txtImportName.Text.Trim());
            MessageBox.Show(result.resultMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            if (result.resultNum == "1")
            {
                this.DialogResult = DialogResult.OK;
            }
        }
    }
}
