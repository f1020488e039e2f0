/*
 * Hosts a list box with confirm and cancel buttons. Subclasses call the protected constructor and
 * then FillItems, which adds DictLib entries and preselects those whose dictValue appears in the
 * comma-separated starting code. Confirming writes the chosen values and trimmed texts into
 * selectCode and selectName in matching order and closes with OK. Cancel closes and leaves the
 * starting values in place.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Callemex.Message;

namespace Callemex.SysDictionary.WinForm
{
    /// <summary>
    /// 字典选择窗体：列表中选一项（单选）或多项，确定后 selectCode/selectName 为逗号分隔的编码与名称（按位置对应）。
    /// </summary>
    public class dic_select_form : Form
    {
        private ListBox lstItems = new ListBox();
        private Button btnConfirm = new Button();
        private Button btnCancel = new Button();
        private List<DictLib> items = new List<DictLib>();

        /// <summary>返回选中编码</summary>
        public string selectCode { get; set; }

        /// <summary>返回选中名称</summary>
        public string selectName { get; set; }

        protected dic_select_form(string title, string selCode, string selName, bool singleSelect)
        {
            selectCode = selCode;
            selectName = selName;
            Text = title;
            ClientSize = new Size(320, 420);
            StartPosition = FormStartPosition.CenterScreen;
            lstItems.SetBounds(10, 10, 300, 360);
            // In single mode only one item can be chosen; otherwise Ctrl and Shift extend the
            // selection.
            lstItems.SelectionMode = singleSelect ? SelectionMode.One : SelectionMode.MultiExtended;
            lstItems.DisplayMember = "dictText";
            // Double-click confirms exactly like the button, taking whatever is selected at that
            // moment.
            lstItems.DoubleClick += btnConfirm_Click;
            btnConfirm.SetBounds(150, 382, 75, 25);
            btnConfirm.Text = "确 定";
            btnConfirm.Click += btnConfirm_Click;
            btnCancel.SetBounds(235, 382, 75, 25);
            btnCancel.Text = "取 消";
            btnCancel.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { lstItems, btnConfirm, btnCancel });
            AcceptButton = btnConfirm;
            CancelButton = btnCancel;
        }

        /// <summary>
        /// 填充可选项，并选中构造时传入的编码
        /// </summary>
        protected void FillItems(List<DictLib> list)
        {
            items = list;
            // A null starting code becomes a single empty string, which matches no item. Values
            // are compared exactly, so quoted codes need quoted starting values.
            List<string> selected = new List<string>((selectCode ?? "").Split(','));
            foreach (DictLib item in items)
            {
                int i = lstItems.Items.Add(item);
                if (selected.Contains(item.dictValue)) lstItems.SetSelected(i, true);
            }
        }

        private void btnConfirm_Click(object sender, EventArgs e)
        {
            List<string> codes = new List<string>();
            List<string> names = new List<string>();
            foreach (DictLib item in lstItems.SelectedItems)
            {
                codes.Add(item.dictValue);
                // Leading and trailing U+3000 ideographic spaces are removed from names only;
                // codes are kept as stored.
                names.Add(item.dictText.Trim('\u3000'));
            }
            selectCode = string.Join(",", codes.ToArray());
            selectName = string.Join(",", names.ToArray());
            // Setting DialogResult closes a form shown with ShowDialog.
            DialogResult = DialogResult.OK;
        }
    }
}
