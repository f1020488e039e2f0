/*
 * Multi-select item picker. On Load it fills a grid from the SQL that GetLvcAstListSQL builds with
 * the caller's extra where text, wrapped as derived table T. Only the checkbox column is editable.
 * On confirm, the ticked rows' LVC_A1_10 ids are collected into htIds and the form closes with OK;
 * if nothing is ticked, a warning keeps it open.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using Callemex.Message;
using Callemex.Utils;

namespace Callemex.Lvc.WinForm
{
    /// <summary>
    /// 物品选择列表（LVC_A1 台账）。确定后 htIds 的键为勾选物品的 LVC_A1_10。
    /// </summary>
    public class lvc_mgt_list : Form
    {
        /// <summary>
        /// Each key and value is the same LVC_A1_10 id, so a repeated id is stored once; the caller
        /// reads the keys after OK.
        /// </summary>
        public Hashtable htIds = new Hashtable();
        private string strWhere = string.Empty;
        private DataGridView dataGridView1 = new DataGridView();

        /// <summary>
        /// where: 附加到台账查询的条件（以 " and " 开头），可为空
        /// </summary>
        public lvc_mgt_list(string where)
        {
            // Kept for the Load handler, where it becomes the query text.
            strWhere = where;
            this.Text = "选择物品";
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new System.Drawing.Size(640, 440);
            Button btnConfirm = new Button { Text = "确 定", Left = 230, Top = 405, Width = 70 };
            Button btnCancel = new Button { Text = "取 消", Left = 330, Top = 405, Width = 70, DialogResult = DialogResult.Cancel };
            dataGridView1.SetBounds(10, 10, 620, 385);
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.AutoGenerateColumns = false;
            // Unbound column: its ticks live only in the grid and are lost whenever the data
            // source is reset.
            dataGridView1.Columns.Add(new DataGridViewCheckBoxColumn { Name = "isSelected", HeaderText = "选择", Width = 40 });
            dataGridView1.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "LVC_A1_20", HeaderText = "物品编号", ReadOnly = true });
            dataGridView1.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "LVC_A1_30", HeaderText = "物品名称", ReadOnly = true, Width = 140 });
            dataGridView1.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "LVC_A1_70Name", HeaderText = "物品分类", ReadOnly = true });
            dataGridView1.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "LVC_A1_60", HeaderText = "规格型号", ReadOnly = true });
            dataGridView1.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "LVC_A1_300Name", HeaderText = "单位", ReadOnly = true, Width = 60 });
            btnConfirm.Click += new EventHandler(btnConfirm_Click);
            this.Controls.AddRange(new Control[] { dataGridView1, btnConfirm, btnCancel });
            this.CancelButton = btnCancel;
            this.Load += delegate
            {
                MsQuery query = new MsQuery();
                query.queryText = strWhere;
                dataGridView1.DataSource = DataAccessor.ExecuteDataSet("select * from " + new LvcAstBLL().GetLvcAstListSQL(query) + " T").Tables[0];
            };
        }

        /// <summary>
        /// 选择物品后确定
        /// </summary>
        public void btnConfirm_Click(object sender, EventArgs e)
        {
            // Commits a checkbox edit still in progress; without it the box clicked last may still
            // read its old value.
            dataGridView1.EndEdit();
            // Cleared first so a repeated confirm does not keep ids from an earlier attempt.
            htIds.Clear();
            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                // An untouched cell holds null, which Convert.ToBoolean turns into false.
                if (Convert.ToBoolean(row.Cells["isSelected"].Value))
                {
                    string id = ((DataRowView)row.DataBoundItem)["LVC_A1_10"].ToString();
                    htIds[id] = id;
                }
            }
            // With no ticks the warning shows and the dialog stays open with htIds empty.
            if (htIds.Count == 0)
            {
                MessageBox.Show("请选择物品！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            this.DialogResult = DialogResult.OK;
        }
    }
}
