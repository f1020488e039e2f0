/*
 * Edits or views one item record in a dialog. The constructor binds the unit list, loads an
 * existing record when it gets a non-empty id, and locks the form in view mode. Loading fills the
 * controls from the object that LvcAstBLL returns, then reads the stored picture and the
 * attachment list. The two link labels replace the picture or open the attachment dialog. Saving
 * checks the name, category, stock limits and barcode, copies the controls into an MsLvc, and
 * returns OK to the caller on success.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Callemex.Utils;
using Callemex.Message;
using Callemex.Common.WinForm;
using Callemex.Interface;
using Callemex.SysLogin;
using Callemex.Lvc.Message;
using Callemex.Asm.WinForm;

namespace Callemex.Lvc.WinForm
{
    public partial class lvc_mgt_edit : Form
    {
        #region "变量设置"

        /// <summary>
        /// Record id passed to the constructor; empty means a new item, and it is sent back as
        /// assetId on save.
        /// </summary>
        private string mId = string.Empty;
        /// <summary>
        /// Image reference: taken from the loaded record or from the upload dialog, and joined with
        /// strImgLength on save.
        /// </summary>
        private string strImgGuid = string.Empty;
        /// <summary>
        /// Set only by an image upload in this form, so a record that was only loaded sends no
        /// imgGuid on save.
        /// </summary>
        private string strImgLength = string.Empty;
        /// <summary>
        /// Filled only by LoadPage; while it is empty, attachments cannot be opened.
        /// </summary>
        private string strAssetId = string.Empty;

        #endregion

        /// <summary>
        ///物品维护
        /// </summary>
        /// <param name="mid"></param>
        public lvc_mgt_edit(string mid,string view)
        {
            InitializeComponent();
            mId = mid;
            // The unit list is bound before LoadPage so that setting comDW.SelectedValue there can
            // match a bound row.
            BuildCom();
            if (mid != string.Empty)
                LoadPage();

            // View mode is applied after loading, so the fields show the record but cannot be
            // changed.
            if (view=="1")
                SetPage();
                
        }

        private void LoadPage()
        {
            LvcAstBLL lvcBLL = new LvcAstBLL();
            // eGetAstOper.ALL asks for the full object; a null result leaves every control at its
            // default.
            MsLvc mlvc = lvcBLL.GetAssetObject(mId, eGetAstOper.ALL);
            if (mlvc != null)
            {
                txtWPBH.Text = mlvc.assetCode;
                txtWPMC.Text = mlvc.assetName;
                txtWPFLBH.Text = mlvc.category;
                txtWPFLMC.Text = mlvc.categoryName;
                txtTM.Text = mlvc.sequenceNumber;
                txtGGXH.Text = mlvc.standard;
                txtPP.Text = mlvc.brand;
                txtKCXX.Text = mlvc.warningBegin;
                txtKCSX.Text = mlvc.warningEnd;
                // Only these two codes set a radio button; any other value keeps the designer
                // default, rbtNO.
                if (mlvc.disabled == "051000")
                    rbtNO.Checked = true;

                if (mlvc.disabled== "051001")
                    rbtYES.Checked = true;

                comDW.SelectedValue = mlvc.string8;
                txtBZ.Text = mlvc.memo;
                strImgGuid = mlvc.imgGuid;
                strAssetId = mlvc.assetId;
                // Both the picture and the attachment list are looked up by the constructor id,
                // not by the loaded assetId.
                ShowImg(mId);
                ShowAttach(mId, "006017");
            }
        }

        private void control_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Digits and backspace (char 8) pass; any other key is swallowed. Pasted text does not
            // go through this handler, so btnSave_Click still parses the values.
            if (!(e.KeyChar == (char)8 || char.IsDigit(e.KeyChar)))
            {
                e.Handled = true;
                return;
            }
        }

        //查看时设置界面样式
        private void SetPage()
        {
            // Disables every editable input and hides the category picker, the upload links and
            // the save button, which leaves only Cancel active.
            txtWPMC.Enabled = false;
            txtWPFLMC.Enabled = false;
            pbSelType.Visible = false;
            txtTM.Enabled = false;
            txtGGXH.Enabled = false;
            txtPP.Enabled = false;
            txtKCSX.Enabled = false;
            txtKCXX.Enabled = false;
            rbtNO.Enabled = false;
            rbtYES.Enabled = false;
            comDW.Enabled = false;
            txtBZ.Enabled = false;
            linkImg.Visible = false;
            linkAttach.Visible = false;
            btnSave.Visible = false;
            txtWPFLBH.Visible = false;
        }

        private void ShowImg(string assetId)
        {
            long id;
            // The query runs only when the id parses as a long, and the parsed number is what goes
            // into the SQL.
            if (!string.IsNullOrEmpty(assetId) && long.TryParse(assetId, out id))
            {
                try
                {
                    string strSql = " SELECT LVC_A1_40 FROM LVC_A1 WHERE LVC_A1_10=" + id;
                    using (IDataReader dr = DataAccessor.ExecuteReader(strSql))
                    {
                        if (dr.Read())
                        {
                            // The empty catch below swallows a NULL column, where the cast fails,
                            // and bytes that are not a valid image; in both cases the picture box
                            // is left unchanged.
                            byte[] array = (byte[])dr["LVC_A1_40"];
                            MemoryStream memStream = new MemoryStream();
                            // An empty byte array skips Image.FromStream, which would throw on a
                            // zero-length stream.
                            if (array.Length > 0)
                            {
                                foreach (byte byt in array)
                                {
                                    memStream.WriteByte(byt);
                                }
                                memStream.Position = 0;
                                Image image = Image.FromStream(memStream);
                                memStream.Close();

                                pbImg.Image = image;
                                pbImg.Refresh();
                            }
                        }
                    }
                }
                catch { }
            }
        }

        private void BuildCom()
        {
            BaseLvcBLL bllDic = new BaseLvcBLL();
            // Loads the dictionary rows for group "015"; column BAS_A1_30 is the stored value and
            // BAS_A1_40 is the display text.
            DataSet ds = bllDic.BuildBAS("015");

            // Puts a "Please select" row with an empty value at index 0, so saving without
            // choosing a unit stores an empty string.
            DataRow newRow = ds.Tables[0].NewRow();
            newRow["BAS_A1_30"] = "";
            newRow["BAS_A1_40"] = "请选择";
            ds.Tables[0].Rows.InsertAt(newRow, 0);

            comDW.DataSource = ds.Tables[0];
            comDW.ValueMember = "BAS_A1_30";
            comDW.DisplayMember = "BAS_A1_40";
        }

        #region "事件设置"

        private void linkImg_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            eam_image_upload eamImag = new eam_image_upload();
            if (null != eamImag)
            {
                // Only an OK result that carries a non-empty guid replaces the image; otherwise
                // both image fields keep their values.
                if (DialogResult.OK == eamImag.ShowDialog())
                {
                    if (!string.IsNullOrEmpty(eamImag.strImgGuid))
                    {
                        strImgGuid = eamImag.strImgGuid;
                        strImgLength = eamImag.strImgLength;

                        // Doubles single quotes in the guid before placing it in the SQL literal,
                        // then reads the uploaded bytes from ATT_A3 to preview them.
                        string strSql = "SELECT ATT_A3_20 AS IMGCONTENT FROM ATT_A3 WHERE ATT_A3_10='" + eamImag.strImgGuid.Replace("'", "''") + "'";
                        using (IDataReader dr = DataAccessor.ExecuteReader(strSql))
                        {
                            try
                            {
                                if (dr.Read())
                                {
                                    byte[] array = (byte[])dr["IMGCONTENT"];
                                    MemoryStream memStream = new MemoryStream();
                                    foreach (byte byt in array)
                                    {
                                        memStream.WriteByte(byt);
                                    }
                                    memStream.Position = 0;
                                    Image image = Image.FromStream(memStream);
                                    memStream.Close();

                                    pbImg.Image = image;
                                    pbImg.Refresh();
                                }
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            }
                        }
                    }
                }
                // The dialog is disposed on every path after ShowDialog returns, whatever the
                // result.
                eamImag.Dispose();
            }
        }

        private void linkAttach_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Attachments are tied to the record id, so a new item must be saved before any can be
            // added.
            if (string.IsNullOrEmpty(strAssetId))
            {
                MessageBox.Show("保存物品后才能上传附件！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            attach_info_list attachinfo = new attach_info_list("006017", strAssetId);
            if (null != attachinfo)
            {
                attachinfo.ShowDialog();
                attachinfo.Dispose();
            }
            // Rebuilds the list after the dialog closes, so added or removed files show up at
            // once.
            ShowAttach(strAssetId, "006017");
        }

        private void ShowAttach(string assetId, string attachType)
        {
            // Clearing first stops repeated calls from stacking duplicate links.
            flowLayoutPanel1.Controls.Clear();
            MsAttach query = new MsAttach();
            // The $$...$$ tokens are passed through as they stand; the value is inserted as text
            // and the id without quotes.
            query.queryText = "$$attachType$$='" + attachType + "' AND $$actRecId$$=" + assetId;
            AttachInterface attachInterface = new AttachInterface();
            List<MsAttach> attaches = attachInterface.GetAttaches(query);
            if (attaches != null && attaches.Count > 0)
            {
                LinkLabel linkLabel = null;
                foreach (MsAttach attach in attaches)
                {
                    linkLabel = new LinkLabel();
                    linkLabel.Name = attach.fileName + "_" + attach.recId;
                    linkLabel.Text = attach.fileName;
                    // The Tag holds the MsAttach, which attachLink_LinkClicked reads back to find
                    // the file.
                    linkLabel.Tag = attach;
                    linkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(attachLink_LinkClicked);
                    flowLayoutPanel1.Controls.Add(linkLabel);
                    linkLabel = null;
                }
            }
        }

        private void attachLink_LinkClicked(object sender, EventArgs e)
        {
            try
            {
                LinkLabel lnk = (LinkLabel)sender;
                MsAttach attach = (MsAttach)lnk.Tag;
                string filePath = getUpLoadPath(attach);
                if (File.Exists(filePath))
                {
                    // Takes the stored file name from the last "/" in folderPath. Example:
                    // "/files/x7.pdf" with fileName "report" gives "x7.pdf", then "report.pdf",
                    // and the filter "pdf|*.pdf". With no "/", the whole path is used.
                    int startIndex = attach.folderPath.LastIndexOf("/") + 1;
                    int endIndex = attach.folderPath.Length;
                    string fileName = attach.folderPath.Substring(startIndex, endIndex - startIndex);
                    // A stored name without "." makes Substring throw; the outer catch then shows
                    // the message.
                    string saveFileName = fileName.Replace(fileName.Substring(0, fileName.LastIndexOf(".")), attach.fileName);
                    SaveFileDialog saveDialog = new SaveFileDialog();
                    string extension = fileName.Substring(fileName.LastIndexOf(".") + 1);
                    saveDialog.Title = "保存";
                    saveDialog.Filter = extension + "|*." + extension;
                    saveDialog.FileName = saveFileName;
                    if (saveDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        try
                        {
                            string fileAdd = saveDialog.FileName;
                            // An existing target is deleted first because File.Copy without
                            // overwrite throws when the file exists.
                            if (File.Exists(fileAdd))
                            {
                                File.Delete(fileAdd);
                            }
                            File.Copy(filePath, fileAdd);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private string getUpLoadPath(MsAttach msAttach)
        {
            string sysRootPath = Callemex.Utils.Common.SysRootPath();//系统根目录

            string clientPath = msAttach.folderPath;
            string fileName = msAttach.fileName;
            // The result is the system root followed by folderPath, joined with no separator, so
            // folderPath must supply any leading slash.
            return sysRootPath + clientPath;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {

            SysCryptAuthenty crypt = new SysCryptAuthenty();
            MsResult msr = crypt.CryptValidate();
            // Any result other than "1" counts rows with LVC_A1_130='0'; the save is blocked only
            // when the result is "2" and that count is above 10.
            if (!msr.resultNum.Equals("1"))
            {
                int count = Convert.ToInt32(DataAccessor.ExecuteScalar("SELECT Count(1) from LVC_A1 where  LVC_A1_130='0'"));
                if (msr.resultNum.Equals("2") && count > 10)
                {
                    MessageBox.Show("此系统为试用版，只能增加100条资产，10条物品，请联系供应商购买正式版！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
            }
            if (txtWPMC.Text == string.Empty)
            {
                MessageBox.Show("物品名称不能为空!");
                return;
            }

            if (txtWPFLBH.Text == string.Empty)
            {
                MessageBox.Show("请选择物品分类!");
                return;
            }
            // Stock limits must be both empty or both filled; exactly one filled is rejected.
            if ((txtKCXX.Text != string.Empty && txtKCSX.Text == string.Empty) ||
                (txtKCXX.Text == string.Empty && txtKCSX.Text != string.Empty))
            {
                MessageBox.Show("请将库存限制填写完整!");
                return;
            }
            if (txtKCXX.Text != string.Empty && txtKCSX.Text != string.Empty)
            {
                // "0" and "0" is accepted as no limit. Otherwise the lower limit must be below the
                // upper: 3 and 10 passes, 5 and 5 fails. Text that is not an Int32, such as pasted
                // letters or too many digits, falls into the catch.
                try
                {
                    if (txtKCXX.Text.Trim() == "0" && txtKCSX.Text.Trim() == "0")
                    {
                    }
                    else if (Convert.ToInt32(txtKCXX.Text) >= Convert.ToInt32(txtKCSX.Text))
                    {
                        MessageBox.Show("库存下限不能大于等于库存上限!");
                        return;
                    }
                }
                catch
                {
                    MessageBox.Show("请将库存限制填写正确!");
                    return;
                }
            }

            LvcAstBLL lvcBLL = new LvcAstBLL();
            if (txtTM.Text != string.Empty)
            {
                // Runs only when a barcode is entered, and passes mId along with the barcode to
                // the lookup.
                bool codeExists = lvcBLL.VerificationCode(txtTM.Text, mId);
                if (codeExists == true)
                {
                    MessageBox.Show("条码" + txtTM.Text + "在物品管理系统已存在!");
                    return;
                }
            }
            MsLvc lvc = new MsLvc();
            lvc.assetId = mId;
            lvc.assetCode = txtWPBH.Text;
            lvc.assetName = txtWPMC.Text;
            lvc.category = txtWPFLBH.Text;
            lvc.sequenceNumber = txtTM.Text;
            // imgGuid is sent as "guid,length" only when both parts are set in this session.
            if (!string.IsNullOrEmpty(strImgGuid) && !string.IsNullOrEmpty(strImgLength))
            {
                lvc.imgGuid = strImgGuid + "," + strImgLength;
            }
            lvc.brand = txtPP.Text;
            lvc.standard = txtGGXH.Text;
            lvc.memo = txtBZ.Text;
            // Empty limits are saved as "0", the same pair that validation accepts as no limit.
            lvc.warningBegin = (txtKCXX.Text == string.Empty ? "0" : txtKCXX.Text.Trim());
            lvc.warningEnd = (txtKCSX.Text == string.Empty ? "0" : txtKCSX.Text.Trim());

            if (rbtNO.Checked)
                lvc.disabled = "051000";
            if (rbtYES.Checked)
                lvc.disabled = "051001";

            lvc.effect = "0";
            // Reads the bound value column; the placeholder row yields an empty string.
            lvc.string8 = comDW.SelectedValue.ToString();

            MsResult result = lvcBLL.SaveAsset(lvc);
            // A positive resultNum is success: the message is shown and DialogResult becomes OK
            // for the caller. Otherwise the form stays open with the message.
            if (Convert.ToInt32(result.resultNum) > 0)
            {
                MessageBox.Show(result.resultMsg);
                this.DialogResult = DialogResult.OK;
                this.Hide();
            }
            else
            {
                MessageBox.Show(result.resultMsg);
            }
        }

        private void pbSelType_Click(object sender, EventArgs e)
        {
            // The current code and name are passed in; the fields change only when the picker
            // returns OK.
            base_lvctype_select lvctype = new base_lvctype_select(txtWPFLBH.Text, txtWPFLMC.Text,"0");
            if (null != lvctype)
            {
                if (lvctype.ShowDialog() == DialogResult.OK)
                {
                    txtWPFLBH.Text = lvctype.selectCode;
                    txtWPFLMC.Text = lvctype.selectName;
                }
                lvctype.Dispose();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closing leaves DialogResult unset, so the caller does not see OK.
            this.Close();
        }
        #endregion

    }
}
