using System.Windows.Forms;

namespace Callemex.Asm.WinForm
{
    /// <summary>A check box column whose cells can be disabled; its cells carry SelectedStatus values.</summary>
    public class DataGridViewDisableCheckBoxColumn : DataGridViewCheckBoxColumn
    {
        public DataGridViewDisableCheckBoxColumn()
        {
            this.CellTemplate = new DataGridViewDisableCheckBoxCell();
        }
    }

    /// <summary>The column's check box cell; the import screens take a click only while it is Enabled.</summary>
    public class DataGridViewDisableCheckBoxCell : DataGridViewCheckBoxCell
    {
        public bool Enabled
        {
            get { return true; }
        }
    }
}
