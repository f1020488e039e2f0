/*
 * Asset card that hosts four forms as tab pages. The asset id is stored before the pages are
 * created, so their code can already read eam_mgtframe_view._assetId when they are built.
 */
using System.Windows.Forms;

namespace Callemex.Asm.WinForm
{
    /// <summary>
    /// 资产信息查看: the asset card. Its tabs (detail, history, repairs, related assets) read the asset from _assetId.
    /// </summary>
    public class eam_mgtframe_view : Form
    {
        /// <summary>
        /// The field is static, so only one id exists at a time; opening another card replaces it
        /// for the pages of every open card.
        /// </summary>
        public static string _assetId = string.Empty;
        private TabControl tabControl1;

        public eam_mgtframe_view(string assetId)
        {
            _assetId = assetId;
            this.Text = "资产信息查看";
            this.StartPosition = FormStartPosition.CenterParent;
            this.tabControl1 = new TabControl();
            this.tabControl1.Dock = DockStyle.Fill;
            this.Controls.Add(this.tabControl1);
            AddPage(new eam_mgtInfo_brower());
            AddPage(new eam_history_brower());
            AddPage(new eam_repair_brower());
            AddPage(new eam_expand_brower());
        }

        /// <summary>
        /// A form must stop being top-level before it can sit inside a tab page, and Show is still
        /// needed to make it visible there.
        /// </summary>
        private void AddPage(Form page)
        {
            page.TopLevel = false;
            page.FormBorderStyle = FormBorderStyle.None;
            page.Dock = DockStyle.Fill;
            TabPage tab = new TabPage(page.Text);
            tab.Controls.Add(page);
            this.tabControl1.TabPages.Add(tab);
            page.Show();
        }
    }
}
