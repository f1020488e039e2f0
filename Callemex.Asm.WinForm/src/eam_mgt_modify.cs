/*
 * Edits one or more asset records at once: the constructor takes the asset id string, a sign flag
 * and a main asset id, fills the remark labels from the dictionary, binds the combo boxes and
 * blanks every field. The selector dialogs and the image and attachment links set hidden id fields
 * (category, user, department, managing department, image guid) beside the visible name boxes;
 * moving the mouse over the user or department box clears its id. Save turns any name without an
 * id into an id, either an existing row's id or the next max+1, and builds an MsAsset. beforeSave
 * then inserts any missing category, user and department rows, AssetBLL.SaveModifyBatchAsset
 * writes the change, and the rl event is raised. The original value and use-month boxes pair a
 * KeyDown flag with TextChanged so that a disallowed key's edit is rolled back.
 */
namespace Callemex.Asm.WinForm
{
    using Callemex.Asm.Message;
    using Callemex.Common.WinForm;
    using Callemex.Interface;
    using Callemex.Message;
    using Callemex.SysLogin;
    using Callemex.SysLogin.WinForm;
    using Callemex.Utils;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;

    public class eam_mgt_Modify : Form
    {
        /// <summary>
        /// Id of the chosen dic_a4 category. When it is empty, Save looks up txtCategory's text or
        /// predicts the next id.
        /// </summary>
        private string strCategory = string.Empty;
        /// <summary>
        /// Id of the using user (sys_a1_10). The selector dialog sets it, and any mouse move over
        /// txtUserName clears it so Save resolves the typed name instead.
        /// </summary>
        private string strUserId = string.Empty;
        /// <summary>
        /// Id of the using department (sys_a2_10). pbSelDept or pbSelUser sets it, and a mouse move
        /// over txtDeptName clears it.
        /// </summary>
        private string strDeptId = string.Empty;
        /// <summary>
        /// Managing department id from pbSelManageDept. Save passes it through as adminDeptId and
        /// never resolves it from text.
        /// </summary>
        private string strMDeptId = string.Empty;
        /// <summary>
        /// Ids of the assets being edited. ShowAttach reads only the part before the first comma.
        /// After a successful save it is replaced by the number the save returns.
        /// </summary>
        private string strAssetId = string.Empty;
        private string strMainAssetId = string.Empty;
        /// <summary>
        /// "0" makes Save set isExpand, any other non-empty value sets isSignature, and "1" also
        /// locks the original value at "0".
        /// </summary>
        private string strIsSign = string.Empty;
        /// <summary>
        /// Guid and length of an uploaded image waiting to be saved. They are sent together as
        /// "guid,length" and cleared after a successful save.
        /// </summary>
        private string strImgGuid = string.Empty;
        private string strImgLength = string.Empty;
        private string strCodeRule = string.Empty;
        /// <summary>
        /// Set by txtUseMonth_KeyDown when a key outside the allowed list is pressed, so that the
        /// next TextChanged puts old_userMonthText back.
        /// </summary>
        private bool bmonth = false;
        private string old_userMonthText = string.Empty;
        /// <summary>
        /// Same flag-and-snapshot pair as bmonth, used for txtOriginalValue.
        /// </summary>
        private bool bsoriWorth = false;
        private string sold_worth = string.Empty;
        private IContainer components = null;
        private Label lbl_assetName;
        private Label lbl_assetOriCode;
        private TextBox txtOldAstCode;
        private TextBox txtAssetName;
        private Label lbl_insDt;
        private DateTimePicker dtpBuyDate;
        private TextBox txtCategory;
        private Label lbl_category;
        private Label lbl_assetType;
        private ComboBox cbAssetType;
        private TextBox txtStandard;
        private Label lbl_standard;
        private TextBox txtBrand;
        private Label lbl_brand;
        private TextBox txtOriginalValue;
        private Label lbl_assetOriWorth;
        private ComboBox cbAddType;
        private Label lbl_addMode;
        private ComboBox cbUnit;
        private Label lbl_measureUnit;
        private TextBox txtMDeptName;
        private Label lbl_str28;
        private TextBox txtFactory;
        private Label lbl_factoryName;
        private TextBox txtProvider;
        private Label lbl_providerName;
        private TextBox txtXuliehao;
        private Label lbl_str9;
        private TextBox txtYongtu;
        private Label lbl_assetPurpose;
        private TextBox txtUseMonth;
        private Label lbl_purchaseDt;
        private TextBox txtMeno;
        private Label lbl_memo;
        private ComboBox cbState;
        private Label lbl_status;
        private TextBox txtAddress;
        private Label lbl_str8;
        private TextBox txtDeptName;
        private Label lbl_useDeptId;
        private PictureBox pbSelUser;
        private TextBox txtUserName;
        private Label lbl_useUserId;
        private Panel panel1;
        private Button btnCancel;
        private Button btnSave;
        private Panel panel2;
        private Label label8;
        private TextBox txtRemark10;
        private Label lbl_str19;
        private TextBox txtRemark9;
        private Label lbl_str18;
        private TextBox txtRemark8;
        private Label lbl_str17;
        private TextBox txtRemark7;
        private Label lbl_str16;
        private TextBox txtRemark6;
        private Label lbl_str15;
        private TextBox txtRemark5;
        private Label lbl_str14;
        private TextBox txtRemark4;
        private Label lbl_str13;
        private TextBox txtRemark3;
        private Label lbl_str12;
        private TextBox txtRemark2;
        private Label lbl_str11;
        private TextBox txtRemark1;
        private Label lbl_str10;
        private FlowLayoutPanel flowLayoutPanel1;
        private LinkLabel linkAttach;
        private PictureBox pbImg;
        private LinkLabel linkImg;
        private PictureBox pbSelCategory;
        private PictureBox pbSelDept;
        private Panel panel3;
        private PictureBox pbSelManageDept;
        private Label label25;

        /// <summary>
        /// Runs only InitializeComponent. The combo boxes stay unbound and the remark labels keep
        /// their design-time text.
        /// </summary>
        public eam_mgt_Modify()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// InitializeComponent must run first: initPageLabelInfo searches panel2's controls, and
        /// initializePage binds the combo boxes before setting each SelectedIndex to 0. KeyPreview
        /// lets the form see key events before the focused control.
        /// </summary>
        public eam_mgt_Modify(string assetId, string isSign, string mainAstId)
        {
            this.InitializeComponent();
            this.strAssetId = assetId;
            this.strIsSign = isSign;
            this.strMainAssetId = mainAstId;
            this.initPageLabelInfo();
            this.initializePage();
            base.KeyPreview = true;
        }

        /// <summary>
        /// Saves a copy of an attachment's stored file under its display name. The MsAttach comes
        /// from the LinkLabel's Tag, which ShowAttach set.
        /// </summary>
        private void attachLink_LinkClicked(object sender, EventArgs e)
        {
            string message;
            try
            {
                MsAttach att;
                LinkLabel label = (LinkLabel) sender;
                att = (MsAttach) label.Tag;
                string upLoadPath = this.getUpLoadPath(att);
                if (File.Exists(upLoadPath))
                {
                    SaveFileDialog saveDialog = new SaveFileDialog();
                    // The stored name is the text after the last "/", or the whole path when there
                    // is none. Example: folderPath "files/x7.pdf" and fileName "report" give
                    // storedName "x7.pdf", stem "x7", saveName "report.pdf" and filter
                    // "pdf|*.pdf". A name with no "." makes Substring(0, -1) throw, and the outer
                    // catch shows the message.
                    int nameStart = att.folderPath.LastIndexOf(@"/") + 1;
                    int length = att.folderPath.Length;
                    string storedName = att.folderPath.Substring(nameStart, (length - nameStart));
                    string saveName = storedName.Replace(storedName.Substring(0, storedName.LastIndexOf(".")), att.fileName);
                    string extension = storedName.Substring(storedName.LastIndexOf(".") + 1);
                    saveDialog.Title = "保存";
                    saveDialog.Filter = (extension + @"|*.") + extension;
                    saveDialog.FileName = saveName;
                    if (saveDialog.ShowDialog() == DialogResult.OK)
                    {
                        try
                        {
                            string fileName = saveDialog.FileName;
                            // File.Copy without its overwrite argument throws when the target
                            // exists, so any existing file is deleted first.
                            if (File.Exists(fileName))
                            {
                                File.Delete(fileName);
                            }
                            File.Copy(upLoadPath, fileName);
                        }
                        catch (Exception exception)
                        {
                            message = exception.Message;
                            MessageBox.Show(message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                    }
                    // The dialog is disposed only on the path where the source file exists; when
                    // it is missing, nothing is shown.
                    saveDialog.Dispose();
                }
            }
            catch (Exception outerException)
            {
                message = outerException.Message;
                MessageBox.Show(message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Inserts the category, user and department rows named in the text boxes when they do not
        /// exist yet. Save calls it before SaveModifyBatchAsset, so the max+1 ids Save predicted
        /// for new names now point to real rows. This holds only if no other row is added between
        /// the two queries.
        /// </summary>
        private void beforeSave()
        {
            string user = this.txtUserName.Text;
            string dept = this.txtDeptName.Text;
            string category = this.txtCategory.Text;
            this.WriteToDICA4(category);
            this.WriteToUserDept(user, dept);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        /// <summary>
        /// "2" becomes the MsAsset's rangType and also enables the state update in Save after a
        /// successful save.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            this.Save("2");
        }

        /// <summary>
        /// The picker starts with a blank CustomFormat of two spaces. The first value change, or
        /// opening the dropdown (hooked in initializePage), switches it to yyyy-MM-dd. Save reads
        /// insDt from the picker's Text, so this format decides the saved date string.
        /// </summary>
        private void dtpBuyDate_ValueChanged(object sender, EventArgs e)
        {
            this.dtpBuyDate.Format = DateTimePickerFormat.Custom;
            this.dtpBuyDate.CustomFormat = "yyyy-MM-dd";
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The root and folderPath are joined with no separator, so folderPath must begin with
        /// whatever separator the root lacks.
        /// </summary>
        private string getUpLoadPath(MsAttach msAttach)
        {
            string rootPath = Callemex.Utils.Common.SysRootPath();
            string folderPath = msAttach.folderPath;
            return (rootPath + folderPath);
        }

        /// <summary>
        /// Doubles single quotes for use inside SQL string literals, so "O'Brien" becomes
        /// "O''Brien". Null comes back as null.
        /// </summary>
        private static string SqlEscape(string value)
        {
            return (value == null) ? null : value.Replace("'", "''");
        }

        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(eam_mgt_Modify));
            this.panel1 = new Panel();
            this.label25 = new Label();
            this.panel2 = new Panel();
            this.txtRemark10 = new TextBox();
            this.lbl_str19 = new Label();
            this.txtRemark9 = new TextBox();
            this.lbl_str18 = new Label();
            this.txtRemark8 = new TextBox();
            this.lbl_str17 = new Label();
            this.txtRemark7 = new TextBox();
            this.lbl_str16 = new Label();
            this.txtRemark6 = new TextBox();
            this.lbl_str15 = new Label();
            this.txtRemark5 = new TextBox();
            this.lbl_str14 = new Label();
            this.txtRemark4 = new TextBox();
            this.lbl_str13 = new Label();
            this.txtRemark3 = new TextBox();
            this.lbl_str12 = new Label();
            this.txtRemark2 = new TextBox();
            this.lbl_str11 = new Label();
            this.txtRemark1 = new TextBox();
            this.lbl_str10 = new Label();
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.linkAttach = new LinkLabel();
            this.pbImg = new PictureBox();
            this.linkImg = new LinkLabel();
            this.pbSelCategory = new PictureBox();
            this.btnCancel = new Button();
            this.btnSave = new Button();
            this.label8 = new Label();
            this.pbSelDept = new PictureBox();
            this.panel3 = new Panel();
            this.txtMDeptName = new TextBox();
            this.lbl_str28 = new Label();
            this.txtFactory = new TextBox();
            this.lbl_factoryName = new Label();
            this.txtProvider = new TextBox();
            this.lbl_providerName = new Label();
            this.txtXuliehao = new TextBox();
            this.lbl_str9 = new Label();
            this.txtYongtu = new TextBox();
            this.lbl_assetPurpose = new Label();
            this.txtUseMonth = new TextBox();
            this.lbl_purchaseDt = new Label();
            this.txtMeno = new TextBox();
            this.lbl_memo = new Label();
            this.cbState = new ComboBox();
            this.lbl_status = new Label();
            this.txtAddress = new TextBox();
            this.lbl_str8 = new Label();
            this.txtDeptName = new TextBox();
            this.lbl_useDeptId = new Label();
            this.pbSelUser = new PictureBox();
            this.txtUserName = new TextBox();
            this.lbl_useUserId = new Label();
            this.cbUnit = new ComboBox();
            this.lbl_measureUnit = new Label();
            this.cbAddType = new ComboBox();
            this.lbl_addMode = new Label();
            this.txtOriginalValue = new TextBox();
            this.lbl_assetOriWorth = new Label();
            this.txtBrand = new TextBox();
            this.lbl_brand = new Label();
            this.txtStandard = new TextBox();
            this.lbl_standard = new Label();
            this.cbAssetType = new ComboBox();
            this.txtCategory = new TextBox();
            this.lbl_category = new Label();
            this.lbl_assetType = new Label();
            this.lbl_insDt = new Label();
            this.dtpBuyDate = new DateTimePicker();
            this.txtAssetName = new TextBox();
            this.txtOldAstCode = new TextBox();
            this.lbl_assetOriCode = new Label();
            this.lbl_assetName = new Label();
            this.pbSelManageDept = new PictureBox();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((ISupportInitialize) this.pbImg).BeginInit();
            ((ISupportInitialize) this.pbSelCategory).BeginInit();
            ((ISupportInitialize) this.pbSelDept).BeginInit();
            this.panel3.SuspendLayout();
            ((ISupportInitialize) this.pbSelUser).BeginInit();
            ((ISupportInitialize) this.pbSelManageDept).BeginInit();
            base.SuspendLayout();
            this.panel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.panel1.AutoScroll = true;
            this.panel1.Controls.Add(this.label25);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.flowLayoutPanel1);
            this.panel1.Controls.Add(this.linkAttach);
            this.panel1.Controls.Add(this.pbImg);
            this.panel1.Controls.Add(this.linkImg);
            this.panel1.Controls.Add(this.pbSelCategory);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnSave);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.pbSelDept);
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.txtMeno);
            this.panel1.Controls.Add(this.lbl_memo);
            this.panel1.Controls.Add(this.cbState);
            this.panel1.Controls.Add(this.lbl_status);
            this.panel1.Controls.Add(this.txtAddress);
            this.panel1.Controls.Add(this.lbl_str8);
            this.panel1.Controls.Add(this.txtDeptName);
            this.panel1.Controls.Add(this.lbl_useDeptId);
            this.panel1.Controls.Add(this.pbSelUser);
            this.panel1.Controls.Add(this.txtUserName);
            this.panel1.Controls.Add(this.lbl_useUserId);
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
            this.panel1.Controls.Add(this.dtpBuyDate);
            this.panel1.Controls.Add(this.txtAssetName);
            this.panel1.Controls.Add(this.txtOldAstCode);
            this.panel1.Controls.Add(this.lbl_assetOriCode);
            this.panel1.Controls.Add(this.lbl_assetName);
            this.panel1.Location = new System.Drawing.Point(0, 1);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(791, 0x2ae);
            this.panel1.TabIndex = 0;
            this.label25.AutoSize = true;
            this.label25.BackColor = Color.Transparent;
            this.label25.Location = new System.Drawing.Point(0x18, 0x17d);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(53, 12);
            this.label25.TabIndex = 0x84;
            this.label25.Text = "备用信息";
            this.panel2.BorderStyle = BorderStyle.FixedSingle;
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
            this.panel2.Location = new System.Drawing.Point(0x13, 0x183);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(0x2de, 0x9d);
            this.panel2.TabIndex = 0x6d;
            this.txtRemark10.Location = new System.Drawing.Point(0x1ee, 0x7d);
            this.txtRemark10.Name = "txtRemark10";
            this.txtRemark10.Size = new System.Drawing.Size(230, 0x15);
            this.txtRemark10.TabIndex = 0x23;
            this.lbl_str19.AutoSize = true;
            this.lbl_str19.Location = new System.Drawing.Point(0x1a9, 0x80);
            this.lbl_str19.Name = "lbl_str19";
            this.lbl_str19.Size = new System.Drawing.Size(0x3b, 12);
            this.lbl_str19.TabIndex = 0x58;
            this.lbl_str19.Text = "lbl_str19";
            this.txtRemark9.Location = new System.Drawing.Point(0x57, 0x7d);
            this.txtRemark9.Name = "txtRemark9";
            this.txtRemark9.Size = new System.Drawing.Size(230, 0x15);
            this.txtRemark9.TabIndex = 0x22;
            this.lbl_str18.AutoSize = true;
            this.lbl_str18.Location = new System.Drawing.Point(0x10, 0x80);
            this.lbl_str18.Name = "lbl_str18";
            this.lbl_str18.Size = new System.Drawing.Size(0x3b, 12);
            this.lbl_str18.TabIndex = 0x57;
            this.lbl_str18.Text = "lbl_str18";
            this.txtRemark8.Location = new System.Drawing.Point(0x1ee, 0x62);
            this.txtRemark8.Name = "txtRemark8";
            this.txtRemark8.Size = new System.Drawing.Size(230, 0x15);
            this.txtRemark8.TabIndex = 0x21;
            this.lbl_str17.AutoSize = true;
            this.lbl_str17.Location = new System.Drawing.Point(0x1a7, 0x65);
            this.lbl_str17.Name = "lbl_str17";
            this.lbl_str17.Size = new System.Drawing.Size(0x3b, 12);
            this.lbl_str17.TabIndex = 0x56;
            this.lbl_str17.Text = "lbl_str17";
            this.txtRemark7.Location = new System.Drawing.Point(0x57, 0x62);
            this.txtRemark7.Name = "txtRemark7";
            this.txtRemark7.Size = new System.Drawing.Size(230, 0x15);
            this.txtRemark7.TabIndex = 0x20;
            this.lbl_str16.AutoSize = true;
            this.lbl_str16.Location = new System.Drawing.Point(0x10, 0x65);
            this.lbl_str16.Name = "lbl_str16";
            this.lbl_str16.Size = new System.Drawing.Size(0x3b, 12);
            this.lbl_str16.TabIndex = 0x55;
            this.lbl_str16.Text = "lbl_str16";
            this.txtRemark6.Location = new System.Drawing.Point(0x1ee, 0x47);
            this.txtRemark6.Name = "txtRemark6";
            this.txtRemark6.Size = new System.Drawing.Size(230, 0x15);
            this.txtRemark6.TabIndex = 0x1f;
            this.lbl_str15.AutoSize = true;
            this.lbl_str15.Location = new System.Drawing.Point(0x1a7, 0x4a);
            this.lbl_str15.Name = "lbl_str15";
            this.lbl_str15.Size = new System.Drawing.Size(0x3b, 12);
            this.lbl_str15.TabIndex = 0x54;
            this.lbl_str15.Text = "lbl_str15";
            this.txtRemark5.Location = new System.Drawing.Point(0x57, 0x47);
            this.txtRemark5.Name = "txtRemark5";
            this.txtRemark5.Size = new System.Drawing.Size(230, 0x15);
            this.txtRemark5.TabIndex = 30;
            this.lbl_str14.AutoSize = true;
            this.lbl_str14.Location = new System.Drawing.Point(0x10, 0x4a);
            this.lbl_str14.Name = "lbl_str14";
            this.lbl_str14.Size = new System.Drawing.Size(0x3b, 12);
            this.lbl_str14.TabIndex = 0x53;
            this.lbl_str14.Text = "lbl_str14";
            this.txtRemark4.Location = new System.Drawing.Point(0x1ee, 0x2b);
            this.txtRemark4.Name = "txtRemark4";
            this.txtRemark4.Size = new System.Drawing.Size(230, 0x15);
            this.txtRemark4.TabIndex = 0x1d;
            this.lbl_str13.AutoSize = true;
            this.lbl_str13.Location = new System.Drawing.Point(0x1a7, 0x2e);
            this.lbl_str13.Name = "lbl_str13";
            this.lbl_str13.Size = new System.Drawing.Size(0x3b, 12);
            this.lbl_str13.TabIndex = 0x52;
            this.lbl_str13.Text = "lbl_str13";
            this.txtRemark3.Location = new System.Drawing.Point(0x57, 0x2b);
            this.txtRemark3.Name = "txtRemark3";
            this.txtRemark3.Size = new System.Drawing.Size(230, 0x15);
            this.txtRemark3.TabIndex = 0x1c;
            this.lbl_str12.AutoSize = true;
            this.lbl_str12.Location = new System.Drawing.Point(0x10, 0x2e);
            this.lbl_str12.Name = "lbl_str12";
            this.lbl_str12.Size = new System.Drawing.Size(0x3b, 12);
            this.lbl_str12.TabIndex = 0x51;
            this.lbl_str12.Text = "lbl_str12";
            this.txtRemark2.Location = new System.Drawing.Point(0x1ed, 0x10);
            this.txtRemark2.Name = "txtRemark2";
            this.txtRemark2.Size = new System.Drawing.Size(0xe5, 0x15);
            this.txtRemark2.TabIndex = 0x1b;
            this.lbl_str11.AutoSize = true;
            this.lbl_str11.Location = new System.Drawing.Point(0x1a6, 0x13);
            this.lbl_str11.Name = "lbl_str11";
            this.lbl_str11.Size = new System.Drawing.Size(0x3b, 12);
            this.lbl_str11.TabIndex = 80;
            this.lbl_str11.Text = "lbl_str11";
            this.txtRemark1.Location = new System.Drawing.Point(0x56, 0x10);
            this.txtRemark1.Name = "txtRemark1";
            this.txtRemark1.Size = new System.Drawing.Size(230, 0x15);
            this.txtRemark1.TabIndex = 0x1a;
            this.lbl_str10.AutoSize = true;
            this.lbl_str10.Location = new System.Drawing.Point(15, 0x13);
            this.lbl_str10.Name = "lbl_str10";
            this.lbl_str10.Size = new System.Drawing.Size(0x3b, 12);
            this.lbl_str10.TabIndex = 0x4f;
            this.lbl_str10.Text = "lbl_str10";
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0x1cd, 0x228);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(0x123, 0x71);
            this.flowLayoutPanel1.TabIndex = 0x89;
            this.linkAttach.AutoSize = true;
            this.linkAttach.Location = new System.Drawing.Point(0x196, 0x228);
            this.linkAttach.Name = "linkAttach";
            this.linkAttach.Size = new System.Drawing.Size(0x35, 12);
            this.linkAttach.TabIndex = 0x88;
            this.linkAttach.TabStop = true;
            this.linkAttach.Text = "上传附件";
            this.linkAttach.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkAttach_LinkClicked);
            this.pbImg.Location = new System.Drawing.Point(80, 0x228);
            this.pbImg.Name = "pbImg";
            this.pbImg.Size = new System.Drawing.Size(0xff, 0x71);
            this.pbImg.SizeMode = PictureBoxSizeMode.Zoom;
            this.pbImg.TabIndex = 0x87;
            this.pbImg.TabStop = false;
            this.linkImg.AutoSize = true;
            this.linkImg.Location = new System.Drawing.Point(0x15, 0x228);
            this.linkImg.Name = "linkImg";
            this.linkImg.Size = new System.Drawing.Size(0x35, 12);
            this.linkImg.TabIndex = 0x86;
            this.linkImg.TabStop = true;
            this.linkImg.Text = "资产图片";
            this.linkImg.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkImg_LinkClicked);
            this.pbSelCategory.Cursor = Cursors.Hand;
            this.pbSelCategory.Image = (Image) manager.GetObject("pbSelCategory.Image");
            this.pbSelCategory.Location = new System.Drawing.Point(0x2d1, 0x24);
            this.pbSelCategory.Name = "pbSelCategory";
            this.pbSelCategory.Size = new System.Drawing.Size(20, 20);
            this.pbSelCategory.TabIndex = 0x85;
            this.pbSelCategory.TabStop = false;
            this.pbSelCategory.Click += new EventHandler(this.pbSelCategory_Click);
            this.btnCancel.Image = (Image) manager.GetObject("btnCancel.Image");
            this.btnCancel.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnCancel.Location = new System.Drawing.Point(0x1b6, 0x2a8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 0x17);
            this.btnCancel.TabIndex = 0x6b;
            this.btnCancel.Text = "取   消";
            this.btnCancel.TextAlign = ContentAlignment.MiddleRight;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.btnSave.Image = (Image) manager.GetObject("btnSave.Image");
            this.btnSave.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnSave.Location = new System.Drawing.Point(240, 0x2a8);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(0x69, 0x17);
            this.btnSave.TabIndex = 0x66;
            this.btnSave.Text = "批量修改保存";
            this.btnSave.TextAlign = ContentAlignment.MiddleRight;
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            this.label8.AutoSize = true;
            this.label8.BackColor = Color.Transparent;
            this.label8.Location = new System.Drawing.Point(0x18, 0x110);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(0x4d, 12);
            this.label8.TabIndex = 0x83;
            this.label8.Text = "资产附加信息";
            this.pbSelDept.Cursor = Cursors.Hand;
            this.pbSelDept.Image = (Image) manager.GetObject("pbSelDept.Image");
            this.pbSelDept.Location = new System.Drawing.Point(0x2d1, 0x90);
            this.pbSelDept.Name = "pbSelDept";
            this.pbSelDept.Size = new System.Drawing.Size(20, 20);
            this.pbSelDept.TabIndex = 0x68;
            this.pbSelDept.TabStop = false;
            this.pbSelDept.Click += new EventHandler(this.pbSelDept_Click);
            this.panel3.BorderStyle = BorderStyle.FixedSingle;
            this.panel3.Controls.Add(this.pbSelManageDept);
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
            this.panel3.Location = new System.Drawing.Point(0x13, 0x117);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(0x2de, 0x63);
            this.panel3.TabIndex = 0x6c;
            this.txtMDeptName.Location = new System.Drawing.Point(0x1ee, 70);
            this.txtMDeptName.Name = "txtMDeptName";
            this.txtMDeptName.Size = new System.Drawing.Size(0xc5, 0x15);
            this.txtMDeptName.TabIndex = 0x17;
            this.lbl_str28.AutoSize = true;
            this.lbl_str28.Location = new System.Drawing.Point(0x1a5, 0x49);
            this.lbl_str28.Name = "lbl_str28";
            this.lbl_str28.Size = new System.Drawing.Size(0x41, 12);
            this.lbl_str28.TabIndex = 0x4d;
            this.lbl_str28.Text = "管理部门：";
            this.txtFactory.Location = new System.Drawing.Point(0x57, 70);
            this.txtFactory.Name = "txtFactory";
            this.txtFactory.Size = new System.Drawing.Size(230, 0x15);
            this.txtFactory.TabIndex = 0x16;
            this.lbl_factoryName.AutoSize = true;
            this.lbl_factoryName.Location = new System.Drawing.Point(0x10, 0x4a);
            this.lbl_factoryName.Name = "lbl_factoryName";
            this.lbl_factoryName.Size = new System.Drawing.Size(0x41, 12);
            this.lbl_factoryName.TabIndex = 0x4b;
            this.lbl_factoryName.Text = "生产厂家：";
            this.txtProvider.Location = new System.Drawing.Point(0x57, 0x2b);
            this.txtProvider.Name = "txtProvider";
            this.txtProvider.Size = new System.Drawing.Size(230, 0x15);
            this.txtProvider.TabIndex = 0x14;
            this.lbl_providerName.AutoSize = true;
            this.lbl_providerName.Location = new System.Drawing.Point(0x1b, 0x2e);
            this.lbl_providerName.Name = "lbl_providerName";
            this.lbl_providerName.Size = new System.Drawing.Size(0x35, 12);
            this.lbl_providerName.TabIndex = 0x4a;
            this.lbl_providerName.Text = "供应商：";
            this.txtXuliehao.Location = new System.Drawing.Point(0x1ee, 0x2b);
            this.txtXuliehao.Name = "txtXuliehao";
            this.txtXuliehao.Size = new System.Drawing.Size(230, 0x15);
            this.txtXuliehao.TabIndex = 0x15;
            this.lbl_str9.AutoSize = true;
            this.lbl_str9.Location = new System.Drawing.Point(0x1b2, 0x2e);
            this.lbl_str9.Name = "lbl_str9";
            this.lbl_str9.Size = new System.Drawing.Size(0x35, 12);
            this.lbl_str9.TabIndex = 0x49;
            this.lbl_str9.Text = "序列号：";
            this.txtYongtu.Location = new System.Drawing.Point(0x1ed, 0x10);
            this.txtYongtu.Name = "txtYongtu";
            this.txtYongtu.Size = new System.Drawing.Size(230, 0x15);
            this.txtYongtu.TabIndex = 0x13;
            this.lbl_assetPurpose.AutoSize = true;
            this.lbl_assetPurpose.Location = new System.Drawing.Point(0x1a6, 0x13);
            this.lbl_assetPurpose.Name = "lbl_assetPurpose";
            this.lbl_assetPurpose.Size = new System.Drawing.Size(0x41, 12);
            this.lbl_assetPurpose.TabIndex = 0x48;
            this.lbl_assetPurpose.Text = "资产用途：";
            this.txtUseMonth.Location = new System.Drawing.Point(0x56, 0x10);
            this.txtUseMonth.Name = "txtUseMonth";
            this.txtUseMonth.Size = new System.Drawing.Size(230, 0x15);
            this.txtUseMonth.TabIndex = 0x12;
            this.txtUseMonth.TextChanged += new EventHandler(this.txtUseMonth_TextChanged);
            this.txtUseMonth.KeyDown += new KeyEventHandler(this.txtUseMonth_KeyDown);
            this.lbl_purchaseDt.AutoSize = true;
            this.lbl_purchaseDt.Location = new System.Drawing.Point(15, 0x13);
            this.lbl_purchaseDt.Name = "lbl_purchaseDt";
            this.lbl_purchaseDt.Size = new System.Drawing.Size(0x41, 12);
            this.lbl_purchaseDt.TabIndex = 70;
            this.lbl_purchaseDt.Text = "使用月限：";
            this.txtMeno.Location = new System.Drawing.Point(0x6b, 0xcc);
            this.txtMeno.Multiline = true;
            this.txtMeno.Name = "txtMeno";
            this.txtMeno.Size = new System.Drawing.Size(0x27d, 0x39);
            this.txtMeno.TabIndex = 0x65;
            this.lbl_memo.AutoSize = true;
            this.lbl_memo.Location = new System.Drawing.Point(0x3a, 0xd8);
            this.lbl_memo.Name = "lbl_memo";
            this.lbl_memo.Size = new System.Drawing.Size(0x29, 12);
            this.lbl_memo.TabIndex = 0x82;
            this.lbl_memo.Text = "备注：";
            this.cbState.Enabled = false;
            this.cbState.FormattingEnabled = true;
            this.cbState.Location = new System.Drawing.Point(0x1ff, 0xab);
            this.cbState.Name = "cbState";
            this.cbState.Size = new System.Drawing.Size(230, 20);
            this.cbState.TabIndex = 0x64;
            this.lbl_status.AutoSize = true;
            this.lbl_status.Location = new System.Drawing.Point(0x1b9, 0xaf);
            this.lbl_status.Name = "lbl_status";
            this.lbl_status.Size = new System.Drawing.Size(0x41, 12);
            this.lbl_status.TabIndex = 0x81;
            this.lbl_status.Text = "资产状态：";
            this.txtAddress.Location = new System.Drawing.Point(0x6a, 0xae);
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.Size = new System.Drawing.Size(230, 0x15);
            this.txtAddress.TabIndex = 0x63;
            this.lbl_str8.AutoSize = true;
            this.lbl_str8.Location = new System.Drawing.Point(0x23, 0xb2);
            this.lbl_str8.Name = "lbl_str8";
            this.lbl_str8.Size = new System.Drawing.Size(0x41, 12);
            this.lbl_str8.TabIndex = 0x80;
            this.lbl_str8.Text = "存放地点：";
            this.txtDeptName.Location = new System.Drawing.Point(0x200, 0x90);
            this.txtDeptName.Name = "txtDeptName";
            this.txtDeptName.Size = new System.Drawing.Size(0xc7, 0x15);
            this.txtDeptName.TabIndex = 0x62;
            this.txtDeptName.MouseMove += new MouseEventHandler(this.txtDeptName_Move);
            this.lbl_useDeptId.AutoSize = true;
            this.lbl_useDeptId.Location = new System.Drawing.Point(0x1b9, 0x94);
            this.lbl_useDeptId.Name = "lbl_useDeptId";
            this.lbl_useDeptId.Size = new System.Drawing.Size(0x41, 12);
            this.lbl_useDeptId.TabIndex = 0x7f;
            this.lbl_useDeptId.Text = "使用部门：";
            this.pbSelUser.Cursor = Cursors.Hand;
            this.pbSelUser.Image = (Image) manager.GetObject("pbSelUser.Image");
            this.pbSelUser.Location = new System.Drawing.Point(0x138, 0x93);
            this.pbSelUser.Name = "pbSelUser";
            this.pbSelUser.Size = new System.Drawing.Size(20, 20);
            this.pbSelUser.TabIndex = 0x67;
            this.pbSelUser.TabStop = false;
            this.pbSelUser.Click += new EventHandler(this.pbSelUser_Click);
            this.txtUserName.Location = new System.Drawing.Point(0x6a, 0x93);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(0xc7, 0x15);
            this.txtUserName.TabIndex = 0x61;
            this.txtUserName.MouseMove += new MouseEventHandler(this.txtUserName_Move);
            this.lbl_useUserId.AutoSize = true;
            this.lbl_useUserId.Location = new System.Drawing.Point(0x23, 0x97);
            this.lbl_useUserId.Name = "lbl_useUserId";
            this.lbl_useUserId.Size = new System.Drawing.Size(0x41, 12);
            this.lbl_useUserId.TabIndex = 0x7e;
            this.lbl_useUserId.Text = "使用人员：";
            this.cbUnit.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbUnit.FormattingEnabled = true;
            this.cbUnit.Location = new System.Drawing.Point(0x200, 0x76);
            this.cbUnit.Name = "cbUnit";
            this.cbUnit.Size = new System.Drawing.Size(230, 20);
            this.cbUnit.TabIndex = 0x60;
            this.lbl_measureUnit.AutoSize = true;
            this.lbl_measureUnit.Location = new System.Drawing.Point(0x1b9, 0x7a);
            this.lbl_measureUnit.Name = "lbl_measureUnit";
            this.lbl_measureUnit.Size = new System.Drawing.Size(0x41, 12);
            this.lbl_measureUnit.TabIndex = 0x7d;
            this.lbl_measureUnit.Text = "计量单位：";
            this.cbAddType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbAddType.FormattingEnabled = true;
            this.cbAddType.Location = new System.Drawing.Point(0x200, 0x5b);
            this.cbAddType.Name = "cbAddType";
            this.cbAddType.Size = new System.Drawing.Size(230, 20);
            this.cbAddType.TabIndex = 0x5e;
            this.lbl_addMode.AutoSize = true;
            this.lbl_addMode.Location = new System.Drawing.Point(0x1b9, 0x5f);
            this.lbl_addMode.Name = "lbl_addMode";
            this.lbl_addMode.Size = new System.Drawing.Size(0x41, 12);
            this.lbl_addMode.TabIndex = 0x7b;
            this.lbl_addMode.Text = "增加方式：";
            this.txtOriginalValue.Location = new System.Drawing.Point(0x69, 0x77);
            this.txtOriginalValue.Name = "txtOriginalValue";
            this.txtOriginalValue.Size = new System.Drawing.Size(230, 0x15);
            this.txtOriginalValue.TabIndex = 0x5d;
            this.txtOriginalValue.KeyDown += new KeyEventHandler(this.txtOriginalValue_KeyDown);
            this.txtOriginalValue.KeyPress += new KeyPressEventHandler(this.txtOriginalValue_KeyPress);
            this.txtOriginalValue.TextChanged += new EventHandler(this.txtOriginalValue_TextChanged);
            this.lbl_assetOriWorth.AutoSize = true;
            this.lbl_assetOriWorth.Location = new System.Drawing.Point(0x22, 0x7b);
            this.lbl_assetOriWorth.Name = "lbl_assetOriWorth";
            this.lbl_assetOriWorth.Size = new System.Drawing.Size(0x41, 12);
            this.lbl_assetOriWorth.TabIndex = 0x79;
            this.lbl_assetOriWorth.Text = "资产原值：";
            this.txtBrand.Location = new System.Drawing.Point(0x200, 0x41);
            this.txtBrand.Name = "txtBrand";
            this.txtBrand.Size = new System.Drawing.Size(230, 0x15);
            this.txtBrand.TabIndex = 0x5c;
            this.lbl_brand.AutoSize = true;
            this.lbl_brand.Location = new System.Drawing.Point(0x1d1, 0x45);
            this.lbl_brand.Name = "lbl_brand";
            this.lbl_brand.Size = new System.Drawing.Size(0x29, 12);
            this.lbl_brand.TabIndex = 120;
            this.lbl_brand.Text = "品牌：";
            this.txtStandard.Location = new System.Drawing.Point(0x69, 0x5d);
            this.txtStandard.Name = "txtStandard";
            this.txtStandard.Size = new System.Drawing.Size(230, 0x15);
            this.txtStandard.TabIndex = 0x5b;
            this.lbl_standard.AutoSize = true;
            this.lbl_standard.Location = new System.Drawing.Point(0x22, 0x61);
            this.lbl_standard.Name = "lbl_standard";
            this.lbl_standard.Size = new System.Drawing.Size(0x41, 12);
            this.lbl_standard.TabIndex = 0x77;
            this.lbl_standard.Text = "规格型号：";
            this.cbAssetType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbAssetType.FormattingEnabled = true;
            this.cbAssetType.Location = new System.Drawing.Point(0x69, 0x40);
            this.cbAssetType.Name = "cbAssetType";
            this.cbAssetType.Size = new System.Drawing.Size(230, 20);
            this.cbAssetType.TabIndex = 0x59;
            this.txtCategory.Location = new System.Drawing.Point(0x200, 0x24);
            this.txtCategory.Name = "txtCategory";
            this.txtCategory.Size = new System.Drawing.Size(0xc7, 0x15);
            this.txtCategory.TabIndex = 0x5a;
            this.lbl_category.AutoSize = true;
            this.lbl_category.Location = new System.Drawing.Point(0x1b9, 40);
            this.lbl_category.Name = "lbl_category";
            this.lbl_category.Size = new System.Drawing.Size(0x41, 12);
            this.lbl_category.TabIndex = 0x76;
            this.lbl_category.Text = "资产分类：";
            this.lbl_assetType.AutoSize = true;
            this.lbl_assetType.Location = new System.Drawing.Point(0x22, 0x44);
            this.lbl_assetType.Name = "lbl_assetType";
            this.lbl_assetType.Size = new System.Drawing.Size(0x41, 12);
            this.lbl_assetType.TabIndex = 0x75;
            this.lbl_assetType.Text = "资产类别：";
            this.lbl_insDt.AutoSize = true;
            this.lbl_insDt.Location = new System.Drawing.Point(0x1b9, 13);
            this.lbl_insDt.Name = "lbl_insDt";
            this.lbl_insDt.Size = new System.Drawing.Size(0x41, 12);
            this.lbl_insDt.TabIndex = 0x73;
            this.lbl_insDt.Text = "购置日期：";
            this.dtpBuyDate.Cursor = Cursors.Hand;
            this.dtpBuyDate.Location = new System.Drawing.Point(0x200, 9);
            this.dtpBuyDate.Name = "dtpBuyDate";
            this.dtpBuyDate.Size = new System.Drawing.Size(230, 0x15);
            this.dtpBuyDate.TabIndex = 0x58;
            this.dtpBuyDate.ValueChanged += new EventHandler(this.dtpBuyDate_ValueChanged);
            this.txtAssetName.Location = new System.Drawing.Point(0x69, 0x25);
            this.txtAssetName.Name = "txtAssetName";
            this.txtAssetName.Size = new System.Drawing.Size(230, 0x15);
            this.txtAssetName.TabIndex = 0x57;
            this.txtOldAstCode.Location = new System.Drawing.Point(0x69, 11);
            this.txtOldAstCode.Name = "txtOldAstCode";
            this.txtOldAstCode.Size = new System.Drawing.Size(230, 0x15);
            this.txtOldAstCode.TabIndex = 0x56;
            this.lbl_assetOriCode.AutoSize = true;
            this.lbl_assetOriCode.Location = new System.Drawing.Point(0x16, 15);
            this.lbl_assetOriCode.Name = "lbl_assetOriCode";
            this.lbl_assetOriCode.Size = new System.Drawing.Size(0x4d, 12);
            this.lbl_assetOriCode.TabIndex = 0x70;
            this.lbl_assetOriCode.Text = "旧资产编号：";
            this.lbl_assetName.AutoSize = true;
            this.lbl_assetName.Location = new System.Drawing.Point(0x22, 0x29);
            this.lbl_assetName.Name = "lbl_assetName";
            this.lbl_assetName.Size = new System.Drawing.Size(0x41, 12);
            this.lbl_assetName.TabIndex = 0x72;
            this.lbl_assetName.Text = "资产名称：";
            this.pbSelManageDept.Cursor = Cursors.Hand;
            this.pbSelManageDept.Image = (Image) manager.GetObject("pbSelManageDept.Image");
            this.pbSelManageDept.Location = new System.Drawing.Point(702, 0x47);
            this.pbSelManageDept.Name = "pbSelManageDept";
            this.pbSelManageDept.Size = new System.Drawing.Size(20, 20);
            this.pbSelManageDept.TabIndex = 0x92;
            this.pbSelManageDept.TabStop = false;
            this.pbSelManageDept.Click += new EventHandler(this.pbSelManageDept_Click);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x317, 0x2ba);
            base.Controls.Add(this.panel1);
            base.Name = "eam_mgt_Modify";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "资产信息批量修改";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((ISupportInitialize) this.pbImg).EndInit();
            ((ISupportInitialize) this.pbSelCategory).EndInit();
            ((ISupportInitialize) this.pbSelDept).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((ISupportInitialize) this.pbSelUser).EndInit();
            ((ISupportInitialize) this.pbSelManageDept).EndInit();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Rebuilds flowLayoutPanel1 with one LinkLabel per attachment of the given type. Only the
        /// first id is queried: "15,16" produces "actRecId in (15)". Existing links are removed
        /// first, so calling it again refreshes the list instead of adding to it.
        /// </summary>
        private void ShowAttach(string assetId, string attachType)
        {
            this.flowLayoutPanel1.Controls.Clear();
            MsAttach msg = new MsAttach();
            msg.queryText = string.Concat(new string[] { @"$$attachType$$='", attachType, @"' AND $$actRecId$$ in (", assetId.Split(new char[] { ',' })[0], ")" });
            IList<MsAttach> attaches = new AttachInterface().GetAttaches(msg);
            if ((attaches != null) && (attaches.Count > 0))
            {
                LinkLabel label = null;
                foreach (MsAttach attach in attaches)
                {
                    label = new LinkLabel();
                    // The Tag holds the whole MsAttach, which attachLink_LinkClicked reads back to
                    // find the file. The name joins fileName and recId so that files sharing a
                    // name still get distinct controls.
                    label.Name = attach.fileName + "_" + attach.recId;
                    label.Text = attach.fileName;
                    label.Tag = attach;
                    label.LinkClicked += new LinkLabelLinkClickedEventHandler(this.attachLink_LinkClicked);
                    this.flowLayoutPanel1.Controls.Add(label);
                    label = null;
                }
            }
        }

        /// <summary>
        /// Loads the ASM_A1_40 bytes of the asset into pbImg. assetId is put into the SQL as a bare
        /// numeric literal, so it must be one numeric id. A DBNull column, an unreadable image or a
        /// query error is swallowed, and the current picture stays.
        /// </summary>
        private void ShowImg(string assetId)
        {
            if (!string.IsNullOrEmpty(assetId))
            {
                try
                {
                    string cmdText = " SELECT ASM_A1_40 FROM ASM_A1 WHERE ASM_A1_10=" + assetId;
                    using (IDataReader reader = DataAccessor.ExecuteReader(cmdText))
                    {
                        if (reader.Read())
                        {
                            byte[] buffer = (byte[]) reader["ASM_A1_40"];
                            MemoryStream stream = new MemoryStream();
                            // An empty byte array leaves the picture unchanged, because
                            // Image.FromStream cannot read an empty stream.
                            if (buffer.Length > 0)
                            {
                                foreach (byte imageByte in buffer)
                                {
                                    stream.WriteByte(imageByte);
                                }
                                stream.Position = 0;
                                Image image = Image.FromStream(stream);
                                stream.Close();
                                this.pbImg.Image = image;
                                this.pbImg.Refresh();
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
        /// The id no longer matches whatever the box may now hold, so Save resolves the department
        /// again from txtDeptName.Text.
        /// </summary>
        private void txtDeptName_Move(object sender, MouseEventArgs e)
        {
            this.strDeptId = "";
        }

        /// <summary>
        /// Decides whether the coming text change is allowed. KeyData.ToString() includes modifiers
        /// ("D1, Shift"), so only plain digits, numpad digits, Backspace and the two period keys
        /// count as allowed. Any other key sets bsoriWorth and snapshots the current text for
        /// txtOriginalValue_TextChanged to restore.
        /// </summary>
        private void txtOriginalValue_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string keyName = e.KeyData.ToString();
                if (!new string[] { "D1", "D2", "D3", "D4", "D5", "D6", "D7", "D8", "D9", "D0", "Back", "NumPad1", "NumPad2", "NumPad3", "NumPad4", "NumPad5", "NumPad6", "NumPad7", "NumPad8", "NumPad9", "NumPad0", "Decimal", "OemPeriod" }.Contains<string>(keyName))
                {
                    this.bsoriWorth = true;
                    this.sold_worth = this.txtOriginalValue.Text.Trim();
                }
                else
                {
                    this.bsoriWorth = false;
                }
            }
            catch
            {
                this.txtOriginalValue.Text = "";
            }
        }

        /// <summary>
        /// Filters typed characters: a space becomes '\0' and is dropped. A leading "-" on empty
        /// text is accepted without the parse test. Any other printable character is kept only if
        /// the current text plus that character parses as a double: "12.5" plus "." gives "12.5."
        /// and is rejected, and "12" plus "-" is rejected. Control characters such as Backspace
        /// skip the test. The character is always tested as if typed at the end of the text.
        /// </summary>
        private void txtOriginalValue_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == ' ')
            {
                e.KeyChar = '\0';
            }
            if (e.KeyChar == '-')
            {
                if (((TextBox) sender).Text.Length == 0)
                {
                    return;
                }
            }
            if (e.KeyChar > ' ')
            {
                try
                {
                    double.Parse(((TextBox) sender).Text + e.KeyChar);
                }
                catch
                {
                    e.KeyChar = '\0';
                }
            }
        }

        /// <summary>
        /// Rolls back a change that followed a disallowed key. The flag is cleared before Text is
        /// set, so the TextChanged raised by that assignment does nothing more. If the text became
        /// empty it stays empty. A SelectionStart past the end places the caret at the end.
        /// </summary>
        private void txtOriginalValue_TextChanged(object sender, EventArgs e)
        {
            if (this.bsoriWorth)
            {
                this.bsoriWorth = false;
                if (this.txtOriginalValue.Text.Length > 0)
                {
                    this.txtOriginalValue.Text = this.sold_worth;
                    this.txtOriginalValue.SelectionStart = this.txtOriginalValue.Text.Length + 1;
                }
            }
        }

        /// <summary>
        /// Same scheme as txtOriginalValue_KeyDown, but the allowed list has no Decimal or
        /// OemPeriod, so the use-month box takes whole numbers only.
        /// </summary>
        private void txtUseMonth_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string keyName = e.KeyData.ToString();
                if (!new string[] { "D1", "D2", "D3", "D4", "D5", "D6", "D7", "D8", "D9", "D0", "Back", "NumPad1", "NumPad2", "NumPad3", "NumPad4", "NumPad5", "NumPad6", "NumPad7", "NumPad8", "NumPad9", "NumPad0" }.Contains<string>(keyName))
                {
                    this.bmonth = true;
                    this.old_userMonthText = this.txtUseMonth.Text.Trim();
                }
                else
                {
                    this.bmonth = false;
                }
            }
            catch
            {
                this.txtUseMonth.Text = "";
            }
        }

        /// <summary>
        /// Rolls back the use-month text the same way txtOriginalValue_TextChanged does, clearing
        /// the flag first so the restoring assignment is not undone.
        /// </summary>
        private void txtUseMonth_TextChanged(object sender, EventArgs e)
        {
            if (this.bmonth)
            {
                this.bmonth = false;
                if (this.txtUseMonth.Text.Length > 0)
                {
                    this.txtUseMonth.Text = this.old_userMonthText;
                    this.txtUseMonth.SelectionStart = this.txtUseMonth.Text.Length + 1;
                }
            }
        }

        /// <summary>
        /// Clears the user id on any mouse move, so Save looks the user up again by
        /// txtUserName.Text.
        /// </summary>
        private void txtUserName_Move(object sender, MouseEventArgs e)
        {
            this.strUserId = "";
        }

        /// <summary>
        /// Adds category to dic_a4 when no row with dic_a4_110 = '0' has that name. The new id is
        /// max(dic_a4_10)+1, or 1 on an empty table (DBNull gives ""). The code is the largest
        /// 4-character code plus 1, zero-padded: "0041" becomes 42 and then "0042". An empty
        /// category does nothing, and every exception is swallowed.
        /// </summary>
        public void WriteToDICA4(string category)
        {
            string insertSql = string.Empty;
            try
            {
                if (category != "")
                {
                    string queryText = SqlEscape(category);
                    int categoryCount = Convert.ToInt32(DataAccessor.ExecuteScalar("SELECT Count(1) from dic_a4 where dic_a4_40='" + queryText + "' and dic_a4_110='0' "));
                    object maxId = DataAccessor.ExecuteScalar("SELECT max(dic_a4_10) from dic_a4 ");
                    int newId = (maxId.ToString() == "") ? 1 : (Convert.ToInt32(maxId) + 1);
                    object maxCode = DataAccessor.ExecuteScalar("SELECT max(dic_a4_20) from dic_a4  where Len(dic_a4_20)=4 ");
                    int newCodeNumber = (maxCode.ToString() == "") ? 1 : (Convert.ToInt32(maxCode) + 1);
                    string newCode = newCodeNumber.ToString().PadLeft(4, '0');
                    if (categoryCount == 0)
                    {
                        insertSql = string.Concat(new object[] { "Insert into dic_a4(dic_a4_10,dic_a4_20,dic_a4_40,dic_a4_110) values(", newId, ",'", newCode, "','", queryText, "','0')" });
                        DataAccessor.ExecuteNonQuery(insertSql);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Creates missing user and department rows from the typed names, with three cases: both
        /// given, only the department, or only the user. Both empty does nothing. New ids are
        /// max+1, defaulting to 2 for users and 1 for departments. They are computed before the
        /// try, so a failure in those queries reaches Save's catch, while failures inside the try
        /// are swallowed.
        /// </summary>
        public void WriteToUserDept(string user, string dept)
        {
            List<string> list = new List<string>();
            string deptSql = string.Empty;
            string userSql = string.Empty;
            string userDeptSql = string.Empty;
            string deptOrganSql = string.Empty;
            string userOrganSql = string.Empty;
            object maxUserId = DataAccessor.ExecuteScalar("SELECT max(sys_a1_10) from sys_a1 ");
            int newUserId = (maxUserId.ToString() == "") ? 2 : (Convert.ToInt32(maxUserId) + 1);
            object maxDeptId = DataAccessor.ExecuteScalar("SELECT max(sys_a2_10) from sys_a2 ");
            int newDeptId = (maxDeptId.ToString() == "") ? 1 : (Convert.ToInt32(maxDeptId) + 1);
            object maxDeptCode = DataAccessor.ExecuteScalar("SELECT max(sys_a2_30) from sys_a2  where Len(sys_a2_30)=4 ");
            int newDeptCodeNumber = (maxDeptCode.ToString() == "") ? 1 : (Convert.ToInt32(maxDeptCode) + 1);
            string newDeptCode = newDeptCodeNumber.ToString().PadLeft(4, '0');
            try
            {
                if ((user != "") && (dept != ""))
                {
                    string escapedUser = SqlEscape(user);
                    string escapedDept = SqlEscape(dept);
                    int deptCount = Convert.ToInt32(DataAccessor.ExecuteScalar("SELECT Count(1) from sys_a2 where sys_a2_20='" + escapedDept + "' and sys_a2_70='0' "));
                    // The user is checked as a user-department pairing, so a name already linked
                    // only to another department gets a new SYS_A1 row. The department rows are
                    // added to the list before the user rows, and the list is sent in one
                    // ExecuteNonQuery call.
                    if (this.isExitUser(user, dept) == 0)
                    {
                        userSql = "INSERT INTO SYS_A1(SYS_A1_10,SYS_A1_20,SYS_A1_30,SYS_A1_40,SYS_A1_90) VALUES (" + newUserId + ",'" + escapedUser + "','B002C1B0A649F1DD','" + escapedUser + "','0')";
                        userOrganSql = "INSERT INTO SYS_R3(SYS_R3_10,SYS_R3_20) VALUES (" + newUserId + ",'1')";
                        if (deptCount == 0)
                        {
                            deptSql = "INSERT INTO SYS_A2(SYS_A2_10,SYS_A2_20,SYS_A2_30,SYS_A2_50,SYS_A2_60,SYS_A2_70) VALUES (" + newDeptId + ",'" + escapedDept + "','" + newDeptCode + "','-1'," + newDeptId + ",'0')";
                            list.Add(deptSql);
                            userDeptSql = "INSERT INTO SYS_R1(SYS_R1_10,SYS_R1_20,SYS_R1_30) VALUES (" + newUserId + "," + newDeptId + ",'0')";
                            deptOrganSql = "INSERT INTO SYS_R5(SYS_R5_10,SYS_R5_20) VALUES ('1'," + newDeptId + ")";
                            list.Add(deptOrganSql);
                        }
                        else
                        {
                            // An existing active department is reused: its id is read back and the
                            // new user is linked to it instead of creating a duplicate.
                            string deptId = DataAccessor.ExecuteScalar("SELECT sys_a2_10 from sys_a2 where sys_a2_20='" + escapedDept + "' and sys_a2_70='0' ").ToString();
                            userDeptSql = "INSERT INTO SYS_R1(SYS_R1_10,SYS_R1_20,SYS_R1_30) VALUES (" + newUserId + "," + deptId + ",'0')";
                        }
                        list.Add(userSql);
                        list.Add(userOrganSql);
                        list.Add(userDeptSql);
                        DataAccessor.ExecuteNonQuery(list);
                        list.Clear();
                    }
                }
                else if ((user == "") && (dept != ""))
                {
                    int namedDeptCount = Convert.ToInt32(DataAccessor.ExecuteScalar("SELECT Count(1) from sys_a2 where sys_a2_20='" + SqlEscape(dept) + "' and sys_a2_70='0' "));
                    if (namedDeptCount == 0)
                    {
                        deptSql = "INSERT INTO SYS_A2(SYS_A2_10,SYS_A2_20,SYS_A2_30,SYS_A2_50,SYS_A2_60,SYS_A2_70) VALUES (" + newDeptId + ",'" + SqlEscape(dept) + "','" + newDeptCode + "','-1'," + newDeptId + ",'0')";
                        list.Add(deptSql);
                        deptOrganSql = "INSERT INTO SYS_R5(SYS_R5_10,SYS_R5_20) VALUES ('1'," + newDeptId + ")";
                        list.Add(deptOrganSql);
                        DataAccessor.ExecuteNonQuery(list);
                        list.Clear();
                    }
                }
                else if ((user != "") && (dept == ""))
                {
                    // With no department given, the user's existence is tested by sys_a1_40 alone,
                    // and only the SYS_A1 row is inserted, with no link rows.
                    int namedUserCount = Convert.ToInt32(DataAccessor.ExecuteScalar("SELECT Count(1) from sys_a1 where sys_a1_40='" + SqlEscape(user) + "' and  sys_a1_90='0'"));
                    if (namedUserCount == 0)
                    {
                        userSql = "INSERT INTO SYS_A1(SYS_A1_10,SYS_A1_20,SYS_A1_30,SYS_A1_40,SYS_A1_90) VALUES (" + newUserId + ",'" + SqlEscape(user) + "','B002C1B0A649F1DD','" + SqlEscape(user) + "','0')";
                        DataAccessor.ExecuteNonQuery(userSql);
                        list.Clear();
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Counts SYS_R1 link rows whose user's SYS_A1_20 and department's SYS_A2_20 equal the
        /// given names. The WHERE on the joined columns drops any link whose user or department row
        /// is missing. 0 means no such pairing exists.
        /// </summary>
        public int isExitUser(string userName, string deptName)
        {
            string queryText = "SELECT Count(*) FROM (SYS_R1 LEFT JOIN SYS_A1 ON SYS_R1.SYS_R1_10 = SYS_A1.SYS_A1_10) LEFT JOIN SYS_A2 ON SYS_R1.SYS_R1_20 = SYS_A2.SYS_A2_10 WHERE (((SYS_A1.SYS_A1_20)='" + SqlEscape(userName) + "') AND ((SYS_A2.SYS_A2_20)='" + SqlEscape(deptName) + "'));";
            return Convert.ToInt32(DataAccessor.ExecuteScalar(queryText));
        }

        /// <summary>
        /// Raised after every save whose result parses as an integer, whether or not the save
        /// succeeded, so the owner can refresh.
        /// </summary>
        public event ReturnListid rl;

        /// <summary>
        /// Runs the image upload dialog. On OK with a guid, it keeps the guid and length for Save
        /// and previews the uploaded content read from ATT_A3. The asset's own image column changes
        /// only when Save sends imgGuid.
        /// </summary>
        private void linkImg_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            eam_image_upload upload = new eam_image_upload();
            if ((null != upload) && (DialogResult.OK == upload.ShowDialog()))
            {
                if (!string.IsNullOrEmpty(upload.strImgGuid))
                {
                    this.strImgGuid = upload.strImgGuid;
                    this.strImgLength = upload.strImgLength;
                    string cmdText = "SELECT ATT_A3_20 AS IMGCONTENT FROM ATT_A3 WHERE ATT_A3_10='" + SqlEscape(upload.strImgGuid) + "'";
                    IDataReader reader = DataAccessor.ExecuteReader(cmdText);
                    try
                    {
                        if (reader.Read())
                        {
                            byte[] buffer = (byte[]) reader["IMGCONTENT"];
                            MemoryStream stream = new MemoryStream();
                            foreach (byte imageByte in buffer)
                            {
                                stream.WriteByte(imageByte);
                            }
                            stream.Position = 0;
                            Image image = Image.FromStream(stream);
                            stream.Close();
                            this.pbImg.Image = image;
                            this.pbImg.Refresh();
                        }
                    }
                    catch (Exception exception)
                    {
                        MessageBox.Show(exception.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
            }
            upload.Dispose();
        }

        /// <summary>
        /// Attachments can only be managed once an asset id exists. Type "006013" is used both here
        /// and in initEdit, and the list is rebuilt after the dialog closes to show the changes.
        /// </summary>
        private void linkAttach_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (string.IsNullOrEmpty(this.strAssetId))
            {
                MessageBox.Show("保存资产后才能上传附件！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                attach_info_list list = new attach_info_list("006013", this.strAssetId);
                if (null != list)
                {
                    list.ShowDialog();
                    list.Dispose();
                }
                this.ShowAttach(this.strAssetId, "006013");
            }
        }

        /// <summary>
        /// Validates the licence state, resolves missing ids from the typed names, builds the
        /// MsAsset, creates the missing rows through beforeSave, then saves. CryptValidate result
        /// "1" skips the count check. Result "2" with more than 100 assets where ASM_A1_70 = '0'
        /// stops the save with a message. Any other result goes on.
        /// </summary>
        private void Save(string btnType)
        {
            SysCryptAuthenty authenty = new SysCryptAuthenty();
            MsResult result = authenty.CryptValidate();
            if (!result.resultNum.Equals("1"))
            {
                int num = Convert.ToInt32(DataAccessor.ExecuteScalar("SELECT Count(1) from ASM_A1 where  ASM_A1_70='0'"));
                if (result.resultNum.Equals("2") && (num > 100))
                {
                    MessageBox.Show("此系统为试用版，只能增加100条资产，请联系供应商购买正式版！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
            }
            // A typed user name with no id becomes the existing active user's id, or the next
            // max+1 (2 on an empty table). That predicted id must match the row WriteToUserDept
            // inserts later.
            if (string.IsNullOrEmpty(this.strUserId) && (this.txtUserName.Text != ""))
            {
                int userCount = Convert.ToInt32(DataAccessor.ExecuteScalar("SELECT Count(1) from sys_a1 where sys_a1_40='" + SqlEscape(this.txtUserName.Text) + "' and sys_a1_90='0' "));
                if (userCount == 0)
                {
                    object maxUserId = DataAccessor.ExecuteScalar("SELECT max(sys_a1_10) from sys_a1 ");
                    this.strUserId = ((maxUserId.ToString() == "") ? 2 : (Convert.ToInt32(maxUserId) + 1)).ToString();
                }
                else
                {
                    this.strUserId = DataAccessor.ExecuteScalar("SELECT sys_a1_10 from sys_a1 where sys_a1_40='" + SqlEscape(this.txtUserName.Text) + "' and sys_a1_90='0' ").ToString();
                }
            }
            // Department names resolve the same way, defaulting to 1 on an empty table.
            if (string.IsNullOrEmpty(this.strDeptId) && (this.txtDeptName.Text != ""))
            {
                int deptCount = Convert.ToInt32(DataAccessor.ExecuteScalar("SELECT Count(1) from sys_a2 where sys_a2_20='" + SqlEscape(this.txtDeptName.Text) + "' and sys_a2_70='0'"));
                if (deptCount == 0)
                {
                    object maxDeptId = DataAccessor.ExecuteScalar("SELECT max(sys_a2_10) from sys_a2 ");
                    this.strDeptId = ((maxDeptId.ToString() == "") ? 1 : (Convert.ToInt32(maxDeptId) + 1)).ToString();
                }
                else
                {
                    this.strDeptId = DataAccessor.ExecuteScalar("SELECT sys_a2_10 from sys_a2 where sys_a2_20='" + SqlEscape(this.txtDeptName.Text) + "'  and sys_a2_70='0' ").ToString();
                }
            }
            // The category resolves against dic_a4 in the same way, and WriteToDICA4 later inserts
            // the predicted row.
            if (string.IsNullOrEmpty(this.strCategory) && (this.txtCategory.Text != ""))
            {
                int categoryCount = Convert.ToInt32(DataAccessor.ExecuteScalar("SELECT Count(1) from dic_a4 where dic_a4_40='" + SqlEscape(this.txtCategory.Text) + "' and dic_a4_110='0' "));
                if (categoryCount == 0)
                {
                    object maxCategoryId = DataAccessor.ExecuteScalar("SELECT max(dic_a4_10) from dic_a4 ");
                    this.strCategory = ((maxCategoryId.ToString() == "") ? 1 : (Convert.ToInt32(maxCategoryId) + 1)).ToString();
                }
                else
                {
                    this.strCategory = DataAccessor.ExecuteScalar("SELECT dic_a4_10 from dic_a4 where dic_a4_40='" + SqlEscape(this.txtCategory.Text) + "' and dic_a4_110='0' ").ToString();
                }
            }
            AssetBLL dbl = new AssetBLL();
            MsAsset msAst = new MsAsset();
            msAst.assetId = this.strAssetId;
            msAst.assetOriCode = this.txtOldAstCode.Text.Trim().Replace("'", "''");
            msAst.assetName = this.txtAssetName.Text.Trim().Replace("'", "''");
            msAst.insDt = this.dtpBuyDate.Text.Trim().Replace("'", "''");
            // Every bound combo box needs a selected value here. These calls sit outside the try,
            // so a null SelectedValue is not caught inside Save.
            msAst.assetTypeNum = this.cbAssetType.SelectedValue.ToString();
            msAst.category = string.IsNullOrEmpty(this.strCategory) ? "0" : this.strCategory;
            msAst.standard = this.txtStandard.Text.Trim().Replace("'", "''");
            msAst.brand = this.txtBrand.Text.Trim().Replace("'", "''");
            // An empty value becomes "0". Otherwise the trimmed text is sent as it is, without
            // quote doubling.
            msAst.assetOriWorth = string.IsNullOrEmpty(this.txtOriginalValue.Text.Trim().Replace("'", "''")) ? "0" : this.txtOriginalValue.Text.Trim();
            msAst.addMode = this.cbAddType.SelectedValue.ToString();
            msAst.measureUnit = this.cbUnit.SelectedValue.ToString();
            msAst.useUserId = string.IsNullOrEmpty(this.strUserId) ? "0" : this.strUserId;
            msAst.useDeptId = string.IsNullOrEmpty(this.strDeptId) ? "0" : this.strDeptId;
            msAst.str8 = this.txtAddress.Text.Trim().Replace("'", "''");
            msAst.status = this.cbState.SelectedValue.ToString();
            // When the status is "001001" or empty and both a user and a department are set, it is
            // changed to "001002". A missing id counts as "0" in the second test.
            if ((msAst.status == "001001") || (msAst.status == ""))
            {
                if (((!string.IsNullOrEmpty(this.strUserId) && !string.IsNullOrEmpty(this.strDeptId)) || (!msAst.useUserId.Equals("0") && !msAst.useDeptId.Equals("0"))))
                {
                    msAst.status = "001002";
                }
            }
            msAst.memo = this.txtMeno.Text.Trim().Replace("'", "''");
            msAst.purchaseDt = this.txtUseMonth.Text.Trim().Replace("'", "''");
            msAst.assetPurpose = this.txtYongtu.Text.Trim().Replace("'", "''");
            msAst.providerName = this.txtProvider.Text.Trim().Replace("'", "''");
            msAst.str9 = this.txtXuliehao.Text.Trim().Replace("'", "''");
            msAst.factoryName = this.txtFactory.Text.Trim().Replace("'", "''");
            msAst.adminDeptName = this.txtMDeptName.Text.Trim().Replace("'", "''");
            msAst.adminDeptId = this.strMDeptId;
            msAst.str10 = this.txtRemark1.Text.Trim().Replace("'", "''");
            msAst.str11 = this.txtRemark2.Text.Trim().Replace("'", "''");
            msAst.str12 = this.txtRemark3.Text.Trim().Replace("'", "''");
            msAst.str13 = this.txtRemark4.Text.Trim().Replace("'", "''");
            msAst.str14 = this.txtRemark5.Text.Trim().Replace("'", "''");
            msAst.str15 = this.txtRemark6.Text.Trim().Replace("'", "''");
            msAst.str16 = this.txtRemark7.Text.Trim().Replace("'", "''");
            msAst.str17 = this.txtRemark8.Text.Trim().Replace("'", "''");
            msAst.str18 = this.txtRemark9.Text.Trim().Replace("'", "''");
            msAst.str19 = this.txtRemark10.Text.Trim().Replace("'", "''");
            msAst.rangType = btnType;
            // The image is sent only when both parts came from linkImg_LinkClicked.
            if (!string.IsNullOrEmpty(this.strImgGuid) && !string.IsNullOrEmpty(this.strImgLength))
            {
                msAst.imgGuid = this.strImgGuid + "," + this.strImgLength;
            }
            if (!string.IsNullOrEmpty(this.strIsSign))
            {
                if (this.strIsSign == "0")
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
                // beforeSave must run before SaveModifyBatchAsset, so that the ids predicted above
                // exist when the asset rows refer to them.
                this.beforeSave();
                MsResult saveResult = dbl.SaveModifyBatchAsset(msAst, this.strAssetId);
                // A resultNum that does not parse throws. The catch then shows the message and rl
                // is not raised.
                int savedId = Convert.ToInt32(saveResult.resultNum);
                // After a successful save, the returned id becomes strAssetId, the status combo
                // shows the status returned in baseMeno2, and the pending image is cleared so a
                // second save does not send it again.
                if (btnType.Equals("2") && (savedId > 0))
                {
                    this.strAssetId = saveResult.resultNum;
                    this.cbState.SelectedValue = saveResult.baseMeno2;
                    this.strImgGuid = string.Empty;
                    this.strImgLength = string.Empty;
                }
                MessageBox.Show(saveResult.resultMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                if (this.rl != null)
                {
                    this.rl();
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// The category dialog gets the current code, name and "0". On OK its selected code and
        /// name replace the hidden id and the text.
        /// </summary>
        private void pbSelCategory_Click(object sender, EventArgs e)
        {
            asm_assetCategory_select select = new asm_assetCategory_select(this.strCategory, this.txtCategory.Text, "0");
            if ((null != select) && (select.ShowDialog() == DialogResult.OK))
            {
                this.txtStandard.Focus();
                this.strCategory = select.selectCode;
                this.txtCategory.Text = select.selectName;
            }
            select.Dispose();
        }

        /// <summary>
        /// Selects one using user. More than one comma-separated id is rejected and the fields stay
        /// as they were. An empty selection splits to one element and is accepted as empty. On
        /// success the department fields take the first department returned for that user.
        /// </summary>
        private void pbSelUser_Click(object sender, EventArgs e)
        {
            string empId = "0";
            sys_range_select select = new sys_range_select(empId, this.txtUserName.Text, this.strUserId);
            if (select.ShowDialog() == DialogResult.OK)
            {
                string[] ids = select.SelectIds.Split(new char[] { ',' });
                if (ids.Length > 1)
                {
                    MessageBox.Show("使用人员只能选一人，请重新选择！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    this.strUserId = select.SelectIds;
                    this.txtUserName.Text = select.SelectNames;
                    if (!string.IsNullOrEmpty(this.strUserId))
                    {
                        List<MsDept> deptInfoByUserIds = new SysCommonInterface().GetDeptInfoByUserIds(this.strUserId);
                        if ((deptInfoByUserIds != null) && (deptInfoByUserIds.Count > 0))
                        {
                            this.strDeptId = deptInfoByUserIds[0].deptId;
                            this.txtDeptName.Text = deptInfoByUserIds[0].deptName;
                        }
                    }
                }
                this.pbSelDept.Focus();
            }
            select.Dispose();
        }

        /// <summary>
        /// Selects one using department the same way, trimming the name. Focus moves to the address
        /// box whether or not the choice was accepted.
        /// </summary>
        private void pbSelDept_Click(object sender, EventArgs e)
        {
            string empId = "1";
            sys_range_select select = new sys_range_select(empId, this.txtDeptName.Text, this.strDeptId);
            if (select.ShowDialog() == DialogResult.OK)
            {
                string[] ids = select.SelectIds.Split(new char[] { ',' });
                if (ids.Length > 1)
                {
                    MessageBox.Show("使用部门只能选一个，请重新选择！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    this.strDeptId = select.SelectIds;
                    this.txtDeptName.Text = select.SelectNames.Trim();
                }
                this.txtAddress.Focus();
            }
            select.Dispose();
        }

        /// <summary>
        /// Same single-choice selection for the managing department, filling strMDeptId and
        /// txtMDeptName.
        /// </summary>
        private void pbSelManageDept_Click(object sender, EventArgs e)
        {
            string empId = "1";
            sys_range_select select = new sys_range_select(empId, this.txtMDeptName.Text, this.strMDeptId);
            if (select.ShowDialog() == DialogResult.OK)
            {
                string[] ids = select.SelectIds.Split(new char[] { ',' });
                if (ids.Length > 1)
                {
                    MessageBox.Show("使用部门只能选一个，请重新选择！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    this.strMDeptId = select.SelectIds;
                    this.txtMDeptName.Text = select.SelectNames.Trim();
                }
            }
            select.Dispose();
        }

        /// <summary>
        /// Sets remark label captions from GetEditPageLabelInfo. Each entry's engName gives a
        /// control name ("str12" becomes "lbl_str12"), which is matched only among panel2's
        /// controls. The caption becomes chineseName plus "：". Casting a TextBox to Label throws
        /// and is caught, so only labels are compared. Entries with no matching label are skipped.
        /// </summary>
        private void initPageLabelInfo()
        {
            AssetBLL dbl = new AssetBLL();
            List<MsAssetDict> editPageLabelInfo = new List<MsAssetDict>();
            editPageLabelInfo = dbl.GetEditPageLabelInfo();
            if (editPageLabelInfo != null)
            {
                MsAssetDict dict = new MsAssetDict();
                for (int i = 0; i < editPageLabelInfo.Count; i++)
                {
                    try
                    {
                        dict = editPageLabelInfo[i];
                        string labelName = string.Format("lbl_{0}", dict.engName);
                        foreach (Control control in this.panel2.Controls)
                        {
                            try
                            {
                                Label label = (Label) control;
                                if (null != label)
                                {
                                    if (label.Name == labelName)
                                    {
                                        label.Text = dict.chineseName + @"：";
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
        /// Binds the combo boxes, blanks the date and hooks the picker's DropDown to the format
        /// switch, then clears every field. Exceptions from clearing are swallowed.
        /// </summary>
        private void initializePage()
        {
            AssetBLL dbl = new AssetBLL();
            this.initControl();
            this.dtpBuyDate.CustomFormat = "  ";
            this.dtpBuyDate.DropDown += dtpBuyDate_ValueChanged;
            try
            {
                this.initClearPage();
                // With sign flag "1" the original value is fixed at "0" and the box is disabled.
                if (this.strIsSign.Equals("1"))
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
        /// Fills the form from one MsAsset, undoing the quote doubling Save applies to text fields
        /// so that values round-trip. Then it loads the asset's image and its "006013" attachments.
        /// </summary>
        private void initEdit(MsAsset msAst, AssetBLL astBLL)
        {
            this.strAssetId = msAst.assetId;
            this.txtOldAstCode.Text = msAst.assetOriCode.Replace("''", "'");
            this.txtAssetName.Text = msAst.assetName.Replace("''", "'");
            this.dtpBuyDate.Text = msAst.insDt;
            this.cbAssetType.SelectedValue = msAst.assetTypeNum;
            this.txtCategory.Text = msAst.categoryName;
            this.strCategory = msAst.category;
            this.txtStandard.Text = msAst.standard.Replace("''", "'");
            this.txtBrand.Text = msAst.brand.Replace("''", "'");
            this.txtOriginalValue.Text = msAst.assetOriWorth;
            this.cbAddType.SelectedValue = msAst.addMode;
            this.cbUnit.SelectedValue = msAst.measureUnit;
            this.txtUserName.Text = msAst.useUserName;
            this.strUserId = msAst.useUserId;
            this.txtDeptName.Text = msAst.useDeptName;
            this.strDeptId = msAst.useDeptId;
            this.txtAddress.Text = msAst.str8.Replace("''", "'");
            this.cbState.SelectedValue = msAst.status;
            this.txtMeno.Text = msAst.memo.Replace("''", "'");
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
            this.ShowImg(msAst.assetId);
            this.ShowAttach(msAst.assetId, "006013");
        }

        /// <summary>
        /// Binds the four combo boxes to dictionary groups "020", "003", "001" and "015", each with
        /// a "---请选择---" first item.
        /// </summary>
        private void initControl()
        {
            DictionaryInterface dictInterface = new DictionaryInterface();
            dictInterface.BindComboBox(ref this.cbAddType, "020", true, "---请选择---");
            dictInterface.BindComboBox(ref this.cbAssetType, "003", true, "---请选择---");
            dictInterface.BindComboBox(ref this.cbState, "001", true, "---请选择---");
            dictInterface.BindComboBox(ref this.cbUnit, "015", true, "---请选择---");
            // Preselects the unit "个" when the bound items contain it.
            if (this.cbUnit.Items.Contains("个"))
            {
                this.cbUnit.SelectedItem = "个";
            }
            if (this.cbUnit.Items.Contains("固定资产"))
            {
                this.cbAssetType.SelectedItem = "固定资产";
            }
        }

        /// <summary>
        /// Resets every input and hidden id, setting each combo box to index 0 (the placeholder)
        /// and blanking the date with CustomFormat "  ". strAssetId and the pending image guid are
        /// left as they are. SelectedIndex 0 requires the combo boxes to be bound first.
        /// </summary>
        private void initClearPage()
        {
            this.txtOldAstCode.Text = string.Empty;
            this.txtAssetName.Text = string.Empty;
            this.dtpBuyDate.Format = DateTimePickerFormat.Custom;
            this.dtpBuyDate.CustomFormat = "  ";
            this.cbAssetType.SelectedIndex = 0;
            this.txtCategory.Text = string.Empty;
            this.strCategory = string.Empty;
            this.txtStandard.Text = string.Empty;
            this.txtBrand.Text = string.Empty;
            this.txtOriginalValue.Text = string.Empty;
            this.cbAddType.SelectedIndex = 0;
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
            this.pbImg.Image = null;
        }

        /// <summary>
        /// Signature of the rl event; it passes no arguments.
        /// </summary>
        public delegate void ReturnListid();
    }
}
