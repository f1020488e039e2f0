namespace Callemex.Lvc.WinForm
{
    partial class lowvaluesin_edit
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(lowvaluesin_edit));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.label1 = new System.Windows.Forms.Label();
            this.txtUserId = new System.Windows.Forms.TextBox();
            this.pbSelUser = new System.Windows.Forms.PictureBox();
            this.txtUser = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtDeptId = new System.Windows.Forms.TextBox();
            this.pbSelDept = new System.Windows.Forms.PictureBox();
            this.txtDept = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.datein = new System.Windows.Forms.DateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.comType = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtAddressId = new System.Windows.Forms.TextBox();
            this.pbSelAddress = new System.Windows.Forms.PictureBox();
            this.txtAddress = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtProviderId = new System.Windows.Forms.TextBox();
            this.pbSelProvider = new System.Windows.Forms.PictureBox();
            this.txtProvider = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.dateJB = new System.Windows.Forms.DateTimePicker();
            this.label8 = new System.Windows.Forms.Label();
            this.txtInCode = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.assetId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.assetCode = new System.Windows.Forms.DataGridViewLinkColumn();
            this.assetName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sequenceNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.string15 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.string11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.string12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.string13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.string14 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.del = new System.Windows.Forms.DataGridViewLinkColumn();
            this.warningBegin = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.warningEnd = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.butAddDetail = new System.Windows.Forms.Button();
            this.txtCode = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.txtRemark = new System.Windows.Forms.RichTextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.btnConfirm = new System.Windows.Forms.Button();
            this.txtProviderF = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbSelUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSelDept)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSelAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSelProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(22, 77);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "经办人：";
            // 
            // txtUserId
            // 
            this.txtUserId.BackColor = System.Drawing.SystemColors.Control;
            this.txtUserId.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtUserId.ForeColor = System.Drawing.SystemColors.Control;
            this.txtUserId.Location = new System.Drawing.Point(199, 81);
            this.txtUserId.Name = "txtUserId";
            this.txtUserId.Size = new System.Drawing.Size(10, 14);
            this.txtUserId.TabIndex = 109;
            // 
            // pbSelUser
            // 
            this.pbSelUser.Image = ((System.Drawing.Image)(resources.GetObject("pbSelUser.Image")));
            this.pbSelUser.Location = new System.Drawing.Point(173, 75);
            this.pbSelUser.Name = "pbSelUser";
            this.pbSelUser.Size = new System.Drawing.Size(20, 20);
            this.pbSelUser.TabIndex = 108;
            this.pbSelUser.TabStop = false;
            this.pbSelUser.Click += new System.EventHandler(this.pbSelUser_Click);
            // 
            // txtUser
            // 
            this.txtUser.BackColor = System.Drawing.Color.WhiteSmoke;
            this.txtUser.Location = new System.Drawing.Point(71, 74);
            this.txtUser.Name = "txtUser";
            this.txtUser.ReadOnly = true;
            this.txtUser.Size = new System.Drawing.Size(100, 21);
            this.txtUser.TabIndex = 107;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(287, 77);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 110;
            this.label2.Text = "经办部门：";
            // 
            // txtDeptId
            // 
            this.txtDeptId.BackColor = System.Drawing.SystemColors.Control;
            this.txtDeptId.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtDeptId.ForeColor = System.Drawing.SystemColors.Control;
            this.txtDeptId.Location = new System.Drawing.Point(474, 81);
            this.txtDeptId.Name = "txtDeptId";
            this.txtDeptId.Size = new System.Drawing.Size(10, 14);
            this.txtDeptId.TabIndex = 113;
            // 
            // pbSelDept
            // 
            this.pbSelDept.Image = ((System.Drawing.Image)(resources.GetObject("pbSelDept.Image")));
            this.pbSelDept.Location = new System.Drawing.Point(448, 75);
            this.pbSelDept.Name = "pbSelDept";
            this.pbSelDept.Size = new System.Drawing.Size(20, 20);
            this.pbSelDept.TabIndex = 112;
            this.pbSelDept.TabStop = false;
            this.pbSelDept.Click += new System.EventHandler(this.pbSelDept_Click);
            // 
            // txtDept
            // 
            this.txtDept.BackColor = System.Drawing.Color.WhiteSmoke;
            this.txtDept.Location = new System.Drawing.Point(346, 74);
            this.txtDept.Name = "txtDept";
            this.txtDept.ReadOnly = true;
            this.txtDept.Size = new System.Drawing.Size(100, 21);
            this.txtDept.TabIndex = 111;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(527, 15);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 114;
            this.label3.Text = "入库日期：";
            // 
            // datein
            // 
            this.datein.CustomFormat = "yyyy-MM-dd";
            this.datein.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.datein.Location = new System.Drawing.Point(586, 9);
            this.datein.Name = "datein";
            this.datein.Size = new System.Drawing.Size(138, 21);
            this.datein.TabIndex = 115;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(285, 15);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 116;
            this.label4.Text = "入库类型：";
            // 
            // comType
            // 
            this.comType.FormattingEnabled = true;
            this.comType.Location = new System.Drawing.Point(346, 12);
            this.comType.Name = "comType";
            this.comType.Size = new System.Drawing.Size(121, 20);
            this.comType.TabIndex = 117;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 45);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 118;
            this.label5.Text = "入库仓库：";
            // 
            // txtAddressId
            // 
            this.txtAddressId.BackColor = System.Drawing.SystemColors.Control;
            this.txtAddressId.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtAddressId.ForeColor = System.Drawing.SystemColors.Control;
            this.txtAddressId.Location = new System.Drawing.Point(199, 49);
            this.txtAddressId.Name = "txtAddressId";
            this.txtAddressId.Size = new System.Drawing.Size(10, 14);
            this.txtAddressId.TabIndex = 121;
            // 
            // pbSelAddress
            // 
            this.pbSelAddress.Image = ((System.Drawing.Image)(resources.GetObject("pbSelAddress.Image")));
            this.pbSelAddress.Location = new System.Drawing.Point(173, 43);
            this.pbSelAddress.Name = "pbSelAddress";
            this.pbSelAddress.Size = new System.Drawing.Size(20, 20);
            this.pbSelAddress.TabIndex = 120;
            this.pbSelAddress.TabStop = false;
            this.pbSelAddress.Click += new System.EventHandler(this.pbSelAddress_Click);
            // 
            // txtAddress
            // 
            this.txtAddress.BackColor = System.Drawing.Color.WhiteSmoke;
            this.txtAddress.Location = new System.Drawing.Point(71, 42);
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.ReadOnly = true;
            this.txtAddress.Size = new System.Drawing.Size(100, 21);
            this.txtAddress.TabIndex = 119;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(299, 45);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 12);
            this.label6.TabIndex = 122;
            this.label6.Text = "供应商：";
            // 
            // txtProviderId
            // 
            this.txtProviderId.BackColor = System.Drawing.SystemColors.Control;
            this.txtProviderId.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtProviderId.ForeColor = System.Drawing.SystemColors.Control;
            this.txtProviderId.Location = new System.Drawing.Point(726, 48);
            this.txtProviderId.Name = "txtProviderId";
            this.txtProviderId.Size = new System.Drawing.Size(10, 14);
            this.txtProviderId.TabIndex = 125;
            // 
            // pbSelProvider
            // 
            this.pbSelProvider.Image = ((System.Drawing.Image)(resources.GetObject("pbSelProvider.Image")));
            this.pbSelProvider.Location = new System.Drawing.Point(700, 42);
            this.pbSelProvider.Name = "pbSelProvider";
            this.pbSelProvider.Size = new System.Drawing.Size(20, 20);
            this.pbSelProvider.TabIndex = 124;
            this.pbSelProvider.TabStop = false;
            this.pbSelProvider.Click += new System.EventHandler(this.pbSelProvider_Click);
            // 
            // txtProvider
            // 
            this.txtProvider.BackColor = System.Drawing.Color.WhiteSmoke;
            this.txtProvider.Location = new System.Drawing.Point(346, 42);
            this.txtProvider.Name = "txtProvider";
            this.txtProvider.ReadOnly = true;
            this.txtProvider.Size = new System.Drawing.Size(352, 21);
            this.txtProvider.TabIndex = 123;
            this.txtProvider.Leave += new System.EventHandler(this.txtProvider_Leave);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(525, 77);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 12);
            this.label7.TabIndex = 126;
            this.label7.Text = "经办日期：";
            // 
            // dateJB
            // 
            this.dateJB.CustomFormat = "yyyy-MM-dd";
            this.dateJB.Enabled = false;
            this.dateJB.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateJB.Location = new System.Drawing.Point(586, 71);
            this.dateJB.Name = "dateJB";
            this.dateJB.Size = new System.Drawing.Size(122, 21);
            this.dateJB.TabIndex = 127;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(12, 15);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(65, 12);
            this.label8.TabIndex = 128;
            this.label8.Text = "入库单号：";
            // 
            // txtInCode
            // 
            this.txtInCode.Location = new System.Drawing.Point(71, 12);
            this.txtInCode.Name = "txtInCode";
            this.txtInCode.ReadOnly = true;
            this.txtInCode.Size = new System.Drawing.Size(122, 21);
            this.txtInCode.TabIndex = 129;
            // 
            // label9
            // 
            this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label9.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label9.Location = new System.Drawing.Point(14, 176);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(709, 1);
            this.label9.TabIndex = 130;
            this.label9.Text = "label9";
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.assetId,
            this.assetCode,
            this.assetName,
            this.sequenceNumber,
            this.string15,
            this.string11,
            this.string12,
            this.string13,
            this.string14,
            this.del,
            this.warningBegin,
            this.warningEnd});
            this.dataGridView1.Location = new System.Drawing.Point(12, 217);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.Size = new System.Drawing.Size(724, 256);
            this.dataGridView1.TabIndex = 131;
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            this.dataGridView1.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridView1_EditingControlShowing);
            // 
            // assetId
            // 
            this.assetId.DataPropertyName = "assetId";
            this.assetId.HeaderText = "assetId";
            this.assetId.Name = "assetId";
            this.assetId.Visible = false;
            // 
            // assetCode
            // 
            this.assetCode.DataPropertyName = "assetCode";
            this.assetCode.HeaderText = "物品编号";
            this.assetCode.Name = "assetCode";
            this.assetCode.ReadOnly = true;
            // 
            // assetName
            // 
            this.assetName.DataPropertyName = "assetName";
            this.assetName.HeaderText = "物品名称";
            this.assetName.Name = "assetName";
            this.assetName.ReadOnly = true;
            // 
            // sequenceNumber
            // 
            this.sequenceNumber.DataPropertyName = "sequenceNumber";
            this.sequenceNumber.HeaderText = "条码";
            this.sequenceNumber.Name = "sequenceNumber";
            this.sequenceNumber.ReadOnly = true;
            // 
            // string15
            // 
            this.string15.DataPropertyName = "string15";
            this.string15.HeaderText = "库存数量";
            this.string15.Name = "string15";
            this.string15.ReadOnly = true;
            // 
            // string11
            // 
            this.string11.DataPropertyName = "string11";
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            dataGridViewCellStyle1.Format = "N0";
            dataGridViewCellStyle1.NullValue = null;
            this.string11.DefaultCellStyle = dataGridViewCellStyle1;
            this.string11.HeaderText = "入库数量";
            this.string11.Name = "string11";
            this.string11.Width = 80;
            // 
            // string12
            // 
            this.string12.DataPropertyName = "string12";
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            dataGridViewCellStyle2.Format = "N2";
            dataGridViewCellStyle2.NullValue = null;
            this.string12.DefaultCellStyle = dataGridViewCellStyle2;
            this.string12.HeaderText = "单价";
            this.string12.Name = "string12";
            this.string12.Width = 80;
            // 
            // string13
            // 
            this.string13.DataPropertyName = "string13";
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            dataGridViewCellStyle3.Format = "N2";
            dataGridViewCellStyle3.NullValue = null;
            this.string13.DefaultCellStyle = dataGridViewCellStyle3;
            this.string13.HeaderText = "金额";
            this.string13.Name = "string13";
            this.string13.Width = 80;
            // 
            // string14
            // 
            this.string14.DataPropertyName = "string14";
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.string14.DefaultCellStyle = dataGridViewCellStyle4;
            this.string14.HeaderText = "备注";
            this.string14.Name = "string14";
            this.string14.Width = 140;
            // 
            // del
            // 
            this.del.HeaderText = " ";
            this.del.Name = "del";
            this.del.ReadOnly = true;
            this.del.Text = "删除";
            this.del.ToolTipText = "删除";
            this.del.UseColumnTextForLinkValue = true;
            this.del.Width = 40;
            // 
            // warningBegin
            // 
            this.warningBegin.DataPropertyName = "warningBegin";
            this.warningBegin.HeaderText = "warningBegin";
            this.warningBegin.Name = "warningBegin";
            this.warningBegin.Visible = false;
            // 
            // warningEnd
            // 
            this.warningEnd.DataPropertyName = "warningEnd";
            this.warningEnd.HeaderText = "warningEnd";
            this.warningEnd.Name = "warningEnd";
            this.warningEnd.Visible = false;
            // 
            // btnCancel
            // 
            this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
            this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancel.Location = new System.Drawing.Point(411, 479);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(63, 23);
            this.btnCancel.TabIndex = 145;
            this.btnCancel.Text = "取 消";
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Image = ((System.Drawing.Image)(resources.GetObject("btnSave.Image")));
            this.btnSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSave.Location = new System.Drawing.Point(240, 479);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(63, 23);
            this.btnSave.TabIndex = 144;
            this.btnSave.Text = "保 存";
            this.btnSave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.butAddDetail);
            this.panel1.Controls.Add(this.txtCode);
            this.panel1.Controls.Add(this.label10);
            this.panel1.Location = new System.Drawing.Point(371, 180);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(365, 31);
            this.panel1.TabIndex = 147;
            // 
            // butAddDetail
            // 
            this.butAddDetail.Location = new System.Drawing.Point(276, 3);
            this.butAddDetail.Name = "butAddDetail";
            this.butAddDetail.Size = new System.Drawing.Size(75, 23);
            this.butAddDetail.TabIndex = 2;
            this.butAddDetail.Text = "新增明细";
            this.butAddDetail.UseVisualStyleBackColor = true;
            this.butAddDetail.Click += new System.EventHandler(this.butAddDetail_Click);
            // 
            // txtCode
            // 
            this.txtCode.Location = new System.Drawing.Point(81, 5);
            this.txtCode.Name = "txtCode";
            this.txtCode.Size = new System.Drawing.Size(175, 21);
            this.txtCode.TabIndex = 1;
            this.txtCode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCode_KeyPress);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(24, 8);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(65, 12);
            this.label10.TabIndex = 0;
            this.label10.Text = "扫描条码：";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(34, 109);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(41, 12);
            this.label11.TabIndex = 148;
            this.label11.Text = "备注：";
            // 
            // txtRemark
            // 
            this.txtRemark.Location = new System.Drawing.Point(71, 101);
            this.txtRemark.Name = "txtRemark";
            this.txtRemark.Size = new System.Drawing.Size(649, 72);
            this.txtRemark.TabIndex = 149;
            this.txtRemark.Text = "";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.ForeColor = System.Drawing.Color.Red;
            this.label12.Location = new System.Drawing.Point(271, 15);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(11, 12);
            this.label12.TabIndex = 150;
            this.label12.Text = "*";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.ForeColor = System.Drawing.Color.Red;
            this.label13.Location = new System.Drawing.Point(2, 45);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(11, 12);
            this.label13.TabIndex = 151;
            this.label13.Text = "*";
            // 
            // btnConfirm
            // 
            this.btnConfirm.Image = ((System.Drawing.Image)(resources.GetObject("btnConfirm.Image")));
            this.btnConfirm.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnConfirm.Location = new System.Drawing.Point(324, 479);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(68, 23);
            this.btnConfirm.TabIndex = 152;
            this.btnConfirm.Text = "确  认";
            this.btnConfirm.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnConfirm.UseVisualStyleBackColor = true;
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // txtProviderF
            // 
            this.txtProviderF.BackColor = System.Drawing.SystemColors.Control;
            this.txtProviderF.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtProviderF.ForeColor = System.Drawing.Color.White;
            this.txtProviderF.Location = new System.Drawing.Point(710, 75);
            this.txtProviderF.Name = "txtProviderF";
            this.txtProviderF.Size = new System.Drawing.Size(10, 14);
            this.txtProviderF.TabIndex = 153;
            // 
            // lowvaluesin_edit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(741, 504);
            this.Controls.Add(this.txtProviderF);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.txtRemark);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.txtInCode);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.dateJB);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.txtProviderId);
            this.Controls.Add(this.pbSelProvider);
            this.Controls.Add(this.txtProvider);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtAddressId);
            this.Controls.Add(this.pbSelAddress);
            this.Controls.Add(this.txtAddress);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.comType);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.datein);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtDeptId);
            this.Controls.Add(this.pbSelDept);
            this.Controls.Add(this.txtDept);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtUserId);
            this.Controls.Add(this.pbSelUser);
            this.Controls.Add(this.txtUser);
            this.Controls.Add(this.label1);
            this.Name = "lowvaluesin_edit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "物品入库登记";
            this.Load += new System.EventHandler(this.lowvaluesin_edit_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pbSelUser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSelDept)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSelAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSelProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtUserId;
        private System.Windows.Forms.PictureBox pbSelUser;
        private System.Windows.Forms.TextBox txtUser;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtDeptId;
        private System.Windows.Forms.PictureBox pbSelDept;
        private System.Windows.Forms.TextBox txtDept;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DateTimePicker datein;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox comType;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtAddressId;
        private System.Windows.Forms.PictureBox pbSelAddress;
        private System.Windows.Forms.TextBox txtAddress;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtProviderId;
        private System.Windows.Forms.PictureBox pbSelProvider;
        private System.Windows.Forms.TextBox txtProvider;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.DateTimePicker dateJB;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtInCode;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button butAddDetail;
        private System.Windows.Forms.TextBox txtCode;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.RichTextBox txtRemark;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.DataGridViewTextBoxColumn assetId;
        private System.Windows.Forms.DataGridViewLinkColumn assetCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn assetName;
        private System.Windows.Forms.DataGridViewTextBoxColumn sequenceNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn string15;
        private System.Windows.Forms.DataGridViewTextBoxColumn string11;
        private System.Windows.Forms.DataGridViewTextBoxColumn string12;
        private System.Windows.Forms.DataGridViewTextBoxColumn string13;
        private System.Windows.Forms.DataGridViewTextBoxColumn string14;
        private System.Windows.Forms.DataGridViewLinkColumn del;
        private System.Windows.Forms.DataGridViewTextBoxColumn warningBegin;
        private System.Windows.Forms.DataGridViewTextBoxColumn warningEnd;
        private System.Windows.Forms.Button btnConfirm;
        private System.Windows.Forms.TextBox txtProviderF;
    }
}
