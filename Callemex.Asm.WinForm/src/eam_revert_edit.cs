/*
 * Runs a dialog that creates or shows a return order for assets. It holds the order's asset ids as
 * one comma-separated string, `_assetIds`, and feeds it into a paged grid query. It loads header
 * fields and attachments for a saved order, adds assets from a selection dialog or a scanned code,
 * removes ticked rows, saves through ApplyBLL and can print a FastReport. The id string is rebuilt
 * from three sources: scanned or added ids in `cjIds`, the constructor's ids in `_beforeassetIds`,
 * and for a saved order the database relation. `htIds` holds the ticked grid rows and is emptied
 * on every rebind.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Callemex.Message;
using System.IO;
using Callemex.UserControlPager;
using Callemex.Utils;
using Callemex.Interface;
using Callemex.SysLogin.WinForm;
using Callemex.Common.WinForm;
using Callemex.Asm.WinForm.apply;
using FastReport;
using Callemex.Asm.Message;

namespace  Callemex.Asm.WinForm
{
    public partial class eam_revert_edit : Form
    {
        /// <summary>
        /// Ids of grid rows whose checkbox is ticked, keyed by asset id with value "id,code".
        /// GetSelectedId reads it for removal, and each grid rebind clears it, so ticks never
        /// survive a rebind or page reload.
        /// </summary>
        Hashtable htIds = new Hashtable();

        /// <summary>
        /// Comma-separated asset ids that are placed directly inside the "ASM_A1_10 in (...)"
        /// clause. Every add, scan and removal rewrites it.
        /// </summary>
        string _assetIds;
        /// <summary>
        /// The asset ids passed to the constructor, kept apart so scans and removals can recombine
        /// them with cjIds.
        /// </summary>
        string _beforeassetIds;
        string _operType;
        /// <summary>
        /// Return order id. Empty means the order is unsaved. It is replaced by the record's id on
        /// load and by the save result, and it gates attachments and the report.
        /// </summary>
        string _strOrderId;
        string strQueryClause = string.Empty;
        /// <summary>
        /// Attachment type code used both to open the attachment list and to query attachments for
        /// this order.
        /// </summary>
        string _attachType = "006016";
        /// <summary>
        /// Ids added by scanning or through the add dialog, with unique keys. A scan stores a
        /// joined detail string as the value and the add dialog stores the bare id, but only the
        /// keys are ever read.
        /// </summary>
        Hashtable cjIds = new Hashtable();

        /// <summary>
        /// Builds the controls only; no order is loaded and the id fields stay null.
        /// </summary>
        public eam_revert_edit()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Raised at the end of every Save that gets past the confirmation and validation checks,
        /// whether or not the save succeeded.
        /// </summary>
        public event ReturnListid rl;

        /// <summary>
        /// Takes no arguments, so subscribers receive no data about the saved order.
        /// </summary>
        public delegate void ReturnListid();

        /// <summary>
        /// 新增
        /// </summary>
        public eam_revert_edit(string orderId,string assetIds, string operType)
        {
            // Designer setup must run first because every later step touches grid and text
            // controls.
            InitializeComponent();
            _assetIds = assetIds;
            _operType = operType;
            this._strOrderId = orderId;  //退库单编号
            // Keeps the caller's ids separately so later scans and removals can rebuild _assetIds
            // from them.
            _beforeassetIds = assetIds;
            // Only designer-defined columns are shown; the click handler relies on the columns
            // named "assetId" and "assetCode".
            dataGridView1.AutoGenerateColumns = false;
            // Must run before BindGridView, because InitEditInfo replaces _strOrderId with the
            // stored record id that BindGridView then uses to reload the asset ids.
            initializePage();
            // A non-empty order id means an existing order: adding, removing and scanning are
            // hidden and only the report button is offered.
            if (orderId!="")
            {
                btnReport.Visible = true;
                this.addBtn.Visible = false;
                this.delBtn.Visible = false;
                this.txtacccode.Visible = false;
                this.label2.Visible = false;
            }
            
            BindGridView();
        }
        #region 页面初始化
        /// <summary>    
        /// 初始化页面
        /// </summary>
        private void initializePage()
        {
            // A saved order fills the header from the database; otherwise every field is blanked.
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

        #region 编辑，查看资产时初始化资产信息
        /// <summary>
        /// 初始化资产信息
        /// </summary>
        private void InitEditInfo()
        {
            try
            {
                ApplyBLL bll = new ApplyBLL();
                MsQuery msQuery = new MsQuery();
                // Filters by the order id inside an in-list; only the first returned record is
                // used.
                msQuery.queryText = "$$revertId$$ in (" + this._strOrderId + ")";
                List<MsRevert> lstRevert = bll.GetRevertObject(msQuery);
                if (lstRevert != null && lstRevert.Count > 0)
                {
                    MsRevert revert = lstRevert[0];
                    // The record's own id overrides the constructor value and is the id used for
                    // attachments and the asset reload.
                    this._strOrderId = revert.retRecId;
                    txtUserName.Text = revert.retUserName;
                    hid_txtUserId.Text = revert.retUserId;
                    txtDeptName.Text = revert.retDeptName;
                    hid_txtDeptId.Text = revert.retDeptId;
                    // Stored text has doubled single quotes, which are collapsed back, for example
                    // "a''b" becomes "a'b". A null value stays null.
                    txtAddress.Text = revert.str260 == null ? revert.str260 : revert.str260.Replace("''", "'");
                    // int130 carries the return department id and int130Name its display name.
                    hid_txtRevertDept.Text = revert.int130;
                    txtRevertDept.Text = revert.int130Name;
                    txtMeno.Text = revert.retMemo == null ? revert.retMemo : revert.retMemo.Replace("''","'");

                    // Lists the order's attachments as links in the panel.
                    ShowAttach(_strOrderId, _attachType);
                }
                bll = null;
                msQuery = null;
                lstRevert = null;
            }
            catch (Exception ex)
            {
                // A failure leaves whatever fields were already set and keeps the form open.
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion

        #region 清空字段
        /// <summary>
        /// 清空字段
        /// </summary>
        private void ClearFiled()
        {
            // Blanking the order id makes Save submit a new order and makes the attachment link
            // refuse uploads until then.
            this._strOrderId = string.Empty;
            txtUserName.Text = string.Empty;
            hid_txtUserId.Text = string.Empty;
            txtDeptName.Text = string.Empty;
            hid_txtDeptId.Text = string.Empty;
            hid_txtRevertDept.Text = string.Empty;
            txtRevertDept.Text = string.Empty;
            txtAddress.Text = string.Empty;
            txtMeno.Text = string.Empty;
            
        }
        #endregion

        #region 资产信息 绑定
        /// <summary>
        /// 资产信息 绑定
        /// </summary>
        private void BindGridView()
        {
            try
            {
                // For a saved order the ids come from the stored relation, which replaces the
                // caller's list. If no relation rows exist, the caller's list is kept.
                if (!string.IsNullOrEmpty(_strOrderId))
                {
                    //通过退库单ids获取关联的资产
                    ApplyBLL applyBLL = new ApplyBLL();
                    StringBuilder builder = new StringBuilder();
                    DataTable dt = applyBLL.GetRelationInfoByReturnIds(_strOrderId);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            // Puts a comma only before the second and later ids, so rows 5 and 9
                            // give "5,9".
                            string assetIdPart = string.IsNullOrEmpty(builder.ToString()) ? dt.Rows[i]["assetsId"].ToString() : "," + dt.Rows[i]["assetsId"].ToString();
                            builder.Append(assetIdPart);
                        }
                        _assetIds = builder.ToString();
                    }
                    applyBLL = null;
                    builder = null;
                    dt = null;
                }

                AssetBLL asset = new AssetBLL();
                // Resets to page 1 with 10 rows before binding; BindAccessGrid reads PageCurrent
                // and PageSize from the pager.
                pager1.PageCurrent = 1;
                pager1.PageSize = 10;
                pager1.Bind();
                // The filter is built from _assetIds, so the grid shows exactly the assets in the
                // current list.
                MsQuery msQuery = GetQueryClause();
                string strSql = asset.GetAssetListSQL(msQuery);
                string strQueryField = "*";
                string strPk = "assetId";
                string strQueryCondition = "";
                BindAccessGrid(strSql, strQueryField, strPk, strQueryCondition);

                asset = null;
                msQuery = null;
                // Rows have just been replaced, so earlier ticks no longer match any visible
                // checkbox.
                htIds.Clear();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Binds with a query supplied by the scan path, using 20 rows per page. Later page changes
        /// go through pager1_EventPaging, which filters only by _assetIds.
        /// </summary>
        private void BindGridView(MsQuery msQuery)
        {
            try
            {
                AssetBLL asset = new AssetBLL();
                pager1.PageCurrent = 1;
                pager1.PageSize = 20;
                pager1.Bind();
                string strSql = asset.GetAssetListSQL(msQuery);
                string strQueryField = "*";
                string strPk = "assetId";
                string strQueryCondition = "";
                BindAccessGrid(strSql, strQueryField, strPk, strQueryCondition);
                htIds.Clear();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 分页
        /// </summary>
        private int pager1_EventPaging(EventPagingArg e)
        {
            // Pager callback that rebuilds the filter from _assetIds for each page change and
            // returns the total row count the pager needs for its page numbers.
            AssetBLL asset = new AssetBLL();
            MsQuery msQuery = GetQueryClause();
            string strSql = asset.GetAssetListSQL(msQuery);
            string strQueryField = "*";
            string strPk = "assetId";
            string strQueryCondition = "";
            return BindAccessGrid(strSql, strQueryField, strPk, strQueryCondition);
        }

        /// <summary>
        /// 查询条件
        /// </summary>
        private MsQuery GetQueryClause()
        {
            MsQuery msQuery = new MsQuery();
            // The list is used as is: "3,7" becomes " ASM_A1_10 in (3,7)". An empty list is
            // replaced by 0 so the in-clause is never empty.
            if (_assetIds != "")
            {
                msQuery.queryText = " ASM_A1_10 in (" + _assetIds + ")";
            }
            else
            {
                msQuery.queryText = " ASM_A1_10 in (0)";
            }
            // Table name and range code are passed through unchanged to GetAssetListSQL.
            msQuery.tableName = "ASM_A1";
            msQuery.rangType = "028001";
            return msQuery;
        }

        /// <summary>
        /// 分页绑定数据
        /// </summary>
        protected int BindAccessGrid(string strTableName, string strQueryField, string strPk, string strQueryCondition)
        {
            // The SQL text arrives as the table name, so paging runs over that query's result,
            // keyed by strPk.
            PageParams pageParams = new PageParams();
            pageParams.PageSize = pager1.PageSize;
            pageParams.PageIndex = pager1.PageCurrent;
            pageParams.TableName = strTableName;
            pageParams.QueryFieldName = strQueryField;
            pageParams.QueryCondition = strQueryCondition;
            pageParams.PrimaryKey = strPk;
            PageDataBLL pageDataBLL = new PageDataBLL();
            // Only the first table of the result is shown.
            DataSet ds = pageDataBLL.QueryDataTable(pageParams);
            DataTable dt = ds.Tables[0];
            // Detaches the grid before swapping the binding source's data, then reattaches it so
            // the new page is displayed.
            dataGridView1.DataSource = null;
            pager1.bindingSource.DataSource = dt;
            pager1.bindingNavigator.BindingSource = pager1.bindingSource;
            dataGridView1.DataSource = pager1.bindingSource;
            // The total count is fetched by a second call with the same parameters and returned to
            // the pager.
            return pageDataBLL.GetTotalCount(pageParams);
        }
        #endregion

        
        #region 保存
        /// <summary>
        /// btnType is "1" from the Save button and "2" from the Confirm button; it is stored as the
        /// order's check flag.
        /// </summary>
        private void Save(string btnType)
        {
            try
            {
                MessageBoxButtons messButton = MessageBoxButtons.OKCancel;

                // Confirmation comes before validation, so the user is asked even when a later
                // check will reject the save.
                DialogResult dr = MessageBox.Show("是否确认退库?", "提示", messButton);

                if (dr == DialogResult.Cancel)
                {
                    return;
                }
                // The handling department is required. The handling user is optional and is sent
                // as "0" when empty.
                if (string.IsNullOrEmpty(hid_txtDeptId.Text.Trim()))
                {
                    MessageBox.Show("请选择经办部门！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Counts only the rows on the current grid page, and fails when the list of assets
                // is empty.
                if (dataGridView1.Rows.Count == 0)
                {
                    MessageBox.Show("请添加资产！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                

                MsRevert msRevert = new MsRevert();
                // Carries the current order id, which is empty for an unsaved order.
                msRevert.retRecId = _strOrderId;
                msRevert.retUserId = string.IsNullOrEmpty(hid_txtUserId.Text)? "0" : hid_txtUserId.Text;
                msRevert.retDeptId = hid_txtDeptId.Text;
                // All three timestamps use DateTime.Now.ToString(), so their format follows the
                // current culture.
                msRevert.retDt = DateTime.Now.ToString();
                msRevert.int130 = hid_txtRevertDept.Text;
                msRevert.retMemo = txtMeno.Text.Trim();
                msRevert.isCheck = btnType;
                // Sends the whole id list, not just the rows on the visible page.
                msRevert.assetIds = _assetIds;
                msRevert.modifyDate = DateTime.Now.ToString();
                msRevert.string120 = DateTime.Now.ToString();
                msRevert.str260 = txtAddress.Text;

                MsResult msResult = new MsResult();
                ApplyBLL applyBLL = new ApplyBLL();
                msResult = applyBLL.SaveRevertInfo(msRevert);
                // A positive count means the save produced a record; its number becomes the order
                // id used for attachments and the report.
                if (msResult.inum > 0)
                {
                    _strOrderId = msResult.resultNum;
                }

                // The service's message is shown whether or not the save succeeded.
                MessageBox.Show(msResult.resultMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);

                // On success editing is locked. Only the button that was used is disabled: "1"
                // disables Save and "2" disables Confirm.
                if (msResult.resultBool)
                {
                    btnReport.Visible = true;
                    this.addBtn.Visible = false;
                    this.delBtn.Visible = false;
                    this.txtacccode.Visible = false;
                    this.label2.Visible = false;
                    if (btnType == "1")
                        this.btnSave.Enabled = false;
                    if (btnType=="2")
                        this.btnConfirm.Enabled = false;
                }

                // Notifies the subscriber even after a failed save, as long as no exception was
                // thrown.
                if (rl != null)
                    rl();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion

        #region 附件管理
        /// <summary>
        /// Opens the attachment manager for this order and refreshes the links after it closes.
        /// </summary>
        private void linkAttach_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            //根据单据编号是否为空来判断是否已经保存
            if (string.IsNullOrEmpty(_strOrderId))
            {
                MessageBox.Show("保存单据后才能上传附件！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            attach_info_list attachList = new attach_info_list(_attachType, _strOrderId);
            if (null != attachList)
            {
                attachList.ShowDialog();
                attachList.Dispose();
            }
            //上传附件后显示附件
            ShowAttach(_strOrderId, _attachType);
        }

        #region 公用方法
        /// <summary>
        /// 公共附件文件列表
        /// </summary>
        /// <param name="assetId"></param>
        /// <param name="attachType"></param>
        private void ShowAttach(string assetId, string attachType)
        {
            // Rebuilds the panel from scratch so that repeated calls do not stack duplicate links.
            flowLayoutPanel1.Controls.Clear();
            MsAttach msAttach = new MsAttach();
            // The parameter holds the order's record id, which is matched against the attachment's
            // record id.
            msAttach.queryText = "$$attachType$$='" + attachType + "' AND $$actRecId$$=" + assetId;
            AttachInterface attInterface = new AttachInterface();
            List<MsAttach> lstAttach = attInterface.GetAttaches(msAttach);
            if (lstAttach != null && lstAttach.Count > 0)
            {
                LinkLabel lklbAttach = null;
                foreach (var item in lstAttach)
                {
                    lklbAttach = new LinkLabel();
                    lklbAttach.Name = item.fileName + "_" + item.recId;
                    lklbAttach.Text = item.fileName;
                    // The attachment record travels in Tag so that the click handler can find its
                    // stored path.
                    lklbAttach.Tag = item;                    
                    lklbAttach.LinkClicked += new LinkLabelLinkClickedEventHandler(attachLink_LinkClicked);
                    flowLayoutPanel1.Controls.Add(lklbAttach);
                    lklbAttach = null;
                }
            }
        }

        /// <summary>
        /// Copies a stored attachment to a path the user picks. The default name is the stored
        /// file's extension joined to the display name: a folderPath ending "ab12.pdf" with
        /// fileName "contract" offers "contract.pdf" with filter "pdf|*.pdf".
        /// </summary>
        private void attachLink_LinkClicked(object sender, EventArgs e)
        {
            try
            {
                LinkLabel ll = (LinkLabel)sender;
                MsAttach msAttach = (MsAttach)ll.Tag;
                string strFilePath = getUpLoadPath(msAttach);
                // If the stored file is not on disk, the click does nothing.
                if (File.Exists(strFilePath))
                {
                    int beginIndex = msAttach.folderPath.LastIndexOf("/") + 1;
                    int endIndex = msAttach.folderPath.Length;
                    string fileNameAndSuffix = msAttach.folderPath.Substring(beginIndex, endIndex - beginIndex);//文件目录中文件名及后缀名
                    string fileName = fileNameAndSuffix.Replace(fileNameAndSuffix.Substring(0, fileNameAndSuffix.LastIndexOf(".")), msAttach.fileName);
                    SaveFileDialog saveFile = new SaveFileDialog();
                    string fileSuffix = fileNameAndSuffix.Substring(fileNameAndSuffix.LastIndexOf(".") + 1);
                    saveFile.Title = "保存";
                    saveFile.Filter = fileSuffix + "|*." + fileSuffix;//保存文件的类型
                    saveFile.FileName = fileName; //默认文件名称
                    if (saveFile.ShowDialog() == DialogResult.OK)
                    {
                        try
                        {
                            string strPathSave = saveFile.FileName;
                            // File.Copy without overwrite throws when the target exists, so any
                            // existing file is deleted first.
                            if (File.Exists(strPathSave))
                            {
                                File.Delete(strPathSave);
                            }
                            File.Copy(strFilePath, strPathSave);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    saveFile.Dispose();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 获取附件路径
        /// </summary>
        /// <returns></returns>
        private string getUpLoadPath(MsAttach msAttach)
        {
            string strMergeAfterPath = string.Empty;
            string strPath = Callemex.Utils.Common.SysRootPath();
            string folderPath = msAttach.folderPath;
            string strFileName = msAttach.fileName;
            strMergeAfterPath = strPath + folderPath;
            return strMergeAfterPath;
        }
        #endregion
        #endregion

        #region 部门 人员
        /// <summary>
        /// Picker view "0" selects a user. Exactly one user is accepted; choosing one also fills
        /// the handling department with the first department returned for that user.
        /// </summary>
        private void pbSelUser_Click(object sender, EventArgs e)
        {
            string strListView = "0";
            sys_range_select sysRange = new sys_range_select(strListView, txtUserName.Text, hid_txtUserId.Text.Trim());
            if (sysRange.ShowDialog() == DialogResult.OK)
            {
                // Counts the selection by splitting on commas; more than one id shows a warning
                // and leaves the fields unchanged.
                string[] strIdArry = sysRange.SelectIds.Split(',');
                string[] strNameArry = sysRange.SelectNames.Split(',');
                if (strIdArry.Length > 1)
                {
                    MessageBox.Show("经办人员只能选一人，请重新选择！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    hid_txtUserId.Text = sysRange.SelectIds;
                    txtUserName.Text = sysRange.SelectNames;
                    if (!string.IsNullOrEmpty(hid_txtUserId.Text.Trim()))
                    {
                        List<MsDept> msDepts = new List<MsDept>();
                        msDepts = new Callemex.Interface.SysCommonInterface().GetDeptInfoByUserIds(hid_txtUserId.Text.Trim());
                        if (msDepts != null && msDepts.Count > 0)
                        {
                            hid_txtDeptId.Text = msDepts[0].deptId;
                            txtDeptName.Text = msDepts[0].deptName;
                        }
                    }
                }
                // Focus moves to the department picker after any confirmed dialog, even after the
                // warning.
                pbSelDept.Focus();
            }
            sysRange.Dispose();
        }

        /// <summary>
        /// Picker view "1" selects the handling department. A multiple selection is rejected with a
        /// warning.
        /// </summary>
        private void pbSelDept_Click(object sender, EventArgs e)
        {
            string strListView = "1";
            sys_range_select sysRange = new sys_range_select(strListView, txtDeptName.Text, hid_txtDeptId.Text.Trim());
            if (sysRange.ShowDialog() == DialogResult.OK)
            {
                string[] strIdArry = sysRange.SelectIds.Split(',');
                string[] strNameArry = sysRange.SelectNames.Split(',');
                if (strIdArry.Length > 1)
                {
                    MessageBox.Show("经办部门只能选一个，请重新选择！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                else
                {
                    hid_txtDeptId.Text = sysRange.SelectIds;
                    txtDeptName.Text = sysRange.SelectNames.Trim();
                }
            }
            sysRange.Dispose();
        }

        /// <summary>
        /// Uses the same department picker for the return department, which is saved as int130.
        /// </summary>
        private void pbRevertDept_Click(object sender, EventArgs e)
        {
            string strListView = "1";
            sys_range_select sysRange = new sys_range_select(strListView, txtRevertDept.Text, hid_txtRevertDept.Text.Trim());
            if (sysRange.ShowDialog() == DialogResult.OK)
            {
                string[] strIdArry = sysRange.SelectIds.Split(',');
                string[] strNameArry = sysRange.SelectNames.Split(',');
                if (strIdArry.Length > 1)
                {
                    MessageBox.Show("退库部门只能选一个，请重新选择！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                else
                {
                    hid_txtRevertDept.Text = sysRange.SelectIds;
                    txtRevertDept.Text = sysRange.SelectNames.Trim();
                }
            }
            sysRange.Dispose();
        }
        #endregion

        #region datagridview
        /// <summary>
        /// Clicking a link cell opens the asset's detail view sized to 80% height and 65% width of
        /// the screen's working area. Clicking a checkbox cell adds the asset to htIds or removes
        /// it from htIds.
        /// </summary>
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                Rectangle workingArea = new Rectangle();//按工作区大小设置弹出窗体
                workingArea = System.Windows.Forms.Screen.GetWorkingArea(this);
                AssetBLL asset = new AssetBLL();
                DataGridViewColumn dataGridViewColumn = dataGridView1.Columns[e.ColumnIndex];
                string strAssetCode = string.Empty;
                string strAssetId = string.Empty;
                string rowAssetCode = string.Empty;

                // The id and code cells are read on any cell click, so both columns must exist and
                // hold values.
                strAssetId = dataGridView1.Rows[e.RowIndex].Cells["assetId"].Value.ToString();//资产id
                rowAssetCode = dataGridView1.Rows[e.RowIndex].Cells["assetCode"].Value.ToString();//资产编号
                if (dataGridViewColumn is DataGridViewLinkColumn)
                {
                    strAssetCode = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();//资产编号
                    eam_mgtframe_view assetView = null;
                    assetView = new eam_mgtframe_view(strAssetId);
                    if (null != assetView)
                    {
                        assetView.Height = (int)(workingArea.Height * 0.8);
                        assetView.Width = (int)(workingArea.Width * 0.65);
                        assetView.ShowDialog();
                        assetView.Dispose();
                    }
                }
                else if (dataGridViewColumn is DataGridViewCheckBoxColumn)
                {
                    DataGridViewCheckBoxCell checkCell = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewCheckBoxCell;
                    // EditedFormattedValue gives the checkbox's new state before it is committed,
                    // so htIds follows the click immediately.
                    string checkedText = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue.ToString();
                    if (checkedText.Equals("True") && !htIds.Contains(strAssetId))
                    {
                        htIds.Add(strAssetId, strAssetId + "," + rowAssetCode);

                    }
                    else if (checkedText.Equals("False") && htIds.Contains(strAssetId))
                    {
                        htIds.Remove(strAssetId);
                    }
                }
            }

        }

        /// <summary>
        /// 鼠标指向行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView1_MouseMove(object sender, MouseEventArgs e)
        {
        }
        #endregion

        #region 页面控件
        /// <summary>
        /// 页面加载时初始化
        /// </summary>
        private void eam_revert_edit_Load(object sender, EventArgs e)
        {
            // Clears the default selection of the first row.
            if (dataGridView1.Rows.Count > 0)
            {
                dataGridView1.Rows[0].Selected = false;
            }
            //通过设置方法统一设置DataGridView的样式
            SetControlStyle controlStyle = new SetControlStyle();
            controlStyle.SetGridViewStyle(ref dataGridView1);
            txtacccode.Focus();

            // KeyPreview lets the form see Enter before the focused scan box handles it.
            this.KeyPreview = true;

            //Handling the KeyDown event
            this.KeyDown += new KeyEventHandler(eam_revert_edit_KeyDown);
        }

        private void eam_revert_edit_KeyDown(object sender, KeyEventArgs e)
        {
            // On Enter in the scan box, all of its text is selected so the next scanned code
            // replaces it.
            if (e.KeyCode == Keys.Enter)
            {
                if (txtacccode.Focused)
                {
                    txtacccode.Select(0, txtacccode.Text.Length);
                    txtacccode.Focus();
                }
            }
        }
        /// <summary>
        /// 保存
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            Save("1");
        }
        /// <summary>
        /// 确认退库
        /// </summary>
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            Save("2");
        }
        /// <summary>
        /// 取消
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion

        #region 扫描枪
        /// <summary>
        /// Handles the scan: on Enter (char 13) it looks up an asset by code with ASM_A1_90=1. If
        /// that asset has the accepted status, it is added to cjIds and the grid is rebound.
        /// </summary>
        private void txtacccode_KeyPress(object sender, KeyPressEventArgs e)
        {
            //enter键
            if (e.KeyChar == 13)
            {
                AssetBLL assetBll = new AssetBLL();
                MsQuery msQuery = new MsQuery();
                // Single quotes in the scanned text are doubled before they go into the filter.
                msQuery.queryText += " ASM_A1_20='" + txtacccode.Text.Replace("'", "''") + "' and ASM_A1_90=1 ";
                DataSet assetDs = assetBll.GetAssetList(msQuery);
                string strAssetId = "";
                string strAssetstatus = "";

                try
                {
                    // An empty result throws here and is swallowed, leaving both values empty so
                    // the scan is ignored.
                    strAssetId = assetDs.Tables[0].Rows[0]["assetId"].ToString();
                    strAssetstatus = assetDs.Tables[0].Rows[0]["status"].ToString();
                }
                catch
                {

                }
                //状态为 001002:已登记编码
                if (strAssetId != "" && strAssetstatus == "001002")
                {
                    string strassetId = assetDs.Tables[0].Rows[0]["assetId"].ToString();
                    string strassetCode = assetDs.Tables[0].Rows[0]["assetCode"].ToString();
                    string strIsZhanyong = assetDs.Tables[0].Rows[0]["dic7Name"].ToString();
                    string strIsFrozen = assetDs.Tables[0].Rows[0]["dic3"].ToString();
                    string strQuantity = assetDs.Tables[0].Rows[0]["quantity"].ToString();
                        // A repeated scan of the same asset adds no new key.
                        if (!cjIds.Contains(strassetId))//判断Hashtable中是否已存在该资产id的key。
                        {
                            cjIds.Add(strassetId, strassetId + "," + strassetCode + "," + strIsZhanyong + "," + strIsFrozen + "," + strQuantity + "," + strAssetstatus);

                        }
                        MsQuery gridQuery = new MsQuery();
                        // An unsaved order combines cjIds with the constructor ids, for example
                        // cjIds {12} and "3,4" give "12,3,4". A saved order prepends cjIds to the
                        // current list.
                        if (_strOrderId == "")
                        {
                            if (_beforeassetIds == "")
                            {
                                _assetIds = GetSelectedIdByCj();
                            }
                            else
                            {
                                _assetIds = GetSelectedIdByCj() + ","+ _beforeassetIds;
                            }
                        }
                        else
                        {
                            _assetIds = GetSelectedIdByCj()+ "," + _assetIds;
                        }
                        gridQuery.queryText += " ASM_A1_10 in (" + _assetIds + ")" + " and ASM_A1_90=1";

                        // Unbinding comes first because Rows.Clear throws on a data-bound
                        // DataGridView.
                        dataGridView1.DataSource = null;

                        dataGridView1.Rows.Clear();
                        BindGridView(gridQuery);
                    
                }
            }
        }

        /// <summary>
        /// 获取扫描及添加的资产Id
        /// </summary>
        /// <returns></returns>
        private string GetSelectedIdByCj()
        {
            // Joins the keys of cjIds. Hashtable enumeration order is unspecified, so the ids do
            // not come out in scan order.
            string strChkId = string.Empty;
            StringBuilder sb = new StringBuilder();
            if (cjIds != null && cjIds.Count > 0)
            {
                foreach (DictionaryEntry entry in cjIds)
                {
                    sb.Append(string.IsNullOrEmpty(sb.ToString()) ? entry.Key.ToString() : "," + entry.Key.ToString());
                }
                strChkId = sb.ToString().Trim(',');
            }
            return strChkId;
        }
        #endregion

        #region 增加资产
        /// <summary>
        /// 增加资产
        /// </summary>
        private void addBtn_Click(object sender, EventArgs e)
        {
            // Passes the current list to the selection dialog; the chosen ids are prepended to it
            // and registered in cjIds.
            dataGridView1.ClearSelection();
            eam_revert_selectList frm = null;
            frm = new eam_revert_selectList(_assetIds);

            if (frm.ShowDialog() == DialogResult.OK)
            {
                string strAssetIds = frm.SelectIds;

                string[] strAssetIdsArr = strAssetIds.Split(',');

                if (strAssetIdsArr.Length > 0)
                {
                    // Trim removes the stray comma left when either side is empty: choosing "5,6"
                    // with an empty list gives "5,6," and then "5,6".
                    _assetIds = string.Join(",", strAssetIdsArr) + "," + _assetIds;
                    _assetIds = _assetIds.Trim(',');

                    for (int i = 0; i < strAssetIdsArr.Length; i++)
                    {
                        // Registering the ids in cjIds lets later removals and scans rebuild the
                        // list with them included.
                        if(!cjIds.Contains(strAssetIdsArr[i]))
                        {
                            cjIds.Add(strAssetIdsArr[i], strAssetIdsArr[i]);
                        }
                    }

                    BindGridView();
                }
            }
            frm.Dispose();
        }
        #endregion

        #region 删除资产
        /// <summary>
        /// 获取选中记录Id
        /// </summary>
        /// <returns></returns>
        private string GetSelectedId()
        {
            // Joins the ticked ids from htIds, returning an empty string when nothing is ticked.
            string strChkId = string.Empty;
            StringBuilder sb = new StringBuilder();
            if (htIds != null && htIds.Count > 0)
            {
                foreach (DictionaryEntry entry in htIds)
                {
                    sb.Append(string.IsNullOrEmpty(sb.ToString()) ? entry.Key.ToString() : "," + entry.Key.ToString());
                }
                strChkId = sb.ToString().Trim(',');
            }
            return strChkId;
        }

        /// <summary>
        /// 移除记录
        /// </summary>
        private void delBtn_Click(object sender, EventArgs e)
        {
            // With nothing ticked the split yields one empty id, which matches nothing, so the
            // list is only recomputed.
            string strDelAssetId = GetSelectedId();
            
            //资产
            string[] strDelAssetIdArr = strDelAssetId.Split(',');//选中的资产id
            string[] assetIdArr = _assetIds.Split(',');


            string[] beforeAssetIdArr = _beforeassetIds.Split(',');

            ArrayList remainingIds = new ArrayList(assetIdArr);
            ArrayList remainingBeforeIds = new ArrayList(beforeAssetIdArr);

            //遍历删除选中数据
            for (int i = 0; i < strDelAssetIdArr.Length; i++)
            {
                    for (int j = 0; j < assetIdArr.Length; j++)
                    {
                        // Only ticked ids that are in the current list are removed, and each is
                        // dropped from cjIds, htIds and the constructor ids.
                        if (strDelAssetIdArr[i] == assetIdArr[j])
                        {
                            remainingIds.Remove(strDelAssetIdArr[i]);
                            cjIds.Remove(strDelAssetIdArr[i]);
                            htIds.Remove(strDelAssetIdArr[i]);
                            remainingBeforeIds.Remove(strDelAssetIdArr[i]);
                        }
                    }
            }


            _beforeassetIds = String.Join(",", (string[])remainingBeforeIds.ToArray(typeof(string)));
            // Rebuilds the list from what remains, for example cjIds {7}, constructor ids "3,4"
            // and ticked {4} give "7,3".
            _assetIds = GetSelectedIdByCj() + "," + _beforeassetIds;
            _assetIds = _assetIds.Trim(',');

            BindGridView();
        }
        #endregion

        private void btnReport_Click(object sender, EventArgs e)
        {
            string revertId=this._strOrderId;
            string assetIds=this._assetIds;
            // The report needs a saved order and a non-empty asset list.
            if (!string.IsNullOrEmpty(revertId) && !string.IsNullOrEmpty(assetIds))
            {
                ViewReportRevert(revertId);
            }
        }

        private void ViewReportRevert(string revertId)
        {
            if (!string.IsNullOrEmpty(revertId))
            {
                Report report = new Report();//实例化一个对象
                DataSet ds = new DataSet();
                ApplyBLL applyBLL = new ApplyBLL();
                // Expects the result to contain tables named "revert" and "asset".
                ds = applyBLL.GetRevertDataTable(revertId);

                string strPath = Callemex.Utils.Common.SysRootPath();
                // The report template is loaded from the report folder under the system root.
                string reportPath = strPath + "report\\revertReport.frx";
                report.Load(reportPath);
                report.RegisterData(ds.Tables["revert"], "revert");
                report.RegisterData(ds.Tables["asset"], "asset");
                report.GetDataSource("revert").Enabled = true;
                report.GetDataSource("asset").Enabled = true;
                // Refreshes the report's relations after registering the two tables.
                report.Dictionary.UpdateRelations();

                // Data1 is the band bound to the order header table and Data2 the band bound to
                // the asset table.
                DataBand masterBand = report.FindObject("Data1") as DataBand;
                masterBand.DataSource = report.GetDataSource("revert");

                DataBand detailBand = report.FindObject("Data2") as DataBand;
                detailBand.DataSource = report.GetDataSource("asset");
                report.Show();

                report.Dispose();
            }
        }

    }
}
