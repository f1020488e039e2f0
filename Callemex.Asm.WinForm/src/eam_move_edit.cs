/*
 * Builds or edits one asset transfer order: the form collects a receiving user and department, a
 * storage location and a memo, and keeps the chosen assets as a comma-separated id string shown in
 * a paged grid. Ids come from the constructor, from barcode scans into txtacccode and from the add
 * dialog; both of the last two also record ids in cjIds, while ticked grid rows are tracked in
 * htIds for deletion. Every refresh turns _assetIds into a query through GetQueryClause and
 * fetches one page through BindAccessGrid, which pager1 also calls back on paging. Save sends the
 * header and id list to MoveBLL, keeps the returned order id, locks the editing controls and
 * raises rl; attachments and the report need that order id.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using FastReport;
using Callemex.Asm.Message;
using Callemex.Asm.WinForm.move;
using Callemex.Asm.WinForm.Properties;
using Callemex.Common.WinForm;
using Callemex.Interface;
using Callemex.Message;
using Callemex.SysLogin.WinForm;
using Callemex.UserControlPager;
using Callemex.Utils;

namespace Callemex.Asm.WinForm
{
    public partial class eam_move_edit : Form
    {
        /// <summary>
        /// Comma-separated asset ids currently listed and sent on save; GetQueryClause turns it
        /// into the IN list, and an empty string falls back to "in (0)".
        /// </summary>
        private String _assetIds;
        /// <summary>
        /// Ids passed to the constructor, kept apart so the scanner and delete paths can rebuild
        /// _assetIds as the cjIds keys plus these.
        /// </summary>
        private String _beforeassetIds;
        /// <summary>
        /// Passed unchanged to SaveFlitInfo; the value "8" also hides every editing control in the
        /// constructor.
        /// </summary>
        private String _operType;
        /// <summary>
        /// Ids of rows whose checkbox is ticked, keyed by asset id; cleared on every rebind, so
        /// ticks never survive a grid refresh.
        /// </summary>
        private Hashtable htIds = new Hashtable();
        private string strQueryClause = string.Empty;
        /// <summary>
        /// Attachment type code used both when opening the attachment list and when querying
        /// attachments for this order.
        /// </summary>
        private String _attachType = "006009";

        /// <summary>
        /// Empty for a new order; after InitEditInfo it holds the loaded record's flitRecId and
        /// after a successful save the returned resultNum.
        /// </summary>
        private String _strOrderId;
        /// <summary>
        /// Ids added by scanning or the add dialog; only the keys are read (by GetSelectedIdByCj),
        /// the values differ between the two paths.
        /// </summary>
        private Hashtable cjIds = new Hashtable();


        /// <summary>
        /// Leaves the id strings unset and binds nothing, so the grid stays empty.
        /// </summary>
        public eam_move_edit()
        {
            InitializeComponent();
        }

        public delegate void ReturnListid();
        /// <summary>
        /// Raised after every save attempt that reaches the server call, whether it succeeded or
        /// not, so a caller can reload its list.
        /// </summary>
        public event ReturnListid rl;

        /// <summary>
        /// An empty orderId means a new order. initializePage must run before BindGridView: it may
        /// replace _strOrderId with the stored flitRecId, which BindGridView then uses to reload
        /// the order's asset ids.
        /// </summary>
        public eam_move_edit(string orderId, string assetIds, string operType)
        {
            InitializeComponent();
            _assetIds = assetIds;
            _operType = operType;
            _strOrderId = orderId;
            _beforeassetIds = assetIds;
            // Only the designer columns appear; each binds to a result column through its
            // DataPropertyName.
            dataGridView1.AutoGenerateColumns = false;
            initializePage();
            // An existing order can no longer gain or lose assets, so the add, delete and scanner
            // controls are hidden and the report becomes available.
            if (orderId != "")
            {
                btnReport.Visible = true;
                addBtn.Visible = false;
                delBtn.Visible = false;
                txtacccode.Visible = false;
                label1.Visible = false;
                
            }
            // Applied after the order-id check, so it also hides the report button that check may
            // have shown.
            if (operType == "8")
            {
                btnReport.Visible = false;
                addBtn.Visible = false;
                delBtn.Visible = false;
                txtacccode.Visible = false;
                label1.Visible = false;

            }
            BindGridView();
        }

        private void eam_move_edit_Load(object sender, EventArgs e)
        {
            // The grid selects its first row on binding; clearing it keeps a first row from
            // looking chosen.
            if (dataGridView1.Rows.Count > 0)
            {
                dataGridView1.Rows[0].Selected = false;

            }
            

            SetControlStyle ctr = new SetControlStyle();
            ctr.SetGridViewStyle(ref dataGridView1);

            txtacccode.Focus();

            // With KeyPreview the form's KeyDown runs before the text box sees the key, so Enter
            // in the scanner box is handled here as well as in txtacccode_KeyPress.
            this.KeyPreview = true;
            this.KeyDown += new KeyEventHandler(eam_move_edit_KeyDown);
        }

        void eam_move_edit_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (txtacccode.Focused)
                {
                    // Selecting all text lets the next scan overwrite the previous code instead of
                    // appending to it.
                    txtacccode.Select(0, txtacccode.Text.Length);
                    txtacccode.Focus();
                }
            }
        }


        /// <summary>
        /// 扫描枪事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtacccode_KeyPress(object sender, KeyPressEventArgs e)
        {

            // Enter (char 13) marks the end of one scanned code.
            if (e.KeyChar == 13)
            {
                AssetBLL bll = new AssetBLL();
                MsQuery msq = new MsQuery();
                // Single quotes are doubled so the scanned text stays one literal inside the
                // clause.
                msq.queryText += " ASM_A1_20='" + txtacccode.Text.Replace("'", "''") + "'  and ASM_A1_90=1 ";
                DataSet dt = bll.GetAssetList(msq);
                String scannedId = "";
                String state = "";
                // When nothing matches, Rows[0] throws, both values stay empty and the scan is
                // ignored without a message.
                try
                {
                   scannedId= dt.Tables[0].Rows[0]["assetId"].ToString();
                   state = dt.Tables[0].Rows[0]["status"].ToString();
                }
                catch { }
                // Only an asset whose status equals "001002" is added; any other status is skipped
                // silently.
                if (scannedId != "" && state == "001002")
                {
                    string assetId = dt.Tables[0].Rows[0]["assetId"].ToString();
                    string assetCode = dt.Tables[0].Rows[0]["assetCode"].ToString();
                    string isZhanyong = dt.Tables[0].Rows[0]["dic7Name"].ToString();
                    string isFrozen = dt.Tables[0].Rows[0]["dic3"].ToString();
                    string quantity = dt.Tables[0].Rows[0]["quantity"].ToString();
                    // A repeated scan of the same asset adds nothing new, but the grid is still
                    // rebound.
                    if (cjIds.Contains(assetId) == false)
                    {
                        cjIds.Add(assetId, assetId + "," + assetCode + "," + isZhanyong + "," + isFrozen + "," + quantity + "," + state);
                    }
                    MsQuery gridQuery = new MsQuery();
                    // Example: cjIds keys 5 and 7 with constructor ids "3" give "5,7,3"; Hashtable
                    // order is unspecified, so the keys may come out in either order.
                    if (this._beforeassetIds == "")
                    {
                        this._assetIds = this.GetSelectedIdByCj();
                    }
                    else
                    {
                        this._assetIds = this.GetSelectedIdByCj() + "," + this._beforeassetIds;
                    }
                    gridQuery.queryText += " ASM_A1_10 in (" + this._assetIds + ") and ASM_A1_90=1";
                    // The binding is dropped first because Rows.Clear throws on a data-bound grid.
                    dataGridView1.DataSource = null;
                    this.dataGridView1.Rows.Clear();
                    // Binds with the scanner's own query, which also requires ASM_A1_90=1; later
                    // paging goes through GetQueryClause instead.
                    this.BindGridView(gridQuery);
                }



               
            }
        }

        /// <summary>
        /// 扫描枪获取selectId
        /// </summary>
        /// <returns></returns>
        private String GetSelectedIdByCj()
        {
            // Joins the cjIds keys with commas; returns an empty string when none were added.
            // Example: keys 4 and 9 give "4,9" or "9,4".
            string selectId = string.Empty;
            StringBuilder sb = new StringBuilder();
            if (cjIds != null && cjIds.Count > 0)
            {
                foreach (DictionaryEntry de in cjIds)
                {
                    sb.Append(string.IsNullOrEmpty(sb.ToString()) ? de.Key.ToString() : "," + de.Key.ToString());
                }
                selectId = sb.ToString().Trim(',');
            }
            return selectId;
        }


        private void pbSelUser_Click(object sender, EventArgs e)
        {
            // The picker is opened with "0" here and "1" for departments, plus the current name
            // and id so it can show the present choice.
            string gridTypes = "0";
            sys_range_select userSelect = new sys_range_select(gridTypes, txtUserName.Text, hid_txtUserId.Text.Trim());
            if (userSelect.ShowDialog() == DialogResult.OK)
            {
                // More than one id is rejected; an empty selection splits into one empty element,
                // so it passes and clears the user.
                string[] selIds = userSelect.SelectIds.Split(',');
                string[] selNames = userSelect.SelectNames.Split(',');
                //验证选择用户个数
                if (selIds.Length > 1)
                {
                    MessageBox.Show("接收人员只能选一人，请重新选择！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    hid_txtUserId.Text = userSelect.SelectIds;
                    txtUserName.Text = userSelect.SelectNames;
                    // A picked user also fills the receiving department with the first department
                    // returned for that user, overwriting any earlier department choice.
                    if (!string.IsNullOrEmpty(hid_txtUserId.Text.Trim()))
                    {
                        List<MsDept> lstDept = new List<MsDept>();
                        lstDept = new SysCommonInterface().GetDeptInfoByUserIds(hid_txtUserId.Text.Trim());
                        if (lstDept != null && lstDept.Count > 0)
                        {
                            hid_txtDeptId.Text = lstDept[0].deptId;
                            txtDeptName.Text = lstDept[0].deptName;
                        }
                    }



                }
                this.pbSelDept.Focus();
            }
            // ShowDialog does not dispose a form, so it is disposed here.
            userSelect.Dispose();
        }


        private void pbSelDept_Click(object sender, EventArgs e)
        {
            string gridTypes = "1";
            sys_range_select deptSelect = new sys_range_select(gridTypes, txtDeptName.Text, hid_txtDeptId.Text.Trim());
            if (deptSelect.ShowDialog() == DialogResult.OK)
            {
                string[] selIds = deptSelect.SelectIds.Split(',');
                string[] selNames = deptSelect.SelectNames.Split(',');
                //验证选择部门个数
                if (selIds.Length > 1)
                {
                    // Same one-item rule as for the user; the name is trimmed before display.
                    MessageBox.Show("接收部门只能选一个，请重新选择！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    hid_txtDeptId.Text = deptSelect.SelectIds;
                    txtDeptName.Text = deptSelect.SelectNames.Trim();
                }


            }
            deptSelect.Dispose();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // "1" and "2" go into isCheck and decide which button Save disables afterwards.
            Save("1");
        }

        private void btnConfirm_Click(object sender, EventArgs e)
        {
            Save("2");
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks have RowIndex -1 and are ignored.
            if (e.RowIndex < 0) { return; }
            //获取系统工作区大小,不包含任务栏
            Rectangle rect = new Rectangle();
            rect = Screen.GetWorkingArea(this);
            AssetBLL bll = new AssetBLL();
            System.Windows.Forms.DataGridViewColumn column = dataGridView1.Columns[e.ColumnIndex];
            string assetCode = string.Empty;
            string assetId = string.Empty;
            string assetName = string.Empty;
            assetId = dataGridView1.Rows[e.RowIndex].Cells["assetId"].Value.ToString();
            // Holds the asset code cell; it is the text stored alongside the id in htIds.
            assetName = dataGridView1.Rows[e.RowIndex].Cells["assetCode"].Value.ToString();
            // The code column opens the asset detail view; the checkbox column keeps htIds in step
            // with the tick.
            if (column is DataGridViewLinkColumn)
            {
                assetCode = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                //弹出资产详细框
                eam_mgtframe_view info = null;
                info = new eam_mgtframe_view(assetId);
                if (null != info)
                {
                    // Example: a 1920×1040 working area gives a view 1248 wide and 832 high.
                    info.Height = (int)(rect.Height * 0.8);
                    info.Width = (int)(rect.Width * 0.65);
                    info.ShowDialog();
                    info.Dispose();
                }
            }
            else if (column is DataGridViewCheckBoxColumn)
            {
                DataGridViewCheckBoxCell ck = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewCheckBoxCell;
                // During CellContentClick the checkbox Value is not yet committed, so
                // EditedFormattedValue is read to get the state just clicked.
                String val = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue.ToString();
                if (val.Equals("True") && !htIds.Contains(assetId))
                {
                    htIds.Add(assetId, assetId + "," + assetName);
                }
                else if (val.Equals("False") && htIds.Contains(assetId))
                {
                    htIds.Remove(assetId);
                }
            }
        }

        private void dataGridView1_MouseMove(object sender, MouseEventArgs e)
        {
        }

        private void linkAttach_Click(object sender, EventArgs e)
        {
            // Attachments hang off the order id, so a new order must be saved first.
            if (String.IsNullOrEmpty(_strOrderId))
            {
                MessageBox.Show("保存单据后才能上传附件！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            attach_info_list info = new attach_info_list(_attachType, _strOrderId);
            if (null != info)
            {

                info.ShowDialog();
                info.Dispose();
            }
            // Reloads the links after the dialog closes so added or removed files show up.
            ShowAttach(_strOrderId, _attachType);

        }


        /// <summary>
        /// The parameter receives the order id from both callers. Rebuilds the panel with one
        /// LinkLabel per attachment, each carrying its MsAttach in Tag for the download handler.
        /// </summary>
        private void ShowAttach(String assetId, String attachType)
        {
            flowLayoutPanel1.Controls.Clear();
            MsAttach msa = new MsAttach();
            //begin填入条件
            msa.queryText = "$$attachType$$='" + attachType + "' AND $$actRecId$$=" + assetId;
            //end填入条件
            //执行查询方法
            AttachInterface attachInterface = new AttachInterface();
            List<MsAttach> attaches = attachInterface.GetAttaches(msa);
            if (attaches != null && attaches.Count > 0)
            {
                LinkLabel linkLab = null;
                foreach (MsAttach item in attaches)
                {
                    //文件名亦是控件名称
                    linkLab = new LinkLabel();
                    // The record id is appended so two attachments with the same file name still
                    // get distinct control names.
                    linkLab.Name = item.fileName + "_" + item.recId;
                    linkLab.Text = item.fileName;
                    linkLab.Tag = item;
                    linkLab.LinkClicked += new LinkLabelLinkClickedEventHandler(attachLink_LinkClicked);
                    flowLayoutPanel1.Controls.Add(linkLab);
                    linkLab = null;
                }
            }

        }

        /// <summary>
        /// Copies a stored attachment to a place the user picks; if the stored file is missing
        /// nothing happens, and any error is shown as a warning.
        /// </summary>
        private void attachLink_LinkClicked(object sender, EventArgs e)
        {
            try
            {
                LinkLabel link = (LinkLabel)sender;
                MsAttach msAttach = (MsAttach)link.Tag;
                string filePath = getUpLoadPath(msAttach);
                //判断文件是否存在
                if (System.IO.File.Exists(filePath))
                {
                    int nameStart = msAttach.folderPath.LastIndexOf("/") + 1;
                    int pathLength = msAttach.folderPath.Length;
                    // Takes the last path segment of folderPath as the stored file name.
                    string fileName = msAttach.folderPath.Substring(nameStart, pathLength - nameStart);
                    // Keeps the stored extension but uses the display name. Example: folderPath
                    // "a/b/123.pdf" and fileName "contract" give "contract.pdf" and filter
                    // "pdf|*.pdf".
                    string newfileName = fileName.Replace(fileName.Substring(0, fileName.LastIndexOf(".")), msAttach.fileName);

                    //附件下载
                    SaveFileDialog saveDialog = new SaveFileDialog();
                    string fileType = fileName.Substring(fileName.LastIndexOf(".") + 1);
                    saveDialog.Title = "保存";
                    saveDialog.Filter = fileType + "|*." + fileType; //过滤文本的类型                
                    saveDialog.FileName = newfileName;            //获取或设置文件对话框中显示的默认文件名  
                    if (saveDialog.ShowDialog() == DialogResult.OK)
                    {
                        try
                        {
                            string userFilePath = saveDialog.FileName;
                            //如果有同名的文件，则删除
                            if (System.IO.File.Exists(userFilePath))
                            {
                                System.IO.File.Delete(userFilePath);
                            }
                            System.IO.File.Copy(filePath, userFilePath);
                        }
                        catch (Exception oe)
                        {
                            MessageBox.Show(oe.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    saveDialog.Dispose();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }

        /// <summary>
        /// 附件所在的完整路径
        /// </summary>
        private string getUpLoadPath(MsAttach msAttach)
        {
            // Root and folderPath are joined with no separator, so folderPath must supply its own
            // leading separator.
            string sysroot = Callemex.Utils.Common.SysRootPath();
            string folderPath = msAttach.folderPath;
            string fileName = msAttach.fileName;
            string uploadPath = sysroot + folderPath;
            return uploadPath;
        }

        /// <summary>
        /// 编辑时需要度参数信息
        /// </summary>
        private void initializePage()
        {
            // An existing order loads its header; a new one starts with every field cleared.
            if (!string.IsNullOrEmpty(_strOrderId))
            {
                InitEditInfo();
                return;
            }
            ClearFiled();
        }

        /// <summary>
        /// 调拔单信息
        /// </summary>
        private void InitEditInfo()
        {
            try
            {
                MoveBLL bll = new MoveBLL();
                MsQuery msQuery = new MsQuery();
                // Fetches the order by id and uses only the first record returned.
                msQuery.queryText = "$$moveId$$ in (" + _strOrderId + ")";
                List<MsMove> lstApp = bll.GetMoveObject(msQuery);
                if (lstApp != null && lstApp.Count > 0)
                {
                    MsMove msApp = lstApp[0];
                    // From here on the record's flitRecId is the order id used for attachments,
                    // grid reload and save.
                    _strOrderId = msApp.flitRecId;
                    txtUserName.Text = msApp.receUserName;
                    hid_txtUserId.Text = msApp.receUserId;
                    txtDeptName.Text = msApp.receDeptName;
                    hid_txtDeptId.Text = msApp.receDeptId;
                    // Undoes the quote doubling that Save applies before sending.
                    txtAddress.Text = msApp.string130.Replace("''", "'");
                    txtMeno.Text = msApp.flitMemo.Replace("''", "'");
                    ShowAttach(_strOrderId, _attachType);
                }

                //资源释放
                bll = null;
                msQuery = null;
                lstApp = null;
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 清空控件
        /// </summary>
        private void ClearFiled()
        {
            _strOrderId = string.Empty;
            txtUserName.Text = string.Empty;
            hid_txtUserId.Text = string.Empty;
            txtDeptName.Text = string.Empty;
            hid_txtDeptId.Text = string.Empty;
            txtAddress.Text = string.Empty;
            txtMeno.Text = string.Empty;
        }

        private void BindGridView()
        {
            try
            {
                // For an existing order the stored relation rows decide which assets are listed,
                // replacing the ids passed to the constructor.
                if (!string.IsNullOrEmpty(_strOrderId))
                {
                    MoveBLL bll = new MoveBLL();
                    StringBuilder sb = new StringBuilder();
                    DataTable dtRel = bll.GetRelationInfoByFlitIds(_strOrderId);
                    if (dtRel != null && dtRel.Rows.Count > 0)
                    {
                        for (int i = 0; i < dtRel.Rows.Count; i++)
                        {
                            // Only the first id goes in without a comma. Example: rows with 3 and
                            // 8 give "3,8".
                            string selid = string.IsNullOrEmpty(sb.ToString()) ? dtRel.Rows[i]["assetsId"].ToString() : "," + dtRel.Rows[i]["assetsId"].ToString();
                            sb.Append(selid);
                        }
                        _assetIds = sb.ToString();
                    }

                    bll = null;
                    sb = null;
                    dtRel = null;

                }

                AssetBLL assetbll = new AssetBLL();
                // The pager is reset to page 1 before querying because BindAccessGrid reads
                // PageCurrent and PageSize from it; this path uses 10 rows per page, the scanner
                // overload 20.
                pager1.PageCurrent = 1;
                pager1.PageSize = 10;
                pager1.Bind();
                MsQuery msQuery = GetQueryClause();
                string tableName = assetbll.GetAssetListSQL(msQuery);
                string primaryKey = "*";
                string queryFieldName = "assetId";
                string queryCondition = "";
                BindAccessGrid(tableName, primaryKey, queryFieldName, queryCondition);

                assetbll = null;
                msQuery = null;
                // New rows come back unticked, so the old ticks are dropped too.
                htIds.Clear();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Used only by the scanner path; it takes the caller's query rather than building one from
        /// _assetIds.
        /// </summary>
        private void BindGridView(MsQuery msQuery)
        {
            try
            {
                AssetBLL assetbll = new AssetBLL();
                pager1.PageCurrent = 1;
                pager1.PageSize = 20;
                pager1.Bind();
                string tableName = assetbll.GetAssetListSQL(msQuery);
                string primaryKey = "*";
                string queryFieldName = "assetId";
                string queryCondition = "";
                BindAccessGrid(tableName, primaryKey, queryFieldName, queryCondition);
                htIds.Clear();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 调拔单记录
        /// </summary>
        private void Save(string btnType)
        {
            try
            {
                // The user confirms first; then a receiving department and at least one listed row
                // are required, while the receiving user is optional.
                MessageBoxButtons messButton = MessageBoxButtons.OKCancel;
                DialogResult dr = MessageBox.Show("是否确认调拨?", "提示", messButton);
                if (dr != DialogResult.OK)
                {
                    return;
                }
                if (string.IsNullOrEmpty(hid_txtDeptId.Text.Trim()))
                {
                    MessageBox.Show("请选择接收部门！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (this.dataGridView1.Rows.Count == 0)
                {
                    MessageBox.Show("请添加资产！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                MsMove move = new MsMove();
                // Empty for a new order, which the save call uses to tell creating from updating.
                move.flitRecId = _strOrderId;
                // A missing user is sent as "0".
                move.receUserId = string.IsNullOrEmpty(hid_txtUserId.Text.Trim()) ? "0" : hid_txtUserId.Text.Trim();
                move.receDeptId = hid_txtDeptId.Text.Trim();
                // The timestamp is formatted with the current culture.
                move.flitDt = DateTime.Now.ToString();
                // Quotes are doubled here and undone when the order is loaded back.
                move.string130 = txtAddress.Text.Trim().Replace("'", "''");
                move.flitMemo = txtMeno.Text.Trim().Replace("'", "''");
                move.isCheck = btnType;
                MsMoveRel rel = new MsMoveRel();
                rel.assetIds = _assetIds;
                move.flitRel = rel;
                MsResult mess = new MsResult();
                MoveBLL moveBll = new MoveBLL();
                string operType = _operType;
                mess = moveBll.SaveFlitInfo(move, operType);
                // A positive inum carries the new order id in resultNum, which enables attachments
                // and the report.
                if (mess.inum > 0)
                {
                    _strOrderId = mess.resultNum;
                }
                MessageBox.Show(mess.resultMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Success locks the asset list and disables the button just used so the same
                // action cannot be sent twice.
                if (mess.resultBool)
                {
                    btnReport.Visible = true;
                    addBtn.Visible = false;
                    delBtn.Visible = false;
                    txtacccode.Visible = false;
                    label1.Visible = false;
                    if (btnType == "1") btnSave.Enabled = false;
                    if (btnType == "2") btnConfirm.Enabled = false;
                }

                if (rl != null) rl();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Called by pager1 when the page changes; it requeries the current id list and returns the
        /// total count so the pager can size its page count.
        /// </summary>
        private int pager1_EventPaging(EventPagingArg e)
        {
            AssetBLL assetBll = new AssetBLL();
            MsQuery msQuery = GetQueryClause();
            string tableName = assetBll.GetAssetListSQL(msQuery);
            string primaryKey = "*";
            string queryFieldName = "assetId";
            string queryCondition = "";
            return BindAccessGrid(tableName, primaryKey, queryFieldName, queryCondition);
        }



        /// <summary>
        /// 显示已选中的记录
        /// </summary>
        /// <returns></returns>
        private MsQuery GetQueryClause()
        {

            MsQuery msQuery = new MsQuery();
            // Example: "3,8" gives " ASM_A1_10 in (3,8)"; an empty list gives "in (0)" so the
            // query still parses and returns no assets.
            if (this._assetIds != "")
            {
                msQuery.queryText = " ASM_A1_10 in (" + this._assetIds + ")";
            }
            else
            {
                msQuery.queryText = " ASM_A1_10 in (0)";
            }
            // The "028001" range code is passed with the query.
            msQuery.tableName = "ASM_A1";
            //权限范围标志
            msQuery.rangType = "028001";//调拔单范围

            return msQuery;
        }

        /// <summary>
        /// Copies the pager's page size and current page into PageParams, fetches one page and
        /// binds it through pager1.bindingSource so the navigator and the grid share one source;
        /// the return value comes from a separate count call.
        /// </summary>
        protected int BindAccessGrid(string strTableName, string strQueryField,
          string strPk, string strQueryCondition)
        {
            PageParams pageParams = new PageParams();
            pageParams.PageSize = pager1.PageSize;
            //begin初始赋值
            pageParams.PageIndex = pager1.PageCurrent;
            pageParams.TableName = strTableName;
            pageParams.QueryFieldName = strQueryField;
            pageParams.QueryCondition = strQueryCondition;
            //end初始赋值
            pageParams.PrimaryKey = strPk;
            PageDataBLL objMainFormDataBLL = new PageDataBLL();
            //执行分页查询方法
            DataSet objDataSet = objMainFormDataBLL.QueryDataTable(pageParams);
            DataTable objDataTable = objDataSet.Tables[0];
            //对表格进行绑定以便在表格中显示内容
            dataGridView1.DataSource = null;
            pager1.bindingSource.DataSource = objDataTable;
            pager1.bindingNavigator.BindingSource = pager1.bindingSource;
            //将数据源进行绑定
            dataGridView1.DataSource = pager1.bindingSource;
            //返回记录总数
            return objMainFormDataBLL.GetTotalCount(pageParams);
        }


        /// <summary>
        /// Joins the ticked ids from htIds with commas; returns an empty string when nothing is
        /// ticked.
        /// </summary>
        private string GetSelectedId()
        {
            string selectId = string.Empty;
            StringBuilder sb = new StringBuilder();
            if (htIds != null && htIds.Count > 0)
            {
                foreach (DictionaryEntry de in htIds)
                {
                    sb.Append(string.IsNullOrEmpty(sb.ToString()) ? de.Key.ToString() : "," + de.Key.ToString());
                }
                selectId = sb.ToString().Trim(',');
            }
            return selectId;
        }


        private void addBtn_Click(object sender, EventArgs e)
        {
            this.dataGridView1.ClearSelection();
            eam_move_selectList selectForm = null;
            // The dialog receives the current ids.
            selectForm = new eam_move_selectList(_assetIds);
            if (selectForm.ShowDialog() == DialogResult.OK)
            {
                String selectIds = selectForm.SelectIds;
                String[] ids = selectIds.Split(',');
                // Split always yields at least one element, so this branch runs even for an empty
                // selection; the trim then removes the stray comma. Example: selectIds "9,10" with
                // _assetIds "3" gives "9,10,3"; an empty selection turns ",3" into "3".
                if (ids.Length > 0)
                {
                    _assetIds = string.Join(",", ids) + "," + _assetIds;
                    _assetIds = _assetIds.Trim(',');
                    for (int i = 0; i < ids.Length; i++)
                    {
                        // Added ids also go into cjIds so later scans and deletions rebuild
                        // _assetIds with them.
                        if (!cjIds.Contains(ids[i]))
                        {
                            cjIds.Add(ids[i], ids[i]);
                        }
                    }
                    this.BindGridView();
                }
            }
            selectForm.Dispose();
        }

        private void delBtn_Click(object sender, EventArgs e)
        {
            // With nothing ticked, id is empty and splits to one empty element, which matches no
            // listed id, so nothing is removed but the grid is still rebound.
            string id = this.GetSelectedId();
            string[] selId = id.Split(',');
            string[] assId = this._assetIds.Split(',');
            string[] befassId = this._beforeassetIds.Split(',');
            ArrayList remainingIds = new ArrayList(assId);
            ArrayList remainingBeforeIds = new ArrayList(befassId);
            for (int i = 0; i < selId.Length; i++)
            {
                for (int j = 0; j < assId.Length; j++)
                {
                    if (selId[i] == assId[j])
                    {
                        // A matching id is removed from every store that can feed _assetIds, so
                        // the rebuild below cannot bring it back.
                        remainingIds.Remove(selId[i]);
                        cjIds.Remove(selId[i]);
                        htIds.Remove(selId[i]);
                        remainingBeforeIds.Remove(selId[i]);
                    }
                }
            }
            this._beforeassetIds = string.Join(",", (string[])remainingBeforeIds.ToArray(typeof(string)));
            // Example: constructor ids "3", cjIds {9}, tick 3: _beforeassetIds becomes "" and ",9"
            // is trimmed to "9".
            this._assetIds = (this.GetSelectedIdByCj() + "," + this._beforeassetIds).Trim(',');
            this.BindGridView();
        }

        private void btnReport_Click(object sender, EventArgs e)
        {
            string moveId = _strOrderId;
            string assetids = _assetIds;
            // The report needs both a saved order and at least one asset id.
            if (!String.IsNullOrEmpty(moveId) && !string.IsNullOrEmpty(assetids))
                ViewReportMove(moveId);
        }


        /// <summary>
        /// Loads the moveReport.frx layout from under the system root, registers the "move" and
        /// "asset" tables, binds them to the master band Data1 and detail band Data2, then shows
        /// the report and disposes it.
        /// </summary>
        private void ViewReportMove(string moveId)
        {
            if (string.IsNullOrEmpty(moveId)) return;
            Report report = new Report();
            DataSet ds = new DataSet();
            MoveBLL bll = new MoveBLL();
            ds = bll.GetMoveReport(moveId);
            string sysroot = Callemex.Utils.Common.SysRootPath();
            string path = sysroot + "report\\moveReport.frx";
            //加载报表
            report.Load(path);
            //注册报表中的数据源   主表-move  子表-asset
            report.RegisterData(ds.Tables["move"], "move");
            report.RegisterData(ds.Tables["asset"], "asset");
            report.GetDataSource("move").Enabled = true;
            report.GetDataSource("asset").Enabled = true;
            // Lets the report dictionary pick up relations between the two registered tables so
            // the detail band can follow the master rows.
            report.Dictionary.UpdateRelations();
            //将主子表绑定到报表对象的相应Band
            DataBand masterBand = report.FindObject("Data1") as DataBand;
            masterBand.DataSource = report.GetDataSource("move");
            DataBand detailBand = report.FindObject("Data2") as DataBand;
            detailBand.DataSource = report.GetDataSource("asset");

            report.Show();
            report.Dispose();
        }

    }
}
