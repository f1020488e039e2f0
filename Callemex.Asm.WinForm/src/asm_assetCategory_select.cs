/*
 * A modal dialog for picking asset categories from a checkbox tree and listing the picks beside
 * it. InitTreeView and AddChildTree build the tree from the category table, nesting rows by code
 * length in steps of four characters. Each check raises AfterCheck, which, depending on the mode
 * chosen in cmbSelType, adds or removes entries through FillControl. FillControl keeps the htSel
 * hashtable and listBox1 in step. Confirm joins htSel into the comma-separated strings read
 * through selectCode and selectName.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Callemex.Interface;

namespace Callemex.Asm.WinForm
{
    public  class asm_assetCategory_select : Form
    {
        private IContainer components = null;
        private Label label1;
        private ComboBox cmbSelType;
        private Label label2;
        private TextBox txtCategoryName;
        private Button btnQuery;
        private Button btnConfirm;
        private Button btnCancle;
        private TreeView treeView1;
        private ListBox listBox1;
        private Label label3;
        private Label label4;
        /// <summary>
        /// Maps each selected category id (a node's Tag) to its display name; btnConfirm_Click
        /// builds the returned strings from this table alone.
        /// </summary>
        Hashtable htSel = new Hashtable();
        string _strSelIds = string.Empty;
        string _strSelNames = string.Empty;
        string strSelType=string.Empty;
       
        /// <summary>
        /// Last node checked in the 102003 mode, so the next check there can uncheck it and leave
        /// only one pick.
        /// </summary>
        TreeNode preNode = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(asm_assetCategory_select));
            this.label1 = new Label();
            this.cmbSelType = new ComboBox();
            this.label2 = new Label();
            this.txtCategoryName = new TextBox();
            this.btnQuery = new Button();
            this.btnConfirm = new Button();
            this.btnCancle = new Button();
            this.treeView1 = new TreeView();
            this.listBox1 = new ListBox();
            this.label3 = new Label();
            this.label4 = new Label();
            base.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new Point(20, 18);
            this.label1.Name = "label1";
            this.label1.Size = new Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "选择方式：";
            this.cmbSelType.FormattingEnabled = true;
            this.cmbSelType.Location = new Point(89, 15);
            this.cmbSelType.Name = "cmbSelType";
            this.cmbSelType.Size = new Size(121, 20);
            this.cmbSelType.TabIndex = 1;
            this.cmbSelType.SelectedIndexChanged += new EventHandler(this.cmbSelType_SelectedIndexChanged);
            this.label2.AutoSize = true;
            this.label2.Location = new Point(239, 18);
            this.label2.Name = "label2";
            this.label2.Size = new Size(65, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "分类名称：";
            this.txtCategoryName.Location = new Point(310, 15);
            this.txtCategoryName.Name = "txtCategoryName";
            this.txtCategoryName.Size = new Size(100, 21);
            this.txtCategoryName.TabIndex = 3;
            this.btnQuery.Image = (Image)resources.GetObject("btnQuery.Image");
            this.btnQuery.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnQuery.Location = new Point(440, 12);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new Size(61, 23);
            this.btnQuery.TabIndex = 4;
            this.btnQuery.Text = "查 询";
            this.btnQuery.TextAlign = ContentAlignment.MiddleRight;
            this.btnQuery.UseVisualStyleBackColor = true;
            this.btnQuery.Click += new EventHandler(this.btnQuery_Click);
            this.btnConfirm.Image = (Image)resources.GetObject("btnConfirm.Image");
            this.btnConfirm.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnConfirm.Location = new Point(530, 12);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new Size(61, 23);
            this.btnConfirm.TabIndex = 5;
            this.btnConfirm.Text = "确 定";
            this.btnConfirm.TextAlign = ContentAlignment.MiddleRight;
            this.btnConfirm.UseVisualStyleBackColor = true;
            this.btnConfirm.Click += new EventHandler(this.btnConfirm_Click);
            this.btnCancle.Image = (Image)resources.GetObject("btnCancle.Image");
            this.btnCancle.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnCancle.Location = new Point(616, 12);
            this.btnCancle.Name = "btnCancle";
            this.btnCancle.Size = new Size(61, 23);
            this.btnCancle.TabIndex = 6;
            this.btnCancle.Text = "取 消";
            this.btnCancle.TextAlign = ContentAlignment.MiddleRight;
            this.btnCancle.UseVisualStyleBackColor = true;
            this.btnCancle.Click += new EventHandler(this.btnCancle_Click);
            this.treeView1.CheckBoxes = true;
            this.treeView1.Location = new Point(22, 76);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new Size(282, 422);
            this.treeView1.TabIndex = 7;
            this.treeView1.AfterCheck += new TreeViewEventHandler(this.treeView1_AfterCheck);
            this.listBox1.FormattingEnabled = true;
            this.listBox1.ItemHeight = 12;
            this.listBox1.Location = new Point(371, 76);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new Size(330, 412);
            this.listBox1.TabIndex = 8;
            this.label3.AutoSize = true;
            this.label3.Font = new Font("宋体", 9f, FontStyle.Bold, GraphicsUnit.Point, (byte)134);
            this.label3.Location = new Point(142, 60);
            this.label3.Name = "label3";
            this.label3.Size = new Size(57, 12);
            this.label3.TabIndex = 9;
            this.label3.Text = "可选分类";
            this.label4.AutoSize = true;
            this.label4.Font = new Font("宋体", 9f, FontStyle.Bold, GraphicsUnit.Point, (byte)134);
            this.label4.Location = new Point(520, 61);
            this.label4.Name = "label4";
            this.label4.Size = new Size(57, 12);
            this.label4.TabIndex = 10;
            this.label4.Text = "已选分类";
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(720, 497);
            base.Controls.Add(this.label4);
            base.Controls.Add(this.label3);
            base.Controls.Add(this.listBox1);
            base.Controls.Add(this.treeView1);
            base.Controls.Add(this.btnCancle);
            base.Controls.Add(this.btnConfirm);
            base.Controls.Add(this.btnQuery);
            base.Controls.Add(this.txtCategoryName);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.cmbSelType);
            base.Controls.Add(this.label1);
            base.Name = "asm_assetType_select";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "资产分类选择";
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        public asm_assetCategory_select()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// 返回选中资产类别代码
        /// </summary>
        public string selectCode
        {
            get
            {
                return _strSelIds;
            }
            set
            {
                _strSelIds = value;
            }
        }
        /// <summary>
        /// 返回选中资产分类名称
        /// </summary>
        public string selectName
        {
            get
            {
                return _strSelNames;
            }
            set
            {
                _strSelNames = value;
            }
        }
        public asm_assetCategory_select(string selIds, string selNames,string selType)
        {
            this.InitializeComponent();
            // A passed value equal to "label1" is treated as no prior selection.
            _strSelIds = selIds.Equals("label1") ? "" : selIds;
            _strSelNames = selNames.Equals("label1") ? "" : selNames;
            strSelType = selType;
            InitTreeView();
            // Setting SelectedValue inside InitPage can raise SelectedIndexChanged, which calls
            // InitTreeView again and rebuilds the tree.
            InitPage();
        }

        /// <summary>
        /// treeview 初始化显示
        /// </summary>
        private void InitTreeView()
        {
            try
            {
                AstTypeBLL assetTypeBLL = new AstTypeBLL();
                //模糊查询 数据列表
                DataTable dt = assetTypeBLL.GetCategoryTable(txtCategoryName.Text.Trim().Replace("'", "''")).Tables[0];
                // When the query returns no rows, the tree is not cleared and its earlier nodes
                // stay shown.
                if (dt != null && dt.Rows.Count > 0)
                {
                    treeView1.Nodes.Clear();
                    string strLen = "4";
                    // Roots are rows whose DIC_A4_20 code is exactly four characters, ordered by
                    // DIC_A4_60; DIC_A4_40 becomes the node text and DIC_A4_10 the id kept in Tag.
                    DataRow[] rowsRoot = dt.Select(" LEN(DIC_A4_20)=" + strLen, "DIC_A4_60");
                    TreeNode pNode = null;
                    foreach (DataRow row in rowsRoot)
                    {
                        pNode = new TreeNode();
                        pNode.Text = row["DIC_A4_40"].ToString();
                        pNode.Tag = row["DIC_A4_10"].ToString();
                        treeView1.Nodes.Add(pNode);
                        AddChildTree(dt, row["DIC_A4_20"].ToString(), pNode);
                    }
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 递归添加子节点
        /// </summary>
        /// <param name="dtAll">所有节点</param>
        /// <param name="parentCode">父节点code</param>
        /// <param name="pNode">父节点</param>
        public void AddChildTree(DataTable dtAll, string parentCode, TreeNode pNode)
        {
            int nLen = parentCode.Length + 4;
            // Children are codes that start with the parent code and are exactly four characters
            // longer. For parent "0101", nLen is 8, so "01010003" matches but "010100030001" does
            // not. Recursion stops when no row matches.
            DataRow[] rows = dtAll.Select("DIC_A4_20 LIKE '" + parentCode + "%' AND LEN(DIC_A4_20)=" + nLen, "DIC_A4_60");
            TreeNode childNode = null;
            foreach (DataRow row in rows)
            {
                childNode = new TreeNode();
                childNode.Text = row["DIC_A4_40"].ToString();
                childNode.Tag = row["DIC_A4_10"].ToString();
                pNode.Nodes.Add(childNode);
                //如有子节点则递归
                AddChildTree(dtAll, row["DIC_A4_20"].ToString(), childNode);
            }
        }

        /// <summary>
        /// 初始化页面
        /// </summary>
        private void InitPage()
        {

            DictionaryInterface dictinter = new DictionaryInterface();
            // Binds the modes from dictionary "102". Caller type "2" selects 102001 (compound),
            // "1" selects 102002 (single), and any other non-empty type selects 102003 with the
            // combo locked.
            dictinter.BindComboBox(ref this.cmbSelType, "102", false, "");//设置选择类型
            if (!string.IsNullOrEmpty(strSelType))
            {
                if (strSelType == "2")
                {
                    cmbSelType.SelectedValue = "102001";
                }
                else if (strSelType == "1")
                {
                    cmbSelType.SelectedValue = "102002";
                }
                else
                {
                    cmbSelType.SelectedValue = "102003";
                    cmbSelType.Enabled = false;
                }
            }
            //初始化已选的资产类别
            if (!(string.IsNullOrEmpty(_strSelIds) || string.IsNullOrEmpty(_strSelNames)))
            {
                htSel.Clear();
                listBox1.Items.Clear();
                string[] arrIds = _strSelIds.Split(',');
                string[] arrNames = _strSelNames.Split(',');
                for (int i = 0; i < arrIds.Length; i++)
                {
                    htSel.Add(arrIds[i].ToString(), arrNames[i].ToString());
                    listBox1.Items.Add(arrNames[i]);
                    listBox1.ValueMember = arrIds[i];
                }
            }
        }
        /// <summary>
        /// 向资产类别选择框填值
        /// </summary>
        /// <param name="tnode">资产类别节点</param>
        /// <param name="htS">已选资产类别Hashtable</param>
        /// <param name="lstbox">ListBox</param>
        private void FillControl(TreeNode tnode, ref Hashtable htS, ref ListBox lstbox)
        {
            // In 102003 mode the list and table are emptied first, so at most one entry survives
            // each call.
            if (cmbSelType.SelectedValue.ToString() == "102003")//其它
            {
                lstbox.Items.Clear();
                htS.Clear();
            }
            string strSelId = string.Empty;
            string strSelName = string.Empty;
            strSelId = tnode.Tag.ToString();
            strSelName = tnode.Text.ToString();
            // Only a real change is applied: a checked node absent from htSel is added, and an
            // unchecked node present in it is removed. Repeated calls for the same node therefore
            // add nothing twice.
            if (tnode.Checked && !htS.Contains(strSelId))
            {
                lstbox.Items.Add(strSelName);
                lstbox.ValueMember = strSelId;
                htS.Add(strSelId, strSelName);
            }
            else if (!tnode.Checked && htS.Contains(strSelId))
            {
                lstbox.Items.Remove(strSelName);
                htS.Remove(strSelId);
            }
        }

        /// <summary>
        /// 取消按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancle_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 确定按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            _strSelIds = string.Empty;
            _strSelNames = string.Empty;
            // Example: htSel {"A1":"Car","B2":"Desk"} yields "A1,B2" and "Car,Desk" after the
            // trailing comma is trimmed. Hashtable enumeration order is not fixed, so the order
            // may differ from the list box. An empty table yields two empty strings.
            foreach (DictionaryEntry de in htSel)
            {
                _strSelIds = _strSelIds + de.Key.ToString() + ",";
                _strSelNames = _strSelNames + de.Value.ToString() + ",";
            }
            _strSelIds = _strSelIds.TrimEnd(new char[] { ',' });
            _strSelNames = _strSelNames.TrimEnd(new char[] { ',' });
            DialogResult = DialogResult.OK;
            // Setting DialogResult ends a ShowDialog call, and the caller then reads the result
            // through selectCode and selectName.
            this.Hide();
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            InitTreeView();
        }

        private void treeView1_AfterCheck(object sender, TreeViewEventArgs e)
        {
            TreeNode tn = e.Node;
            if (cmbSelType.SelectedValue.ToString() == "102001")//复合
            {
                FillControl(tn, ref htSel, ref listBox1);
                // Checking a node checks or unchecks its whole subtree. Each child's Checked
                // change raises AfterCheck again, so nodes are visited more than once, and
                // FillControl's Contains tests keep the result unchanged.
                SelectedSubNode(tn.Nodes, tn.Checked);
            }
            else if (cmbSelType.SelectedValue.ToString() == "102002")//单一
            {
                FillControl(tn, ref htSel, ref listBox1);
            }
            else//其它
            {
                if (e.Node.Checked)
                {
                    // Unchecking the previous node raises a nested AfterCheck. That call finds the
                    // old node unchecked and not in the cleared table, so it changes nothing
                    // before preNode moves to the new node.
                    if (preNode != null && preNode != e.Node)
                    {
                        preNode.Checked = false;
                    }
                    preNode = e.Node;
                }
                // When the user unchecks the current node, preNode still points to it, so
                // FillControl clears the list and leaves it empty.
                FillControl(preNode, ref htSel, ref listBox1);
            }
        }

        /// <summary>
        /// 子节点递归函数
        /// </summary>
        /// <param name="nodes">所有子节点</param>
        private void SelectedSubNode(TreeNodeCollection nodes, bool isChecked)
        {
            if (null == nodes)
            {
                return;
            }
            for (int i = 0; i < nodes.Count; i++)
            {
                nodes[i].Checked = isChecked;
                // Each descendant passes through FillControl right after its Checked value is set,
                // so its add or remove follows the new state.
                FillControl(nodes[i], ref htSel, ref listBox1);
                SelectedSubNode(nodes[i].Nodes, isChecked);
            }
        }
        /// <summary>
        /// 选择方式改变时重新加载资产类别树
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbSelType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A rebuilt tree starts with every box unchecked, while htSel and the list box keep
            // the earlier picks.
            InitTreeView();
        }
    }
}
