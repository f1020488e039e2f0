/*
 * Hosts forms as borderless, docked child windows on the pages of one TabControl. Each form is
 * keyed by its window title in both a sorted list and the page collection, so the two stay matched
 * by title. Add creates or reselects a page. The CloseFrm overloads, CloseAll, and the
 * double-click and right-click menu handlers all close a form, and drop its entry and page only
 * once it is disposed. The page titled "导航" is never closed by these paths, and the Parent setter
 * must run before anything is shown, since it places the TabControl and may wire the handlers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Callemex.Asm.WinForm.Properties;

namespace Callemex.Asm.WinForm
{
    /// <summary>
    /// 该类是控制TabControl中的Form显示
    /// </summary>
    public class FormManager
    {
        // 保存Form
        private readonly SortedList<string, Form> forms = new SortedList<string, Form>();
        // 装载Form的Ctrl
        private readonly TabControl Tabcon = new TabControl();

        // 可否关闭TabPage
        bool canClose = true;

        // 创建TabPage的右键菜单
        ContextMenuStrip contextMenuStrip = new ContextMenuStrip();
        /// <summary>
        /// Entries of the right-click menu; their Click handlers are attached only by the Parent
        /// setter while canClose is true, and detached again by the CanClose setter.
        /// </summary>
        ToolStripItem closeItem = new ToolStripMenuItem("关闭",Callemex.Asm.WinForm.Properties.Resources.Discard);
        ToolStripItem closeAllItem = new ToolStripMenuItem("关闭所有",Callemex.Asm.WinForm.Properties.Resources.exit);

        /// <summary>
        /// 向TabControl中增加Form
        /// </summary>
        public void Add(Form frm)
        {
            try
            {
                // Window titles are the keys of both the list and the tab pages, so a second
                // window with an open title selects the existing tab and closes the new instance.
                // A form that closed itself (disposed) first gives up its entry and its page.
                if (forms.ContainsKey(frm.Text) && forms[frm.Text].IsDisposed)
                {
                    forms.Remove(frm.Text);
                    Tabcon.TabPages.RemoveByKey(frm.Text);
                }
                if (forms.ContainsKey(frm.Text))
                {
                    Tabcon.SelectTab(Tabcon.TabPages[frm.Text]);
                    frm.Close();
                }
                else
                {
                    // SortedList.Add throws on a duplicate key, but the check above sends only
                    // titles not yet listed to this branch.
                    forms.Add(frm.Text, frm);
                    // The form is made a child window before it is placed on the tab page (Mono refuses to move an MDI
                    // child out of its MDI client, so it is not made one).
                    frm.TopLevel = false;
                    // The title becomes both the key and the caption of the page, and later
                    // lookups by frm.Text and page.Text depend on that, so a hosted form must keep
                    // its title while it is open.
                    Tabcon.TabPages.Add(frm.Text, frm.Text);
                    // 装载Form
                    frm.Parent = Tabcon.TabPages[frm.Text];
                    frm.FormBorderStyle = FormBorderStyle.None;
                    frm.Dock = DockStyle.Fill;
                    Tabcon.SelectTab(Tabcon.TabPages[frm.Text]);
                    frm.Show();
                }
            }
            catch (Exception ex)
            { throw ex; }
        }

        /// <summary>
        /// 关闭所有
        /// </summary>
        public bool CloseAll()
        {
            try
            {
                for (int i = 0; i < Tabcon.TabPages.Count; i++)
                {
                    if (!Tabcon.TabPages[i].Text.Equals("导航"))
                    {
                        // The page count is taken before closing so that a removed page can be
                        // detected afterwards.
                        int count = Tabcon.TabPages.Count;
                        CloseFrm(Tabcon.TabPages[i]);
                        // When closing removes the page, later pages shift down one index, so the
                        // same index is tried again.
                        if (Tabcon.TabPages.Count < count)
                            i--;
                    }
                }
                // True means exactly one page is left: for example, "导航" plus two forms that both
                // close leaves 1, while a form that cancels its closing keeps its page and makes
                // the result false.
                return Tabcon.TabPages.Count == 1 ? true : false;
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// 关闭Tab
        /// </summary>
        public void CloseFrm(Form frm)
        {
            try
            {
                if (frm.Text != "导航")
                {
                    string key = frm.Text;
                    // IndexOfKey gives -1 for a title not in the list, and Values[-1] then throws,
                    // which the catch rethrows to the caller.
                    int index = forms.IndexOfKey(frm.Text);
                    forms.Values[index].Close();
                    // A FormClosing handler that cancels leaves the form undisposed, so its entry
                    // and page are kept and it stays open on its tab.
                    if (forms.Values[index].IsDisposed)
                    {
                        forms.RemoveAt(index);
                        Tabcon.TabPages.RemoveByKey(key);
                    }
                }
            }
            catch (Exception ex) { throw ex; }
        }


        /// <summary>
        /// 关闭Tab
        /// </summary>
        public void CloseFrm(TabPage page)
        {
            try
            {
                if (page.Text != "导航")
                {
                    int index = forms.IndexOfKey(page.Text);
                    forms.Values[index].Close();
                    if (forms.Values[index].IsDisposed)
                    {
                        forms.RemoveAt(index);
                        // The given page object is removed directly, where the Form overload
                        // removes by key.
                        Tabcon.TabPages.Remove(page);
                    }
                }
            }
            catch (Exception ex) { throw ex; }
        }

        private void Tabcon_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Only left double-clicks within the top 20 pixels of the control close the selected
            // page, and "导航" is excluded here as well as in CloseFrm.
            if (e.Button == MouseButtons.Left && e.Y <= 20 && !Tabcon.SelectedTab.Text.Equals("导航"))
            {
                CloseFrm(Tabcon.SelectedTab);
            }
        }

        private void Tabcon_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                Point p = new Point(e.X, e.Y);
                for (int i = 0; i < Tabcon.TabPages.Count; i++)
                {
                    // Selecting the tab under the pointer makes OnClose act on the right-clicked
                    // page; if no tab rectangle holds the point, the current selection stays and
                    // the menu acts on it.
                    if (Tabcon.GetTabRect(i).Contains(p))
                    {
                        Tabcon.SelectedIndex = i;
                        break;
                    }
                }
                // Cursor.Position is in screen coordinates, which Show(Point) expects, unlike e.X
                // and e.Y, which are relative to the TabControl.
                contextMenuStrip.Show(Cursor.Position);
            }
        }

        private void OnClose(object sender, EventArgs e)
        {
            CloseFrm(Tabcon.SelectedTab);
        }
        private void OnCloseAll(object sender, EventArgs e)
        {
            this.CloseAll();
        }

        /// <summary>
        /// 窗体个数
        /// </summary>
        public int Count
        {
            // Counts pages, including the "导航" page, rather than entries in the forms list.
            get { return Tabcon.TabCount; }
        }

        /// <summary>
        /// 主界面容器
        /// </summary>
        public Control Parent
        {
            set
            {
                // 清空Form
                forms.Clear();
                // 装载TabControl
                value.Controls.Add(Tabcon);
                Tabcon.Dock = DockStyle.Fill;
                     
                // Handlers are wired only if canClose is true at this moment; setting CanClose to
                // true later wires nothing, only setting it false unwires.
                if (canClose)
                {
                    Tabcon.MouseDoubleClick += new MouseEventHandler(Tabcon_MouseDoubleClick);
                    Tabcon.MouseClick += new MouseEventHandler(Tabcon_MouseClick);
                    closeItem.Click += this.OnClose;
                    closeAllItem.Click += this.OnCloseAll;
                    contextMenuStrip.RenderMode = ToolStripRenderMode.System;
                    // 将item增加
                    contextMenuStrip.Items.Clear();
                    contextMenuStrip.Items.Add(closeItem);
                    contextMenuStrip.Items.Add(closeAllItem);
                }
                value.BackColor = Color.White;
                
            }
            get { return Tabcon.Parent; }
        }

        /// <summary>
        /// 是否可关闭Tab
        /// </summary>
        public bool CanClose
        {
            get { return canClose; }
            set { canClose = value;
            if (!canClose)
                {
                    // A new delegate for the same method and target compares equal, so -= removes
                    // the handler added in the Parent setter, and removing one never added has no
                    // effect.
                    Tabcon.MouseDoubleClick -= new MouseEventHandler(Tabcon_MouseDoubleClick);
                    Tabcon.MouseClick -= new MouseEventHandler(Tabcon_MouseClick);
                    closeItem.Click -= this.OnClose;
                    closeAllItem.Click -= this.OnCloseAll;
                }
            }
        }

        private Form mainForm;
        public Form MainForm
        {
            set { mainForm = value; }
        }

        ///<summary>
        ///设置默认显示的小框页
        ///</summary>
        public void DefaultSelectTab(int i)
        {
            if (Tabcon.TabPages.Count >= i)
                Tabcon.SelectedIndex = i;
        }

    }

}
