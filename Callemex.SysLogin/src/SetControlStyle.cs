/*
 * Applies a shared look and behaviour to a DataGridView: SetGridViewStyle colours the current
 * rows, switches to cell selection and attaches four handlers. Colouring is reapplied after
 * sorting and after data binding completes, because those events reorder or recreate rows. Row
 * headers get a painted 1-based row number, and editing is allowed only in the column named
 * "isSelected". Calling SetGridViewStyle twice on one grid attaches each handler twice.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Callemex.SysLogin
{
    public class SetControlStyle
    {

        public void SetGridViewStyle(ref DataGridView gridview)
        {
            // Colours only the rows already present; rows bound later are coloured by the
            // DataBindingComplete handler.
            SetColor(gridview);
            gridview.SelectionMode = DataGridViewSelectionMode.CellSelect;
            gridview.Sorted += new EventHandler(dataGridView_Sorted);
            gridview.RowPostPaint += new DataGridViewRowPostPaintEventHandler(dataGridView_RowPostPaint);
            gridview.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(dataGridView_DataBindingComplete);
            gridview.CellBeginEdit += new DataGridViewCellCancelEventHandler(gridview_CellBeginEdit);
        }

        /// <summary>
        /// 设置gridview样式颜色
        /// </summary>
        /// <param name="gridview"></param>
        private void SetColor(DataGridView gridview)
        {
            if (gridview.Rows.Count > 0)
            {
                // Clears the selection of the first row only; any other selected rows stay
                // selected.
                gridview.Rows[0].Selected = false;

                for (int i = 0; i < gridview.Rows.Count; i++)
                {
                    // Even indexes get AliceBlue and odd ones White, so the 1st, 3rd and 5th rows
                    // as the user counts them are tinted. An empty grid is left untouched.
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
        /// 设置gridview样式颜色
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView_Sorted(object sender, EventArgs e)
        {
            DataGridView gridview = (DataGridView)sender;
            SetColor(gridview);
        }

        /// <summary>
        /// 为行标题加序号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            DataGridView dg = (DataGridView)sender;
            if (dg.RowHeadersVisible)
            {
                Rectangle rectangle = new Rectangle(e.RowBounds.Left, e.RowBounds.Top, e.RowBounds.Width, e.RowBounds.Height);
                // Shrinks the rectangle by 15 pixels on each side, so the number starts 15 pixels
                // in from the row's left edge and the usable width is 30 pixels narrower.
                rectangle.Inflate(-15, 0);
                // RowIndex is 0-based, so the first row shows "1"; the font and colour come from
                // the row's inherited style.
                TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(),
                    e.InheritedRowStyle.Font,
                    rectangle,
                    e.InheritedRowStyle.ForeColor,
                    TextFormatFlags.VerticalCenter);
            }
        }

        void dataGridView_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            DataGridView gridview = (DataGridView)sender;
            SetColor(gridview);
        }

        /// <summary>
        /// 设置只能编辑选择列
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gridview_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            DataGridView dg = (DataGridView)sender;
            // Compares the column Name, not its header text; an edit in any other column is
            // cancelled, so the user can only change that one column.
            if (dg.Columns[e.ColumnIndex].Name != "isSelected")
            {
                e.Cancel = true;
            }
        }
    }
}
