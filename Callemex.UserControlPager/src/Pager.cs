/*
 * Drives page-by-page querying for a host form. Bind raises EventPaging with PageCurrent, takes
 * back the total record count, derives PageCount, and then refreshes the page box and the summary
 * label. The four buttons and the page box all go through GoTo, which calls Bind again only for an
 * in-range page that differs from the current one. PageCurrent starts at 0, so the host sets it
 * before the first Bind.
 */
using System;
using System.Windows.Forms;
namespace Callemex.UserControlPager
{
    /// <summary>
    /// 分页控件：Bind() 触发 EventPaging，窗体按 PageCurrent/PageSize 查询当前页并返回记录总数；
    /// 首页/上一页/下一页/末页及页码框改变 PageCurrent 后重新触发。
    /// </summary>
    public class Pager : UserControl
    {
        public BindingSource bindingSource = new BindingSource();
        /// <summary>
        /// Passing false means the navigator adds none of its standard record items, so only the
        /// paging items below appear.
        /// </summary>
        public BindingNavigator bindingNavigator = new BindingNavigator(false);
        public event EventPagingHandler EventPaging;

        private ToolStripTextBox txtPage = new ToolStripTextBox() { Width = 40 };
        private ToolStripLabel lblPages = new ToolStripLabel(), lblSumText = new ToolStripLabel(), lblSum = new ToolStripLabel(),
            lblResidualText = new ToolStripLabel(), lblResidual = new ToolStripLabel();
        private bool isVisable;

        public int PageCurrent { get; set; }
        public int PageSize { get; set; }
        public int PageCount { get; set; }
        public int NMax { get; set; }
        public string PropertySum { get { return lblSum.Text; } set { lblSum.Text = value; } }
        public string PropertySumText { get { return lblSumText.Text; } set { lblSumText.Text = value; } }
        public string Residual { get { return lblResidual.Text; } set { lblResidual.Text = value; } }
        public string ResidualText { get { return lblResidualText.Text; } set { lblResidualText.Text = value; } }
        /// <summary>是否显示合计</summary>
        public bool IsVisable
        {
            get { return isVisable; }
            // This chained assignment shows or hides all four summary labels in one set. The
            // constructor starts them hidden.
            set { isVisable = lblSumText.Visible = lblSum.Visible = lblResidualText.Visible = lblResidual.Visible = value; }
        }

        public Pager()
        {
            PageSize = 20;
            bindingNavigator.BindingSource = bindingSource;
            bindingNavigator.Dock = DockStyle.Fill;
            bindingNavigator.Items.AddRange(new ToolStripItem[] {
                new ToolStripButton("首页", null, (s, e) => GoTo(1)),
                new ToolStripButton("上一页", null, (s, e) => GoTo(PageCurrent - 1)),
                txtPage, lblPages,
                new ToolStripButton("下一页", null, (s, e) => GoTo(PageCurrent + 1)),
                new ToolStripButton("末页", null, (s, e) => GoTo(PageCount)),
                new ToolStripSeparator(), lblSumText, lblSum, lblResidualText, lblResidual });
            // Only Enter triggers navigation, and non-numeric text is ignored.
            txtPage.KeyDown += (s, e) => { int page; if (e.KeyCode == Keys.Enter && int.TryParse(txtPage.Text, out page)) GoTo(page); };
            IsVisable = false;
            Controls.Add(bindingNavigator);
        }

        /// <summary>
        /// 查询当前页：触发分页事件，取回记录总数，计算总页数并刷新导航栏
        /// </summary>
        public void Bind()
        {
            if (EventPaging != null)
            {
                NMax = EventPaging(new EventPagingArg(PageCurrent));
            }
            // This is ceiling division: 45 records at 20 per page gives (45+19)/20 = 3 pages, and
            // 0 records gives 0 pages. With no handler subscribed, the previous NMax is reused.
            PageCount = PageSize > 0 ? (NMax + PageSize - 1) / PageSize : 0;
            // Keeps the current page in range when the record count shrinks. With zero records,
            // PageCurrent becomes 0.
            if (PageCurrent > PageCount) PageCurrent = PageCount;
            txtPage.Text = PageCurrent.ToString();
            lblPages.Text = "/ " + PageCount + " 页  共 " + NMax + " 条";
        }

        private void GoTo(int page)
        {
            // When PageCount is 0, every page is rejected, so the buttons do nothing until a Bind
            // reports records.
            if (page < 1 || page > PageCount || page == PageCurrent) return;
            PageCurrent = page;
            Bind();
        }
    }
}
