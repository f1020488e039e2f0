using System.Windows.Forms;

namespace Callemex.Asm.WinForm
{
    partial class asm_assetFiled_edit
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(asm_assetFiled_edit));
            this.lbl_dic20 = new System.Windows.Forms.Label();
            this.txt30 = new System.Windows.Forms.TextBox();
            this.lbl_dic30 = new System.Windows.Forms.Label();
            this.txt20 = new System.Windows.Forms.TextBox();
            this.lbl_dic40 = new System.Windows.Forms.Label();
            this.txt50 = new System.Windows.Forms.TextBox();
            this.lbl_dic50 = new System.Windows.Forms.Label();
            this.txt40 = new System.Windows.Forms.TextBox();
            this.lbl_dic60 = new System.Windows.Forms.Label();
            this.txt70 = new System.Windows.Forms.TextBox();
            this.lbl_dic70 = new System.Windows.Forms.Label();
            this.txt60 = new System.Windows.Forms.TextBox();
            this.lbl_dic80 = new System.Windows.Forms.Label();
            this.txt80 = new System.Windows.Forms.TextBox();
            this.cmb90 = new System.Windows.Forms.ComboBox();
            this.lbl_dic90 = new System.Windows.Forms.Label();
            this.cmb100 = new System.Windows.Forms.ComboBox();
            this.lbl_dic100 = new System.Windows.Forms.Label();
            this.cmb110 = new System.Windows.Forms.ComboBox();
            this.lbl_dic110 = new System.Windows.Forms.Label();
            this.cmb120 = new System.Windows.Forms.ComboBox();
            this.lbl_dic120 = new System.Windows.Forms.Label();
            this.txt130 = new System.Windows.Forms.TextBox();
            this.lbl_dic130 = new System.Windows.Forms.Label();
            this.cmb150 = new System.Windows.Forms.ComboBox();
            this.lbl_dic150 = new System.Windows.Forms.Label();
            this.lbl_dic140 = new System.Windows.Forms.Label();
            this.txt140 = new System.Windows.Forms.TextBox();
            this.lbl_dic160 = new System.Windows.Forms.Label();
            this.txt170 = new System.Windows.Forms.TextBox();
            this.lbl_dic170 = new System.Windows.Forms.Label();
            this.txt160 = new System.Windows.Forms.TextBox();
            this.lbl_dic210 = new System.Windows.Forms.Label();
            this.lbl_dic200 = new System.Windows.Forms.Label();
            this.cmb190 = new System.Windows.Forms.ComboBox();
            this.lbl_dic190 = new System.Windows.Forms.Label();
            this.lbl_dic180 = new System.Windows.Forms.Label();
            this.txt180 = new System.Windows.Forms.TextBox();
            this.txt200 = new System.Windows.Forms.TextBox();
            this.txt210 = new System.Windows.Forms.TextBox();
            this.txt230 = new System.Windows.Forms.TextBox();
            this.txt220 = new System.Windows.Forms.TextBox();
            this.lbl_dic230 = new System.Windows.Forms.Label();
            this.lbl_dic220 = new System.Windows.Forms.Label();
            this.txt250 = new System.Windows.Forms.TextBox();
            this.lbl_dic250 = new System.Windows.Forms.Label();
            this.cmb240 = new System.Windows.Forms.ComboBox();
            this.lbl_dic240 = new System.Windows.Forms.Label();
            this.cmb280 = new System.Windows.Forms.ComboBox();
            this.lbl_dic280 = new System.Windows.Forms.Label();
            this.cmb270 = new System.Windows.Forms.ComboBox();
            this.lbl_dic270 = new System.Windows.Forms.Label();
            this.cmb260 = new System.Windows.Forms.ComboBox();
            this.lbl_dic260 = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // lbl_dic20
            // 
            this.lbl_dic20.AutoSize = true;
            this.lbl_dic20.Location = new System.Drawing.Point(83, 9);
            this.lbl_dic20.Name = "lbl_dic20";
            this.lbl_dic20.Size = new System.Drawing.Size(107, 12);
            this.lbl_dic20.TabIndex = 115;
            this.lbl_dic20.Text = "表名(DIC_B1_20)：";
            // 
            // txt30
            // 
            this.txt30.Enabled = false;
            this.txt30.Location = new System.Drawing.Point(551, 6);
            this.txt30.Name = "txt30";
            this.txt30.Size = new System.Drawing.Size(160, 21);
            this.txt30.TabIndex = 114;
            // 
            // lbl_dic30
            // 
            this.lbl_dic30.AutoSize = true;
            this.lbl_dic30.Location = new System.Drawing.Point(426, 10);
            this.lbl_dic30.Name = "lbl_dic30";
            this.lbl_dic30.Size = new System.Drawing.Size(119, 12);
            this.lbl_dic30.TabIndex = 116;
            this.lbl_dic30.Text = "字段名(DIC_B1_30)：";
            // 
            // txt20
            // 
            this.txt20.Enabled = false;
            this.txt20.Location = new System.Drawing.Point(196, 5);
            this.txt20.Name = "txt20";
            this.txt20.Size = new System.Drawing.Size(160, 21);
            this.txt20.TabIndex = 113;
            // 
            // lbl_dic40
            // 
            this.lbl_dic40.AutoSize = true;
            this.lbl_dic40.Location = new System.Drawing.Point(59, 36);
            this.lbl_dic40.Name = "lbl_dic40";
            this.lbl_dic40.Size = new System.Drawing.Size(131, 12);
            this.lbl_dic40.TabIndex = 119;
            this.lbl_dic40.Text = "原中文名(DIC_B1_40)：";
            // 
            // txt50
            // 
            this.txt50.Location = new System.Drawing.Point(551, 33);
            this.txt50.Name = "txt50";
            this.txt50.Size = new System.Drawing.Size(160, 21);
            this.txt50.TabIndex = 118;
            // 
            // lbl_dic50
            // 
            this.lbl_dic50.AutoSize = true;
            this.lbl_dic50.Location = new System.Drawing.Point(402, 36);
            this.lbl_dic50.Name = "lbl_dic50";
            this.lbl_dic50.Size = new System.Drawing.Size(143, 12);
            this.lbl_dic50.TabIndex = 120;
            this.lbl_dic50.Text = "显示中文名(DIC_B1_50)：";
            // 
            // txt40
            // 
            this.txt40.Enabled = false;
            this.txt40.Location = new System.Drawing.Point(196, 32);
            this.txt40.Name = "txt40";
            this.txt40.Size = new System.Drawing.Size(160, 21);
            this.txt40.TabIndex = 117;
            // 
            // lbl_dic60
            // 
            this.lbl_dic60.AutoSize = true;
            this.lbl_dic60.Location = new System.Drawing.Point(59, 63);
            this.lbl_dic60.Name = "lbl_dic60";
            this.lbl_dic60.Size = new System.Drawing.Size(131, 12);
            this.lbl_dic60.TabIndex = 123;
            this.lbl_dic60.Text = "字段英文(DIC_B1_60)：";
            // 
            // txt70
            // 
            this.txt70.Location = new System.Drawing.Point(551, 60);
            this.txt70.Name = "txt70";
            this.txt70.Size = new System.Drawing.Size(160, 21);
            this.txt70.TabIndex = 122;
            // 
            // lbl_dic70
            // 
            this.lbl_dic70.AutoSize = true;
            this.lbl_dic70.Location = new System.Drawing.Point(414, 63);
            this.lbl_dic70.Name = "lbl_dic70";
            this.lbl_dic70.Size = new System.Drawing.Size(131, 12);
            this.lbl_dic70.TabIndex = 124;
            this.lbl_dic70.Text = "字段类型(DIC_B1_70)：";
            // 
            // txt60
            // 
            this.txt60.Enabled = false;
            this.txt60.Location = new System.Drawing.Point(196, 59);
            this.txt60.Name = "txt60";
            this.txt60.Size = new System.Drawing.Size(160, 21);
            this.txt60.TabIndex = 121;
            // 
            // lbl_dic80
            // 
            this.lbl_dic80.AutoSize = true;
            this.lbl_dic80.Location = new System.Drawing.Point(59, 90);
            this.lbl_dic80.Name = "lbl_dic80";
            this.lbl_dic80.Size = new System.Drawing.Size(131, 12);
            this.lbl_dic80.TabIndex = 126;
            this.lbl_dic80.Text = "字段别名(DIC_B1_80)：";
            // 
            // txt80
            // 
            this.txt80.Location = new System.Drawing.Point(196, 86);
            this.txt80.Name = "txt80";
            this.txt80.Size = new System.Drawing.Size(160, 21);
            this.txt80.TabIndex = 125;
            // 
            // cmb90
            // 
            this.cmb90.FormattingEnabled = true;
            this.cmb90.Items.AddRange(new object[] {
            "显示",
            "隐藏"});
            this.cmb90.Location = new System.Drawing.Point(551, 86);
            this.cmb90.Name = "cmb90";
            this.cmb90.Size = new System.Drawing.Size(162, 20);
            this.cmb90.TabIndex = 127;
            // 
            // lbl_dic90
            // 
            this.lbl_dic90.AutoSize = true;
            this.lbl_dic90.Location = new System.Drawing.Point(402, 89);
            this.lbl_dic90.Name = "lbl_dic90";
            this.lbl_dic90.Size = new System.Drawing.Size(143, 12);
            this.lbl_dic90.TabIndex = 128;
            this.lbl_dic90.Text = "新增页状态(DIC_B1_90)：";
            // 
            // cmb100
            // 
            this.cmb100.FormattingEnabled = true;
            this.cmb100.Items.AddRange(new object[] {
            "显示",
            "隐藏"});
            this.cmb100.Location = new System.Drawing.Point(194, 113);
            this.cmb100.Name = "cmb100";
            this.cmb100.Size = new System.Drawing.Size(162, 20);
            this.cmb100.TabIndex = 129;
            // 
            // lbl_dic100
            // 
            this.lbl_dic100.AutoSize = true;
            this.lbl_dic100.Location = new System.Drawing.Point(41, 115);
            this.lbl_dic100.Name = "lbl_dic100";
            this.lbl_dic100.Size = new System.Drawing.Size(149, 12);
            this.lbl_dic100.TabIndex = 130;
            this.lbl_dic100.Text = "浏览页状态(DIC_B1_100)：";
            // 
            // cmb110
            // 
            this.cmb110.FormattingEnabled = true;
            this.cmb110.Items.AddRange(new object[] {
            "显示",
            "隐藏"});
            this.cmb110.Location = new System.Drawing.Point(551, 112);
            this.cmb110.Name = "cmb110";
            this.cmb110.Size = new System.Drawing.Size(162, 20);
            this.cmb110.TabIndex = 131;
            // 
            // lbl_dic110
            // 
            this.lbl_dic110.AutoSize = true;
            this.lbl_dic110.Location = new System.Drawing.Point(378, 115);
            this.lbl_dic110.Name = "lbl_dic110";
            this.lbl_dic110.Size = new System.Drawing.Size(167, 12);
            this.lbl_dic110.TabIndex = 132;
            this.lbl_dic110.Text = "导出Excel状态(DIC_B1_110)：";
            // 
            // cmb120
            // 
            this.cmb120.FormattingEnabled = true;
            this.cmb120.Items.AddRange(new object[] {
            "显示",
            "隐藏"});
            this.cmb120.Location = new System.Drawing.Point(194, 139);
            this.cmb120.Name = "cmb120";
            this.cmb120.Size = new System.Drawing.Size(162, 20);
            this.cmb120.TabIndex = 133;
            // 
            // lbl_dic120
            // 
            this.lbl_dic120.AutoSize = true;
            this.lbl_dic120.Location = new System.Drawing.Point(53, 142);
            this.lbl_dic120.Name = "lbl_dic120";
            this.lbl_dic120.Size = new System.Drawing.Size(137, 12);
            this.lbl_dic120.TabIndex = 134;
            this.lbl_dic120.Text = "列表状态(DIC_B1_120)：";
            // 
            // txt130
            // 
            this.txt130.Location = new System.Drawing.Point(551, 138);
            this.txt130.Name = "txt130";
            this.txt130.Size = new System.Drawing.Size(160, 21);
            this.txt130.TabIndex = 135;
            // 
            // lbl_dic130
            // 
            this.lbl_dic130.AutoSize = true;
            this.lbl_dic130.Location = new System.Drawing.Point(408, 141);
            this.lbl_dic130.Name = "lbl_dic130";
            this.lbl_dic130.Size = new System.Drawing.Size(137, 12);
            this.lbl_dic130.TabIndex = 136;
            this.lbl_dic130.Text = "显示顺序(DIC_B1_130)：";
            // 
            // cmb150
            // 
            this.cmb150.FormattingEnabled = true;
            this.cmb150.Items.AddRange(new object[] {
            "显示",
            "隐藏"});
            this.cmb150.Location = new System.Drawing.Point(549, 165);
            this.cmb150.Name = "cmb150";
            this.cmb150.Size = new System.Drawing.Size(162, 20);
            this.cmb150.TabIndex = 139;
            // 
            // lbl_dic150
            // 
            this.lbl_dic150.AutoSize = true;
            this.lbl_dic150.Location = new System.Drawing.Point(384, 168);
            this.lbl_dic150.Name = "lbl_dic150";
            this.lbl_dic150.Size = new System.Drawing.Size(161, 12);
            this.lbl_dic150.TabIndex = 140;
            this.lbl_dic150.Text = "导入字段状态(DIC_B1_150)：";
            // 
            // lbl_dic140
            // 
            this.lbl_dic140.AutoSize = true;
            this.lbl_dic140.Location = new System.Drawing.Point(5, 168);
            this.lbl_dic140.Name = "lbl_dic140";
            this.lbl_dic140.Size = new System.Drawing.Size(185, 12);
            this.lbl_dic140.TabIndex = 138;
            this.lbl_dic140.Text = "导入字段中文名称(DIC_B1_140)：";
            // 
            // txt140
            // 
            this.txt140.Enabled = false;
            this.txt140.Location = new System.Drawing.Point(194, 165);
            this.txt140.Name = "txt140";
            this.txt140.Size = new System.Drawing.Size(160, 21);
            this.txt140.TabIndex = 137;
            // 
            // lbl_dic160
            // 
            this.lbl_dic160.AutoSize = true;
            this.lbl_dic160.Location = new System.Drawing.Point(29, 196);
            this.lbl_dic160.Name = "lbl_dic160";
            this.lbl_dic160.Size = new System.Drawing.Size(161, 12);
            this.lbl_dic160.TabIndex = 143;
            this.lbl_dic160.Text = "导入字段顺序(DIC_B1_160)：";
            // 
            // txt170
            // 
            this.txt170.Enabled = false;
            this.txt170.Location = new System.Drawing.Point(549, 193);
            this.txt170.Name = "txt170";
            this.txt170.Size = new System.Drawing.Size(160, 21);
            this.txt170.TabIndex = 142;
            // 
            // lbl_dic170
            // 
            this.lbl_dic170.AutoSize = true;
            this.lbl_dic170.Location = new System.Drawing.Point(384, 196);
            this.lbl_dic170.Name = "lbl_dic170";
            this.lbl_dic170.Size = new System.Drawing.Size(161, 12);
            this.lbl_dic170.TabIndex = 144;
            this.lbl_dic170.Text = "导入临时表名(DIC_B1_170)：";
            // 
            // txt160
            // 
            this.txt160.Enabled = false;
            this.txt160.Location = new System.Drawing.Point(194, 192);
            this.txt160.Name = "txt160";
            this.txt160.Size = new System.Drawing.Size(160, 21);
            this.txt160.TabIndex = 141;
            // 
            // lbl_dic210
            // 
            this.lbl_dic210.AutoSize = true;
            this.lbl_dic210.Location = new System.Drawing.Point(408, 249);
            this.lbl_dic210.Name = "lbl_dic210";
            this.lbl_dic210.Size = new System.Drawing.Size(137, 12);
            this.lbl_dic210.TabIndex = 152;
            this.lbl_dic210.Text = "关联字段(DIC_B1_210)：";
            // 
            // lbl_dic200
            // 
            this.lbl_dic200.AutoSize = true;
            this.lbl_dic200.Location = new System.Drawing.Point(53, 248);
            this.lbl_dic200.Name = "lbl_dic200";
            this.lbl_dic200.Size = new System.Drawing.Size(137, 12);
            this.lbl_dic200.TabIndex = 150;
            this.lbl_dic200.Text = "关联表名(DIC_B1_200)：";
            // 
            // cmb190
            // 
            this.cmb190.FormattingEnabled = true;
            this.cmb190.Items.AddRange(new object[] {
            "显示",
            "隐藏"});
            this.cmb190.Location = new System.Drawing.Point(549, 219);
            this.cmb190.Name = "cmb190";
            this.cmb190.Size = new System.Drawing.Size(162, 20);
            this.cmb190.TabIndex = 147;
            // 
            // lbl_dic190
            // 
            this.lbl_dic190.AutoSize = true;
            this.lbl_dic190.Location = new System.Drawing.Point(372, 222);
            this.lbl_dic190.Name = "lbl_dic190";
            this.lbl_dic190.Size = new System.Drawing.Size(173, 12);
            this.lbl_dic190.TabIndex = 148;
            this.lbl_dic190.Text = "是否存在关联表(DIC_B1_190)：";
            // 
            // lbl_dic180
            // 
            this.lbl_dic180.AutoSize = true;
            this.lbl_dic180.Location = new System.Drawing.Point(17, 222);
            this.lbl_dic180.Name = "lbl_dic180";
            this.lbl_dic180.Size = new System.Drawing.Size(173, 12);
            this.lbl_dic180.TabIndex = 146;
            this.lbl_dic180.Text = "导入临时字段名(DIC_B1_180)：";
            // 
            // txt180
            // 
            this.txt180.Location = new System.Drawing.Point(194, 219);
            this.txt180.Name = "txt180";
            this.txt180.Size = new System.Drawing.Size(160, 21);
            this.txt180.TabIndex = 145;
            // 
            // txt200
            // 
            this.txt200.Location = new System.Drawing.Point(194, 246);
            this.txt200.Name = "txt200";
            this.txt200.Size = new System.Drawing.Size(160, 21);
            this.txt200.TabIndex = 153;
            // 
            // txt210
            // 
            this.txt210.Enabled = false;
            this.txt210.Location = new System.Drawing.Point(549, 245);
            this.txt210.Name = "txt210";
            this.txt210.Size = new System.Drawing.Size(160, 21);
            this.txt210.TabIndex = 154;
            // 
            // txt230
            // 
            this.txt230.Enabled = false;
            this.txt230.Location = new System.Drawing.Point(549, 272);
            this.txt230.Name = "txt230";
            this.txt230.Size = new System.Drawing.Size(160, 21);
            this.txt230.TabIndex = 158;
            // 
            // txt220
            // 
            this.txt220.Location = new System.Drawing.Point(194, 273);
            this.txt220.Name = "txt220";
            this.txt220.Size = new System.Drawing.Size(160, 21);
            this.txt220.TabIndex = 157;
            // 
            // lbl_dic230
            // 
            this.lbl_dic230.AutoSize = true;
            this.lbl_dic230.Location = new System.Drawing.Point(396, 276);
            this.lbl_dic230.Name = "lbl_dic230";
            this.lbl_dic230.Size = new System.Drawing.Size(149, 12);
            this.lbl_dic230.TabIndex = 156;
            this.lbl_dic230.Text = "关联表别名(DIC_B1_230)：";
            // 
            // lbl_dic220
            // 
            this.lbl_dic220.AutoSize = true;
            this.lbl_dic220.Location = new System.Drawing.Point(17, 276);
            this.lbl_dic220.Name = "lbl_dic220";
            this.lbl_dic220.Size = new System.Drawing.Size(173, 12);
            this.lbl_dic220.TabIndex = 155;
            this.lbl_dic220.Text = "关联显示字段名(DIC_B1_220)：";
            // 
            // txt250
            // 
            this.txt250.Location = new System.Drawing.Point(549, 299);
            this.txt250.Name = "txt250";
            this.txt250.Size = new System.Drawing.Size(160, 21);
            this.txt250.TabIndex = 161;
            // 
            // lbl_dic250
            // 
            this.lbl_dic250.AutoSize = true;
            this.lbl_dic250.Location = new System.Drawing.Point(384, 302);
            this.lbl_dic250.Name = "lbl_dic250";
            this.lbl_dic250.Size = new System.Drawing.Size(161, 12);
            this.lbl_dic250.TabIndex = 162;
            this.lbl_dic250.Text = "列表显示宽度(DIC_B1_250)：";
            // 
            // cmb240
            // 
            this.cmb240.FormattingEnabled = true;
            this.cmb240.Items.AddRange(new object[] {
            "显示",
            "隐藏"});
            this.cmb240.Location = new System.Drawing.Point(192, 300);
            this.cmb240.Name = "cmb240";
            this.cmb240.Size = new System.Drawing.Size(162, 20);
            this.cmb240.TabIndex = 159;
            // 
            // lbl_dic240
            // 
            this.lbl_dic240.AutoSize = true;
            this.lbl_dic240.Location = new System.Drawing.Point(29, 302);
            this.lbl_dic240.Name = "lbl_dic240";
            this.lbl_dic240.Size = new System.Drawing.Size(161, 12);
            this.lbl_dic240.TabIndex = 160;
            this.lbl_dic240.Text = "是否列表显示(DIC_B1_240)：";
            // 
            // cmb280
            // 
            this.cmb280.FormattingEnabled = true;
            this.cmb280.Items.AddRange(new object[] {
            "显示",
            "隐藏"});
            this.cmb280.Location = new System.Drawing.Point(192, 352);
            this.cmb280.Name = "cmb280";
            this.cmb280.Size = new System.Drawing.Size(162, 20);
            this.cmb280.TabIndex = 167;
            // 
            // lbl_dic280
            // 
            this.lbl_dic280.AutoSize = true;
            this.lbl_dic280.Location = new System.Drawing.Point(17, 355);
            this.lbl_dic280.Name = "lbl_dic280";
            this.lbl_dic280.Size = new System.Drawing.Size(173, 12);
            this.lbl_dic280.TabIndex = 168;
            this.lbl_dic280.Text = "是否是打印卡片(DIC_B1_280)：";
            // 
            // cmb270
            // 
            this.cmb270.FormattingEnabled = true;
            this.cmb270.Items.AddRange(new object[] {
            "显示",
            "隐藏"});
            this.cmb270.Location = new System.Drawing.Point(549, 325);
            this.cmb270.Name = "cmb270";
            this.cmb270.Size = new System.Drawing.Size(162, 20);
            this.cmb270.TabIndex = 165;
            // 
            // lbl_dic270
            // 
            this.lbl_dic270.AutoSize = true;
            this.lbl_dic270.Location = new System.Drawing.Point(384, 328);
            this.lbl_dic270.Name = "lbl_dic270";
            this.lbl_dic270.Size = new System.Drawing.Size(161, 12);
            this.lbl_dic270.TabIndex = 166;
            this.lbl_dic270.Text = "盘点导出字段(DIC_B1_270)：";
            // 
            // cmb260
            // 
            this.cmb260.FormattingEnabled = true;
            this.cmb260.Items.AddRange(new object[] {
            "显示",
            "隐藏"});
            this.cmb260.Location = new System.Drawing.Point(192, 326);
            this.cmb260.Name = "cmb260";
            this.cmb260.Size = new System.Drawing.Size(162, 20);
            this.cmb260.TabIndex = 163;
            // 
            // lbl_dic260
            // 
            this.lbl_dic260.AutoSize = true;
            this.lbl_dic260.Location = new System.Drawing.Point(29, 328);
            this.lbl_dic260.Name = "lbl_dic260";
            this.lbl_dic260.Size = new System.Drawing.Size(161, 12);
            this.lbl_dic260.TabIndex = 164;
            this.lbl_dic260.Text = "标签字段状态(DIC_B1_260)：";
            // 
            // btnCancel
            // 
            this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
            this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancel.Location = new System.Drawing.Point(380, 418);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(63, 23);
            this.btnCancel.TabIndex = 170;
            this.btnCancel.Text = "取 消";
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Image = ((System.Drawing.Image)(resources.GetObject("btnSave.Image")));
            this.btnSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSave.Location = new System.Drawing.Point(268, 418);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(63, 23);
            this.btnSave.TabIndex = 169;
            this.btnSave.Text = "保 存";
            this.btnSave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(385, 34);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(16, 16);
            this.pictureBox2.TabIndex = 171;
            this.pictureBox2.TabStop = false;
            // 
            // asm_assetFiled_edit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(725, 471);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.cmb280);
            this.Controls.Add(this.lbl_dic280);
            this.Controls.Add(this.cmb270);
            this.Controls.Add(this.lbl_dic270);
            this.Controls.Add(this.cmb260);
            this.Controls.Add(this.lbl_dic260);
            this.Controls.Add(this.txt250);
            this.Controls.Add(this.lbl_dic250);
            this.Controls.Add(this.cmb240);
            this.Controls.Add(this.lbl_dic240);
            this.Controls.Add(this.txt230);
            this.Controls.Add(this.txt220);
            this.Controls.Add(this.lbl_dic230);
            this.Controls.Add(this.lbl_dic220);
            this.Controls.Add(this.txt210);
            this.Controls.Add(this.txt200);
            this.Controls.Add(this.lbl_dic210);
            this.Controls.Add(this.lbl_dic200);
            this.Controls.Add(this.cmb190);
            this.Controls.Add(this.lbl_dic190);
            this.Controls.Add(this.lbl_dic180);
            this.Controls.Add(this.txt180);
            this.Controls.Add(this.lbl_dic160);
            this.Controls.Add(this.txt170);
            this.Controls.Add(this.lbl_dic170);
            this.Controls.Add(this.txt160);
            this.Controls.Add(this.cmb150);
            this.Controls.Add(this.lbl_dic150);
            this.Controls.Add(this.lbl_dic140);
            this.Controls.Add(this.txt140);
            this.Controls.Add(this.txt130);
            this.Controls.Add(this.lbl_dic130);
            this.Controls.Add(this.cmb120);
            this.Controls.Add(this.lbl_dic120);
            this.Controls.Add(this.cmb110);
            this.Controls.Add(this.lbl_dic110);
            this.Controls.Add(this.cmb100);
            this.Controls.Add(this.lbl_dic100);
            this.Controls.Add(this.cmb90);
            this.Controls.Add(this.lbl_dic90);
            this.Controls.Add(this.lbl_dic80);
            this.Controls.Add(this.txt80);
            this.Controls.Add(this.lbl_dic60);
            this.Controls.Add(this.txt70);
            this.Controls.Add(this.lbl_dic70);
            this.Controls.Add(this.txt60);
            this.Controls.Add(this.lbl_dic40);
            this.Controls.Add(this.txt50);
            this.Controls.Add(this.lbl_dic50);
            this.Controls.Add(this.txt40);
            this.Controls.Add(this.lbl_dic20);
            this.Controls.Add(this.txt30);
            this.Controls.Add(this.lbl_dic30);
            this.Controls.Add(this.txt20);
            this.Name = "asm_assetFiled_edit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "元数据维护";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion



        private Label lbl_dic20;
        private TextBox txt30;
        private Label lbl_dic30;
        private TextBox txt20;
        private Label lbl_dic40;
        private TextBox txt50;
        private Label lbl_dic50;
        private TextBox txt40;
        private Label lbl_dic60;
        private TextBox txt70;
        private Label lbl_dic70;
        private TextBox txt60;
        private Label lbl_dic80;
        private TextBox txt80;
        private ComboBox cmb90;
        private Label lbl_dic90;
        private ComboBox cmb100;
        private Label lbl_dic100;
        private ComboBox cmb110;
        private Label lbl_dic110;
        private ComboBox cmb120;
        private Label lbl_dic120;
        private TextBox txt130;
        private Label lbl_dic130;
        private ComboBox cmb150;
        private Label lbl_dic150;
        private Label lbl_dic140;
        private TextBox txt140;
        private Label lbl_dic160;
        private TextBox txt170;
        private Label lbl_dic170;
        private TextBox txt160;
        private Label lbl_dic210;
        private Label lbl_dic200;
        private ComboBox cmb190;
        private Label lbl_dic190;
        private Label lbl_dic180;
        private TextBox txt180;
        private TextBox txt200;
        private TextBox txt210;
        private TextBox txt230;
        private TextBox txt220;
        private Label lbl_dic230;
        private Label lbl_dic220;
        private TextBox txt250;
        private Label lbl_dic250;
        private ComboBox cmb240;
        private Label lbl_dic240;
        private ComboBox cmb280;
        private Label lbl_dic280;
        private ComboBox cmb270;
        private Label lbl_dic270;
        private ComboBox cmb260;
        private Label lbl_dic260;
        private Button btnCancel;
        private Button btnSave;
        private PictureBox pictureBox2;
    }
}
