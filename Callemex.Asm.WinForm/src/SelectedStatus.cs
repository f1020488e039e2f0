/*
 * Defines three selection states with explicit values 0 to 2.
 */
using System.Windows.Forms;

namespace Callemex.Asm.WinForm
{
    public enum SelectedStatus
    {
        /// <summary>
        /// Zero, so an unassigned field of this type reads as Selected.
        /// </summary>
        Selected = 0,
        NoSelected = 1,
        Indeterminate = 2
    }
}
