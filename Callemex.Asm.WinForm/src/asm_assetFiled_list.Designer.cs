namespace Callemex.Asm.WinForm
{
    partial class asm_assetFiled_list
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Callemex.Asm.WinForm.asm_assetFiled_list));
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.applyDept = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.applyUser = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.registerTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.confirmUser = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.confirmTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.state = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.stateCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IndicateAdd = new System.Windows.Forms.DataGridViewLinkColumn();
            this.IndicateView = new System.Windows.Forms.DataGridViewLinkColumn();
            this.IndicateExcel = new System.Windows.Forms.DataGridViewLinkColumn();
            this.IndicateList = new System.Windows.Forms.DataGridViewLinkColumn();
            this.IndicatePrint = new System.Windows.Forms.DataGridViewLinkColumn();
            this.IndicateStock = new System.Windows.Forms.DataGridViewLinkColumn();
            this.IndicateCard = new System.Windows.Forms.DataGridViewLinkColumn();
            this.IndicateImport = new System.Windows.Forms.DataGridViewLinkColumn();
            this.btnEdit = new System.Windows.Forms.DataGridViewLinkColumn();
            this.id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnQuery = new System.Windows.Forms.Button();
            this.txtFieldName = new System.Windows.Forms.TextBox();
            this.lbl_fieldName = new System.Windows.Forms.Label();
            this.txtTableName = new System.Windows.Forms.TextBox();
            this.lbl_tableName = new System.Windows.Forms.Label();
            this.btnClear = new System.Windows.Forms.Button();
            this.pager1 = new Callemex.UserControlPager.Pager();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.panel1.SuspendLayout();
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
            this.applyDept,
            this.applyUser,
            this.registerTime,
            this.confirmUser,
            this.confirmTime,
            this.state,
            this.stateCode,
            this.IndicateAdd,
            this.IndicateView,
            this.IndicateExcel,
            this.IndicateList,
            this.IndicatePrint,
            this.IndicateStock,
            this.IndicateCard,
            this.IndicateImport,
            this.btnEdit,
            this.id});
            this.dataGridView1.GridColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.dataGridView1.Location = new System.Drawing.Point(9, 65);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(829, 511);
            this.dataGridView1.TabIndex = 28;
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            // 
            // applyDept
            // 
            this.applyDept.DataPropertyName = "DIC_B1_20";
            this.applyDept.HeaderText = "表名";
            this.applyDept.Name = "applyDept";
            this.applyDept.Width = 60;
            // 
            // applyUser
            // 
            this.applyUser.DataPropertyName = "DIC_B1_30";
            this.applyUser.HeaderText = "字段名";
            this.applyUser.Name = "applyUser";
            this.applyUser.Width = 70;
            // 
            // registerTime
            // 
            this.registerTime.DataPropertyName = "DIC_B1_50";
            this.registerTime.HeaderText = "字段中文名";
            this.registerTime.Name = "registerTime";
            this.registerTime.Width = 120;
            // 
            // confirmUser
            // 
            this.confirmUser.DataPropertyName = "DIC_B1_60";
            this.confirmUser.HeaderText = "字段英文名";
            this.confirmUser.Name = "confirmUser";
            this.confirmUser.Visible = false;
            // 
            // confirmTime
            // 
            this.confirmTime.DataPropertyName = "DIC_B1_70";
            this.confirmTime.HeaderText = "字段类型";
            this.confirmTime.Name = "confirmTime";
            this.confirmTime.Width = 80;
            // 
            // state
            // 
            this.state.DataPropertyName = "DIC_B1_80";
            this.state.HeaderText = "字段别名";
            this.state.Name = "state";
            this.state.Width = 80;
            // 
            // stateCode
            // 
            this.stateCode.DataPropertyName = "DIC_B1_130";
            this.stateCode.HeaderText = "显示顺序";
            this.stateCode.Name = "stateCode";
            this.stateCode.Visible = false;
            this.stateCode.Width = 50;
            // 
            // IndicateAdd
            // 
            this.IndicateAdd.DataPropertyName = "IndicateAdd";
            this.IndicateAdd.HeaderText = "新增页";
            this.IndicateAdd.Name = "IndicateAdd";
            this.IndicateAdd.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.IndicateAdd.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.IndicateAdd.Width = 80;
            // 
            // IndicateView
            // 
            this.IndicateView.DataPropertyName = "IndicateView";
            this.IndicateView.HeaderText = "浏览页";
            this.IndicateView.Name = "IndicateView";
            this.IndicateView.Text = "";
            this.IndicateView.Width = 60;
            // 
            // IndicateExcel
            // 
            this.IndicateExcel.DataPropertyName = "IndicateExcel";
            this.IndicateExcel.HeaderText = "Excel导出";
            this.IndicateExcel.Name = "IndicateExcel";
            this.IndicateExcel.Text = "";
            this.IndicateExcel.Width = 65;
            // 
            // IndicateList
            // 
            this.IndicateList.DataPropertyName = "IndicateList";
            this.IndicateList.HeaderText = "列表";
            this.IndicateList.Name = "IndicateList";
            this.IndicateList.Text = "";
            this.IndicateList.Width = 40;
            // 
            // IndicatePrint
            // 
            this.IndicatePrint.DataPropertyName = "IndicatePrint";
            this.IndicatePrint.HeaderText = "标签";
            this.IndicatePrint.Name = "IndicatePrint";
            this.IndicatePrint.Text = "查看";
            this.IndicatePrint.Width = 40;
            // 
            // IndicateStock
            // 
            this.IndicateStock.DataPropertyName = "IndicateStock";
            this.IndicateStock.HeaderText = "盘点导出";
            this.IndicateStock.Name = "IndicateStock";
            this.IndicateStock.Width = 65;
            // 
            // IndicateCard
            // 
            this.IndicateCard.DataPropertyName = "IndicateCard";
            this.IndicateCard.HeaderText = "打印卡片";
            this.IndicateCard.Name = "IndicateCard";
            this.IndicateCard.Width = 65;
            // 
            // IndicateImport
            // 
            this.IndicateImport.DataPropertyName = "IndicateImport";
            this.IndicateImport.HeaderText = "导入字段";
            this.IndicateImport.Name = "IndicateImport";
            this.IndicateImport.Width = 65;
            // 
            // btnEdit
            // 
            this.btnEdit.HeaderText = "操作";
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Text = "修改";
            this.btnEdit.UseColumnTextForLinkValue = true;
            this.btnEdit.Width = 60;
            // 
            // id
            // 
            this.id.DataPropertyName = "DIC_B1_10";
            this.id.HeaderText = "id";
            this.id.Name = "id";
            this.id.Visible = false;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 1);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 26;
            this.label1.Text = "查询条件";
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.txtFieldName);
            this.panel1.Controls.Add(this.lbl_fieldName);
            this.panel1.Controls.Add(this.txtTableName);
            this.panel1.Controls.Add(this.lbl_tableName);
            this.panel1.Controls.Add(this.btnClear);
            this.panel1.Controls.Add(this.btnQuery);
            this.panel1.Location = new System.Drawing.Point(10, 7);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(828, 44);
            this.panel1.TabIndex = 27;
            // 
            // btnQuery
            // 
            this.btnQuery.Image = ((System.Drawing.Image)(resources.GetObject("btnQuery.Image")));
            this.btnQuery.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnQuery.Location = new System.Drawing.Point(731, 8);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(63, 23);
            this.btnQuery.TabIndex = 16;
            this.btnQuery.Text = "查 询";
            this.btnQuery.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnQuery.UseVisualStyleBackColor = true;
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // txtFieldName
            // 
            this.txtFieldName.Location = new System.Drawing.Point(396, 10);
            this.txtFieldName.Name = "txtFieldName";
            this.txtFieldName.Size = new System.Drawing.Size(238, 21);
            this.txtFieldName.TabIndex = 77;
            // 
            // lbl_fieldName
            // 
            this.lbl_fieldName.AutoSize = true;
            this.lbl_fieldName.Location = new System.Drawing.Point(337, 13);
            this.lbl_fieldName.Name = "lbl_fieldName";
            this.lbl_fieldName.Size = new System.Drawing.Size(53, 12);
            this.lbl_fieldName.TabIndex = 74;
            this.lbl_fieldName.Text = "字段名：";
            // 
            // txtTableName
            // 
            this.txtTableName.Location = new System.Drawing.Point(98, 10);
            this.txtTableName.Name = "txtTableName";
            this.txtTableName.Size = new System.Drawing.Size(199, 21);
            this.txtTableName.TabIndex = 76;
            // 
            // lbl_tableName
            // 
            this.lbl_tableName.AutoSize = true;
            this.lbl_tableName.Location = new System.Drawing.Point(51, 13);
            this.lbl_tableName.Name = "lbl_tableName";
            this.lbl_tableName.Size = new System.Drawing.Size(41, 12);
            this.lbl_tableName.TabIndex = 75;
            this.lbl_tableName.Text = "表名：";
            // 
            // btnClear
            // 
            this.btnClear.Image = ((System.Drawing.Image)(resources.GetObject("btnClear.Image")));
            this.btnClear.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClear.Location = new System.Drawing.Point(653, 8);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(63, 23);
            this.btnClear.TabIndex = 126;
            this.btnClear.Text = "清 空";
            this.btnClear.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // pager1
            // 
            this.pager1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pager1.Location = new System.Drawing.Point(10, 578);
            this.pager1.Name = "pager1";
            this.pager1.NMax = 0;
            this.pager1.PageCount = 0;
            this.pager1.PageCurrent = 0;
            this.pager1.PageSize = 20;
            this.pager1.Size = new System.Drawing.Size(828, 30);
            this.pager1.TabIndex = 29;
            this.pager1.EventPaging += new Callemex.UserControlPager.EventPagingHandler(this.pager1_EventPaging);
            // 
            // asm_assetFiled_list
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(847, 685);
            this.Controls.Add(this.pager1);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panel1);
            this.Name = "asm_assetFiled_list";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "元数据管理";
            this.Load += new System.EventHandler(this.asm_assetFiled_list_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnQuery;
        private System.Windows.Forms.TextBox txtFieldName;
        private System.Windows.Forms.Label lbl_fieldName;
        private System.Windows.Forms.TextBox txtTableName;
        private System.Windows.Forms.Label lbl_tableName;
        private System.Windows.Forms.Button btnClear;
        private Callemex.UserControlPager.Pager pager1; 
        private int curPage = 1;
        private string orderFiled = string.Empty;
        private System.Windows.Forms.DataGridViewTextBoxColumn applyDept;
        private System.Windows.Forms.DataGridViewTextBoxColumn applyUser;
        private System.Windows.Forms.DataGridViewTextBoxColumn registerTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn confirmUser;
        private System.Windows.Forms.DataGridViewTextBoxColumn confirmTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn state;
        private System.Windows.Forms.DataGridViewTextBoxColumn stateCode;
        private System.Windows.Forms.DataGridViewLinkColumn IndicateAdd;
        private System.Windows.Forms.DataGridViewLinkColumn IndicateView;
        private System.Windows.Forms.DataGridViewLinkColumn IndicateExcel;
        private System.Windows.Forms.DataGridViewLinkColumn IndicateList;
        private System.Windows.Forms.DataGridViewLinkColumn IndicatePrint;
        private System.Windows.Forms.DataGridViewLinkColumn IndicateStock;
        private System.Windows.Forms.DataGridViewLinkColumn IndicateCard;
        private System.Windows.Forms.DataGridViewLinkColumn IndicateImport;
        private System.Windows.Forms.DataGridViewLinkColumn btnEdit;
        private System.Windows.Forms.DataGridViewTextBoxColumn id;
    }
}
