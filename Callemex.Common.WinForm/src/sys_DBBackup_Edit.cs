/*
 * Edits the description of one database backup record. The constructor that takes an id stores it,
 * loads the record through DbbackupBLL and fills the read-only fields and the editable memo box.
 * Save sends only that id and the memo back through a new DbbackupBLL and shows the result in a
 * message box. The parameterless constructor leaves the id empty and every field blank.
 */
using System;
using System.Windows.Forms;
using Callemex.Message;


namespace Callemex.Common.WinForm
{
    public partial class sys_dbbackup_edit : Form
    {

        /// <summary>
        /// Empty until the id constructor sets it; Save uses it as the record key, so a form built
        /// without an id saves with an empty key.
        /// </summary>
        private string _bkId = string.Empty;

        public sys_dbbackup_edit()
        {
            InitializeComponent();
        }

        public sys_dbbackup_edit(string bkId)
        {
            InitializeComponent();
            // Kept so the save handler targets the same record that InitPage loaded.
            _bkId = bkId;
            InitPage(bkId);
        }

        //初始化页面内容
        private void InitPage(string bkId)
        {
            MsBackup msBackup = new MsBackup();
            DbbackupBLL bll = new DbbackupBLL();
            msBackup = bll.GetDbBackupInfoById(bkId);

            // If no record comes back, the fields stay blank, yet saving still sends the stored
            // id.
            if (null != msBackup)
            {
                this.txtFileName.Text = msBackup.bkfname;
                this.txtfilePath.Text = msBackup.bkPaths;
                this.txtOperator.Text = msBackup.bkUsername;
                this.txtBkTime.Text = msBackup.bkDt;
                this.txtHfOperator.Text = msBackup.reUserName;
                this.txtHuTime.Text = msBackup.reDt;
                this.txtMemo.Text = msBackup.memo;
                // Only the memo box is left editable.
                this.txtFileName.Enabled = false;
                this.txtfilePath.Enabled = false;
                this.txtOperator.Enabled = false;
                this.txtBkTime.Enabled = false;
                this.txtHfOperator.Enabled = false;
                this.txtHuTime.Enabled = false;
                msBackup = null;
                bll = null;
            }

        }



        //保存说明内容
        private void btnSave_Click(object sender, EventArgs e)
        {
            MsBackup msBackup = new MsBackup();
            // Only the id and memo are set; the record's other fields keep their defaults.
            msBackup.bkId = _bkId;
            // The memo is saved trimmed; SaveBakDescription doubles its single quotes in the SQL.
            msBackup.memo = txtMemo.Text.Trim();
            DbbackupBLL bll = new DbbackupBLL();
            MsResult msResult = bll.SaveBakDescription(msBackup);
            msBackup = null;
            bll = null;
            // A positive resultNum (what SaveBakDescription sets) counts as success and shows an
            // information icon; zero or less shows a warning. Both show the message text from the result.
            if (Convert.ToInt32(msResult.resultNum) > 0)
            {
                MessageBox.Show(msResult.resultMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                MessageBox.Show(msResult.resultMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            
        }

        //关闭
        private void btnClose_Click(object sender, EventArgs e)
        {
            // Closes without saving, so an unsaved memo edit is lost.
            this.Close();
        }



    }
}
