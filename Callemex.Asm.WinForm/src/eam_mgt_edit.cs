/*
 * Edits one asset record in a form. Opened with an asset id, it loads that asset into the
 * controls; opened without one, it starts from a cleared page. Construction reads the asset code
 * rule, relabels the fields from the dictionary and fills the combo boxes before any values are
 * loaded. All three save buttons call Save with a mode. Save checks the trial limit and the
 * required fields, turns user, department and category names into ids, adds missing rows through
 * beforeSave, passes the asset to AssetBLL.SaveAsset and raises rl. Other handlers load the photo
 * and attachments, pick users, departments and categories through dialogs, and keep the numeric
 * boxes to digits by pairing each KeyDown handler with a TextChanged handler.
 */
using System;

using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Callemex.Utils;
using Callemex.Asm.Message;
using Callemex.Interface;
using Callemex.Message;

namespace Callemex.Asm.WinForm
{
    public partial class eam_mgt_edit : Form
    {
        /// <summary>
        /// Callback signature for rl; it carries no arguments, so subscribers must requery whatever
        /// list they show.
        /// </summary>
        public delegate void ReturnListid();
        /// <summary>
        /// Raised at the end of every Save that gets as far as calling SaveAsset without throwing,
        /// whether or not the result counts as success.
        /// </summary>
        public event ReturnListid rl = null;

        /// <summary>
        /// Category id that goes with txtCategory; Save replaces it from the database whenever
        /// txtCategory is not empty.
        /// </summary>
        private string strCategory = string.Empty;
        /// <summary>
        /// User id that goes with txtUserName; an empty value makes Save look the user up by name
        /// or predict a new id.
        /// </summary>
        private string strUserId = string.Empty;
        /// <summary>
        /// Department id that goes with txtDeptName, resolved by name in Save the same way as
        /// strUserId.
        /// </summary>
        private string strDeptId = string.Empty;
        /// <summary>
        /// Managing department id that goes with txtMDeptName; it is set only through
        /// pbSelManageDept and saved as it stands.
        /// </summary>
        private string strMDeptId = string.Empty;
        /// <summary>
        /// Id of the asset being edited; empty means the next Save creates a new asset, and
        /// attachments cannot be uploaded until it is set.
        /// </summary>
        private string strAssetId = string.Empty;
        /// <summary>
        /// Main asset id passed in by the opener and handed to SaveAsset; when set, the asset code
        /// checks in Save are skipped.
        /// </summary>
        private string strMainAssetId = string.Empty;
        /// <summary>
        /// Opener flag: "1" forces the original value to 0 and locks it, "0" marks the asset as
        /// expandable, and any other non-empty value marks it as a signature asset.
        /// </summary>
        private string strIsSign = string.Empty;
        /// <summary>
        /// Photo guid returned by the upload dialog; it is sent with the next Save together with
        /// strImgLength and cleared after a successful save in modes 2 and 3.
        /// </summary>
        private string strImgGuid = string.Empty;
        /// <summary>
        /// Length reported by the upload dialog; both it and strImgGuid must be non-empty for the
        /// photo to be sent.
        /// </summary>
        private string strImgLength = string.Empty;

        //最近一次保存是否成功
        private bool bSaved = false;

        //资产编码规则；
        private string strCodeRule = string.Empty;

        //数值输入框初始值
        private bool bQuantity = false;
        /// <summary>
        /// Text of txtQuantity as it was before a rejected key; txtQuantity_TextChanged restores
        /// it.
        /// </summary>
        private string old_QuantityText = string.Empty;

        /// <summary>
        /// Set by txtUseMonth_KeyDown when the key pressed is not a digit or Backspace; read and
        /// cleared by txtUseMonth_TextChanged.
        /// </summary>
        private bool bmonth = false;
        /// <summary>
        /// Text of txtUseMonth before a rejected key, used to undo that key's change.
        /// </summary>
        private string old_userMonthText = string.Empty;

        /// <summary>
        /// Same flag as bQuantity, for txtOriginalValue, where the decimal point keys also count as
        /// allowed.
        /// </summary>
        private bool bsoriWorth = false;
        /// <summary>
        /// Text of txtOriginalValue before a rejected key.
        /// </summary>
        private string sold_worth = string.Empty;

        /// <summary>
        /// Parameterless constructor builds only the designer controls; it loads no data and wires
        /// no handlers, so the form shows no rule, labels or combo data.
        /// </summary>
        public eam_mgt_edit()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 打开资产编辑窗口
        /// </summary>
        /// <param name="assetId">资产在库中id</param>
        /// <param name="isSign">是否是署名机打开编辑的</param>
        /// <param name="mainAstId">主资产id</param>
        public eam_mgt_edit(string assetId,string isSign,string mainAstId)
        {
            // The order matters: the code rule sets whether txtAssetCode can be typed in, and
            // initializePage must run after it so that loaded values land in controls that are
            // already set up.
            InitializeComponent();
            strAssetId = assetId;
            strIsSign = isSign;
            strMainAssetId = mainAstId;
            // A non-empty main asset id hides pictureBox3 and clears its image.
            if (!string.IsNullOrEmpty(mainAstId))
            {
                pictureBox3.Visible = false;
                pictureBox3.Image = null;
            }
            queryAssetCodeRule();
            //编辑界面的字段是可以读取的；
            initPageLabelInfo();
            initializePage();
            // KeyPreview lets the form's KeyDown see Enter before the focused text box handles it.
            KeyPreview = true;
            this.KeyDown += new KeyEventHandler(eam_mgt_edit_KeyDown);
        }

        /// <summary>
        /// Enter in the asset code or old code box selects that box's whole text, so the next typed
        /// value replaces it.
        /// </summary>
        private void eam_mgt_edit_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter && txtAssetCode.Focused)
            {
                txtAssetCode.Select(0, txtAssetCode.Text.Length);
                txtAssetCode.Focus();
            }
            else if (e.KeyCode == Keys.Enter && txtOldAstCode.Focused)
            {
                txtOldAstCode.Select(0, txtOldAstCode.Text.Length);
                txtOldAstCode.Focus();
            }
        }

        /// <summary>
        ///  查询资产编码规则；
        ///  052005 年_类型_序列号
        ///  052017 类型_序列
        ///  052008 人工输入
        /// </summary>
        private void queryAssetCodeRule()
        {
            // The query returns the rule code; if it fails, for example because no row comes back
            // and ToString is called on null, the rule falls back to 052005.
            try
            {
                this.strCodeRule = Callemex.Utils.DataAccessor.ExecuteScalar("select bas_a1_50 from bas_a1 where bas_a1_30='141001' ").ToString();
            }
            catch
            {
                this.strCodeRule = "052005";
            }
            // Only 052008 (manual entry) enables txtAssetCode and shows pbCode; the other two
            // rules let the server assign the code. Any other value leaves both controls as the
            // designer set them.
            switch (this.strCodeRule)
            {
                case "052005":
                    //隐藏资产编码后面的小区块
                    pbCode.Visible = false;
                    this.txtAssetCode.Enabled = false;
                    break;
                case "052017":
                    //隐藏资产编码后面的小区块
                    pbCode.Visible = false;
                    this.txtAssetCode.Enabled = false;
                    break;
                case "052008":
                    //显示资产编码后面的小区块
                    pbCode.Visible = true;
                    this.txtAssetCode.Enabled = true;
                    break;
            }
        }

        /// <summary>
        /// Renames labels in panel2 from the dictionary: an entry whose engName is "assetName" sets
        /// the label named "lbl_assetName" to its chineseName followed by a full-width colon.
        /// </summary>
        private void initPageLabelInfo() 
        {
            AssetBLL assetBLL = new AssetBLL();
            // The empty list is replaced by the BLL result on the next line; a null result leaves
            // every label with its designer text.
            List<MsAssetDict> lstAssertDict = new List<MsAssetDict>();
            lstAssertDict = assetBLL.GetEditPageLabelInfo();

            if (lstAssertDict != null)
            {
                MsAssetDict msAstDict = new MsAssetDict();
                // Each dictionary entry is matched against every control in panel2; the inner loop
                // stops at the first label whose name matches.
                for (int i = 0; i < lstAssertDict.Count; i++)
                {
                    try
                    {
                        msAstDict = lstAssertDict[i];
                        string labelName = string.Format("lbl_{0}", msAstDict.engName);
                        foreach (Control ctl in this.panel2.Controls)
                        {
                            // Casting a control that is not a Label throws InvalidCastException;
                            // the empty catch skips that control, so the null check below never
                            // decides anything.
                            try
                            {
                                //遍历得到的控件；
                                Label lblControl = (Label)ctl;
                                if (null == lblControl)
                                {
                                    continue;
                                }
                                else
                                {
                                    if (lblControl.Name == labelName)
                                    {
                                        lblControl.Text = msAstDict.chineseName + "：";
                                        break;
                                    }
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Sets up the combo boxes first, then blanks the purchase date and either loads the asset
        /// or clears the page; any exception stops loading silently, and the remaining fields keep
        /// whatever they had.
        /// </summary>
        private void initializePage()
        {
            AssetBLL assetBLL = new AssetBLL();
            initControl();

            // A custom format of two spaces shows the picker as empty until the user opens its
            // drop-down, which switches it to yyyy-MM-dd.
            dtpBuyDate.Format = DateTimePickerFormat.Custom;
            dtpBuyDate.CustomFormat = "  ";						
            dtpBuyDate.DropDown += dtpBuyDate_ValueChanged;
				
            try
            {
                // With an asset id, the stored record fills the form; a lookup that returns null
                // leaves the controls as initControl set them.
                if (!string.IsNullOrEmpty(strAssetId))
                {
                    //根据编辑资产id的状态 初始化数据 
                    MsAsset msAst = assetBLL.GetAssetObject(strAssetId, eGetAstOper.ALL);
                    if (null != msAst)
                    {
                        initEdit(msAst, assetBLL);
                    }
                }
                else
                {
                    initClearPage();
                }

                //如果从署名机打开，原值清0，原值框不可用
                if (strIsSign.Equals("1"))
                {
                    this.txtOriginalValue.Text = "0";
                    this.txtOriginalValue.Enabled = false;
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// 根据查出的资产信息翻身赋值给控件
        /// </summary>
        /// <param name="msAst"></param>
        /// <param name="astBLL"></param>
        private void initEdit(MsAsset msAst,AssetBLL astBLL)
        {
            // Values stored with doubled single quotes are undone here: "it''s" shows as "it's".
            this.strAssetId = msAst.assetId;
            this.txtAssetCode.Text = msAst.assetCode;
            this.txtOldAstCode.Text = msAst.assetOriCode.Replace("''", "'");
            this.txtAssetName.Text = msAst.assetName.Replace("''", "'");
            // Mono parses a picker's Text only in the picker's own format; a stored empty date leaves the picker blank.
            if (!string.IsNullOrEmpty(msAst.insDt))
            {
                this.dtpBuyDate.Value = Convert.ToDateTime(msAst.insDt);
            }
            // SelectedValue only takes effect if the stored code is one of the values bound by
            // initControl; otherwise the selection stays where it was.
            this.cbAssetType.SelectedValue = msAst.assetTypeNum;
            // The category is shown by its own name, as its picker gives it, not by the path (上级--下级) the asset holds: Save
            // files the asset under the category of the name shown, and adds one when no category has it.
            this.txtCategory.Text = msAst.categoryName.Split(new string[] { "--" }, StringSplitOptions.None).Last();
            // Keeps the stored id so that the category picker opens on the current category; Save
            // replaces it with the id looked up by the displayed name.
            this.strCategory = msAst.category;
            this.txtStandard.Text = msAst.standard.Replace("''", "'");
            this.txtBrand.Text = msAst.brand.Replace("''", "'");
            this.txtOriginalValue.Text = msAst.assetOriWorth;
            this.cbAddType.SelectedValue = msAst.addMode;
            this.txtQuantity.Text = msAst.quantity;
            this.cbUnit.SelectedValue = msAst.measureUnit;
            this.txtUserName.Text = msAst.useUserName;
            this.strUserId = msAst.useUserId;
            this.txtDeptName.Text = msAst.useDeptName;
            this.strDeptId = msAst.useDeptId;
            this.txtAddress.Text = msAst.str8.Replace("''", "'");
            this.cbState.SelectedValue = msAst.status;
            this.txtMeno.Text = msAst.memo.Replace("''", "'");
            // purchaseDt is shown in the use-month box and is written back from that box in Save.
            this.txtUseMonth.Text = msAst.purchaseDt;
            this.txtYongtu.Text = msAst.assetPurpose.Replace("''", "'");
            this.txtProvider.Text = msAst.providerName.Replace("''", "'");
            this.txtXuliehao.Text = msAst.str9.Replace("''", "'");
            this.txtFactory.Text = msAst.factoryName.Replace("''", "'");
            this.txtMDeptName.Text = msAst.adminDeptName.Replace("''", "'");
            this.strMDeptId = msAst.adminDeptId;
            this.txtRemark1.Text = msAst.str10.Replace("''", "'");
            this.txtRemark2.Text = msAst.str11.Replace("''", "'");
            this.txtRemark3.Text = msAst.str12.Replace("''", "'");
            this.txtRemark4.Text = msAst.str13.Replace("''", "'");
            this.txtRemark5.Text = msAst.str14.Replace("''", "'");
            this.txtRemark6.Text = msAst.str15.Replace("''", "'");
            this.txtRemark7.Text = msAst.str16.Replace("''", "'");
            this.txtRemark8.Text = msAst.str17.Replace("''", "'");
            this.txtRemark9.Text = msAst.str18.Replace("''", "'");
            this.txtRemark10.Text = msAst.str19.Replace("''", "'");

            // Photo and attachments are loaded by asset id, separately from the MsAsset object.
            this.ShowImg(msAst.assetId);
            this.ShowAttach(msAst.assetId, "006013");
        }

        /// <summary>
        /// 加载图片；
        /// </summary>
        /// <param name="assetId"></param>
        private void ShowImg(string assetId)
        {
            if (!string.IsNullOrEmpty(assetId))
            {
                try
                {
                    // assetId goes into the SQL unquoted, so it has to be a numeric id.
                    string sql = " SELECT ASM_A1_40 FROM ASM_A1 WHERE ASM_A1_10=" + assetId;
                    using (System.Data.IDataReader sdr = DataAccessor.ExecuteReader(sql))
                    {
                        if (sdr.Read())
                        {
                            // A null column makes this cast throw; the outer catch swallows it and
                            // no image is shown.
                            byte[] b = (byte[])sdr["ASM_A1_40"];
                            System.IO.MemoryStream ms = new System.IO.MemoryStream();
                            if (b.Length > 0)
                            {
                                // Copies the bytes into a new stream, then rewinds it so
                                // Image.FromStream reads from the start.
                                foreach (byte tab in b)
                                {
                                    ms.WriteByte(tab);
                                }
                                ms.Position = 0;
                                System.Drawing.Image bimg = System.Drawing.Image.FromStream(ms);
                                ms.Close();
                                pbImg.Image = bimg;
                                pbImg.Refresh();
                            }
                        }
                    }
                }
                catch 
                {                   
                }
            } 
        }

        /// <summary>
        /// 初始化附件列表
        /// </summary>
        /// <param name="assetId"></param>
        /// <param name="attachType"></param>
        private void ShowAttach(string assetId, string attachType)
        {
            flowLayoutPanel1.Controls.Clear();
            //查询附件表数据
            MsAttach ma = new MsAttach();
            // The $$attachType$$ and $$actRecId$$ placeholders are left for AttachInterface to
            // replace with its column names; the asset id is written unquoted.
            ma.queryText = "$$attachType$$='" + attachType + "' AND $$actRecId$$=" + assetId;
            AttachInterface attInterface = new AttachInterface();
            List<MsAttach> atts = attInterface.GetAttaches(ma);
            if (atts != null && atts.Count > 0)
            {
                LinkLabel attachLink = null;
                //foreach 中的对象是在IEnumerable或IEnumerable<T>结构中的元素类型。
                foreach (MsAttach attach in atts)
                {
                    attachLink = new LinkLabel();
                    // Name joins the file name and record id so two attachments with the same file
                    // name still get distinct control names.
                    attachLink.Name = attach.fileName + "_" + attach.recId;
                    attachLink.Text = attach.fileName;
                    // Tag carries the whole MsAttach; attachLink_LinkClicked reads it back to find
                    // the stored file.
                    attachLink.Tag = attach;
                    //为链接添加点击事件
                    attachLink.LinkClicked += new LinkLabelLinkClickedEventHandler(attachLink_LinkClicked);
                    flowLayoutPanel1.Controls.Add(attachLink);
                    attachLink = null;
                }
            }
        }

        /// <summary>
        ///  上传附件到本地的路径；
        /// </summary>
        /// <param name="msAttach">附件对象</param>
        /// <returns>附件上传到本地的路径</returns>
        private string getUpLoadPath(MsAttach msAttach)
        {
            //上传到本地附件的根路径
            string path = Callemex.Utils.Common.SysRootPath();
            //附件保存的相对路径
            string folderPath = msAttach.folderPath;
            //附件名称
            string fileName = msAttach.fileName;

            //上传到本地的路径 = 上传到本地附件的根路径+ 相对路径
            string filePath = path + folderPath;

            return filePath;
        }

        /// <summary>
        /// 初始化清理
        /// </summary>
        private void initClearPage()
        {
            strAssetId = string.Empty;
            this.txtAssetCode.Text = string.Empty;
            this.txtOldAstCode.Text = string.Empty;
            this.txtAssetName.Text = string.Empty;
            //保证初始化清理的时候，日期栏是select状态，非当前日期；
            this.dtpBuyDate.Format = DateTimePickerFormat.Custom;
            this.dtpBuyDate.CustomFormat = "  ";
            // Index 0 of each bound combo box is the "---请选择---" placeholder added by initControl.
            this.cbAssetType.SelectedIndex = 0;
            this.txtCategory.Text = string.Empty;
            this.strCategory = string.Empty;
            this.txtStandard.Text = string.Empty;
            this.txtBrand.Text = string.Empty;
            this.txtOriginalValue.Text=string.Empty;
            this.cbAddType.SelectedIndex = 0;
            // A new asset starts with a quantity of 1, the value that button1 will not go below.
            this.txtQuantity.Text = "1";
            this.cbUnit.SelectedIndex = 0;
            this.txtUserName.Text = string.Empty;

            this.strUserId = string.Empty;
            this.txtDeptName.Text = string.Empty;
            this.strDeptId = string.Empty;
            this.txtAddress.Text = string.Empty;
            this.cbState.SelectedIndex = 0;
            this.txtMeno.Text = string.Empty;
            this.txtUseMonth.Text = string.Empty;
            this.txtYongtu.Text = string.Empty;
            this.txtProvider.Text = string.Empty;
            this.txtXuliehao.Text = string.Empty;
            this.txtFactory.Text = string.Empty;
            this.txtMDeptName.Text = string.Empty;
            this.strMDeptId = string.Empty;
            this.txtRemark1.Text = string.Empty;
            this.txtRemark2.Text = string.Empty;
            this.txtRemark3.Text = string.Empty;
            this.txtRemark4.Text = string.Empty;
            this.txtRemark5.Text = string.Empty;
            this.txtRemark6.Text = string.Empty;
            this.txtRemark7.Text = string.Empty;
            this.txtRemark8.Text = string.Empty;
            this.txtRemark9.Text = string.Empty;
            this.txtRemark10.Text = string.Empty;
            // Only the shown image is cleared; strImgGuid and strImgLength keep any photo uploaded
            // earlier.
            this.pbImg.Image = null;
        }

        /// <summary>
        /// 页面控件的初始化绑定数据；
        /// </summary>
        private void initControl()
        {
            Callemex.Interface.DictionaryInterface dictInf = new Callemex.Interface.DictionaryInterface();

            //增加方式
            dictInf.BindComboBox(ref cbAddType, "020", true, "---请选择---");
            //资产类别
            dictInf.BindComboBox(ref cbAssetType, "003", true, "---请选择---");
            //资产状态列表
            dictInf.BindComboBox(ref cbState, "001", true, "---请选择---");

            dictInf.BindComboBox(ref cbUnit, "015", true, "---请选择---");
            // Pre-selects the unit "个" when the unit list contains that item.
            if (cbUnit.Items.Contains("个"))
                cbUnit.SelectedItem = "个";

            if (cbUnit.Items.Contains("固定资产"))
                cbAssetType.SelectedItem = "固定资产";
        }

        /// <summary>
        /// 保存并新增按钮的事件；
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSaveAdd_Click(object sender, EventArgs e)
        {
            Save("1");
            if (bSaved)
                initClearPage();
        }
        /// <summary>
        /// 保存按钮的事件；
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            Save("2");
        }
        /// <summary>
        /// 保存并录入相同的资产的事件；
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCopySave_Click(object sender, EventArgs e)
        {
            //复制资产，虽然是保存一条，但是资产ID应该变了，不能赋固值1，不然下次还是会覆盖；
            Save("3");
        }
        /// <summary>
        /// 返回按钮；
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// 购置日期的事件；
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dtpBuyDate_ValueChanged(object sender, EventArgs e)
        {
            dtpBuyDate.Format = DateTimePickerFormat.Custom;
            dtpBuyDate.CustomFormat = "yyyy-MM-dd";
        }

        /// <summary>
        /// 资产照片事件；
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkImg_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            //图片上传窗口
            eam_image_upload upload = new eam_image_upload();
            if (null != upload)
            {
                if (DialogResult.OK == upload.ShowDialog())
                {//图片上传成功后 爒新窗体

                    if (!string.IsNullOrEmpty(upload.strImgGuid))
                    {
                        strImgGuid = upload.strImgGuid;
                        strImgLength = upload.strImgLength;
                        // The guid is quoted and passed through SqlValue because it is embedded as
                        // a string literal.
                        string sql = "SELECT ATT_A3_20 AS IMGCONTENT FROM ATT_A3 WHERE ATT_A3_10='" + SqlValue(upload.strImgGuid) + "'";

                        IDataReader sdr = Callemex.Utils.DataAccessor.ExecuteReader(sql);
                        try
                        {
                            if (sdr.Read())
                            {
                                // A null content column makes the cast throw; the catch below
                                // reports it in a message box instead of swallowing it.
                                byte[] b = (byte[])sdr["IMGCONTENT"];
                                System.IO.MemoryStream ms = new System.IO.MemoryStream();
                                foreach (byte tab in b)
                                {
                                    ms.WriteByte(tab);
                                }
                                ms.Position = 0;
                                System.Drawing.Image bimg = System.Drawing.Image.FromStream(ms);
                                ms.Close();
                                pbImg.Image = bimg;
                                pbImg.Refresh();
                            }
                        }
                        catch (Exception es)
                        {
                            System.Windows.Forms.MessageBox.Show(es.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                }
                // The dialog is disposed whether or not the upload was accepted.
                upload.Dispose();
            }
        }
        /// <summary>
        /// 附件连接事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void attachLink_LinkClicked(object sender, EventArgs e)
        {
            try
            {
                LinkLabel link = (LinkLabel)sender;
                MsAttach msAttach = (MsAttach)link.Tag;
                string filePath = getUpLoadPath(msAttach);
                //本地附件存在 则弹出保存框 然后拷贝文件 否则什么都不做
                if (File.Exists(filePath))
                {
                    //附件保存的相对路径已“/”，分割的最后一个字符长度
                    int lastIndex = msAttach.folderPath.LastIndexOf("/") + 1;
                    int length = msAttach.folderPath.Length;

                    //将附件保存的相对路径以lastIndex为界分割成两部分 截取后半部分（文件名）
                    string prefilename = msAttach.folderPath.Substring(lastIndex, length - lastIndex);
                    //将原文件名中的名字更换，保留后缀
                    string filename = prefilename.Replace(prefilename.Substring(0, prefilename.LastIndexOf(".")), msAttach.fileName);
                    SaveFileDialog sfd = new SaveFileDialog();

                    //截取编辑框住的文件名的后缀
                    string filter = prefilename.Substring(prefilename.LastIndexOf(".") + 1);

                    //设置文件对话框的标题。
                    sfd.Title = "保存";

                    //设置保存文件的类型。格式为“文件类型|后缀名”
                    sfd.Filter = filter + "|*." + filter;

                    //默认的保存文件名
                    sfd.FileName = filename;

                    //将对话框显示给用户开始选择,并且将返回值和常量做比较
                    if (sfd.ShowDialog() == DialogResult.OK)
                    {
                        try
                        {
                            //将用户选择控件的FileName赋给保存的路径
                            string save_path = sfd.FileName;
                            // File.Copy without an overwrite flag fails when the target exists, so
                            // a file the user chose to replace is deleted first.
                            if (File.Exists(save_path))
                            {
                                //删除本地路径下重名的文件
                                File.Delete(save_path);
                            }
                            //将本地的附件文件考到用户选择的文件夹下
                            File.Copy(filePath, save_path);
                        }
                        catch (Exception ee)
                        {
                            System.Windows.Forms.MessageBox.Show(ee.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    sfd.Dispose();
                }
            }
            catch (Exception er)
            {
                System.Windows.Forms.MessageBox.Show(er.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 资产附件事件；
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkAttach_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            //如果是新建的话，编辑框中没有资产编号，这时要先保存资产
            if (string.IsNullOrEmpty(strAssetId))
            {
                MessageBox.Show("保存资产后才能上传附件！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                //附件信息列表窗口
                Callemex.Common.WinForm.attach_info_list ali = new Callemex.Common.WinForm.attach_info_list("006013", strAssetId);
                if (null != ali)
                {
                    ali.ShowDialog();
                    ali.Dispose();
                }
                // Reloads the links after the dialog closes so that attachments added or removed
                // there appear.
                ShowAttach(strAssetId, "006013");//上传完之后再次加载附件
            }
        }

        /// <summary>
        /// 保存事件；
        /// </summary>
        private void Save(string btnType)
        {
            bSaved = false;
            SysLogin.SysCryptAuthenty sys = new SysLogin.SysCryptAuthenty();
            // resultNum "1" skips the asset count; "2" limits it; any other value lets the save go
            // on.
            MsResult sysMS = sys.CryptValidate();
            if (!sysMS.resultNum.Equals("1"))
            {
                // With 100 undeleted assets the count is not over 100, so one more save goes
                // through; at 101 the save is refused.
                int astCount = Convert.ToInt32(DataAccessor.ExecuteScalar("SELECT Count(1) from ASM_A1 where  ASM_A1_70='0'"));
                if (sysMS.resultNum.Equals("2") && astCount > 100)
                {
                    MessageBox.Show("此系统为试用版，只能增加100条资产，请联系供应商购买正式版！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            //这里要看另外一张表的编码规则描述
            if (string.IsNullOrEmpty(txtAssetCode.Text.Trim()) && strCodeRule.Equals("052008") && string.IsNullOrEmpty(strMainAssetId))
            {
                MessageBox.Show("请输入资产编码！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (txtAssetCode.Text.Length > 16 && strCodeRule.Equals("052008") && string.IsNullOrEmpty(strMainAssetId))
            {
                MessageBox.Show("资产编码长度不可超过16位！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (string.IsNullOrEmpty(txtAssetName.Text.Trim()))
            {
                MessageBox.Show("请输入资产名称！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (string.IsNullOrEmpty(txtCategory.Text.Trim()))
            {
                MessageBox.Show("请选择资产分类！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            //由于资产原值的值可以不设置，这时候会为空，而在传到Server端的时候
            //会转换成为0，即会发生数据类型不匹配；
            //所以在保存之前先将资产原值设置为默认的0；
            if (string.IsNullOrEmpty(txtOriginalValue.Text.Trim()))
            {
                txtOriginalValue.Text = "0";
            }

            // Index 0 is the "---请选择---" placeholder, so a real add mode must be chosen.
            if (this.cbAddType.SelectedIndex == 0)
            {
                MessageBox.Show("请选择增加方式！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            //使用者和使用部门为''时插入数据split
            if (string.IsNullOrEmpty(strUserId) && this.txtUserName.Text != "")
            {
                int userCount = Convert.ToInt32(DataAccessor.ExecuteScalar("SELECT Count(1) from sys_a1 where sys_a1_40='" + SqlValue(this.txtUserName.Text) + "' and sys_a1_90='0' "));
                if (userCount == 0)
                {
                    object maxUserId = DataAccessor.ExecuteScalar("SELECT max(sys_a1_10) from sys_a1 ");
                    strUserId = (maxUserId.ToString() == "" ? 2 : Convert.ToInt32(maxUserId) + 1).ToString();
                }
                else
                {
                    strUserId = DataAccessor.ExecuteScalar("SELECT sys_a1_10 from sys_a1 where sys_a1_40='" + SqlValue(this.txtUserName.Text) + "' and sys_a1_90='0' ").ToString();
                }
            }
            // Departments are resolved the same way; an empty table gives 1.
            if (string.IsNullOrEmpty(strDeptId) && this.txtDeptName.Text!="")
            {
                int deptCount = Convert.ToInt32(DataAccessor.ExecuteScalar("SELECT Count(1) from sys_a2 where sys_a2_20='" + SqlValue(this.txtDeptName.Text) + "' and sys_a2_70='0'"));
                if (deptCount == 0)
                {
                    object maxDeptId = DataAccessor.ExecuteScalar("SELECT max(sys_a2_10) from sys_a2 ");
                    strDeptId = (maxDeptId.ToString() == "" ? 1 : Convert.ToInt32(maxDeptId) + 1).ToString();
                }
                else
                {
                    strDeptId = DataAccessor.ExecuteScalar("SELECT sys_a2_10 from sys_a2 where sys_a2_20='" + SqlValue(this.txtDeptName.Text) + "'  and sys_a2_70='0' ").ToString();
                }
            }
            // The category id is always taken from the displayed name, even when the picker set
            // one. An unknown name predicts max id + 1, the same id WriteToDICA4 uses when it
            // inserts the category.
            if (this.txtCategory.Text != "")
            {
                int categoryCount = Convert.ToInt32(DataAccessor.ExecuteScalar("SELECT Count(1) from dic_a4 where dic_a4_40='" + SqlValue(this.txtCategory.Text) + "' and dic_a4_110='0' "));
                if (categoryCount == 0)
                {
                    object maxCategoryId = DataAccessor.ExecuteScalar("SELECT max(dic_a4_10) from dic_a4 ");
                    strCategory = (maxCategoryId.ToString() == "" ? 1 : Convert.ToInt32(maxCategoryId) + 1).ToString();
                }
                else
                {
                    strCategory = DataAccessor.ExecuteScalar("SELECT dic_a4_10 from dic_a4 where dic_a4_40='" + SqlValue(this.txtCategory.Text) + "' and dic_a4_110='0' ").ToString();
                }
            }
            //保存资产
            AssetBLL assetBLL = new AssetBLL();
            //修改时从库中的资产开始，界面上没有的字段（使用状态、盘点状态、扩容说明等）保存后不被清空
            MsAsset msAst = assetBLL.GetAssetObject(strAssetId, eGetAstOper.ALL) ?? new MsAsset();
            msAst.imgGuid = "";
            msAst.assetId = strAssetId;
            msAst.assetCode = txtAssetCode.Text.Trim();
            msAst.assetOriCode = txtOldAstCode.Text.Trim();
            msAst.assetName = txtAssetName.Text.Trim();
            msAst.insDt = dtpBuyDate.Text.Trim();
            msAst.assetTypeNum = cbAssetType.SelectedValue.ToString();
            // Empty ids are sent as "0", the same value the status check below treats as having no
            // user or department.
            msAst.category = string.IsNullOrEmpty(strCategory) ? "0" : strCategory;
            msAst.standard = txtStandard.Text.Trim();
            msAst.brand = txtBrand.Text.Trim();
            // Doubling quotes never changes whether the text is empty, so this is an empty check
            // on the trimmed text, and the unchanged text is what gets sent.
            msAst.assetOriWorth = string.IsNullOrEmpty(txtOriginalValue.Text.Trim().Replace("'", "''")) ? "0" : txtOriginalValue.Text.Trim();                  
            msAst.addMode =  cbAddType.SelectedValue.ToString();
            msAst.quantity = string.IsNullOrEmpty(txtQuantity.Text.Trim().Replace("'", "''")) ? "0" : txtQuantity.Text.Trim();
            msAst.measureUnit =  cbUnit.SelectedValue.ToString();
            msAst.useUserId = string.IsNullOrEmpty(strUserId) ? "0" : strUserId;
            msAst.useDeptId = string.IsNullOrEmpty(strDeptId) ? "0" : strDeptId;
            msAst.str8 = txtAddress.Text.Trim();  
            // && binds tighter than ||, so the status is 001001 when both ids are empty or both
            // are "0", and 001002 otherwise; a user without a department, or the other way round,
            // still gives 001002.
            if (string.IsNullOrEmpty(strUserId) && string.IsNullOrEmpty(strDeptId) ||(strUserId.Equals("0") && strDeptId.Equals("0")))
            {
                msAst.status = "001001";
            }
            else
            {
                msAst.status = "001002";
            }
            msAst.memo = txtMeno.Text.Trim();
            msAst.purchaseDt = txtUseMonth.Text.Trim();
            msAst.assetPurpose = txtYongtu.Text.Trim();
            msAst.providerName = txtProvider.Text.Trim();
            msAst.str9 = txtXuliehao.Text.Trim(); ;
            msAst.factoryName = txtFactory.Text.Trim();
            msAst.adminDeptName = txtMDeptName.Text.Trim(); ;
            msAst.adminDeptId = strMDeptId;
            msAst.str10 = txtRemark1.Text.Trim();
            msAst.str11 = txtRemark2.Text.Trim();
            msAst.str12 = txtRemark3.Text.Trim();
            msAst.str13 = txtRemark4.Text.Trim();
            msAst.str14 = txtRemark5.Text.Trim();
            msAst.str15 = txtRemark6.Text.Trim();
            msAst.str16 = txtRemark7.Text.Trim();
            msAst.str17 = txtRemark8.Text.Trim() ;
            msAst.str18 = txtRemark9.Text.Trim();
            msAst.str19 = txtRemark10.Text.Trim() ;
            // The button mode is sent to the server as rangType.
            msAst.rangType = btnType;
            if (!string.IsNullOrEmpty(strImgGuid) && !string.IsNullOrEmpty(strImgLength))
            {
                // The photo goes to the server as "guid,length".
                msAst.imgGuid = strImgGuid + "," + strImgLength;
            }
            if (!string.IsNullOrEmpty(strIsSign))//如果从组件打开编辑界面
            {
                //判断是扩展组件还是签名机
                if (strIsSign == "0")
                {
                    msAst.isExpand = "051001";
                }
                else
                {
                    msAst.isSignature = "051001";
                }
            }

            try
            {
                // beforeSave inserts the missing category, department and user rows before
                // SaveAsset stores the asset that refers to them.
                beforeSave();
                MsResult msResult = assetBLL.SaveAsset(msAst,strMainAssetId);

                // A non-numeric result number makes Convert throw; the catch shows the message and
                // bSaved stays false.
                int result = Convert.ToInt32(msResult.resultNum);
                bSaved = result > 0;
                if (btnType.Equals("2") && result > 0)
                {
                    // In mode 2 the result number is the asset's id, so later saves update this
                    // record.
                    this.strAssetId = msResult.resultNum;
                    this.txtAssetCode.Text = msResult.baseMeno1;  //保存成功只能是返回资产编码，不能让用户手动输入资源编码；
                    this.cbState.SelectedValue = msResult.baseMeno2; //保存成功只能是返回资产状态；不能让用户手动选择资产状态；
                    strImgGuid = string.Empty;
                    strImgLength = string.Empty;
                }
                else if (btnType.Equals("3") && result > 0) 
                {
                    // In mode 3, clearing the id and code makes the next save insert a new asset.
                    this.strAssetId = string.Empty; 
                    this.txtAssetCode.Text = string.Empty;  
                    strImgGuid = string.Empty;
                    strImgLength = string.Empty;
                }

                MessageBox.Show(msResult.resultMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                if (null != rl)
                    rl();
            }
            catch (Exception es)
            {
                MessageBox.Show(es.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// 保存资产前先检查一下用户、部门、资产类型表里是不是已存在
        /// </summary>
        private void beforeSave()
        {
            string user = this.txtUserName.Text;
            string dept = this.txtDeptName.Text;
            string category = this.txtCategory.Text;

            WriteToDICA4(category);
            WriteToUserDept(user, dept);
        }

        /// <summary>
        /// Inserts an active dic_a4 row for a category name that is not there yet. The new id is
        /// max + 1, and the new code is the largest 4-character code + 1, padded: "0012" becomes
        /// "0013". Errors are swallowed.
        /// </summary>
        public void WriteToDICA4(string category)
        {
            string sql = string.Empty;
            try
            {
                if (category != "")
                {
                    int categoryCount = Convert.ToInt32(DataAccessor.ExecuteScalar("SELECT Count(1) from dic_a4 where dic_a4_40='" + SqlValue(category) + "' and dic_a4_110='0' "));
                    // The next id and code are worked out even when the name exists; they are used
                    // only on the insert below.
                    object maxId = DataAccessor.ExecuteScalar("SELECT max(dic_a4_10) from dic_a4 ");
                    int newId = (maxId.ToString() == "" ? 1 : Convert.ToInt32(maxId) + 1);
                    object maxCode = DataAccessor.ExecuteScalar("SELECT max(dic_a4_20) from dic_a4  where Len(dic_a4_20)=4 ");
                    int newCodeNumber = (maxCode.ToString() == "" ? 1 : Convert.ToInt32(maxCode) + 1);
                    string newCode = newCodeNumber.ToString().PadLeft(4, '0');
                    if (categoryCount == 0)
                    {
                        sql = "Insert into dic_a4(dic_a4_10,dic_a4_20,dic_a4_40,dic_a4_110) values(" + newId + ",'" + newCode + "','" + SqlValue(category) + "','0')";
                        DataAccessor.ExecuteNonQuery(sql);
                    }
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Makes sure the typed department and user exist and are linked. All ids are read before
        /// anything is inserted, so a new department and a new user each get max + 1 of their own
        /// table. Failures inside the try are swallowed; failures in the max queries above it reach
        /// Save's catch.
        /// </summary>
        public void WriteToUserDept(string user, string dept)
        {
            List<string> sqlAy = new List<string>();
            string userSql = string.Empty;
            string userOrganSql = string.Empty;
            string deptSql = string.Empty;
            string relationSql = string.Empty;
            object maxUserId = DataAccessor.ExecuteScalar("SELECT max(sys_a1_10) from sys_a1 ");
            // An empty user table gives 2, matching the id Save predicts for the first user.
            int newUserId = (maxUserId.ToString() == "" ? 2 : Convert.ToInt32(maxUserId) + 1);
            object maxDeptId = DataAccessor.ExecuteScalar("SELECT max(sys_a2_10) from sys_a2 ");
            int deptId = (maxDeptId.ToString() == "" ? 1 : Convert.ToInt32(maxDeptId) + 1);
            object maxDeptCode = DataAccessor.ExecuteScalar("SELECT max(sys_a2_30) from sys_a2  where Len(sys_a2_30)=4 ");
            int newDeptCodeNumber = (maxDeptCode.ToString() == "" ? 1 : Convert.ToInt32(maxDeptCode) + 1);
            // The department code is the largest 4-character code + 1, padded, so "0009" becomes
            // "0010".
            string newDeptCode = newDeptCodeNumber.ToString().PadLeft(4, '0');
            try
            {
                if (dept != "")
                {
                    int deptCount = Convert.ToInt32(DataAccessor.ExecuteScalar("SELECT Count(1) from sys_a2 where sys_a2_20='" + SqlValue(dept) + "' and sys_a2_70='0' "));
                    if (deptCount == 0)
                    {
                        // A new department is written with parent '-1', with its own id in
                        // SYS_A2_60, and with a SYS_R5 row linking it to '1'. Both statements run
                        // as one list.
                        deptSql = "INSERT INTO SYS_A2(SYS_A2_10,SYS_A2_20,SYS_A2_30,SYS_A2_50,SYS_A2_60,SYS_A2_70) VALUES (" + deptId + ",'" + SqlValue(dept) + "','" + newDeptCode + "','-1'," + deptId + ",'0')";
                        relationSql = "INSERT INTO SYS_R5(SYS_R5_10,SYS_R5_20) VALUES ('1'," + deptId + ")";
                        sqlAy.Add(deptSql);
                        sqlAy.Add(relationSql);
                        DataAccessor.ExecuteNonQuery(sqlAy);
                        sqlAy.Clear();
                    }
                    else
                    {
                        string existingDeptId = DataAccessor.ExecuteScalar("SELECT sys_a2_10 from sys_a2 where sys_a2_20='" + SqlValue(dept) + "' and sys_a2_70='0' ").ToString();
                        // An existing department's id is used instead of the predicted one when
                        // linking the user.
                        deptId = Convert.ToInt32(existingDeptId);
                    }
                    if (user != "")
                    {
                        // A user who is already linked to this department by name adds nothing.
                        if (isExitUser(user, dept) == 0)
                        {
                            int userCount = Convert.ToInt32(DataAccessor.ExecuteScalar("SELECT Count(1) from sys_a1 where sys_a1_40='" + SqlValue(user) + "' and  sys_a1_90='0'"));
                            if (userCount == 0)
                            {
                                userSql = "INSERT INTO SYS_A1(SYS_A1_10,SYS_A1_20,SYS_A1_30,SYS_A1_40,SYS_A1_90) VALUES (" + newUserId + ",'" + SqlValue(user) + "','B002C1B0A649F1DD','" + SqlValue(user) + "','0')";
                            }
                            else
                            {
                                // When the name is taken, SYS_A1_20 gets the count appended to
                                // keep it distinct: "abc" with one existing user becomes "abc1".
                                userSql = "INSERT INTO SYS_A1(SYS_A1_10,SYS_A1_20,SYS_A1_30,SYS_A1_40,SYS_A1_90) VALUES (" + newUserId + ",'" + SqlValue(user) + userCount + "','B002C1B0A649F1DD','" + SqlValue(user) + "','0')";
                            }
                            // Each new user is linked in SYS_R3 to '1' and in SYS_R1 to the
                            // department.
                            userOrganSql = "INSERT INTO SYS_R3(SYS_R3_10,SYS_R3_20) VALUES (" + newUserId + ",'1')";
                            relationSql = "INSERT INTO SYS_R1(SYS_R1_10,SYS_R1_20,SYS_R1_30) VALUES (" + newUserId + "," + deptId + ",'0')";
                            sqlAy.Add(userSql);
                            sqlAy.Add(userOrganSql);
                            sqlAy.Add(relationSql);
                            DataAccessor.ExecuteNonQuery(sqlAy);
                            sqlAy.Clear();
                        }
                    }
                }
                else
                {
                    // Without a department, a user is added only when no active user has that
                    // name, and no department link is written.
                    if (user != "")
                    {
                        int userCount = Convert.ToInt32(DataAccessor.ExecuteScalar("SELECT Count(1) from sys_a1 where sys_a1_40='" + SqlValue(user) + "' and  sys_a1_90='0'"));
                        if (userCount == 0)
                        {
                            userSql = "INSERT INTO SYS_A1(SYS_A1_10,SYS_A1_20,SYS_A1_30,SYS_A1_40,SYS_A1_90) VALUES (" + newUserId + ",'" + SqlValue(user) + "','B002C1B0A649F1DD','" + SqlValue(user) + "','0')";
                            userOrganSql = "INSERT INTO SYS_R3(SYS_R3_10,SYS_R3_20) VALUES (" + newUserId + ",'1')";
                            sqlAy.Add(userSql);
                            sqlAy.Add(userOrganSql);
                            DataAccessor.ExecuteNonQuery(sqlAy);
                            sqlAy.Clear();
                        }
                    }
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Counts SYS_R1 links between an active user with this name and a department with this
        /// name; zero means the pair is not linked yet.
        /// </summary>
        public int isExitUser(string userName, string deptName)
        {
            string sql = "SELECT Count(*) FROM (SYS_R1 LEFT JOIN SYS_A1 ON SYS_R1.SYS_R1_10 = SYS_A1.SYS_A1_10) LEFT JOIN SYS_A2 ON SYS_R1.SYS_R1_20 = SYS_A2.SYS_A2_10 WHERE (((SYS_A1.SYS_A1_40)='" + SqlValue(userName) + "')  and SYS_A1.SYS_A1_90='0' AND ((SYS_A2.SYS_A2_20)='" + SqlValue(deptName) + "'));";
            return Convert.ToInt32(DataAccessor.ExecuteScalar(sql));
        }

        /// <summary>
        /// SQL 字符串中的单引号转义
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        /// <summary>
        /// 选择按钮的事件；
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pbSelCategory_Click(object sender, EventArgs e)
        {
            asm_assetCategory_select msc = new asm_assetCategory_select(strCategory,this.txtCategory.Text,"0");
            if (null != msc)
            {
                if (msc.ShowDialog() == DialogResult.OK)
                {
                    //定位到资产规格型号上，方便录入
                    this.txtStandard.Focus();
                    strCategory = msc.selectCode;
                    this.txtCategory.Text = msc.selectName;
                }
                msc.Dispose();
            }
        }
        /// <summary>
        /// 选择使用人的事件；
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pbSelUser_Click(object sender, EventArgs e)
        {
            // User type "0" makes the range dialog list users; an existing id opens it with that
            // user preselected.
            string userType = "0";
            Callemex.SysLogin.WinForm.sys_range_select dialog = null;
            if (strUserId != string.Empty)
                dialog = new Callemex.SysLogin.WinForm.sys_range_select(userType, this.txtUserName.Text, strUserId);
            else
                dialog = new Callemex.SysLogin.WinForm.sys_range_select(userType);

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // SelectIds is a comma-separated list, so more than one element means several
                // users were picked, and that choice is rejected.
                string[] sIds = dialog.SelectIds.Split(',');
                string[] sNames = dialog.SelectNames.Split(',');
                if (sIds.Length > 1)
                {
                    MessageBox.Show("使用人员只能选一人，请重新选择！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    strUserId = dialog.SelectIds;
                    this.txtUserName.Text = dialog.SelectNames;
                    // Picking a user also fills the department with that user's first department
                    // from GetDeptInfoByUserIds.
                    if (!string.IsNullOrEmpty(strUserId))
                    {
                        List<MsDept> lstdept = new List<MsDept>();
                        lstdept = new SysCommonInterface().GetDeptInfoByUserIds(strUserId);
                        if (lstdept != null && lstdept.Count > 0)
                        {
                            strDeptId = lstdept[0].deptId;
                            this.txtDeptName.Text = lstdept[0].deptName;
                        }
                    }
                }
                pbSelDept.Focus();
            }
            dialog.Dispose();
        }
        /// <summary>
        /// 选择部门的事件；
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pbSelDept_Click(object sender, EventArgs e)
        {
            // Type "1" makes the range dialog list departments; only one may be chosen.
            string deptType = "1";
            Callemex.SysLogin.WinForm.sys_range_select dialog = null;
            if (strDeptId != string.Empty)
                dialog = new Callemex.SysLogin.WinForm.sys_range_select(deptType, this.txtDeptName.Text, strDeptId);
            else
             dialog = new Callemex.SysLogin.WinForm.sys_range_select(deptType);

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                string[] sIds = dialog.SelectIds.Split(',');
                string[] sNames = dialog.SelectNames.Split(',');
                if (sIds.Length > 1)
                {
                    MessageBox.Show("使用部门只能选一个，请重新选择！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    strDeptId = dialog.SelectIds;
                    this.txtDeptName.Text = dialog.SelectNames.Trim();
                }
                txtAddress.Focus();
            }
            dialog.Dispose();
        }

        /// <summary>
        /// 数量输入框按键事件；
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtQuantity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string[] cKeyValues = new string[] { "D1", "D2", "D3", "D4", "D5", "D6", "D7", "D8", "D9", "D0", "Back", "NumPad1", "NumPad2", "NumPad3", "NumPad4", "NumPad5", "NumPad6", "NumPad7", "NumPad8", "NumPad9", "NumPad0" };
                string strKeyCode = e.KeyValue.ToString();
                string strKeyData = e.KeyData.ToString();
                if (!cKeyValues.Contains(strKeyData))
                {
                    bQuantity = true;
                    old_QuantityText = txtQuantity.Text.Trim();
                }
                else
                {
                    bQuantity = false;
                }
            }
            catch
            {
                txtQuantity.Text = "";
            }

        }

        /// <summary>
        /// Runs after the key's change: when that key was rejected, the recorded text is put back
        /// and the caret goes after it. A rejected change that leaves the box empty is kept.
        /// </summary>
        private void txtQuantity_TextChanged(object sender, EventArgs e)
        {
            if (bQuantity)
            {
                bQuantity = false;
                if (txtQuantity.Text.Length > 0)
                {
                    txtQuantity.Text = old_QuantityText;
                    int nLen = txtQuantity.Text.Length + 1;
                    txtQuantity.SelectionStart = nLen;
                }
            }
        }

        /// <summary>
        /// Same digit filter as txtQuantity_KeyDown, for the use-month box.
        /// </summary>
        private void txtUseMonth_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string[] cKeyValues = new string[] { "D1", "D2", "D3", "D4", "D5", "D6", "D7", "D8", "D9", "D0", "Back", "NumPad1", "NumPad2", "NumPad3", "NumPad4", "NumPad5", "NumPad6", "NumPad7", "NumPad8", "NumPad9", "NumPad0" };
                string strKeyCode = e.KeyValue.ToString();
                string strKeyData = e.KeyData.ToString();
                if (!cKeyValues.Contains(strKeyData))
                {
                    bmonth = true;
                    old_userMonthText = txtUseMonth.Text.Trim();
                }
                else
                {
                    bmonth = false;
                }
            }
            catch
            {
                txtUseMonth.Text = "";
            }
        }

        /// <summary>
        /// Undoes a rejected key's change in the use-month box, as in txtQuantity_TextChanged.
        /// </summary>
        private void txtUseMonth_TextChanged(object sender, EventArgs e)
        {
            if (bmonth)
            {
                bmonth = false;
                if (txtUseMonth.Text.Length > 0)
                {
                    txtUseMonth.Text = old_userMonthText;
                    int nLen = txtUseMonth.Text.Length + 1;
                    txtUseMonth.SelectionStart = nLen;
                }
            }
        }

        /// <summary>
        /// Same filter as txtQuantity_KeyDown, with Decimal and OemPeriod also allowed so a value
        /// like 12.5 can be typed.
        /// </summary>
        private void txtOriginalValue_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string[] cKeyValues = new string[] { "D1", "D2", "D3", "D4", "D5", "D6", "D7", "D8", "D9", "D0", "Back", "NumPad1", "NumPad2", "NumPad3", "NumPad4", "NumPad5", "NumPad6", "NumPad7", "NumPad8", "NumPad9", "NumPad0", "Decimal", "OemPeriod" };
                string strKeyCode = e.KeyValue.ToString();
                string strKeyData = e.KeyData.ToString();
                if (!cKeyValues.Contains(strKeyData))
                {
                    bsoriWorth = true;
                    sold_worth = txtOriginalValue.Text.Trim();
                }
                else
                {
                    bsoriWorth = false;
                }
            }
            catch
            {
                txtOriginalValue.Text = "";
            }
        }

        /// <summary>
        /// Runs between KeyDown and TextChanged. A space is dropped. A '-' is let through only into
        /// an empty box, since "-" alone would not parse. Any other printable character is kept
        /// only if the current text plus that character parses as a double: "12." + '5' passes,
        /// while "12.5" + '.' is dropped.
        /// </summary>
        private void txtOriginalValue_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)32)
                e.KeyChar = (char)0;
            if (e.KeyChar == (char)45 && ((TextBox)sender).Text.Length == 0)
                return;
            if (e.KeyChar > (char)32)
            {
                try
                {
                    // The character is tested as if typed at the end, whatever the caret position.
                    double.Parse(((TextBox)sender).Text + e.KeyChar);
                }
                catch
                {
                    e.KeyChar = (char)0;
                }
            }
        }

        /// <summary>
        /// Undoes a rejected key's change in the original value box, as in txtQuantity_TextChanged.
        /// </summary>
        private void txtOriginalValue_TextChanged(object sender, EventArgs e)
        {
            if (bsoriWorth)
            {
                bsoriWorth = false;
                if (txtOriginalValue.Text.Length > 0)
                {
                    txtOriginalValue.Text = sold_worth;
                    int nLen = txtOriginalValue.Text.Length + 1;
                    txtOriginalValue.SelectionStart = nLen;
                }
            }
        }

        /// <summary>
        /// Clearing the id whenever this handler fires on the user box makes Save resolve the user
        /// from the typed name.
        /// </summary>
        private void txtUserName_Move(object sender, MouseEventArgs e)
        {
            strUserId = "";
        }

        /// <summary>
        /// Clears the department id the same way, so Save resolves the department from the typed
        /// name.
        /// </summary>
        private void txtDeptName_Move(object sender, MouseEventArgs e)
        {
            strDeptId = "";
        }

        /// <summary>
        /// Decrements the quantity unless the text is exactly "1" or is not a whole number, which
        /// is left as it is.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            int qty;
            if (!txtQuantity.Text.Equals("1") && int.TryParse(txtQuantity.Text, out qty))
            {
                txtQuantity.Text = (qty - 1).ToString();
            }
        }

        /// <summary>
        /// Increments the quantity; text that does not parse counts as 0, so it becomes "1".
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            int qty;
            int.TryParse(txtQuantity.Text, out qty);
            txtQuantity.Text = (qty + 1).ToString();
        }

        private void eam_mgt_edit_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Picks the managing department; unlike pbSelDept, it always passes the current name and
        /// id to the dialog, and it does not move focus afterwards.
        /// </summary>
        private void pbSelManageDept_Click(object sender, EventArgs e)
        {
            string deptType = "1";
            Callemex.SysLogin.WinForm.sys_range_select dialog = new Callemex.SysLogin.WinForm.sys_range_select(deptType, this.txtMDeptName.Text, strMDeptId);

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                string[] sIds = dialog.SelectIds.Split(',');
                string[] sNames = dialog.SelectNames.Split(',');
                if (sIds.Length > 1)
                {
                    MessageBox.Show("使用部门只能选一个，请重新选择！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    strMDeptId = dialog.SelectIds;
                    this.txtMDeptName.Text = dialog.SelectNames.Trim();
                }
            }
            dialog.Dispose();
        }
    }
}
