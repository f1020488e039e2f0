using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Callemex.Message;

namespace Callemex.Asm.WinForm
{
    /// <summary>
    /// 资产高级查询: conditions on the asset fields that DIC_B1 names, one a row (field, operator, value). OK returns
    /// them in strClause as "$$name$$" terms, which the asset queries replace by the columns.
    /// </summary>
    public class eam_mgtquery_search : Form
    {
        public string strClause = string.Empty;
        private DataGridView dataGridView1 = new DataGridView();
        private DataGridViewComboBoxColumn field = new DataGridViewComboBoxColumn();
        private DataGridViewComboBoxColumn oper = new DataGridViewComboBoxColumn();
        private DataGridViewTextBoxColumn value = new DataGridViewTextBoxColumn();

        public eam_mgtquery_search(string queryType, string operType, string isScrap)
        {
            this.Text = "资产高级查询";
            this.ClientSize = new Size(560, 360);
            this.StartPosition = FormStartPosition.CenterParent;
            List<DictLib> fields = new List<DictLib>();
            MsQuery query = new MsQuery();
            query.queryText = " AND DIC_B1_20='ASM_A1'";
            foreach (DataRow row in new AstTypeBLL().GetAllTableInfo(query).Rows)
            {
                if (!string.IsNullOrEmpty(row["DIC_B1_60"].ToString()))
                {
                    fields.Add(new DictLib(row["DIC_B1_50"].ToString(), row["DIC_B1_60"].ToString()));
                }
            }
            field.Name = "field";
            field.HeaderText = "字段";
            field.Width = 180;
            field.DataSource = fields;
            field.DisplayMember = "dictText";
            field.ValueMember = "dictValue";
            oper.Name = "oper";
            oper.HeaderText = "条件";
            oper.Items.AddRange("=", "<>", ">", ">=", "<", "<=", "包含");
            value.Name = "value";
            value.HeaderText = "值";
            value.Width = 200;
            dataGridView1.Name = "dataGridView1";
            dataGridView1.SetBounds(12, 12, 536, 300);
            dataGridView1.Columns.AddRange(new DataGridViewColumn[] { field, oper, value });
            // Under Mono the grid's first edit would make the form's binding context, which rebinds the grid and ends that
            // edit with the field item's type name ("Callemex.Message.DictLib"): the form has its context from the start.
            this.BindingContext = new BindingContext();
            dataGridView1.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(dataGridView1_EditingControlShowing);
            Button btnOk = new Button { Text = "查 询", Name = "btnOk" };
            btnOk.SetBounds(380, 325, 75, 23);
            btnOk.Click += new EventHandler(btnOk_Click);
            Button btnCancel = new Button { Text = "取 消", DialogResult = DialogResult.Cancel };
            btnCancel.SetBounds(473, 325, 75, 23);
            this.Controls.AddRange(new Control[] { dataGridView1, btnOk, btnCancel });
        }

        /// <summary>Mono opens a combo cell's list on its first item, which leaving the cell then stores; .NET opens the cell's own item.</summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            ComboBox box = e.Control as ComboBox;
            if (box != null)
            {
                box.SelectedIndex = box.FindStringExact(Convert.ToString(dataGridView1.CurrentCell.FormattedValue));
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            dataGridView1.EndEdit();
            string clause = " 1=1 ";
            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                string name = Convert.ToString(row.Cells["field"].Value);
                // Under Mono a cell the user picks holds its item's text, not the item's value.
                foreach (DictLib item in (List<DictLib>)field.DataSource)
                {
                    if (item.dictText == name)
                    {
                        name = item.dictValue;
                    }
                }
                string op = Convert.ToString(row.Cells["oper"].Value);
                if (row.IsNewRow || string.IsNullOrEmpty(name) || string.IsNullOrEmpty(op))
                {
                    continue;
                }
                string text = Convert.ToString(row.Cells["value"].Value).Replace("'", "''");
                clause += op == "包含"
                    ? " AND $$" + name + "$$ LIKE '%" + text + "%'"
                    : " AND $$" + name + "$$" + op + "'" + text + "'";
            }
            strClause = clause;
            this.DialogResult = DialogResult.OK;
        }
    }
}
