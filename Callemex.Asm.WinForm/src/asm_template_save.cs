/*
 * A WinForms dialog that names, saves, updates or deletes an import template whose field list
 * arrives as one delimited string. The constructor stores the ID, type and field string and picks
 * save or update mode by hiding one of two buttons. Save and update both parse the field string
 * through getDropDownListValue and pass the template and its fields to TransBLL, closing the form
 * only when the returned number is positive. _templateId is public state that save sets, a name
 * conflict overwrites with the existing ID, and delete clears, so after the dialog closes it holds
 * the outcome of the last action.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Callemex.Asm.Message;
using Callemex.Message;
using Callemex.Asm;

namespace Callemex.Asm.WinForm
{
    /// <summary>
    /// 保存模板
    /// </summary>
    public class asm_template_save : Form
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtTemplateTitle;
        private System.Windows.Forms.Button btnSaveTemplate;
        private System.Windows.Forms.Button btnUpdateTemplate;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnCancel;

        /// <summary>
        /// Empty or "0" means no stored template; the constructor and delete both test for these
        /// two values.
        /// </summary>
        public string _templateId = string.Empty;//模板主档ID
        private string _strSaveField = string.Empty;//保存模板时要保存的输出字段,字段间以|分隔,各项以,分隔
        private string _templateType = string.Empty;//模板类型

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 模板保存构造函数
        /// </summary>
        public asm_template_save()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 模板保存构造函数
        /// </summary>
        /// <param name="templateId">模板ID,更新模板时用，保存为空或0</param>
        /// <param name="templateName">模板名</param>
        /// <param name="templateType">模板类型｛090001：批量导入字典;090002：批量导入资产]</param>
        /// <param name="strSaveField">模板字段,字段间以|分隔,各项以,分隔</param>
        public asm_template_save(string templateId, string templateName,string templateType, string strSaveField)
        {
            InitializeComponent();
            _templateId = templateId;
            this.txtTemplateTitle.Text = templateName;
            _strSaveField = strSaveField;
            _templateType = templateType;
            // Both names must be present, and the ID not 0, to open in update mode; otherwise only the save button
            // shows. The two buttons share one location, so normally only one is visible.
            if (!string.IsNullOrEmpty(templateName) && !string.IsNullOrEmpty(templateId) && !templateId.Equals("0"))
            {
                this.btnSaveTemplate.Visible = false;
            }
            else
            {
                this.btnUpdateTemplate.Visible = false;
            }
        }

        /// <summary>
        /// 保存模板
        ///输出字段保存
        /// </summary>
        private void btnSaveTemplate_Click(object sender, EventArgs e)
        {
            Callemex.Message.MsResult result = new Callemex.Message.MsResult();//ID,result返回值
            TransBLL transbll = new TransBLL();

            // A blank or whitespace-only title is rejected; otherwise the trimmed title becomes
            // the template name.
            if (this.txtTemplateTitle.Text.Trim()!="")
            {
                MsInputTemp template = new MsInputTemp();
                template.tempName = this.txtTemplateTitle.Text.Trim();
                template.tempType = _templateType;
                List<MsInputTempRel> fields = new List<MsInputTempRel>();
                fields = getDropDownListValue();
                // The name is checked before anything is written, so an existing name never
                // creates a second record and leads to the update path instead.
                if (transbll.CheckTemplate(template))//数据库中没有相同名称的模板
                {
                    result = transbll.SaveTemplate(template, fields);//保存模板
                    // resultNum carries the new record ID, and a value of 0 or less counts as
                    // failure and leaves the dialog open.
                    _templateId = result.resultNum;//返回保存的主表记录ID，将该ID赋给成员因素

                    MessageBox.Show(result.resultMsg,"提示",MessageBoxButtons.OK, MessageBoxIcon.Information);
                    if (Convert.ToInt32(result.resultNum) > 0)//保存成功
                    {
                        // Closing a dialog shown with ShowDialog does not dispose it, so the caller reads
                        // _templateId after the dialog closes.
                        this.Close();
                    }
                }
                else
                {
                    TransASE transase = new TransASE();
                    // The existing template's ID is stored, so the update button shown below
                    // rewrites that record rather than creating a new one.
                    _templateId = transase.getTempIDByName(template).ToString();
                    MessageBox.Show("模板名已存在，请更新!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.btnUpdateTemplate.Visible = true;//显示更新按钮
                }
            }
            else
            {
                MessageBox.Show("模板名称不能为空!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 用于将前台列表值转换为模板字段
        /// </summary>
        /// <returns></returns>
        private List<MsInputTempRel> getDropDownListValue()
        {
            string saveField = _strSaveField;
            List<MsInputTempRel> fields = new List<MsInputTempRel>();
            if (saveField != "" && saveField != null)
            {
                // Example: "Code,a,b,17,AssetCode|Name,c,d,18,AssetName" gives two fields; the
                // first has inputColmnName "Code", assetDictId "17" and, for types 090001 or
                // 090002, inputColmnCustomName "AssetCode". Items 1 and 2 are read by nothing
                // here.
                string[] entries = saveField.Split('|');
                string entry = string.Empty;
                for (int i = 0; i < entries.Length; i++)
                {
                    entry = entries[i];
                    string[] parts = entry.Split(',');
                    MsInputTempRel field = new MsInputTempRel();

                    field.inputColmnName = parts[0].ToString();
                    field.assetDictId = parts[3].ToString();
                    // Only these two types read a fifth item, so for any other type an entry needs
                    // just four items.
                    if (_templateType == "090001" || _templateType == "090002")//字典或资产
                    {
                        field.inputColmnCustomName = parts[4].ToString();//模板中列名
                    }
                    // Every field gets the same fixed value here, whatever the template type.
                    field.baseMeno1 = "ASM_A1";

                    fields.Add(field);
                }
            }
            else
            {
                // An empty or null field string yields null, not an empty list, and that null is
                // what save and update pass on.
                fields = null;
            }
            return fields;
        }
        /// <summary>
        /// 更新模板
        /// 更新主档名，删除字典细档字段，再重新添加新字段
        /// </summary>
        private void btnUpdateTemplate_Click(object sender, EventArgs e)
        {
            // Update keeps the record chosen by _templateId and sends the current text as its
            // name, so editing the title renames the template.
            MsInputTemp template = new MsInputTemp();
            template.tempName = this.txtTemplateTitle.Text.Trim();
            template.tempType = _templateType;

            TransBLL transbll = new TransBLL();
            Callemex.Message.MsResult result = new Callemex.Message.MsResult();//ID,result返回值
            List<MsInputTempRel> fields = new List<MsInputTempRel>();
            fields = getDropDownListValue();

            // The ID comes from the constructor or from the name lookup after a failed save.
            result = transbll.UpdateTemplate(template, fields,_templateId);
            MessageBox.Show(result.resultMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            // Same success rule as saving: a positive number closes the dialog, anything else
            // keeps it open.
            if (Convert.ToInt32(result.resultNum) > 0)//保存成功
            {
                this.Close();
            }
        }

        /// <summary>
        /// 删除模板
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Same test as the constructor, so delete only runs against a known template.
            if (!string.IsNullOrEmpty(_templateId) && !_templateId.Equals("0"))
            {
                TransBLL transbll = new TransBLL();
                Callemex.Message.MsResult msgen = transbll.DeleteTemplateById(_templateId);
                MessageBox.Show(msgen.resultMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                //清除控件内容
                _templateId = string.Empty;
                // The form returns to save mode after any delete attempt, whatever the message
                // reported, so the user can save the fields again under a new name.
                this.txtTemplateTitle.Text = string.Empty;
                this.btnSaveTemplate.Visible = true;
                this.btnUpdateTemplate.Visible = false;
            }
            else
            {
                MessageBox.Show("请先选择需要删除的模板", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        /// <summary>
        /// 取消
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closing here leaves _templateId as it was, so the caller still sees the ID given to
            // the constructor or set by an earlier action.
            this.Close();
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The save and update buttons share the same location and size, so only the visibility
        /// settings decide which of them the user sees; all button images load from the form's
        /// resources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(asm_template_save));
            this.label1 = new System.Windows.Forms.Label();
            this.txtTemplateTitle = new System.Windows.Forms.TextBox();
            this.btnSaveTemplate = new System.Windows.Forms.Button();
            this.btnUpdateTemplate = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "模板名称：";
            // 
            // txtTemplateTitle
            // 
            this.txtTemplateTitle.Location = new System.Drawing.Point(83, 17);
            this.txtTemplateTitle.Name = "txtTemplateTitle";
            this.txtTemplateTitle.Size = new System.Drawing.Size(263, 21);
            this.txtTemplateTitle.TabIndex = 1;
            // 
            // btnSaveTemplate
            // 
            this.btnSaveTemplate.Image = ((System.Drawing.Image)(resources.GetObject("btnSaveTemplate.Image")));
            this.btnSaveTemplate.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSaveTemplate.Location = new System.Drawing.Point(58, 80);
            this.btnSaveTemplate.Name = "btnSaveTemplate";
            this.btnSaveTemplate.Size = new System.Drawing.Size(79, 23);
            this.btnSaveTemplate.TabIndex = 5;
            this.btnSaveTemplate.Text = "保存模板";
            this.btnSaveTemplate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSaveTemplate.UseVisualStyleBackColor = true;
            this.btnSaveTemplate.Click += new System.EventHandler(this.btnSaveTemplate_Click);
            // 
            // btnUpdateTemplate
            // 
            this.btnUpdateTemplate.Image = ((System.Drawing.Image)(resources.GetObject("btnUpdateTemplate.Image")));
            this.btnUpdateTemplate.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnUpdateTemplate.Location = new System.Drawing.Point(58, 80);
            this.btnUpdateTemplate.Name = "btnUpdateTemplate";
            this.btnUpdateTemplate.Size = new System.Drawing.Size(79, 23);
            this.btnUpdateTemplate.TabIndex = 6;
            this.btnUpdateTemplate.Text = "更新模板";
            this.btnUpdateTemplate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnUpdateTemplate.UseVisualStyleBackColor = true;
            this.btnUpdateTemplate.Click += new System.EventHandler(this.btnUpdateTemplate_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Image = ((System.Drawing.Image)(resources.GetObject("btnDelete.Image")));
            this.btnDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDelete.Location = new System.Drawing.Point(161, 80);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(79, 23);
            this.btnDelete.TabIndex = 7;
            this.btnDelete.Text = "删除模板";
            this.btnDelete.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
            this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancel.Location = new System.Drawing.Point(262, 80);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(63, 23);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "取 消";
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // asm_template_save
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(371, 128);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnUpdateTemplate);
            this.Controls.Add(this.btnSaveTemplate);
            this.Controls.Add(this.txtTemplateTitle);
            this.Controls.Add(this.label1);
            this.Name = "asm_template_save";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "保存模板";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
