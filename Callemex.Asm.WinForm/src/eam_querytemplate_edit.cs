/*
 * A dialog that takes a name for a query template and saves the template and its field conditions
 * through TemplatesBLL and QueryBLL. The constructor stores the id, type and encoded condition
 * string in fields, which getTemplate and getQueryList read later. Both save buttons call
 * saveQuery, which updates when an id is present and adds otherwise. It writes the template first,
 * then the conditions tagged with the number the template write returned, and ends with a message
 * box. Cancel only hides the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Callemex.Common;
using Callemex.Message;

namespace Callemex.Asm.WinForm
{
    /// <summary>
    /// 新增/编辑查询模板窗体
    /// </summary>
    public class eam_querytemplate_edit : Form
    {
        private Button btnCancel;
        private Button btnUpdateTemplate;
        private TextBox txtTemplateTitle;
        private Label label1;
        private Button btnSaveTemplate;

        /// <summary>
        /// Read when saving: an empty id makes saveQuery add, any other value makes it update.
        /// </summary>
        public  string _templateId = string.Empty;

        /// <summary>
        /// Holds the conditions as "type,control,value" segments joined by '|', split apart by
        /// getQueryList.
        /// </summary>
        private string _strSaveField = string.Empty;
        private string _templateType = string.Empty;

        private IContainer components = null;

        /// <summary>
        /// With no arguments every field stays empty, so neither button is hidden and saving always
        /// takes the add path.
        /// </summary>
        public eam_querytemplate_edit()
        {
            InitializeComponent();
        }

        public eam_querytemplate_edit(string templateId, string templateName, string templateType, string strSaveField)
        {
            // Has to run first, because the assignments below use controls it creates.
            InitializeComponent();

            _templateId = templateId;
            txtTemplateTitle.Text = templateName;
            _strSaveField = strSaveField;
            _templateType = templateType;

            // Both name and id present means editing, so only the update button shows.
            if (!string.IsNullOrEmpty(templateName) && !string.IsNullOrEmpty(templateId))
            {
                // The save and update buttons sit at the same point, so hiding one leaves the
                // other alone in that spot.
                btnSaveTemplate.Visible = false;
            }
            else
            {
                btnUpdateTemplate.Visible = false;
            }
        }

        private void btnSaveTemplate_Click(object sender, EventArgs e)
        {
            saveQuery();
        }

        private void btnUpdateTemplate_Click(object sender, EventArgs e)
        {
            saveQuery();
        }
        
        /// <summary>
        /// Creates new business-object instances on every call and keeps no state between calls
        /// apart from the form's fields.
        /// </summary>
        private void saveQuery()
        {
            MsResult msResult = new MsResult();
            TemplatesBLL el_templates = new TemplatesBLL();
            QueryBLL el_query = new QueryBLL();

            // Update runs whenever a template id is present; otherwise it
            // adds, whichever button was clicked.
            if (!string.IsNullOrEmpty(_templateId))//修改
            {
                msResult = el_templates.Update(getTemplate()); 
                // Convert.ToInt32 gives 0 for a null resultNum and throws for non-numeric text;
                // the returned number becomes the template id on the saved conditions.
                if (msResult != null && Convert.ToInt32(msResult.resultNum) > 0)
                {
                    string templateId = msResult.resultNum;
                    if (Convert.ToInt32(templateId) > 0 && !string.IsNullOrEmpty(_strSaveField))
                    {
                        // On the update path, conditions are written only when a condition string
                        // exists. The add path calls Add even with an empty list.
                        msResult = el_query.Update(getQueryList(templateId));
                    }
                }
            }
            else
            {
                MsTemplate msTemplates = getTemplate();

                // The duplicate-name check runs only on the add path, before the template is
                // written.
                msResult = el_query.ValidateRepeatName(msTemplates);

                // If the name check fails, nothing is written and the check's own message is
                // shown.
                if (msResult.resultBool)
                {
                    msResult = el_templates.Add(msTemplates);
                    if (msResult != null && Convert.ToInt32(msResult.resultNum) > 0)
                    {
                        string accountId = msResult.resultNum;
                        if (Convert.ToInt32(accountId) > 0)
                        {
                            // Conditions are written only after the template add returns a
                            // positive id, so each row can carry that id.
                            msResult = el_query.Add(getQueryList(accountId));
                        }
                    }
                }
            }

            // Shows the message of the last step that ran: name check, template save or condition
            // save.
            MessageBox.Show(msResult.resultMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// On the add path tempId is empty. The name is trimmed, so leading and trailing spaces
        /// never reach the name check or the store.
        /// </summary>
        private MsTemplate getTemplate()
        {
            MsTemplate msTemplates = new MsTemplate();
            msTemplates.tempId = _templateId;
            msTemplates.tempName = txtTemplateTitle.Text.Trim();
            msTemplates.tempType = _templateType;

            return msTemplates;
        }

        /// <summary>
        /// The id string is copied as is onto every row. The caller has already checked that it
        /// parses to a positive number.
        /// </summary>
        private List<MsCommonQuery> getQueryList(string templateId)
        {
            List<MsCommonQuery> msQuerys = new List<MsCommonQuery>();
            var template = _strSaveField;

            if (!string.IsNullOrEmpty(template))
            {
                // Example: "1,txtName,abc|2,cboType,x" yields two conditions, (1, txtName, abc)
                // and (2, cboType, x).
                string[] datas = template.Split('|');
                MsCommonQuery msQuerysOne = null;
                string strQueryCondition = string.Empty;

                for (int i = 0; i < datas.Length; i++)
                {
                    msQuerysOne = new MsCommonQuery();
                    strQueryCondition = datas[i];
                    // Segments without a comma, including empty ones from a trailing '|', are
                    // skipped.
                    if (strQueryCondition.IndexOf(',') < 0)
                        continue;

                    // Each segment needs at least three comma-separated parts; parts after the
                    // third are ignored.
                    string[] strQueryOne = strQueryCondition.Split(',');

                    msQuerysOne.queryType = strQueryOne[0];
                    msQuerysOne.controlName = strQueryOne[1];
                    msQuerysOne.controlValue = strQueryOne[2];
                    msQuerysOne.templateId = templateId;

                    msQuerys.Add(msQuerysOne);
                }
            }

            return msQuerys;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Hide keeps the form alive, so the caller can show it again.
            this.Hide();
        }

        /// <summary>
        /// The designer container is released only on an explicit dispose, while the base cleanup
        /// always runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The button images come from the form's resource file under keys named after each button.
        /// Update and save share location (88,62) and size, so the constructor's visibility choice
        /// decides which one appears.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(eam_querytemplate_edit));
            this.btnCancel = new Button();
            this.btnUpdateTemplate = new Button();
            this.txtTemplateTitle = new TextBox();
            this.label1 = new Label();
            this.btnSaveTemplate = new Button();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Image = ((Image)(resources.GetObject("btnCancel.Image")));
            this.btnCancel.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnCancel.Location = new Point(219, 62);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(63, 23);
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Text = "取 消";
            this.btnCancel.TextAlign = ContentAlignment.MiddleRight;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnUpdateTemplate
            // 
            this.btnUpdateTemplate.Image = ((Image)(resources.GetObject("btnUpdateTemplate.Image")));
            this.btnUpdateTemplate.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnUpdateTemplate.Location = new Point(88, 62);
            this.btnUpdateTemplate.Name = "btnUpdateTemplate";
            this.btnUpdateTemplate.Size = new Size(79, 23);
            this.btnUpdateTemplate.TabIndex = 11;
            this.btnUpdateTemplate.Text = "更新模板";
            this.btnUpdateTemplate.TextAlign = ContentAlignment.MiddleRight;
            this.btnUpdateTemplate.UseVisualStyleBackColor = true;
            this.btnUpdateTemplate.Click += new EventHandler(this.btnUpdateTemplate_Click);
            // 
            // txtTemplateTitle
            // 
            this.txtTemplateTitle.Location = new Point(89, 21);
            this.txtTemplateTitle.Name = "txtTemplateTitle";
            this.txtTemplateTitle.Size = new Size(263, 21);
            this.txtTemplateTitle.TabIndex = 10;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(18, 24);
            this.label1.Name = "label1";
            this.label1.Size = new Size(65, 12);
            this.label1.TabIndex = 9;
            this.label1.Text = "模板名称：";
            // 
            // btnSaveTemplate
            // 
            this.btnSaveTemplate.Image = ((Image)(resources.GetObject("btnSaveTemplate.Image")));
            this.btnSaveTemplate.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnSaveTemplate.Location = new Point(88, 62);
            this.btnSaveTemplate.Name = "btnSaveTemplate";
            this.btnSaveTemplate.Size = new Size(79, 23);
            this.btnSaveTemplate.TabIndex = 14;
            this.btnSaveTemplate.Text = "保存模板";
            this.btnSaveTemplate.TextAlign = ContentAlignment.MiddleRight;
            this.btnSaveTemplate.UseVisualStyleBackColor = true;
            this.btnSaveTemplate.Click += new EventHandler(this.btnSaveTemplate_Click);
            // 
            // eam_querytemplate_edit
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(371, 101);
            this.Controls.Add(this.btnSaveTemplate);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnUpdateTemplate);
            this.Controls.Add(this.txtTemplateTitle);
            this.Controls.Add(this.label1);
            this.Name = "eam_querytemplate_edit";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "保存模板";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
