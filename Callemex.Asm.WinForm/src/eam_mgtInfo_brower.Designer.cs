namespace Callemex.Asm.WinForm
{
    partial class eam_mgtInfo_brower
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtModifyDate = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtAddDate = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtBuyDate = new System.Windows.Forms.TextBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.pbImg = new System.Windows.Forms.PictureBox();
            this.label25 = new System.Windows.Forms.Label();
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
            this.label8 = new System.Windows.Forms.Label();
            this.txtMeno = new System.Windows.Forms.TextBox();
            this.lbl_memo = new System.Windows.Forms.Label();
            this.cbState = new System.Windows.Forms.ComboBox();
            this.lbl_status = new System.Windows.Forms.Label();
            this.lbl_useDeptId = new System.Windows.Forms.Label();
            this.txtAddress = new System.Windows.Forms.TextBox();
            this.txtDeptName = new System.Windows.Forms.TextBox();
            this.panel3 = new System.Windows.Forms.Panel();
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
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.lbl_str8 = new System.Windows.Forms.Label();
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
            this.txtAssetName = new System.Windows.Forms.TextBox();
            this.txtOldAstCode = new System.Windows.Forms.TextBox();
            this.lbl_assetOriCode = new System.Windows.Forms.Label();
            this.txtAssetCode = new System.Windows.Forms.TextBox();
            this.lbl_assetName = new System.Windows.Forms.Label();
            this.lbl_assetCode = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbImg)).BeginInit();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.Controls.Add(this.txtModifyDate);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.txtAddDate);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.txtBuyDate);
            this.panel1.Controls.Add(this.flowLayoutPanel1);
            this.panel1.Controls.Add(this.pbImg);
            this.panel1.Controls.Add(this.label25);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.txtMeno);
            this.panel1.Controls.Add(this.lbl_memo);
            this.panel1.Controls.Add(this.cbState);
            this.panel1.Controls.Add(this.lbl_status);
            this.panel1.Controls.Add(this.lbl_useDeptId);
            this.panel1.Controls.Add(this.txtAddress);
            this.panel1.Controls.Add(this.txtDeptName);
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.txtUserName);
            this.panel1.Controls.Add(this.lbl_str8);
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
            this.panel1.Controls.Add(this.txtAssetName);
            this.panel1.Controls.Add(this.txtOldAstCode);
            this.panel1.Controls.Add(this.lbl_assetOriCode);
            this.panel1.Controls.Add(this.txtAssetCode);
            this.panel1.Controls.Add(this.lbl_assetName);
            this.panel1.Controls.Add(this.lbl_assetCode);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(782, 693);
            this.panel1.TabIndex = 0;
            // 
            // txtModifyDate
            // 
            this.txtModifyDate.Location = new System.Drawing.Point(503, 222);
            this.txtModifyDate.Name = "txtModifyDate";
            this.txtModifyDate.ReadOnly = true;
            this.txtModifyDate.Size = new System.Drawing.Size(230, 21);
            this.txtModifyDate.TabIndex = 162;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(432, 225);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 164;
            this.label3.Text = "修改日期：";
            // 
            // txtAddDate
            // 
            this.txtAddDate.Location = new System.Drawing.Point(96, 222);
            this.txtAddDate.Name = "txtAddDate";
            this.txtAddDate.ReadOnly = true;
            this.txtAddDate.Size = new System.Drawing.Size(230, 21);
            this.txtAddDate.TabIndex = 161;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(25, 225);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 163;
            this.label4.Text = "新增日期：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(16, 553);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 160;
            this.label2.Text = "图片信息";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(396, 555);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 159;
            this.label1.Text = "附件信息";
            // 
            // txtBuyDate
            // 
            this.txtBuyDate.Location = new System.Drawing.Point(503, 36);
            this.txtBuyDate.Name = "txtBuyDate";
            this.txtBuyDate.ReadOnly = true;
            this.txtBuyDate.Size = new System.Drawing.Size(230, 21);
            this.txtBuyDate.TabIndex = 158;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Location = new System.Drawing.Point(454, 553);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(291, 124);
            this.flowLayoutPanel1.TabIndex = 157;
            // 
            // pbImg
            // 
            this.pbImg.Location = new System.Drawing.Point(73, 553);
            this.pbImg.Name = "pbImg";
            this.pbImg.Size = new System.Drawing.Size(255, 124);
            this.pbImg.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbImg.TabIndex = 156;
            this.pbImg.TabStop = false;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(16, 393);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(53, 12);
            this.label25.TabIndex = 155;
            this.label25.Text = "备用信息";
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
            this.panel2.Location = new System.Drawing.Point(11, 400);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(734, 146);
            this.panel2.TabIndex = 154;
            // 
            // txtRemark10
            // 
            this.txtRemark10.Location = new System.Drawing.Point(493, 116);
            this.txtRemark10.Name = "txtRemark10";
            this.txtRemark10.ReadOnly = true;
            this.txtRemark10.Size = new System.Drawing.Size(230, 21);
            this.txtRemark10.TabIndex = 35;
            // 
            // lbl_str19
            // 
            this.lbl_str19.AutoSize = true;
            this.lbl_str19.Location = new System.Drawing.Point(432, 119);
            this.lbl_str19.Name = "lbl_str19";
            this.lbl_str19.Size = new System.Drawing.Size(59, 12);
            this.lbl_str19.TabIndex = 88;
            this.lbl_str19.Text = "lbl_str19";
            // 
            // txtRemark9
            // 
            this.txtRemark9.Location = new System.Drawing.Point(86, 116);
            this.txtRemark9.Name = "txtRemark9";
            this.txtRemark9.ReadOnly = true;
            this.txtRemark9.Size = new System.Drawing.Size(230, 21);
            this.txtRemark9.TabIndex = 34;
            // 
            // lbl_str18
            // 
            this.lbl_str18.AutoSize = true;
            this.lbl_str18.Location = new System.Drawing.Point(31, 119);
            this.lbl_str18.Name = "lbl_str18";
            this.lbl_str18.Size = new System.Drawing.Size(59, 12);
            this.lbl_str18.TabIndex = 87;
            this.lbl_str18.Text = "lbl_str18";
            // 
            // txtRemark8
            // 
            this.txtRemark8.Location = new System.Drawing.Point(493, 89);
            this.txtRemark8.Name = "txtRemark8";
            this.txtRemark8.ReadOnly = true;
            this.txtRemark8.Size = new System.Drawing.Size(230, 21);
            this.txtRemark8.TabIndex = 33;
            // 
            // lbl_str17
            // 
            this.lbl_str17.AutoSize = true;
            this.lbl_str17.Location = new System.Drawing.Point(439, 92);
            this.lbl_str17.Name = "lbl_str17";
            this.lbl_str17.Size = new System.Drawing.Size(59, 12);
            this.lbl_str17.TabIndex = 86;
            this.lbl_str17.Text = "lbl_str17";
            // 
            // txtRemark7
            // 
            this.txtRemark7.Location = new System.Drawing.Point(86, 89);
            this.txtRemark7.Name = "txtRemark7";
            this.txtRemark7.ReadOnly = true;
            this.txtRemark7.Size = new System.Drawing.Size(230, 21);
            this.txtRemark7.TabIndex = 32;
            // 
            // lbl_str16
            // 
            this.lbl_str16.AutoSize = true;
            this.lbl_str16.Location = new System.Drawing.Point(31, 92);
            this.lbl_str16.Name = "lbl_str16";
            this.lbl_str16.Size = new System.Drawing.Size(59, 12);
            this.lbl_str16.TabIndex = 85;
            this.lbl_str16.Text = "lbl_str16";
            // 
            // txtRemark6
            // 
            this.txtRemark6.Location = new System.Drawing.Point(493, 62);
            this.txtRemark6.Name = "txtRemark6";
            this.txtRemark6.ReadOnly = true;
            this.txtRemark6.Size = new System.Drawing.Size(230, 21);
            this.txtRemark6.TabIndex = 31;
            // 
            // lbl_str15
            // 
            this.lbl_str15.AutoSize = true;
            this.lbl_str15.Location = new System.Drawing.Point(439, 65);
            this.lbl_str15.Name = "lbl_str15";
            this.lbl_str15.Size = new System.Drawing.Size(59, 12);
            this.lbl_str15.TabIndex = 84;
            this.lbl_str15.Text = "lbl_str15";
            // 
            // txtRemark5
            // 
            this.txtRemark5.Location = new System.Drawing.Point(86, 62);
            this.txtRemark5.Name = "txtRemark5";
            this.txtRemark5.ReadOnly = true;
            this.txtRemark5.Size = new System.Drawing.Size(230, 21);
            this.txtRemark5.TabIndex = 30;
            // 
            // lbl_str14
            // 
            this.lbl_str14.AutoSize = true;
            this.lbl_str14.Location = new System.Drawing.Point(31, 65);
            this.lbl_str14.Name = "lbl_str14";
            this.lbl_str14.Size = new System.Drawing.Size(59, 12);
            this.lbl_str14.TabIndex = 83;
            this.lbl_str14.Text = "lbl_str14";
            // 
            // txtRemark4
            // 
            this.txtRemark4.Location = new System.Drawing.Point(493, 35);
            this.txtRemark4.Name = "txtRemark4";
            this.txtRemark4.ReadOnly = true;
            this.txtRemark4.Size = new System.Drawing.Size(230, 21);
            this.txtRemark4.TabIndex = 29;
            // 
            // lbl_str13
            // 
            this.lbl_str13.AutoSize = true;
            this.lbl_str13.Location = new System.Drawing.Point(439, 38);
            this.lbl_str13.Name = "lbl_str13";
            this.lbl_str13.Size = new System.Drawing.Size(59, 12);
            this.lbl_str13.TabIndex = 82;
            this.lbl_str13.Text = "lbl_str13";
            // 
            // txtRemark3
            // 
            this.txtRemark3.Location = new System.Drawing.Point(86, 35);
            this.txtRemark3.Name = "txtRemark3";
            this.txtRemark3.ReadOnly = true;
            this.txtRemark3.Size = new System.Drawing.Size(230, 21);
            this.txtRemark3.TabIndex = 28;
            // 
            // lbl_str12
            // 
            this.lbl_str12.AutoSize = true;
            this.lbl_str12.Location = new System.Drawing.Point(31, 38);
            this.lbl_str12.Name = "lbl_str12";
            this.lbl_str12.Size = new System.Drawing.Size(59, 12);
            this.lbl_str12.TabIndex = 81;
            this.lbl_str12.Text = "lbl_str12";
            // 
            // txtRemark2
            // 
            this.txtRemark2.Location = new System.Drawing.Point(493, 8);
            this.txtRemark2.Name = "txtRemark2";
            this.txtRemark2.ReadOnly = true;
            this.txtRemark2.Size = new System.Drawing.Size(229, 21);
            this.txtRemark2.TabIndex = 27;
            // 
            // lbl_str11
            // 
            this.lbl_str11.AutoSize = true;
            this.lbl_str11.Location = new System.Drawing.Point(439, 11);
            this.lbl_str11.Name = "lbl_str11";
            this.lbl_str11.Size = new System.Drawing.Size(59, 12);
            this.lbl_str11.TabIndex = 80;
            this.lbl_str11.Text = "lbl_str11";
            // 
            // txtRemark1
            // 
            this.txtRemark1.Location = new System.Drawing.Point(86, 8);
            this.txtRemark1.Name = "txtRemark1";
            this.txtRemark1.ReadOnly = true;
            this.txtRemark1.Size = new System.Drawing.Size(230, 21);
            this.txtRemark1.TabIndex = 26;
            // 
            // lbl_str10
            // 
            this.lbl_str10.AutoSize = true;
            this.lbl_str10.Location = new System.Drawing.Point(31, 11);
            this.lbl_str10.Name = "lbl_str10";
            this.lbl_str10.Size = new System.Drawing.Size(59, 12);
            this.lbl_str10.TabIndex = 79;
            this.lbl_str10.Text = "lbl_str10";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(16, 293);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(77, 12);
            this.label8.TabIndex = 152;
            this.label8.Text = "资产附加信息";
            // 
            // txtMeno
            // 
            this.txtMeno.Location = new System.Drawing.Point(96, 249);
            this.txtMeno.Multiline = true;
            this.txtMeno.Name = "txtMeno";
            this.txtMeno.ReadOnly = true;
            this.txtMeno.Size = new System.Drawing.Size(637, 44);
            this.txtMeno.TabIndex = 134;
            // 
            // lbl_memo
            // 
            this.lbl_memo.AutoSize = true;
            this.lbl_memo.Location = new System.Drawing.Point(49, 263);
            this.lbl_memo.Name = "lbl_memo";
            this.lbl_memo.Size = new System.Drawing.Size(41, 12);
            this.lbl_memo.TabIndex = 153;
            this.lbl_memo.Text = "备注：";
            // 
            // cbState
            // 
            this.cbState.Enabled = false;
            this.cbState.FormattingEnabled = true;
            this.cbState.Location = new System.Drawing.Point(503, 196);
            this.cbState.Name = "cbState";
            this.cbState.Size = new System.Drawing.Size(230, 20);
            this.cbState.TabIndex = 133;
            // 
            // lbl_status
            // 
            this.lbl_status.AutoSize = true;
            this.lbl_status.Location = new System.Drawing.Point(432, 199);
            this.lbl_status.Name = "lbl_status";
            this.lbl_status.Size = new System.Drawing.Size(65, 12);
            this.lbl_status.TabIndex = 151;
            this.lbl_status.Text = "资产状态：";
            // 
            // lbl_useDeptId
            // 
            this.lbl_useDeptId.AutoSize = true;
            this.lbl_useDeptId.Location = new System.Drawing.Point(432, 172);
            this.lbl_useDeptId.Name = "lbl_useDeptId";
            this.lbl_useDeptId.Size = new System.Drawing.Size(65, 12);
            this.lbl_useDeptId.TabIndex = 149;
            this.lbl_useDeptId.Text = "使用部门：";
            // 
            // txtAddress
            // 
            this.txtAddress.Location = new System.Drawing.Point(96, 195);
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.ReadOnly = true;
            this.txtAddress.Size = new System.Drawing.Size(230, 21);
            this.txtAddress.TabIndex = 132;
            // 
            // txtDeptName
            // 
            this.txtDeptName.Location = new System.Drawing.Point(503, 169);
            this.txtDeptName.Name = "txtDeptName";
            this.txtDeptName.ReadOnly = true;
            this.txtDeptName.Size = new System.Drawing.Size(230, 21);
            this.txtDeptName.TabIndex = 131;
            // 
            // panel3
            // 
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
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
            this.panel3.Location = new System.Drawing.Point(11, 300);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(734, 92);
            this.panel3.TabIndex = 135;
            // 
            // txtMDeptName
            // 
            this.txtMDeptName.Location = new System.Drawing.Point(491, 62);
            this.txtMDeptName.Name = "txtMDeptName";
            this.txtMDeptName.ReadOnly = true;
            this.txtMDeptName.Size = new System.Drawing.Size(230, 21);
            this.txtMDeptName.TabIndex = 23;
            // 
            // lbl_str28
            // 
            this.lbl_str28.AutoSize = true;
            this.lbl_str28.Location = new System.Drawing.Point(421, 65);
            this.lbl_str28.Name = "lbl_str28";
            this.lbl_str28.Size = new System.Drawing.Size(65, 12);
            this.lbl_str28.TabIndex = 77;
            this.lbl_str28.Text = "管理部门：";
            // 
            // txtFactory
            // 
            this.txtFactory.Location = new System.Drawing.Point(84, 62);
            this.txtFactory.Name = "txtFactory";
            this.txtFactory.ReadOnly = true;
            this.txtFactory.Size = new System.Drawing.Size(230, 21);
            this.txtFactory.TabIndex = 22;
            // 
            // lbl_factoryName
            // 
            this.lbl_factoryName.AutoSize = true;
            this.lbl_factoryName.Location = new System.Drawing.Point(13, 65);
            this.lbl_factoryName.Name = "lbl_factoryName";
            this.lbl_factoryName.Size = new System.Drawing.Size(65, 12);
            this.lbl_factoryName.TabIndex = 75;
            this.lbl_factoryName.Text = "生产厂家：";
            // 
            // txtProvider
            // 
            this.txtProvider.Location = new System.Drawing.Point(86, 35);
            this.txtProvider.Name = "txtProvider";
            this.txtProvider.ReadOnly = true;
            this.txtProvider.Size = new System.Drawing.Size(230, 21);
            this.txtProvider.TabIndex = 20;
            // 
            // lbl_providerName
            // 
            this.lbl_providerName.AutoSize = true;
            this.lbl_providerName.Location = new System.Drawing.Point(26, 38);
            this.lbl_providerName.Name = "lbl_providerName";
            this.lbl_providerName.Size = new System.Drawing.Size(53, 12);
            this.lbl_providerName.TabIndex = 74;
            this.lbl_providerName.Text = "供应商：";
            // 
            // txtXuliehao
            // 
            this.txtXuliehao.Location = new System.Drawing.Point(493, 35);
            this.txtXuliehao.Name = "txtXuliehao";
            this.txtXuliehao.ReadOnly = true;
            this.txtXuliehao.Size = new System.Drawing.Size(230, 21);
            this.txtXuliehao.TabIndex = 21;
            // 
            // lbl_str9
            // 
            this.lbl_str9.AutoSize = true;
            this.lbl_str9.Location = new System.Drawing.Point(433, 38);
            this.lbl_str9.Name = "lbl_str9";
            this.lbl_str9.Size = new System.Drawing.Size(53, 12);
            this.lbl_str9.TabIndex = 73;
            this.lbl_str9.Text = "序列号：";
            // 
            // txtYongtu
            // 
            this.txtYongtu.Location = new System.Drawing.Point(493, 8);
            this.txtYongtu.Name = "txtYongtu";
            this.txtYongtu.ReadOnly = true;
            this.txtYongtu.Size = new System.Drawing.Size(230, 21);
            this.txtYongtu.TabIndex = 19;
            // 
            // lbl_assetPurpose
            // 
            this.lbl_assetPurpose.AutoSize = true;
            this.lbl_assetPurpose.Location = new System.Drawing.Point(422, 11);
            this.lbl_assetPurpose.Name = "lbl_assetPurpose";
            this.lbl_assetPurpose.Size = new System.Drawing.Size(65, 12);
            this.lbl_assetPurpose.TabIndex = 72;
            this.lbl_assetPurpose.Text = "资产用途：";
            // 
            // txtUseMonth
            // 
            this.txtUseMonth.Location = new System.Drawing.Point(86, 8);
            this.txtUseMonth.Name = "txtUseMonth";
            this.txtUseMonth.ReadOnly = true;
            this.txtUseMonth.Size = new System.Drawing.Size(230, 21);
            this.txtUseMonth.TabIndex = 18;
            // 
            // lbl_purchaseDt
            // 
            this.lbl_purchaseDt.AutoSize = true;
            this.lbl_purchaseDt.Location = new System.Drawing.Point(15, 11);
            this.lbl_purchaseDt.Name = "lbl_purchaseDt";
            this.lbl_purchaseDt.Size = new System.Drawing.Size(65, 12);
            this.lbl_purchaseDt.TabIndex = 70;
            this.lbl_purchaseDt.Text = "使用月限：";
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new System.Drawing.Point(96, 169);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.ReadOnly = true;
            this.txtUserName.Size = new System.Drawing.Size(230, 21);
            this.txtUserName.TabIndex = 130;
            // 
            // lbl_str8
            // 
            this.lbl_str8.AutoSize = true;
            this.lbl_str8.Location = new System.Drawing.Point(25, 198);
            this.lbl_str8.Name = "lbl_str8";
            this.lbl_str8.Size = new System.Drawing.Size(65, 12);
            this.lbl_str8.TabIndex = 150;
            this.lbl_str8.Text = "存放地点：";
            // 
            // lbl_useUserId
            // 
            this.lbl_useUserId.AutoSize = true;
            this.lbl_useUserId.Location = new System.Drawing.Point(25, 172);
            this.lbl_useUserId.Name = "lbl_useUserId";
            this.lbl_useUserId.Size = new System.Drawing.Size(65, 12);
            this.lbl_useUserId.TabIndex = 148;
            this.lbl_useUserId.Text = "使用人员：";
            // 
            // txtQuantity
            // 
            this.txtQuantity.Location = new System.Drawing.Point(96, 142);
            this.txtQuantity.Name = "txtQuantity";
            this.txtQuantity.ReadOnly = true;
            this.txtQuantity.Size = new System.Drawing.Size(230, 21);
            this.txtQuantity.TabIndex = 128;
            // 
            // lbl_quantity
            // 
            this.lbl_quantity.AutoSize = true;
            this.lbl_quantity.Location = new System.Drawing.Point(50, 146);
            this.lbl_quantity.Name = "lbl_quantity";
            this.lbl_quantity.Size = new System.Drawing.Size(41, 12);
            this.lbl_quantity.TabIndex = 146;
            this.lbl_quantity.Text = "数量：";
            // 
            // cbUnit
            // 
            this.cbUnit.Enabled = false;
            this.cbUnit.FormattingEnabled = true;
            this.cbUnit.Location = new System.Drawing.Point(503, 143);
            this.cbUnit.Name = "cbUnit";
            this.cbUnit.Size = new System.Drawing.Size(230, 20);
            this.cbUnit.TabIndex = 129;
            // 
            // lbl_measureUnit
            // 
            this.lbl_measureUnit.AutoSize = true;
            this.lbl_measureUnit.Location = new System.Drawing.Point(432, 146);
            this.lbl_measureUnit.Name = "lbl_measureUnit";
            this.lbl_measureUnit.Size = new System.Drawing.Size(65, 12);
            this.lbl_measureUnit.TabIndex = 147;
            this.lbl_measureUnit.Text = "计量单位：";
            // 
            // cbAddType
            // 
            this.cbAddType.Enabled = false;
            this.cbAddType.FormattingEnabled = true;
            this.cbAddType.Location = new System.Drawing.Point(503, 117);
            this.cbAddType.Name = "cbAddType";
            this.cbAddType.Size = new System.Drawing.Size(230, 20);
            this.cbAddType.TabIndex = 127;
            // 
            // lbl_addMode
            // 
            this.lbl_addMode.AutoSize = true;
            this.lbl_addMode.Location = new System.Drawing.Point(432, 120);
            this.lbl_addMode.Name = "lbl_addMode";
            this.lbl_addMode.Size = new System.Drawing.Size(65, 12);
            this.lbl_addMode.TabIndex = 145;
            this.lbl_addMode.Text = "增加方式：";
            // 
            // txtOriginalValue
            // 
            this.txtOriginalValue.Location = new System.Drawing.Point(96, 116);
            this.txtOriginalValue.Name = "txtOriginalValue";
            this.txtOriginalValue.ReadOnly = true;
            this.txtOriginalValue.Size = new System.Drawing.Size(230, 21);
            this.txtOriginalValue.TabIndex = 126;
            // 
            // lbl_assetOriWorth
            // 
            this.lbl_assetOriWorth.AutoSize = true;
            this.lbl_assetOriWorth.Location = new System.Drawing.Point(25, 119);
            this.lbl_assetOriWorth.Name = "lbl_assetOriWorth";
            this.lbl_assetOriWorth.Size = new System.Drawing.Size(65, 12);
            this.lbl_assetOriWorth.TabIndex = 144;
            this.lbl_assetOriWorth.Text = "资产原值：";
            // 
            // txtBrand
            // 
            this.txtBrand.Location = new System.Drawing.Point(503, 90);
            this.txtBrand.Name = "txtBrand";
            this.txtBrand.ReadOnly = true;
            this.txtBrand.Size = new System.Drawing.Size(230, 21);
            this.txtBrand.TabIndex = 125;
            // 
            // lbl_brand
            // 
            this.lbl_brand.AutoSize = true;
            this.lbl_brand.Location = new System.Drawing.Point(456, 93);
            this.lbl_brand.Name = "lbl_brand";
            this.lbl_brand.Size = new System.Drawing.Size(41, 12);
            this.lbl_brand.TabIndex = 143;
            this.lbl_brand.Text = "品牌：";
            // 
            // txtStandard
            // 
            this.txtStandard.Location = new System.Drawing.Point(96, 90);
            this.txtStandard.Name = "txtStandard";
            this.txtStandard.ReadOnly = true;
            this.txtStandard.Size = new System.Drawing.Size(230, 21);
            this.txtStandard.TabIndex = 124;
            // 
            // lbl_standard
            // 
            this.lbl_standard.AutoSize = true;
            this.lbl_standard.Location = new System.Drawing.Point(25, 93);
            this.lbl_standard.Name = "lbl_standard";
            this.lbl_standard.Size = new System.Drawing.Size(65, 12);
            this.lbl_standard.TabIndex = 142;
            this.lbl_standard.Text = "规格型号：";
            // 
            // cbAssetType
            // 
            this.cbAssetType.Enabled = false;
            this.cbAssetType.FormattingEnabled = true;
            this.cbAssetType.Location = new System.Drawing.Point(96, 63);
            this.cbAssetType.Name = "cbAssetType";
            this.cbAssetType.Size = new System.Drawing.Size(230, 20);
            this.cbAssetType.TabIndex = 122;
            // 
            // txtCategory
            // 
            this.txtCategory.Location = new System.Drawing.Point(503, 63);
            this.txtCategory.Name = "txtCategory";
            this.txtCategory.ReadOnly = true;
            this.txtCategory.Size = new System.Drawing.Size(230, 21);
            this.txtCategory.TabIndex = 123;
            // 
            // lbl_category
            // 
            this.lbl_category.AutoSize = true;
            this.lbl_category.Location = new System.Drawing.Point(432, 66);
            this.lbl_category.Name = "lbl_category";
            this.lbl_category.Size = new System.Drawing.Size(65, 12);
            this.lbl_category.TabIndex = 141;
            this.lbl_category.Text = "资产分类：";
            // 
            // lbl_assetType
            // 
            this.lbl_assetType.AutoSize = true;
            this.lbl_assetType.Location = new System.Drawing.Point(25, 66);
            this.lbl_assetType.Name = "lbl_assetType";
            this.lbl_assetType.Size = new System.Drawing.Size(65, 12);
            this.lbl_assetType.TabIndex = 140;
            this.lbl_assetType.Text = "资产类别：";
            // 
            // lbl_insDt
            // 
            this.lbl_insDt.AutoSize = true;
            this.lbl_insDt.Location = new System.Drawing.Point(432, 39);
            this.lbl_insDt.Name = "lbl_insDt";
            this.lbl_insDt.Size = new System.Drawing.Size(65, 12);
            this.lbl_insDt.TabIndex = 139;
            this.lbl_insDt.Text = "购置日期：";
            // 
            // txtAssetName
            // 
            this.txtAssetName.Location = new System.Drawing.Point(96, 36);
            this.txtAssetName.Name = "txtAssetName";
            this.txtAssetName.ReadOnly = true;
            this.txtAssetName.Size = new System.Drawing.Size(230, 21);
            this.txtAssetName.TabIndex = 121;
            // 
            // txtOldAstCode
            // 
            this.txtOldAstCode.Location = new System.Drawing.Point(503, 9);
            this.txtOldAstCode.Name = "txtOldAstCode";
            this.txtOldAstCode.ReadOnly = true;
            this.txtOldAstCode.Size = new System.Drawing.Size(230, 21);
            this.txtOldAstCode.TabIndex = 120;
            // 
            // lbl_assetOriCode
            // 
            this.lbl_assetOriCode.AutoSize = true;
            this.lbl_assetOriCode.Location = new System.Drawing.Point(420, 12);
            this.lbl_assetOriCode.Name = "lbl_assetOriCode";
            this.lbl_assetOriCode.Size = new System.Drawing.Size(77, 12);
            this.lbl_assetOriCode.TabIndex = 137;
            this.lbl_assetOriCode.Text = "旧资产编号：";
            // 
            // txtAssetCode
            // 
            this.txtAssetCode.Location = new System.Drawing.Point(96, 9);
            this.txtAssetCode.Name = "txtAssetCode";
            this.txtAssetCode.ReadOnly = true;
            this.txtAssetCode.Size = new System.Drawing.Size(230, 21);
            this.txtAssetCode.TabIndex = 119;
            // 
            // lbl_assetName
            // 
            this.lbl_assetName.AutoSize = true;
            this.lbl_assetName.Location = new System.Drawing.Point(26, 39);
            this.lbl_assetName.Name = "lbl_assetName";
            this.lbl_assetName.Size = new System.Drawing.Size(65, 12);
            this.lbl_assetName.TabIndex = 138;
            this.lbl_assetName.Text = "资产名称：";
            // 
            // lbl_assetCode
            // 
            this.lbl_assetCode.AutoSize = true;
            this.lbl_assetCode.Location = new System.Drawing.Point(25, 12);
            this.lbl_assetCode.Name = "lbl_assetCode";
            this.lbl_assetCode.Size = new System.Drawing.Size(65, 12);
            this.lbl_assetCode.TabIndex = 136;
            this.lbl_assetCode.Text = "资产编号：";
            // 
            // eam_mgtInfo_brower
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(794, 705);
            this.Controls.Add(this.panel1);
            this.Name = "eam_mgtInfo_brower";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "资产详细信息浏览";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbImg)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox txtModifyDate;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtAddDate;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtBuyDate;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.PictureBox pbImg;
        private System.Windows.Forms.Label label25;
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
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtMeno;
        private System.Windows.Forms.Label lbl_memo;
        private System.Windows.Forms.ComboBox cbState;
        private System.Windows.Forms.Label lbl_status;
        private System.Windows.Forms.Label lbl_useDeptId;
        private System.Windows.Forms.TextBox txtAddress;
        private System.Windows.Forms.TextBox txtDeptName;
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
        private System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.Label lbl_str8;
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
        private System.Windows.Forms.TextBox txtAssetName;
        private System.Windows.Forms.TextBox txtOldAstCode;
        private System.Windows.Forms.Label lbl_assetOriCode;
        private System.Windows.Forms.TextBox txtAssetCode;
        private System.Windows.Forms.Label lbl_assetName;
        private System.Windows.Forms.Label lbl_assetCode;
    }
}
