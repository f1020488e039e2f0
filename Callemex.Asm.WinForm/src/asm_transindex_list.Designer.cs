namespace Callemex.Asm.WinForm
{
    partial class asm_transindex_list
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(asm_transindex_list));
            this.label1 = new System.Windows.Forms.Label();
            this.txtUploadPath = new System.Windows.Forms.TextBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.isSelected = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.upFileName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.errorFileName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.importWayName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.importWay = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fileState = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fileStateName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.importUserName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.importDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.str90 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.addData = new System.Windows.Forms.DataGridViewLinkColumn();
            this.errorData = new System.Windows.Forms.DataGridViewLinkColumn();
            this.clearImport = new System.Windows.Forms.DataGridViewLinkColumn();
            this.completeImport = new System.Windows.Forms.DataGridViewLinkColumn();
            this.id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnUpload = new System.Windows.Forms.Button();
            this.btnBrower = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.pager1 = new Callemex.UserControlPager.Pager();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.chkAll = new System.Windows.Forms.CheckBox();
            this.chkAllPage = new System.Windows.Forms.CheckBox();
            this.dataGridViewCheckBoxColumn1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.button1 = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(89, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "上传资产数据：";
            // 
            // txtUploadPath
            // 
            this.txtUploadPath.Enabled = false;
            this.txtUploadPath.Location = new System.Drawing.Point(95, 6);
            this.txtUploadPath.Name = "txtUploadPath";
            this.txtUploadPath.Size = new System.Drawing.Size(441, 21);
            this.txtUploadPath.TabIndex = 1;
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
            this.isSelected,
            this.upFileName,
            this.errorFileName,
            this.importWayName,
            this.importWay,
            this.fileState,
            this.fileStateName,
            this.importUserName,
            this.importDate,
            this.str90,
            this.addData,
            this.errorData,
            this.clearImport,
            this.completeImport,
            this.id});
            this.dataGridView1.GridColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.dataGridView1.Location = new System.Drawing.Point(17, 53);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataGridView1.Size = new System.Drawing.Size(974, 528);
            this.dataGridView1.TabIndex = 4;
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            this.dataGridView1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dataGridView1_MouseMove);
            // 
            // isSelected
            // 
            this.isSelected.FalseValue = "0";
            this.isSelected.HeaderText = "";
            this.isSelected.Name = "isSelected";
            this.isSelected.TrueValue = "1";
            this.isSelected.Width = 20;
            // 
            // upFileName
            // 
            this.upFileName.DataPropertyName = "INP_A1_20";
            this.upFileName.HeaderText = "导入文件名";
            this.upFileName.Name = "upFileName";
            this.upFileName.ToolTipText = "upFileName";
            this.upFileName.Width = 150;
            // 
            // errorFileName
            // 
            this.errorFileName.DataPropertyName = "INP_A1_40";
            this.errorFileName.HeaderText = "出错数据文件名";
            this.errorFileName.Name = "errorFileName";
            this.errorFileName.Visible = false;
            // 
            // importWayName
            // 
            this.importWayName.DataPropertyName = "importType";
            this.importWayName.HeaderText = "导入方式";
            this.importWayName.Name = "importWayName";
            this.importWayName.ToolTipText = "importWayName";
            this.importWayName.Width = 80;
            // 
            // importWay
            // 
            this.importWay.DataPropertyName = "INP_A1_80";
            this.importWay.HeaderText = "导入方式编号";
            this.importWay.Name = "importWay";
            this.importWay.Visible = false;
            // 
            // fileState
            // 
            this.fileState.DataPropertyName = "INP_A1_50";
            this.fileState.HeaderText = "状态编号";
            this.fileState.Name = "fileState";
            this.fileState.Visible = false;
            // 
            // fileStateName
            // 
            this.fileStateName.DataPropertyName = "stateName";
            this.fileStateName.HeaderText = "状态";
            this.fileStateName.Name = "fileStateName";
            this.fileStateName.ToolTipText = "fileStateName";
            this.fileStateName.Width = 60;
            // 
            // importUserName
            // 
            this.importUserName.DataPropertyName = "operator";
            this.importUserName.HeaderText = "操作人员";
            this.importUserName.Name = "importUserName";
            this.importUserName.ToolTipText = "importUserName";
            this.importUserName.Width = 80;
            // 
            // importDate
            // 
            this.importDate.DataPropertyName = "INP_A1_70";
            this.importDate.HeaderText = "操作时间";
            this.importDate.Name = "importDate";
            this.importDate.ToolTipText = "importDate";
            this.importDate.Width = 120;
            // 
            // str90
            // 
            this.str90.DataPropertyName = "INP_A1_90";
            this.str90.HeaderText = "导入结果";
            this.str90.Name = "str90";
            this.str90.ToolTipText = "str90";
            this.str90.Width = 200;
            // 
            // addData
            // 
            this.addData.HeaderText = "";
            this.addData.Name = "addData";
            this.addData.Text = "新增数据";
            this.addData.ToolTipText = "新增数据";
            this.addData.UseColumnTextForLinkValue = true;
            this.addData.Width = 60;
            // 
            // errorData
            // 
            this.errorData.HeaderText = "";
            this.errorData.Name = "errorData";
            this.errorData.Text = "出错数据";
            this.errorData.ToolTipText = "出错数据";
            this.errorData.UseColumnTextForLinkValue = true;
            this.errorData.Width = 60;
            // 
            // clearImport
            // 
            this.clearImport.HeaderText = "";
            this.clearImport.Name = "clearImport";
            this.clearImport.Text = "清空导入";
            this.clearImport.ToolTipText = "清空导入";
            this.clearImport.UseColumnTextForLinkValue = true;
            this.clearImport.Width = 60;
            // 
            // completeImport
            // 
            this.completeImport.HeaderText = "";
            this.completeImport.Name = "completeImport";
            this.completeImport.Text = "完成导入";
            this.completeImport.ToolTipText = "完成导入";
            this.completeImport.UseColumnTextForLinkValue = true;
            this.completeImport.Width = 60;
            // 
            // id
            // 
            this.id.DataPropertyName = "INP_A1_10";
            this.id.HeaderText = "id";
            this.id.Name = "id";
            this.id.Visible = false;
            // 
            // btnUpload
            // 
            this.btnUpload.Image = ((System.Drawing.Image)(resources.GetObject("btnUpload.Image")));
            this.btnUpload.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnUpload.Location = new System.Drawing.Point(649, 5);
            this.btnUpload.Name = "btnUpload";
            this.btnUpload.Size = new System.Drawing.Size(61, 23);
            this.btnUpload.TabIndex = 3;
            this.btnUpload.Text = "上 传";
            this.btnUpload.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnUpload.UseVisualStyleBackColor = true;
            this.btnUpload.Click += new System.EventHandler(this.btnUpload_Click);
            // 
            // btnBrower
            // 
            this.btnBrower.Image = ((System.Drawing.Image)(resources.GetObject("btnBrower.Image")));
            this.btnBrower.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBrower.Location = new System.Drawing.Point(553, 5);
            this.btnBrower.Name = "btnBrower";
            this.btnBrower.Size = new System.Drawing.Size(80, 23);
            this.btnBrower.TabIndex = 2;
            this.btnBrower.Text = "浏 览...";
            this.btnBrower.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnBrower.UseVisualStyleBackColor = true;
            this.btnBrower.Click += new System.EventHandler(this.btnBrower_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Image = ((System.Drawing.Image)(resources.GetObject("btnDelete.Image")));
            this.btnDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDelete.Location = new System.Drawing.Point(727, 5);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(63, 23);
            this.btnDelete.TabIndex = 5;
            this.btnDelete.Text = "删 除";
            this.btnDelete.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // pager1
            // 
            this.pager1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pager1.Location = new System.Drawing.Point(17, 583);
            this.pager1.Name = "pager1";
            this.pager1.NMax = 0;
            this.pager1.PageCount = 0;
            this.pager1.PageCurrent = 0;
            this.pager1.PageSize = 20;
            this.pager1.Size = new System.Drawing.Size(974, 30);
            this.pager1.TabIndex = 26;
            this.pager1.EventPaging += new Callemex.UserControlPager.EventPagingHandler(this.pager1_EventPaging);
            // 
            // btnRefresh
            // 
            this.btnRefresh.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRefresh.Location = new System.Drawing.Point(727, 5);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(63, 23);
            this.btnRefresh.TabIndex = 27;
            this.btnRefresh.Text = "btnRefresh";
            this.btnRefresh.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // chkAll
            // 
            this.chkAll.AutoSize = true;
            this.chkAll.Location = new System.Drawing.Point(152, 33);
            this.chkAll.Name = "chkAll";
            this.chkAll.Size = new System.Drawing.Size(72, 16);
            this.chkAll.TabIndex = 29;
            this.chkAll.Text = "全部全选";
            this.chkAll.UseVisualStyleBackColor = true;
            this.chkAll.CheckedChanged += new System.EventHandler(this.chkAll_CheckedChanged);
            // 
            // chkAllPage
            // 
            this.chkAllPage.AutoSize = true;
            this.chkAllPage.Location = new System.Drawing.Point(63, 33);
            this.chkAllPage.Name = "chkAllPage";
            this.chkAllPage.Size = new System.Drawing.Size(72, 16);
            this.chkAllPage.TabIndex = 28;
            this.chkAllPage.Text = "单页全选";
            this.chkAllPage.UseVisualStyleBackColor = true;
            this.chkAllPage.CheckedChanged += new System.EventHandler(this.chkAllPage_CheckedChanged);
            // 
            // dataGridViewCheckBoxColumn1
            // 
            this.dataGridViewCheckBoxColumn1.FalseValue = "0";
            this.dataGridViewCheckBoxColumn1.HeaderText = "";
            this.dataGridViewCheckBoxColumn1.Name = "dataGridViewCheckBoxColumn1";
            this.dataGridViewCheckBoxColumn1.TrueValue = "1";
            this.dataGridViewCheckBoxColumn1.Width = 20;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(812, 5);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 30;
            this.button1.Text = "模板下载";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // asm_transindex_list
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1010, 622);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.chkAll);
            this.Controls.Add(this.chkAllPage);
            this.Controls.Add(this.pager1);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.btnUpload);
            this.Controls.Add(this.btnBrower);
            this.Controls.Add(this.txtUploadPath);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnRefresh);
            this.Name = "asm_transindex_list";
            this.Text = "资产数据导入";
            this.Load += new System.EventHandler(this.asm_transindex_list_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtUploadPath;
        private System.Windows.Forms.Button btnBrower;
        private System.Windows.Forms.Button btnUpload;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn1;
        private Callemex.UserControlPager.Pager pager1;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.CheckBox chkAll;
        private System.Windows.Forms.CheckBox chkAllPage;
        private System.Windows.Forms.DataGridViewCheckBoxColumn isSelected;
        private System.Windows.Forms.DataGridViewTextBoxColumn upFileName;
        private System.Windows.Forms.DataGridViewTextBoxColumn errorFileName;
        private System.Windows.Forms.DataGridViewTextBoxColumn importWayName;
        private System.Windows.Forms.DataGridViewTextBoxColumn importWay;
        private System.Windows.Forms.DataGridViewTextBoxColumn fileState;
        private System.Windows.Forms.DataGridViewTextBoxColumn fileStateName;
        private System.Windows.Forms.DataGridViewTextBoxColumn importUserName;
        private System.Windows.Forms.DataGridViewTextBoxColumn importDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn str90;
        private System.Windows.Forms.DataGridViewLinkColumn addData;
        private System.Windows.Forms.DataGridViewLinkColumn errorData;
        private System.Windows.Forms.DataGridViewLinkColumn clearImport;
        private System.Windows.Forms.DataGridViewLinkColumn completeImport;
        private System.Windows.Forms.DataGridViewTextBoxColumn id;
        private System.Windows.Forms.Button button1;
    }
}
