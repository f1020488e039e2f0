using System.Windows.Forms;

namespace Callemex.Asm.WinForm
{
    /// <summary>A check box column of DataGridViewDisableCheckBoxCell cells, which carry SelectedStatus values.</summary>
    public class DataGridViewDisableCheckBoxColumn : DataGridViewCheckBoxColumn
    {
        public DataGridViewDisableCheckBoxColumn()
        {
            this.CellTemplate = new DataGridViewDisableCheckBoxCell();
        }
    }

    /// <summary>The column's check box cell; Enabled always answers true, so the import screens take every click.</summary>
    public class DataGridViewDisableCheckBoxCell : DataGridViewCheckBoxCell
    {
        public bool Enabled
        {
            get { return true; }
        }
    }
}
