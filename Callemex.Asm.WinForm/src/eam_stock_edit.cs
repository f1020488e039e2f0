/*
 * Dialog that starts a stock-take. The batch number defaults to the current time to the second.
 * Saving checks that the number is non-blank and unused, then calls StockBLL in a fixed order.
 * SaveStockBatchInfo creates the batch, and only a positive result leads to SaveStockInfo, which
 * creates the list for the assets under the current user. A positive inum makes resultNum the new
 * list id, which is passed to UpdNewStockAssets. The dialog then shows the message, fires rl and
 * closes with OK whatever the later steps returned.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Callemex.Asm.Message;
using Callemex.Message;

namespace Callemex.Asm.WinForm
{
    /// <summary>
    /// 盘点批次维护: starts a stock-take batch (ASM_C3) with a stock-take list for the selected assets (ASM_B8, ASM_R8, its
    /// lines in ASM_C4), freezes the assets while they are counted.
    /// </summary>
    public class eam_stock_edit : Form
    {
        public delegate void ReturnListid();
        public event ReturnListid rl;

        private string _assetIds;
        /// <summary>
        /// Public so the caller can read the created list's id after the dialog closes; it keeps
        /// the constructor value if the list step fails.
        /// </summary>
        public string _batchId;
        private TextBox txtBatchNumber = new TextBox();
        private DateTimePicker dtpEnd = new DateTimePicker();
        private TextBox txtMemo = new TextBox();

        public eam_stock_edit(string assetIds, string operType, string batchId)
        {
            _assetIds = assetIds;
            _batchId = batchId;
            this.Text = "盘点批次维护";
            this.ClientSize = new Size(360, 200);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Controls.Add(new Label { Text = "盘点批次号", Location = new Point(12, 15), AutoSize = true });
            this.Controls.Add(new Label { Text = "截止日期", Location = new Point(12, 48), AutoSize = true });
            this.Controls.Add(new Label { Text = "备注", Location = new Point(12, 81), AutoSize = true });
            txtBatchNumber.Name = "txtBatchNumber";
            // yyyyMMddHHmmss gives 14 digits, so two batches started in the same second get the
            // same default, and the later one is rejected as existing.
            txtBatchNumber.Text = DateTime.Now.ToString("yyyyMMddHHmmss");
            txtBatchNumber.SetBounds(100, 12, 240, 21);
            dtpEnd.Format = DateTimePickerFormat.Custom;
            dtpEnd.CustomFormat = "yyyy-MM-dd";
            dtpEnd.SetBounds(100, 45, 240, 21);
            txtMemo.Name = "txtMemo";
            txtMemo.Multiline = true;
            txtMemo.SetBounds(100, 78, 240, 70);
            Button btnSave = new Button { Text = "保 存", Name = "btnSave" };
            btnSave.SetBounds(180, 162, 75, 23);
            btnSave.Click += new EventHandler(btnSave_Click);
            Button btnCancel = new Button { Text = "取 消", DialogResult = DialogResult.Cancel };
            btnCancel.SetBounds(265, 162, 75, 23);
            this.Controls.AddRange(new Control[] { txtBatchNumber, dtpEnd, txtMemo, btnSave, btnCancel });
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            string batchNumber = txtBatchNumber.Text.Trim();
            if (string.IsNullOrEmpty(batchNumber))
            {
                MessageBox.Show("盘点批次号不能为空！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            StockBLL bll = new StockBLL();
            // The check runs before any write, so a duplicate number stores nothing.
            if (bll.HasExistBatch(batchNumber))
            {
                MessageBox.Show("盘点批次号已存在！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            MsStock stock = new MsStock();
            stock.batchNumer = batchNumber;
            stock.batchEndDt = dtpEnd.Text;
            stock.stockMemo = txtMemo.Text.Trim();
            MsResult result = bll.SaveStockBatchInfo(stock);
            // Stops before the list is created when the batch save returns zero or less.
            if (Convert.ToInt32(result.resultNum) <= 0)
            {
                MessageBox.Show(result.resultMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The stock-take list (ASM_B8, its assets in ASM_R8) whose id the lines (ASM_C4) and the detail list use.
            stock.assetIds = _assetIds;
            stock.stockUserId = Callemex.Utils.Common.MsLoginUser.UserId;
            // stock still carries the batch number, end date and memo set above.
            result = bll.SaveStockInfo(stock);
            if (result.inum > 0)
            {
                // Here resultNum is read as the new list's id, not as a count.
                _batchId = result.resultNum;
                result = bll.UpdNewStockAssets(_batchId, _assetIds);
            }
            if (result.resultBool)
            {
                // Assets are frozen only if the last result reports success. The freeze result is
                // not checked, and the message shown comes from the step before.
                bll.FrozenAssetForStock(_assetIds, true);
            }
            MessageBox.Show(result.resultMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);

            if (rl != null)
            {
                rl();
            }
            this.DialogResult = DialogResult.OK;
        }
    }
}
