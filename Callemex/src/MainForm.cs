/*
 * Builds the main window from the menus that Common.MsLoginUser may use, so the login user must
 * already be set. Each module returned by MenuBLL gets a collapsible panel holding a tree built
 * from that module's menu XML. Clicking a leaf loads the form class named in its Tag from a
 * bin-folder assembly, passes in the menu parameters and id, and gives the form to the FormManager
 * inside the content panel.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Callemex.Asm.WinForm;
using Callemex.Message;
using Callemex.SysLogin;
using Callemex.SysLogin.WinForm;
using Callemex.SysRight;

namespace Callemex
{
    /// <summary>
    /// 主界面：左侧为登录用户有权限的模块菜单，菜单叶子打开其指定的窗体，以页签显示（首页签“导航”）
    /// </summary>
    public class MainForm : Form
    {
        private FormManager formManager = new FormManager();

        public MainForm()
        {
            Text = "资产管理系统";
            Size = new Size(1280, 800);
            WindowState = FormWindowState.Maximized;

            Panel content = new Panel { Name = "content", Dock = DockStyle.Fill };
            BSE.Windows.Forms.Panel menuPanel = new BSE.Windows.Forms.Panel();
            BSE.Windows.Forms.XPanderPanelList menuList = new BSE.Windows.Forms.XPanderPanelList();
            CreatePanel createPanel = new CreatePanel();
            createPanel.AddPanel(menuPanel);
            menuPanel.Dock = DockStyle.Left;
            createPanel.AddPanelList(menuPanel, menuList);

            LoginUser user = Callemex.Utils.Common.MsLoginUser;
            MenuBLL menuBLL = new MenuBLL();
            foreach (MsMenuInformation module in menuBLL.GetModMenusByUserId(user))
            {
                BSE.Windows.Forms.XPanderPanel modulePanel = new BSE.Windows.Forms.XPanderPanel();
                createPanel.AddPanelListModuls(menuList, modulePanel, module.str10, module.str20);
                TreeView tree = new TreeView { Dock = DockStyle.Fill, BorderStyle = BorderStyle.None };
                XElement menus = XElement.Parse(menuBLL.GetCSPurviewMenuByModMenuId(module.str10, user.UserId, user.UserType, user.OrganId));
                foreach (XElement layOne in menus.Elements("LAYONE"))
                {
                    // LAYONE elements add no nodes of their own; their LAYTWO children become the
                    // top-level tree nodes.
                    AddMenuNodes(tree.Nodes, layOne.Elements("LAYTWO"));
                }
                tree.ExpandAll();
                // Only leaves carry a Tag, so clicks on branch nodes open nothing. The node Name
                // holds the menu ID.
                tree.NodeMouseClick += (s, e) => { if (e.Node.Tag != null) OpenForm(e.Node.Name, (string)e.Node.Tag); };
                modulePanel.Controls.Add(tree);
            }

            Controls.Add(content);
            Controls.Add(menuPanel);
            // Docking lays out controls from the back of the z-order. Bringing the fill panel to
            // the front makes it take only the space the left menu leaves.
            content.BringToFront();
            formManager.Parent = content;
            // The manager already has its parent, and this empty 导航 form becomes the first page.
            formManager.Add(new Form { Text = "导航" });
        }

        /// <summary>
        /// 菜单节点：叶子（LEAF=1）的 Tag 为其窗体类名（PAGEURL）
        /// </summary>
        private static void AddMenuNodes(TreeNodeCollection nodes, System.Collections.Generic.IEnumerable<XElement> menus)
        {
            foreach (XElement menu in menus)
            {
                TreeNode node = nodes.Add((string)menu.Element("ID"), (string)menu.Element("NAME"));
                if ((string)menu.Attribute("LEAF") == "1")
                {
                    node.Tag = (string)menu.Element("PAGEURL");
                }
                else
                {
                    // Branch nodes recurse into their LAYTHREE children with the same rules at
                    // every depth.
                    AddMenuNodes(node.Nodes, menu.Elements("LAYTHREE"));
                }
            }
        }

        /// <summary>
        /// 打开菜单指定的窗体（类全名，程序集为 bin 下的 命名空间.dll），设置其 menuId 与菜单参数，以页签显示
        /// </summary>
        public void OpenForm(string menuId, string className)
        {
            // The assembly name is the namespace part of className, so A.B.ListForm loads A.B.dll
            // from bin. A name without a dot makes Substring throw.
            string assemblyFile = Callemex.Utils.Common.GetBinFolderPath() + className.Substring(0, className.LastIndexOf('.')) + ".dll";
            // The lookup ignores case and throws if the type is missing.
            Type formType = Assembly.LoadFrom(assemblyFile).GetType(className, true, true);
            // 菜单参数（PUR_B2：参数名=参数值，以 & 相连），列表窗体启动时从 HomeForm.pageParams 读取
            HomeForm.pageParams = string.Join("&", new MenuBLL().GetParamentListByMenuId(menuId).ConvertAll(p => p.paramentName + "=" + p.paramentValue).ToArray());
            // pageParams is assigned before the instance is created, so the new form's constructor
            // already sees it. For example, parameters a=1 and b=2 give a=1&b=2, and no parameters
            // give an empty string.
            Form form = (Form)Activator.CreateInstance(formType);
            PropertyInfo menuIdProperty = formType.GetProperty("menuId");
            // Only a public property named exactly menuId receives the id; forms without one open
            // without it.
            if (menuIdProperty != null)
            {
                menuIdProperty.SetValue(form, menuId, null);
            }
            formManager.Add(form);
        }
    }
}
