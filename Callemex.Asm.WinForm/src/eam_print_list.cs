/*
 * Label print dialog. It gets a print string for the given ids from AssetBLL, splits it into
 * labels on '|' and fields on '^', and lists them. Print opens a preview of printDocument1.
 * PrintPage places whole labels down each page, resuming at _next. EndPrint calls
 * UpdateIsPrintLable only after a run to the printer that reached every label.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Callemex.Asm.WinForm
{
    /// <summary>
    /// 标签打印: one label per selected asset with the fields marked for labels (DIC_B1_260), shown in a print
    /// preview; printing marks the assets as labelled and counts the print.
    /// </summary>
    public class eam_print_list : Form
    {
        private string _assetIds;
        public List<string[]> labels = new List<string[]>();
        private ListBox lstLabels = new ListBox();
        private PrintDocument printDocument1 = new PrintDocument();
        /// <summary>
        /// Index of the next label to print. BeginPrint resets it, so each preview or print run
        /// starts from the first label.
        /// </summary>
        private int _next;

        public eam_print_list(string assetIds)
        {
            _assetIds = assetIds;
            this.Text = "标签打印";
            this.ClientSize = new Size(420, 320);
            this.StartPosition = FormStartPosition.CenterParent;
            lstLabels.SetBounds(12, 12, 396, 260);
            Button btnPrint = new Button { Text = "打 印", Name = "btnPrint" };
            btnPrint.SetBounds(240, 285, 75, 23);
            btnPrint.Click += new EventHandler(btnPrint_Click);
            Button btnCancel = new Button { Text = "关 闭", DialogResult = DialogResult.Cancel };
            btnCancel.SetBounds(333, 285, 75, 23);
            this.Controls.AddRange(new Control[] { lstLabels, btnPrint, btnCancel });

            string printString = new AssetBLL().GetPrintString(assetIds);
            foreach (string row in printString.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries))
            {
                // A trailing '^' is trimmed first so it adds no empty field; "A^B^" gives two
                // fields, A and B.
                string[] fields = row.TrimEnd('^').Split('^');
                labels.Add(fields);
                lstLabels.Items.Add(string.Join("  ", fields));
            }
            printDocument1.BeginPrint += delegate { _next = 0; };
            printDocument1.PrintPage += new PrintPageEventHandler(printDocument1_PrintPage);
            printDocument1.EndPrint += new PrintEventHandler(printDocument1_EndPrint);
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            if (labels.Count == 0)
            {
                MessageBox.Show("没有可打印的标签！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            using (PrintPreviewDialog dlg = new PrintPreviewDialog())
            {
                dlg.Document = printDocument1;
                dlg.ShowDialog();
            }
        }

        /// <summary>Labels in a column down the page, one text line per field.</summary>
        private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {
            Font font = this.Font;
            float lineHeight = font.GetHeight(e.Graphics);
            float y = e.MarginBounds.Top;
            // A label goes on this page only if all its lines fit below y; three fields with a
            // line height of 15 need 45 units.
            while (_next < labels.Count && y + lineHeight * labels[_next].Length <= e.MarginBounds.Bottom)
            {
                foreach (string field in labels[_next])
                {
                    e.Graphics.DrawString(field, font, Brushes.Black, e.MarginBounds.Left, y);
                    y += lineHeight;
                }
                // Adds a blank line between labels.
                y += lineHeight;
                _next++;
            }
            // Requests another page while labels remain, and the next call resumes at _next.
            e.HasMorePages = _next < labels.Count;
        }

        private void printDocument1_EndPrint(object sender, PrintEventArgs e)
        {
            // Preview rendering also raises the print events, so the PrintAction check keeps a
            // preview from marking assets as labelled.
            if (e.PrintAction == PrintAction.PrintToPrinter && _next >= labels.Count)
            {
                new AssetBLL().UpdateIsPrintLable(_assetIds, "1");
            }
        }
    }
}
