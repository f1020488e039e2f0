/*
 * Lets the user choose which of the module table's dictionary-defined columns to export and where
 * to save the file, then writes the matching rows to Excel. The constructor resolves the table
 * from the module code and loads the exportable columns into _columns. It lists them, all ticked,
 * in chkFields at the same indexes. Both handlers and the export rely on that index alignment. A
 * template choice re-ticks the list, browsing fills txtPath, and exporting turns the ticked
 * indexes back into columns, queries with the stored where clause and hands the first result table
 * to NPOIHelper.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Callemex.Asm.Message;
using Callemex.Message;
using Callemex.Utils;

namespace Callemex.Asm.WinForm
{
    /// <summary>
    /// 导出Excel: exports the rows of the module's table (090001 assets, 090002 stock lines) that the where clause
    /// selects, with the ticked output fields (DIC_B1_110) as columns; a saved export template ticks its fields.
    /// </summary>
    public class excel_export_edit : Form
    {
        private string _whereClause;
        private string _tableName;
        /// <summary>
        /// _columns[i] is the column behind item i of chkFields, because items are added in list
        /// order and are never removed or reordered.
        /// </summary>
        private List<MsAssetDict> _columns;
        private ComboBox cmbTemplate = new ComboBox();
        private CheckedListBox chkFields = new CheckedListBox();
        private TextBox txtPath = new TextBox();

        public excel_export_edit(string moduleCode, string whereClause)
        {
            // An empty clause becomes 1=1 so the export query always has a predicate to filter on.
            _whereClause = string.IsNullOrEmpty(whereClause) ? "1=1" : whereClause;
            this.Text = "导出Excel";
            this.ClientSize = new Size(420, 420);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Controls.Add(new Label { Text = "导出模板", Location = new Point(12, 15), AutoSize = true });
            cmbTemplate.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbTemplate.SetBounds(80, 12, 328, 20);
            chkFields.Name = "chkFields";
            chkFields.CheckOnClick = true;
            chkFields.SetBounds(12, 42, 396, 300);
            txtPath.Name = "txtPath";
            txtPath.SetBounds(12, 352, 310, 21);
            Button btnBrowse = new Button { Text = "浏 览" };
            btnBrowse.SetBounds(333, 351, 75, 23);
            btnBrowse.Click += new EventHandler(btnBrowse_Click);
            Button btnExport = new Button { Text = "导 出", Name = "btnExport" };
            btnExport.SetBounds(240, 385, 75, 23);
            btnExport.Click += new EventHandler(btnExport_Click);
            Button btnCancel = new Button { Text = "关 闭", DialogResult = DialogResult.Cancel };
            btnCancel.SetBounds(333, 385, 75, 23);
            this.Controls.AddRange(new Control[] { cmbTemplate, chkFields, txtPath, btnBrowse, btnExport, btnCancel });

            ExportExcelBLL bll = new ExportExcelBLL();
            _tableName = bll.GetTableNameByCode(moduleCode);
            // Only columns registered for this table with DIC_B1_110 set to 1 are offered; the
            // table name's quotes are doubled because it is pasted into the filter text.
            _columns = bll.GetColumnsByWhereStr("DIC_B1_20='" + _tableName.Replace("'", "''") + "' AND DIC_B1_110='1'");
            foreach (MsAssetDict column in _columns)
            {
                // Every field starts ticked, which matches the 全部字段 entry that shows first in the
                // template list.
                chkFields.Items.Add(column.chineseName, true);
            }
            List<DictLib> templates = bll.GetTempNameByTypeCode(moduleCode);
            // The placeholder has an empty value, and the template handler treats an empty
            // selected value as tick everything.
            templates.Insert(0, new DictLib("全部字段", ""));
            cmbTemplate.DisplayMember = "dictText";
            cmbTemplate.ValueMember = "dictValue";
            cmbTemplate.DataSource = templates;
            // Subscribed after DataSource is set, so the selection change raised while binding
            // does not run the handler during construction; the fields are already all ticked
            // then.
            cmbTemplate.SelectedIndexChanged += new EventHandler(cmbTemplate_SelectedIndexChanged);
        }

        /// <summary>A template ticks the fields it holds; "全部字段" ticks them all.</summary>
        private void cmbTemplate_SelectedIndexChanged(object sender, EventArgs e)
        {
            string tempId = Convert.ToString(cmbTemplate.SelectedValue);
            // Wrapping the list in commas makes the match whole-id only: if the template returns
            // 3,12, ids is ,3,12, and column 12 matches ,12, while column 1 does not, although 1
            // occurs in 12. The returned list must be plain comma-separated ids for this to hold.
            string ids = "," + (string.IsNullOrEmpty(tempId) ? "" : new ExportExcelBLL().GetDicIDByTempID(tempId)) + ",";
            for (int i = 0; i < _columns.Count; i++)
            {
                chkFields.SetItemChecked(i, string.IsNullOrEmpty(tempId) || ids.Contains("," + _columns[i].assetDictId + ","));
            }
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.Filter = "Excel文件|*.xls";
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    txtPath.Text = dlg.FileName;
                }
            }
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            List<MsAssetDict> selected = new List<MsAssetDict>();
            // CheckedIndices come in ascending index order, so exported columns keep the
            // dictionary order, not the order they were ticked.
            foreach (int i in chkFields.CheckedIndices)
            {
                selected.Add(_columns[i]);
            }
            if (selected.Count == 0)
            {
                MessageBox.Show("请选择要导出的字段！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (string.IsNullOrEmpty(txtPath.Text.Trim()))
            {
                MessageBox.Show("请选择导出文件！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            ExportExcelBLL bll = new ExportExcelBLL();
            // The select list is built from the ticked columns and the table name, then run with
            // the constructor's where clause; only the first table of the result is written.
            DataSet ds = bll.GetExcelInfo(bll.BuilderSqlStringAllChinese(selected, _tableName), _whereClause);
            NPOIHelper.ExportDataTableToExcel(ds.Tables[0], txtPath.Text.Trim(), txtPath.Text.Trim(), "Sheet1", "1");
            MessageBox.Show("导出成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            // Setting DialogResult closes the form when it is shown modally and reports OK to the
            // caller.
            this.DialogResult = DialogResult.OK;
        }
    }
}
