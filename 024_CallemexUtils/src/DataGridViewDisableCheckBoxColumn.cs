using System.Windows.Forms;

namespace Callemex.Utils
{
    /// <summary>
    /// 可禁用的复选框列（导入字段核对的关键字列）
    /// </summary>
    public class DataGridViewDisableCheckBoxColumn : DataGridViewCheckBoxColumn
    {
        public DataGridViewDisableCheckBoxColumn()
        {
            this.CellTemplate = new DataGridViewDisableCheckBoxCell();
        }
    }

    /// <summary>
    /// 可禁用的复选框单元格：Enabled 为 false 时点击不改变其值
    /// </summary>
    public class DataGridViewDisableCheckBoxCell : DataGridViewCheckBoxCell
    {
        private bool enabled = true;

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }

        public override object Clone()
        {
            DataGridViewDisableCheckBoxCell cell = (DataGridViewDisableCheckBoxCell)base.Clone();
            cell.Enabled = this.enabled;
            return cell;
        }
    }
}
