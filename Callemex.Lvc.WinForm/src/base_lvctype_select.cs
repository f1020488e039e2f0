/*
 * Modal tree picker. On Load and on each Query click, BindTree rebuilds the whole tree with
 * recursive per-level queries, and Confirm returns the selected node's id and text. The selectCode
 * passed in pre-selects the matching node while the tree is built. Subclasses change strTable and
 * override GetTreeData to show another tree whose columns follow the same prefix_10, prefix_20,
 * prefix_40 pattern.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Callemex.Lvc.WinForm
{
    /// <summary>
    /// 物品分类选择（LVC_A4 树）。确定后 selectCode 为所选节点的 LVC_A4_10，selectName 为其名称。
    /// base_lvcaddress_select 以同样方式选择仓库（LVC_A5 树）。
    /// </summary>
    public class base_lvctype_select : Form
    {
        public string selectCode = string.Empty;
        public string selectName = string.Empty;
        /// <summary>
        /// Prefix for the id (_10), key (_20) and display name (_40) columns read in AddNodes.
        /// </summary>
        protected string strTable = "LVC_A4";
        private TreeView treeView1 = new TreeView();
        private TextBox txtName = new TextBox();

        public base_lvctype_select(string selCode, string selName, string selType)
        {
            selectCode = selCode;
            selectName = selName;
            this.Text = "选择";
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new System.Drawing.Size(360, 420);
            Button btnQuery = new Button { Text = "查 询", Left = 180, Top = 8, Width = 70 };
            Button btnConfirm = new Button { Text = "确 定", Left = 100, Top = 385, Width = 70 };
            Button btnCancel = new Button { Text = "取 消", Left = 190, Top = 385, Width = 70, DialogResult = DialogResult.Cancel };
            txtName.SetBounds(10, 10, 160, 21);
            treeView1.SetBounds(10, 40, 340, 335);
            // Keeps the selection visible after focus moves to the buttons.
            treeView1.HideSelection = false;
            btnQuery.Click += delegate { BindTree(); };
            btnConfirm.Click += delegate { Confirm(); };
            treeView1.NodeMouseDoubleClick += delegate { Confirm(); };
            this.Controls.AddRange(new Control[] { txtName, btnQuery, treeView1, btnConfirm, btnCancel });
            this.CancelButton = btnCancel;
            this.Load += delegate { BindTree(); };
        }

        /// <summary>
        /// 取某层节点：parent 为空时取根节点（where 为名称模糊查询）
        /// </summary>
        protected virtual DataSet GetTreeData(string parent, int level, string where)
        {
            return new BaseLvcBLL().GetTreeData(parent, level, where);
        }

        private void BindTree()
        {
            treeView1.Nodes.Clear();
            // The name filter from the text box applies only to the root query; children are
            // loaded unfiltered.
            AddNodes(treeView1.Nodes, string.Empty, 0, txtName.Text.Trim());
            treeView1.ExpandAll();
        }

        private void AddNodes(TreeNodeCollection nodes, string parent, int level, string where)
        {
            DataSet ds = GetTreeData(parent, level, where);
            // A null or table-less result ends this branch, which is what stops the recursion.
            if (ds == null || ds.Tables.Count == 0) return;
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                // The _20 value becomes the node key and is passed as parent to the next level;
                // the _40 value is the shown text.
                TreeNode node = nodes.Add(row[strTable + "_20"].ToString(), row[strTable + "_40"].ToString());
                node.Tag = row[strTable + "_10"].ToString();
                // Pre-selects the node whose id matches the code given to the constructor; if
                // several match, the last one visited wins.
                if (node.Tag.ToString() == selectCode) treeView1.SelectedNode = node;
                // Depth-first: every node triggers one more query, so a tree of n nodes issues n +
                // 1 queries.
                AddNodes(node.Nodes, node.Name, level + 1, string.Empty);
            }
        }

        private void Confirm()
        {
            if (treeView1.SelectedNode == null)
            {
                MessageBox.Show("请选择一项！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // The node Tag holds the _10 id, so the returned code is the id, not the _20 key.
            selectCode = treeView1.SelectedNode.Tag.ToString();
            selectName = treeView1.SelectedNode.Text;
            this.DialogResult = DialogResult.OK;
        }
    }
}
