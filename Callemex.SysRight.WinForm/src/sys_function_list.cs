/*
 * Maintains function records in a two-pane WinForms form. SystemRightBLL.FunctionDataSet supplies
 * one flat table, and InitTreeView and AddChildTree turn it into a tree whose levels are
 * 6-character layer codes. Selecting a node loads that record into the edit panel. The selected
 * node's functionId is kept in _FunId: empty means add mode, and a value means edit mode, which
 * saveFunction and BtnDelete_Click send to SystemRightBLL. After any successful save or delete,
 * InitTreeView rebuilds the tree and initializeAddNew rebinds the parent and product-line
 * drop-downs and clears every field; the constructor runs the same two calls, so the form opens in
 * add mode.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Callemex.Interface;
using Callemex.Message;
using Callemex.Utils;

namespace Callemex.SysRight.WinForm
{
    /// <summary>
    /// Function maintenance form: the tree on the left lists functions by layer code, and the panel
    /// on the right edits one record.
    /// </summary>
    public class sys_function_list : System.Windows.Forms.Form
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Empty means no function is selected; otherwise it holds the functionId taken from the
        /// selected node's Tag.
        /// </summary>
        private string _FunId = string.Empty;
        /// <summary>
        /// Cleared together with _FunId each time the form returns to add mode (BtnNew_Click,
        /// BtnSaveNew_Click and initializeAddNew).
        /// </summary>
        private string _UpFunId = string.Empty;
        /// <summary>
        /// Fixed organisation id sent with every parent-list query.
        /// </summary>
        private string _OrganId = "1";   //组织机构 1——CALLEMEX
        /// <summary>
        /// Holds the category code 1 behind txtCateCode1. It is set from a loaded record or from
        /// the picker dialog, cleared by initializeAddNew, and sent unchanged by saveFunction.
        /// </summary>
        private string _categoryCode1 = string.Empty;
        /// <summary>
        /// Same role as _categoryCode1, for txtCateCode2 and the second picker.
        /// </summary>
        private string _categoryCode2 = string.Empty;

        /// <summary>
        /// Designer-created controls: panelright holds the edit fields and the four action buttons,
        /// and panelleft holds only treeView1.
        /// </summary>
        private System.Windows.Forms.Panel panelright;
        private System.Windows.Forms.Panel panelleft;
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.Label lblPrdFunction;
        private System.Windows.Forms.ComboBox ddlUpfunction;
        private System.Windows.Forms.Button BtnNew;
        private System.Windows.Forms.Button BtnSave;
        private System.Windows.Forms.Button BtnSaveNew;
        private System.Windows.Forms.Button BtnDelete;
        private System.Windows.Forms.Label lblfunctionName;
        private System.Windows.Forms.TextBox txtFunctionName;
        private System.Windows.Forms.Label lblIsShow;
        private System.Windows.Forms.TextBox txtShowOrder;
        private System.Windows.Forms.Label lblShowOrder;
        private System.Windows.Forms.TextBox txtfunctionPath;
        private System.Windows.Forms.Label lblfunctionPath;
        private System.Windows.Forms.TextBox txtMeno;
        private System.Windows.Forms.TextBox txtTableName;
        private System.Windows.Forms.Label lblMeno;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox ddlProdLine;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtFunDes;
        /// <summary>
        /// Both category text boxes are created disabled, so the user can change them only through
        /// the picture boxes next to them.
        /// </summary>
        private System.Windows.Forms.TextBox txtCateCode2;
        private System.Windows.Forms.TextBox txtCateCode1;
        private System.Windows.Forms.Panel panel3;
        /// <summary>
        /// The two visibility radio buttons sit in their own panel3, so they form a separate group
        /// and can both be unchecked at once.
        /// </summary>
        private System.Windows.Forms.RadioButton rdNotShow;
        private System.Windows.Forms.RadioButton rdYesShow;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox5;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.PictureBox pictureBox3;
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Child components are released only on an explicit Dispose call, not when called with
            // disposing false.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器
        /// 修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(sys_function_list));
            this.panelright = new System.Windows.Forms.Panel();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.rdNotShow = new System.Windows.Forms.RadioButton();
            this.rdYesShow = new System.Windows.Forms.RadioButton();
            this.txtCateCode2 = new System.Windows.Forms.TextBox();
            this.txtCateCode1 = new System.Windows.Forms.TextBox();
            this.txtFunDes = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.ddlProdLine = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtMeno = new System.Windows.Forms.TextBox();
            this.txtTableName = new System.Windows.Forms.TextBox();
            this.lblMeno = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblIsShow = new System.Windows.Forms.Label();
            this.txtShowOrder = new System.Windows.Forms.TextBox();
            this.lblShowOrder = new System.Windows.Forms.Label();
            this.txtfunctionPath = new System.Windows.Forms.TextBox();
            this.lblfunctionPath = new System.Windows.Forms.Label();
            this.txtFunctionName = new System.Windows.Forms.TextBox();
            this.lblfunctionName = new System.Windows.Forms.Label();
            this.BtnDelete = new System.Windows.Forms.Button();
            this.BtnSaveNew = new System.Windows.Forms.Button();
            this.BtnSave = new System.Windows.Forms.Button();
            this.BtnNew = new System.Windows.Forms.Button();
            this.ddlUpfunction = new System.Windows.Forms.ComboBox();
            this.lblPrdFunction = new System.Windows.Forms.Label();
            this.panelleft = new System.Windows.Forms.Panel();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.panelright.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel3.SuspendLayout();
            this.panelleft.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelright
            // 
            this.panelright.Controls.Add(this.pictureBox5);
            this.panelright.Controls.Add(this.pictureBox4);
            this.panelright.Controls.Add(this.pictureBox3);
            this.panelright.Controls.Add(this.pictureBox2);
            this.panelright.Controls.Add(this.pictureBox1);
            this.panelright.Controls.Add(this.panel3);
            this.panelright.Controls.Add(this.txtCateCode2);
            this.panelright.Controls.Add(this.txtCateCode1);
            this.panelright.Controls.Add(this.txtFunDes);
            this.panelright.Controls.Add(this.label5);
            this.panelright.Controls.Add(this.ddlProdLine);
            this.panelright.Controls.Add(this.label4);
            this.panelright.Controls.Add(this.label3);
            this.panelright.Controls.Add(this.label2);
            this.panelright.Controls.Add(this.txtMeno);
            this.panelright.Controls.Add(this.txtTableName);
            this.panelright.Controls.Add(this.lblMeno);
            this.panelright.Controls.Add(this.label1);
            this.panelright.Controls.Add(this.lblIsShow);
            this.panelright.Controls.Add(this.txtShowOrder);
            this.panelright.Controls.Add(this.lblShowOrder);
            this.panelright.Controls.Add(this.txtfunctionPath);
            this.panelright.Controls.Add(this.lblfunctionPath);
            this.panelright.Controls.Add(this.txtFunctionName);
            this.panelright.Controls.Add(this.lblfunctionName);
            this.panelright.Controls.Add(this.BtnDelete);
            this.panelright.Controls.Add(this.BtnSaveNew);
            this.panelright.Controls.Add(this.BtnSave);
            this.panelright.Controls.Add(this.BtnNew);
            this.panelright.Controls.Add(this.ddlUpfunction);
            this.panelright.Controls.Add(this.lblPrdFunction);
            this.panelright.Location = new System.Drawing.Point(215, 1);
            this.panelright.Name = "panelright";
            this.panelright.Size = new System.Drawing.Size(617, 486);
            this.panelright.TabIndex = 0;
            // 
            // pictureBox5
            // 
            this.pictureBox5.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox5.Image")));
            this.pictureBox5.Location = new System.Drawing.Point(3, 128);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(16, 16);
            this.pictureBox5.TabIndex = 43;
            this.pictureBox5.TabStop = false;
            // 
            // pictureBox4
            // 
            this.pictureBox4.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox4.Image")));
            this.pictureBox4.Location = new System.Drawing.Point(327, 124);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(16, 16);
            this.pictureBox4.TabIndex = 42;
            this.pictureBox4.TabStop = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
            this.pictureBox3.Location = new System.Drawing.Point(3, 72);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(16, 16);
            this.pictureBox3.TabIndex = 41;
            this.pictureBox3.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.InitialImage = ((System.Drawing.Image)(resources.GetObject("pictureBox2.InitialImage")));
            this.pictureBox2.Location = new System.Drawing.Point(587, 179);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(20, 16);
            this.pictureBox2.TabIndex = 36;
            this.pictureBox2.TabStop = false;
            this.pictureBox2.Click += new System.EventHandler(this.pictureBox2_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.InitialImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.InitialImage")));
            this.pictureBox1.Location = new System.Drawing.Point(290, 181);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(20, 16);
            this.pictureBox1.TabIndex = 35;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.rdNotShow);
            this.panel3.Controls.Add(this.rdYesShow);
            this.panel3.Location = new System.Drawing.Point(412, 121);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(110, 24);
            this.panel3.TabIndex = 34;
            // 
            // rdNotShow
            // 
            this.rdNotShow.AutoSize = true;
            this.rdNotShow.Location = new System.Drawing.Point(3, 2);
            this.rdNotShow.Name = "rdNotShow";
            this.rdNotShow.Size = new System.Drawing.Size(35, 16);
            this.rdNotShow.TabIndex = 6;
            this.rdNotShow.TabStop = true;
            this.rdNotShow.Text = "否";
            this.rdNotShow.UseVisualStyleBackColor = true;
            // 
            // rdYesShow
            // 
            this.rdYesShow.AutoSize = true;
            this.rdYesShow.Location = new System.Drawing.Point(53, 2);
            this.rdYesShow.Name = "rdYesShow";
            this.rdYesShow.Size = new System.Drawing.Size(35, 16);
            this.rdYesShow.TabIndex = 7;
            this.rdYesShow.TabStop = true;
            this.rdYesShow.Text = "是";
            this.rdYesShow.UseVisualStyleBackColor = true;
            // 
            // txtCateCode2
            // 
            this.txtCateCode2.Enabled = false;
            this.txtCateCode2.Location = new System.Drawing.Point(409, 178);
            this.txtCateCode2.Name = "txtCateCode2";
            this.txtCateCode2.Size = new System.Drawing.Size(174, 21);
            this.txtCateCode2.TabIndex = 11;
            // 
            // txtCateCode1
            // 
            this.txtCateCode1.Enabled = false;
            this.txtCateCode1.Location = new System.Drawing.Point(83, 177);
            this.txtCateCode1.Name = "txtCateCode1";
            this.txtCateCode1.Size = new System.Drawing.Size(201, 21);
            this.txtCateCode1.TabIndex = 10;
            // 
            // txtFunDes
            // 
            this.txtFunDes.Location = new System.Drawing.Point(83, 205);
            this.txtFunDes.Multiline = true;
            this.txtFunDes.Name = "txtFunDes";
            this.txtFunDes.Size = new System.Drawing.Size(526, 96);
            this.txtFunDes.TabIndex = 12;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(17, 210);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 40;
            this.label5.Text = "功能描述：";
            // 
            // ddlProdLine
            // 
            this.ddlProdLine.FormattingEnabled = true;
            this.ddlProdLine.Location = new System.Drawing.Point(409, 69);
            this.ddlProdLine.Name = "ddlProdLine";
            this.ddlProdLine.Size = new System.Drawing.Size(200, 20);
            this.ddlProdLine.TabIndex = 3;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(347, 181);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(59, 12);
            this.label4.TabIndex = 39;
            this.label4.Text = "分类码2：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(23, 181);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(59, 12);
            this.label3.TabIndex = 38;
            this.label3.Text = "分类码1：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(332, 74);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 12);
            this.label2.TabIndex = 32;
            this.label2.Text = "所属产品线：";
            // 
            // txtMeno
            // 
            this.txtMeno.Location = new System.Drawing.Point(409, 150);
            this.txtMeno.Name = "txtMeno";
            this.txtMeno.Size = new System.Drawing.Size(200, 21);
            this.txtMeno.TabIndex = 9;
            // 
            // txtTableName
            // 
            this.txtTableName.Location = new System.Drawing.Point(83, 150);
            this.txtTableName.Name = "txtTableName";
            this.txtTableName.Size = new System.Drawing.Size(227, 21);
            this.txtTableName.TabIndex = 8;
            // 
            // lblMeno
            // 
            this.lblMeno.AutoSize = true;
            this.lblMeno.Location = new System.Drawing.Point(353, 153);
            this.lblMeno.Name = "lblMeno";
            this.lblMeno.Size = new System.Drawing.Size(53, 12);
            this.lblMeno.TabIndex = 37;
            this.lblMeno.Text = "备  注：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(29, 153);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 36;
            this.label1.Text = "主表名：";
            // 
            // lblIsShow
            // 
            this.lblIsShow.AutoSize = true;
            this.lblIsShow.Location = new System.Drawing.Point(344, 127);
            this.lblIsShow.Name = "lblIsShow";
            this.lblIsShow.Size = new System.Drawing.Size(65, 12);
            this.lblIsShow.TabIndex = 35;
            this.lblIsShow.Text = "是否显示：";
            // 
            // txtShowOrder
            // 
            this.txtShowOrder.Location = new System.Drawing.Point(83, 123);
            this.txtShowOrder.Name = "txtShowOrder";
            this.txtShowOrder.Size = new System.Drawing.Size(227, 21);
            this.txtShowOrder.TabIndex = 5;
            // 
            // lblShowOrder
            // 
            this.lblShowOrder.AutoSize = true;
            this.lblShowOrder.Location = new System.Drawing.Point(18, 130);
            this.lblShowOrder.Name = "lblShowOrder";
            this.lblShowOrder.Size = new System.Drawing.Size(65, 12);
            this.lblShowOrder.TabIndex = 34;
            this.lblShowOrder.Text = "显示顺序：";
            // 
            // txtfunctionPath
            // 
            this.txtfunctionPath.Location = new System.Drawing.Point(83, 96);
            this.txtfunctionPath.Name = "txtfunctionPath";
            this.txtfunctionPath.Size = new System.Drawing.Size(526, 21);
            this.txtfunctionPath.TabIndex = 4;
            // 
            // lblfunctionPath
            // 
            this.lblfunctionPath.AutoSize = true;
            this.lblfunctionPath.Location = new System.Drawing.Point(18, 100);
            this.lblfunctionPath.Name = "lblfunctionPath";
            this.lblfunctionPath.Size = new System.Drawing.Size(65, 12);
            this.lblfunctionPath.TabIndex = 33;
            this.lblfunctionPath.Text = "功能路径：";
            // 
            // txtFunctionName
            // 
            this.txtFunctionName.Location = new System.Drawing.Point(83, 69);
            this.txtFunctionName.Name = "txtFunctionName";
            this.txtFunctionName.Size = new System.Drawing.Size(227, 21);
            this.txtFunctionName.TabIndex = 2;
            // 
            // lblfunctionName
            // 
            this.lblfunctionName.AutoSize = true;
            this.lblfunctionName.Location = new System.Drawing.Point(18, 74);
            this.lblfunctionName.Name = "lblfunctionName";
            this.lblfunctionName.Size = new System.Drawing.Size(65, 12);
            this.lblfunctionName.TabIndex = 31;
            this.lblfunctionName.Text = "功能名称：";
            // 
            // BtnDelete
            // 
            this.BtnDelete.Image = ((System.Drawing.Image)(resources.GetObject("BtnDelete.Image")));
            this.BtnDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.BtnDelete.Location = new System.Drawing.Point(544, 12);
            this.BtnDelete.Name = "BtnDelete";
            this.BtnDelete.Size = new System.Drawing.Size(61, 23);
            this.BtnDelete.TabIndex = 16;
            this.BtnDelete.Text = "删 除";
            this.BtnDelete.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.BtnDelete.UseVisualStyleBackColor = true;
            this.BtnDelete.Click += new System.EventHandler(this.BtnDelete_Click);
            // 
            // BtnSaveNew
            // 
            this.BtnSaveNew.Image = ((System.Drawing.Image)(resources.GetObject("BtnSaveNew.Image")));
            this.BtnSaveNew.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.BtnSaveNew.Location = new System.Drawing.Point(443, 12);
            this.BtnSaveNew.Name = "BtnSaveNew";
            this.BtnSaveNew.Size = new System.Drawing.Size(90, 23);
            this.BtnSaveNew.TabIndex = 15;
            this.BtnSaveNew.Text = "保存并新增";
            this.BtnSaveNew.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.BtnSaveNew.UseVisualStyleBackColor = true;
            this.BtnSaveNew.Click += new System.EventHandler(this.BtnSaveNew_Click);
            // 
            // BtnSave
            // 
            this.BtnSave.Image = ((System.Drawing.Image)(resources.GetObject("BtnSave.Image")));
            this.BtnSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.BtnSave.Location = new System.Drawing.Point(369, 12);
            this.BtnSave.Name = "BtnSave";
            this.BtnSave.Size = new System.Drawing.Size(61, 23);
            this.BtnSave.TabIndex = 14;
            this.BtnSave.Text = "保 存";
            this.BtnSave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.BtnSave.UseVisualStyleBackColor = true;
            this.BtnSave.Click += new System.EventHandler(this.BtnSave_Click);
            // 
            // BtnNew
            // 
            this.BtnNew.Image = ((System.Drawing.Image)(resources.GetObject("BtnNew.Image")));
            this.BtnNew.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.BtnNew.Location = new System.Drawing.Point(295, 12);
            this.BtnNew.Name = "BtnNew";
            this.BtnNew.Size = new System.Drawing.Size(61, 23);
            this.BtnNew.TabIndex = 13;
            this.BtnNew.Text = "新 增";
            this.BtnNew.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.BtnNew.UseVisualStyleBackColor = true;
            this.BtnNew.Click += new System.EventHandler(this.BtnNew_Click);
            // 
            // ddlUpfunction
            // 
            this.ddlUpfunction.FormattingEnabled = true;
            this.ddlUpfunction.Location = new System.Drawing.Point(83, 43);
            this.ddlUpfunction.Name = "ddlUpfunction";
            this.ddlUpfunction.Size = new System.Drawing.Size(526, 20);
            this.ddlUpfunction.TabIndex = 1;
            // 
            // lblPrdFunction
            // 
            this.lblPrdFunction.AutoSize = true;
            this.lblPrdFunction.Location = new System.Drawing.Point(18, 48);
            this.lblPrdFunction.Name = "lblPrdFunction";
            this.lblPrdFunction.Size = new System.Drawing.Size(65, 12);
            this.lblPrdFunction.TabIndex = 30;
            this.lblPrdFunction.Text = "上级功能：";
            // 
            // panelleft
            // 
            this.panelleft.Controls.Add(this.treeView1);
            this.panelleft.Location = new System.Drawing.Point(0, 1);
            this.panelleft.Name = "panelleft";
            this.panelleft.Size = new System.Drawing.Size(209, 486);
            this.panelleft.TabIndex = 1;
            // 
            // treeView1
            // 
            this.treeView1.Location = new System.Drawing.Point(0, 0);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(209, 486);
            this.treeView1.TabIndex = 0;
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            // 
            // sys_function_list
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(833, 487);
            this.Controls.Add(this.panelleft);
            this.Controls.Add(this.panelright);
            this.Name = "sys_function_list";
            this.Text = "功能定义";
            this.panelright.ResumeLayout(false);
            this.panelright.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panelleft.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Builds the controls, loads the tree and prepares an empty add-mode panel, so each
        /// opening of the form calls the business layer and the dictionary interface.
        /// </summary>
        public sys_function_list()
        {
            // Controls must exist before the tree and drop-downs are filled. The form starts in
            // add mode because _FunId is still empty.
            InitializeComponent();

            InitTreeView();

            // Before this call neither drop-down has a data source, so it must follow
            // InitializeComponent.
            initializeAddNew();
        }

        /// <summary>
        /// Rebuilds the whole tree from one query. It is called at startup and after each
        /// successful save or delete, so the tree is never updated node by node.
        /// </summary>
        private void InitTreeView()
        {
            try
            {
                DataTable dataBase = new DataTable();
                // Tables[0] is the single flat table with every level. The hierarchy comes from
                // filtering it by code length and prefix, not from per-level queries.
                dataBase = new SystemRightBLL().FunctionDataSet().Tables[0];
                if (dataBase != null && dataBase.Rows.Count > 0)
                {
                    // Nodes are cleared only when rows come back. An empty table leaves the
                    // previous tree in place.
                    treeView1.Nodes.Clear();
                    // Reused for each root row; each pass creates a fresh node before filling it.
                    TreeNode treeRoot = null;
                    DataView view = new DataView(dataBase);
                    // Each tree level adds 6 characters to functionLayer, so a root code is 6
                    // long, its children 12 and its grandchildren 18. Sorting the string codes
                    // ascending sets the sibling order.
                    view.RowFilter = " LEN(functionLayer)=6 ";//只要根目录
                    view.Sort = " functionLayer ASC ";
                    if (view != null && view.Count > 0)
                    {
                        foreach (DataRowView row in view)
                        {
                            treeRoot = new TreeNode();
                            treeRoot.Text = row["functionName"].ToString();
                            // Tag holds functionId as a string, and treeView1_AfterSelect reads it
                            // back from there.
                            treeRoot.Tag = row["functionId"].ToString();

                            // The subtree is filled before the root is attached, so each root
                            // enters the tree complete.
                            AddChildTree(dataBase, row["functionLayer"].ToString(), treeRoot);
                            treeView1.Nodes.Add(treeRoot);
                        }
                    }
                }

            }
            catch (Exception err)
            {
                // If an exception stops the loop after the Clear, the tree keeps only the roots
                // added so far.
                MessageBox.Show(err.Message);
            }
        }




        /// <summary>
        /// 子菜单节点添加
        /// </summary>
        /// <param name="table"></param>
        /// <param name="parentCode"></param>
        /// <param name="pNode"></param>
        public void AddChildTree(DataTable table, string parentCode, TreeNode pNode)
        {
            try
            {
                // The child length is one 6-character level more than the parent, so a 6-character
                // root looks for 12-character codes.
                int length = parentCode.Length + 6;
                DataView view = new DataView(table);
                // Only direct children match: the code must start with parentCode and be exactly 6
                // characters longer. For a parent of 12 characters this selects 18-character
                // codes. Recursion stops at a node whose view is empty.
                view.RowFilter = "functionLayer like '" + parentCode + "%' AND LEN(functionLayer)=" + length;
                view.Sort = " functionLayer ASC ";

                TreeNode treeChildren = null;
                // Depth first: each child's own subtree is built right after it is attached and
                // before its next sibling is read.
                foreach (DataRowView row in view)
                {
                    treeChildren = new TreeNode();
                    treeChildren.Text = row["functionName"].ToString();
                    treeChildren.Tag = row["functionId"].ToString();
                    pNode.Nodes.Add(treeChildren);
                    AddChildTree(table, row["functionLayer"].ToString(), treeChildren);
                }
            }
            catch (Exception err)
            {
                // A failure at one level is reported and that branch stops, while the callers go
                // on adding the remaining nodes.
                MessageBox.Show(err.Message, "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Fills the edit panel from the selected node. It relies on every node's Tag being the
        /// string set by InitTreeView or AddChildTree.
        /// </summary>
        private void treeView1_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            try
            {
                TreeNode treeNode = e.Node;
                string strID = treeNode.Tag.ToString();
                // _FunId is set before the record is fetched, so Save and Delete target this node
                // even when no record comes back.
                _FunId = strID;
                MsFunction msfunction = new MsFunction();
                SystemRightBLL bllSystemRight = new SystemRightBLL();
                // The record is fetched again from the business layer rather than read from the
                // tree's table, so the panel shows stored values at selection time.
                msfunction = bllSystemRight.GetMsFunctionById(_FunId);
                // With no record returned, every field keeps what was shown before, even though
                // _FunId now points at the new node.
                if (null != msfunction)
                {
                    this.txtFunctionName.Text = msfunction.functionName;
                    this.txtfunctionPath.Text = msfunction.functionPath;
                    // The sequence is a string and is shown exactly as stored.
                    this.txtShowOrder.Text = msfunction.sequence;
                    this.txtTableName.Text = msfunction.remark1;
                    this.txtMeno.Text = msfunction.remark2;
                    this.txtFunDes.Text = msfunction.functionDesc;
                    // An empty parent id or product line leaves the drop-down on its previous
                    // selection instead of resetting it.
                    if (!string.IsNullOrEmpty(msfunction.upFunctionId))
                    {
                        // This matches against the dictValue entries that initializeAddNew loads,
                        // which are layer codes, not functionIds.
                        this.ddlUpfunction.SelectedValue = msfunction.upFunctionId;
                    }
                    if (!string.IsNullOrEmpty(msfunction.productLine))
                    {
                        // Product-line values are dictionary engCode values, so productLine must
                        // hold one of those to be selected.
                        this.ddlProdLine.SelectedValue = msfunction.productLine;
                    }
                    if (!string.IsNullOrEmpty(msfunction.valideFlag))
                    {
                        // Any non-empty flag other than "051001" counts as hidden. An empty flag
                        // leaves both radio buttons as they were.
                        if (msfunction.valideFlag.Equals("051001"))
                        {
                            this.rdYesShow.Checked = true;
                        }
                        else
                        {
                            this.rdNotShow.Checked = true;
                        }
                    }

                    // The codes are kept in fields and only their names go into the disabled text
                    // boxes. Only the picker dialogs change them.
                    _categoryCode1 = msfunction.categoryCode1;
                    this.txtCateCode1.Text = msfunction.categoryCodeName1;
                    _categoryCode2 = msfunction.categoryCode2;
                    this.txtCateCode2.Text = msfunction.categoryCodeName2;
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// 新增功能
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnNew_Click(object sender, System.EventArgs e)
        {
            // With _FunId empty, saveFunction sends an empty functionId and Delete refuses to run.
            _FunId = string.Empty;
            _UpFunId = string.Empty;
            // Rebinding reloads both drop-down lists from their services. The tree is not touched
            // and keeps its current selection.
            initializeAddNew();
        }

        /// <summary>
        /// Saves the panel as it is. On success the tree is reloaded and the form goes back to add
        /// mode.
        /// </summary>
        private void BtnSave_Click(object sender, System.EventArgs e)
        {
            try
            {
                // saveFunction shows its own warning for a missing name, order or visibility and
                // returns without calling the business layer.
                MsResult msresult = saveFunction();
                // Success is any resultNum above zero. saveFunction sets "-990" when it catches an
                // exception.
                if (Convert.ToInt32(msresult.resultNum) > 0)
                {
                    // resultMsg is the business layer's text, or the exception text when
                    // saveFunction caught one.
                    MessageBox.Show(msresult.resultMsg, "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    // The tree is rebuilt first, then the panel is reset, so the saved row shows
                    // in the tree while the panel is empty.
                    InitTreeView();
                    initializeAddNew();
                }
                else
                {
                    MessageBox.Show(msresult.resultMsg, "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Same flow as BtnSave_Click, except that both ids are cleared explicitly before the
        /// reload.
        /// </summary>
        private void BtnSaveNew_Click(object sender, System.EventArgs e)
        {
            try
            {
                MsResult msresult = saveFunction();
                if (Convert.ToInt32(msresult.resultNum) > 0)
                {
                    MessageBox.Show(msresult.resultMsg, "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    // Both ids are cleared before the reload so initializeAddNew and the next save
                    // see an empty functionId.
                    _FunId = "";
                    _UpFunId = "";
                    InitTreeView();
                    initializeAddNew();
                }
                else
                {
                    MessageBox.Show(msresult.resultMsg, "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                }
            }
            catch
            {
            }
        }



        /// <summary>
        /// Checks the required inputs in a fixed order (name, display order, visibility) and stops
        /// at the first failure. It then copies the controls and the category fields into an
        /// MsFunction and passes it to SystemRightBLL.SaveFunction. Insert or update is left to
        /// SaveFunction; from this method only functionId differs, being empty in add mode.
        /// </summary>
        private MsResult saveFunction()
        {
            MsResult result = new MsResult();
            try
            {
                MsFunction fun = new MsFunction();
                // Trim makes a name of only spaces count as missing.
                if (string.IsNullOrEmpty(txtFunctionName.Text.Trim()))
                {
                    MessageBox.Show("请填写功能名称！", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    // The returned MsResult is a fresh one whose fields this method has not
                    // filled.
                    return result;
                }
                // The display order only has to be non-empty; it is not checked as a number here.
                if (string.IsNullOrEmpty(txtShowOrder.Text.Trim()))
                {
                    MessageBox.Show("请填写显示顺序！", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    return result;
                }
                // Both radio buttons are cleared on reset, so a visibility choice must be made
                // before every save.
                if (!this.rdNotShow.Checked && !this.rdYesShow.Checked)
                {
                    MessageBox.Show("请选择是否显示！", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    return result;
                }

                fun.functionId = _FunId;
                // If the parent drop-down has no selected value, ToString throws here and the
                // catch below turns it into a "-990" result.
                fun.upFunctionId = ddlUpfunction.SelectedValue.ToString();
                // Single quotes are doubled before the text is passed on, so O'Neil becomes
                // O''Neil. The category codes are passed without this step.
                fun.functionName = txtFunctionName.Text.Trim().Replace("'", "''");
                // The product line value is a dictionary engCode, or an empty string when the
                // "--请选择产品线--" placeholder is selected.
                fun.productLine = ddlProdLine.SelectedValue.ToString();
                fun.functionPath = txtfunctionPath.Text.Trim().Replace("'", "''");
                fun.sequence = txtShowOrder.Text.Trim().Replace("'", "''");
                if (this.rdYesShow.Checked)
                {
                    // A shown entry is stored as "051001" and a hidden one as "051000"; the
                    // tree-select handler checks only for "051001".
                    fun.valideFlag = "051001";
                }
                else
                {
                    fun.valideFlag = "051000";
                }

                // remark1 and remark2 carry the table-name and memo boxes, the same fields the
                // tree-select handler loads into them.
                fun.remark1 = txtTableName.Text.Trim().Replace("'", "''");
                fun.remark2 = txtMeno.Text.Trim().Replace("'", "''");
                fun.functionDesc = txtFunDes.Text.Trim().Replace("'", "''");
                //增加分类代码
                fun.categoryCode1 = _categoryCode1;
                fun.categoryCode2 = _categoryCode2;

                SystemRightBLL bllSystemRight = new SystemRightBLL();
                // The business layer's result replaces the fresh MsResult and is returned
                // unchanged.
                result = bllSystemRight.SaveFunction(fun);
            }
            catch (Exception err)
            {
                // A negative code sends the callers into their warning branch, where err.Message
                // is shown.
                result.resultNum = "-990";
                result.resultMsg = err.Message;
            }
            return result;
        }

        /// <summary>
        /// Puts the panel into add mode. It rebinds both drop-downs from fresh queries and clears
        /// every input along with the category codes.
        /// </summary>
        private void initializeAddNew()
        {
            LoginUser User = Callemex.Utils.Common.MsLoginUser;
            // A new entry has no id, even when the rebuilt tree has selected a node.
            _FunId = string.Empty;
            _UpFunId = string.Empty;
            //上级功能
            this.ddlUpfunction.DataSource = null;
            SystemRightBLL bllSystemRight = new SystemRightBLL();
            // The empty _FunId is passed along with the fixed organisation id, so the parent list
            // holds every function.
            List<MsFunction> msList = bllSystemRight.GetAllFunctionForDDL(_OrganId, _FunId);
            // The "(无上级)" entry is added first, so it is index 0 and carries an empty value for a
            // top-level function.
            List<DictLib> fundictModellist = new List<DictLib>();
            DictLib dictModel = new DictLib();
            dictModel.dictText = "(无上级)";
            dictModel.dictValue = "";
            fundictModellist.Add(dictModel);
            if (null != msList)
            {
                foreach (var item in msList)
                {
                    dictModel = new DictLib();
                    // Indentation shows depth: 6 characters gets no indent, 12 gets 4 spaces, 18
                    // gets 8 and 24 gets 12. An item of any other length is added without dictText
                    // being set here.
                    if (item.functionLayer.Length == 6)
                    {
                        // Example: an item with a 12-character layer and the name "Reports" is
                        // listed as four spaces plus "Reports", under its 6-character parent.
                        dictModel.dictText = item.functionName;
                    }
                    else if (item.functionLayer.Length == 12)
                    {
                        dictModel.dictText = "    " + item.functionName;
                    }
                    else if (item.functionLayer.Length == 18)
                    {
                        dictModel.dictText = "        " + item.functionName;
                    }
                    else if (item.functionLayer.Length == 24)
                    {
                        dictModel.dictText = "            " + item.functionName;
                    }
                    // The parent list stores functionLayer as its value, not functionId, so
                    // saveFunction sends the chosen parent's layer code as upFunctionId, or an
                    // empty string for "(无上级)".
                    dictModel.dictValue = item.functionLayer;
                    fundictModellist.Add(dictModel);
                }
                // The list is bound only when the query returned a list; otherwise the drop-down
                // keeps the null data source set above.
                this.ddlUpfunction.DataSource = fundictModellist;
                this.ddlUpfunction.DisplayMember = "dictText";
                this.ddlUpfunction.ValueMember = "dictValue";
            }


            //所属产品线
            this.ddlProdLine.DataSource = null;
            // The product-line list is loaded fresh on every reset, with the same
            // placeholder-first pattern as the parent list.
            DictionaryInterface dictintface = new DictionaryInterface();
            // Product lines come from dictionary group "053". Each entry shows dicName and uses
            // engCode as its value.
            List<MsDict> productControlModelList = dictintface.GetMsDictList("053", "");
            List<DictLib> prddictModellist = new List<DictLib>();
            dictModel = new DictLib();
            dictModel.dictText = "--请选择产品线--";
            dictModel.dictValue = "";
            prddictModellist.Add(dictModel);
            if (null != productControlModelList)
            {
                // Entries keep the order in which GetMsDictList returns them.
                for (int i = 0; i < productControlModelList.Count; i++)
                {
                    dictModel = new DictLib();
                    dictModel.dictText = productControlModelList[i].dicName;
                    dictModel.dictValue = productControlModelList[i].engCode;
                    prddictModellist.Add(dictModel);
                }
            }
            if (null != prddictModellist)
            {
                this.ddlProdLine.DataSource = prddictModellist;
                this.ddlProdLine.DisplayMember = "dictText";
                this.ddlProdLine.ValueMember = "dictValue";
            }

            // Index 0 is the placeholder row added first to each list. These assignments run after
            // both data sources are rebound.
            this.ddlUpfunction.SelectedIndex = 0;
            this.txtFunctionName.Text = "";
            this.ddlProdLine.SelectedIndex = 0;
            this.txtfunctionPath.Text = "";
            this.txtShowOrder.Text = "";
            this.rdYesShow.Checked = false;
            this.rdNotShow.Checked = false;
            txtTableName.Text = "";
            txtMeno.Text = "";
            this.txtCateCode1.Text = "";
            // Each category code is cleared together with its displayed name, so a later save
            // cannot send a code whose name is no longer shown.
            _categoryCode1 = string.Empty;
            this.txtCateCode2.Text = "";
            _categoryCode2 = string.Empty;
            this.txtFunDes.Text = "";
        }

        /// <summary>
        /// Deletes the function selected in the tree after confirmation. On success it reloads the
        /// tree and resets the panel, like a save.
        /// </summary>
        private void BtnDelete_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Nothing can be deleted until a tree node has been selected. The prompt names the
                // entry and its sub-menus.
                if (!string.IsNullOrEmpty(_FunId))
                {
                    // The prompt uses the current text of the name box, which may have been edited
                    // since the node was selected.
                    DialogResult dr = MessageBox.Show("确定要删除菜单[" + txtFunctionName.Text + "]及其子菜单?", "提示",
                        MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                    if (dr == DialogResult.OK)
                    {
                        SystemRightBLL bllSystemRight = new SystemRightBLL();
                        // Only _FunId is passed; removing the sub-menus named in the prompt is
                        // left to DeleteFunction.
                        MsResult msresult = bllSystemRight.DeleteFunction(_FunId);
                        // A non-numeric resultNum throws here, and the catch below shows the
                        // exception text.
                        if (Convert.ToInt32(msresult.resultNum) > 0)
                        {
                            MessageBox.Show(msresult.resultMsg, "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                            InitTreeView();
                            initializeAddNew();
                        }
                        else
                        {
                            MessageBox.Show(msresult.resultMsg, "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        }
                    }
                }
                else
                {
                    // This branch is reached after BtnNew_Click, after a reset, or before any node
                    // has been chosen.
                    MessageBox.Show("请选择要删除的记录！", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// 分类码1选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureBox1_Click(object sender, EventArgs e)//分类码1
        {
            // The current name plus "_1" is passed to the picker, so "ABC" becomes "ABC_1"; the
            // code-2 picker uses "_2".
            string _inCodeText = txtCateCode1.Text + "_1";
            // The dialog gets the current code, the shown name and the suffixed text; how it uses
            // them is decided inside dic_code_select.
            SysDictionary.WinForm.dic_code_select dicSelect = new SysDictionary.WinForm.dic_code_select(
                _categoryCode1, txtCateCode1.Text, _inCodeText);
            // On Cancel the code and the shown name both stay unchanged.
            if (dicSelect.ShowDialog() == DialogResult.OK)
            {
                // Code and name are taken together from the dialog, so the field and the text box
                // stay paired.
                this._categoryCode1 = dicSelect.selectCode;
                this.txtCateCode1.Text = dicSelect.selectName;
            }
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here
            // explicitly.
            dicSelect.Dispose();
        }
        /// <summary>
        /// 分类码2选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureBox2_Click(object sender, EventArgs e)
        {//分类码2
            // The "_2" suffix marks this call as coming from the code-2 field, and the rest
            // mirrors pictureBox1_Click.
            string _inCodeText = txtCateCode2.Text + "_2";
            SysDictionary.WinForm.dic_code_select dicSelect = new SysDictionary.WinForm.dic_code_select(
                _categoryCode2, txtCateCode2.Text, _inCodeText);
            if (dicSelect.ShowDialog() == DialogResult.OK)
            {
                this._categoryCode2 = dicSelect.selectCode;
                this.txtCateCode2.Text = dicSelect.selectName;
            }
            // Disposed in the same way as the code-1 picker, whether or not OK was chosen.
            dicSelect.Dispose();
        }
    }
}
