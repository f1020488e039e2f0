using System.Windows.Forms;

namespace Callemex.SysLogin.WinForm
{
    /// <summary>
    /// The navigation page of the main window. pageParams holds the parameters of the menu row that opens a screen
    /// ("operType=..&amp;clearquery=.."), which the list screens read when they start.
    /// </summary>
    public class HomeForm : Form
    {
        public static string pageParams = string.Empty;

        public HomeForm()
        {
            this.Text = "导航";
        }
    }
}
