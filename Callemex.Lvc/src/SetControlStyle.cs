/*
 * Applies a shared look to WinForms DataGridView controls: striped row backgrounds, cell-level
 * selection, and row numbers drawn in the row header. SetGridViewStyle colours the current rows
 * once and then subscribes handlers that reapply the striping after sorting and after data
 * binding. Row painting fills in link text and draws the numbers.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Callemex.Lvc
{
    /// <summary>
    /// 设置控件样式的接口
    /// </summary>
    public class SetControlStyle
    {
        /// <summary>
        /// 设置数据表格样式
        /// </summary>
        /// <param name="gridview">表格</param>
        public void SetGridViewStyle(ref DataGridView gridview)
        {
            // Colouring here covers only rows already present; rows bound later are striped by the
            // DataBindingComplete handler.
            SetColor(gridview);
            gridview.SelectionMode = DataGridViewSelectionMode.CellSelect;
            gridview.Sorted += new EventHandler(dataGridView_Sorted); //点击列排序
            gridview.RowPostPaint += new DataGridViewRowPostPaintEventHandler(dataGridView_RowPostPaint);
            gridview.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(dataGridView_DataBindingComplete); //绑定完成后

        }
        /// <summary>
        /// 设置颜色
        /// </summary>
        /// <param name="gridview"></param>
        private void SetColor(DataGridView gridview)
        {
            if (gridview.Rows.Count > 0)
            {
                // Only the first row is deselected; any other selected rows keep their selection.
                gridview.Rows[0].Selected = false;
                for (int i = 0; i < gridview.Rows.Count; i++)
                {
                    // Even indexes get AliceBlue and odd ones White, so rows 0, 1, 2 show
                    // AliceBlue, White, AliceBlue; sorting reorders rows, hence the recolouring
                    // after each sort.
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
        /// 点击列加颜色
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView_Sorted(object sender, EventArgs e)
        {
            DataGridView gridview = (DataGridView)sender;
            SetColor(gridview);
        }
        /// <summary>
        /// 序号自动加数字
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            DataGridView gridview = (DataGridView)sender;
            // Mono leaves a link cell empty where its column shows the column's text; .NET gives that text as the value.
            foreach (DataGridViewCell cell in gridview.Rows[e.RowIndex].Cells)
            {
                DataGridViewLinkColumn link = cell.OwningColumn as DataGridViewLinkColumn;
                if (link != null && link.UseColumnTextForLinkValue && cell.Value == null)
                {
                    cell.Value = link.Text;
                }
            }
            // With row headers hidden nothing is drawn, though the link-text filling above still
            // runs.
            if (gridview.RowHeadersVisible)
            {
                Rectangle rect = new Rectangle(e.RowBounds.Left, e.RowBounds.Top, e.RowBounds.Width, e.RowBounds.Height);
                // Shrinks the rectangle by 15 pixels on the left and right, so a row 200 wide
                // draws its number from x+15 across 170 pixels.
                rect.Inflate(-15, 0);
                // Numbers are one-based from the displayed index, so row index 0 shows 1. The
                // row's inherited font is used, falling back to the grid font if it has none.
                TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(),
                    e.InheritedRowStyle.Font ?? gridview.Font, rect, e.InheritedRowStyle.ForeColor,
                    TextFormatFlags.VerticalCenter);
            }

        }
        /// <summary>
        /// 明细加载后加颜色
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            DataGridView gridview = (DataGridView)sender;
            SetColor(gridview);
        }
    }
}
