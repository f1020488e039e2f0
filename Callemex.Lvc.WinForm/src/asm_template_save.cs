/*
 * A dialog that saves, updates or deletes a named input template through TransBLL. The constructor
 * takes an id, a name, a type and a pipe-separated field string, and shows either the save or the
 * update button; the two sit at the same spot, so only one shows at first. Save and update both
 * turn the field string into relation records with getDropDownListValue. _templateId is the shared
 * state: the constructor sets it, save fills it from the result or a name lookup, update and
 * delete use it, and delete clears it.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using Callemex.Message;
using Callemex.Asm.Message;

namespace Callemex.Lvc.WinForm
{
    public partial class asm_template_save : Form
    {
        /// <summary>
        /// Public, so the caller can read the saved or found id once the dialog has closed.
        /// </summary>
        public string _templateId = string.Empty;
        private string _strSaveField = string.Empty;
        private string _templateType = string.Empty;
        public asm_template_save()
        {
            InitializeComponent();
        }

        public asm_template_save(String templateId,string templateName,string templateType, String strSaveField )
        {
            InitializeComponent();
            _templateId = templateId;
            txtTemplateTitle.Text = templateName;
            _strSaveField = strSaveField;
            _templateType = templateType;
            // Update mode needs both id and name to be non-empty; if either is missing the form
            // opens in save mode.
            if (!string.IsNullOrEmpty(templateName) &&  !string.IsNullOrEmpty(templateId) )
            {
                btnSaveTemplate.Visible = false;
            }
            else
            {
                btnUpdateTemplate.Visible = false;
            }
        }

        private void btnSaveTemplate_Click(object sender, EventArgs e)
        {
            string messageBoxText = string.Empty;
            MsResult result = new MsResult();
            string str = string.Empty;
            TransBLL transBLL = new TransBLL();
            MsInputTemp inputTempInfo ;
            List<MsInputTempRel> inputTempRelist;
            if (txtTemplateTitle.Text.Trim() != "")            
            {
                inputTempInfo = new MsInputTemp();                
                inputTempInfo.tempName = txtTemplateTitle.Text.Trim();
                inputTempInfo.tempType = _templateType;
                // Built before the name check, so a malformed field string fails here before any
                // call to TransBLL.
                inputTempRelist = getDropDownListValue();
                //判断是否存在重名
                if (transBLL.CheckTemplate(inputTempInfo))
                {
                    result = transBLL.SaveTemplate(inputTempInfo, inputTempRelist);
                    _templateId = result.resultNum;
                    MessageBox.Show(result.resultMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // Convert.ToInt32 throws if resultNum is not numeric; the dialog only closes on
                    // a positive id and otherwise stays open for another try.
                    if (Convert.ToInt32(result.resultNum) > 0)
                    {
                        this.Close();
                    }
                }
                else
                {
                    TransASE transServ = new TransASE();
                    // Puts the existing template's id in _templateId so that a later update
                    // targets that template.
                    _templateId = transServ.getTempIDByName(inputTempInfo).ToString();
                    MessageBox.Show("模板名已存在，请更新!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // The save button is not hidden here, so both buttons can be visible at once.
                    btnUpdateTemplate.Visible = true; //如已存在，更新改为可用;                    
                }
            }
            else
            {
                MessageBox.Show("模板名称不能为空!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 获取下拉框的值
        /// </summary>
        /// <returns></returns>
        private List<MsInputTempRel> getDropDownListValue()
        {
            var strSelectFields = _strSaveField;
            List<MsInputTempRel> listRet = new List<MsInputTempRel>();
            // A null or empty field string yields a null list, not an empty one, and that null is
            // passed on to save or update.
            if (strSelectFields != "" && strSelectFields != null)
            {
                string[] arr = strSelectFields.Split('|');
                string entry = string.Empty;
                string strReturn = string.Empty;
                for (int i = 0; i <= arr.Length - 1; i++)
                {
                    entry = arr[i];
                    // Each entry needs at least four comma-separated parts, since index 3 is read;
                    // e.g. "colA,x,y,d7" gives column "colA" and dictionary id "d7".
                    string[] arrPara = entry.Split(',');//取出第一个参数显示值

                    MsInputTempRel insertParm = new MsInputTempRel();

                    
                    insertParm.inputColmnName = arrPara[0];
                    insertParm.assetDictId = arrPara[3];
                    // Only these two template types get a custom name: the fifth part if present,
                    // else the column name, so "colA,x,y,d7,Alias" gives "Alias" and "colA,x,y,d7"
                    // gives "colA".
                    if (_templateType == "090008" || _templateType == "090009") //绑定的临时框输入模板
                    {
                        if (arrPara.Length >= 5)
                            insertParm.inputColmnCustomName = arrPara[4];
                        else
                            insertParm.inputColmnCustomName = insertParm.inputColmnName;
                    }
                    insertParm.baseMeno1 = "LVC_A1";
                    listRet.Add(insertParm);

                }
            }
            else
            {
                listRet = null;
            }
            return listRet;
        }

        private void btnUpdateTemplate_Click(object sender, EventArgs e)
        {
            MsInputTemp inputTempInfo = new MsInputTemp();
            inputTempInfo.tempName=txtTemplateTitle.Text.Trim();;
            inputTempInfo.tempType = _templateType;
            TransBLL transBLL = new TransBLL();
            string str = string.Empty;
            List<MsInputTempRel> inputTempRelist = getDropDownListValue();
            // _templateId comes from the constructor or from a failed save's name lookup.
            MsResult result = transBLL.UpdateTemplate(inputTempInfo, inputTempRelist,_templateId);
            MessageBox.Show(result.resultMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);

            // As with save, the dialog closes only on a positive result number.
            if (Convert.ToInt32(result.resultNum) > 0)
            {
                this.Close();
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // An empty id or "0" counts as no template selected.
            if (!string.IsNullOrEmpty(_templateId) && !_templateId.Equals("0"))
            {                
                TransBLL transBLL = new TransBLL();
                MsResult result = transBLL.DeleteTemplateById(_templateId);
                MessageBox.Show(result.resultMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Clears the id and name and switches back to save mode, so the same dialog can
                // save a new template.
                _templateId = string.Empty;
                txtTemplateTitle.Text = string.Empty;
                btnSaveTemplate.Visible = true;
                btnUpdateTemplate.Visible = false;
            }
            else
            {
                MessageBox.Show("请先选择需要删除的模板", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closing ends the caller's ShowDialog without disposing the form, so _templateId stays readable (hiding
            // ended it too, but Mono then leaves the calling form disabled).
            this.Close();
        }

    }
}
