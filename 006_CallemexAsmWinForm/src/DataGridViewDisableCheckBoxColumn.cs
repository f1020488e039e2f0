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

    /// <summary>A check box cell that ignores clicks while it is not Enabled.</summary>
    public class DataGridViewDisableCheckBoxCell : DataGridViewCheckBoxCell
    {
        private bool enabled = true;

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; this.ReadOnly = !value; }
        }

        public override object Clone()
        {
            DataGridViewDisableCheckBoxCell cell = (DataGridViewDisableCheckBoxCell)base.Clone();
            cell.enabled = this.enabled;
            return cell;
        }
    }
}
