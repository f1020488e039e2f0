/*
 * Modal supplier picker. On Load it fills a read-only, single-row grid from the SQL that
 * GetAllGYSInfoSQL builds with an empty query, sorted by name. Confirm copies the current row's
 * LVC_A2_10 and LVC_A2_20 into the public fields and closes with OK. Cancel closes with
 * DialogResult.Cancel and leaves both fields empty.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Callemex.Message;
using Callemex.Utils;

namespace Callemex.Lvc.WinForm
{
    /// <summary>
    /// 供应商选择（LVC_A2）。确定后 selId 为 LVC_A2_10，selName 为 LVC_A2_20。
    /// </summary>
    public class base_lvcprovider_select : Form
    {
        /// <summary>
        /// Read by the caller after ShowDialog returns OK; both stay empty on cancel.
        /// </summary>
        public string selId = string.Empty;
        public string selName = string.Empty;
        private DataGridView dataGridView1 = new DataGridView();

        public base_lvcprovider_select()
        {
            this.Text = "选择供应商";
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new System.Drawing.Size(480, 400);
            Button btnConfirm = new Button { Text = "确 定", Left = 150, Top = 365, Width = 70 };
            Button btnCancel = new Button { Text = "取 消", Left = 250, Top = 365, Width = 70, DialogResult = DialogResult.Cancel };
            dataGridView1.SetBounds(10, 10, 460, 345);
            dataGridView1.ReadOnly = true;
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridView1.MultiSelect = false;
            // Columns are declared by hand so only name and category show, while LVC_A2_10 stays
            // reachable through the bound row.
            dataGridView1.AutoGenerateColumns = false;
            dataGridView1.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "LVC_A2_20", HeaderText = "供应商名称", Width = 240 });
            dataGridView1.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "LVC_A2_30Name", HeaderText = "类别", Width = 160 });
            btnConfirm.Click += delegate { Confirm(); };
            // Double-clicking a cell confirms the same way as the button.
            dataGridView1.CellDoubleClick += delegate { Confirm(); };
            this.Controls.AddRange(new Control[] { dataGridView1, btnConfirm, btnCancel });
            this.CancelButton = btnCancel;
            this.Load += delegate
            {
                MsQuery query = new MsQuery();
                query.queryText = string.Empty;
                string sql = new BaseLvcBLL().GetAllGYSInfoSQL(query);
                // The builder's SQL is wrapped as a derived table aliased T so the outer query can
                // sort it.
                dataGridView1.DataSource = DataAccessor.ExecuteDataSet("select * from " + sql + " T order by LVC_A2_20").Tables[0];
            };
        }

        private void Confirm()
        {
            // With no current row, for example an empty grid, nothing is chosen and the dialog
            // stays open.
            if (dataGridView1.CurrentRow == null) return;
            // DataBoundItem is a DataRowView because the grid is bound to a DataTable.
            DataRowView row = (DataRowView)dataGridView1.CurrentRow.DataBoundItem;
            selId = row["LVC_A2_10"].ToString();
            selName = row["LVC_A2_20"].ToString();
            this.DialogResult = DialogResult.OK;
        }
    }
}
