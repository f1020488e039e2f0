/*
 * Return dialog for one borrow record. The constructor gets that record's asset ids from BorrowBLL
 * and, when any come back, loads those assets through AssetBLL into a grid with a tick column. On
 * save the ticked ids, the current user, the picked date and the memo go into an MsRet, which
 * BorrowBLL.SaveRetInfo processes. rl fires after every save that passes the tick check, so
 * listeners refresh even on failure. The dialog closes with OK only on a positive result number.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Callemex.Asm.Message;
using Callemex.Message;
using Callemex.Utils;

namespace Callemex.Asm.WinForm
{
    /// <summary>
    /// 借用归还: gives back the ticked assets of a borrow order that are still out (ASM_B7, ASM_R3_30), which puts
    /// them back in store.
    /// </summary>
    public class eam_borrowret_edit : Form
    {
        /// <summary>
        /// The event is raised without arguments once a save attempt has been sent.
        /// </summary>
        public delegate void ReturnListid();
        public event ReturnListid rl;

        private string _borrowId;
        private DataGridView dataGridView1 = new DataGridView();
        private DateTimePicker dtpReturn = new DateTimePicker();
        private TextBox txtMemo = new TextBox();

        public eam_borrowret_edit(string borrowId, string returnId, string operType)
        {
            _borrowId = borrowId;
            this.Text = "借用归还";
            this.ClientSize = new Size(600, 420);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Controls.Add(new Label { Text = "归还日期", Location = new Point(12, 15), AutoSize = true });
            this.Controls.Add(new Label { Text = "备注", Location = new Point(250, 15), AutoSize = true });
            dtpReturn.Format = DateTimePickerFormat.Custom;
            // The fixed year-month-day pattern with dashes is also the format of dtpReturn.Text,
            // which is sent as the return date.
            dtpReturn.CustomFormat = "yyyy-MM-dd";
            dtpReturn.SetBounds(75, 12, 150, 21);
            txtMemo.Name = "txtMemo";
            txtMemo.SetBounds(290, 12, 298, 21);
            dataGridView1.Name = "dataGridView1";
            dataGridView1.SetBounds(12, 45, 576, 330);
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.Columns.Add(new DataGridViewCheckBoxColumn { Name = "isSelected", HeaderText = "", Width = 30 });
            dataGridView1.Columns.Add(new DataGridViewTextBoxColumn { Name = "assetId", DataPropertyName = "assetId", Visible = false });
            dataGridView1.Columns.Add(new DataGridViewTextBoxColumn { Name = "assetCode", DataPropertyName = "assetCode", HeaderText = "资产编号", ReadOnly = true });
            dataGridView1.Columns.Add(new DataGridViewTextBoxColumn { Name = "assetName", DataPropertyName = "assetName", HeaderText = "资产名称", ReadOnly = true, Width = 200 });
            // With this off, binding fills only the four declared columns by DataPropertyName
            // instead of adding one column per table column.
            dataGridView1.AutoGenerateColumns = false;
            Button btnSave = new Button { Text = "归 还", Name = "btnSave" };
            btnSave.SetBounds(420, 385, 75, 23);
            btnSave.Click += new EventHandler(btnSave_Click);
            Button btnCancel = new Button { Text = "取 消", DialogResult = DialogResult.Cancel };
            btnCancel.SetBounds(513, 385, 75, 23);
            this.Controls.AddRange(new Control[] { dtpReturn, txtMemo, dataGridView1, btnSave, btnCancel });

            // The ids come back as one string. An empty string means there is nothing to show, and
            // the grid stays unbound.
            string assetIds = new BorrowBLL().GetBorAstIds(borrowId, "", false);
            if (!string.IsNullOrEmpty(assetIds))
            {
                MsQuery query = new MsQuery();
                // The filter is built as text; for example, ids "5,8" give " ASM_A1_10 in (5,8)".
                query.queryText = " ASM_A1_10 in (" + assetIds + ")";
                query.tableName = "ASM_A1";
                query.rangType = "028001";
                dataGridView1.DataSource = new AssetBLL().GetAssetList(query).Tables[0];
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Commits a tick still being edited in the current cell; without it the last clicked
            // box can read as its old value.
            dataGridView1.EndEdit();
            string assetIds = string.Empty;
            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                // Convert.ToBoolean turns an untouched (null) cell into false, so only ticked rows
                // count.
                if (Convert.ToBoolean(row.Cells["isSelected"].Value))
                {
                    // Ticking rows with ids 3 and 7 gives "3,7", because a comma goes in only
                    // before the second and later ids.
                    assetIds += (assetIds.Length > 0 ? "," : "") + row.Cells["assetId"].Value;
                }
            }
            if (string.IsNullOrEmpty(assetIds))
            {
                MessageBox.Show("请勾选要归还的资产！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            MsRet ret = new MsRet();
            ret.borRecId = _borrowId;
            ret.retUserId = Callemex.Utils.Common.MsLoginUser.UserId;
            ret.retDt = dtpReturn.Text;
            ret.retMemo = txtMemo.Text.Trim();
            ret.retRel = new MsBorrowRel();
            ret.retRel.assetIds = assetIds;
            MsResult result = new BorrowBLL().SaveRetInfo(ret);
            MessageBox.Show(result.resultMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            if (rl != null)
            {
                rl();
            }
            // Only a positive count closes the dialog; otherwise the user can change the ticks and
            // try again.
            if (Convert.ToInt32(result.resultNum) > 0)
            {
                this.DialogResult = DialogResult.OK;
            }
        }
    }
}
