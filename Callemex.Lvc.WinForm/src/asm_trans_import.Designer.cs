using Callemex.Asm.WinForm;

namespace Callemex.Lvc.WinForm
{
    partial class asm_trans_import
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(asm_trans_import));
            this.label1 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.btnSaveTemplate = new System.Windows.Forms.Button();
            this.btnAddImport = new System.Windows.Forms.Button();
            this.btnNewImport = new System.Windows.Forms.Button();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.dataGridViewDisableCheckBoxColumn1 = new DataGridViewDisableCheckBoxColumn();
            this.id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.keyWord = new DataGridViewDisableCheckBoxColumn();
            this.assetOldFiledName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FiledType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.importDateFieldName = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.columnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tempColumnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "选择模板：";
            // 
            // comboBox1
            // 
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(91, 12);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(185, 20);
            this.comboBox1.TabIndex = 1;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // btnSaveTemplate
            // 
            this.btnSaveTemplate.Image = ((System.Drawing.Image)(resources.GetObject("btnSaveTemplate.Image")));
            this.btnSaveTemplate.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSaveTemplate.Location = new System.Drawing.Point(535, 12);
            this.btnSaveTemplate.Name = "btnSaveTemplate";
            this.btnSaveTemplate.Size = new System.Drawing.Size(79, 23);
            this.btnSaveTemplate.TabIndex = 4;
            this.btnSaveTemplate.Text = "保存模板";
            this.btnSaveTemplate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSaveTemplate.UseVisualStyleBackColor = true;
            this.btnSaveTemplate.Click += new System.EventHandler(this.btnSaveTemplate_Click);
            // 
            // btnAddImport
            // 
            this.btnAddImport.Image = ((System.Drawing.Image)(resources.GetObject("btnAddImport.Image")));
            this.btnAddImport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAddImport.Location = new System.Drawing.Point(604, 107);
            this.btnAddImport.Name = "btnAddImport";
            this.btnAddImport.Size = new System.Drawing.Size(79, 23);
            this.btnAddImport.TabIndex = 3;
            this.btnAddImport.Text = "增量导入";
            this.btnAddImport.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnAddImport.UseVisualStyleBackColor = true;
            this.btnAddImport.Visible = false;
            this.btnAddImport.Click += new System.EventHandler(this.btnAddImport_Click);
            // 
            // btnNewImport
            // 
            this.btnNewImport.Image = ((System.Drawing.Image)(resources.GetObject("btnNewImport.Image")));
            this.btnNewImport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnNewImport.Location = new System.Drawing.Point(406, 12);
            this.btnNewImport.Name = "btnNewImport";
            this.btnNewImport.Size = new System.Drawing.Size(79, 23);
            this.btnNewImport.TabIndex = 2;
            this.btnNewImport.Text = "全新导入";
            this.btnNewImport.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnNewImport.UseVisualStyleBackColor = true;
            this.btnNewImport.Click += new System.EventHandler(this.btnNewImport_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView1.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.id,
            this.keyWord,
            this.assetOldFiledName,
            this.FiledType,
            this.importDateFieldName,
            this.columnName,
            this.tempColumnName});
            this.dataGridView1.GridColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.dataGridView1.Location = new System.Drawing.Point(22, 54);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(662, 637);
            this.dataGridView1.TabIndex = 5;
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            this.dataGridView1.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridView1_CellFormatting);
            this.dataGridView1.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridView1_EditingControlShowing);
            // 
            // dataGridViewDisableCheckBoxColumn1
            // 
            this.dataGridViewDisableCheckBoxColumn1.FalseValue = SelectedStatus.NoSelected;
            this.dataGridViewDisableCheckBoxColumn1.FillWeight = 40.60914F;
            this.dataGridViewDisableCheckBoxColumn1.HeaderText = "关键字";
            this.dataGridViewDisableCheckBoxColumn1.IndeterminateValue = SelectedStatus.Indeterminate;
            this.dataGridViewDisableCheckBoxColumn1.Name = "dataGridViewDisableCheckBoxColumn1";
            this.dataGridViewDisableCheckBoxColumn1.TrueValue = SelectedStatus.Selected;
            this.dataGridViewDisableCheckBoxColumn1.Width = 63;
            // 
            // id
            // 
            this.id.DataPropertyName = "assetDictId";
            this.id.HeaderText = "id";
            this.id.Name = "id";
            this.id.Visible = false;
            // 
            // keyWord
            // 
            this.keyWord.FalseValue = SelectedStatus.NoSelected;
            this.keyWord.FillWeight = 40.60914F;
            this.keyWord.HeaderText = "关键字";
            this.keyWord.IndeterminateValue = SelectedStatus.Indeterminate;
            this.keyWord.Name = "keyWord";
            this.keyWord.TrueValue = SelectedStatus.Selected;
            this.keyWord.Visible = false;
            // 
            // assetOldFiledName
            // 
            this.assetOldFiledName.DataPropertyName = "importChineseName";
            this.assetOldFiledName.FillWeight = 119.797F;
            this.assetOldFiledName.HeaderText = "物品原始字段名";
            this.assetOldFiledName.Name = "assetOldFiledName";
            this.assetOldFiledName.ReadOnly = true;
            // 
            // FiledType
            // 
            this.FiledType.DataPropertyName = "columnType";
            this.FiledType.FillWeight = 119.797F;
            this.FiledType.HeaderText = "字段类型";
            this.FiledType.Name = "FiledType";
            this.FiledType.ReadOnly = true;
            // 
            // importDateFieldName
            // 
            this.importDateFieldName.FillWeight = 119.797F;
            this.importDateFieldName.HeaderText = "导入数据字段名称";
            this.importDateFieldName.Name = "importDateFieldName";
            // 
            // columnName
            // 
            this.columnName.DataPropertyName = "columnName";
            this.columnName.HeaderText = "columnName";
            this.columnName.Name = "columnName";
            this.columnName.Visible = false;
            // 
            // tempColumnName
            // 
            this.tempColumnName.DataPropertyName = "tempTableColumnName";
            this.tempColumnName.HeaderText = "tempColumnName";
            this.tempColumnName.Name = "tempColumnName";
            this.tempColumnName.Visible = false;
            // 
            // asm_trans_import
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(707, 703);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.btnSaveTemplate);
            this.Controls.Add(this.btnAddImport);
            this.Controls.Add(this.btnNewImport);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.label1);
            this.Name = "asm_trans_import";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "导入物品字段核对";
            this.Load += new System.EventHandler(this.asm_trans_import_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Button btnNewImport;
        private System.Windows.Forms.Button btnAddImport;
        private System.Windows.Forms.Button btnSaveTemplate;
        private System.Windows.Forms.DataGridView dataGridView1;
        private DataGridViewDisableCheckBoxColumn dataGridViewDisableCheckBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn id;
        private DataGridViewDisableCheckBoxColumn keyWord;
        private System.Windows.Forms.DataGridViewTextBoxColumn assetOldFiledName;
        private System.Windows.Forms.DataGridViewTextBoxColumn FiledType;
        private System.Windows.Forms.DataGridViewComboBoxColumn importDateFieldName;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnName;
        private System.Windows.Forms.DataGridViewTextBoxColumn tempColumnName;
    }
}
