using System;

namespace Callemex.Lvc.WinForm
{
    partial class lvc_mgt_edit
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(lvc_mgt_edit));
            this.label1 = new System.Windows.Forms.Label();
            this.txtWPBH = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtWPMC = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.txtWPFLMC = new System.Windows.Forms.TextBox();
            this.pbSelType = new System.Windows.Forms.PictureBox();
            this.txtWPFLBH = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtTM = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtGGXH = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtPP = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtKCXX = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtKCSX = new System.Windows.Forms.TextBox();
            this.rbtNO = new System.Windows.Forms.RadioButton();
            this.label13 = new System.Windows.Forms.Label();
            this.rbtYES = new System.Windows.Forms.RadioButton();
            this.label14 = new System.Windows.Forms.Label();
            this.comDW = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.txtBZ = new System.Windows.Forms.RichTextBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.linkAttach = new System.Windows.Forms.LinkLabel();
            this.pbImg = new System.Windows.Forms.PictureBox();
            this.linkImg = new System.Windows.Forms.LinkLabel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pbSelType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbImg)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(21, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "物品编号：";
            // 
            // txtWPBH
            // 
            this.txtWPBH.Enabled = false;
            this.txtWPBH.Location = new System.Drawing.Point(79, 6);
            this.txtWPBH.Name = "txtWPBH";
            this.txtWPBH.Size = new System.Drawing.Size(174, 21);
            this.txtWPBH.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(331, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "物品名称：";
            // 
            // txtWPMC
            // 
            this.txtWPMC.Location = new System.Drawing.Point(390, 6);
            this.txtWPMC.Name = "txtWPMC";
            this.txtWPMC.Size = new System.Drawing.Size(179, 21);
            this.txtWPMC.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.Red;
            this.label3.Location = new System.Drawing.Point(319, 9);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(11, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "*";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.Red;
            this.label4.Location = new System.Drawing.Point(12, 45);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(11, 12);
            this.label4.TabIndex = 5;
            this.label4.Text = "*";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(21, 45);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 6;
            this.label5.Text = "物品分类：";
            // 
            // txtWPFLMC
            // 
            this.txtWPFLMC.Enabled = false;
            this.txtWPFLMC.Location = new System.Drawing.Point(79, 42);
            this.txtWPFLMC.Name = "txtWPFLMC";
            this.txtWPFLMC.Size = new System.Drawing.Size(151, 21);
            this.txtWPFLMC.TabIndex = 7;
            // 
            // pbSelType
            // 
            this.pbSelType.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbSelType.Image = ((System.Drawing.Image)(resources.GetObject("pbSelType.Image")));
            this.pbSelType.Location = new System.Drawing.Point(233, 42);
            this.pbSelType.Name = "pbSelType";
            this.pbSelType.Size = new System.Drawing.Size(20, 20);
            this.pbSelType.TabIndex = 105;
            this.pbSelType.TabStop = false;
            this.pbSelType.Click += new System.EventHandler(this.pbSelType_Click);
            // 
            // txtWPFLBH
            // 
            this.txtWPFLBH.BackColor = System.Drawing.SystemColors.Control;
            this.txtWPFLBH.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtWPFLBH.ForeColor = System.Drawing.SystemColors.Control;
            this.txtWPFLBH.Location = new System.Drawing.Point(260, 41);
            this.txtWPFLBH.Name = "txtWPFLBH";
            this.txtWPFLBH.ReadOnly = true;
            this.txtWPFLBH.Size = new System.Drawing.Size(10, 14);
            this.txtWPFLBH.TabIndex = 106;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(355, 45);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(41, 12);
            this.label6.TabIndex = 107;
            this.label6.Text = "条码：";
            // 
            // txtTM
            // 
            this.txtTM.Location = new System.Drawing.Point(390, 42);
            this.txtTM.Name = "txtTM";
            this.txtTM.Size = new System.Drawing.Size(179, 21);
            this.txtTM.TabIndex = 108;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(21, 85);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 12);
            this.label7.TabIndex = 109;
            this.label7.Text = "规格型号：";
            // 
            // txtGGXH
            // 
            this.txtGGXH.Location = new System.Drawing.Point(79, 82);
            this.txtGGXH.Name = "txtGGXH";
            this.txtGGXH.Size = new System.Drawing.Size(174, 21);
            this.txtGGXH.TabIndex = 110;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(355, 85);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(41, 12);
            this.label8.TabIndex = 111;
            this.label8.Text = "品牌：";
            // 
            // txtPP
            // 
            this.txtPP.Location = new System.Drawing.Point(390, 82);
            this.txtPP.Name = "txtPP";
            this.txtPP.Size = new System.Drawing.Size(179, 21);
            this.txtPP.TabIndex = 112;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(21, 125);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(65, 12);
            this.label9.TabIndex = 113;
            this.label9.Text = "库存下限：";
            // 
            // txtKCXX
            // 
            this.txtKCXX.Location = new System.Drawing.Point(79, 122);
            this.txtKCXX.Name = "txtKCXX";
            this.txtKCXX.Size = new System.Drawing.Size(174, 21);
            this.txtKCXX.TabIndex = 114;
            this.txtKCXX.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.control_KeyPress);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(331, 125);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(65, 12);
            this.label10.TabIndex = 115;
            this.label10.Text = "库存上限：";
            // 
            // txtKCSX
            // 
            this.txtKCSX.Location = new System.Drawing.Point(390, 122);
            this.txtKCSX.Name = "txtKCSX";
            this.txtKCSX.Size = new System.Drawing.Size(179, 21);
            this.txtKCSX.TabIndex = 116;
            this.txtKCSX.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.control_KeyPress);
            // 
            // rbtNO
            // 
            this.rbtNO.AutoSize = true;
            this.rbtNO.Checked = true;
            this.rbtNO.Location = new System.Drawing.Point(92, 161);
            this.rbtNO.Name = "rbtNO";
            this.rbtNO.Size = new System.Drawing.Size(35, 16);
            this.rbtNO.TabIndex = 119;
            this.rbtNO.TabStop = true;
            this.rbtNO.Text = "否";
            this.rbtNO.UseVisualStyleBackColor = true;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(21, 163);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(65, 12);
            this.label13.TabIndex = 120;
            this.label13.Text = "是否禁用：";
            // 
            // rbtYES
            // 
            this.rbtYES.AutoSize = true;
            this.rbtYES.Location = new System.Drawing.Point(170, 161);
            this.rbtYES.Name = "rbtYES";
            this.rbtYES.Size = new System.Drawing.Size(35, 16);
            this.rbtYES.TabIndex = 121;
            this.rbtYES.TabStop = true;
            this.rbtYES.Text = "是";
            this.rbtYES.UseVisualStyleBackColor = true;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(355, 163);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(41, 12);
            this.label14.TabIndex = 122;
            this.label14.Text = "单位：";
            // 
            // comDW
            // 
            this.comDW.FormattingEnabled = true;
            this.comDW.Location = new System.Drawing.Point(390, 160);
            this.comDW.Name = "comDW";
            this.comDW.Size = new System.Drawing.Size(179, 20);
            this.comDW.TabIndex = 123;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(34, 202);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(41, 12);
            this.label15.TabIndex = 124;
            this.label15.Text = "备注：";
            // 
            // txtBZ
            // 
            this.txtBZ.Location = new System.Drawing.Point(79, 199);
            this.txtBZ.Name = "txtBZ";
            this.txtBZ.Size = new System.Drawing.Size(490, 62);
            this.txtBZ.TabIndex = 125;
            this.txtBZ.Text = "";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Location = new System.Drawing.Point(344, 281);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(225, 113);
            this.flowLayoutPanel1.TabIndex = 141;
            // 
            // linkAttach
            // 
            this.linkAttach.AutoSize = true;
            this.linkAttach.Location = new System.Drawing.Point(289, 281);
            this.linkAttach.Name = "linkAttach";
            this.linkAttach.Size = new System.Drawing.Size(53, 12);
            this.linkAttach.TabIndex = 140;
            this.linkAttach.TabStop = true;
            this.linkAttach.Text = "上传附件";
            this.linkAttach.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkAttach_LinkClicked);
            // 
            // pbImg
            // 
            this.pbImg.Location = new System.Drawing.Point(75, 281);
            this.pbImg.Name = "pbImg";
            this.pbImg.Size = new System.Drawing.Size(195, 113);
            this.pbImg.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbImg.TabIndex = 139;
            this.pbImg.TabStop = false;
            // 
            // linkImg
            // 
            this.linkImg.AutoSize = true;
            this.linkImg.Location = new System.Drawing.Point(16, 281);
            this.linkImg.Name = "linkImg";
            this.linkImg.Size = new System.Drawing.Size(53, 12);
            this.linkImg.TabIndex = 138;
            this.linkImg.TabStop = true;
            this.linkImg.Text = "物品图片";
            this.linkImg.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkImg_LinkClicked);
            // 
            // btnCancel
            // 
            this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
            this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancel.Location = new System.Drawing.Point(312, 415);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(63, 23);
            this.btnCancel.TabIndex = 143;
            this.btnCancel.Text = "取 消";
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Image = ((System.Drawing.Image)(resources.GetObject("btnSave.Image")));
            this.btnSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSave.Location = new System.Drawing.Point(215, 415);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(63, 23);
            this.btnSave.TabIndex = 142;
            this.btnSave.Text = "保 存";
            this.btnSave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // lvc_mgt_edit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(591, 450);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.linkAttach);
            this.Controls.Add(this.pbImg);
            this.Controls.Add(this.linkImg);
            this.Controls.Add(this.txtBZ);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.comDW);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.rbtYES);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.rbtNO);
            this.Controls.Add(this.txtKCSX);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.txtKCXX);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.txtPP);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.txtGGXH);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.txtTM);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtWPFLBH);
            this.Controls.Add(this.pbSelType);
            this.Controls.Add(this.txtWPFLMC);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtWPMC);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtWPBH);
            this.Controls.Add(this.label1);
            this.Name = "lvc_mgt_edit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "物品信息";
            ((System.ComponentModel.ISupportInitialize)(this.pbSelType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbImg)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtWPBH;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtWPMC;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtWPFLMC;
        private System.Windows.Forms.PictureBox pbSelType;
        private System.Windows.Forms.TextBox txtWPFLBH;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtTM;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtGGXH;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtPP;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtKCXX;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtKCSX;
        private System.Windows.Forms.RadioButton rbtNO;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.RadioButton rbtYES;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.ComboBox comDW;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.RichTextBox txtBZ;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.LinkLabel linkAttach;
        private System.Windows.Forms.PictureBox pbImg;
        private System.Windows.Forms.LinkLabel linkImg;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
    }
}
