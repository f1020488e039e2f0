namespace Callemex.Asm.WinForm
{
    partial class eam_history_brower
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.assetId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.assetCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.assetName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.operateType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.assetType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.operateDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.beforDept = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.beforUser = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.afterDept = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.afterUser = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.assetId,
            this.assetCode,
            this.assetName,
            this.operateType,
            this.assetType,
            this.operateDate,
            this.beforDept,
            this.beforUser,
            this.afterDept,
            this.afterUser});
            this.dataGridView1.GridColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.dataGridView1.Location = new System.Drawing.Point(3, 0);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataGridView1.Size = new System.Drawing.Size(759, 608);
            this.dataGridView1.TabIndex = 8;
            // 
            // assetId
            // 
            this.assetId.DataPropertyName = "assetId";
            this.assetId.HeaderText = "id";
            this.assetId.Name = "assetId";
            this.assetId.Visible = false;
            // 
            // assetCode
            // 
            this.assetCode.DataPropertyName = "assetCode";
            this.assetCode.HeaderText = "资产编号";
            this.assetCode.Name = "assetCode";
            this.assetCode.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.assetCode.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.assetCode.Width = 120;
            // 
            // assetName
            // 
            this.assetName.DataPropertyName = "assetName";
            this.assetName.HeaderText = "资产名称";
            this.assetName.Name = "assetName";
            this.assetName.Width = 150;
            // 
            // operateType
            // 
            this.operateType.DataPropertyName = "operateType";
            this.operateType.HeaderText = "操用类型";
            this.operateType.Name = "operateType";
            this.operateType.Width = 80;
            // 
            // assetType
            // 
            this.assetType.DataPropertyName = "assetTypeName";
            this.assetType.HeaderText = "资产类别";
            this.assetType.Name = "assetType";
            this.assetType.Visible = false;
            // 
            // operateDate
            // 
            this.operateDate.DataPropertyName = "operateDate";
            this.operateDate.HeaderText = "操作时间";
            this.operateDate.Name = "operateDate";
            this.operateDate.Visible = false;
            this.operateDate.Width = 120;
            // 
            // beforDept
            // 
            this.beforDept.DataPropertyName = "beforDept";
            this.beforDept.HeaderText = "变动前部门";
            this.beforDept.Name = "beforDept";
            this.beforDept.Width = 120;
            // 
            // beforUser
            // 
            this.beforUser.DataPropertyName = "beforUser";
            this.beforUser.HeaderText = "变动前使用人";
            this.beforUser.Name = "beforUser";
            this.beforUser.Width = 120;
            // 
            // afterDept
            // 
            this.afterDept.DataPropertyName = "afterDept";
            this.afterDept.HeaderText = "变动后部门";
            this.afterDept.Name = "afterDept";
            this.afterDept.Width = 120;
            // 
            // afterUser
            // 
            this.afterUser.DataPropertyName = "afterUser";
            this.afterUser.HeaderText = "变动后使用人";
            this.afterUser.Name = "afterUser";
            this.afterUser.Width = 120;
            // 
            // eam_history_brower
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(774, 666);
            this.Controls.Add(this.dataGridView1);
            this.Name = "eam_history_brower";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "历史信息浏览";
            this.Load += new System.EventHandler(this.eam_history_brower_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DataGridViewTextBoxColumn assetId;
        private System.Windows.Forms.DataGridViewTextBoxColumn assetCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn assetName;
        private System.Windows.Forms.DataGridViewTextBoxColumn operateType;
        private System.Windows.Forms.DataGridViewTextBoxColumn assetType;
        private System.Windows.Forms.DataGridViewTextBoxColumn operateDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn beforDept;
        private System.Windows.Forms.DataGridViewTextBoxColumn beforUser;
        private System.Windows.Forms.DataGridViewTextBoxColumn afterDept;
        private System.Windows.Forms.DataGridViewTextBoxColumn afterUser;
        private string _assetId = string.Empty;
    }
}
