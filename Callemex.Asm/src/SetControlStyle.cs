namespace Callemex.Asm
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Styles a DataGridView with alternating row colours and 1-based row numbers in the row
    /// header, and keeps the colours correct after sorting and rebinding.
    /// </summary>
    public class SetControlStyle
    {
        /// <summary>
        /// 设置DatagridView样式
        /// </summary>
        /// <param name="gridview"></param>
        public void SetGridViewStyle(ref DataGridView gridview)
        {
            // Colours only the rows present now; rows bound later are coloured by the
            // DataBindingComplete handler.
            this.SetColor(gridview);
            gridview.SelectionMode = DataGridViewSelectionMode.CellSelect;
            // Each call adds these handlers again, so calling this twice on one grid makes every
            // handler run twice per event.
            gridview.Sorted += new EventHandler(this.dataGridView_Sorted);
            gridview.RowPostPaint += new DataGridViewRowPostPaintEventHandler(this.dataGridView_RowPostPaint);
            gridview.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(this.dataGridView_DataBindingComplete);
        }

        /// <summary>
        /// 设置DataGridView的Color
        /// </summary>
        /// <param name="gridview"></param>
        private void SetColor(DataGridView gridview)
        {
            if (gridview.Rows.Count > 0)
            {
                // Clears the default selection of the first row so its highlight does not hide the
                // alternating colour.
                gridview.Rows[0].Selected = false;
                for (int i = 0; i < gridview.Rows.Count; i++)
                {
                    // Colours by position, not by data: rows 0, 2, 4 get AliceBlue and rows 1, 3,
                    // 5 get White.
                    if (i % 2 == 0)
                    {
                        gridview.Rows[i].DefaultCellStyle.BackColor = Color.AliceBlue;
                    }
                    else
                    {
                        gridview.Rows[i].DefaultCellStyle.BackColor = Color.White;
                    }
                }
            }
        }

        /// <summary>
        /// DataGridView的Sort事件
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void dataGridView_Sorted(object sender, EventArgs e)
        {
            DataGridView dataGridView = (DataGridView)sender;
            this.SetColor(dataGridView);
        }

        /// <summary>
        /// DataGridView的RowPostPaint事件
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.DataGridViewRowPostPaintEventArgs"/> instance containing the event data.</param>
        private void dataGridView_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            DataGridView dataGridView = (DataGridView)sender;
            // Mono leaves a link cell empty where its column shows the column's text; .NET gives that text as the value.
            foreach (DataGridViewCell cell in dataGridView.Rows[e.RowIndex].Cells)
            {
                DataGridViewLinkColumn link = cell.OwningColumn as DataGridViewLinkColumn;
                if (link != null && link.UseColumnTextForLinkValue && cell.Value == null) cell.Value = link.Text;
            }
            if (dataGridView.RowHeadersVisible)
            {
                Rectangle rectangle = new Rectangle(e.RowBounds.Left, e.RowBounds.Top, e.RowBounds.Width, e.RowBounds.Height);
                // Shrinks the box by 15 pixels on both the left and the right, so the number
                // starts 15 pixels in from the row's left edge.
                rectangle.Inflate(-15, 0);
                // Numbers are 1-based and follow the row's current position, so the number for a
                // given record changes after a sort.
                TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(), e.InheritedRowStyle.Font ?? dataGridView.Font, rectangle, e.InheritedRowStyle.ForeColor, TextFormatFlags.VerticalCenter);
            }
        }

        /// <summary>
        /// DataGridView的DataBindingComplete事件
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.DataGridViewBindingCompleteEventArgs"/> instance containing the event data.</param>
        private void dataGridView_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            DataGridView dataGridView = (DataGridView)sender;
            this.SetColor(dataGridView);
        }
    }
}
