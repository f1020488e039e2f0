/*
 * Edits one asset disposal order. Given an order id, it loads the order's header and asset list;
 * otherwise it starts blank. The user picks a handling person and department, chooses a disposal
 * type, and builds the asset list by scanning codes, picking from a selection dialog or removing
 * ticked rows. The comma-separated string _assetIds ties it together: GetQueryClause turns it into
 * an "in" filter, BindAccessGrid fetches one page of matching rows through pager1, and Save sends
 * it as the order's asset relation. Save stores the key that comes back, which attachments and the
 * report need, and then raises rl so the caller can refresh.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text;
using FastReport.Data;
using System.IO;
using Callemex.Interface;
using Callemex.Common.WinForm;
using Callemex.Message;
using Callemex.UserControlPager;
using Callemex.Interface;
using Callemex.SysLogin.WinForm;
using Callemex.Utils;
using Callemex.Asm.Message;
using Callemex.Asm.WinForm.scrap;

namespace Callemex.Asm.WinForm
{
    /// <summary>
    /// 处置维护
    /// </summary>
    public partial class eam_scrap_edit : Form
    {
        /// <summary>
        /// Ticked grid rows, keyed by asset id with "id,code" as the value. The check-box clicks in
        /// dataGridView1_CellContentClick fill it, and delBtn_Click reads it through GetSelectedId.
        /// Both BindGridView overloads clear it because the ticks refer to rows that are about to
        /// be replaced.
        /// </summary>
        private Hashtable htIds = new Hashtable();
        private string strQueryClause = string.Empty;
        /// <summary>
        /// Comma-separated asset ids that decide what the grid shows and what Save links to the
        /// order. An empty string makes GetQueryClause fall back to "in (0)".
        /// </summary>
        private string _assetIds;
        /// <summary>
        /// The ids handed to the constructor. Scanning and deleting rebuild _assetIds as the cjIds
        /// keys followed by these ids, so they must be trimmed here when a row is deleted.
        /// </summary>
        private string _beforeassetIds;
        /// <summary>
        /// Passed unchanged to SaveScrapInfo as the edit type. The value "8" makes the constructor
        /// hide the scan box and the add, delete and report buttons.
        /// </summary>
        private string _operType;
        /// <summary>
        /// Order key, empty for a new order. InitEditInfo replaces it with the record's scrapRecId,
        /// and Save replaces it with the key returned by a save, which unlocks attachments and the
        /// report.
        /// </summary>
        private string _strOrderId;
        public delegate void ReturnListid();
        /// <summary>
        /// Raised at the end of every Save call that gets past the prompt and validation without
        /// throwing, whether the save itself succeeded or not.
        /// </summary>
        public event ReturnListid rl;
        /// <summary>
        /// Attachment category, used both by the attachment list dialog and by the attachment query
        /// in ShowAttach, so both sides stay on the same category.
        /// </summary>
        private string _attachType = "006010";
        /// <summary>
        /// Ids added during this session, from scans or from the selection dialog. Scans store a
        /// comma-joined summary as the value and the dialog stores the bare id, but only the keys
        /// are ever read, by GetSelectedIdByCj.
        /// </summary>
        private Hashtable cjIds = new Hashtable();

        public eam_scrap_edit()
        {
            // Designer-only path: the string fields stay null and no data is loaded or bound.
            InitializeComponent();
        }

        /// <summary>
        /// 资产数据初始化
        /// </summary>
        public eam_scrap_edit(string orderId, string assetIds, string operType)
        {
            // The fields must be set before the calls below, since initializePage and BindGridView
            // read _strOrderId and _assetIds.
            InitializeComponent();
            _assetIds = assetIds;
            _operType = operType;
            _strOrderId = orderId;
            _beforeassetIds = assetIds;
            // With auto-generation off, only the designer's columns appear, each filled through
            // its DataPropertyName from the bound table.
            dataGridView1.AutoGenerateColumns = false;
            // The combo box must be filled first, because ClearFiled selects index 0 and
            // InitEditInfo sets SelectedValue on it.
            InitComboBox();
            initializePage();   //初始化页面
            // An existing order keeps a fixed asset list, so the scan, add and delete controls are
            // hidden and printing is offered.
            if (orderId != "")
            {
                btnReport.Visible = true;
                addBtn.Visible = false;
                delBtn.Visible = false;
                txtacccode.Visible = false;
                label8.Visible = false;
            }
            // Operation type "8" also hides the report button, which leaves the form with no way
            // to change or print the asset list.
            if (operType == "8")
            {
                btnReport.Visible = false;
                addBtn.Visible = false;
                delBtn.Visible = false;
                txtacccode.Visible = false;
                label8.Visible = false;
            }
            if (assetIds != "" || orderId != "")
            {
            }
            // For an existing order this reloads the ids from the order's relation table and
            // overrides the ids passed in.
            BindGridView();     //绑定资产DataGridView
        }

        #region 窗体加载事件
        private void eam_scrap_edit_Load(object sender, EventArgs e)
        {
            // The grid selects its first row after binding; clearing it keeps the form from
            // opening with a row highlighted.
            if (dataGridView1.Rows.Count > 0)
            {
                dataGridView1.Rows[0].Selected = false;
            }

            SetControlStyle controlStyle = new SetControlStyle();
            controlStyle.SetGridViewStyle(ref dataGridView1);

            // Focus goes to the scanner box so that the first scan goes straight in.
            txtacccode.Focus();

            // KeyPreview lets the form's KeyDown see keys before the focused text box does.
            this.KeyPreview = true;//是否启触发KeyDown事件
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(eam_scrap_edit_KeyDown);
        }

        #endregion


        #region 回车事件
        private void eam_scrap_edit_KeyDown(object sender, KeyEventArgs e)
        {
            //回车事件
            if (e.KeyCode == Keys.Enter && txtacccode.Focused == true)
            {
                // After Enter, the whole code is selected so the next scan overwrites it instead
                // of being appended. KeyDown comes before KeyPress, so txtacccode_KeyPress still
                // reads the full code.
                this.txtacccode.Select(0, txtacccode.Text.Length);
                txtacccode.Focus();
            }

        }
        #endregion



        private void txtacccode_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 13 is carriage return, the Enter that ends a scanned code.
            if (e.KeyChar == 13)
            {
                AssetBLL asBll = new AssetBLL();
                MsQuery msQuery = new MsQuery();
                // The scanned text goes into the ASM_A1_20 filter with single quotes doubled,
                // together with the condition ASM_A1_90=1.
                msQuery.queryText += string.Format(" ASM_A1_20='{0}' and ASM_A1_90=1 ", txtacccode.Text.Replace("'", "''"));

                // If nothing matches, Rows[0] throws inside the try, both strings stay empty, and
                // the scan is silently ignored.
                DataSet ds = asBll.GetAssetList(msQuery);
                string returnAssetID = "";
                string status = "";
                try
                {
                    returnAssetID = ds.Tables[0].Rows[0]["assetId"].ToString();
                    status = ds.Tables[0].Rows[0]["status"].ToString();
                }
                catch
                { }
                // Only assets in these three status codes are accepted; any other scan does
                // nothing.
                if (returnAssetID != "" && (status == "001001" || status == "001002" || status == "001006"))     //资产编号存在，且状态是启用、闲置、待报废时
                {
                    string assetId = ds.Tables[0].Rows[0]["assetId"].ToString();
                    string assetcode = ds.Tables[0].Rows[0]["assetCode"].ToString();
                    string dic7Name = ds.Tables[0].Rows[0]["dic7Name"].ToString();
                    string dic3 = ds.Tables[0].Rows[0]["dic3"].ToString();
                    string quantity = ds.Tables[0].Rows[0]["quantity"].ToString();

                    // A repeated scan leaves cjIds as it is, but the grid is still rebound below.
                    if (!cjIds.Contains(assetId))
                    {
                        cjIds.Add(assetId, assetId + "," + assetcode + "," + dic7Name + "," + dic3 + "," + quantity + "," + status);
                    }

                    MsQuery gridQuery = new MsQuery();
                    // The list is rebuilt from the session ids first, then the ids passed in. For
                    // example, with _beforeassetIds "5,6" and a scan of asset 9, _assetIds becomes
                    // "9,5,6". Ids added through addBtn are also in cjIds, so they are kept.
                    if (_beforeassetIds == "")
                    {
                        _assetIds = GetSelectedIdByCj();
                    }
                    else
                    {
                        _assetIds = GetSelectedIdByCj() + "," + _beforeassetIds;
                    }
                    // The status and ASM_A1_90 checks apply to every listed id. Rows that fail
                    // them are not shown, although their ids stay in _assetIds.
                    gridQuery.queryText += string.Format(" ASM_A1_10 in ({0}) and ASM_A1_120 IN ('001001','001002','001006') and ASM_A1_120 is not null and ASM_A1_90=1", _assetIds);
                    // The grid is detached and emptied before rebinding so no stale rows remain
                    // during the fetch.
                    dataGridView1.DataSource = null;
                    dataGridView1.Rows.Clear();
                    // This overload uses a page size of 20. Later page changes go through
                    // pager1_EventPaging, which uses the plain id filter from GetQueryClause.
                    BindGridView(gridQuery);
                }
            }
        }

        /// <summary>
        /// 获取创建的资产编号id
        /// </summary>
        /// <returns></returns>
        private string GetSelectedIdByCj()
        {
            // Joins the cjIds keys with commas; an empty or null table gives an empty string.
            // Hashtable enumeration has no set order, so the id order can vary from call to call.
            string selectedIds = string.Empty;
            StringBuilder builder = new StringBuilder();
            if (cjIds != null && cjIds.Count > 0)
            {
                foreach (DictionaryEntry de in cjIds)
                {
                    builder.Append(string.IsNullOrEmpty(builder.ToString()) ? de.Key.ToString() : ("," + de.Key.ToString()));
                }
                selectedIds = builder.ToString().Trim(',');
            }
            return selectedIds;
        }

        #region 选择经办人员
        /// <summary>
        /// 选择经办人员
        /// </summary>
        private void pbSelUser_Click(object sender, EventArgs e)
        {
            // Type "0" and the current name and id are passed to sys_range_select.
            string type = "0";
            sys_range_select objFrm = new sys_range_select(type, txtUserName.Text, hid_txtUserId.Text.Trim());
            if (objFrm.ShowDialog() == DialogResult.OK)
            {
                string[] strArrAssetId = objFrm.SelectIds.Split(',');
                string[] strArrAssetCode = objFrm.SelectNames.Split(',');

                // More than one comma-separated id is refused with a warning and the previous
                // person and department stay unchanged. An empty selection splits into one
                // element, so it passes and clears the person.
                if (strArrAssetId.Length > 1)
                {
                    MessageBox.Show("经办人员只能选一人，请重新选择！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    hid_txtUserId.Text = objFrm.SelectIds;
                    txtUserName.Text = objFrm.SelectNames;
                    List<MsDept> deptList = new List<MsDept>();
                    //得到人员所属部门
                    if (!string.IsNullOrEmpty(hid_txtUserId.Text.Trim()))
                    {
                        deptList = new SysCommonInterface().GetDeptInfoByUserIds(hid_txtUserId.Text.Trim());
                        if (deptList != null && deptList.Count > 0)
                        {
                            hid_txtDeptId.Text = deptList[0].deptId;
                            txtDeptName.Text = deptList[0].deptName;
                        }
                    }
                }
                // Focus moves to the department picker even after the warning.
                pbSelDept.Focus();
            }
            // A form shown with ShowDialog is hidden rather than disposed when it closes, so it is
            // disposed here.
            objFrm.Dispose();
        }
        #endregion

        #region 选择使用部门
        /// <summary>
        /// 选择使用部门
        /// </summary>
        private void pbSelDept_Click(object sender, EventArgs e)
        {
            // Type "1" and the current department name and id are passed to the same selector used
            // for the person.
            string type = "1";
            sys_range_select objFrm = new sys_range_select(type, txtDeptName.Text, hid_txtDeptId.Text.Trim());
            if (objFrm.ShowDialog() == DialogResult.OK)
            {
                string[] strArrAssetId = objFrm.SelectIds.Split(',');
                string[] strArrAssetCode = objFrm.SelectNames.Split(',');

                // Several departments are refused and the earlier choice is kept.
                if (strArrAssetId.Length > 1)
                {
                    MessageBox.Show("经办部门只能选一个，请重新选择！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                hid_txtDeptId.Text = objFrm.SelectIds;
                txtDeptName.Text = objFrm.SelectNames.Trim();
            }
            objFrm.Dispose();
        }
        #endregion

        #region 保存
        /// <summary>
        /// 保存
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // "1" is stored as scrapCheck, and a successful save disables btnSave. The designer
            // makes this button invisible.
            Save("1");
        }
        #endregion

        #region 确认处置
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            // "2" is stored as scrapCheck, and a successful confirm disables btnConfirm.
            Save("2");
        }
        #endregion

        #region 关闭
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion


        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on the header row come with RowIndex -1 and are ignored.
            if (e.RowIndex < 0)
            {
                return;
            }
            //获取工作区大小
            Rectangle workingArea;
            // The detail window is sized from the screen's working area, for example a
            // 1040-pixel-high area gives a height of 832 (80%).
            workingArea = Screen.GetWorkingArea(this);
            AssetBLL assetBLL = new AssetBLL();

            //获得所有列集合
            DataGridViewColumn column = dataGridView1.Columns[e.ColumnIndex];
            string linkAssetID = string.Empty;
            string assetId = string.Empty;
            string assetCode = string.Empty;

            // The hidden assetId column and the code are read for any cell click, so both must be
            // bound on every row.
            assetId = dataGridView1.Rows[e.RowIndex].Cells["assetId"].Value.ToString();
            assetCode = dataGridView1.Rows[e.RowIndex].Cells["assetCode"].Value.ToString();

            // assetCode is the only link column, so clicking a code opens eam_mgtframe_view for
            // that asset.
            if (column is DataGridViewLinkColumn)
            {
                linkAssetID = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                eam_mgtframe_view assetAsset = null;
                assetAsset = new eam_mgtframe_view(assetId);
                if (null != assetAsset)
                {
                    assetAsset.Height = (int)(workingArea.Height * 0.8);
                    assetAsset.Width = (int)(workingArea.Width * 0.65);
                    assetAsset.ShowDialog();
                    assetAsset.Dispose();
                }

            }
            else if (column is DataGridViewCheckBoxColumn)
            {
                DataGridViewCheckBoxCell chk = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewCheckBoxCell;
                // EditedFormattedValue gives the tick state the click has just produced; Value
                // would still hold the old state until the edit is committed.
                string isChecked_flag = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue.ToString();
                if (isChecked_flag.Equals("True"))
                {
                    if (!htIds.Contains(assetId))
                    {
                        htIds.Add(assetId, assetId + "," + assetCode);
                    }
                }
                else if (isChecked_flag.Equals("False"))
                {
                    if (htIds.Contains(assetId))
                    {
                        htIds.Remove(assetId);
                    }
                }
            }
        }

        private void dataGridView1_MouseMove(object sender, MouseEventArgs e)
        {

        }

        #region 上传凭证
        private void linkAttach_Click(object sender, EventArgs e)
        {
            // Attachments are filed under the order key, so a new order has to be saved before
            // files can be attached.
            if (string.IsNullOrEmpty(_strOrderId))
            {
                MessageBox.Show("保存单据后才能上传附件！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                attach_info_list listForm = new attach_info_list(this._attachType, this._strOrderId);
                if (null != listForm)
                {
                    listForm.ShowDialog();
                    listForm.Dispose();
                }
                // The panel is rebuilt after the dialog closes so it matches the stored attachment
                // records.
                ShowAttach(this._strOrderId, this._attachType);

            }
        }
        #endregion

        #region 绘制控件
        /// <summary>
        /// 绘制控件
        /// </summary>
        /// <param name="assetId"></param>
        /// <param name="attachType"></param>
        private void ShowAttach(string assetId, string attachType)
        {
            // Clears the panel, then adds one LinkLabel for each attachment record. Both callers
            // pass the order key as the first argument.
            this.flowLayoutPanel1.Controls.Clear();

            MsAttach attachQuery = new MsAttach();
            // The filter uses $$field$$ placeholders; the type is quoted, and the record id is
            // placed without quotes.
            attachQuery.queryText = "$$attachType$$='" + attachType + "' AND $$actRecId$$=" + assetId;
            AttachInterface attachInterface = new AttachInterface();
            List<MsAttach> listMsAttach = attachInterface.GetAttaches(attachQuery);
            if (listMsAttach != null && listMsAttach.Count > 0)
            {
                LinkLabel attachLink = null;
                foreach (MsAttach lmObj in listMsAttach)
                {
                    attachLink = new LinkLabel();
                    // The name joins the file name and recId so that repeated file names still
                    // give distinct control names. Tag carries the record to
                    // attachLink_LinkClicked.
                    attachLink.Name = lmObj.fileName + "_" + lmObj.recId;
                    attachLink.Text = lmObj.fileName;
                    attachLink.Tag = lmObj;
                    attachLink.LinkClicked += new LinkLabelLinkClickedEventHandler(attachLink_LinkClicked);
                    this.flowLayoutPanel1.Controls.Add(attachLink);
                    attachLink = null;
                }
            }
        }
        #endregion

        /// <summary>
        /// Copies a stored attachment to a place the user chooses. It returns silently if the
        /// resolved local file is missing.
        /// </summary>
        private void attachLink_LinkClicked(object sender, EventArgs e)
        {

            try
            {
                LinkLabel ll = (LinkLabel)sender;
                MsAttach msAttach = (MsAttach)ll.Tag;
                string strFilePath = getUpLoadPath(msAttach);

                if (!File.Exists(strFilePath))
                {
                    return;
                }

                // Example: folderPath "upload/ab12.pdf" and fileName "合同" give the stored name
                // "ab12.pdf", the suggested name "合同.pdf", the extension "pdf" and the filter
                // "pdf|*.pdf". A stored name without "." makes Substring throw, and the outer
                // catch shows the message.
                int startIndex = msAttach.folderPath.LastIndexOf("/") + 1;  //截取发布目录，判断字符"/"出现的位置
                int length = msAttach.folderPath.Length;                  //获取发布目录总长度
                string fileName = msAttach.folderPath.Substring(startIndex, length - startIndex); //截取文件名
                //替换文件名
                string newName = fileName.Replace(fileName.Substring(0, fileName.LastIndexOf(".")), msAttach.fileName);

                SaveFileDialog sfd = new SaveFileDialog();
                string extension = fileName.Substring(fileName.LastIndexOf(".") + 1);
                sfd.Title = "保存";
                sfd.Filter = extension + "|*." + extension;
                sfd.FileName = newName;
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        string strSaveFilePath = sfd.FileName;

                        // File.Copy without the overwrite flag throws if the target exists, so an
                        // existing file is deleted first.
                        if (File.Exists(strSaveFilePath))
                        {
                            File.Delete(strSaveFilePath);
                        }
                        File.Copy(strFilePath, strSaveFilePath);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                sfd.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        #region 获取附件下载路径
        /// <summary>
        /// 获取附件下载路径
        /// </summary>
        /// <returns></returns>
        private string getUpLoadPath(MsAttach msAttach)
        {
            // The path is the system root followed by folderPath, joined as plain strings; the
            // display name plays no part in it.
            string sysRootPath = Callemex.Utils.Common.SysRootPath();
            string folderPath = msAttach.folderPath;
            string fileName = msAttach.fileName;
            string resultPath = sysRootPath + folderPath;//获取附件及文件名字

            return resultPath;
        }
        #endregion

        #region 初始化页面
        /// <summary>
        /// 初始化页面
        /// </summary>
        private void initializePage()
        {
            // A non-empty order key means edit mode and loads the record; otherwise all fields are
            // reset.
            if (!string.IsNullOrEmpty(_strOrderId))
            {
                InitEditInfo();
            }
            else
            {
                ClearFiled();
            }
        }
        #endregion

        #region 加载编辑信息
        /// <summary>
        /// 加载编辑信息
        /// </summary>
        private void InitEditInfo()
        {
            try
            {
                ScrapBLL bll = new ScrapBLL();

                MsQuery query = new MsQuery();
                // The key is placed inside "in (...)", and only the first record returned is used.
                query.queryText = "$$scrapId$$ in (" + _strOrderId+")";
                List<MsScrap> scrapList = bll.GetScrapObject(query);
                if (scrapList != null && scrapList.Count > 0)
                {
                    MsScrap scrap = scrapList[0];
                    // From here on the form uses the record's own scrapRecId as the key.
                    _strOrderId = scrap.scrapRecId;
                    txtUserName.Text = scrap.scrapUserName;
                    hid_txtUserId.Text = scrap.scrapUserId;
                    txtDeptName.Text = scrap.scrapDeptName;
                    hid_txtDeptId.Text = scrap.scrapDeptId;
                    // The type is set only when one is stored; otherwise the combo box keeps the
                    // selection left by binding.
                    if (!string.IsNullOrEmpty(scrap.scrapType))
                    {
                        cmbScrapType.SelectedValue = scrap.scrapType;
                    }
                    // Undoes the quote doubling that Save applies. A null field throws here, and
                    // the catch shows the message.
                    txtReason.Text = scrap.scrapReason.Replace("''", "'");
                    txtMemo.Text = scrap.scrapMemo.Replace("''", "'");
                    txtResult.Text = scrap.recordFileName.Replace("''", "'");
                    ShowAttach(_strOrderId, _attachType);
                }

                bll = null;
                query = null;
                scrapList = null;

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion

        #region 清理页面信息
        /// <summary>
        /// 清理页面信息
        /// </summary>
        private void ClearFiled()
        {
            // Reset for a new order; an empty key blocks attachments and printing until the first
            // save.
            _strOrderId = string.Empty;
            txtUserName.Text = string.Empty;
            hid_txtUserId.Text = string.Empty;
            txtDeptName.Text = string.Empty;
            hid_txtDeptId.Text = string.Empty;
            txtReason.Text = string.Empty;
            txtResult.Text = string.Empty;
            txtMemo.Text = string.Empty;
            // Index 0 is the placeholder entry, which Save refuses.
            cmbScrapType.SelectedIndex = 0;
        }

        #endregion

        #region 下拉框绑定
        /// <summary>
        /// 下拉框绑定
        /// </summary>
        private void InitComboBox()
        {
            try
            {

                // The disposal types come from dictionary "004", with the "--请选择--" text passed as
                // the leading entry that the index-0 checks rely on.
                DictionaryInterface dicBll = new DictionaryInterface();
                //绑定处置方式代码表004
                dicBll.BindComboBox(ref cmbScrapType, "004", true, "--请选择--");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }
        #endregion

        #region 绘制DataGridView数据
        /// <summary>
        /// 绘制DataGridView数据
        /// </summary>
        private void BindGridView()
        {
            try
            {
                // For an existing order the ids come from the relation table's assetsId column and
                // replace _assetIds, so rows 12 and 15 give "12,15". With no relation rows,
                // _assetIds keeps its previous value.
                if (!string.IsNullOrEmpty(_strOrderId))
                {
                    ScrapBLL bll = new ScrapBLL();
                    StringBuilder builder = new StringBuilder();
                    DataTable dt = bll.GetRelationInfoByScrapIds(_strOrderId);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            string assetIdPart = string.IsNullOrEmpty(builder.ToString()) ? dt.Rows[i]["assetsId"].ToString() : ("," + dt.Rows[i]["assetsId"].ToString());
                            builder.Append(assetIdPart);
                        }
                        this._assetIds = builder.ToString();
                    }
                    bll = null;
                    builder = null;
                    dt = null;
                }

                AssetBLL easBll = new AssetBLL();
                // BindAccessGrid reads PageSize and PageCurrent from the pager, so they are set to
                // page 1 and 10 rows before the first fetch.
                pager1.PageCurrent = 1;
                pager1.PageSize = 10;
                pager1.Bind();

                //组织查询条件
                MsQuery query = GetQueryClause();
                string strTable = easBll.GetAssetListSQL(query);
                string strFields = "*";
                string strPk = "assetId";
                string strCondition = string.Empty;
                // The condition is empty because the id filter is already inside the SQL that
                // GetAssetListSQL builds.
                BindAccessGrid(strTable, strFields, strPk, strCondition);

                easBll = null;
                query = null;
                // Ticks refer to the rows that were just replaced, so they are dropped.
                htIds.Clear();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void BindGridView(MsQuery msQuery)
        {
            try
            {
                AssetBLL easBll = new AssetBLL();
                pager1.PageCurrent = 1;
                // Scan results use pages of 20 rows, unlike the 10 used by the other overload.
                pager1.PageSize = 20;
                pager1.Bind();

                //组织查询条件
                string strTable = easBll.GetAssetListSQL(msQuery);
                string strFields = "*";
                string strPk = "assetId";
                string strCondition = "";
                BindAccessGrid(strTable, strFields, strPk, strCondition);
                htIds.Clear();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion

        #region 保存
        /// <summary>
        /// 保存
        /// </summary>
        private void Save(string btnType)
        {
            try
            {
                // The prompt comes first for both buttons; Cancel leaves the form and the order
                // untouched.
                MessageBoxButtons buttons = MessageBoxButtons.OKCancel;
                DialogResult res = MessageBox.Show("是否确认处置?", "提示", buttons);
                if (res == DialogResult.Cancel)
                {
                    return;
                }

                //判断是否为空
                if (string.IsNullOrEmpty(hid_txtDeptId.Text.Trim()))
                {
                    MessageBox.Show("请选择经办部门！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (cmbScrapType.SelectedIndex == 0)
                {
                    MessageBox.Show("请选择处置方式！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // This counts the rows on the current grid page only.
                if (dataGridView1.Rows.Count == 0)
                {
                    MessageBox.Show("请添加资产！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                MsScrap msScrap = new MsScrap();
                msScrap.scrapRecId = _strOrderId;
                msScrap.scrapUserId = string.IsNullOrEmpty(hid_txtUserId.Text) ? "0" : hid_txtUserId.Text;
                msScrap.scrapDeptId = hid_txtDeptId.Text;
                // The date is the local time in the current culture's default format.
                msScrap.scrapDt = DateTime.Now.ToString();
                msScrap.scrapType = cmbScrapType.SelectedValue.ToString();
                // Quotes are doubled before sending, and InitEditInfo reverses this on load.
                msScrap.scrapReason = txtReason.Text.Trim().Replace("'", "''");
                msScrap.scrapMemo = txtMemo.Text.Trim().Replace("'", "''");

                msScrap.recordFileName = txtResult.Text.Trim().Replace("'", "''");
                msScrap.scrapCheck = btnType;

                MsScrapRel msScrapRel = new MsScrapRel();
                // The whole id string is sent, including ids that the grid filter does not show.
                msScrapRel.assetIds = _assetIds;
                msScrap.scrapRel = msScrapRel;

                //保存
                MsResult msResult = new MsResult();
                ScrapBLL bll = new ScrapBLL();
                string editType = _operType;
                // The operation type given to the constructor decides the edit type.
                msResult = bll.SaveScrapInfo(msScrap, editType);

                // A positive inum means resultNum carries the order key, which attachments and the
                // report need.
                if (msResult.inum > 0)
                {
                    _strOrderId = msResult.resultNum; //保存成功并返回pk
                }
                MessageBox.Show(msResult.resultMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // After a successful save the asset list is locked and the button that was used is
                // disabled, so the same action cannot be sent twice.
                if (msResult.resultBool)
                {
                    btnReport.Visible = true;
                    addBtn.Visible = false;
                    delBtn.Visible = false;
                    txtacccode.Visible = false;
                    label8.Visible = false;
                    if (btnType == "1") btnSave.Enabled = false;
                    if (btnType == "2") btnConfirm.Enabled = false;
                }

                if (rl != null)
                    rl();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion

        #region 分页

        /// <summary>
        /// Called by the pager when the page changes. It rebuilds the query from _assetIds and
        /// returns the total row count the pager needs to work out the page count.
        /// </summary>
        private int pager1_EventPaging(EventPagingArg e)
        {
            AssetBLL bll = new AssetBLL();
            MsQuery query = GetQueryClause();
            string strTable = bll.GetAssetListSQL(query);
            string strFieldsView = "*";
            string strKey = "assetId";
            string strCondition = string.Empty;
            return this.BindAccessGrid(strTable, strFieldsView, strKey, strCondition);
        }
        #endregion

        #region 获取查询字符串
        /// <summary>
        /// 获取查询字符串
        /// </summary>
        private MsQuery GetQueryClause()
        {
            MsQuery queryClause = new MsQuery();
            // For example "3,7" gives " ASM_A1_10 in (3,7)"; an empty list uses "in (0)" so the
            // SQL stays valid.
            if (_assetIds != "")
            {
                queryClause.queryText = string.Format(" ASM_A1_10 in ({0})", _assetIds);
            }
            else
            {
                queryClause.queryText = " ASM_A1_10 in (0)";
            }
            queryClause.tableName = "ASM_A1";
            // The table name and range type are fixed for every query from this form.
            queryClause.rangType = "028001";
            return queryClause;
        }
        /// <summary>
        /// 绑定DataGridView
        /// </summary>
        /// <param name="strTableName">表名</param>
        /// <param name="strQueryField">字段列名</param>
        /// <param name="strPk">主键</param>
        /// <param name="strQueryCondition">查询条件</param>
        /// <returns></returns>
        protected int BindAccessGrid(string strTableName, string strQueryField, string strPk, string strQueryCondition)
        {
            //实例化数据传输对象
            PageParams pageParams = new PageParams();

            //设置数据传输对象的属性 每页显示大小，当前页码，表名，字段，条件，主键
            pageParams.PageSize = pager1.PageSize;
            // The page index and size come from the pager, so it must be set up before this is
            // called.
            pageParams.PageIndex = pager1.PageCurrent;
            pageParams.TableName = strTableName;
            pageParams.QueryFieldName = strQueryField;
            pageParams.QueryCondition = strQueryCondition;
            pageParams.PrimaryKey = strPk;

            //调用获得分页数据方法
            PageDataBLL bll = new PageDataBLL();
            // QueryDataTable returns only the requested page, taken from the table SQL and the
            // key.
            DataSet ds = bll.QueryDataTable(pageParams);

            //将分页数据集绑定到datagridview控件
            DataTable dt = ds.Tables[0];
            // The grid is detached first, then bound to the pager's bindingSource, which the
            // navigator also uses, so the grid and the navigator stay on the same rows.
            dataGridView1.DataSource = null;
            pager1.bindingSource.DataSource = dt;
            pager1.bindingNavigator.BindingSource = pager1.bindingSource;
            dataGridView1.DataSource = pager1.bindingSource;
            // The total count is returned separately because the page table holds only one page.
            return bll.GetTotalCount(pageParams);
        }
        #endregion

        #region 根据条件获取截取字符串Id
        /// <summary>
        /// 根据条件获取截取字符串Id
        /// </summary>
        private string GetSelectedId()
        {
            // Same joining as GetSelectedIdByCj, applied to the ticked rows in htIds; it returns
            // an empty string when nothing is ticked.
            string selectedIds = string.Empty;
            StringBuilder builder = new StringBuilder();
            if (htIds != null && htIds.Count > 0)
            {
                foreach (DictionaryEntry de in htIds)
                {
                    builder.Append(string.IsNullOrEmpty(builder.ToString()) ? de.Key.ToString() : ("," + de.Key.ToString()));
                }
                selectedIds = builder.ToString().Trim(',');
            }
            return selectedIds;
        }
        #endregion

        /// <summary>
        /// 添加资产
        /// </summary>
        private void addBtn_Click(object sender, EventArgs e)
        {
            dataGridView1.ClearSelection();
            eam_scrap_selectList selectList = null;
            // The dialog receives the current _assetIds.
            selectList = new eam_scrap_selectList(this._assetIds);
            if (selectList.ShowDialog() == DialogResult.OK)
            {
                //指定目标字符串
                string[] arr = selectList.SelectIds.Split(',');
                if (arr.Length > 0)
                {
                    // New ids go in front and stray commas are trimmed. For example, the selection
                    // "4,5" with "1,2" gives "4,5,1,2".
                    _assetIds = string.Join(",", arr) + "," + _assetIds;
                    _assetIds = _assetIds.Trim(',');
                    for (int i = 0; i < arr.Length; i++)
                    {
                        // The selected ids are also recorded in cjIds so that a later scan or
                        // delete, which rebuilds from cjIds, keeps them.
                        if (!cjIds.Contains(arr[i]))
                        {
                            cjIds.Add(arr[i], arr[i]);
                        }
                    }
                    // With no order key this rebinds straight from _assetIds.
                    BindGridView();
                }
            }
            selectList.Dispose();
        }

        /// <summary>
        /// 删除资产
        /// </summary>
        private void delBtn_Click(object sender, EventArgs e)
        {
            //获取选中的id集合
            string selectedIds = GetSelectedId();

            //资产id
            string[] delIds = selectedIds.Split(',');
            // Each ticked id is removed from every list that can feed _assetIds. Example:
            // _assetIds "4,5,1,2", _beforeassetIds "1,2" and ticks on 5 and 1 leave "2" before and
            // {4} in cjIds, so _assetIds becomes "4,2".
            string[] assetIdArr = _assetIds.Split(',');
            string[] beforeAssetIdArr = _beforeassetIds.Split(',');
            //插入数/组
            ArrayList remainingIds = new ArrayList(assetIdArr);
            ArrayList remainingBeforeIds = new ArrayList(beforeAssetIdArr);
            //遍历资产id
            for (int i = 0; i < delIds.Length; i++)
            {
                //遍历插入数组
                for (int j = 0; j < assetIdArr.Length; j++)
                {
                    if (delIds[i] == assetIdArr[j])
                    {
                        remainingIds.Remove(delIds[i]);
                        cjIds.Remove(delIds[i]);
                        htIds.Remove(delIds[i]);
                        remainingBeforeIds.Remove(delIds[i]);
                    }
                }
            }
            _beforeassetIds = string.Join(",", (string[])remainingBeforeIds.ToArray(typeof(string)));
            // The list is rebuilt from the two sources; Trim removes the comma left when either of
            // them is empty.
            this._assetIds = (this.GetSelectedIdByCj() + "," + this._beforeassetIds).Trim(',');
            BindGridView();
        }

        /// <summary>
        /// 打印报表
        /// </summary>
        private void btnReport_Click(object sender, EventArgs e)
        {
            string scrapId = _strOrderId;
            string assetIds = _assetIds;
            // Printing needs both a saved order key and a non-empty asset list.
            if (!string.IsNullOrEmpty(scrapId) && !string.IsNullOrEmpty(assetIds))
            {
                ViewReportScrap(scrapId);
            }
        }

        //报表打印
        private void ViewReportScrap(string scrapId)
        {
            if (!string.IsNullOrEmpty(scrapId))
            {
                FastReport.Report reportPublics = new FastReport.Report();
                DataSet ds = new DataSet();
                ScrapBLL scrapBLL = new ScrapBLL();
                ds = scrapBLL.GetScrapReport(scrapId);
                //报表加载
                String sysRootPath = Callemex.Utils.Common.SysRootPath();
                // The template is read from the report folder under the system root; it must
                // define bands named Data1 and Data2, otherwise the as-casts give null and the
                // DataSource assignments throw.
                string rptName = sysRootPath + "report\\scrapReport.frx";
                reportPublics.Load(rptName);

                // Both tables from GetScrapReport are registered and enabled under the names the
                // template uses.
                reportPublics.RegisterData(ds.Tables["scrap"], "scrap");
                reportPublics.RegisterData(ds.Tables["asset"], "asset");

                reportPublics.GetDataSource("scrap").Enabled = true;
                reportPublics.GetDataSource("asset").Enabled = true;

                // Relations are refreshed after registration so that links between the two
                // registered tables are picked up.
                reportPublics.Dictionary.UpdateRelations();
                FastReport.DataBand masterBand = reportPublics.FindObject("Data1") as FastReport.DataBand;
                // Data1 is bound to the order header and Data2 to its assets.
                masterBand.DataSource = reportPublics.GetDataSource("scrap");
                FastReport.DataBand detailBand = reportPublics.FindObject("Data2") as FastReport.DataBand;
                detailBand.DataSource = reportPublics.GetDataSource("asset");
                reportPublics.Show();
                reportPublics.Dispose();

            }
        }

    }

}
