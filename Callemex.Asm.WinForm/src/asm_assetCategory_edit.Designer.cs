namespace Callemex.Asm.WinForm
{
    partial class asm_assetCategory_edit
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(asm_assetCategory_edit));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblCategoryNameSel = new System.Windows.Forms.Label();
            this.lblcategorySelId = new System.Windows.Forms.Label();
            this.btnTestSelectCategory = new System.Windows.Forms.Button();
            this.pbCategoryCode2 = new System.Windows.Forms.PictureBox();
            this.txtCategoryCode2 = new System.Windows.Forms.TextBox();
            this.lblCategoryCode2 = new System.Windows.Forms.Label();
            this.pbCategoryCode1 = new System.Windows.Forms.PictureBox();
            this.txtCategoryCode1 = new System.Windows.Forms.TextBox();
            this.lblCategoryCode1 = new System.Windows.Forms.Label();
            this.txtMark1 = new System.Windows.Forms.TextBox();
            this.lblMark1 = new System.Windows.Forms.Label();
            this.txtMark = new System.Windows.Forms.TextBox();
            this.lblMark = new System.Windows.Forms.Label();
            this.cmbDepreciation = new System.Windows.Forms.ComboBox();
            this.lbldepreciation = new System.Windows.Forms.Label();
            this.txtNetsalvagevaluerate = new System.Windows.Forms.TextBox();
            this.lblNetsalvagevaluerate = new System.Windows.Forms.Label();
            this.txtZhejiuF = new System.Windows.Forms.TextBox();
            this.lblZhejiuF = new System.Windows.Forms.Label();
            this.txtZhejiuS = new System.Windows.Forms.TextBox();
            this.lblZhejiuS = new System.Windows.Forms.Label();
            this.cmbUnit = new System.Windows.Forms.ComboBox();
            this.txtOrder = new System.Windows.Forms.TextBox();
            this.lblUnit = new System.Windows.Forms.Label();
            this.lblOrder = new System.Windows.Forms.Label();
            this.txtTypeName = new System.Windows.Forms.TextBox();
            this.lblTypeName = new System.Windows.Forms.Label();
            this.txtTypeCode = new System.Windows.Forms.TextBox();
            this.lblTypeCode = new System.Windows.Forms.Label();
            this.cmbUpType = new System.Windows.Forms.ComboBox();
            this.lblUpType = new System.Windows.Forms.Label();
            this.btnExportExcel = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnSaveAdd = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCategoryCode2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCategoryCode1)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.treeView1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.AutoScroll = true;
            this.splitContainer1.Panel2.Controls.Add(this.pictureBox2);
            this.splitContainer1.Panel2.Controls.Add(this.pictureBox1);
            this.splitContainer1.Panel2.Controls.Add(this.lblCategoryNameSel);
            this.splitContainer1.Panel2.Controls.Add(this.lblcategorySelId);
            this.splitContainer1.Panel2.Controls.Add(this.btnTestSelectCategory);
            this.splitContainer1.Panel2.Controls.Add(this.pbCategoryCode2);
            this.splitContainer1.Panel2.Controls.Add(this.txtCategoryCode2);
            this.splitContainer1.Panel2.Controls.Add(this.lblCategoryCode2);
            this.splitContainer1.Panel2.Controls.Add(this.pbCategoryCode1);
            this.splitContainer1.Panel2.Controls.Add(this.txtCategoryCode1);
            this.splitContainer1.Panel2.Controls.Add(this.lblCategoryCode1);
            this.splitContainer1.Panel2.Controls.Add(this.txtMark1);
            this.splitContainer1.Panel2.Controls.Add(this.lblMark1);
            this.splitContainer1.Panel2.Controls.Add(this.txtMark);
            this.splitContainer1.Panel2.Controls.Add(this.lblMark);
            this.splitContainer1.Panel2.Controls.Add(this.cmbDepreciation);
            this.splitContainer1.Panel2.Controls.Add(this.lbldepreciation);
            this.splitContainer1.Panel2.Controls.Add(this.txtNetsalvagevaluerate);
            this.splitContainer1.Panel2.Controls.Add(this.lblNetsalvagevaluerate);
            this.splitContainer1.Panel2.Controls.Add(this.txtZhejiuF);
            this.splitContainer1.Panel2.Controls.Add(this.lblZhejiuF);
            this.splitContainer1.Panel2.Controls.Add(this.txtZhejiuS);
            this.splitContainer1.Panel2.Controls.Add(this.lblZhejiuS);
            this.splitContainer1.Panel2.Controls.Add(this.cmbUnit);
            this.splitContainer1.Panel2.Controls.Add(this.txtOrder);
            this.splitContainer1.Panel2.Controls.Add(this.lblUnit);
            this.splitContainer1.Panel2.Controls.Add(this.lblOrder);
            this.splitContainer1.Panel2.Controls.Add(this.txtTypeName);
            this.splitContainer1.Panel2.Controls.Add(this.lblTypeName);
            this.splitContainer1.Panel2.Controls.Add(this.txtTypeCode);
            this.splitContainer1.Panel2.Controls.Add(this.lblTypeCode);
            this.splitContainer1.Panel2.Controls.Add(this.cmbUpType);
            this.splitContainer1.Panel2.Controls.Add(this.lblUpType);
            this.splitContainer1.Panel2.Controls.Add(this.btnExportExcel);
            this.splitContainer1.Panel2.Controls.Add(this.btnDelete);
            this.splitContainer1.Panel2.Controls.Add(this.btnSaveAdd);
            this.splitContainer1.Panel2.Controls.Add(this.btnAdd);
            this.splitContainer1.Size = new System.Drawing.Size(781, 436);
            this.splitContainer1.SplitterDistance = 226;
            this.splitContainer1.TabIndex = 0;
            // 
            // treeView1
            // 
            this.treeView1.Location = new System.Drawing.Point(0, 0);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(223, 433);
            this.treeView1.TabIndex = 0;
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(8, 113);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(16, 16);
            this.pictureBox2.TabIndex = 140;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(271, 85);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(16, 16);
            this.pictureBox1.TabIndex = 139;
            this.pictureBox1.TabStop = false;
            // 
            // lblCategoryNameSel
            // 
            this.lblCategoryNameSel.AutoSize = true;
            this.lblCategoryNameSel.Location = new System.Drawing.Point(295, 360);
            this.lblCategoryNameSel.Name = "lblCategoryNameSel";
            this.lblCategoryNameSel.Size = new System.Drawing.Size(41, 12);
            this.lblCategoryNameSel.TabIndex = 65;
            this.lblCategoryNameSel.Text = "label1";
            this.lblCategoryNameSel.Visible = false;
            // 
            // lblcategorySelId
            // 
            this.lblcategorySelId.AutoSize = true;
            this.lblcategorySelId.Location = new System.Drawing.Point(30, 360);
            this.lblcategorySelId.Name = "lblcategorySelId";
            this.lblcategorySelId.Size = new System.Drawing.Size(41, 12);
            this.lblcategorySelId.TabIndex = 64;
            this.lblcategorySelId.Text = "label1";
            this.lblcategorySelId.Visible = false;
            // 
            // btnTestSelectCategory
            // 
            this.btnTestSelectCategory.Location = new System.Drawing.Point(126, 12);
            this.btnTestSelectCategory.Name = "btnTestSelectCategory";
            this.btnTestSelectCategory.Size = new System.Drawing.Size(59, 23);
            this.btnTestSelectCategory.TabIndex = 1;
            this.btnTestSelectCategory.Text = "选分类";
            this.btnTestSelectCategory.UseVisualStyleBackColor = true;
            this.btnTestSelectCategory.UseWaitCursor = true;
            this.btnTestSelectCategory.Visible = false;
            this.btnTestSelectCategory.Click += new System.EventHandler(this.button1_Click);
            // 
            // pbCategoryCode2
            // 
            this.pbCategoryCode2.Image = ((System.Drawing.Image)(resources.GetObject("pbCategoryCode2.Image")));
            this.pbCategoryCode2.Location = new System.Drawing.Point(506, 334);
            this.pbCategoryCode2.Name = "pbCategoryCode2";
            this.pbCategoryCode2.Size = new System.Drawing.Size(20, 20);
            this.pbCategoryCode2.TabIndex = 30;
            this.pbCategoryCode2.TabStop = false;
            this.pbCategoryCode2.Click += new System.EventHandler(this.pbCategoryCode2_Click);
            // 
            // txtCategoryCode2
            // 
            this.txtCategoryCode2.Location = new System.Drawing.Point(351, 333);
            this.txtCategoryCode2.Name = "txtCategoryCode2";
            this.txtCategoryCode2.Size = new System.Drawing.Size(147, 21);
            this.txtCategoryCode2.TabIndex = 16;
            // 
            // lblCategoryCode2
            // 
            this.lblCategoryCode2.AutoSize = true;
            this.lblCategoryCode2.Location = new System.Drawing.Point(295, 336);
            this.lblCategoryCode2.Name = "lblCategoryCode2";
            this.lblCategoryCode2.Size = new System.Drawing.Size(59, 12);
            this.lblCategoryCode2.TabIndex = 62;
            this.lblCategoryCode2.Text = "分类码2：";
            // 
            // pbCategoryCode1
            // 
            this.pbCategoryCode1.Image = ((System.Drawing.Image)(resources.GetObject("pbCategoryCode1.Image")));
            this.pbCategoryCode1.Location = new System.Drawing.Point(246, 331);
            this.pbCategoryCode1.Name = "pbCategoryCode1";
            this.pbCategoryCode1.Size = new System.Drawing.Size(20, 20);
            this.pbCategoryCode1.TabIndex = 27;
            this.pbCategoryCode1.TabStop = false;
            this.pbCategoryCode1.Click += new System.EventHandler(this.pbCategoryCode1_Click);
            // 
            // txtCategoryCode1
            // 
            this.txtCategoryCode1.Location = new System.Drawing.Point(93, 330);
            this.txtCategoryCode1.Name = "txtCategoryCode1";
            this.txtCategoryCode1.Size = new System.Drawing.Size(147, 21);
            this.txtCategoryCode1.TabIndex = 15;
            // 
            // lblCategoryCode1
            // 
            this.lblCategoryCode1.AutoSize = true;
            this.lblCategoryCode1.Location = new System.Drawing.Point(30, 333);
            this.lblCategoryCode1.Name = "lblCategoryCode1";
            this.lblCategoryCode1.Size = new System.Drawing.Size(59, 12);
            this.lblCategoryCode1.TabIndex = 61;
            this.lblCategoryCode1.Text = "分类码1：";
            // 
            // txtMark1
            // 
            this.txtMark1.Location = new System.Drawing.Point(93, 263);
            this.txtMark1.Multiline = true;
            this.txtMark1.Name = "txtMark1";
            this.txtMark1.Size = new System.Drawing.Size(436, 60);
            this.txtMark1.TabIndex = 14;
            // 
            // lblMark1
            // 
            this.lblMark1.AutoSize = true;
            this.lblMark1.Location = new System.Drawing.Point(41, 284);
            this.lblMark1.Name = "lblMark1";
            this.lblMark1.Size = new System.Drawing.Size(47, 12);
            this.lblMark1.TabIndex = 60;
            this.lblMark1.Text = "备注1：";
            // 
            // txtMark
            // 
            this.txtMark.Location = new System.Drawing.Point(95, 196);
            this.txtMark.Multiline = true;
            this.txtMark.Name = "txtMark";
            this.txtMark.Size = new System.Drawing.Size(436, 60);
            this.txtMark.TabIndex = 13;
            // 
            // lblMark
            // 
            this.lblMark.AutoSize = true;
            this.lblMark.Location = new System.Drawing.Point(48, 216);
            this.lblMark.Name = "lblMark";
            this.lblMark.Size = new System.Drawing.Size(41, 12);
            this.lblMark.TabIndex = 59;
            this.lblMark.Text = "备注：";
            // 
            // cmbDepreciation
            // 
            this.cmbDepreciation.FormattingEnabled = true;
            this.cmbDepreciation.Location = new System.Drawing.Point(360, 169);
            this.cmbDepreciation.Name = "cmbDepreciation";
            this.cmbDepreciation.Size = new System.Drawing.Size(171, 20);
            this.cmbDepreciation.TabIndex = 12;
            // 
            // lbldepreciation
            // 
            this.lbldepreciation.AutoSize = true;
            this.lbldepreciation.Location = new System.Drawing.Point(289, 171);
            this.lbldepreciation.Name = "lbldepreciation";
            this.lbldepreciation.Size = new System.Drawing.Size(65, 12);
            this.lbldepreciation.TabIndex = 58;
            this.lbldepreciation.Text = "折旧方法：";
            // 
            // txtNetsalvagevaluerate
            // 
            this.txtNetsalvagevaluerate.Location = new System.Drawing.Point(95, 168);
            this.txtNetsalvagevaluerate.Name = "txtNetsalvagevaluerate";
            this.txtNetsalvagevaluerate.Size = new System.Drawing.Size(171, 21);
            this.txtNetsalvagevaluerate.TabIndex = 11;
            this.txtNetsalvagevaluerate.TextChanged += new System.EventHandler(this.txtNetsalvagevaluerate_TextChanged);
            this.txtNetsalvagevaluerate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtNetsalvagevaluerate_KeyDown);
            // 
            // lblNetsalvagevaluerate
            // 
            this.lblNetsalvagevaluerate.AutoSize = true;
            this.lblNetsalvagevaluerate.Location = new System.Drawing.Point(24, 171);
            this.lblNetsalvagevaluerate.Name = "lblNetsalvagevaluerate";
            this.lblNetsalvagevaluerate.Size = new System.Drawing.Size(65, 12);
            this.lblNetsalvagevaluerate.TabIndex = 57;
            this.lblNetsalvagevaluerate.Text = "净残值率：";
            // 
            // txtZhejiuF
            // 
            this.txtZhejiuF.Location = new System.Drawing.Point(407, 140);
            this.txtZhejiuF.Name = "txtZhejiuF";
            this.txtZhejiuF.Size = new System.Drawing.Size(124, 21);
            this.txtZhejiuF.TabIndex = 10;
            this.txtZhejiuF.TextChanged += new System.EventHandler(this.txtZhejiuF_TextChanged);
            this.txtZhejiuF.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtZhejiuF_KeyDown);
            // 
            // lblZhejiuF
            // 
            this.lblZhejiuF.AutoSize = true;
            this.lblZhejiuF.Location = new System.Drawing.Point(289, 143);
            this.lblZhejiuF.Name = "lblZhejiuF";
            this.lblZhejiuF.Size = new System.Drawing.Size(113, 12);
            this.lblZhejiuF.TabIndex = 56;
            this.lblZhejiuF.Text = "折旧年限(非上市)：";
            // 
            // txtZhejiuS
            // 
            this.txtZhejiuS.Location = new System.Drawing.Point(126, 140);
            this.txtZhejiuS.Name = "txtZhejiuS";
            this.txtZhejiuS.Size = new System.Drawing.Size(140, 21);
            this.txtZhejiuS.TabIndex = 9;
            this.txtZhejiuS.TextChanged += new System.EventHandler(this.txtZhejiuS_TextChanged);
            this.txtZhejiuS.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtZhejiuS_KeyDown);
            // 
            // lblZhejiuS
            // 
            this.lblZhejiuS.AutoSize = true;
            this.lblZhejiuS.Location = new System.Drawing.Point(24, 143);
            this.lblZhejiuS.Name = "lblZhejiuS";
            this.lblZhejiuS.Size = new System.Drawing.Size(101, 12);
            this.lblZhejiuS.TabIndex = 55;
            this.lblZhejiuS.Text = "折旧年限(上市)：";
            // 
            // cmbUnit
            // 
            this.cmbUnit.FormattingEnabled = true;
            this.cmbUnit.Location = new System.Drawing.Point(360, 112);
            this.cmbUnit.Name = "cmbUnit";
            this.cmbUnit.Size = new System.Drawing.Size(171, 20);
            this.cmbUnit.TabIndex = 8;
            // 
            // txtOrder
            // 
            this.txtOrder.Location = new System.Drawing.Point(95, 112);
            this.txtOrder.Name = "txtOrder";
            this.txtOrder.Size = new System.Drawing.Size(171, 21);
            this.txtOrder.TabIndex = 7;
            this.txtOrder.TextChanged += new System.EventHandler(this.txtOrder_TextChanged);
            this.txtOrder.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtOrder_KeyDown);
            // 
            // lblUnit
            // 
            this.lblUnit.AutoSize = true;
            this.lblUnit.Location = new System.Drawing.Point(289, 115);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Size = new System.Drawing.Size(65, 12);
            this.lblUnit.TabIndex = 54;
            this.lblUnit.Text = "计量单位：";
            // 
            // lblOrder
            // 
            this.lblOrder.AutoSize = true;
            this.lblOrder.Location = new System.Drawing.Point(24, 115);
            this.lblOrder.Name = "lblOrder";
            this.lblOrder.Size = new System.Drawing.Size(65, 12);
            this.lblOrder.TabIndex = 53;
            this.lblOrder.Text = "显示顺序：";
            // 
            // txtTypeName
            // 
            this.txtTypeName.Location = new System.Drawing.Point(360, 85);
            this.txtTypeName.Name = "txtTypeName";
            this.txtTypeName.Size = new System.Drawing.Size(171, 21);
            this.txtTypeName.TabIndex = 6;
            // 
            // lblTypeName
            // 
            this.lblTypeName.AutoSize = true;
            this.lblTypeName.Location = new System.Drawing.Point(289, 88);
            this.lblTypeName.Name = "lblTypeName";
            this.lblTypeName.Size = new System.Drawing.Size(65, 12);
            this.lblTypeName.TabIndex = 52;
            this.lblTypeName.Text = "类别名称：";
            // 
            // txtTypeCode
            // 
            this.txtTypeCode.Location = new System.Drawing.Point(95, 85);
            this.txtTypeCode.Name = "txtTypeCode";
            this.txtTypeCode.Size = new System.Drawing.Size(171, 21);
            this.txtTypeCode.TabIndex = 5;
            // 
            // lblTypeCode
            // 
            this.lblTypeCode.AutoSize = true;
            this.lblTypeCode.Location = new System.Drawing.Point(24, 85);
            this.lblTypeCode.Name = "lblTypeCode";
            this.lblTypeCode.Size = new System.Drawing.Size(65, 12);
            this.lblTypeCode.TabIndex = 51;
            this.lblTypeCode.Text = "类别编码：";
            // 
            // cmbUpType
            // 
            this.cmbUpType.FormattingEnabled = true;
            this.cmbUpType.Location = new System.Drawing.Point(95, 59);
            this.cmbUpType.Name = "cmbUpType";
            this.cmbUpType.Size = new System.Drawing.Size(436, 20);
            this.cmbUpType.TabIndex = 1;
            // 
            // lblUpType
            // 
            this.lblUpType.AutoSize = true;
            this.lblUpType.Location = new System.Drawing.Point(22, 63);
            this.lblUpType.Name = "lblUpType";
            this.lblUpType.Size = new System.Drawing.Size(65, 12);
            this.lblUpType.TabIndex = 50;
            this.lblUpType.Text = "上级类别：";
            // 
            // btnExportExcel
            // 
            this.btnExportExcel.Image = ((System.Drawing.Image)(resources.GetObject("btnExportExcel.Image")));
            this.btnExportExcel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnExportExcel.Location = new System.Drawing.Point(448, 12);
            this.btnExportExcel.Name = "btnExportExcel";
            this.btnExportExcel.Size = new System.Drawing.Size(83, 23);
            this.btnExportExcel.TabIndex = 3;
            this.btnExportExcel.Text = "导出Excel";
            this.btnExportExcel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnExportExcel.UseVisualStyleBackColor = true;
            this.btnExportExcel.Visible = false;
            this.btnExportExcel.Click += new System.EventHandler(this.btnExportExcel_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Image = ((System.Drawing.Image)(resources.GetObject("btnDelete.Image")));
            this.btnDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDelete.Location = new System.Drawing.Point(373, 12);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(61, 23);
            this.btnDelete.TabIndex = 2;
            this.btnDelete.Text = "删 除";
            this.btnDelete.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnSaveAdd
            // 
            this.btnSaveAdd.Image = ((System.Drawing.Image)(resources.GetObject("btnSaveAdd.Image")));
            this.btnSaveAdd.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSaveAdd.Location = new System.Drawing.Point(291, 12);
            this.btnSaveAdd.Name = "btnSaveAdd";
            this.btnSaveAdd.Size = new System.Drawing.Size(56, 23);
            this.btnSaveAdd.TabIndex = 1;
            this.btnSaveAdd.Text = "保存";
            this.btnSaveAdd.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSaveAdd.UseVisualStyleBackColor = true;
            this.btnSaveAdd.Click += new System.EventHandler(this.btnSaveAdd_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Image = ((System.Drawing.Image)(resources.GetObject("btnAdd.Image")));
            this.btnAdd.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAdd.Location = new System.Drawing.Point(205, 12);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(61, 23);
            this.btnAdd.TabIndex = 0;
            this.btnAdd.Text = "新 增";
            this.btnAdd.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // asm_assetCategory_edit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(781, 436);
            this.Controls.Add(this.splitContainer1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "asm_assetCategory_edit";
            this.Text = "资产分类维护";
            this.TransparencyKey = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCategoryCode2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCategoryCode1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.Button btnExportExcel;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnSaveAdd;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.TextBox txtTypeName;
        private System.Windows.Forms.Label lblTypeName;
        private System.Windows.Forms.TextBox txtTypeCode;
        private System.Windows.Forms.Label lblTypeCode;
        private System.Windows.Forms.ComboBox cmbUpType;
        private System.Windows.Forms.Label lblUpType;
        private System.Windows.Forms.Label lblNetsalvagevaluerate;
        private System.Windows.Forms.TextBox txtZhejiuF;
        private System.Windows.Forms.Label lblZhejiuF;
        private System.Windows.Forms.TextBox txtZhejiuS;
        private System.Windows.Forms.Label lblZhejiuS;
        private System.Windows.Forms.ComboBox cmbUnit;
        private System.Windows.Forms.TextBox txtOrder;
        private System.Windows.Forms.Label lblUnit;
        private System.Windows.Forms.Label lblOrder;
        private System.Windows.Forms.ComboBox cmbDepreciation;
        private System.Windows.Forms.Label lbldepreciation;
        private System.Windows.Forms.TextBox txtNetsalvagevaluerate;
        private System.Windows.Forms.TextBox txtCategoryCode1;
        private System.Windows.Forms.Label lblCategoryCode1;
        private System.Windows.Forms.TextBox txtMark1;
        private System.Windows.Forms.Label lblMark1;
        private System.Windows.Forms.TextBox txtMark;
        private System.Windows.Forms.Label lblMark;
        private System.Windows.Forms.PictureBox pbCategoryCode2;
        private System.Windows.Forms.TextBox txtCategoryCode2;
        private System.Windows.Forms.Label lblCategoryCode2;
        private System.Windows.Forms.PictureBox pbCategoryCode1;
        private System.Windows.Forms.Button btnTestSelectCategory;
        private System.Windows.Forms.Label lblCategoryNameSel;
        private System.Windows.Forms.Label lblcategorySelId;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox1;
    }
}
