/*
 * Provides the edit form for one draw (apply) record: the header fields (user, department,
 * address, purpose, memo) and the list of assets it covers. The asset list is kept as a
 * comma-separated id string in _assetIds. GetQueryClause turns that string into the query behind
 * the paged grid (BindGridView, BindAccessGrid, pager1_EventPaging). Assets are added by an Enter
 * lookup in txtacccode or through the select dialog, both recorded in cjIds, and removed by delBtn
 * using the rows checked in htIds. Save sends the header and _assetIds to ApplyBLL, keeps the
 * returned record id and raises rl. Attachments and the printed report need a saved record id.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Callemex.Interface;
using Callemex.Asm.Message;
using Callemex.Message;
using System.Collections;
using System.IO;
namespace Callemex.Asm.WinForm
{
    public partial class eam_apply_edit : System.Windows.Forms.Form
    {
        /// <summary>
        /// 得到资产字段参数
        /// </summary>
        private System.String _assetIds;
        /// <summary>
        /// Holds the ids passed to the constructor. The lookup and delete rebuilds append them
        /// after the ids in cjIds, and delBtn removes deleted ids from this list too.
        /// </summary>
        private System.String _beforeassetIds;
        private System.String _operType;
        /// <summary>
        /// Empty for a new record. When it is set, by the constructor, InitEditInfo or a successful
        /// Save, BindGridView reloads the asset ids from the stored relations, and attachments and
        /// the report become available.
        /// </summary>
        private System.String _strOrderId;
        private string strQueryClause = string.Empty;
        /// <summary>
        /// Attachment type code. It is passed unchanged to the attachment list dialog and to the
        /// attachment query in ShowAttach.
        /// </summary>
        private string _attachType = "006006";
        //记录新加入的资产
        private System.Collections.Hashtable cjIds = new Hashtable();
        //记录选中的资产
        private System.Collections.Hashtable htIds = new Hashtable();
        /// <summary>
        /// rl is raised after every Save that gets past validation without throwing, whether or not
        /// the save succeeded, so a caller can refresh its own list.
        /// </summary>
        public delegate void ReturnListid();
        public event ReturnListid rl;
        /// <summary>
        /// Binds the grid without calling initializePage, so the id fields stay null and the header
        /// inputs are neither cleared nor filled.
        /// </summary>
        public eam_apply_edit()
        {
            InitializeComponent();
            BindGridView();
        }
        /// <summary>
        /// The grid uses only its designer columns. initializePage must run before BindGridView,
        /// because InitEditInfo may replace _strOrderId with the stored drawRecId, which
        /// BindGridView then uses to reload the asset ids.
        /// </summary>
        public eam_apply_edit(System.String orderId,System.String assetIds, System.String operType)
        {
            InitializeComponent();
            _assetIds = assetIds;
            _operType = operType;
            _strOrderId = orderId;
            _beforeassetIds = assetIds;
            this.dataGridView1.AutoGenerateColumns = false;
            initializePage();
            // An existing record opens in view mode: the report button is shown and the add,
            // delete and code-entry controls are hidden. This is the same state Save sets after a
            // successful save.
            if (orderId != "")
            {
                this.btnReport.Visible = true;
                this.addBtn.Visible = false;
                this.delBtn.Visible = false;
                this.txtacccode.Visible = false;
                this.label1.Visible = false;
            }
            this.BindGridView();
        }
        /// <summary>
        /// 选择使用人
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pbSelUser_Click(object sender, EventArgs e)
        {
            // Opens the shared range selector in person mode, preloaded with the current name and
            // id. Only a single selected id is accepted.
            string sysUserType = "0"; //表示人员选择
            Callemex.SysLogin.WinForm.sys_range_select objSysUserSelect = new Callemex.SysLogin.WinForm.sys_range_select(sysUserType, this.txtUserName.Text, this.hid_txtUserId.Text.Trim());
            DialogResult returnFlag = objSysUserSelect.ShowDialog();
            if (returnFlag == DialogResult.OK)
            {
                string[] sIds, sNames;
                sIds = objSysUserSelect.SelectIds.Split(',');
                sNames = objSysUserSelect.SelectNames.Split(',');
                // More than one element after splitting on commas means several people were
                // chosen. In that case the fields stay unchanged, but focus still moves on. An
                // empty SelectIds splits to one element and is accepted, which clears the user
                // fields.
                if (sIds.Length > 1)
                {
                    MessageBox.Show("使用人员只能选一人，请重新选择！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    this.hid_txtUserId.Text = objSysUserSelect.SelectIds;
                    this.txtUserName.Text = objSysUserSelect.SelectNames;
                    //获取部门
                    if (!string.IsNullOrEmpty(this.hid_txtUserId.Text.Trim()))
                    {
                        List<MsDept> msDepts = new List<MsDept>();
                        // The department is filled from the first department returned for the
                        // chosen user. If none is returned, the department fields keep their
                        // previous values.
                        msDepts = new Callemex.Interface.SysCommonInterface().GetDeptInfoByUserIds(this.hid_txtUserId.Text.Trim());
                        if (msDepts != null && msDepts.Count > 0)
                        {
                            this.hid_txtDeptId.Text = msDepts[0].deptId;
                            this.txtDeptName.Text = msDepts[0].deptName;
                        }
                    }
                }
                //将指针移到下一个输入框
                this.pbSelDept.Focus();
            }
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here
            // after its results have been read.
            objSysUserSelect.Dispose();
        }

        private void pbSelDept_Click(object sender, EventArgs e)
        {
            // Same pattern as the user picker, in department mode. The single selected name is
            // trimmed before it is shown.
            string sysUserType = "1"; //表示部门选择
            Callemex.SysLogin.WinForm.sys_range_select objSysUserSelect = new Callemex.SysLogin.WinForm.sys_range_select(sysUserType, this.txtDeptName.Text, this.hid_txtDeptId.Text.Trim());
            DialogResult returnFlag = objSysUserSelect.ShowDialog();
            if (returnFlag == DialogResult.OK)
            {
                string[] sIds, sNames;
                sIds = objSysUserSelect.SelectIds.Split(',');
                sNames = objSysUserSelect.SelectNames.Split(',');
                if (sIds.Length > 1)
                {
                    MessageBox.Show("使用部门只能选一个，请重新选择！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    this.hid_txtDeptId.Text = objSysUserSelect.SelectIds;
                    this.txtDeptName.Text = objSysUserSelect.SelectNames.Trim();
                }
                //将指针移到下一个输入框
                this.txtYongtu.Focus();
            }
            objSysUserSelect.Dispose();
        }

        /// <summary>
        /// "1" is passed on to Save as isCheck. Save also uses it to decide which button to disable
        /// after success.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            this.Save("1");
        }

        private void btnConfirm_Click(object sender, EventArgs e)
        {
            // "2" is passed on to Save as isCheck. After a successful save it disables the confirm
            // button instead of the save button.
            this.Save("2");
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void dataGridView1_MouseMove(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Clears the first row's default selection and applies the shared grid style. Setting
        /// KeyPreview lets the form's KeyDown see keys before the focused control does.
        /// </summary>
        private void eam_apply_edit_Load(object sender, EventArgs e)
        {
            if (dataGridView1.Rows.Count > 0)
            {
                dataGridView1.Rows[0].Selected = false;
            }
            SetControlStyle setCs = new SetControlStyle();
            setCs.SetGridViewStyle(ref this.dataGridView1);
            this.txtacccode.Focus();

            this.KeyPreview = true;  //允许窗体捕获键盘按键事件
            this.KeyDown += new KeyEventHandler(eam_apply_edit_KeyDown);
        }
        /// <summary>
        /// When Enter is pressed in the code box, its text is selected so the next entry replaces
        /// it. The Text itself is unchanged, so the KeyPress lookup still reads the code just
        /// entered.
        /// </summary>
        void eam_apply_edit_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && txtacccode.Focused == true)
            {
                txtacccode.SelectAll();
                txtacccode.Focus();
            }
        }
        private void txtacccode_KeyPress(object sender, KeyPressEventArgs e)
        {
            // KeyChar 13 is Enter. Single quotes in the code are doubled before the code is
            // embedded in the query text.
            if (e.KeyChar == 13)  //按回车将触发查询
            {
                AssetBLL assetBLL = new AssetBLL();
                MsQuery msQuery = new MsQuery();
                msQuery.queryText = msQuery.queryText + " ASM_A1_20='" + txtacccode.Text.Replace("'", "''") + "' and ASM_A1_90=1 ";
                DataSet ds = assetBLL.GetAssetList(msQuery);
                string assetId = "";
                string status = "";
                // If no row matches, Rows[0] throws and the exception is caught. assetId then
                // stays "", so the check below skips the whole lookup.
                try
                {
                    assetId = ds.Tables[0].Rows[0]["assetId"].ToString();
                    status = ds.Tables[0].Rows[0]["status"].ToString();
                }
                catch
                {

                }
                // Only a found asset whose status equals "001001" is added. Any other status is
                // ignored without a message.
                if (assetId != "" && status == "001001")
                {
                    string cjAssetId = ds.Tables[0].Rows[0]["assetId"].ToString();
                    string cjAssetCode = ds.Tables[0].Rows[0]["assetCode"].ToString();
                    string cjZhanyongName = ds.Tables[0].Rows[0]["dic7Name"].ToString();
                    string cjFrozenCode = ds.Tables[0].Rows[0]["dic3"].ToString();
                    string cjQuantity = ds.Tables[0].Rows[0]["quantity"].ToString();
                    // Keyed by asset id, so entering the same code twice adds it only once. The
                    // value joins the code, dic7Name, dic3, quantity and status, but later code
                    // reads only the keys.
                    if (!cjIds.Contains(cjAssetId))
                        cjIds.Add(cjAssetId, cjAssetId + "," + cjAssetCode + "," + cjZhanyongName + "," + cjFrozenCode + "," + cjQuantity + "," + status);
                    MsQuery gridQuery = new MsQuery();
                    // Rebuilds the list with the new ids first. For a new record with
                    // _beforeassetIds "5,6" and cjIds {9}, the result is "9,5,6". For a saved
                    // record the ids in cjIds are put in front of the current _assetIds.
                    if (_strOrderId == "")
                    {
                        if (_beforeassetIds == "")
                        {
                            _assetIds = GetSelectedIdByCj();
                        }
                        else
                        {
                            _assetIds = GetSelectedIdByCj() + "," + _beforeassetIds;
                        }
                    }
                    else
                    {
                        _assetIds = GetSelectedIdByCj() + "," + _assetIds;
                    }
                    gridQuery.queryText = gridQuery.queryText + " ASM_A1_10 in (" + _assetIds + ") and ASM_A1_90=1";
                    // The grid's DataSource is set to null before Rows.Clear, because a
                    // DataGridView throws if Rows.Clear is called while it is data-bound.
                    this.dataGridView1.DataSource = null;
                    this.dataGridView1.Rows.Clear();
                    // Uses the overload that takes this query, with page size 20. Later paging
                    // through pager1_EventPaging rebuilds its query from GetQueryClause instead.
                    this.BindGridView(gridQuery);
                }
            }
        }

        /// <summary>
        /// Header clicks have a negative row index and are ignored. A link cell opens the asset
        /// detail view. A checkbox cell adds the row to htIds or removes it.
        /// </summary>
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;
            Rectangle rect;
            rect = new Rectangle();
            rect = Screen.GetWorkingArea(this);
            AssetBLL aBll = new AssetBLL();
            DataGridViewColumn dgvColumn = dataGridView1.Columns[e.ColumnIndex];
            string assertCode = string.Empty;
            string assertId = string.Empty;
            string strAssetCode = string.Empty;
            // assetId and assetCode are read for every clicked column, so the grid must have
            // columns with these names and non-null values.
            assertId = dataGridView1.Rows[e.RowIndex].Cells["assetId"].Value.ToString();
            strAssetCode = dataGridView1.Rows[e.RowIndex].Cells["assetCode"].Value.ToString();

            if (dgvColumn is DataGridViewLinkColumn)
            {
                assertCode = this.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                Callemex.Asm.WinForm.eam_mgtframe_view dlg = null;

                dlg = new Callemex.Asm.WinForm.eam_mgtframe_view(assertId);
                if (null != dlg)
                {
                    // Sized to 80% of the screen's working height and 65% of its width. For an 800
                    // by 1000 working area the dialog is 640 high and 650 wide.
                    dlg.Height = (int)(rect.Height * 0.8);
                    dlg.Width = (int)(rect.Width * 0.65);
                    dlg.ShowDialog();
                    dlg.Dispose();
                }
            }
            else if (dgvColumn is DataGridViewCheckBoxColumn)
            {
                DataGridViewCheckBoxCell chkCell = this.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewCheckBoxCell;
                string isSelected;
                // EditedFormattedValue holds the checkbox's pending state while the cell is still
                // being edited, so it shows the new tick as "True" or "False" before the value is
                // committed.
                isSelected = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue.ToString();
                if (isSelected.Equals("True") && !htIds.Contains(assertId))
                {
                    htIds.Add(assertId, assertId + "," + strAssetCode);
                }
                else if (isSelected.Equals("False") && htIds.Contains(assertId))
                {
                    htIds.Remove(assertId);
                }
            }
        }

        private void linkAttach_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Attachments hang off the record id, so an unsaved form refuses. After the attachment
            // dialog closes, the links are rebuilt to show any uploads.
            if (string.IsNullOrEmpty(this._strOrderId))
            {
                MessageBox.Show("保存单据后才能上传附件！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            Callemex.Common.WinForm.attach_info_list attachlist = new Callemex.Common.WinForm.attach_info_list(this._attachType, this._strOrderId);
            if (null != attachlist)
            {
                attachlist.ShowDialog();
                attachlist.Dispose();
            }
            ShowAttach(this._strOrderId, this._attachType);

        }

        /// <summary>
        /// The assetId parameter receives the record id here. The panel is cleared and refilled
        /// with one LinkLabel per attachment; each label's Tag holds its MsAttach for the click
        /// handler.
        /// </summary>
        private void ShowAttach(string assetId, string attachType)
        {
            flowLayoutPanel1.Controls.Clear();
            //获取附件
            MsAttach m_Attach = new MsAttach();
            // The $$name$$ placeholders are passed to GetAttaches unchanged, together with the
            // attachment type and the record id.
            m_Attach.queryText = "$$attachType$$='" + attachType + "' AND $$actRecId$$=" + assetId;
            Callemex.Interface.AttachInterface attachInt = new Callemex.Interface.AttachInterface();
            List<MsAttach> msAttachs = attachInt.GetAttaches(m_Attach);
            if (msAttachs != null && msAttachs.Count > 0)
            {
                LinkLabel linkLabel = null;
                foreach (MsAttach attach in msAttachs)
                {
                    linkLabel = new LinkLabel();
                    linkLabel.Name = attach.fileName + "_" + attach.recId;
                    linkLabel.Text = attach.fileName;
                    linkLabel.Tag = attach;
                    linkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(attachLink_LinkClicked);
                    flowLayoutPanel1.Controls.Add(linkLabel);
                    linkLabel = null;
                }
            }
        }

        /// <summary>
        /// Downloads an attachment by copying the stored file to a path the user picks. If the
        /// stored file does not exist, nothing happens. Any exception, including a stored name
        /// without a dot, is shown in a message box.
        /// </summary>
        private void attachLink_LinkClicked(object sender, EventArgs e)
        {
            try
            {
                LinkLabel linkLabel = (LinkLabel)sender;
                MsAttach msAttach = (MsAttach)linkLabel.Tag;
                string uploadPath = getUpLoadPath(msAttach);
                if (File.Exists(uploadPath))
                {
                    int startIndex = msAttach.folderPath.LastIndexOf("/") + 1;
                    int folderPathLength = msAttach.folderPath.Length;
                    // Takes the last segment of folderPath, then swaps its base name for the
                    // display name and keeps the extension. folderPath "/upload/a1b2.pdf" with
                    // fileName "contract" gives "a1b2.pdf", then "contract.pdf", and the filter
                    // "pdf|*.pdf".
                    string fileName = msAttach.folderPath.Substring(startIndex, folderPathLength - startIndex);
                    string fileNameReplace = fileName.Replace(fileName.Substring(0, fileName.LastIndexOf(".")), msAttach.fileName);

                    #region 附件下载
                    SaveFileDialog sfd = new SaveFileDialog();
                    string filetype = fileName.Substring(fileName.LastIndexOf(".") + 1);
                    sfd.Title = "保存";
                    sfd.Filter = filetype + "|*." + filetype;
                    sfd.FileName = fileNameReplace;
                    if (sfd.ShowDialog() == DialogResult.OK)
                    {
                        try
                        {
                            string destFileName = sfd.FileName;
                            // File.Copy without the overwrite flag throws if the target exists, so
                            // an existing target file is deleted first.
                            if (File.Exists(destFileName))
                            {
                                File.Delete(destFileName);
                            }
                            File.Copy(uploadPath, destFileName);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    sfd.Dispose();
                    #endregion
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// 附件打开路径
        /// </summary>
        /// <param name="msAttach"></param>
        /// <returns></returns>
        private string getUpLoadPath(MsAttach msAttach)
        {
            // The path is the system root path joined directly to the stored folderPath, with no
            // separator added. The folderPath must supply whatever separator the joined path
            // needs.
            string ctlPath = Callemex.Utils.Common.SysRootPath(); //网站根目录
            //数据库保存路径
            string path = msAttach.folderPath;
            string fileName = msAttach.fileName;
            string uploadPath = ctlPath + path;
            return uploadPath;
        }

        #region 辅助方法 AssetMagFacade

        /// <summary>
        /// An empty id resets the header inputs for a new record. Otherwise the stored header is
        /// loaded.
        /// </summary>
        private void initializePage()
        {
            if (string.IsNullOrEmpty(_strOrderId))
            {
                ClearFiled();
            }
            else
            {
                InitEditInfo();
            }
        }

        /// <summary>
        /// Loads the record whose id equals _strOrderId and copies the first match into the inputs.
        /// Doubled quotes in the stored text are turned back into single quotes. Any failure, such
        /// as a null stored text, is shown as a message.
        /// </summary>
        private void InitEditInfo()
        {
            try
            {
                ApplyBLL aBll = new ApplyBLL();
                MsQuery msQuery = new MsQuery();
                msQuery.queryText = "$$applyId$$ in (" + this._strOrderId + ")";
                List<MsDraw> applyList = aBll.GetApplyObject(msQuery);
                if (applyList != null && applyList.Count > 0)
                {
                    MsDraw msDraw = applyList[0];
                    this._strOrderId = msDraw.drawRecId;
                    this.txtUserName.Text = msDraw.drawUserName;
                    this.hid_txtUserId.Text = msDraw.drawUserId;
                    this.txtDeptName.Text = msDraw.drawDeptName;
                    this.hid_txtDeptId.Text = msDraw.drawDeptId;
                    this.txtAddress.Text = msDraw.string230.Replace("''", "'");
                    this.txtYongtu.Text = msDraw.string130.Replace("''", "'");
                    this.txtMeno.Text = msDraw.drawMemo.Replace("''", "'");
                    ShowAttach(this._strOrderId, this._attachType);
                }
                aBll = null;
                msQuery = null;
                applyList = null;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Resets the record id to an empty string, not null. Other code compares _strOrderId with
        /// "".
        /// </summary>
        private void ClearFiled()
        {
            this._strOrderId = string.Empty;
            this.txtUserName.Text = string.Empty;
            this.hid_txtUserId.Text = string.Empty;
            this.txtDeptName.Text = string.Empty;
            this.hid_txtDeptId.Text = string.Empty;
            this.txtYongtu.Text = string.Empty;
            this.txtAddress.Text = string.Empty;
            this.txtMeno.Text = string.Empty;
        }
        /// <summary>
        /// For a saved record, _assetIds is replaced by the asset ids in the stored relations; rows
        /// 3 and 7 give "3,7". If there are no relations, the in-memory list is kept. The grid then
        /// goes to page 1 with page size 10.
        /// </summary>
        private void BindGridView()
        {
            try
            {
                //根据申请单Id查询对应的资产信息
                if (!string.IsNullOrEmpty(this._strOrderId))
                {
                    ApplyBLL aBll = new ApplyBLL();
                    StringBuilder sb = new StringBuilder();
                    DataTable dt = aBll.GetRelationInfoByApplyIds(this._strOrderId);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            // A comma goes in front of every id except the first, so the list
                            // never starts with a comma.
                            string separator = string.IsNullOrEmpty(sb.ToString()) ? "" : ",";
                            string strRecId = separator + dt.Rows[i]["assetsId"].ToString();
                            sb.Append(strRecId);
                        }
                        this._assetIds = sb.ToString();
                    }
                    aBll = null;
                    sb = null;
                    dt = null;
                }
                AssetBLL assBLL = new AssetBLL();
                this.pager1.PageCurrent = 1;
                this.pager1.PageSize = 10;
                this.pager1.Bind();
                MsQuery msQuery = GetQueryClause();
                string strTable = assBLL.GetAssetListSQL(msQuery);
                string strQueryField = "*";
                string strPk = "assetId";
                string strQueryCondition = "";
                this.BindAccessGrid(strTable, strQueryField, strPk, strQueryCondition);
                assBLL = null;
                msQuery = null;
                // Rebinding drops the checkbox states, so the checked set is emptied to match the
                // grid.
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
                AssetBLL assBLL = new AssetBLL();
                this.pager1.PageCurrent = 1;
                this.pager1.PageSize = 20;
                this.pager1.Bind();
                string strTable = assBLL.GetAssetListSQL(msQuery);
                string strQueryField = "*";
                string strPk = "assetId";
                string strQueryCondition = "";
                this.BindAccessGrid(strTable, strQueryField, strPk, strQueryCondition);
                // As with the other overload, the checked set is emptied after rebinding, because
                // the rebound grid shows no ticks.
                htIds.Clear();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion

        #region 数据与页面操作

        /// <summary>
        /// The steps run in order: the confirm prompt, then a required department, then at least
        /// one grid row. Any failed step returns before anything is sent.
        /// </summary>
        private void Save(string btnType)
        {
            try
            {
                MessageBoxButtons messButton = MessageBoxButtons.OKCancel;
                DialogResult confirm = MessageBox.Show("是否确认领用?", "提示", messButton);
                if (confirm == DialogResult.Cancel)
                {
                    return;
                }
                if (string.IsNullOrEmpty(this.hid_txtDeptId.Text.Trim()))
                {
                    MessageBox.Show("请选择领用部门！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // This counts the grid rows on the page shown, not the entries in _assetIds.
                if (dataGridView1.Rows.Count == 0)
                {
                    MessageBox.Show("请添加资产！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                //组织保存的业务信息
                MsDraw msDraw = new MsDraw();

                msDraw.drawRecId = this._strOrderId;
                // A blank user is sent as "0". The department cannot be blank, because it was
                // checked above.
                msDraw.drawUserId = string.IsNullOrEmpty(this.hid_txtUserId.Text.Trim()) ? "0" : this.hid_txtUserId.Text.Trim();
                msDraw.drawDeptId = this.hid_txtDeptId.Text.Trim();
                // The date is the local time, formatted by the current culture.
                msDraw.drawDt = System.DateTime.Now.ToString();
                msDraw.string230 = this.txtAddress.Text.Trim();
                msDraw.string130 = this.txtYongtu.Text.Trim();
                msDraw.drawMemo = this.txtMeno.Text.Trim();
                msDraw.isCheck = btnType;
                MsDrawRel msDrawRel = new MsDrawRel();
                msDrawRel.assetIds = this._assetIds;
                msDraw.drawRel = msDrawRel;
                MsResult msResult = new MsResult();
                //保存业务信息
                ApplyBLL appBLL = new ApplyBLL();
                msResult = appBLL.SaveDrawInfo(msDraw);
                // A positive inum means a record was written, and resultNum is kept as its id.
                // Later saves therefore update that record, and attachments and the report become
                // available.
                if (msResult.inum > 0)
                {
                    this._strOrderId = msResult.resultNum;
                }
                MessageBox.Show(msResult.resultMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // After success the form switches to view mode and only the button that was used
                // is disabled. The other button stays active, so the record can be saved again
                // with the other value.
                if (msResult.resultBool)
                {
                    this.btnReport.Visible = true;
                    this.addBtn.Visible = false;
                    this.delBtn.Visible = false;
                    this.txtacccode.Visible = false;
                    this.label1.Visible = false;
                    if (btnType == "1")
                        this.btnSave.Enabled = false;
                    if (btnType == "2")
                        this.btnConfirm.Enabled = false;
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

        #region 分页及查询
        /// <summary>
        /// Pager callback. It rebuilds the query from the current _assetIds, binds the page that
        /// pager1 now points to, and returns the total row count.
        /// </summary>
        int pager1_EventPaging(Callemex.UserControlPager.EventPagingArg e)
        {
            AssetBLL assBLL = new AssetBLL();
            MsQuery msQuery = GetQueryClause();
            string strTable = assBLL.GetAssetListSQL(msQuery);
            string strQueryField = "*";
            string strPk = "assetId";
            string strQueryCondition = "";

            return BindAccessGrid(strTable, strQueryField, strPk, strQueryCondition);
        }

        private MsQuery GetQueryClause()
        {
            MsQuery msQuery = new MsQuery();
            // An empty list becomes "in (0)", so the query text stays valid and matches only an
            // asset with id 0.
            if (_assetIds != "")
            {
                msQuery.queryText = " ASM_A1_10 in (" + this._assetIds + ")";
            }
            else
            {
                msQuery.queryText = " ASM_A1_10 in (0)";
            }
            msQuery.tableName = "ASM_A1";
            // The table name and the rangType code are set on every query, together with the id
            // filter.
            msQuery.rangType = "028001";
            return msQuery;
        }
        /// <summary>
        /// Reads the page size and index from pager1, fetches that page, and binds the first table
        /// through pager1's bindingSource. The navigator and the grid therefore share one source.
        /// The total count comes from a second call to PageDataBLL.
        /// </summary>
        protected int BindAccessGrid(string strTableName, string strQueryField, string strPk, string strQueryCondition)
        {
            Callemex.UserControlPager.PageParams objPageInfo = new Callemex.UserControlPager.PageParams();

            objPageInfo.PageSize = this.pager1.PageSize;
            objPageInfo.PageIndex = this.pager1.PageCurrent;
            objPageInfo.TableName = strTableName;
            objPageInfo.QueryFieldName = strQueryField;
            objPageInfo.QueryCondition = strQueryCondition;
            objPageInfo.PrimaryKey = strPk;
            Callemex.UserControlPager.PageDataBLL objPageDataBLL = new Callemex.UserControlPager.PageDataBLL();

            DataSet ds = objPageDataBLL.QueryDataTable(objPageInfo);
            System.Data.DataTable dt = ds.Tables[0];

            // The grid's DataSource is cleared before the bindingSource gets the new table, so the
            // grid fully rebinds to it.
            this.dataGridView1.DataSource = null;
            this.pager1.bindingSource.DataSource = dt;
            this.pager1.bindingNavigator.BindingSource = this.pager1.bindingSource;
            this.dataGridView1.DataSource = this.pager1.bindingSource;
            return objPageDataBLL.GetTotalCount(objPageInfo);
        }
        #endregion
        /// <summary>
        /// Joins the keys of htIds with commas, which gives "" when nothing is checked. Hashtable
        /// order is not defined, so the ids come out in no fixed order.
        /// </summary>
        private string GetSelectedId()
        {
            string strRecId = string.Empty;
            StringBuilder sb = new StringBuilder();
            if (htIds != null && htIds.Count > 0)
            {
                string separator = ",";
                foreach (DictionaryEntry d in htIds)
                {
                    sb.Append(string.IsNullOrEmpty(sb.ToString()) ? d.Key.ToString() : (separator + d.Key.ToString()));
                }
                strRecId = sb.ToString().Trim(',');
            }
            return strRecId;
        }
        /// <summary>
        /// Same as GetSelectedId but over cjIds. Its result is placed in front of the other ids
        /// whenever the list is rebuilt.
        /// </summary>
        private string GetSelectedIdByCj()
        {
            string strRecId = string.Empty;
            StringBuilder sb = new StringBuilder();
            if (cjIds != null && cjIds.Count > 0)
            {
                string separator = ",";
                foreach (DictionaryEntry d in cjIds)
                {
                    sb.Append(string.IsNullOrEmpty(sb.ToString()) ? d.Key.ToString() : (separator + d.Key.ToString()));
                }
                strRecId = sb.ToString().Trim(',');
            }
            return strRecId;
        }
        /// <summary>
        /// The picker gets the current list. The ids it returns are put in front and the edge
        /// commas are trimmed. Choosing "4,5" with _assetIds "3" gives "4,5,3". With an empty list,
        /// "4,5," is trimmed to "4,5".
        /// </summary>
        private void addBtn_Click(object sender, EventArgs e)
        {
            this.dataGridView1.ClearSelection();
            Callemex.Asm.WinForm.apply.eam_apply_selectList applyListSelect = null;
            applyListSelect = new Callemex.Asm.WinForm.apply.eam_apply_selectList(_assetIds);
            if (applyListSelect.ShowDialog() == DialogResult.OK)
            {
                string[] sIds = applyListSelect.SelectIds.Split(',');
                if (sIds.Length > 0)
                {
                    _assetIds = string.Join(",", sIds) + "," + _assetIds;
                    _assetIds = _assetIds.Trim(',');
                    for (int i = 0; i < sIds.Length; i++)
                    {
                        // New ids are recorded in cjIds so that the lookup and delete rebuilds
                        // keep them.
                        if (!cjIds.Contains(sIds[i]))
                        {
                            cjIds.Add(sIds[i], sIds[i]);
                        }
                    }
                    // The parameterless overload binds from GetQueryClause, so the grid shows the
                    // updated _assetIds from page 1.
                    this.BindGridView();
                }
            }
            applyListSelect.Dispose();
        }

        /// <summary>
        /// Each checked id found in the list is removed from cjIds, htIds and the original ids. The
        /// list is then rebuilt as cjIds followed by the remaining original ids. With cjIds {9},
        /// original ids "5,6" and 6 checked, the result is "9,5".
        /// </summary>
        private void delBtn_Click(object sender, EventArgs e)
        {
            string selectedIds = GetSelectedId();
            string[] delIds = selectedIds.Split(',');
            string[] strIds = _assetIds.Split(',');
            string[] strBeforeIds = _beforeassetIds.Split(',');
            ArrayList remainingIds = new ArrayList(strIds);
            ArrayList remainingBeforeIds = new ArrayList(strBeforeIds);
            for(int i=0;i<delIds.Length;i++)
            {
                for (int j = 0; j < strIds.Length; j++)
                {
                        if (delIds[i] == strIds[j])
                        {
                            remainingIds.Remove(delIds[i]);
                            cjIds.Remove(delIds[i]);
                            htIds.Remove(delIds[i]);
                            // ArrayList.Remove deletes only the first match of the id.
                            remainingBeforeIds.Remove(delIds[i]);
                        }
                }
            }
            _beforeassetIds = string.Join(",", (string[])remainingBeforeIds.ToArray(typeof(string)));
            this._assetIds =(GetSelectedIdByCj() + "," + _beforeassetIds).Trim(',');
            this.BindGridView();
        }

        private void btnReport_Click(object sender, EventArgs e)
        {
            string applyId = this._strOrderId;
            string assetsId = this._assetIds;
            // The report opens only when the record has been saved and its asset list is not
            // empty.
            if (!string.IsNullOrEmpty(applyId) && !string.IsNullOrEmpty(assetsId))
            {
                this.ViewReportApply(applyId);
            }
        }
        /// <summary>
        /// Loads the report template under the system root. It registers the "apply" and "asset"
        /// tables, enables them and refreshes the relations. It binds Data1 to apply and Data2 to
        /// asset before showing the report. The report is disposed once Show returns.
        /// </summary>
        private void ViewReportApply(string applyId)
        {
            if (!string.IsNullOrEmpty(applyId))
            {
                FastReport.Report report = new FastReport.Report();
                DataSet ds = new DataSet();
                ApplyBLL appBll = new ApplyBLL();
                ds = appBll.GetApplyReport(applyId);
                string startPath = Callemex.Utils.Common.SysRootPath();
                string path = startPath + "report\\applyReport.frx";
                report.Load(path);
                report.RegisterData(ds.Tables["apply"], "apply");
                report.RegisterData(ds.Tables["asset"], "asset");
                report.GetDataSource("apply").Enabled = true;
                report.GetDataSource("asset").Enabled = true;
                report.Dictionary.UpdateRelations();

                FastReport.DataBand masterBand = report.FindObject("Data1") as FastReport.DataBand;
                masterBand.DataSource = report.GetDataSource("apply");

                FastReport.DataBand detailBand = report.FindObject("Data2") as FastReport.DataBand;
                detailBand.DataSource = report.GetDataSource("asset");
                report.Show();
                report.Dispose();
            }
        }
    }
}
