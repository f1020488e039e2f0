/*
 * Shows the field-dictionary rows of table ASM_A1 whose DIC_B1_60 is one of str10 to str19, and
 * opens an edit dialog for a chosen row. The constructor builds the designer controls, binds the
 * grid through BindGridView, then applies shared grid styling. A click on a row's link cell passes
 * that row's hidden DIC_B1_10 value to asm_backup_edit and rebinds the grid after OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Callemex.Message;

namespace Callemex.Asm.WinForm
{
    /// <summary>
    /// Lists the importable fields of table ASM_A1 and opens the editor for a row through its link
    /// column.
    /// </summary>
    public class asm_backup_list : Form
    {
        /// <summary>
        /// Never assigned in this class, so Dispose skips it while it stays null.
        /// </summary>
        private IContainer components = null;
        private DataGridView dataGridView1;
        private DataGridViewTextBoxColumn DIC_B1_30;
        private DataGridViewTextBoxColumn DIC_B1_40;
        private DataGridViewTextBoxColumn DIC_B1_140;
        private DataGridViewLinkColumn udp;
        private DataGridViewTextBoxColumn DIC_B1_10;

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
            this.dataGridView1 = new DataGridView();
            this.DIC_B1_30 = new DataGridViewTextBoxColumn();
            this.DIC_B1_40 = new DataGridViewTextBoxColumn();
            this.DIC_B1_140 = new DataGridViewTextBoxColumn();
            this.udp = new DataGridViewLinkColumn();
            this.DIC_B1_10 = new DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            base.SuspendLayout();
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.Anchor = (((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right);
            this.dataGridView1.BackgroundColor = Color.White;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] { this.DIC_B1_30, this.DIC_B1_40, this.DIC_B1_140, this.udp, this.DIC_B1_10 });
            this.dataGridView1.GridColor = SystemColors.GradientActiveCaption;
            this.dataGridView1.Location = new Point(1, 1);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowTemplate.Height = 0x17;
            this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new Size(0x2e0, 370);
            this.dataGridView1.TabIndex = 30;
            this.dataGridView1.CellContentClick += new DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            this.DIC_B1_30.DataPropertyName = "DIC_B1_30";
            this.DIC_B1_30.HeaderText = "字段名称";
            this.DIC_B1_30.Name = "DIC_B1_30";
            this.DIC_B1_40.DataPropertyName = "DIC_B1_40";
            this.DIC_B1_40.HeaderText = "字段中文名";
            this.DIC_B1_40.Name = "DIC_B1_40";
            this.DIC_B1_40.Width = 120;
            this.DIC_B1_140.DataPropertyName = "DIC_B1_140";
            this.DIC_B1_140.HeaderText = "导入字段中文名称";
            this.DIC_B1_140.Name = "DIC_B1_140";
            this.DIC_B1_140.Width = 150;
            this.udp.HeaderText = " ";
            this.udp.Name = "udp";
            this.udp.Text = "修改";
            this.udp.UseColumnTextForLinkValue = true;
            this.udp.Width = 50;
            this.DIC_B1_10.DataPropertyName = "DIC_B1_10";
            this.DIC_B1_10.HeaderText = "DIC_B1_10";
            this.DIC_B1_10.Name = "DIC_B1_10";
            this.DIC_B1_10.Visible = false;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x2e5, 0x175);
            base.Controls.Add(this.dataGridView1);
            base.Name = "asm_backup_list";
            this.Text = "备用字段管理"; // its own title: the main window keys its tabs by title, and the field list (asm_assetFiled_list) is 元数据管理
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            base.ResumeLayout(false);
        }

        public asm_backup_list()
        {
            this.InitializeComponent();
            // Only the five designer columns are shown; each binds to the data by its
            // DataPropertyName.
            this.dataGridView1.AutoGenerateColumns = false;
            this.BindGridView();
            // Styling runs after the first binding, so it applies to a grid that already has its
            // columns and rows.
            new SetControlStyle().SetGridViewStyle(ref this.dataGridView1);
        }
        private void BindGridView()
        {
            AstTypeBLL bLL = new AstTypeBLL();

            MsQuery query = new MsQuery();
            // Rows with any other DIC_B1_60 code or table name are left out.
            query.queryText = " AND DIC_B1_60 IN ('str10','str11','str12','str13','str14','str15','str16','str17','str18','str19') and DIC_B1_20='ASM_A1'";
            DataTable info = bLL.GetAllTableInfo(query);
            // Assigning a new view replaces the old rows, so calling this again after an edit
            // refreshes the grid.
            this.dataGridView1.DataSource = info.DefaultView;
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Column 3 is the "udp" link column. Header clicks arrive with RowIndex -1 and are
            // ignored.
            if ((e.RowIndex > -1) && (e.ColumnIndex == 3))
            {
                // The key comes from the hidden DIC_B1_10 column.
                string strDic_b1_10 = Convert.ToString(this.dataGridView1.Rows[e.RowIndex].Cells["DIC_B1_10"].Value).Trim();
                asm_backup_edit asm_backup_edit = new asm_backup_edit(strDic_b1_10);
                if (asm_backup_edit.ShowDialog() == DialogResult.OK)
                {
                    // The grid reloads only when the editor returns OK.
                    BindGridView();
                }
                // A form shown with ShowDialog is not disposed when it closes, so it is disposed
                // here on both OK and cancel.
                asm_backup_edit.Dispose();
            }
        }
    }
}
