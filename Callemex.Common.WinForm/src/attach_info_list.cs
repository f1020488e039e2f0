/*
 * A WinForms window that builds its controls in code and shows the attachments recorded for one
 * attachType and record id. The constructor lays out the controls and calls BindList, which asks
 * AttachBLL.GetAttaches for the records and keeps each record's recId in its item's Tag. Upload
 * copies the chosen file under the program root and saves its record. Delete passes the selected
 * item's Tag to DeleteAttach. Both rebind the list only when resultNum is positive.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Callemex.Message;

namespace Callemex.Common.WinForm
{
    /// <summary>
    /// Attachment list of one record (ATT_B1 rows of attachType and recId): upload a file, delete one.
    /// The files are kept under the program root; the callers' lists open them from root + folderPath.
    /// </summary>
    public class attach_info_list : Form
    {
        /// <summary>
        /// Both ids are set once in the constructor and feed every query and every saved record of
        /// this window.
        /// </summary>
        private string _attachType = string.Empty;
        private string _recId = string.Empty;
        private ListView listAttach = new ListView();
        private Button btnUpload = new Button();
        private Button btnDelete = new Button();
        private Button btnClose = new Button();

        public attach_info_list(string attachType, string recId)
        {
            _attachType = attachType;
            _recId = recId;
            this.Text = "附件管理";
            this.ClientSize = new System.Drawing.Size(480, 300);
            this.StartPosition = FormStartPosition.CenterScreen;
            listAttach.SetBounds(10, 10, 460, 245);
            listAttach.View = View.Details;
            listAttach.FullRowSelect = true;
            listAttach.Columns.Add("文件名", 300);
            btnUpload.SetBounds(240, 265, 70, 23);
            btnUpload.Text = "上 传";
            btnUpload.Click += new EventHandler(btnUpload_Click);
            btnDelete.SetBounds(320, 265, 70, 23);
            btnDelete.Text = "删 除";
            btnDelete.Click += new EventHandler(btnDelete_Click);
            btnClose.SetBounds(400, 265, 70, 23);
            btnClose.Text = "关 闭";
            btnClose.Click += delegate { this.Close(); };
            this.Controls.AddRange(new Control[] { listAttach, btnUpload, btnDelete, btnClose });
            // The list is filled before the window is shown, so it opens with the current
            // attachments.
            BindList();
        }

        private void BindList()
        {
            listAttach.Items.Clear();
            MsAttach msQuery = new MsAttach();
            // Same condition as the callers' own attachment lists.
            msQuery.queryText = "$$attachType$$='" + _attachType + "' AND $$actRecId$$=" + _recId;
            List<MsAttach> list = new AttachBLL().GetAttaches(msQuery);
            // A null list leaves the view empty, since it was already cleared above.
            if (null == list)
                return;
            foreach (MsAttach item in list)
            {
                ListViewItem lvi = new ListViewItem(item.fileName);
                // Tag carries the attachment's own recId, which btnDelete_Click hands to
                // DeleteAttach.
                lvi.Tag = item.recId;
                listAttach.Items.Add(lvi);
            }
        }

        private void btnUpload_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                UploadFile(ofd.FileName);
            }
            ofd.Dispose();
        }

        /// <summary>
        /// Copies the file to Attach/&lt;attachType&gt;/ under the root with a time-stamped name and records it;
        /// fileName keeps the original name without its extension, as the callers' download expects.
        /// </summary>
        private void UploadFile(string sourcePath)
        {
            // The stored name is the copy time to the millisecond followed by the source
            // extension. Only this path relative to the root is saved; the source name is kept in
            // fileName.
            string folderPath = "Attach/" + _attachType + "/" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + Path.GetExtension(sourcePath);
            string fullPath = Callemex.Utils.Common.SysRootPath() + folderPath;
            // CreateDirectory does nothing when the folder already exists, so only the first
            // upload of a type creates Attach/<type>.
            Directory.CreateDirectory(Path.GetDirectoryName(fullPath));
            File.Copy(sourcePath, fullPath);
            MsAttach msAttach = new MsAttach();
            msAttach.attachType = _attachType;
            msAttach.actRecId = _recId;
            msAttach.folderPath = folderPath;
            msAttach.fileName = Path.GetFileNameWithoutExtension(sourcePath);
            MsResult msResult = new AttachBLL().SaveAttachData(msAttach);
            // Convert.ToInt32 turns a null resultNum into 0, which counts as failure. On failure
            // the copied file is deleted, so no file is left without a record.
            if (Convert.ToInt32(msResult.resultNum) > 0)
            {
                BindList();
            }
            else
            {
                File.Delete(fullPath);
                MessageBox.Show(msResult.resultMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (listAttach.SelectedItems.Count == 0)
            {
                MessageBox.Show("请选择要删除的记录！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // Only the first selected item is deleted. This form removes nothing from the disk
            // itself, so any file cleanup is left to DeleteAttach.
            MsResult msResult = new AttachBLL().DeleteAttach(listAttach.SelectedItems[0].Tag.ToString());
            if (Convert.ToInt32(msResult.resultNum) > 0)
            {
                BindList();
            }
            else
            {
                MessageBox.Show(msResult.resultMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
    }
}
