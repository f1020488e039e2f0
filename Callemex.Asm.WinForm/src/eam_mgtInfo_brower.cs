/*
 * Shows one asset's record read-only: the constructor binds four combo boxes to dictionary lists,
 * renames the spare-field labels from a server list, then loads the asset whose id is held in
 * eam_mgtframe_view._assetId and copies its fields into the boxes. After the fields, it reads the
 * picture bytes for the asset straight from the database and lists its attachments as links in
 * flowLayoutPanel1. Clicking a link copies the stored file from the system root path to a place
 * the user picks. Every load step runs inside the constructor's try, so an error stops the
 * remaining steps and shows one warning box.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Callemex.Asm.Message;
using Callemex.Message;
using System.IO;

namespace Callemex.Asm.WinForm
{
    /// <summary>
    /// 资产浏览窗体
    /// </summary>
    public partial class eam_mgtInfo_brower : Form
    {
        /// <summary>
        /// Copied from eam_mgtframe_view._assetId when the form is built, so that field must be set
        /// before this form is created; empty means the form opens with blank fields.
        /// </summary>
        private string _assetId = string.Empty;
        /// <summary>
        /// 资产浏览构造函数
        /// </summary>
        public eam_mgtInfo_brower()
        {
            InitializeComponent();
            // The order matters: initControl must bind the combo boxes before initEdit sets their
            // SelectedValue, or there would be no items for the values to match.
            try
            {
                //初始化控件
                initControl();
                //查询标题信息
                initPageLabelInfo();
                //取资产Id
                _assetId = eam_mgtframe_view._assetId;
                // With no id the asset lookup is skipped and only the bound lists and label titles
                // are shown.
                if (!string.IsNullOrEmpty(_assetId))
                {
                    AssetBLL assetBll = new AssetBLL();
                    MsAsset msAst = assetBll.GetAssetObject(_assetId, eGetAstOper.ALL);
                    // A null result leaves every box empty without any message.
                    if (null != msAst)
                    {
                        initEdit(msAst,assetBll);
                    }
                }
            }
            catch (Exception ex)
            {
                //显示异常信息
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 查询标题信息
        /// </summary>
        private void initPageLabelInfo()
        {
            //查询备用Label标题
            AssetBLL assetBll = new AssetBLL();
            List<MsAssetDict> list = new List<MsAssetDict>();
            list = assetBll.GetViewPageLabelInfo();
            if (list != null)
            {
                MsAssetDict dict = new MsAssetDict();
                // Each entry's engName picks a label by name, e.g. engName "str12" gives the key
                // "lbl_str12", whose text becomes the entry's chineseName followed by a full-width
                // colon.
                for (int j = 0; j < list.Count;j++ )
                {
                    // A failure on one entry is swallowed so the other labels still get their
                    // titles.
                    try
                    {
                        dict = list[j];
                        string strKey = string.Format("lbl_{0}", dict.engName);
                        // Only labels inside panel2 are searched, so entries naming labels
                        // elsewhere on the form change nothing.
                        System.Windows.Forms.Control.ControlCollection ctls = panel2.Controls;
                        for (int i = 0; i < ctls.Count; i++)
                        {
                            try
                            {
                                Label lbl = ctls[i] as Label;
                                if (null != lbl)
                                {
                                    if (lbl.Name == strKey)
                                    {
                                        lbl.Text = dict.chineseName + "：";
                                        // Label names are unique, so the search stops at the first
                                        // match.
                                        break;
                                    }
                                }
                            }
                            catch { }
                        }
                    }
                    catch { }

                }
            }
        }
        /// <summary>
        /// 初始化控件
        /// </summary>
        private void initControl()
        {
            Callemex.Interface.DictionaryInterface dictInterface = new Callemex.Interface.DictionaryInterface();

            // Each call fills one combo box from the dictionary group given by its code and passes
            // true with a prompt text as the last two arguments.
            dictInterface.BindComboBox(ref cbAddType, "020", true, "---请选择---");
            dictInterface.BindComboBox(ref cbAssetType, "003", true, "---请选择---");
            dictInterface.BindComboBox(ref cbState, "001", true, "---请选择---");
            dictInterface.BindComboBox(ref cbUnit, "015", true, "---请选择---");
        }
        /// <summary>
        /// 初始化编辑
        /// </summary>
        /// <param name="msAst"></param>
        /// <param name="astBLL"></param>
        private void initEdit(MsAsset msAst, AssetBLL astBLL)
        {
            txtAssetCode.Text = msAst.assetCode;
            // Each Replace turns a doubled single quote back into one, e.g. O''Neil becomes
            // O'Neil; each field it is called on must be non-null, or the exception ends initEdit
            // and the constructor shows it as a warning.
            txtOldAstCode.Text = msAst.assetOriCode.Replace("''", "'");
            txtAssetName.Text = msAst.assetName.Replace("''", "'");
            txtBuyDate.Text = msAst.insDt;
            // SelectedValue only takes effect when the value matches one of the items bound in
            // initControl; an unmatched value leaves the prompt or current item shown.
            cbAssetType.SelectedValue = msAst.assetTypeNum;
            txtCategory.Text = msAst.categoryName;
            txtStandard.Text = msAst.standard.Replace("''", "'");
            txtBrand.Text = msAst.brand.Replace("''", "'");
            txtOriginalValue.Text = msAst.assetOriWorth;
            cbAddType.SelectedValue = msAst.addMode;
            txtQuantity.Text = msAst.quantity;
            cbUnit.SelectedValue = msAst.measureUnit;
            //使用人
            txtUserName.Text = msAst.useUserName;
            txtDeptName.Text = msAst.useDeptName;
            txtAddDate.Text = msAst.addnewDt;
            txtModifyDate.Text = msAst.updateDt;
            txtAddress.Text = msAst.str8.Replace("''", "'");
            //状态            
            cbState.SelectedValue = msAst.status;
            txtMeno.Text = msAst.memo.Replace("''", "'");

            txtUseMonth.Text = msAst.purchaseDt;
            txtYongtu.Text = msAst.assetPurpose.Replace("''", "'");
            txtProvider.Text = msAst.providerName.Replace("''", "'");
            txtXuliehao.Text = msAst.str9.Replace("''", "'");
            txtFactory.Text = msAst.factoryName.Replace("''", "'");
            txtMDeptName.Text = msAst.adminDeptName.Replace("''", "'");
            //备用
            txtRemark1.Text = msAst.str10.Replace("''", "'");
            txtRemark2.Text = msAst.str11.Replace("''", "'");
            txtRemark3.Text = msAst.str12.Replace("''", "'");
            txtRemark4.Text = msAst.str13.Replace("''", "'");
            txtRemark5.Text = msAst.str14.Replace("''", "'");
            txtRemark6.Text = msAst.str15.Replace("''", "'");
            txtRemark7.Text = msAst.str16.Replace("''", "'");
            txtRemark8.Text = msAst.str17.Replace("''", "'");
            txtRemark9.Text = msAst.str18.Replace("''", "'");
            txtRemark10.Text = msAst.str19.Replace("''", "'");
            //图片信息
            ShowImg(msAst.assetId);
            //显示附件
            ShowAttach(msAst.assetId, "006013");
            // Focus is set last, after all boxes and the picture are filled.
            txtUseMonth.Focus();

        }

        /// <summary>
        /// 判断资产Id是否只含数字
        /// </summary>
        private static bool IsNumericId(string id)
        {
            // Returns true only when every character is a digit 0-9; an empty string also returns
            // true, so callers check for empty first.
            foreach (char c in id)
            {
                if (c < '0' || c > '9')
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 显示资产图片
        /// </summary>
        private void ShowImg(string assetId)
        {
            // The id is placed directly into the SQL text, so the digits-only check gates the
            // query; a non-numeric or empty id shows no picture.
            if (!string.IsNullOrEmpty(assetId) && IsNumericId(assetId))
            {
                try
                {
                    string sql = " SELECT ASM_A1_40 FROM ASM_A1 WHERE ASM_A1_10=" + assetId;
                    using (System.Data.IDataReader sdr = Callemex.Utils.DataAccessor.ExecuteReader(sql))
                    {
                        try
                        {
                            // Only the first row is read; no row leaves the picture box unchanged.
                            if (sdr.Read())
                            {
                                // The cast throws if the column is not a byte array, and the outer
                                // catch then leaves the picture empty with no message.
                                byte[] imageBytes = (byte[])sdr["ASM_A1_40"];
                                MemoryStream ms = new MemoryStream();

                                if (imageBytes.Length > 0)
                                {
                                    foreach (byte b in imageBytes)
                                    {
                                        ms.WriteByte(b);
                                    }
                                    // The stream must be rewound to the start, after the bytes
                                    // were written, before Image.FromStream reads it.
                                    ms.Position = 0;
                                    Image image = Image.FromStream(ms);
                                    ms.Close();
                                    pbImg.Image = image;
                                    pbImg.Refresh();
                                }
                            }
                        }
                        finally
                        {
                            sdr.Close();
                            sdr.Dispose();
                        }
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// 显示附件
        /// </summary>
        /// <param name="assetId"></param>
        /// <param name="attachType"></param>
        private void ShowAttach(string assetId, string attachType)
        {
            // Cleared first so that calling this again does not add a second set of links.
            flowLayoutPanel1.Controls.Clear();
            if (string.IsNullOrEmpty(assetId) || !IsNumericId(assetId))
            {
                return;
            }
            MsAttach msAttach = new MsAttach();
            // The query text combines the attachment type and the asset id; the id has passed the
            // digit check just above.
            msAttach.queryText = "$$attachType$$='" + attachType + "' AND $$actRecId$$=" + assetId;
            Callemex.Interface.AttachInterface attachInterface = new Callemex.Interface.AttachInterface();
            List<MsAttach> list = attachInterface.GetAttaches(msAttach);
            if (null != list && list.Count > 0)
            {
                LinkLabel attachLink = null;
                foreach (MsAttach ma in list)
                {
                    attachLink = new LinkLabel();
                    // The name joins fileName and recId so two attachments with the same file name
                    // still get distinct control names.
                    attachLink.Name = ma.fileName + "_" + ma.recId;
                    attachLink.Text = ma.fileName;
                    // The attachment record rides in Tag so the click handler can rebuild its path
                    // without another query.
                    attachLink.Tag = ma;
                    attachLink.LinkClicked += new LinkLabelLinkClickedEventHandler(attachLink_LinkClicked);
                    flowLayoutPanel1.Controls.Add(attachLink);
                    attachLink = null;
                }
            }
        }

        /// <summary>
        /// 点击下载附件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void attachLink_LinkClicked(object sender, EventArgs e)
        {
            try
            {
                LinkLabel linkLabel = (LinkLabel)sender;
                MsAttach msAttach = (MsAttach)linkLabel.Tag;
                string strFullPath = getUpLoadPath(msAttach);
                // A missing source file makes the click do nothing, with no message.
                if (File.Exists(strFullPath))
                {
                    int i = msAttach.folderPath.LastIndexOf("/") + 1;
                    int j = msAttach.folderPath.Length;
                    string filePath = msAttach.folderPath.Substring(i, j - i);
                    // The stored file name keeps its extension but its stem is swapped for the
                    // display name, e.g. folderPath "a/b/x1.pdf" with fileName "report" gives
                    // filePath "x1.pdf", fileName "report.pdf" and ext "pdf"; a stored name with
                    // no dot makes Substring throw, which the outer catch shows.
                    string fileName = filePath.Replace(filePath.Substring(0, filePath.LastIndexOf(".")), msAttach.fileName);
                    SaveFileDialog sFileDialog = new SaveFileDialog();
                    string ext = filePath.Substring(filePath.LastIndexOf(".") + 1);
                    sFileDialog.Title = "保存";
                    // With ext "pdf" the filter is "pdf|*.pdf", so the dialog lists only files of
                    // the stored type.
                    sFileDialog.Filter = ext + "|*." + ext;
                    sFileDialog.FileName = fileName;
                    if (sFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        try
                        {
                            string strFilePath = sFileDialog.FileName;
                            if (File.Exists(strFilePath))
                            {
                                // File.Copy without an overwrite flag throws when the target
                                // exists, so an existing file the user chose to replace is deleted
                                // first.
                                File.Delete(strFilePath);
                            }
                            File.Copy(strFullPath, strFilePath);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    sFileDialog.Dispose();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }


        /// <summary>
        /// 获取附件文件
        /// </summary>
        /// <param name="msAttach"></param>
        /// <returns></returns>
        private string getUpLoadPath(MsAttach msAttach)
        {
            // The full path is a plain concatenation of the root and folderPath with no separator
            // added, so any separator must come from one of the two parts.
            string strRootPath = Callemex.Utils.Common.SysRootPath();
            string strFolderPath = msAttach.folderPath;
            string strFileName = msAttach.fileName;
            string strFullPath = strRootPath + strFolderPath;
            return strFullPath;
        }

        /// <summary>
        /// 设置备用下拉框选择为编辑的值
        /// </summary>
        /// <param name="com"></param>
        /// <param name="strValue"></param>
        private void SetComboBoxSelected(ComboBox com, string strValue)
        {
            // Selects the first item whose dictValue equals strValue exactly; an empty value or no
            // match leaves the selection unchanged.
            int count = com.Items.Count;
            if (!string.IsNullOrEmpty(strValue))
            {
                for (int j = 0; j < count; j++)
                {
                    // Every item must be a DictLib; any other item type throws
                    // InvalidCastException.
                    DictLib dict = (DictLib)com.Items[j];
                    if (dict.dictValue.Equals(strValue))
                    {
                        com.SelectedIndex = j;
                        break;
                    }
                }
            }
        }
    }
}
