namespace Callemex.Asm.WinForm
{
    partial class eam_mgt_edit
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
            if (disposing && components != null)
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(eam_mgt_edit));
            this.panel1 = new System.Windows.Forms.Panel();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.pbCode = new System.Windows.Forms.PictureBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label25 = new System.Windows.Forms.Label();
            this.lbl_assetCode = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.txtRemark10 = new System.Windows.Forms.TextBox();
            this.lbl_str19 = new System.Windows.Forms.Label();
            this.txtRemark9 = new System.Windows.Forms.TextBox();
            this.lbl_str18 = new System.Windows.Forms.Label();
            this.txtRemark8 = new System.Windows.Forms.TextBox();
            this.lbl_str17 = new System.Windows.Forms.Label();
            this.txtRemark7 = new System.Windows.Forms.TextBox();
            this.lbl_str16 = new System.Windows.Forms.Label();
            this.txtRemark6 = new System.Windows.Forms.TextBox();
            this.lbl_str15 = new System.Windows.Forms.Label();
            this.txtRemark5 = new System.Windows.Forms.TextBox();
            this.lbl_str14 = new System.Windows.Forms.Label();
            this.txtRemark4 = new System.Windows.Forms.TextBox();
            this.lbl_str13 = new System.Windows.Forms.Label();
            this.txtRemark3 = new System.Windows.Forms.TextBox();
            this.lbl_str12 = new System.Windows.Forms.Label();
            this.txtRemark2 = new System.Windows.Forms.TextBox();
            this.lbl_str11 = new System.Windows.Forms.Label();
            this.txtRemark1 = new System.Windows.Forms.TextBox();
            this.lbl_str10 = new System.Windows.Forms.Label();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.linkAttach = new System.Windows.Forms.LinkLabel();
            this.pbImg = new System.Windows.Forms.PictureBox();
            this.linkImg = new System.Windows.Forms.LinkLabel();
            this.btnCopySave = new System.Windows.Forms.Button();
            this.btnSaveAdd = new System.Windows.Forms.Button();
            this.label30 = new System.Windows.Forms.Label();
            this.pbSelCategory = new System.Windows.Forms.PictureBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.label29 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.pbSelDept = new System.Windows.Forms.PictureBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.pbSelManageDept = new System.Windows.Forms.PictureBox();
            this.txtMDeptName = new System.Windows.Forms.TextBox();
            this.lbl_str28 = new System.Windows.Forms.Label();
            this.txtFactory = new System.Windows.Forms.TextBox();
            this.lbl_factoryName = new System.Windows.Forms.Label();
            this.txtProvider = new System.Windows.Forms.TextBox();
            this.lbl_providerName = new System.Windows.Forms.Label();
            this.txtXuliehao = new System.Windows.Forms.TextBox();
            this.lbl_str9 = new System.Windows.Forms.Label();
            this.txtYongtu = new System.Windows.Forms.TextBox();
            this.lbl_assetPurpose = new System.Windows.Forms.Label();
            this.txtUseMonth = new System.Windows.Forms.TextBox();
            this.lbl_purchaseDt = new System.Windows.Forms.Label();
            this.txtMeno = new System.Windows.Forms.TextBox();
            this.lbl_memo = new System.Windows.Forms.Label();
            this.cbState = new System.Windows.Forms.ComboBox();
            this.lbl_status = new System.Windows.Forms.Label();
            this.txtAddress = new System.Windows.Forms.TextBox();
            this.lbl_str8 = new System.Windows.Forms.Label();
            this.txtDeptName = new System.Windows.Forms.TextBox();
            this.lbl_useDeptId = new System.Windows.Forms.Label();
            this.pbSelUser = new System.Windows.Forms.PictureBox();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.lbl_useUserId = new System.Windows.Forms.Label();
            this.txtQuantity = new System.Windows.Forms.TextBox();
            this.lbl_quantity = new System.Windows.Forms.Label();
            this.cbUnit = new System.Windows.Forms.ComboBox();
            this.lbl_measureUnit = new System.Windows.Forms.Label();
            this.cbAddType = new System.Windows.Forms.ComboBox();
            this.lbl_addMode = new System.Windows.Forms.Label();
            this.txtOriginalValue = new System.Windows.Forms.TextBox();
            this.lbl_assetOriWorth = new System.Windows.Forms.Label();
            this.txtBrand = new System.Windows.Forms.TextBox();
            this.lbl_brand = new System.Windows.Forms.Label();
            this.txtStandard = new System.Windows.Forms.TextBox();
            this.lbl_standard = new System.Windows.Forms.Label();
            this.cbAssetType = new System.Windows.Forms.ComboBox();
            this.txtCategory = new System.Windows.Forms.TextBox();
            this.lbl_category = new System.Windows.Forms.Label();
            this.lbl_assetType = new System.Windows.Forms.Label();
            this.lbl_insDt = new System.Windows.Forms.Label();
            this.dtpBuyDate = new System.Windows.Forms.DateTimePicker();
            this.txtAssetName = new System.Windows.Forms.TextBox();
            this.txtOldAstCode = new System.Windows.Forms.TextBox();
            this.lbl_assetOriCode = new System.Windows.Forms.Label();
            this.txtAssetCode = new System.Windows.Forms.TextBox();
            this.lbl_assetName = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbImg)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSelCategory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSelDept)).BeginInit();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbSelManageDept)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSelUser)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.AutoScroll = true;
            this.panel1.Controls.Add(this.button2);
            this.panel1.Controls.Add(this.button1);
            this.panel1.Controls.Add(this.pbCode);
            this.panel1.Controls.Add(this.pictureBox4);
            this.panel1.Controls.Add(this.pictureBox3);
            this.panel1.Controls.Add(this.pictureBox2);
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Controls.Add(this.label25);
            this.panel1.Controls.Add(this.lbl_assetCode);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.flowLayoutPanel1);
            this.panel1.Controls.Add(this.linkAttach);
            this.panel1.Controls.Add(this.pbImg);
            this.panel1.Controls.Add(this.linkImg);
            this.panel1.Controls.Add(this.btnCopySave);
            this.panel1.Controls.Add(this.btnSaveAdd);
            this.panel1.Controls.Add(this.label30);
            this.panel1.Controls.Add(this.pbSelCategory);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnSave);
            this.panel1.Controls.Add(this.label29);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.pbSelDept);
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.txtMeno);
            this.panel1.Controls.Add(this.lbl_memo);
            this.panel1.Controls.Add(this.cbState);
            this.panel1.Controls.Add(this.lbl_status);
            this.panel1.Controls.Add(this.txtAddress);
            this.panel1.Controls.Add(this.lbl_str8);
            this.panel1.Controls.Add(this.txtDeptName);
            this.panel1.Controls.Add(this.lbl_useDeptId);
            this.panel1.Controls.Add(this.pbSelUser);
            this.panel1.Controls.Add(this.txtUserName);
            this.panel1.Controls.Add(this.lbl_useUserId);
            this.panel1.Controls.Add(this.txtQuantity);
            this.panel1.Controls.Add(this.lbl_quantity);
            this.panel1.Controls.Add(this.cbUnit);
            this.panel1.Controls.Add(this.lbl_measureUnit);
            this.panel1.Controls.Add(this.cbAddType);
            this.panel1.Controls.Add(this.lbl_addMode);
            this.panel1.Controls.Add(this.txtOriginalValue);
            this.panel1.Controls.Add(this.lbl_assetOriWorth);
            this.panel1.Controls.Add(this.txtBrand);
            this.panel1.Controls.Add(this.lbl_brand);
            this.panel1.Controls.Add(this.txtStandard);
            this.panel1.Controls.Add(this.lbl_standard);
            this.panel1.Controls.Add(this.cbAssetType);
            this.panel1.Controls.Add(this.txtCategory);
            this.panel1.Controls.Add(this.lbl_category);
            this.panel1.Controls.Add(this.lbl_assetType);
            this.panel1.Controls.Add(this.lbl_insDt);
            this.panel1.Controls.Add(this.dtpBuyDate);
            this.panel1.Controls.Add(this.txtAssetName);
            this.panel1.Controls.Add(this.txtOldAstCode);
            this.panel1.Controls.Add(this.lbl_assetOriCode);
            this.panel1.Controls.Add(this.txtAssetCode);
            this.panel1.Controls.Add(this.lbl_assetName);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(791, 686);
            this.panel1.TabIndex = 0;
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(306, 146);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(30, 21);
            this.button2.TabIndex = 144;
            this.button2.Text = "+";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(276, 146);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(30, 21);
            this.button1.TabIndex = 143;
            this.button1.Text = "-";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // pbCode
            // 
            this.pbCode.Image = ((System.Drawing.Image)(resources.GetObject("pbCode.Image")));
            this.pbCode.Location = new System.Drawing.Point(18, 12);
            this.pbCode.Name = "pbCode";
            this.pbCode.Size = new System.Drawing.Size(16, 16);
            this.pbCode.TabIndex = 142;
            this.pbCode.TabStop = false;
            // 
            // pictureBox4
            // 
            this.pictureBox4.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox4.Image")));
            this.pictureBox4.Location = new System.Drawing.Point(424, 121);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(16, 16);
            this.pictureBox4.TabIndex = 141;
            this.pictureBox4.TabStop = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
            this.pictureBox3.Location = new System.Drawing.Point(19, 121);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(16, 16);
            this.pictureBox3.TabIndex = 140;
            this.pictureBox3.TabStop = false;
            this.pictureBox3.Visible = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(424, 66);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(16, 16);
            this.pictureBox2.TabIndex = 139;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(19, 39);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(16, 16);
            this.pictureBox1.TabIndex = 138;
            this.pictureBox1.TabStop = false;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.BackColor = System.Drawing.Color.Transparent;
            this.label25.Location = new System.Drawing.Point(24, 381);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(53, 12);
            this.label25.TabIndex = 132;
            this.label25.Text = "备用信息";
            // 
            // lbl_assetCode
            // 
            this.lbl_assetCode.AutoSize = true;
            this.lbl_assetCode.Location = new System.Drawing.Point(34, 15);
            this.lbl_assetCode.Name = "lbl_assetCode";
            this.lbl_assetCode.Size = new System.Drawing.Size(65, 12);
            this.lbl_assetCode.TabIndex = 111;
            this.lbl_assetCode.Text = "资产编号：";
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.txtRemark10);
            this.panel2.Controls.Add(this.lbl_str19);
            this.panel2.Controls.Add(this.txtRemark9);
            this.panel2.Controls.Add(this.lbl_str18);
            this.panel2.Controls.Add(this.txtRemark8);
            this.panel2.Controls.Add(this.lbl_str17);
            this.panel2.Controls.Add(this.txtRemark7);
            this.panel2.Controls.Add(this.lbl_str16);
            this.panel2.Controls.Add(this.txtRemark6);
            this.panel2.Controls.Add(this.lbl_str15);
            this.panel2.Controls.Add(this.txtRemark5);
            this.panel2.Controls.Add(this.lbl_str14);
            this.panel2.Controls.Add(this.txtRemark4);
            this.panel2.Controls.Add(this.lbl_str13);
            this.panel2.Controls.Add(this.txtRemark3);
            this.panel2.Controls.Add(this.lbl_str12);
            this.panel2.Controls.Add(this.txtRemark2);
            this.panel2.Controls.Add(this.lbl_str11);
            this.panel2.Controls.Add(this.txtRemark1);
            this.panel2.Controls.Add(this.lbl_str10);
            this.panel2.Location = new System.Drawing.Point(19, 387);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(734, 157);
            this.panel2.TabIndex = 109;
            // 
            // txtRemark10
            // 
            this.txtRemark10.Location = new System.Drawing.Point(494, 125);
            this.txtRemark10.Name = "txtRemark10";
            this.txtRemark10.Size = new System.Drawing.Size(230, 21);
            this.txtRemark10.TabIndex = 35;
            // 
            // lbl_str19
            // 
            this.lbl_str19.AutoSize = true;
            this.lbl_str19.Location = new System.Drawing.Point(433, 128);
            this.lbl_str19.Name = "lbl_str19";
            this.lbl_str19.Size = new System.Drawing.Size(59, 12);
            this.lbl_str19.TabIndex = 88;
            this.lbl_str19.Text = "lbl_str19";
            // 
            // txtRemark9
            // 
            this.txtRemark9.Location = new System.Drawing.Point(87, 125);
            this.txtRemark9.Name = "txtRemark9";
            this.txtRemark9.Size = new System.Drawing.Size(230, 21);
            this.txtRemark9.TabIndex = 34;
            // 
            // lbl_str18
            // 
            this.lbl_str18.AutoSize = true;
            this.lbl_str18.Location = new System.Drawing.Point(32, 128);
            this.lbl_str18.Name = "lbl_str18";
            this.lbl_str18.Size = new System.Drawing.Size(59, 12);
            this.lbl_str18.TabIndex = 87;
            this.lbl_str18.Text = "lbl_str18";
            // 
            // txtRemark8
            // 
            this.txtRemark8.Location = new System.Drawing.Point(494, 98);
            this.txtRemark8.Name = "txtRemark8";
            this.txtRemark8.Size = new System.Drawing.Size(230, 21);
            this.txtRemark8.TabIndex = 33;
            // 
            // lbl_str17
            // 
            this.lbl_str17.AutoSize = true;
            this.lbl_str17.Location = new System.Drawing.Point(440, 101);
            this.lbl_str17.Name = "lbl_str17";
            this.lbl_str17.Size = new System.Drawing.Size(59, 12);
            this.lbl_str17.TabIndex = 86;
            this.lbl_str17.Text = "lbl_str17";
            // 
            // txtRemark7
            // 
            this.txtRemark7.Location = new System.Drawing.Point(87, 98);
            this.txtRemark7.Name = "txtRemark7";
            this.txtRemark7.Size = new System.Drawing.Size(230, 21);
            this.txtRemark7.TabIndex = 32;
            // 
            // lbl_str16
            // 
            this.lbl_str16.AutoSize = true;
            this.lbl_str16.Location = new System.Drawing.Point(32, 101);
            this.lbl_str16.Name = "lbl_str16";
            this.lbl_str16.Size = new System.Drawing.Size(59, 12);
            this.lbl_str16.TabIndex = 85;
            this.lbl_str16.Text = "lbl_str16";
            // 
            // txtRemark6
            // 
            this.txtRemark6.Location = new System.Drawing.Point(494, 71);
            this.txtRemark6.Name = "txtRemark6";
            this.txtRemark6.Size = new System.Drawing.Size(230, 21);
            this.txtRemark6.TabIndex = 31;
            // 
            // lbl_str15
            // 
            this.lbl_str15.AutoSize = true;
            this.lbl_str15.Location = new System.Drawing.Point(440, 74);
            this.lbl_str15.Name = "lbl_str15";
            this.lbl_str15.Size = new System.Drawing.Size(59, 12);
            this.lbl_str15.TabIndex = 84;
            this.lbl_str15.Text = "lbl_str15";
            // 
            // txtRemark5
            // 
            this.txtRemark5.Location = new System.Drawing.Point(87, 71);
            this.txtRemark5.Name = "txtRemark5";
            this.txtRemark5.Size = new System.Drawing.Size(230, 21);
            this.txtRemark5.TabIndex = 30;
            // 
            // lbl_str14
            // 
            this.lbl_str14.AutoSize = true;
            this.lbl_str14.Location = new System.Drawing.Point(32, 74);
            this.lbl_str14.Name = "lbl_str14";
            this.lbl_str14.Size = new System.Drawing.Size(59, 12);
            this.lbl_str14.TabIndex = 83;
            this.lbl_str14.Text = "lbl_str14";
            // 
            // txtRemark4
            // 
            this.txtRemark4.Location = new System.Drawing.Point(494, 43);
            this.txtRemark4.Name = "txtRemark4";
            this.txtRemark4.Size = new System.Drawing.Size(230, 21);
            this.txtRemark4.TabIndex = 29;
            // 
            // lbl_str13
            // 
            this.lbl_str13.AutoSize = true;
            this.lbl_str13.Location = new System.Drawing.Point(440, 46);
            this.lbl_str13.Name = "lbl_str13";
            this.lbl_str13.Size = new System.Drawing.Size(59, 12);
            this.lbl_str13.TabIndex = 82;
            this.lbl_str13.Text = "lbl_str13";
            // 
            // txtRemark3
            // 
            this.txtRemark3.Location = new System.Drawing.Point(87, 43);
            this.txtRemark3.Name = "txtRemark3";
            this.txtRemark3.Size = new System.Drawing.Size(230, 21);
            this.txtRemark3.TabIndex = 28;
            // 
            // lbl_str12
            // 
            this.lbl_str12.AutoSize = true;
            this.lbl_str12.Location = new System.Drawing.Point(32, 46);
            this.lbl_str12.Name = "lbl_str12";
            this.lbl_str12.Size = new System.Drawing.Size(59, 12);
            this.lbl_str12.TabIndex = 81;
            this.lbl_str12.Text = "lbl_str12";
            // 
            // txtRemark2
            // 
            this.txtRemark2.Location = new System.Drawing.Point(493, 16);
            this.txtRemark2.Name = "txtRemark2";
            this.txtRemark2.Size = new System.Drawing.Size(229, 21);
            this.txtRemark2.TabIndex = 27;
            // 
            // lbl_str11
            // 
            this.lbl_str11.AutoSize = true;
            this.lbl_str11.Location = new System.Drawing.Point(439, 19);
            this.lbl_str11.Name = "lbl_str11";
            this.lbl_str11.Size = new System.Drawing.Size(59, 12);
            this.lbl_str11.TabIndex = 80;
            this.lbl_str11.Text = "lbl_str11";
            // 
            // txtRemark1
            // 
            this.txtRemark1.Location = new System.Drawing.Point(86, 16);
            this.txtRemark1.Name = "txtRemark1";
            this.txtRemark1.Size = new System.Drawing.Size(230, 21);
            this.txtRemark1.TabIndex = 26;
            // 
            // lbl_str10
            // 
            this.lbl_str10.AutoSize = true;
            this.lbl_str10.Location = new System.Drawing.Point(31, 19);
            this.lbl_str10.Name = "lbl_str10";
            this.lbl_str10.Size = new System.Drawing.Size(59, 12);
            this.lbl_str10.TabIndex = 79;
            this.lbl_str10.Text = "lbl_str10";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Location = new System.Drawing.Point(461, 552);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(291, 113);
            this.flowLayoutPanel1.TabIndex = 137;
            // 
            // linkAttach
            // 
            this.linkAttach.AutoSize = true;
            this.linkAttach.Location = new System.Drawing.Point(406, 552);
            this.linkAttach.Name = "linkAttach";
            this.linkAttach.Size = new System.Drawing.Size(53, 12);
            this.linkAttach.TabIndex = 136;
            this.linkAttach.TabStop = true;
            this.linkAttach.Text = "上传附件";
            this.linkAttach.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkAttach_LinkClicked);
            // 
            // pbImg
            // 
            this.pbImg.Location = new System.Drawing.Point(80, 552);
            this.pbImg.Name = "pbImg";
            this.pbImg.Size = new System.Drawing.Size(255, 113);
            this.pbImg.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbImg.TabIndex = 135;
            this.pbImg.TabStop = false;
            // 
            // linkImg
            // 
            this.linkImg.AutoSize = true;
            this.linkImg.Location = new System.Drawing.Point(21, 552);
            this.linkImg.Name = "linkImg";
            this.linkImg.Size = new System.Drawing.Size(53, 12);
            this.linkImg.TabIndex = 134;
            this.linkImg.TabStop = true;
            this.linkImg.Text = "资产图片";
            this.linkImg.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkImg_LinkClicked);
            // 
            // btnCopySave
            // 
            this.btnCopySave.Image = ((System.Drawing.Image)(resources.GetObject("btnCopySave.Image")));
            this.btnCopySave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCopySave.Location = new System.Drawing.Point(408, 682);
            this.btnCopySave.Name = "btnCopySave";
            this.btnCopySave.Size = new System.Drawing.Size(139, 23);
            this.btnCopySave.TabIndex = 106;
            this.btnCopySave.Text = "保存并录入相同资产";
            this.btnCopySave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnCopySave.UseVisualStyleBackColor = true;
            this.btnCopySave.Click += new System.EventHandler(this.btnCopySave_Click);
            // 
            // btnSaveAdd
            // 
            this.btnSaveAdd.Image = ((System.Drawing.Image)(resources.GetObject("btnSaveAdd.Image")));
            this.btnSaveAdd.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSaveAdd.Location = new System.Drawing.Point(177, 682);
            this.btnSaveAdd.Name = "btnSaveAdd";
            this.btnSaveAdd.Size = new System.Drawing.Size(90, 23);
            this.btnSaveAdd.TabIndex = 105;
            this.btnSaveAdd.Text = "保存并新增";
            this.btnSaveAdd.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSaveAdd.UseVisualStyleBackColor = true;
            this.btnSaveAdd.Click += new System.EventHandler(this.btnSaveAdd_Click);
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(429, 123);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(11, 12);
            this.label30.TabIndex = 122;
            this.label30.Text = "*";
            // 
            // pbSelCategory
            // 
            this.pbSelCategory.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbSelCategory.Image = ((System.Drawing.Image)(resources.GetObject("pbSelCategory.Image")));
            this.pbSelCategory.Location = new System.Drawing.Point(721, 64);
            this.pbSelCategory.Name = "pbSelCategory";
            this.pbSelCategory.Size = new System.Drawing.Size(20, 20);
            this.pbSelCategory.TabIndex = 133;
            this.pbSelCategory.TabStop = false;
            this.pbSelCategory.Click += new System.EventHandler(this.pbSelCategory_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
            this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancel.Location = new System.Drawing.Point(584, 682);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(63, 23);
            this.btnCancel.TabIndex = 107;
            this.btnCancel.Text = "取 消";
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Image = ((System.Drawing.Image)(resources.GetObject("btnSave.Image")));
            this.btnSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSave.Location = new System.Drawing.Point(306, 682);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(63, 23);
            this.btnSave.TabIndex = 102;
            this.btnSave.Text = "保 存";
            this.btnSave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(429, 68);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(11, 12);
            this.label29.TabIndex = 116;
            this.label29.Text = "*";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Location = new System.Drawing.Point(24, 272);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(77, 12);
            this.label8.TabIndex = 131;
            this.label8.Text = "资产附加信息";
            // 
            // pbSelDept
            // 
            this.pbSelDept.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbSelDept.Image = ((System.Drawing.Image)(resources.GetObject("pbSelDept.Image")));
            this.pbSelDept.Location = new System.Drawing.Point(721, 172);
            this.pbSelDept.Name = "pbSelDept";
            this.pbSelDept.Size = new System.Drawing.Size(20, 20);
            this.pbSelDept.TabIndex = 104;
            this.pbSelDept.TabStop = false;
            this.pbSelDept.Click += new System.EventHandler(this.pbSelDept_Click);
            // 
            // panel3
            // 
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Controls.Add(this.pbSelManageDept);
            this.panel3.Controls.Add(this.txtMDeptName);
            this.panel3.Controls.Add(this.lbl_str28);
            this.panel3.Controls.Add(this.txtFactory);
            this.panel3.Controls.Add(this.lbl_factoryName);
            this.panel3.Controls.Add(this.txtProvider);
            this.panel3.Controls.Add(this.lbl_providerName);
            this.panel3.Controls.Add(this.txtXuliehao);
            this.panel3.Controls.Add(this.lbl_str9);
            this.panel3.Controls.Add(this.txtYongtu);
            this.panel3.Controls.Add(this.lbl_assetPurpose);
            this.panel3.Controls.Add(this.txtUseMonth);
            this.panel3.Controls.Add(this.lbl_purchaseDt);
            this.panel3.Location = new System.Drawing.Point(19, 279);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(734, 99);
            this.panel3.TabIndex = 108;
            // 
            // pbSelManageDept
            // 
            this.pbSelManageDept.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbSelManageDept.Image = ((System.Drawing.Image)(resources.GetObject("pbSelManageDept.Image")));
            this.pbSelManageDept.Location = new System.Drawing.Point(701, 70);
            this.pbSelManageDept.Name = "pbSelManageDept";
            this.pbSelManageDept.Size = new System.Drawing.Size(20, 20);
            this.pbSelManageDept.TabIndex = 145;
            this.pbSelManageDept.TabStop = false;
            this.pbSelManageDept.Click += new System.EventHandler(this.pbSelManageDept_Click);
            // 
            // txtMDeptName
            // 
            this.txtMDeptName.Location = new System.Drawing.Point(494, 70);
            this.txtMDeptName.Name = "txtMDeptName";
            this.txtMDeptName.ReadOnly = true;
            this.txtMDeptName.Size = new System.Drawing.Size(197, 21);
            this.txtMDeptName.TabIndex = 23;
            // 
            // lbl_str28
            // 
            this.lbl_str28.AutoSize = true;
            this.lbl_str28.Location = new System.Drawing.Point(421, 73);
            this.lbl_str28.Name = "lbl_str28";
            this.lbl_str28.Size = new System.Drawing.Size(65, 12);
            this.lbl_str28.TabIndex = 77;
            this.lbl_str28.Text = "管理部门：";
            // 
            // txtFactory
            // 
            this.txtFactory.Location = new System.Drawing.Point(87, 70);
            this.txtFactory.Name = "txtFactory";
            this.txtFactory.Size = new System.Drawing.Size(230, 21);
            this.txtFactory.TabIndex = 22;
            // 
            // lbl_factoryName
            // 
            this.lbl_factoryName.AutoSize = true;
            this.lbl_factoryName.Location = new System.Drawing.Point(16, 74);
            this.lbl_factoryName.Name = "lbl_factoryName";
            this.lbl_factoryName.Size = new System.Drawing.Size(65, 12);
            this.lbl_factoryName.TabIndex = 75;
            this.lbl_factoryName.Text = "生产厂家：";
            // 
            // txtProvider
            // 
            this.txtProvider.Location = new System.Drawing.Point(87, 43);
            this.txtProvider.Name = "txtProvider";
            this.txtProvider.Size = new System.Drawing.Size(230, 21);
            this.txtProvider.TabIndex = 20;
            // 
            // lbl_providerName
            // 
            this.lbl_providerName.AutoSize = true;
            this.lbl_providerName.Location = new System.Drawing.Point(27, 46);
            this.lbl_providerName.Name = "lbl_providerName";
            this.lbl_providerName.Size = new System.Drawing.Size(53, 12);
            this.lbl_providerName.TabIndex = 74;
            this.lbl_providerName.Text = "供应商：";
            // 
            // txtXuliehao
            // 
            this.txtXuliehao.Location = new System.Drawing.Point(494, 43);
            this.txtXuliehao.Name = "txtXuliehao";
            this.txtXuliehao.Size = new System.Drawing.Size(230, 21);
            this.txtXuliehao.TabIndex = 21;
            // 
            // lbl_str9
            // 
            this.lbl_str9.AutoSize = true;
            this.lbl_str9.Location = new System.Drawing.Point(434, 46);
            this.lbl_str9.Name = "lbl_str9";
            this.lbl_str9.Size = new System.Drawing.Size(53, 12);
            this.lbl_str9.TabIndex = 73;
            this.lbl_str9.Text = "序列号：";
            // 
            // txtYongtu
            // 
            this.txtYongtu.Location = new System.Drawing.Point(493, 16);
            this.txtYongtu.Name = "txtYongtu";
            this.txtYongtu.Size = new System.Drawing.Size(230, 21);
            this.txtYongtu.TabIndex = 19;
            // 
            // lbl_assetPurpose
            // 
            this.lbl_assetPurpose.AutoSize = true;
            this.lbl_assetPurpose.Location = new System.Drawing.Point(422, 19);
            this.lbl_assetPurpose.Name = "lbl_assetPurpose";
            this.lbl_assetPurpose.Size = new System.Drawing.Size(65, 12);
            this.lbl_assetPurpose.TabIndex = 72;
            this.lbl_assetPurpose.Text = "资产用途：";
            // 
            // txtUseMonth
            // 
            this.txtUseMonth.Location = new System.Drawing.Point(86, 16);
            this.txtUseMonth.Name = "txtUseMonth";
            this.txtUseMonth.Size = new System.Drawing.Size(230, 21);
            this.txtUseMonth.TabIndex = 18;
            this.txtUseMonth.TextChanged += new System.EventHandler(this.txtUseMonth_TextChanged);
            this.txtUseMonth.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtUseMonth_KeyDown);
            // 
            // lbl_purchaseDt
            // 
            this.lbl_purchaseDt.AutoSize = true;
            this.lbl_purchaseDt.Location = new System.Drawing.Point(15, 19);
            this.lbl_purchaseDt.Name = "lbl_purchaseDt";
            this.lbl_purchaseDt.Size = new System.Drawing.Size(65, 12);
            this.lbl_purchaseDt.TabIndex = 70;
            this.lbl_purchaseDt.Text = "使用月限：";
            // 
            // txtMeno
            // 
            this.txtMeno.Location = new System.Drawing.Point(104, 226);
            this.txtMeno.Multiline = true;
            this.txtMeno.Name = "txtMeno";
            this.txtMeno.Size = new System.Drawing.Size(637, 44);
            this.txtMeno.TabIndex = 101;
            // 
            // lbl_memo
            // 
            this.lbl_memo.AutoSize = true;
            this.lbl_memo.Location = new System.Drawing.Point(57, 238);
            this.lbl_memo.Name = "lbl_memo";
            this.lbl_memo.Size = new System.Drawing.Size(41, 12);
            this.lbl_memo.TabIndex = 130;
            this.lbl_memo.Text = "备注：";
            // 
            // cbState
            // 
            this.cbState.Enabled = false;
            this.cbState.FormattingEnabled = true;
            this.cbState.Location = new System.Drawing.Point(511, 199);
            this.cbState.Name = "cbState";
            this.cbState.Size = new System.Drawing.Size(230, 20);
            this.cbState.TabIndex = 100;
            // 
            // lbl_status
            // 
            this.lbl_status.AutoSize = true;
            this.lbl_status.Location = new System.Drawing.Point(441, 203);
            this.lbl_status.Name = "lbl_status";
            this.lbl_status.Size = new System.Drawing.Size(65, 12);
            this.lbl_status.TabIndex = 129;
            this.lbl_status.Text = "资产状态：";
            // 
            // txtAddress
            // 
            this.txtAddress.Location = new System.Drawing.Point(105, 199);
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.Size = new System.Drawing.Size(230, 21);
            this.txtAddress.TabIndex = 99;
            // 
            // lbl_str8
            // 
            this.lbl_str8.AutoSize = true;
            this.lbl_str8.Location = new System.Drawing.Point(34, 203);
            this.lbl_str8.Name = "lbl_str8";
            this.lbl_str8.Size = new System.Drawing.Size(65, 12);
            this.lbl_str8.TabIndex = 128;
            this.lbl_str8.Text = "存放地点：";
            // 
            // txtDeptName
            // 
            this.txtDeptName.Location = new System.Drawing.Point(512, 172);
            this.txtDeptName.Name = "txtDeptName";
            this.txtDeptName.Size = new System.Drawing.Size(199, 21);
            this.txtDeptName.TabIndex = 98;
            this.txtDeptName.MouseMove += new System.Windows.Forms.MouseEventHandler(this.txtDeptName_Move);
            // 
            // lbl_useDeptId
            // 
            this.lbl_useDeptId.AutoSize = true;
            this.lbl_useDeptId.Location = new System.Drawing.Point(441, 176);
            this.lbl_useDeptId.Name = "lbl_useDeptId";
            this.lbl_useDeptId.Size = new System.Drawing.Size(65, 12);
            this.lbl_useDeptId.TabIndex = 127;
            this.lbl_useDeptId.Text = "使用部门：";
            // 
            // pbSelUser
            // 
            this.pbSelUser.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbSelUser.Image = ((System.Drawing.Image)(resources.GetObject("pbSelUser.Image")));
            this.pbSelUser.Location = new System.Drawing.Point(311, 172);
            this.pbSelUser.Name = "pbSelUser";
            this.pbSelUser.Size = new System.Drawing.Size(20, 20);
            this.pbSelUser.TabIndex = 103;
            this.pbSelUser.TabStop = false;
            this.pbSelUser.Click += new System.EventHandler(this.pbSelUser_Click);
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new System.Drawing.Point(105, 172);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(199, 21);
            this.txtUserName.TabIndex = 97;
            this.txtUserName.MouseMove += new System.Windows.Forms.MouseEventHandler(this.txtUserName_Move);
            // 
            // lbl_useUserId
            // 
            this.lbl_useUserId.AutoSize = true;
            this.lbl_useUserId.Location = new System.Drawing.Point(34, 176);
            this.lbl_useUserId.Name = "lbl_useUserId";
            this.lbl_useUserId.Size = new System.Drawing.Size(65, 12);
            this.lbl_useUserId.TabIndex = 126;
            this.lbl_useUserId.Text = "使用人员：";
            // 
            // txtQuantity
            // 
            this.txtQuantity.Location = new System.Drawing.Point(105, 146);
            this.txtQuantity.Name = "txtQuantity";
            this.txtQuantity.Size = new System.Drawing.Size(168, 21);
            this.txtQuantity.TabIndex = 95;
            this.txtQuantity.Text = "1";
            this.txtQuantity.TextChanged += new System.EventHandler(this.txtQuantity_TextChanged);
            this.txtQuantity.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtQuantity_KeyDown);
            // 
            // lbl_quantity
            // 
            this.lbl_quantity.AutoSize = true;
            this.lbl_quantity.Location = new System.Drawing.Point(58, 150);
            this.lbl_quantity.Name = "lbl_quantity";
            this.lbl_quantity.Size = new System.Drawing.Size(41, 12);
            this.lbl_quantity.TabIndex = 124;
            this.lbl_quantity.Text = "数量：";
            // 
            // cbUnit
            // 
            this.cbUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbUnit.FormattingEnabled = true;
            this.cbUnit.Location = new System.Drawing.Point(512, 146);
            this.cbUnit.Name = "cbUnit";
            this.cbUnit.Size = new System.Drawing.Size(230, 20);
            this.cbUnit.TabIndex = 96;
            // 
            // lbl_measureUnit
            // 
            this.lbl_measureUnit.AutoSize = true;
            this.lbl_measureUnit.Location = new System.Drawing.Point(441, 150);
            this.lbl_measureUnit.Name = "lbl_measureUnit";
            this.lbl_measureUnit.Size = new System.Drawing.Size(65, 12);
            this.lbl_measureUnit.TabIndex = 125;
            this.lbl_measureUnit.Text = "计量单位：";
            // 
            // cbAddType
            // 
            this.cbAddType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAddType.FormattingEnabled = true;
            this.cbAddType.Location = new System.Drawing.Point(512, 119);
            this.cbAddType.Name = "cbAddType";
            this.cbAddType.Size = new System.Drawing.Size(230, 20);
            this.cbAddType.TabIndex = 94;
            // 
            // lbl_addMode
            // 
            this.lbl_addMode.AutoSize = true;
            this.lbl_addMode.Location = new System.Drawing.Point(441, 123);
            this.lbl_addMode.Name = "lbl_addMode";
            this.lbl_addMode.Size = new System.Drawing.Size(65, 12);
            this.lbl_addMode.TabIndex = 123;
            this.lbl_addMode.Text = "增加方式：";
            // 
            // txtOriginalValue
            // 
            this.txtOriginalValue.Location = new System.Drawing.Point(105, 119);
            this.txtOriginalValue.Name = "txtOriginalValue";
            this.txtOriginalValue.Size = new System.Drawing.Size(230, 21);
            this.txtOriginalValue.TabIndex = 93;
            this.txtOriginalValue.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtOriginalValue_KeyDown);
            this.txtOriginalValue.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtOriginalValue_KeyPress);
            this.txtOriginalValue.TextChanged += new System.EventHandler(this.txtOriginalValue_TextChanged);
            // 
            // lbl_assetOriWorth
            // 
            this.lbl_assetOriWorth.AutoSize = true;
            this.lbl_assetOriWorth.Location = new System.Drawing.Point(34, 123);
            this.lbl_assetOriWorth.Name = "lbl_assetOriWorth";
            this.lbl_assetOriWorth.Size = new System.Drawing.Size(65, 12);
            this.lbl_assetOriWorth.TabIndex = 121;
            this.lbl_assetOriWorth.Text = "资产原值：";
            // 
            // txtBrand
            // 
            this.txtBrand.Location = new System.Drawing.Point(512, 93);
            this.txtBrand.Name = "txtBrand";
            this.txtBrand.Size = new System.Drawing.Size(230, 21);
            this.txtBrand.TabIndex = 92;
            // 
            // lbl_brand
            // 
            this.lbl_brand.AutoSize = true;
            this.lbl_brand.Location = new System.Drawing.Point(465, 97);
            this.lbl_brand.Name = "lbl_brand";
            this.lbl_brand.Size = new System.Drawing.Size(41, 12);
            this.lbl_brand.TabIndex = 120;
            this.lbl_brand.Text = "品牌：";
            // 
            // txtStandard
            // 
            this.txtStandard.Location = new System.Drawing.Point(105, 93);
            this.txtStandard.Name = "txtStandard";
            this.txtStandard.Size = new System.Drawing.Size(230, 21);
            this.txtStandard.TabIndex = 91;
            // 
            // lbl_standard
            // 
            this.lbl_standard.AutoSize = true;
            this.lbl_standard.Location = new System.Drawing.Point(34, 97);
            this.lbl_standard.Name = "lbl_standard";
            this.lbl_standard.Size = new System.Drawing.Size(65, 12);
            this.lbl_standard.TabIndex = 119;
            this.lbl_standard.Text = "规格型号：";
            // 
            // cbAssetType
            // 
            this.cbAssetType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAssetType.FormattingEnabled = true;
            this.cbAssetType.Location = new System.Drawing.Point(105, 64);
            this.cbAssetType.Name = "cbAssetType";
            this.cbAssetType.Size = new System.Drawing.Size(230, 20);
            this.cbAssetType.TabIndex = 89;
            // 
            // txtCategory
            // 
            this.txtCategory.Location = new System.Drawing.Point(512, 64);
            this.txtCategory.Name = "txtCategory";
            this.txtCategory.Size = new System.Drawing.Size(199, 21);
            this.txtCategory.TabIndex = 90;
            // 
            // lbl_category
            // 
            this.lbl_category.AutoSize = true;
            this.lbl_category.Location = new System.Drawing.Point(441, 68);
            this.lbl_category.Name = "lbl_category";
            this.lbl_category.Size = new System.Drawing.Size(65, 12);
            this.lbl_category.TabIndex = 118;
            this.lbl_category.Text = "资产分类：";
            // 
            // lbl_assetType
            // 
            this.lbl_assetType.AutoSize = true;
            this.lbl_assetType.Location = new System.Drawing.Point(34, 68);
            this.lbl_assetType.Name = "lbl_assetType";
            this.lbl_assetType.Size = new System.Drawing.Size(65, 12);
            this.lbl_assetType.TabIndex = 117;
            this.lbl_assetType.Text = "资产类别：";
            // 
            // lbl_insDt
            // 
            this.lbl_insDt.AutoSize = true;
            this.lbl_insDt.Location = new System.Drawing.Point(441, 41);
            this.lbl_insDt.Name = "lbl_insDt";
            this.lbl_insDt.Size = new System.Drawing.Size(65, 12);
            this.lbl_insDt.TabIndex = 115;
            this.lbl_insDt.Text = "购置日期：";
            // 
            // dtpBuyDate
            // 
            this.dtpBuyDate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dtpBuyDate.Location = new System.Drawing.Point(512, 37);
            this.dtpBuyDate.Name = "dtpBuyDate";
            this.dtpBuyDate.Size = new System.Drawing.Size(230, 21);
            this.dtpBuyDate.TabIndex = 88;
            this.dtpBuyDate.ValueChanged += new System.EventHandler(this.dtpBuyDate_ValueChanged);
            // 
            // txtAssetName
            // 
            this.txtAssetName.Location = new System.Drawing.Point(105, 37);
            this.txtAssetName.Name = "txtAssetName";
            this.txtAssetName.Size = new System.Drawing.Size(230, 21);
            this.txtAssetName.TabIndex = 87;
            // 
            // txtOldAstCode
            // 
            this.txtOldAstCode.Location = new System.Drawing.Point(512, 11);
            this.txtOldAstCode.Name = "txtOldAstCode";
            this.txtOldAstCode.Size = new System.Drawing.Size(230, 21);
            this.txtOldAstCode.TabIndex = 86;
            // 
            // lbl_assetOriCode
            // 
            this.lbl_assetOriCode.AutoSize = true;
            this.lbl_assetOriCode.Location = new System.Drawing.Point(429, 15);
            this.lbl_assetOriCode.Name = "lbl_assetOriCode";
            this.lbl_assetOriCode.Size = new System.Drawing.Size(77, 12);
            this.lbl_assetOriCode.TabIndex = 112;
            this.lbl_assetOriCode.Text = "旧资产编号：";
            // 
            // txtAssetCode
            // 
            this.txtAssetCode.Location = new System.Drawing.Point(105, 11);
            this.txtAssetCode.Name = "txtAssetCode";
            this.txtAssetCode.Size = new System.Drawing.Size(230, 21);
            this.txtAssetCode.TabIndex = 85;
            // 
            // lbl_assetName
            // 
            this.lbl_assetName.AutoSize = true;
            this.lbl_assetName.Location = new System.Drawing.Point(34, 41);
            this.lbl_assetName.Name = "lbl_assetName";
            this.lbl_assetName.Size = new System.Drawing.Size(65, 12);
            this.lbl_assetName.TabIndex = 114;
            this.lbl_assetName.Text = "资产名称：";
            // 
            // eam_mgt_edit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(791, 698);
            this.Controls.Add(this.panel1);
            this.Name = "eam_mgt_edit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "资产信息编辑";
            this.Load += new System.EventHandler(this.eam_mgt_edit_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbImg)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSelCategory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSelDept)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbSelManageDept)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSelUser)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lbl_assetCode;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.TextBox txtRemark10;
        private System.Windows.Forms.Label lbl_str19;
        private System.Windows.Forms.TextBox txtRemark9;
        private System.Windows.Forms.Label lbl_str18;
        private System.Windows.Forms.TextBox txtRemark8;
        private System.Windows.Forms.Label lbl_str17;
        private System.Windows.Forms.TextBox txtRemark7;
        private System.Windows.Forms.Label lbl_str16;
        private System.Windows.Forms.TextBox txtRemark6;
        private System.Windows.Forms.Label lbl_str15;
        private System.Windows.Forms.TextBox txtRemark5;
        private System.Windows.Forms.Label lbl_str14;
        private System.Windows.Forms.TextBox txtRemark4;
        private System.Windows.Forms.Label lbl_str13;
        private System.Windows.Forms.TextBox txtRemark3;
        private System.Windows.Forms.Label lbl_str12;
        private System.Windows.Forms.TextBox txtRemark2;
        private System.Windows.Forms.Label lbl_str11;
        private System.Windows.Forms.TextBox txtRemark1;
        private System.Windows.Forms.Label lbl_str10;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.LinkLabel linkAttach;
        private System.Windows.Forms.PictureBox pbImg;
        private System.Windows.Forms.LinkLabel linkImg;
        private System.Windows.Forms.Button btnCopySave;
        private System.Windows.Forms.Button btnSaveAdd;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.PictureBox pbSelCategory;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.PictureBox pbSelDept;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.TextBox txtMDeptName;
        private System.Windows.Forms.Label lbl_str28;
        private System.Windows.Forms.TextBox txtFactory;
        private System.Windows.Forms.Label lbl_factoryName;
        private System.Windows.Forms.TextBox txtProvider;
        private System.Windows.Forms.Label lbl_providerName;
        private System.Windows.Forms.TextBox txtXuliehao;
        private System.Windows.Forms.Label lbl_str9;
        private System.Windows.Forms.TextBox txtYongtu;
        private System.Windows.Forms.Label lbl_assetPurpose;
        private System.Windows.Forms.TextBox txtUseMonth;
        private System.Windows.Forms.Label lbl_purchaseDt;
        private System.Windows.Forms.TextBox txtMeno;
        private System.Windows.Forms.Label lbl_memo;
        private System.Windows.Forms.ComboBox cbState;
        private System.Windows.Forms.Label lbl_status;
        private System.Windows.Forms.TextBox txtAddress;
        private System.Windows.Forms.Label lbl_str8;
        private System.Windows.Forms.TextBox txtDeptName;
        private System.Windows.Forms.Label lbl_useDeptId;
        private System.Windows.Forms.PictureBox pbSelUser;
        private System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.Label lbl_useUserId;
        private System.Windows.Forms.TextBox txtQuantity;
        private System.Windows.Forms.Label lbl_quantity;
        private System.Windows.Forms.ComboBox cbUnit;
        private System.Windows.Forms.Label lbl_measureUnit;
        private System.Windows.Forms.ComboBox cbAddType;
        private System.Windows.Forms.Label lbl_addMode;
        private System.Windows.Forms.TextBox txtOriginalValue;
        private System.Windows.Forms.Label lbl_assetOriWorth;
        private System.Windows.Forms.TextBox txtBrand;
        private System.Windows.Forms.Label lbl_brand;
        private System.Windows.Forms.TextBox txtStandard;
        private System.Windows.Forms.Label lbl_standard;
        private System.Windows.Forms.ComboBox cbAssetType;
        private System.Windows.Forms.TextBox txtCategory;
        private System.Windows.Forms.Label lbl_category;
        private System.Windows.Forms.Label lbl_assetType;
        private System.Windows.Forms.Label lbl_insDt;
        private System.Windows.Forms.DateTimePicker dtpBuyDate;
        private System.Windows.Forms.TextBox txtAssetName;
        private System.Windows.Forms.TextBox txtOldAstCode;
        private System.Windows.Forms.Label lbl_assetOriCode;
        private System.Windows.Forms.TextBox txtAssetCode;
        private System.Windows.Forms.Label lbl_assetName;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pbCode;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.PictureBox pbSelManageDept;
    }
}
