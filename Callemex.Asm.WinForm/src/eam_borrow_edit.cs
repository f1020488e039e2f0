/*
 * Creates or edits one borrow order and the list of assets on it. The constructor loads the
 * order's header fields when it gets an order id, or clears them for a new order, and then fills
 * the paged asset grid. The grid always shows the comma-separated id list held in _assetIds. That
 * list is built from the order's stored relations, from ids typed into the scan box, from the add
 * dialog, and from the delete button, which rebuilds it. Save packs the header and _assetIds into
 * an MsBorrow, hands it to BorrowBLL, and on success locks the asset-editing controls and enables
 * the report. Paging goes through pager1, which calls back into pager1_EventPaging and
 * BindAccessGrid with the query from GetQueryClause.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Callemex.Message;
using Callemex.Asm.Message;
using Callemex.Interface;
using Callemex.Asm.WinForm.borrow;
using Callemex.SysLogin.WinForm;
using Callemex.Utils;
using System.Collections;
using System.IO ;
using FastReport;


namespace Callemex.Asm.WinForm
{
    /// <summary>
    /// Edit form for a borrow order; the constructor's orderId decides between editing an existing
    /// order and creating a new one.
    /// </summary>
    public class eam_borrow_edit : Form
    {
        private DataGridView dataGridView1;
        private FlowLayoutPanel flowLayoutPanel1;

        private LinkLabel linkAttach;
        private Button btnCancel;
        private Button btnConfirm;
        private Button btnSave;
        private TextBox txtMeno;
        private Label lbl_memo;
        private Label lbl_str8;
        private TextBox hid_txtDeptId;
        private TextBox hid_txtUserId;
        private PictureBox pbSelDept;
        private TextBox txtDeptName;
        private Label lbl_useDeptId;
        private PictureBox pbSelUser;
        private TextBox txtUserName;
        private Label lbl_useUserId;
        private TextBox hid_txtJingBanDept;
        private TextBox hid_txtJingBanRen;
        private PictureBox pbSelJingBanDept;
        private TextBox txtJingBanDept;
        private Label label1;
        private PictureBox pb_selJingBanRen;
        private TextBox txtJingBanRen;
        private Label label2;
        private DateTimePicker dtpPreReturnTime;
        private TextBox txtReason;
        private Label label3;
        private PictureBox pictureBox3;
        private PictureBox pictureBox4;

        private System.ComponentModel.IContainer components = null;

        private string strQueryClause = string.Empty;
        /// <summary>
        /// Comma-separated asset ids currently on the order, for example "7,3,12"; GetQueryClause
        /// filters the grid with it and Save sends it as the order's relation list.
        /// </summary>
        private string _assetIds;
        /// <summary>
        /// Asset ids passed to the constructor; scanning prepends to it, and delBtn_Click removes
        /// deleted ids from it before rebuilding _assetIds.
        /// </summary>
        private string _beforeassetIds;
        private string _operType;
        /// <summary>
        /// Empty while the order is new; replaced by the loaded borRecId in InitEditInfo and by
        /// result.resultNum after a save that returns inum &gt; 0; attachments and the report
        /// require it to be non-empty.
        /// </summary>
        private string _strOrderId;
        /// <summary>
        /// Keys are asset ids whose grid checkbox is ticked, with "id,code" as the value; it is
        /// cleared on every rebind because the rebound rows start unticked.
        /// </summary>
        Hashtable htIds = new Hashtable();

        /// <summary>
        /// Attachment type code used both when listing attachments and when opening the upload
        /// dialog, so the two always agree.
        /// </summary>
        private string _attachType = "006011";

        public delegate void ReturnListid();

        /// <summary>
        /// Asset ids added by scanning or by the add dialog; only the keys are read, through
        /// GetSelectedIdByCj, when _assetIds is rebuilt.
        /// </summary>
        Hashtable cjIds = new Hashtable();

        /// <summary>
        /// Only builds the controls; no order, asset list or grid data is loaded.
        /// </summary>
        public eam_borrow_edit()
        {
            InitializeComponent();
        }
        public event ReturnListid rl;

        /// <summary>
        /// orderId may be empty for a new order; assetIds is a comma-separated list of preselected
        /// asset ids, or empty.
        /// </summary>
        public eam_borrow_edit(string orderId, string assetIds, string operType)
        {
            InitializeComponent();
            _assetIds = assetIds;
            _operType = operType;
            _strOrderId = orderId;
            _beforeassetIds = assetIds;
            // The grid shows only the designer columns, each bound through its DataPropertyName,
            // so extra columns in the query result stay hidden.
            dataGridView1.AutoGenerateColumns = false;
            dtpPreReturnTime.Format = DateTimePickerFormat.Custom;
            // A blank custom format makes the picker look empty until the user opens it or changes
            // the value; both events switch it to the real date format.
            dtpPreReturnTime.CustomFormat = "  ";
            dtpPreReturnTime.DropDown += dtpPreReturnTime_ValueChanged;
            // Must run before BindGridView, because InitEditInfo overwrites _strOrderId with the
            // stored borRecId, and BindGridView reads _strOrderId to reload the asset ids.
            initializePage();
            // An existing order shows the report button and hides adding, deleting and scanning,
            // so its asset list cannot change from this form.
            if (orderId != "" )
            {
                btnReport.Visible = true;
                addBtn.Visible = false;
                delBtn.Visible = false;
                this.txtacccode.Visible = false;
                this.label4.Visible = false;
            }
            if (assetIds != "" || orderId != "")
            {
            }
            // Loads the first page of assets; for an existing order this also replaces _assetIds
            // with the stored relations.
            BindGridView();
        }

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// initializePage
        /// </summary>
        private void initializePage()
        {
            // Any non-empty order id, even a comma list, takes the edit path.
            if (!string.IsNullOrEmpty(_strOrderId))
            {
                InitEditInfo();
            }
            else
            {
                ClearFiled();
            }
        }

        /// <summary>
        /// InitEditInfo
        /// </summary>
        private void InitEditInfo()
        {
            try
            {
                BorrowBLL borrowBll = new BorrowBLL();
                MsQuery msQuery = new MsQuery();
                // $$borrowId$$ is a placeholder token handed to BorrowBLL; the id string goes
                // inside IN (...), so only the first returned order is used.
                msQuery.queryText = "$$borrowId$$ in (" + _strOrderId + ")";
                List<MsBorrow> listModel = borrowBll.GetBorrowObject(msQuery);
                if (listModel != null && listModel.Count > 0)
                {
                    MsBorrow borrowModel = listModel[0];
                    // Keeps the stored id from here on, so later saves and attachment lookups use
                    // the record's own key.
                    _strOrderId = borrowModel.borRecId;
                    txtUserName.Text = borrowModel.borUserName;
                    this.hid_txtUserId.Text = borrowModel.borUserId;
                    txtDeptName.Text = borrowModel.borDeptName;
                    this.hid_txtDeptId.Text = borrowModel.borDeptId;
                    // string110 carries the expected return time as text and is parsed only when
                    // non-blank. When the parsed date differs from the current value, setting
                    // Value raises ValueChanged, which switches the picker from its blank format
                    // so the date becomes visible.
                    if (!string.IsNullOrEmpty(borrowModel.string110.Trim()))
                    {
                        // Mono parses a picker's Text only in the picker's own format ("  " here).
                        dtpPreReturnTime.Value = Convert.ToDateTime(borrowModel.string110);
                    }
                    txtJingBanRen.Text = borrowModel.handlingPersonName;
                    this.hid_txtJingBanRen.Text = borrowModel.int190;
                    txtJingBanDept.Text = borrowModel.handlingDeptName;
                    this.hid_txtJingBanDept.Text = borrowModel.int200;
                    // Undoes the doubling of single quotes applied in Save, so the user sees one
                    // quote where they typed one.
                    txtReason.Text = borrowModel.borReason.Replace("''", "'");
                    txtMeno.Text = borrowModel.borMemo.Replace("''", "'");
                    // The attachment lookup is keyed by the order id, not by an asset id.
                    ShowAttach(_strOrderId, _attachType);
                }
                borrowBll = null;
                msQuery = null;
                listModel = null;
            }
            catch (Exception err)
            {
                // Any failure while loading leaves the fields partly filled and only shows the
                // message.
                MessageBox.Show(err.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 清除数据
        /// </summary>
        private void ClearFiled()
        {
            // Emptying the order id here is what makes Save create a new record and makes the
            // attachment link refuse uploads.
            _strOrderId = string.Empty;
            txtUserName.Text = string.Empty;
            this.hid_txtUserId.Text = string.Empty;
            txtDeptName.Text = string.Empty;
            this.hid_txtDeptId.Text = string.Empty;
            this.hid_txtJingBanRen.Text = string.Empty;
            this.txtJingBanRen.Text = string.Empty;
            this.hid_txtJingBanDept.Text = string.Empty;
            this.txtJingBanDept.Text = string.Empty;
            // Puts the picker back into its blank display; Value itself is not reset.
            dtpPreReturnTime.Format = DateTimePickerFormat.Custom;
            dtpPreReturnTime.CustomFormat = "  ";
            txtReason.Text = string.Empty;
            txtMeno.Text = string.Empty;
        }

        /// <summary>
        /// BindGridView
        /// </summary>
        private void BindGridView()
        {
            // Builds the asset list first and then binds the first page with 10 rows.
            try
            {
                // For an existing order, the stored relation rows override whatever ids were
                // passed to the constructor.
                if (!string.IsNullOrEmpty(_strOrderId))
                {
                    //取得该借用单下的所有资产
                    BorrowBLL borrowBll = new BorrowBLL();
                    StringBuilder sbIds = new StringBuilder();
                    DataTable dtRelation = borrowBll.GetRelationInfoByBorrowIds(_strOrderId);
                    if (dtRelation != null && dtRelation.Rows.Count > 0)
                    {
                        for (int i = 0; i < dtRelation.Rows.Count; i++)
                        {
                            // Joins assetsId values with commas without a leading comma; rows 5
                            // and 9 give "5,9". With no relation rows, _assetIds keeps its
                            // previous value.
                            string strId = string.IsNullOrEmpty(sbIds.ToString()) ? dtRelation.Rows[i]["assetsId"].ToString() : "," + dtRelation.Rows[i]["assetsId"].ToString();
                            sbIds.Append(strId);
                        }
                        _assetIds = sbIds.ToString();
                    }
                    borrowBll = null;
                    sbIds = null;
                    dtRelation = null;
                }

                AssetBLL assetBll = new AssetBLL();
                // Resets the pager to page 1 with 10 rows, overriding the designer's page size of
                // 20, before the query runs.
                pager1.PageCurrent = 1;
                pager1.PageSize = 10;
                pager1.Bind();
                MsQuery msQuery = GetQueryClause();
                string strTableName = assetBll.GetAssetListSQL(msQuery);
                string strQueryField = "*";
                string strPk = "assetId";
                string stkQueryCondition = "";
                // The total count that BindAccessGrid returns is not used here; the pager receives
                // counts only through pager1_EventPaging.
                BindAccessGrid(strTableName, strQueryField, strPk, stkQueryCondition);
                assetBll = null;
                msQuery = null;
                // The grid rows were just recreated unticked, so stale ticks must not survive into
                // delBtn_Click.
                htIds.Clear();
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// BindGridView
        /// </summary>
        private void BindGridView(MsQuery msQuery)
        {
            // Same binding as the overload above, but with a caller-built query, as used by
            // scanning. Later page changes go through pager1_EventPaging, which builds its query
            // from _assetIds through GetQueryClause, not from the msQuery passed here.
            try
            {
                AssetBLL assetBll = new AssetBLL();
                pager1.PageCurrent = 1;
                pager1.PageSize = 10;
                pager1.Bind();
                string strTableName = assetBll.GetAssetListSQL(msQuery);
                string strQueryField = "*";
                string strPk = "assetId";
                string stkQueryCondition = "";
                BindAccessGrid(strTableName, strQueryField, strPk, stkQueryCondition);
                assetBll = null;
                msQuery = null;
                htIds.Clear();
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// save
        /// </summary>
        private void Save(string btnType)
        {
            // btnType is passed through to isCheck unchanged. The user confirms first, then the
            // checks run in order: borrow department, handling department (hid_txtJingBanDept),
            // and at least one grid row. Each failed check returns before anything is sent.
            try
            {
                MessageBoxButtons messButton = MessageBoxButtons.OKCancel;
                DialogResult dr = MessageBox.Show("是否确认借用?", "提示", messButton);
                if (dr == DialogResult.Cancel)
                {
                    return;
                }
                //非空检查
                if (string.IsNullOrEmpty(this.hid_txtDeptId.Text.Trim()))
                {
                    MessageBox.Show("请选择借用部门！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (string.IsNullOrEmpty(this.hid_txtJingBanDept.Text.Trim()))
                {
                    MessageBox.Show("请选择经办部门！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Counts rows on the current grid page, so it is satisfied as soon as the shown
                // page is not empty.
                if (dataGridView1.Rows.Count == 0)
                {
                    MessageBox.Show("请添加资产！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                MsBorrow msBorrow = new MsBorrow();
                msBorrow.borRecId = _strOrderId;
                // The borrow person is optional; an empty id is sent as "0". int190 below follows
                // the same rule.
                msBorrow.borUserId = string.IsNullOrEmpty(hid_txtUserId.Text.Trim()) ? "0" : hid_txtUserId.Text.Trim();
                msBorrow.borDeptId = this.hid_txtDeptId.Text.Trim();
                msBorrow.int190 = string.IsNullOrEmpty(this.hid_txtJingBanRen.Text.Trim()) ? "0" : this.hid_txtJingBanRen.Text.Trim();
                msBorrow.int200 = this.hid_txtJingBanDept.Text.Trim();
                // Culture-dependent text of the current time; the BLL receives it as a string.
                msBorrow.borDt = DateTime.Now.ToString();
                // A picker that was never opened still shows its blank format, so Trim yields ""
                // and no return time is stored.
                msBorrow.string110 = dtpPreReturnTime.Text.Trim();
                // Single quotes are doubled here, and InitEditInfo reverses this when the order is
                // read back.
                msBorrow.borReason = txtReason.Text.Trim().Replace("'","''");
                msBorrow.borMemo = txtMeno.Text.Trim().Replace("'", "''");
                msBorrow.isCheck = btnType;//保存：1，确认：2
                MsBorrowRel msBorrowRel = new MsBorrowRel();
                msBorrowRel.assetIds = _assetIds;
                msBorrow.borRel = msBorrowRel;

                MsResult result = new MsResult();
                BorrowBLL borrowBll = new BorrowBLL();
                result = borrowBll.SaveBorrowInfo(msBorrow);
                // A positive inum means the BLL returned an order id; keeping it lets later saves,
                // attachments and the report refer to the same record.
                if (result.inum > 0)
                {
                    _strOrderId = result.resultNum;
                }
                // The BLL's message is shown whether or not the save succeeded.
                MessageBox.Show(result.resultMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // After a successful save the asset list is frozen exactly as for an opened
                // existing order, and only the button that was used is disabled.
                if (result.resultBool)
                {
                    btnReport.Visible = true;
                    addBtn.Visible = false;
                    delBtn.Visible = false;
                    this.txtacccode.Visible = false;
                    this.label4.Visible = false;
                    if (btnType == "1")
                        this.btnSave.Enabled = false;
                    if (btnType == "2")
                        this.btnConfirm.Enabled = false;
                }

                  // rl is raised after every save attempt that got past validation, successful or
                  // not; cancelling, a failed check or an exception skips it.
                  if (rl != null)
                   rl();
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// Character 13 is Enter, which ends a typed or scanned code. The asset is looked up by
        /// exact match on ASM_A1_20 together with ASM_A1_90=1.
        /// </summary>
        private void txtacccode_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)
            {

                Callemex.Asm.AssetBLL assetbll = new AssetBLL();
                MsQuery query = new MsQuery();
                query.queryText = query.queryText + " ASM_A1_20='" + this.txtacccode.Text.Replace("'", "''") + "' and ASM_A1_90=1 ";
                System.Data.DataSet assetDs = assetbll.GetAssetList(query);
                string scannedId = "";
                string status = "";
                // When nothing matches, Rows[0] throws, the exception is swallowed, scannedId
                // stays "" and the entry is silently ignored.
                try
                {
                    scannedId = assetDs.Tables[0].Rows[0]["assetId"].ToString();
                    status = assetDs.Tables[0].Rows[0]["status"].ToString();
                }
                catch { }
                // Only an asset whose status is exactly "001001" is added; any other status is
                // ignored without a message.
                if (scannedId != "" && status == "001001")
                {



                    string id = assetDs.Tables[0].Rows[0]["assetId"].ToString();
                    string code = assetDs.Tables[0].Rows[0]["assetCode"].ToString();
                    string zhanyongName = assetDs.Tables[0].Rows[0]["dic7Name"].ToString();
                    string frozenCode = assetDs.Tables[0].Rows[0]["dic3"].ToString();
                    string quantity = assetDs.Tables[0].Rows[0]["quantity"].ToString();


                    // Scanning the same asset twice keeps a single entry, because only new keys
                    // are added.
                    if (!cjIds.Contains(id))
                    {
                        cjIds.Add(id, id + "," + code + "," + zhanyongName + "," + frozenCode + "," + quantity + "," + status);                    
                    }

                    MsQuery gridQuery = new MsQuery();

                    // The scanned ids come first, followed by the constructor's ids. With cjIds
                    // holding 7 and 3 and _beforeassetIds "12", the result is "7,3,12" or
                    // "3,7,12", because Hashtable order is not defined.
                    if (_beforeassetIds == "")
                    {
                        _assetIds = GetSelectedIdByCj();
                    }
                    else {
                        _assetIds = GetSelectedIdByCj() + "," + _beforeassetIds;

                    }
                    gridQuery.queryText = gridQuery.queryText + " ASM_A1_10 in (" + _assetIds + ") and ASM_A1_90=1";
                    // Rows.Clear throws on a data-bound DataGridView, so the data source is
                    // detached first.
                    dataGridView1.DataSource = null;
                    dataGridView1.Rows.Clear();

                    BindGridView(gridQuery);
                }
            }
        }

        #region 事件方法
        /// <summary>
        /// 借用维护界面载入时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void eam_borrow_edit_Load(object sender, EventArgs e)
        {
            // Removes the default highlight from the first row so that no row looks chosen when
            // the form opens.
            if (dataGridView1.Rows.Count > 0)
            {
                dataGridView1.Rows[0].Selected = false;
            }

            SetControlStyle ctrStyle = new SetControlStyle();
            ctrStyle.SetGridViewStyle(ref dataGridView1);

            this.txtacccode.Focus();
            // KeyPreview makes the form's KeyDown see Enter before the text box does. The handler
            // is attached here rather than in InitializeComponent.
            this.KeyPreview = true;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(eam_borrow_edit_KeyDown);       

        }
        /// <summary>
        /// KeyDown runs before txtacccode_KeyPress, so the code is already selected when the lookup
        /// runs, and the next scan overwrites it instead of appending.
        /// </summary>
        private void eam_borrow_edit_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)               
        {            
            if (e.KeyCode == System.Windows.Forms.Keys.Return)                                                 
            {                
                if (this.txtacccode.Focused)                                                             
                {                  
                    this.txtacccode.Select(0, this.txtacccode.Text.Length);                                    
                    this.txtacccode.Focus();                                                               
                }                                                                       
            }            
        }  

        /// <summary>
        /// Joins the keys of cjIds with commas; an empty table gives "". The order follows
        /// Hashtable enumeration, not insertion order.
        /// </summary>
        private string GetSelectedIdByCj()
        {
            string strIds = string.Empty;
            StringBuilder sb = new StringBuilder();
            if (cjIds != null && cjIds.Count > 0)
            {
                foreach (DictionaryEntry de in cjIds)
                {
                    sb.Append(string.IsNullOrEmpty(sb.ToString()) ? de.Key.ToString() : "," + de.Key.ToString());
                }
                strIds = sb.ToString().Trim(',');
            }
            return strIds;
        }


        /// <summary>
        /// 人员选择按钮点击时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pbSelUser_Click(object sender, EventArgs e)
        {
            // dicType "0" is the value this form passes when picking people. SelectIds comes back
            // as a comma list, and more than one id is rejected. An empty selection splits into
            // one empty string, so it is accepted and clears the person.
            string dicType = "0";
            sys_range_select userForm = new sys_range_select(dicType, txtUserName.Text, hid_txtUserId.Text.Trim());
            if (userForm.ShowDialog() == DialogResult.OK)
            {
                string[] ids = userForm.SelectIds.Split(',');
                string[] names = userForm.SelectNames.Split(',');
                if (ids.Length > 1)
                {
                    MessageBox.Show("借用人员只能选一人，请重新选择！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    this.hid_txtUserId.Text = userForm.SelectIds;
                    txtUserName.Text = userForm.SelectNames;
                    if (!string.IsNullOrEmpty(this.hid_txtUserId.Text.Trim()))
                    {
                        List<MsDept> listUserDept = new List<MsDept>();
                        // Picking a person also overwrites the borrow department with that
                        // person's first department, when one is returned.
                        listUserDept = new SysCommonInterface().GetDeptInfoByUserIds(this.hid_txtUserId.Text.Trim());
                        if (listUserDept != null && listUserDept.Count > 0)
                        {
                            this.hid_txtDeptId.Text = listUserDept[0].deptId;
                            this.txtDeptName.Text = listUserDept[0].deptName;
                        }
                    }
                }
                // Focus moves to the next picker only when the dialog was confirmed.
                this.pbSelDept.Focus();
            }
            userForm.Dispose();
        }

        /// <summary>
        /// 部门选择按钮点击时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pbSelDept_Click(object sender, EventArgs e)
        {
            // dicType "1" is the value this form passes when picking departments; otherwise the
            // method works like pbSelUser_Click.
            string dicType = "1";
            sys_range_select deptForm = new sys_range_select(dicType, txtDeptName.Text, hid_txtDeptId.Text.Trim());
            if (deptForm.ShowDialog() == DialogResult.OK)
            {
                string[] ids = deptForm.SelectIds.Split(',');
                string[] names = deptForm.SelectNames.Split(',');
                if (ids.Length > 1)
                {
                    MessageBox.Show("借用部门只能选一个，请重新选择！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    this.hid_txtDeptId.Text = deptForm.SelectIds;
                    this.txtDeptName.Text = deptForm.SelectNames.Trim();
                }
                this.txtJingBanRen.Focus();
            }
            deptForm.Dispose();
        }

        /// <summary>
        /// 经办人员选择按钮点击时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pb_selJingBanRen_Click(object sender, EventArgs e)
        {
            // Same flow as pbSelUser_Click, writing the handling person and that person's first
            // department into the JingBan fields.
            string dicType = "0";
            sys_range_select userForm = new sys_range_select(dicType, txtJingBanRen.Text, hid_txtJingBanRen.Text.Trim());
            if (userForm.ShowDialog() == DialogResult.OK)
            {
                string[] ids = userForm.SelectIds.Split(',');
                string[] names = userForm.SelectNames.Split(',');
                if (ids.Length > 1)
                {
                    MessageBox.Show("经办人员只能选一人，请重新选择！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    this.hid_txtJingBanRen.Text = userForm.SelectIds;
                    this.txtJingBanRen.Text = userForm.SelectNames;
                    if (!string.IsNullOrEmpty(this.hid_txtJingBanRen.Text.Trim()))
                    {
                        List<MsDept> listUserDept = new List<MsDept>();
                        listUserDept = new SysCommonInterface().GetDeptInfoByUserIds(this.hid_txtJingBanRen.Text.Trim());
                        if (listUserDept != null && listUserDept.Count > 0)
                        {
                            this.hid_txtJingBanDept.Text = listUserDept[0].deptId;
                            this.txtJingBanDept.Text = listUserDept[0].deptName;
                        }
                    }
                }
                this.pbSelJingBanDept.Focus();
            }
            userForm.Dispose();
        }

        /// <summary>
        /// 经办部门选择按钮点击时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pbSelJingBanDept_Click(object sender, EventArgs e)
        {
            // Same flow as pbSelDept_Click for the handling department; unlike the other pickers,
            // it moves focus nowhere after confirming.
            string dicType = "1";
            sys_range_select deptForm = new sys_range_select(dicType, txtJingBanDept.Text, hid_txtJingBanDept.Text.Trim());
            if (deptForm.ShowDialog() == DialogResult.OK)
            {
                string[] ids = deptForm.SelectIds.Split(',');
                string[] names = deptForm.SelectNames.Split(',');
                if (ids.Length > 1)
                {
                    MessageBox.Show("经办部门只能选一个，请重新选择！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    this.hid_txtJingBanDept.Text = deptForm.SelectIds;
                    this.txtJingBanDept.Text = deptForm.SelectNames.Trim();
                }
            }
            deptForm.Dispose();
        }

        /// <summary>
        /// 预计退还时间
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dtpPreReturnTime_ValueChanged(object sender, EventArgs e)
        {
            // Wired to both ValueChanged and DropDown. Once a real format is set it stays until
            // ClearFiled blanks it again, and the picker's Text then carries the value that Save
            // stores.
            dtpPreReturnTime.Format = DateTimePickerFormat.Custom;
            dtpPreReturnTime.CustomFormat = "yyyy-MM-dd HH:mm";
        }

        /// <summary>
        /// 内容单击时，查看资产与选择资产
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on the header row arrive with RowIndex -1 and are ignored.
            if (e.RowIndex < 0)
            {
                return;
            }
            Rectangle screenArea = Rectangle.Empty;
            screenArea = Screen.GetWorkingArea(this);
            AssetBLL assetBll = new AssetBLL();
            DataGridViewColumn column = dataGridView1.Columns[e.ColumnIndex];
            string strValue = string.Empty;
            string strAssetId = string.Empty;
            string strAssetCode = string.Empty;
            // Reads the hidden assetId column and the assetCode column by name, so both columns
            // must stay in the grid even while hidden.
            strAssetId = dataGridView1.Rows[e.RowIndex].Cells["assetId"].Value.ToString();
            strAssetCode = dataGridView1.Rows[e.RowIndex].Cells["assetCode"].Value.ToString();
            // The only link column is assetCode. Clicking it opens the asset view sized from the
            // screen's working area; a 1000x800 area gives a 650x640 window.
            if (column is DataGridViewLinkColumn)//资产编号
            {
                strValue = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                eam_mgtframe_view form = null;
                form = new eam_mgtframe_view(strAssetId);
                if (null != form)
                {
                    form.Height = (int)(screenArea.Height * (0.8));
                    form.Width = (int)(screenArea.Width * (0.65));
                    form.ShowDialog();
                    form.Dispose();
                }
            }
            
            else if (column is DataGridViewCheckBoxColumn)//复选列
            {
                DataGridViewCheckBoxCell checkCell = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewCheckBoxCell;
                // CellContentClick fires before the checkbox value is committed, so
                // EditedFormattedValue, not Value, holds the new tick state as "True" or "False".
                string strSelValue = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue.ToString();
                if (strSelValue.Equals("True") && !htIds.Contains(strAssetId))
                {
                    htIds.Add(strAssetId, strAssetId + "," + strAssetCode);
                }
                else if (strSelValue.Equals("False") && htIds.Contains(strAssetId))
                {
                    htIds.Remove(strAssetId);
                }
            }
        }

        /// <summary>
        /// 选择ID赋值
        /// </summary>
        /// <returns></returns>
        private string GetSelectedId()
        {
            // Same joining as GetSelectedIdByCj, but over the ticked rows in htIds; nothing ticked
            // gives "".
            string strIds = string.Empty;
            StringBuilder sb = new StringBuilder();
            if (htIds != null && htIds.Count > 0)
            {
                foreach (DictionaryEntry de in htIds)
                {
                    sb.Append(string.IsNullOrEmpty(sb.ToString()) ? de.Key.ToString() : "," + de.Key.ToString());
                }
                strIds = sb.ToString().Trim(',');
            }
            return strIds;
        }

        private void dataGridView1_MouseMove(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// 保存按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // btnSave starts hidden in the designer settings and nothing in this form makes it
            // visible.
            Save("1");
        }

        /// <summary>
        /// 确认按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            Save("2");
        }

        /// <summary>
        /// 取消按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// linkAttach
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkAttach_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Attachments are keyed by the order id, so they need a saved order.
            if (string.IsNullOrEmpty(_strOrderId))
            {
                MessageBox.Show("保存单据后才能上传附件！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            Callemex.Common.WinForm.attach_info_list fal = new Callemex.Common.WinForm.attach_info_list(_attachType, _strOrderId);
            if (null != fal)
            {
                fal.ShowDialog();
                fal.Dispose();
            }
            //刷新附件列表
            ShowAttach(_strOrderId, _attachType);
        }

        /// <summary>
        /// ShowAttach
        /// </summary>
        /// <param name="assetId"></param>
        /// <param name="attachType"></param>
        private void ShowAttach(string assetId, string attachType)
        {
            // Callers pass the order id as assetId. The id is placed unquoted into the query text
            // after $$actRecId$$.
            flowLayoutPanel1.Controls.Clear();
            MsAttach msAttach = new MsAttach();
            msAttach.queryText = "$$attachType$$='" + attachType + "' AND $$actRecId$$=" + assetId;
            AttachInterface attachInf = new AttachInterface();
            List<MsAttach> listAttachs = attachInf.GetAttaches(msAttach);
            if (listAttachs != null && listAttachs.Count > 0)
            {
                LinkLabel labAttach = null;
                foreach (MsAttach modelAttach in listAttachs)
                {
                    labAttach = new LinkLabel();
                    // Adding recId keeps control names distinct when two attachments share a file
                    // name.
                    labAttach.Name = modelAttach.fileName + "_" + modelAttach.recId;
                    labAttach.Text = modelAttach.fileName;
                    // The model is kept in Tag so that the click handler can rebuild the file path
                    // without another lookup.
                    labAttach.Tag = modelAttach;
                    labAttach.LinkClicked += new LinkLabelLinkClickedEventHandler(attachLink_LinkClicked);
                    this.flowLayoutPanel1.Controls.Add(labAttach);
                    labAttach = null;
                }
            }
        }

        /// <summary>
        /// attachLink_LinkClicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void attachLink_LinkClicked(object sender, EventArgs e)
        {
            try
            {
                // Offers a stored attachment for download under its original name; if the stored
                // file is missing, nothing happens.
                LinkLabel llabel = (LinkLabel)sender;
                MsAttach msAttach = (MsAttach)llabel.Tag;
                string strFilePath = getUpLoadPath(msAttach);
                if (File.Exists(strFilePath))
                {
                    // storedName is the part of folderPath after its last "/". For folderPath
                    // "up/abc123.pdf" and fileName "report", storedName is "abc123.pdf", saveName
                    // is "report.pdf" and the filter is "pdf|*.pdf". A storedName without "."
                    // makes Substring throw, which the outer catch reports.
                    int nameStart = msAttach.folderPath.LastIndexOf("/") + 1;
                    int pathLength = msAttach.folderPath.Length;
                    string storedName = msAttach.folderPath.Substring(nameStart, (pathLength - nameStart));
                    string saveName = storedName.Replace(storedName.Substring(0, storedName.LastIndexOf(".")), msAttach.fileName);
                    SaveFileDialog sfd = new SaveFileDialog();
                    string strFilter = storedName.Substring(storedName.LastIndexOf(".") + 1);
                    sfd.Title = "保存";
                    sfd.Filter = strFilter + "|*." + strFilter;
                    sfd.FileName = saveName;
                    if (sfd.ShowDialog() == DialogResult.OK)
                    {
                        try
                        {
                            string savepath = sfd.FileName;
                            // File.Copy without the overwrite flag throws when the target exists,
                            // so the user's chosen file is deleted first.
                            if (File.Exists(savepath))
                            {
                                File.Delete(savepath);
                            }
                            File.Copy(strFilePath, savepath);
                        }
                        catch (Exception err)
                        {
                            MessageBox.Show(err.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    sfd.Dispose();
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// getUpLoadPath
        /// </summary>
        /// <param name="msAttach"></param>
        /// <returns></returns>
        private string getUpLoadPath(MsAttach msAttach)
        {
            // Plain string concatenation with no separator added, so folderPath must already start
            // where the root path ends.
            string rootPath = Callemex.Utils.Common.SysRootPath();
            string dirPath = msAttach.folderPath;
            string fileName = msAttach.fileName;
            string strAbsolutePath = rootPath + dirPath;
            return strAbsolutePath;
        }
        private Callemex.UserControlPager.Pager pager1;
        private Button addBtn;
        private Button delBtn;
        private DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn1;
        private Button btnReport;
        private Label label4;
        private DataGridViewCheckBoxColumn isSelected;
        private DataGridViewLinkColumn assetCode;
        private DataGridViewTextBoxColumn assetName;
        private DataGridViewTextBoxColumn quantity;
        private DataGridViewTextBoxColumn status;
        private DataGridViewTextBoxColumn statusCode;
        private DataGridViewTextBoxColumn oriWorth;
        private DataGridViewTextBoxColumn useDetp;
        private DataGridViewTextBoxColumn userName;
        private DataGridViewTextBoxColumn buyDate;
        private DataGridViewTextBoxColumn assetType;
        private DataGridViewTextBoxColumn category;
        private DataGridViewTextBoxColumn standard;
        private DataGridViewTextBoxColumn brand;
        private DataGridViewTextBoxColumn addType;
        private DataGridViewTextBoxColumn unit;
        private DataGridViewTextBoxColumn address;
        private DataGridViewTextBoxColumn useMonth;
        private DataGridViewTextBoxColumn yongtu;
        private DataGridViewTextBoxColumn xuliehao;
        private DataGridViewTextBoxColumn provider;
        private DataGridViewTextBoxColumn factory;
        private DataGridViewTextBoxColumn meno;
        private DataGridViewTextBoxColumn meno1;
        private DataGridViewTextBoxColumn meno2;
        private DataGridViewTextBoxColumn remark1;
        private DataGridViewTextBoxColumn remark2;
        private DataGridViewTextBoxColumn remark3;
        private DataGridViewTextBoxColumn remark4;
        private DataGridViewTextBoxColumn remark5;
        private DataGridViewTextBoxColumn remark6;
        private DataGridViewTextBoxColumn remark7;
        private DataGridViewTextBoxColumn remark8;
        private DataGridViewTextBoxColumn remark9;
        private DataGridViewTextBoxColumn remark10;
        private DataGridViewTextBoxColumn isFrozen;
        private DataGridViewTextBoxColumn isZhanyong;
        private DataGridViewTextBoxColumn assetId;
        private TextBox txtacccode;

        #region 分页
        /// <summary>
        /// Called by pager1 whenever the page changes. It rebuilds the query from _assetIds and
        /// returns the total row count the pager needs for its page numbers.
        /// </summary>
        private int pager1_EventPaging(UserControlPager.EventPagingArg e)
        {
            AssetBLL assetBll = new AssetBLL();
            MsQuery msQuery = GetQueryClause();
            string strTableName = assetBll.GetAssetListSQL(msQuery);
            string strQueryField = "*";
            string strPk = "assetId";
            string stkQueryCondition = "";
            return BindAccessGrid(strTableName, strQueryField, strPk, stkQueryCondition);
        }
        /// <summary>
        /// Loads one page of rows from the given table expression by primary key, binds it through
        /// the pager's BindingSource, and returns the total count of all pages.
        /// </summary>
        protected int BindAccessGrid(string strTableName, string strQueryField, string strPk, string strQueryCondition)
        {
            //设置分页控件的参数
            UserControlPager.PageParams pageParams = new UserControlPager.PageParams();
            pageParams.PageSize = pager1.PageSize;
            pageParams.PageIndex = pager1.PageCurrent;
            pageParams.TableName = strTableName;
            pageParams.QueryFieldName = strQueryField;
            pageParams.QueryCondition = strQueryCondition;
            pageParams.PrimaryKey = strPk;
            UserControlPager.PageDataBLL objPage = new UserControlPager.PageDataBLL();

            //执行分页
            DataSet dsRecord = objPage.QueryDataTable(pageParams);
            //将数据返回控件做数据绑定
            DataTable dtRecord = dsRecord.Tables[0];
            // Detaching the grid before the BindingSource gets its new table avoids the grid
            // reacting to the swap with its old column state.
            dataGridView1.DataSource = null;
            pager1.bindingSource.DataSource = dtRecord;
            pager1.bindingNavigator.BindingSource = pager1.bindingSource;
            dataGridView1.DataSource = pager1.bindingSource;

            //返回总的页面数量
            return objPage.GetTotalCount(pageParams);
        }
        #endregion

        /// <summary>
        /// Passes the current list so the selection dialog knows which assets are already on the
        /// order.
        /// </summary>
        private void addBtn_Click(object sender, EventArgs e)
        {
            dataGridView1.ClearSelection();
            eam_borrow_selectList assetForm = null;
            assetForm = new eam_borrow_selectList(_assetIds);
            if (assetForm.ShowDialog() == DialogResult.OK)
            {
                string[] ids = assetForm.SelectIds.Split(',');
                if (ids.Length > 0)
                {
                    // New ids are placed in front of the existing list, and Trim(',') removes the
                    // stray comma when _assetIds was empty; "4,5" plus "" gives "4,5".
                    _assetIds = string.Join(",", ids) + "," + _assetIds;
                    _assetIds = _assetIds.Trim(',');

                    for (int i = 0; i < ids.Length; i++)
                    {
                        // Also recording the ids in cjIds matters because delBtn_Click rebuilds
                        // _assetIds only from cjIds and _beforeassetIds.
                        if (!cjIds.Contains(ids[i]))
                        {
                            cjIds.Add(ids[i], ids[i]);
                        }
                    }

                    BindGridView();
                }
            }
            assetForm.Dispose();
        }

        /// <summary>
        /// Builds the grid filter from _assetIds. An empty list becomes "in (0)" so the IN clause
        /// is never empty, and it then matches only rows whose ASM_A1_10 is 0.
        /// </summary>
        private MsQuery GetQueryClause()
        {
            MsQuery msQuery = new MsQuery();
            if (_assetIds != "")
            {
                msQuery.queryText = " ASM_A1_10 in (" + _assetIds + ")";
            }
            else {
                msQuery.queryText = " ASM_A1_10 in (0)";
            }
            // tableName and rangType are handed to AssetBLL as they stand.
            msQuery.tableName = "ASM_A1";
            msQuery.rangType = "028001";
            return msQuery;
        }

        /// <summary>
        /// Removes the ticked assets and rebuilds _assetIds from what remains in cjIds and
        /// _beforeassetIds. With _beforeassetIds "12,15", cjIds {7}, and 15 and 7 ticked, the
        /// result is "12". When nothing is ticked, delIds is a single empty string and the list is
        /// only rebuilt.
        /// </summary>
        private void delBtn_Click(object sender, EventArgs e)
        {
            string resultIds = this.GetSelectedId();

            string[] delIds = resultIds.Split(',');
            string[] assetIdArr = _assetIds.Split(',');
            string[] beforeAssetIdArr = _beforeassetIds.Split(',');

            ArrayList remainingIds = new ArrayList(assetIdArr);
            ArrayList remainingBeforeIds = new ArrayList(beforeAssetIdArr);


            for (int i = 0; i < delIds.Length; i++)
            {


                for (int j = 0; j < assetIdArr.Length; j++)
                {
                    if (delIds[i] == assetIdArr[j])
                    {
                        remainingIds.Remove(delIds[i]);
                        cjIds.Remove(delIds[i]);
                        htIds.Remove(delIds[i]);
                        // ArrayList.Remove drops only the first occurrence, so an id listed twice
                        // in _beforeassetIds keeps one copy.
                        remainingBeforeIds.Remove(delIds[i]);
                    }
                }
                   
            }

            _beforeassetIds = string.Join(",",(string[])remainingBeforeIds.ToArray(typeof(string)));
            _assetIds = (GetSelectedIdByCj() + "," +_beforeassetIds).Trim(',');
            BindGridView();
        }

        #endregion

        private void btnReport_Click(object sender, EventArgs e)
        {
            string strBorrowId = _strOrderId;
            string strIds = _assetIds;
            // The report is shown only for a saved order that has at least one asset.
            if (!string.IsNullOrEmpty(strBorrowId) && !string.IsNullOrEmpty(strIds))
            {
                ViewReport(strBorrowId);
            }
        }

        /// <summary>
        /// Loads report\borrowReport.frx under the application root. It registers the "borrow" and
        /// "asset" tables from BorrowBLL and enables both, binds band Data1 to borrow and band
        /// Data2 to asset, then shows the report and disposes it. The tables must be registered
        /// before GetDataSource can find them, and before UpdateRelations runs.
        /// </summary>
        private void ViewReport(string borrowId)
        {
            if (!string.IsNullOrEmpty(borrowId))
            {
                Report report = new Report();
                DataSet dsReport = new DataSet();
                BorrowBLL borBll = new BorrowBLL();
                dsReport = borBll.GetBorrowReport(borrowId);
                string rootPath = Callemex.Utils.Common.SysRootPath();
                string reportFile = rootPath + "report\\borrowReport.frx";
                report.Load(reportFile);      
                report.RegisterData(dsReport.Tables["borrow"], "borrow");                
                report.RegisterData(dsReport.Tables["asset"], "asset");
                report.GetDataSource("borrow").Enabled = true;
                report.GetDataSource("asset").Enabled = true;
                report.Dictionary.UpdateRelations();

                DataBand db = report.FindObject("Data1") as DataBand;
                db.DataSource = report.GetDataSource("borrow");

                DataBand detailBand = report.FindObject("Data2") as DataBand;
                detailBand.DataSource = report.GetDataSource("asset");

                report.Show();
                report.Dispose();
            }
        }

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// Builds the layout. isSelected is the first grid column; statusCode, isFrozen, isZhanyong
        /// and assetId are hidden but stay bound, because the code reads the assetId cell by name.
        /// btnSave and btnReport start hidden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(eam_borrow_edit));
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.assetCode = new System.Windows.Forms.DataGridViewLinkColumn();
            this.assetName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.quantity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.status = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.statusCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.oriWorth = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.useDetp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.userName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buyDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.assetType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.category = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.standard = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.brand = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.addType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.unit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.address = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.useMonth = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.yongtu = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.xuliehao = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.provider = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.factory = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.meno = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.meno1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.meno2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.remark1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.remark2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.remark3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.remark4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.remark5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.remark6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.remark7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.remark8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.remark9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.remark10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.isFrozen = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.isZhanyong = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.assetId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.linkAttach = new System.Windows.Forms.LinkLabel();
            this.txtMeno = new System.Windows.Forms.TextBox();
            this.lbl_memo = new System.Windows.Forms.Label();
            this.lbl_str8 = new System.Windows.Forms.Label();
            this.hid_txtDeptId = new System.Windows.Forms.TextBox();
            this.hid_txtUserId = new System.Windows.Forms.TextBox();
            this.txtDeptName = new System.Windows.Forms.TextBox();
            this.lbl_useDeptId = new System.Windows.Forms.Label();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.lbl_useUserId = new System.Windows.Forms.Label();
            this.hid_txtJingBanDept = new System.Windows.Forms.TextBox();
            this.hid_txtJingBanRen = new System.Windows.Forms.TextBox();
            this.txtJingBanDept = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtJingBanRen = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.dtpPreReturnTime = new System.Windows.Forms.DateTimePicker();
            this.txtReason = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.pager1 = new Callemex.UserControlPager.Pager();
            this.delBtn = new System.Windows.Forms.Button();
            this.addBtn = new System.Windows.Forms.Button();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pbSelJingBanDept = new System.Windows.Forms.PictureBox();
            this.pb_selJingBanRen = new System.Windows.Forms.PictureBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnConfirm = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.pbSelDept = new System.Windows.Forms.PictureBox();
            this.pbSelUser = new System.Windows.Forms.PictureBox();
            this.btnReport = new System.Windows.Forms.Button();
            this.txtacccode = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.dataGridViewCheckBoxColumn1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.isSelected = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSelJingBanDept)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_selJingBanRen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSelDept)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSelUser)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.isSelected,
            this.assetCode,
            this.assetName,
            this.quantity,
            this.status,
            this.statusCode,
            this.oriWorth,
            this.useDetp,
            this.userName,
            this.buyDate,
            this.assetType,
            this.category,
            this.standard,
            this.brand,
            this.addType,
            this.unit,
            this.address,
            this.useMonth,
            this.yongtu,
            this.xuliehao,
            this.provider,
            this.factory,
            this.meno,
            this.meno1,
            this.meno2,
            this.remark1,
            this.remark2,
            this.remark3,
            this.remark4,
            this.remark5,
            this.remark6,
            this.remark7,
            this.remark8,
            this.remark9,
            this.remark10,
            this.isFrozen,
            this.isZhanyong,
            this.assetId});
            this.dataGridView1.GridColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.dataGridView1.Location = new System.Drawing.Point(4, 351);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(758, 318);
            this.dataGridView1.TabIndex = 109;
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            this.dataGridView1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dataGridView1_MouseMove);
            // 
            // assetCode
            // 
            this.assetCode.DataPropertyName = "assetCode";
            this.assetCode.HeaderText = "资产编号";
            this.assetCode.Name = "assetCode";
            this.assetCode.Width = 120;
            // 
            // assetName
            // 
            this.assetName.DataPropertyName = "assetName";
            this.assetName.HeaderText = "资产名称";
            this.assetName.Name = "assetName";
            this.assetName.Width = 150;
            // 
            // quantity
            // 
            this.quantity.DataPropertyName = "quantity";
            this.quantity.HeaderText = "数量";
            this.quantity.Name = "quantity";
            this.quantity.Width = 60;
            // 
            // status
            // 
            this.status.DataPropertyName = "statusName";
            this.status.HeaderText = "状态";
            this.status.Name = "status";
            this.status.Width = 60;
            // 
            // statusCode
            // 
            this.statusCode.DataPropertyName = "status";
            this.statusCode.HeaderText = "状态编号";
            this.statusCode.Name = "statusCode";
            this.statusCode.Visible = false;
            // 
            // oriWorth
            // 
            this.oriWorth.DataPropertyName = "assetOriWorth";
            this.oriWorth.HeaderText = "原值";
            this.oriWorth.Name = "oriWorth";
            this.oriWorth.Width = 80;
            // 
            // useDetp
            // 
            this.useDetp.DataPropertyName = "useDeptName";
            this.useDetp.HeaderText = "使用部门";
            this.useDetp.Name = "useDetp";
            // 
            // userName
            // 
            this.userName.DataPropertyName = "useUserName";
            this.userName.HeaderText = "使用人员";
            this.userName.Name = "userName";
            this.userName.Width = 80;
            // 
            // buyDate
            // 
            this.buyDate.DataPropertyName = "insDt";
            this.buyDate.HeaderText = "购置日期";
            this.buyDate.Name = "buyDate";
            this.buyDate.Width = 120;
            // 
            // assetType
            // 
            this.assetType.DataPropertyName = "assetTypeName";
            this.assetType.HeaderText = "资产类别";
            this.assetType.Name = "assetType";
            // 
            // category
            // 
            this.category.DataPropertyName = "categoryName";
            this.category.HeaderText = "资产分类";
            this.category.Name = "category";
            this.category.Width = 120;
            // 
            // standard
            // 
            this.standard.DataPropertyName = "standard";
            this.standard.HeaderText = "规格型号";
            this.standard.Name = "standard";
            this.standard.Width = 120;
            // 
            // brand
            // 
            this.brand.DataPropertyName = "brand";
            this.brand.HeaderText = "品牌";
            this.brand.Name = "brand";
            // 
            // addType
            // 
            this.addType.DataPropertyName = "addModeName";
            this.addType.HeaderText = "增加方式";
            this.addType.Name = "addType";
            // 
            // unit
            // 
            this.unit.DataPropertyName = "measureUnitName";
            this.unit.HeaderText = "单位";
            this.unit.Name = "unit";
            this.unit.Width = 60;
            // 
            // address
            // 
            this.address.DataPropertyName = "str8";
            this.address.HeaderText = "存放地点";
            this.address.Name = "address";
            // 
            // useMonth
            // 
            this.useMonth.DataPropertyName = "purchaseDt";
            this.useMonth.HeaderText = "使用月限";
            this.useMonth.Name = "useMonth";
            this.useMonth.Width = 80;
            // 
            // yongtu
            // 
            this.yongtu.DataPropertyName = "assetPurpose";
            this.yongtu.HeaderText = "资产用途";
            this.yongtu.Name = "yongtu";
            this.yongtu.Width = 120;
            // 
            // xuliehao
            // 
            this.xuliehao.DataPropertyName = "str9";
            this.xuliehao.HeaderText = "序列号";
            this.xuliehao.Name = "xuliehao";
            // 
            // provider
            // 
            this.provider.DataPropertyName = "providerName";
            this.provider.HeaderText = "供应商";
            this.provider.Name = "provider";
            // 
            // factory
            // 
            this.factory.DataPropertyName = "factoryName";
            this.factory.HeaderText = "生产厂家";
            this.factory.Name = "factory";
            // 
            // meno
            // 
            this.meno.DataPropertyName = "pmemo";
            this.meno.HeaderText = "备注";
            this.meno.Name = "meno";
            // 
            // meno1
            // 
            this.meno1.DataPropertyName = "str28";
            this.meno1.HeaderText = "备注1";
            this.meno1.Name = "meno1";
            // 
            // meno2
            // 
            this.meno2.DataPropertyName = "str29";
            this.meno2.HeaderText = "备注2";
            this.meno2.Name = "meno2";
            // 
            // remark1
            // 
            this.remark1.DataPropertyName = "str10";
            this.remark1.HeaderText = "备用1";
            this.remark1.Name = "remark1";
            // 
            // remark2
            // 
            this.remark2.DataPropertyName = "str11";
            this.remark2.HeaderText = "备用2";
            this.remark2.Name = "remark2";
            // 
            // remark3
            // 
            this.remark3.DataPropertyName = "str12";
            this.remark3.HeaderText = "备用3";
            this.remark3.Name = "remark3";
            // 
            // remark4
            // 
            this.remark4.DataPropertyName = "str13";
            this.remark4.HeaderText = "备用4";
            this.remark4.Name = "remark4";
            // 
            // remark5
            // 
            this.remark5.DataPropertyName = "str14";
            this.remark5.HeaderText = "备用5";
            this.remark5.Name = "remark5";
            // 
            // remark6
            // 
            this.remark6.DataPropertyName = "str15";
            this.remark6.HeaderText = "备用6";
            this.remark6.Name = "remark6";
            // 
            // remark7
            // 
            this.remark7.DataPropertyName = "str16";
            this.remark7.HeaderText = "备用7";
            this.remark7.Name = "remark7";
            // 
            // remark8
            // 
            this.remark8.DataPropertyName = "str17";
            this.remark8.HeaderText = "备用8";
            this.remark8.Name = "remark8";
            // 
            // remark9
            // 
            this.remark9.DataPropertyName = "str18";
            this.remark9.HeaderText = "备用9";
            this.remark9.Name = "remark9";
            // 
            // remark10
            // 
            this.remark10.DataPropertyName = "str19";
            this.remark10.HeaderText = "备用10";
            this.remark10.Name = "remark10";
            // 
            // isFrozen
            // 
            this.isFrozen.DataPropertyName = "dic3Name";
            this.isFrozen.HeaderText = "是否冻结";
            this.isFrozen.Name = "isFrozen";
            this.isFrozen.Visible = false;
            // 
            // isZhanyong
            // 
            this.isZhanyong.DataPropertyName = "dic7Name";
            this.isZhanyong.HeaderText = "是否占用";
            this.isZhanyong.Name = "isZhanyong";
            this.isZhanyong.Visible = false;
            // 
            // assetId
            // 
            this.assetId.DataPropertyName = "assetId";
            this.assetId.HeaderText = "id";
            this.assetId.Name = "assetId";
            this.assetId.Visible = false;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Location = new System.Drawing.Point(102, 245);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(638, 27);
            this.flowLayoutPanel1.TabIndex = 100;
            // 
            // linkAttach
            // 
            this.linkAttach.AutoSize = true;
            this.linkAttach.Location = new System.Drawing.Point(38, 251);
            this.linkAttach.Name = "linkAttach";
            this.linkAttach.Size = new System.Drawing.Size(53, 12);
            this.linkAttach.TabIndex = 8;
            this.linkAttach.TabStop = true;
            this.linkAttach.Text = "上传附件";
            this.linkAttach.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkAttach_LinkClicked);
            // 
            // txtMeno
            // 
            this.txtMeno.Location = new System.Drawing.Point(103, 168);
            this.txtMeno.Multiline = true;
            this.txtMeno.Name = "txtMeno";
            this.txtMeno.Size = new System.Drawing.Size(637, 71);
            this.txtMeno.TabIndex = 7;
            // 
            // lbl_memo
            // 
            this.lbl_memo.AutoSize = true;
            this.lbl_memo.Location = new System.Drawing.Point(35, 194);
            this.lbl_memo.Name = "lbl_memo";
            this.lbl_memo.Size = new System.Drawing.Size(65, 12);
            this.lbl_memo.TabIndex = 108;
            this.lbl_memo.Text = "借用备注：";
            // 
            // lbl_str8
            // 
            this.lbl_str8.AutoSize = true;
            this.lbl_str8.Location = new System.Drawing.Point(10, 70);
            this.lbl_str8.Name = "lbl_str8";
            this.lbl_str8.Size = new System.Drawing.Size(89, 12);
            this.lbl_str8.TabIndex = 90;
            this.lbl_str8.Text = "预计归还时间：";
            // 
            // hid_txtDeptId
            // 
            this.hid_txtDeptId.Location = new System.Drawing.Point(389, 10);
            this.hid_txtDeptId.Name = "hid_txtDeptId";
            this.hid_txtDeptId.Size = new System.Drawing.Size(34, 21);
            this.hid_txtDeptId.TabIndex = 107;
            this.hid_txtDeptId.Visible = false;
            // 
            // hid_txtUserId
            // 
            this.hid_txtUserId.Location = new System.Drawing.Point(339, 10);
            this.hid_txtUserId.Name = "hid_txtUserId";
            this.hid_txtUserId.Size = new System.Drawing.Size(44, 21);
            this.hid_txtUserId.TabIndex = 106;
            this.hid_txtUserId.Visible = false;
            // 
            // txtDeptName
            // 
            this.txtDeptName.Enabled = false;
            this.txtDeptName.Location = new System.Drawing.Point(510, 10);
            this.txtDeptName.Name = "txtDeptName";
            this.txtDeptName.Size = new System.Drawing.Size(199, 21);
            this.txtDeptName.TabIndex = 2;
            // 
            // lbl_useDeptId
            // 
            this.lbl_useDeptId.AutoSize = true;
            this.lbl_useDeptId.Location = new System.Drawing.Point(440, 13);
            this.lbl_useDeptId.Name = "lbl_useDeptId";
            this.lbl_useDeptId.Size = new System.Drawing.Size(65, 12);
            this.lbl_useDeptId.TabIndex = 91;
            this.lbl_useDeptId.Text = "借用部门：";
            // 
            // txtUserName
            // 
            this.txtUserName.Enabled = false;
            this.txtUserName.Location = new System.Drawing.Point(103, 10);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(199, 21);
            this.txtUserName.TabIndex = 1;
            // 
            // lbl_useUserId
            // 
            this.lbl_useUserId.AutoSize = true;
            this.lbl_useUserId.Location = new System.Drawing.Point(35, 13);
            this.lbl_useUserId.Name = "lbl_useUserId";
            this.lbl_useUserId.Size = new System.Drawing.Size(65, 12);
            this.lbl_useUserId.TabIndex = 92;
            this.lbl_useUserId.Text = "借用人员：";
            // 
            // hid_txtJingBanDept
            // 
            this.hid_txtJingBanDept.Location = new System.Drawing.Point(389, 37);
            this.hid_txtJingBanDept.Name = "hid_txtJingBanDept";
            this.hid_txtJingBanDept.Size = new System.Drawing.Size(34, 21);
            this.hid_txtJingBanDept.TabIndex = 117;
            this.hid_txtJingBanDept.Visible = false;
            // 
            // hid_txtJingBanRen
            // 
            this.hid_txtJingBanRen.Location = new System.Drawing.Point(339, 37);
            this.hid_txtJingBanRen.Name = "hid_txtJingBanRen";
            this.hid_txtJingBanRen.Size = new System.Drawing.Size(44, 21);
            this.hid_txtJingBanRen.TabIndex = 116;
            this.hid_txtJingBanRen.Visible = false;
            // 
            // txtJingBanDept
            // 
            this.txtJingBanDept.Enabled = false;
            this.txtJingBanDept.Location = new System.Drawing.Point(510, 37);
            this.txtJingBanDept.Name = "txtJingBanDept";
            this.txtJingBanDept.Size = new System.Drawing.Size(199, 21);
            this.txtJingBanDept.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(440, 40);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 110;
            this.label1.Text = "经办部门：";
            // 
            // txtJingBanRen
            // 
            this.txtJingBanRen.Enabled = false;
            this.txtJingBanRen.Location = new System.Drawing.Point(103, 37);
            this.txtJingBanRen.Name = "txtJingBanRen";
            this.txtJingBanRen.Size = new System.Drawing.Size(199, 21);
            this.txtJingBanRen.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(35, 40);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 111;
            this.label2.Text = "经办人员：";
            // 
            // dtpPreReturnTime
            // 
            this.dtpPreReturnTime.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dtpPreReturnTime.Location = new System.Drawing.Point(103, 64);
            this.dtpPreReturnTime.Name = "dtpPreReturnTime";
            this.dtpPreReturnTime.Size = new System.Drawing.Size(230, 21);
            this.dtpPreReturnTime.TabIndex = 6;
            this.dtpPreReturnTime.ValueChanged += new System.EventHandler(this.dtpPreReturnTime_ValueChanged);
            // 
            // txtReason
            // 
            this.txtReason.Location = new System.Drawing.Point(103, 91);
            this.txtReason.Multiline = true;
            this.txtReason.Name = "txtReason";
            this.txtReason.Size = new System.Drawing.Size(637, 71);
            this.txtReason.TabIndex = 118;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(35, 122);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 119;
            this.label3.Text = "借用原因：";
            // 
            // pager1
            // 
            this.pager1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pager1.Location = new System.Drawing.Point(4, 683);
            this.pager1.Name = "pager1";
            this.pager1.NMax = 0;
            this.pager1.PageCount = 0;
            this.pager1.PageCurrent = 0;
            this.pager1.PageSize = 20;
            this.pager1.Size = new System.Drawing.Size(767, 30);
            this.pager1.TabIndex = 143;
            this.pager1.EventPaging += new Callemex.UserControlPager.EventPagingHandler(this.pager1_EventPaging);
            // 
            // delBtn
            // 
            this.delBtn.Image = global::Callemex.Asm.WinForm.Properties.Resources.Discard;
            this.delBtn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.delBtn.Location = new System.Drawing.Point(685, 320);
            this.delBtn.Name = "delBtn";
            this.delBtn.Size = new System.Drawing.Size(63, 23);
            this.delBtn.TabIndex = 145;
            this.delBtn.Text = "删除";
            this.delBtn.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.delBtn.UseVisualStyleBackColor = true;
            this.delBtn.Click += new System.EventHandler(this.delBtn_Click);
            // 
            // addBtn
            // 
            this.addBtn.Image = global::Callemex.Asm.WinForm.Properties.Resources.addnew_bq;
            this.addBtn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.addBtn.Location = new System.Drawing.Point(616, 320);
            this.addBtn.Name = "addBtn";
            this.addBtn.Size = new System.Drawing.Size(63, 23);
            this.addBtn.TabIndex = 144;
            this.addBtn.Text = "添加";
            this.addBtn.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.addBtn.UseVisualStyleBackColor = true;
            this.addBtn.Click += new System.EventHandler(this.addBtn_Click);
            // 
            // pictureBox4
            // 
            this.pictureBox4.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox4.Image")));
            this.pictureBox4.Location = new System.Drawing.Point(424, 38);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(16, 16);
            this.pictureBox4.TabIndex = 142;
            this.pictureBox4.TabStop = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
            this.pictureBox3.Location = new System.Drawing.Point(423, 11);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(16, 16);
            this.pictureBox3.TabIndex = 141;
            this.pictureBox3.TabStop = false;
            // 
            // pbSelJingBanDept
            // 
            this.pbSelJingBanDept.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbSelJingBanDept.Image = ((System.Drawing.Image)(resources.GetObject("pbSelJingBanDept.Image")));
            this.pbSelJingBanDept.Location = new System.Drawing.Point(720, 38);
            this.pbSelJingBanDept.Name = "pbSelJingBanDept";
            this.pbSelJingBanDept.Size = new System.Drawing.Size(20, 20);
            this.pbSelJingBanDept.TabIndex = 115;
            this.pbSelJingBanDept.TabStop = false;
            this.pbSelJingBanDept.Click += new System.EventHandler(this.pbSelJingBanDept_Click);
            // 
            // pb_selJingBanRen
            // 
            this.pb_selJingBanRen.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pb_selJingBanRen.Image = ((System.Drawing.Image)(resources.GetObject("pb_selJingBanRen.Image")));
            this.pb_selJingBanRen.Location = new System.Drawing.Point(313, 38);
            this.pb_selJingBanRen.Name = "pb_selJingBanRen";
            this.pb_selJingBanRen.Size = new System.Drawing.Size(20, 20);
            this.pb_selJingBanRen.TabIndex = 114;
            this.pb_selJingBanRen.TabStop = false;
            this.pb_selJingBanRen.Click += new System.EventHandler(this.pb_selJingBanRen_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
            this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancel.Location = new System.Drawing.Point(438, 284);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(72, 23);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "取   消";
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnConfirm
            // 
            this.btnConfirm.Image = ((System.Drawing.Image)(resources.GetObject("btnConfirm.Image")));
            this.btnConfirm.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnConfirm.Location = new System.Drawing.Point(239, 283);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(72, 23);
            this.btnConfirm.TabIndex = 10;
            this.btnConfirm.Text = "确   认";
            this.btnConfirm.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnConfirm.UseVisualStyleBackColor = true;
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // btnSave
            // 
            this.btnSave.Image = ((System.Drawing.Image)(resources.GetObject("btnSave.Image")));
            this.btnSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSave.Location = new System.Drawing.Point(170, 283);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(63, 23);
            this.btnSave.TabIndex = 9;
            this.btnSave.Text = "保 存";
            this.btnSave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Visible = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // pbSelDept
            // 
            this.pbSelDept.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbSelDept.Image = ((System.Drawing.Image)(resources.GetObject("pbSelDept.Image")));
            this.pbSelDept.Location = new System.Drawing.Point(720, 11);
            this.pbSelDept.Name = "pbSelDept";
            this.pbSelDept.Size = new System.Drawing.Size(20, 20);
            this.pbSelDept.TabIndex = 105;
            this.pbSelDept.TabStop = false;
            this.pbSelDept.Click += new System.EventHandler(this.pbSelDept_Click);
            // 
            // pbSelUser
            // 
            this.pbSelUser.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbSelUser.Image = ((System.Drawing.Image)(resources.GetObject("pbSelUser.Image")));
            this.pbSelUser.Location = new System.Drawing.Point(313, 11);
            this.pbSelUser.Name = "pbSelUser";
            this.pbSelUser.Size = new System.Drawing.Size(20, 20);
            this.pbSelUser.TabIndex = 104;
            this.pbSelUser.TabStop = false;
            this.pbSelUser.Click += new System.EventHandler(this.pbSelUser_Click);
            // 
            // btnReport
            // 
            this.btnReport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReport.Image = ((System.Drawing.Image)(resources.GetObject("btnReport.Image")));
            this.btnReport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnReport.Location = new System.Drawing.Point(335, 283);
            this.btnReport.Name = "btnReport";
            this.btnReport.Size = new System.Drawing.Size(76, 23);
            this.btnReport.TabIndex = 149;
            this.btnReport.Text = "打印报表";
            this.btnReport.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnReport.UseVisualStyleBackColor = true;
            this.btnReport.Visible = false;
            this.btnReport.Click += new System.EventHandler(this.btnReport_Click);
            // 
            // txtacccode
            // 
            this.txtacccode.Location = new System.Drawing.Point(116, 323);
            this.txtacccode.Name = "txtacccode";
            this.txtacccode.Size = new System.Drawing.Size(178, 21);
            this.txtacccode.TabIndex = 152;
            this.txtacccode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtacccode_KeyPress);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 328);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(101, 12);
            this.label4.TabIndex = 151;
            this.label4.Text = "扫描枪扫描登记：";
            // 
            // dataGridViewCheckBoxColumn1
            // 
            this.dataGridViewCheckBoxColumn1.HeaderText = "";
            this.dataGridViewCheckBoxColumn1.Name = "dataGridViewCheckBoxColumn1";
            this.dataGridViewCheckBoxColumn1.Width = 50;
            // 
            // isSelected
            // 
            this.isSelected.HeaderText = "";
            this.isSelected.Name = "isSelected";
            this.isSelected.Width = 20;
            // 
            // eam_borrow_edit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(774, 737);
            this.Controls.Add(this.txtacccode);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.btnReport);
            this.Controls.Add(this.delBtn);
            this.Controls.Add(this.addBtn);
            this.Controls.Add(this.pager1);
            this.Controls.Add(this.pictureBox4);
            this.Controls.Add(this.pictureBox3);
            this.Controls.Add(this.txtReason);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.dtpPreReturnTime);
            this.Controls.Add(this.hid_txtJingBanDept);
            this.Controls.Add(this.hid_txtJingBanRen);
            this.Controls.Add(this.pbSelJingBanDept);
            this.Controls.Add(this.txtJingBanDept);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pb_selJingBanRen);
            this.Controls.Add(this.txtJingBanRen);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.linkAttach);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.txtMeno);
            this.Controls.Add(this.lbl_memo);
            this.Controls.Add(this.lbl_str8);
            this.Controls.Add(this.hid_txtDeptId);
            this.Controls.Add(this.hid_txtUserId);
            this.Controls.Add(this.pbSelDept);
            this.Controls.Add(this.txtDeptName);
            this.Controls.Add(this.lbl_useDeptId);
            this.Controls.Add(this.pbSelUser);
            this.Controls.Add(this.txtUserName);
            this.Controls.Add(this.lbl_useUserId);
            this.Name = "eam_borrow_edit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "借用维护";
            this.Load += new System.EventHandler(this.eam_borrow_edit_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSelJingBanDept)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_selJingBanRen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSelDept)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSelUser)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

    }
}
