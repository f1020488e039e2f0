/*
 * A repair registration edit form: it either loads an existing repair record by id or starts
 * blank, collects a list of asset ids, shows those assets in a paged grid, and saves the record
 * with its asset list through RepairBLL. The shared string _assetIds drives both the grid query
 * and the saved asset relation. Add, scan and delete rebuild it from three stores: cjIds (ids
 * added in this session), _beforeassetIds (ids passed to the constructor) and htIds (rows ticked
 * in the grid). Attachments can be uploaded and downloaded only once the record has an id, and a
 * FastReport preview prints the record. Every save attempt that completes raises the rl event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Text;
using Callemex.UserControlPager;
using System.Collections;

using Callemex.Utils;
using Callemex.Message;
using Callemex.Asm.Message;
using Callemex.Interface;
using Callemex.Asm;
using Callemex.Common.WinForm;
using Callemex.SysLogin.WinForm;
using Callemex.Asm.WinForm.repair;

namespace Callemex.Asm.WinForm
{
    public class eam_repair_edit : Form
    {
        /// <summary>
        /// Ids of the grid rows whose checkbox is ticked, keyed by asset id with the value
        /// "id,code". Ticking fills it, every grid rebind empties it, and GetSelectedId reads it
        /// for deletion.
        /// </summary>
        private Hashtable htIds = new Hashtable();
        private string strQueryClause = string.Empty;
        /// <summary>
        /// Attachment category code, passed both to the attachment dialog and to the attachment
        /// query.
        /// </summary>
        private string _attachType = "006007";
        /// <summary>
        /// Comma-joined asset ids that GetQueryClause puts into an IN clause and Save stores as the
        /// record's asset relation. An empty string turns into "in (0)".
        /// </summary>
        private string _assetIds;
        /// <summary>
        /// Ids given to the constructor. Scanning and deleting rebuild _assetIds as the session ids
        /// in cjIds followed by this list.
        /// </summary>
        private string _beforeassetIds;
        private string _operType;
        /// <summary>
        /// Id of the repair record. Empty means a new record. Save replaces it with the returned
        /// key when the service reports inum &gt; 0.
        /// </summary>
        private string _strOrderId;
        /// <summary>
        /// Asset ids added in this session, keyed by id. A scan stores a comma-joined detail string
        /// as the value and the add dialog stores the id itself, but only the keys are ever read.
        /// </summary>
        private Hashtable cjIds = new Hashtable();

        /// <summary>
        /// Callback type for the rl event, which Save raises after the service call returns.
        /// </summary>
        public delegate void ReturnListid();

        ReturnListid rlHandlers;
        /// <summary>
        /// Custom accessors keep subscribers in rlHandlers, so Save invokes that field directly
        /// rather than the event.
        /// </summary>
        public event ReturnListid rl
        {
            add { rlHandlers += value; }
            remove { rlHandlers -= value; }
        }

        /// <summary>
        /// Builds the controls only. No record, asset list or grid data is loaded, and the id
        /// fields stay unset.
        /// </summary>
        public eam_repair_edit()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fields are assigned before initializePage and BindGridView because both read them.
        /// AutoGenerateColumns is off, so only the designer columns appear, bound through their
        /// DataPropertyName.
        /// </summary>
        public eam_repair_edit(string orderId, string assetIds, string operType)
        {
            InitializeComponent();
            _assetIds = assetIds;
            _operType = operType;
            _strOrderId = orderId;
            _beforeassetIds = assetIds;
            dataGridView1.AutoGenerateColumns = false;
            this.initializePage();

            // An existing record opens read-only for its asset list: add, delete and scan controls
            // are hidden and printing is offered. This is the same state a successful Save leaves
            // behind.
            if (orderId != "")
            {
                btnReport.Visible = true;
                addBtn.Visible = false;
                delBtn.Visible = false;
                txtacccode.Visible = false;
                label8.Visible = false;
            }

            // Runs after initializePage. For an existing record it replaces _assetIds with the ids
            // stored in the record's relation rows.
            BindGridView();
        }
        private void eam_repair_edit_Load(object sender, EventArgs e)
        {
            // Clears the default selection of the first row so no asset appears chosen on opening.
            if (dataGridView1.Rows.Count > 0)
            {
                dataGridView1.Rows[0].Selected = false;
            }

            SetControlStyle styleSet = new SetControlStyle();
            styleSet.SetGridViewStyle(ref dataGridView1);

            // KeyPreview lets the form see Enter before the focused control, and the scan box gets
            // focus so a scanner can be used immediately.
            txtacccode.Focus();
            this.KeyPreview = true;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(eam_repair_edit_KeyDown);

        }


        /// <summary>
        /// 按键事件：按回车支持光标返回
        /// </summary>
        private void eam_repair_edit_KeyDown(object sender, KeyEventArgs e)
        {
            // After Enter in the scan box, selecting all its text lets the next scan overwrite the
            // previous code instead of appending to it.
            if (e.KeyCode == System.Windows.Forms.Keys.Enter && txtacccode.Focused == true)
            {
                txtacccode.SelectAll();
                txtacccode.Focus();
            }
        }

        private void txtacccode_KeyPress(object sender, KeyPressEventArgs e)
        {

            // Char 13 is Enter, which ends a typed or scanned code and triggers the lookup.
            if (e.KeyChar == 13)
            {
                //扫描即时加入列表
                AssetBLL abll = new AssetBLL();
                Callemex.Message.MsQuery msQuery = new Callemex.Message.MsQuery();
                // Apostrophes are doubled so a quote in the scanned text stays inside the string
                // literal. The condition matches ASM_A1_20 to the text and requires ASM_A1_90=1.
                msQuery.queryText += " ASM_A1_20='" + txtacccode.Text.Replace("'", "''") + "' and ASM_A1_90=1 ";

                DataSet ds = abll.GetAssetList(msQuery);
               
                string assetId = "";
                string assetStatus="";
                // If no row matches, Rows[0] throws, the empty catch leaves assetId as "", and the
                // scan is ignored without a message.
                try
                {
                    assetId = ds.Tables[0].Rows[0]["assetId"].ToString();
                    assetStatus = ds.Tables[0].Rows[0]["status"].ToString();
                }
                catch { }
                // Only assets whose status is one of these three codes are added. Any other status
                // is ignored silently, just like an unknown code.
                if (assetId != "" && (assetStatus == "001001" || assetStatus == "001002" || assetStatus == "001003"))
                {
                    string av_assetId = ds.Tables[0].Rows[0]["assetId"].ToString();
                    string av_assetCode = ds.Tables[0].Rows[0]["assetCode"].ToString();
                    string av_isZhanyong = ds.Tables[0].Rows[0]["dic7Name"].ToString();
                    string av_isFrozen = ds.Tables[0].Rows[0]["dic3"].ToString();
                    string av_quantity = ds.Tables[0].Rows[0]["quantity"].ToString();//数量

                    // Scanning the same asset twice does not add a second entry.
                    if (!cjIds.Contains(av_assetId))
                        cjIds.Add(av_assetId, av_assetId + "," + av_assetCode + ","+ av_isZhanyong + "," + av_isFrozen + "," + av_quantity+","+assetStatus);
                    Callemex.Message.MsQuery gridQuery = new Callemex.Message.MsQuery();
                    // Example: cjIds holding 12 and 15 with _beforeassetIds "3,4" gives
                    // "12,15,3,4". The order of the session ids follows Hashtable enumeration,
                    // which is not defined.
                    if (_beforeassetIds == "")
                    {
                        _assetIds = GetSelectedIdByCj();
                    }
                    else
                    {
                         _assetIds = GetSelectedIdByCj() + "," + _beforeassetIds;
                    }
                    
                    // Unlike GetQueryClause, this query also filters on the three status codes and
                    // ASM_A1_90=1. Paging through pager1_EventPaging rebuilds the query from
                    // GetQueryClause instead.
                    gridQuery.queryText += " ASM_A1_10 in (" + _assetIds + ") and ASM_A1_120 IN ('001001','001002','001003') and ASM_A1_120 is not null and ASM_A1_90=1";

                    // The grid is detached and emptied before the new binding so rows from the
                    // previous list do not remain.
                    dataGridView1.DataSource = null;
                    dataGridView1.Rows.Clear();
                    this.BindGridView(gridQuery);
                }
            }

        }
        /// <summary>
        /// Joins the keys of cjIds with commas, or returns "" when it is empty. The order follows
        /// Hashtable enumeration.
        /// </summary>
        private string GetSelectedIdByCj()
        {
            string result_str = string.Empty;

            StringBuilder sb = new StringBuilder();
            if (cjIds != null && cjIds.Count > 0)
            {
                foreach (DictionaryEntry de in cjIds){
                    // A comma is prepended only once the builder holds text, so the first id has
                    // no leading comma.
                    sb.Append(string.IsNullOrEmpty(sb.ToString()) == true ? de.Key.ToString() : "," + de.Key.ToString());
                }

                result_str = sb.ToString().Trim(',');
            }

            return result_str;
        }
        /// <summary>
        /// Opens the range selector in mode "0", preselected with the current handler. Only a
        /// single choice is accepted, and the chosen user's first department fills the department
        /// fields.
        /// </summary>
        private void pbSelUser_Click(object sender, EventArgs e)
        {
            string selTyper = "0";
            sys_range_select sys_range_select_win = new sys_range_select(selTyper, this.txtUserName.Text, this.hid_txtUserId.Text.Trim());
            if (sys_range_select_win.ShowDialog() == DialogResult.OK)
            {
                string[] arr = sys_range_select_win.SelectIds.Split(',');
                string[] arrText = sys_range_select_win.SelectNames.Split(',');
                // Split on an empty selection yields one element, so an empty result passes this
                // check and clears the handler fields.
                if (arr.Length > 1)
                {
                    MessageBox.Show("经办人员只能选一人，请重新选择！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    this.hid_txtUserId.Text = sys_range_select_win.SelectIds;
                    this.txtUserName.Text = sys_range_select_win.SelectNames;

                    // The department lookup runs only when a user id was chosen. If it returns
                    // nothing, the department fields stay as they were.
                    if (!string.IsNullOrEmpty(this.hid_txtUserId.Text.Trim()))
                    {
                        List<MsDept> depts = new List<MsDept>();
                        depts = new Interface.SysCommonInterface().GetDeptInfoByUserIds(this.hid_txtUserId.Text.Trim());
                        if (depts != null && depts.Count > 0)
                        {
                            this.hid_txtDeptId.Text = depts[0].deptId;
                            this.txtDeptName.Text = depts[0].deptName;
                        }
                    }

                }
                // Focus moves to the department picker after any OK, including when the
                // multi-select warning was shown.
                pbSelDept.Focus();
            }
            sys_range_select_win.Dispose();
        }

        /// <summary>
        /// Same single-choice rule as the user picker, using range selector mode "1" for
        /// departments.
        /// </summary>
        private void pbSelDept_Click(object sender, EventArgs e)
        {
            string selTyper = "1";
            sys_range_select sys_range_select_win = new sys_range_select(selTyper, this.txtDeptName.Text, this.hid_txtDeptId.Text.Trim());
            if (sys_range_select_win.ShowDialog() == DialogResult.OK)
            {
                string[] arr = sys_range_select_win.SelectIds.Split(',');
                string[] arrText = sys_range_select_win.SelectNames.Split(',');

                if (arr.Length > 1)
                {
                    MessageBox.Show("经办部门只能选一个，请重新选择！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    this.hid_txtDeptId.Text = sys_range_select_win.SelectIds;
                    this.txtDeptName.Text = sys_range_select_win.SelectNames.Trim();
                }

            }
            sys_range_select_win.Dispose();
        }

        /// <summary>
        /// Spaces are suppressed. A leading minus is allowed only in an empty box. Any other
        /// printable char (code above 31) is kept only if the current text with the char appended
        /// still parses as a double: "12"+"5" gives "125", which parses, while "12"+"a" fails and
        /// the char is dropped. Control keys such as Backspace pass. The test appends at the end of
        /// the text, not at the caret.
        /// </summary>
        private void txtCharge_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == ' ') e.KeyChar = '\0';
            if (e.KeyChar == '-' && ((TextBox)sender).Text.Length == 0)
                return;
            if (e.KeyChar > 31)
            {
                try
                {
                    Double.Parse(((TextBox)sender).Text + e.KeyChar);
                }
                catch
                {
                    e.KeyChar = '\0';
                }
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // "1" is written to isCheck and, on success, disables this button.
            Save("1");
        }

        private void btnConfirm_Click(object sender, EventArgs e)
        {
            // "2" is written to isCheck and, on success, disables the confirm button.
            Save("2");
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #region 资产列表事件

        //GridView1单元格内容单击事件
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks arrive with RowIndex -1 and are ignored.
            if (e.RowIndex >= 0)
            {
                Rectangle deskTop;
                deskTop = Screen.GetWorkingArea(this);

                AssetBLL abll = new AssetBLL();
                DataGridViewColumn dgvc = dataGridView1.Columns[e.ColumnIndex];
                string assetCode = string.Empty;
                string assetId = string.Empty;

                assetId = dataGridView1.Rows[e.RowIndex].Cells["assetId"].Value.ToString();
                assetCode = dataGridView1.Rows[e.RowIndex].Cells["assetCode"].Value.ToString();

                // A click on the asset-code link opens the asset viewer at 65% of the working-area
                // width and 80% of its height. For a 1920x1040 area that is 1248x832.
                if (dgvc is DataGridViewLinkColumn)
                {
                    assetCode = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();

                    eam_mgtframe_view frm = null;
                    frm = new eam_mgtframe_view(assetId);
                    if (null != frm)
                    {
                        frm.Height = (int)(deskTop.Height * 0.8);
                        frm.Width = (int)(deskTop.Width * 0.65);
                        frm.ShowDialog();
                        frm.Dispose();
                    }
                }
                else if (dgvc is DataGridViewCheckBoxColumn)
                {
                    DataGridViewCheckBoxCell checkCell = this.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewCheckBoxCell;
                    // During a content click the cell's Value still holds the old state, so
                    // EditedFormattedValue is read to get the new tick.
                    string cellValue = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue.ToString();

                    // htIds follows the tick state. Because the checkbox column is unbound, every
                    // rebind drops both the ticks and htIds.
                    if (cellValue.Equals("True") && !htIds.Contains(assetId))
                    {
                        htIds.Add(assetId, assetId + "," + assetCode);
                    }
                    else if (cellValue.Equals("False") && htIds.Contains(assetId))
                    {
                        htIds.Remove(assetId);
                    }
                }
            }
        }

        private void dataGridView1_MouseMove(object sender, MouseEventArgs e)
        {
        }

        #endregion


        #region 维修费用输入控制

        /// <summary>
        /// Works with txtCharge_KeyDown: when that handler flagged a key outside its list, the next
        /// text change puts back the saved text and places the caret at the end.
        /// </summary>
        private void txtCharge_TextChanged(object sender, EventArgs e)
        {
            if (bcharge)
            {
                // The flag is reset before the text is reassigned. Otherwise the TextChanged
                // raised by that assignment would restore the text again.
                bcharge = false;
                // A change that leaves the box empty is not reverted.
                if (txtCharge.Text.Length > 0)
                {
                    this.txtCharge.Text = old_chargeText;
                    this.txtCharge.SelectionStart = txtCharge.Text.Length + 1;
                }
            }
        }
        /// <summary>
        /// Set by KeyDown for a key outside the allowed list, and consumed by the next TextChanged.
        /// </summary>
        private bool bcharge = false;
        /// <summary>
        /// Trimmed text captured just before a disallowed key takes effect. It is restored by
        /// TextChanged.
        /// </summary>
        private string old_chargeText = string.Empty;
        private void txtCharge_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // KeyData includes modifiers, so Shift+D1 is named "D1, Shift" and is not in this
                // list.
                string[] allowedKeys ={ "D1", "D2", "D3", "D4", "D5", "D6", "D7", "D8", "D9", "D0", "Back", "NumPad1", "NumPad2", "NumPad3", "NumPad4", "NumPad5", "NumPad6", "NumPad7", "NumPad8", "NumPad9", "NumPad0", "Decimal", "OemPeriod" };
                string keyName = e.KeyData.ToString();

                if (!allowedKeys.Contains<string>(keyName))
                {
                    bcharge = true;
                    // The snapshot is taken on KeyDown, before the key changes the text.
                    old_chargeText = this.txtCharge.Text.Trim();
                }
                else
                {
                    bcharge = false;
                }


            }
            catch
            {
                txtCharge.Text = "";
            }
        }

        #endregion

        #region 附件操作

        private void linkAttach_Click(object sender, EventArgs e)
        {
            // Attachments are tied to the record id, so a new record must be saved first.
            if (string.IsNullOrEmpty(_strOrderId))
            {
                MessageBox.Show("保存单据后才能上传附件！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            else
            {
                // After the attachment dialog closes, the panel is rebuilt so uploads and
                // deletions made in the dialog appear.
                attach_info_list frmAttach = new attach_info_list(_attachType, _strOrderId);
                if (null != frmAttach)
                {
                    frmAttach.ShowDialog();
                    frmAttach.Dispose();
                }

                //回显附件
                this.ShowAttach(_strOrderId, _attachType);
            }
        }

        //回显附件
        private void ShowAttach(string assetId, string attachType)
        {
            // The panel is cleared first, so repeated calls do not duplicate links. Both callers
            // pass the record id as the first argument.
            flowLayoutPanel1.Controls.Clear();

            //查询条件
            Callemex.Message.MsAttach msCondition = new Callemex.Message.MsAttach();
            // The id is inserted without quotes, while the attachment type is quoted.
            msCondition.queryText = "$$attachType$$='" + attachType + "' AND $$actRecId$$=" + assetId;

            //查询附件列表
            AttachInterface attachInterface = new AttachInterface();
            List<Callemex.Message.MsAttach> msAttaches = attachInterface.GetAttaches(msCondition);

            //动态创建LinkLabel控件
            if (msAttaches != null && msAttaches.Count > 0)
            {
                LinkLabel linkLabel = null;
                foreach (Callemex.Message.MsAttach msAttach in msAttaches)
                {
                    linkLabel = new LinkLabel();
                    linkLabel.Name = msAttach.fileName + "_" + msAttach.recId;
                    linkLabel.Text = msAttach.fileName;
                    // The Tag carries the whole MsAttach so the click handler can find its file.
                    // The name pairs the file name with recId.
                    linkLabel.Tag = msAttach;
                    linkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(attachLink_LinkClicked);
                    flowLayoutPanel1.Controls.Add(linkLabel);

                    //清空linkLabel
                    linkLabel = null;
                }
            }

        }

        //附件下载
        private void attachLink_LinkClicked(object sender, EventArgs e)
        {
            try
            {
                // The sender's Tag must be the MsAttach set in ShowAttach. If the local file is
                // missing, the click does nothing.
                LinkLabel linkLabel = (LinkLabel)sender;
                Callemex.Message.MsAttach msAttach = (Callemex.Message.MsAttach)linkLabel.Tag;

                //得知下载文件的完整路径
                string rootPath = getUpLoadPath(msAttach);
                //判断本地文件是否存在
                if (File.Exists(rootPath))
                {
                    //计算ActFolderPath的物理长度
                    int physicalLength = msAttach.folderPath.LastIndexOf("/") + 1;
                    // Takes the part of folderPath after its last '/'. Example: "up/a/x91.pdf"
                    // gives "x91.pdf".
                    int totalLength = msAttach.folderPath.Length;
                    string fileName = msAttach.folderPath.Substring(physicalLength, totalLength - physicalLength);
                    // Replaces the stored base name with the display name and keeps the extension:
                    // "x91.pdf" with fileName "invoice" gives "invoice.pdf". A stored name without
                    // '.' makes Substring throw, and the outer catch reports it.
                    string serFileName = fileName.Replace(fileName.Substring(0, fileName.LastIndexOf(".")), msAttach.fileName);

                    SaveFileDialog sfd = new SaveFileDialog();

                    //设置另存为对话框的标题
                    sfd.Title = "保存";

                    string type = fileName.Substring(fileName.LastIndexOf(".") + 1);
                    // The filter offers only the stored extension, for example "pdf|*.pdf".
                    sfd.Filter = type + "|*." + type;
                    sfd.FileName = serFileName;
                    DialogResult dr = sfd.ShowDialog();
                    if (dr == DialogResult.OK)
                    {
                        try
                        {
                            string syncPath = sfd.FileName;
                            // An existing target is deleted first because File.Copy without the
                            // overwrite flag throws when the target exists.
                            if (File.Exists(syncPath))
                            {
                                File.Delete(syncPath);
                            }
                            File.Copy(rootPath, syncPath);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }

                    }
                    sfd.Dispose();
                }

            }
            catch (Exception exx)
            {
                MessageBox.Show(exx.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        //获得获得上下文件路径
        private string getUpLoadPath(Callemex.Message.MsAttach msAttach)
        {
            //得到资源文件根目录
            string rootPath = Callemex.Utils.Common.SysRootPath();
            // The path is the system root concatenated directly with folderPath. No separator is
            // inserted, so one of them must supply it.
            string folderPath = msAttach.folderPath;
            string fileName = msAttach.fileName;
            string fileNamePath = rootPath + folderPath;

            return fileNamePath;
        }

        #endregion

        #region 数据初始化、保存等方法

        //初始化界面
        private void initializePage()
        {
            // A non-empty record id loads that record into the fields. Otherwise every field is
            // cleared.
            if (!string.IsNullOrEmpty(_strOrderId))
            {
                this.InitEditInfo();
            }
            else
            {
                
                this.ClearFiled();
            }
        }

        //初始化单据信息
        private void InitEditInfo()
        {
            try
            {
                //获得单据信息
                RepairBLL repairBLL = new RepairBLL();
                Callemex.Message.MsQuery msQuery = new Callemex.Message.MsQuery();
                // The id is placed unquoted into an IN clause on the $$repairId$$ placeholder.
                msQuery.queryText = "$$repairId$$ in (" + _strOrderId + ")";
                MsRepairReg msRepairReg = repairBLL.GetRegRepairObject(msQuery);
                if (null != msRepairReg )
                {

                    #region 绑定数据
                                    
                    // The record's own regRecId replaces the id the form was opened with.
                    this._strOrderId =msRepairReg.regRecId;
                    this.txtUserName.Text = msRepairReg.regUserName;
                    this.hid_txtUserId.Text = msRepairReg.regUserId;
                    this.txtDeptName.Text = msRepairReg.regDeptName;
                    this.hid_txtDeptId.Text = msRepairReg.regDeptId;
                    this.txtCharge.Text = msRepairReg.regCharge;
                    // Save stores these texts with doubled apostrophes, so they are undoubled for
                    // display. A null field makes Replace throw, and the catch below reports it.
                    this.txtRepairCompany.Text = msRepairReg.companyName.Replace("''", "'");
                    this.txtLinkMain.Text = msRepairReg.compUserName.Replace("''", "'");
                    this.txtCompanyAddress.Text = msRepairReg.compAddress.Replace("''", "'");
                    this.txtLinkType.Text = msRepairReg.compContactWay.Replace("''", "'");
                    this.txtReason.Text = msRepairReg.string180.Replace("''", "'");
                    this.txtMethod.Text = msRepairReg.string190.Replace("''", "'");
                    this.txtParts.Text = msRepairReg.string210.Replace("''", "'");
                    this.txtMeno.Text = msRepairReg.regDesc.Replace("''", "'");

                    //显示附件
                    this.ShowAttach(this._strOrderId, _attachType);
                    
                    #endregion
                }

                repairBLL = null;
                msQuery = null;
            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        //清空所有界面字段
        private void ClearFiled()
        {
            // Resetting the id makes later code treat the form as a new record, for example
            // linkAttach_Click refuses uploads.
            _strOrderId = string.Empty;//单据Id
            this.txtUserName.Text = string.Empty;
            this.hid_txtUserId.Text = string.Empty;
            this.txtDeptName.Text = string.Empty;
            this.hid_txtDeptId.Text = string.Empty;
            this.txtCharge.Text = string.Empty;
            this.txtRepairCompany.Text = string.Empty;
            this.txtLinkMain.Text = string.Empty;
            this.txtCompanyAddress.Text = string.Empty;
            this.txtLinkType.Text = string.Empty;
            this.txtReason.Text = string.Empty;
            this.txtMethod.Text = string.Empty;
            this.txtParts.Text = string.Empty;
            this.txtMeno.Text = string.Empty;
        }

        //绑定GridView
        private void BindGridView()
        {
            try
            {
                // For an existing record, _assetIds is rebuilt from the assetsId column of its
                // relation rows: rows 7 and 9 give "7,9". With no rows, the previous value is
                // kept.
                if (!string.IsNullOrEmpty(_strOrderId))
                {
                    RepairBLL repairBLL = new RepairBLL();
                    StringBuilder assetids = new StringBuilder();
                    DataTable repairRefModelDt = repairBLL.GetRepairRegAstIdsRelationDt(_strOrderId);
                    if (repairRefModelDt != null && repairRefModelDt.Rows.Count > 0)
                    {
                        for (int i = 0; i < repairRefModelDt.Rows.Count; i++)
                        {
                            string strIds = string.IsNullOrEmpty(assetids.ToString()) == true ? repairRefModelDt.Rows[i]["assetsId"].ToString() : "," + repairRefModelDt.Rows[i]["assetsId"].ToString();
                            assetids.Append(strIds);
                        }
                        this._assetIds = assetids.ToString();
                    }

                    repairBLL = null;
                    assetids = null;
                    repairRefModelDt = null;
                }

                AssetBLL assetBLL = new AssetBLL();

                // Each rebind starts at page 1 with 10 rows per page. The scan path uses 20.
                pager1.PageCurrent = 1;
                pager1.PageSize = Convert.ToInt16(10);
                pager1.Bind();

                Callemex.Message.MsQuery query = GetQueryClause();

                // The string returned here is passed as the table name to BindAccessGrid, which
                // pages over it.
                string strTableName = assetBLL.GetAssetListSQL(query);

                string strQueryField = "*";
                string strPk = "assetId";
                string strQueryCondition = "";

                
                this.BindAccessGrid(strTableName, strQueryField, strPk, strQueryCondition);

                assetBLL = null;
                query = null;
                // Rows were recreated and their ticks lost, so the ticked-id set is emptied to
                // match.
                htIds.Clear();
            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Rebinds with a caller-built query, 20 rows per page, instead of the query from
        /// _assetIds.
        /// </summary>
        private void BindGridView(Callemex.Message.MsQuery msQuery)
        {
            try
            {

                AssetBLL assetBLL = new AssetBLL();
                pager1.PageCurrent = 1;
                pager1.PageSize = Convert.ToInt16(20);
                pager1.Bind();

                string strTableName = assetBLL.GetAssetListSQL(msQuery);
                string strQueryField = "*";
                string strPk = "assetId";
                string strQueryCondition = "";
                this.BindAccessGrid(strTableName, strQueryField, strPk, strQueryCondition);

                htIds.Clear();

            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void Save(string btnType)
        {
            //询问是否确认，如果为No，返回
            System.Windows.Forms.MessageBoxButtons buttons = System.Windows.Forms.MessageBoxButtons.OKCancel;

            // Confirmation comes before any validation, so Cancel leaves everything untouched.
            DialogResult dr = System.Windows.Forms.MessageBox.Show("是否确认维修?", "提示", buttons);
            if (dr == DialogResult.Cancel)
            {
                return;
            }

            try
            {
                //校验数据
                if (string.IsNullOrEmpty(this.hid_txtDeptId.Text.Trim()))
                {
                    MessageBox.Show("请选择经办部门！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The check counts rows of the current grid page only.
                if (this.dataGridView1.Rows.Count == 0)
                {
                    MessageBox.Show("请添加资产！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                //处理数据
                //编辑界面对象数据
                Asm.Message.MsRepairReg msRepairReg = new Asm.Message.MsRepairReg();
                // Empty for a new record. After the first successful save it holds the returned
                // key.
                msRepairReg.regRecId = this._strOrderId;
                // "0" stands in when no handler user is chosen.
                msRepairReg.regUserId = string.IsNullOrEmpty(this.hid_txtUserId.Text)==true?"0":this.hid_txtUserId.Text;
                msRepairReg.regDeptId = this.hid_txtDeptId.Text;
                // The timestamp is formatted with the current culture.
                msRepairReg.regDt = DateTime.Now.ToString();
                msRepairReg.regCharge = this.txtCharge.Text.Trim();
                // Free texts are trimmed and have apostrophes doubled, which InitEditInfo
                // reverses. Charge and the ids are passed unchanged.
                msRepairReg.companyName = this.txtRepairCompany.Text.Trim().Replace("'", "''");
                msRepairReg.compUserName = this.txtLinkMain.Text.Trim().Replace("'", "''");
                msRepairReg.compAddress = this.txtCompanyAddress.Text.Trim().Replace("'", "''");
                msRepairReg.compContactWay = this.txtLinkType.Text.Trim().Replace("'", "''");
                msRepairReg.string180 = this.txtReason.Text.Trim().Replace("'", "''");
                msRepairReg.string190 = this.txtMethod.Text.Trim().Replace("'", "''");
                msRepairReg.string210 = this.txtParts.Text.Trim().Replace("'", "''");
                msRepairReg.regDesc = this.txtMeno.Text.Trim().Replace("'", "''");
                msRepairReg.isCheck = btnType;

                
                MsRepairRel repRel = new MsRepairRel();
                // The relation carries _assetIds exactly as it stands, including ids whose rows
                // the grid filtered out.
                repRel.assetIds = _assetIds;
                msRepairReg.repRel = repRel;
                
                MsResult msResult = new MsResult();
                RepairBLL repairBLL = new RepairBLL();
                msResult = repairBLL.SaveRepairRegInfo(msRepairReg);
                if (msResult.inum > 0)
                {
                    // Later saves, attachments and printing use this returned key.
                    _strOrderId = msResult.resultNum;//获取生成的pkId
                }

                //提示结果信息
                System.Windows.Forms.MessageBox.Show(msResult.resultMsg, "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);

                //保存成功，按钮不可用
                if (msResult.resultBool == true)
                {
                    // On success the asset list is locked the same way the constructor locks an
                    // existing record, and the button used is disabled.
                    btnReport.Visible = true;
                    addBtn.Visible = false;
                    delBtn.Visible = false;
                    txtacccode.Visible = false;
                    label8.Visible = false;
                    if(btnType =="1") this.btnSave.Enabled = false;
                    if (btnType == "2") this.btnConfirm.Enabled = false;
                }

                // Subscribers are notified after every save call that returned, whether it
                // succeeded or not.
                if (this.rlHandlers != null) this.rlHandlers(); //执行委托
            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        //点击翻页按钮的操作
        private int pager1_EventPaging(EventPagingArg e)
        {
            // Called by the pager on a page change. The grid is rebuilt from _assetIds, and the
            // total count it returns lets the pager compute its page count.
            AssetBLL assetBLL = new AssetBLL();
            Callemex.Message.MsQuery query = GetQueryClause();

            string strTableName = assetBLL.GetAssetListSQL(query);

            string strQueryField = "*";
            string strPk = "assetId";
            string strQueryCondition = "";

            return this.BindAccessGrid(strTableName, strQueryField, strPk, strQueryCondition);
        }

        //创建查询语句
        private Callemex.Message.MsQuery GetQueryClause()
        {
            Callemex.Message.MsQuery msQuery = new Callemex.Message.MsQuery();
            // An empty list becomes "in (0)" so the IN clause stays well-formed. The table name
            // and rangType are fixed codes.
            if (_assetIds != "")
            {
                msQuery.queryText = " ASM_A1_10 in (" + _assetIds + ")";
            }
            else
            {
                msQuery.queryText = " ASM_A1_10 in (0)";
            }
            msQuery.tableName = "ASM_A1";
            msQuery.rangType = "028001";
            return msQuery;
        }

        //构建查询SQL
        protected int BindAccessGrid(string strTableName, string strQueryField, string strPk, string strQueryCondition)
        {
            // Paging parameters come from pager1, so PageSize and PageCurrent must be set before
            // this call.
            PageParams pageParams = new PageParams();
            pageParams.PageSize = pager1.PageSize;
            pageParams.PageIndex = pager1.PageCurrent;
            pageParams.TableName = strTableName;
            pageParams.QueryFieldName = strQueryField;

            pageParams.QueryCondition = strQueryCondition;
            pageParams.PrimaryKey = strPk;

            PageDataBLL pageDataBLL = new PageDataBLL();
            DataSet ds = pageDataBLL.QueryDataTable(pageParams);
            // Only the first table of the result is bound.
            DataTable dt = ds.Tables[0];

            // The grid is detached first, then rebound through the pager's bindingSource so the
            // navigator and the grid share one source.
            dataGridView1.DataSource = null;
            pager1.bindingSource.DataSource = dt;
            this.pager1.bindingNavigator.BindingSource = this.pager1.bindingSource;
            dataGridView1.DataSource = this.pager1.bindingSource;

            // The total row count comes from a second call with the same parameters.
            return pageDataBLL.GetTotalCount(pageParams);
        }

        //获取htIds选中的Id列表
        private string GetSelectedId()
        {
            // Joins the ticked ids in htIds with commas, or returns "" when nothing is ticked.
            string result_str = string.Empty;

            StringBuilder sb = new StringBuilder();
            if (htIds != null && htIds.Count > 0)
            {
                foreach (DictionaryEntry de in htIds)
                {
                    sb.Append(string.IsNullOrEmpty(sb.ToString()) == true ? de.Key.ToString() : "," + de.Key.ToString());
                }

                result_str = sb.ToString().Trim(',');
            }

            return result_str;
        }

        #endregion

        #region 按钮及链接事件

        private void addBtn_Click(object sender, EventArgs e)
        {
            
            dataGridView1.ClearSelection();

            eam_repair_selectList selectList = null;

            // The selector receives the current id list.
            selectList = new eam_repair_selectList(_assetIds);
            if (selectList.ShowDialog() == DialogResult.OK)
            {
                string[] assetIdsList = selectList.SelectIds.Split(',');
                if (assetIdsList.Length > 0)
                {                    
                    // Chosen ids are put in front of the current list: "5,6" with "3" gives
                    // "5,6,3". When the list is empty, "5,6," is trimmed to "5,6". Split always
                    // yields at least one element, so this branch always runs after OK.
                    _assetIds = (string.Join(",", assetIdsList) + "," + _assetIds).Trim(',');
                    for (int i = 0; i < assetIdsList.Length; i++)
                    {
                        if (!cjIds.Contains(assetIdsList[i]))
                        {
                            cjIds.Add(assetIdsList[i], assetIdsList[i]);
                        }                       
                    }

                    // For a new record the parameterless rebind keeps the _assetIds just built.
                    this.BindGridView();
                }
            }

            selectList.Dispose();
        }

        private void delBtn_Click(object sender, EventArgs e)
        {
            string delIds = GetSelectedId();
            // With nothing ticked, delIds is "" and splits to one empty element, which matches no
            // id.
            string[] delIdArr = delIds.Split(',');
            string[] assetIdArr = _assetIds.Split(',');
            string[] beforeAssetIdArr = _beforeassetIds.Split(',');
            ArrayList remainingIds = new ArrayList(assetIdArr);
            ArrayList remainingBeforeIds = new ArrayList(beforeAssetIdArr);
            // Only ticked ids that are present in _assetIds are removed, and each one is taken out
            // of the session ids, the ticked set and the constructor ids.
            for (int i = 0; i < delIdArr.Length; i++)
            {
                for (int j = 0; j < assetIdArr.Length; j++)
                {
                    if (delIdArr[i] == assetIdArr[j])
                    {
                        remainingIds.Remove(delIdArr[i]);
                        cjIds.Remove(delIdArr[i]);
                        htIds.Remove(delIdArr[i]);
                        remainingBeforeIds.Remove(delIdArr[i]);
                    }
                }
            }
            this._beforeassetIds = string.Join(",", (string[])remainingBeforeIds.ToArray(typeof(string)));

            // Example: cjIds holding 5 and 6, constructor ids "3,4", with 6 and 3 ticked, leaves
            // cjIds with 5 and the constructor ids as "4", giving "5,4".
            _assetIds = (GetSelectedIdByCj() + "," + _beforeassetIds).Trim(',');

            this.BindGridView();
        }

                
        #endregion

        #region 打印资产单
       
        private void btnReport_Click(object sender, EventArgs e)
        {
            string repairId = _strOrderId;
            string assetIds = this._assetIds;

            // Printing needs both a saved record id and a non-empty asset list.
            if (!string.IsNullOrEmpty(repairId) && !string.IsNullOrEmpty(assetIds))
            {
                this.ViewReportRepair(repairId);
            }
        }

        private void ViewReportRepair(string repairId)
        {
            // Loads the report template from the system root, registers the "repair" and "asset"
            // tables, and binds band Data1 to repair as master and band Data2 to asset as detail.
            if (!string.IsNullOrEmpty(repairId))
            {
                //声明Fastreport报表数据集对象和报表对象
                FastReport.Report report = new FastReport.Report();
                DataSet ds = new DataSet();

                #region 获取报表原始数据

                //根据传入报表编号获取报表数据
                RepairBLL repairBll = new RepairBLL();               
                // The DataSet must contain tables named "repair" and "asset", because the
                // registrations below look them up by those names.
                ds = repairBll.GetRepairReport(repairId);

                #endregion

                #region 设置报表数据

                string rootPath = Callemex.Utils.Common.SysRootPath();
                string reportFileName = rootPath + @"report\repairReport.frx";

                //加载动态报表模板
                report.Load(reportFileName);
                report.RegisterData(ds.Tables["repair"], "repair");//01
                report.RegisterData(ds.Tables["asset"], "asset");//02

                //报表数据源使能
                report.GetDataSource("repair").Enabled = true;
                report.GetDataSource("asset").Enabled = true;

                // Registers the relations found between the registered tables so the detail band
                // can follow each master row.
                report.Dictionary.UpdateRelations();//关系型启用

                FastReport.DataBand masterBand = report.FindObject("Data1") as FastReport.DataBand;

                masterBand.DataSource = report.GetDataSource("repair");
                FastReport.DataBand detailBand = report.FindObject("Data2") as FastReport.DataBand;

                detailBand.DataSource = report.GetDataSource("asset");

                #endregion

                //显示报表预览               
                report.Show();

                report.Dispose();
            }
        }

        #endregion

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// Container for designer-created components that need disposal. Dispose releases it
        /// together with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. It wires the grid click, the three charge-box handlers, the scan-box
        /// KeyPress, the pager's EventPaging and the form's Load. The save and print buttons start
        /// hidden and the grid holds 38 columns.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(eam_repair_edit));
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.isSelected = new System.Windows.Forms.DataGridViewCheckBoxColumn();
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
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnConfirm = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.txtMeno = new System.Windows.Forms.TextBox();
            this.lbl_memo = new System.Windows.Forms.Label();
            this.txtCharge = new System.Windows.Forms.TextBox();
            this.lbl_str8 = new System.Windows.Forms.Label();
            this.hid_txtDeptId = new System.Windows.Forms.TextBox();
            this.hid_txtUserId = new System.Windows.Forms.TextBox();
            this.pbSelDept = new System.Windows.Forms.PictureBox();
            this.txtDeptName = new System.Windows.Forms.TextBox();
            this.lbl_useDeptId = new System.Windows.Forms.Label();
            this.pbSelUser = new System.Windows.Forms.PictureBox();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.lbl_useUserId = new System.Windows.Forms.Label();
            this.txtLinkMain = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtRepairCompany = new System.Windows.Forms.TextBox();
            this.txtCompanyAddress = new System.Windows.Forms.TextBox();
            this.txtLinkType = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtReason = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtMethod = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtParts = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pager1 = new Callemex.UserControlPager.Pager();
            this.delBtn = new System.Windows.Forms.Button();
            this.addBtn = new System.Windows.Forms.Button();
            this.btnReport = new System.Windows.Forms.Button();
            this.txtacccode = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.dataGridViewCheckBoxColumn1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSelDept)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSelUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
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
            this.dataGridView1.Location = new System.Drawing.Point(7, 413);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(744, 273);
            this.dataGridView1.TabIndex = 129;
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            this.dataGridView1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dataGridView1_MouseMove);
            // 
            // isSelected
            // 
            this.isSelected.HeaderText = "";
            this.isSelected.Name = "isSelected";
            this.isSelected.Width = 20;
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
            this.flowLayoutPanel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(103, 297);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(638, 27);
            this.flowLayoutPanel1.TabIndex = 120;
            // 
            // linkAttach
            // 
            this.linkAttach.AutoSize = true;
            this.linkAttach.Location = new System.Drawing.Point(39, 303);
            this.linkAttach.Name = "linkAttach";
            this.linkAttach.Size = new System.Drawing.Size(53, 12);
            this.linkAttach.TabIndex = 13;
            this.linkAttach.TabStop = true;
            this.linkAttach.Text = "上传附件";
            this.linkAttach.Click += new System.EventHandler(this.linkAttach_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
            this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancel.Location = new System.Drawing.Point(445, 343);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(76, 23);
            this.btnCancel.TabIndex = 16;
            this.btnCancel.Text = "取   消";
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnConfirm
            // 
            this.btnConfirm.Image = ((System.Drawing.Image)(resources.GetObject("btnConfirm.Image")));
            this.btnConfirm.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnConfirm.Location = new System.Drawing.Point(236, 343);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(76, 23);
            this.btnConfirm.TabIndex = 15;
            this.btnConfirm.Text = "确   认";
            this.btnConfirm.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnConfirm.UseVisualStyleBackColor = true;
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // btnSave
            // 
            this.btnSave.Image = ((System.Drawing.Image)(resources.GetObject("btnSave.Image")));
            this.btnSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSave.Location = new System.Drawing.Point(79, 343);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(63, 23);
            this.btnSave.TabIndex = 14;
            this.btnSave.Text = "保 存";
            this.btnSave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Visible = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // txtMeno
            // 
            this.txtMeno.Location = new System.Drawing.Point(103, 201);
            this.txtMeno.Multiline = true;
            this.txtMeno.Name = "txtMeno";
            this.txtMeno.Size = new System.Drawing.Size(637, 90);
            this.txtMeno.TabIndex = 12;
            // 
            // lbl_memo
            // 
            this.lbl_memo.AutoSize = true;
            this.lbl_memo.Location = new System.Drawing.Point(35, 235);
            this.lbl_memo.Name = "lbl_memo";
            this.lbl_memo.Size = new System.Drawing.Size(65, 12);
            this.lbl_memo.TabIndex = 128;
            this.lbl_memo.Text = "维修备注：";
            // 
            // txtCharge
            // 
            this.txtCharge.Location = new System.Drawing.Point(510, 39);
            this.txtCharge.Name = "txtCharge";
            this.txtCharge.Size = new System.Drawing.Size(230, 21);
            this.txtCharge.TabIndex = 4;
            this.txtCharge.TextChanged += new System.EventHandler(this.txtCharge_TextChanged);
            this.txtCharge.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCharge_KeyDown);
            this.txtCharge.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCharge_KeyPress);
            // 
            // lbl_str8
            // 
            this.lbl_str8.AutoSize = true;
            this.lbl_str8.Location = new System.Drawing.Point(439, 43);
            this.lbl_str8.Name = "lbl_str8";
            this.lbl_str8.Size = new System.Drawing.Size(65, 12);
            this.lbl_str8.TabIndex = 111;
            this.lbl_str8.Text = "维修费用：";
            // 
            // hid_txtDeptId
            // 
            this.hid_txtDeptId.Location = new System.Drawing.Point(389, 12);
            this.hid_txtDeptId.Name = "hid_txtDeptId";
            this.hid_txtDeptId.Size = new System.Drawing.Size(34, 21);
            this.hid_txtDeptId.TabIndex = 127;
            this.hid_txtDeptId.Visible = false;
            // 
            // hid_txtUserId
            // 
            this.hid_txtUserId.Location = new System.Drawing.Point(339, 12);
            this.hid_txtUserId.Name = "hid_txtUserId";
            this.hid_txtUserId.Size = new System.Drawing.Size(44, 21);
            this.hid_txtUserId.TabIndex = 126;
            this.hid_txtUserId.Visible = false;
            // 
            // pbSelDept
            // 
            this.pbSelDept.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbSelDept.Image = ((System.Drawing.Image)(resources.GetObject("pbSelDept.Image")));
            this.pbSelDept.Location = new System.Drawing.Point(720, 13);
            this.pbSelDept.Name = "pbSelDept";
            this.pbSelDept.Size = new System.Drawing.Size(20, 20);
            this.pbSelDept.TabIndex = 125;
            this.pbSelDept.TabStop = false;
            this.pbSelDept.Click += new System.EventHandler(this.pbSelDept_Click);
            // 
            // txtDeptName
            // 
            this.txtDeptName.Enabled = false;
            this.txtDeptName.Location = new System.Drawing.Point(510, 12);
            this.txtDeptName.Name = "txtDeptName";
            this.txtDeptName.Size = new System.Drawing.Size(199, 21);
            this.txtDeptName.TabIndex = 2;
            // 
            // lbl_useDeptId
            // 
            this.lbl_useDeptId.AutoSize = true;
            this.lbl_useDeptId.Location = new System.Drawing.Point(439, 15);
            this.lbl_useDeptId.Name = "lbl_useDeptId";
            this.lbl_useDeptId.Size = new System.Drawing.Size(65, 12);
            this.lbl_useDeptId.TabIndex = 112;
            this.lbl_useDeptId.Text = "经办部门：";
            // 
            // pbSelUser
            // 
            this.pbSelUser.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbSelUser.Image = ((System.Drawing.Image)(resources.GetObject("pbSelUser.Image")));
            this.pbSelUser.Location = new System.Drawing.Point(313, 13);
            this.pbSelUser.Name = "pbSelUser";
            this.pbSelUser.Size = new System.Drawing.Size(20, 20);
            this.pbSelUser.TabIndex = 124;
            this.pbSelUser.TabStop = false;
            this.pbSelUser.Click += new System.EventHandler(this.pbSelUser_Click);
            // 
            // txtUserName
            // 
            this.txtUserName.Enabled = false;
            this.txtUserName.Location = new System.Drawing.Point(103, 12);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(199, 21);
            this.txtUserName.TabIndex = 1;
            // 
            // lbl_useUserId
            // 
            this.lbl_useUserId.AutoSize = true;
            this.lbl_useUserId.Location = new System.Drawing.Point(35, 15);
            this.lbl_useUserId.Name = "lbl_useUserId";
            this.lbl_useUserId.Size = new System.Drawing.Size(65, 12);
            this.lbl_useUserId.TabIndex = 113;
            this.lbl_useUserId.Text = "经办人员：";
            // 
            // txtLinkMain
            // 
            this.txtLinkMain.Location = new System.Drawing.Point(103, 66);
            this.txtLinkMain.Name = "txtLinkMain";
            this.txtLinkMain.Size = new System.Drawing.Size(230, 21);
            this.txtLinkMain.TabIndex = 6;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(23, 70);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 12);
            this.label1.TabIndex = 131;
            this.label1.Text = "单位联系人：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(35, 44);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 130;
            this.label2.Text = "送修单位：";
            // 
            // txtRepairCompany
            // 
            this.txtRepairCompany.Location = new System.Drawing.Point(103, 40);
            this.txtRepairCompany.Name = "txtRepairCompany";
            this.txtRepairCompany.Size = new System.Drawing.Size(230, 21);
            this.txtRepairCompany.TabIndex = 5;
            // 
            // txtCompanyAddress
            // 
            this.txtCompanyAddress.Location = new System.Drawing.Point(103, 93);
            this.txtCompanyAddress.Name = "txtCompanyAddress";
            this.txtCompanyAddress.Size = new System.Drawing.Size(637, 21);
            this.txtCompanyAddress.TabIndex = 7;
            // 
            // txtLinkType
            // 
            this.txtLinkType.Location = new System.Drawing.Point(510, 67);
            this.txtLinkType.Name = "txtLinkType";
            this.txtLinkType.Size = new System.Drawing.Size(230, 21);
            this.txtLinkType.TabIndex = 8;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(418, 71);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(89, 12);
            this.label3.TabIndex = 136;
            this.label3.Text = "单位联系方式：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(35, 97);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 135;
            this.label4.Text = "单位地址：";
            // 
            // txtReason
            // 
            this.txtReason.Location = new System.Drawing.Point(103, 120);
            this.txtReason.Name = "txtReason";
            this.txtReason.Size = new System.Drawing.Size(638, 21);
            this.txtReason.TabIndex = 9;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(35, 123);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 139;
            this.label5.Text = "故障原因：";
            // 
            // txtMethod
            // 
            this.txtMethod.Location = new System.Drawing.Point(103, 147);
            this.txtMethod.Name = "txtMethod";
            this.txtMethod.Size = new System.Drawing.Size(638, 21);
            this.txtMethod.TabIndex = 10;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(35, 150);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 12);
            this.label6.TabIndex = 141;
            this.label6.Text = "维修方法：";
            // 
            // txtParts
            // 
            this.txtParts.Location = new System.Drawing.Point(103, 174);
            this.txtParts.Name = "txtParts";
            this.txtParts.Size = new System.Drawing.Size(638, 21);
            this.txtParts.TabIndex = 11;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(35, 177);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 12);
            this.label7.TabIndex = 143;
            this.label7.Text = "更换配件：";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(422, 13);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(16, 16);
            this.pictureBox2.TabIndex = 145;
            this.pictureBox2.TabStop = false;
            // 
            // pager1
            // 
            this.pager1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pager1.IsVisable = false;
            this.pager1.Location = new System.Drawing.Point(7, 688);
            this.pager1.Name = "pager1";
            this.pager1.NMax = 0;
            this.pager1.PageCount = 0;
            this.pager1.PageCurrent = 0;
            this.pager1.PageSize = 20;
            this.pager1.PropertySum = null;
            this.pager1.PropertySumText = null;
            this.pager1.Residual = null;
            this.pager1.ResidualText = null;
            this.pager1.Size = new System.Drawing.Size(748, 30);
            this.pager1.TabIndex = 146;
            this.pager1.EventPaging += new Callemex.UserControlPager.EventPagingHandler(this.pager1_EventPaging);
            // 
            // delBtn
            // 
            this.delBtn.Image = global::Callemex.Asm.WinForm.Properties.Resources.Discard;
            this.delBtn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.delBtn.Location = new System.Drawing.Point(660, 384);
            this.delBtn.Name = "delBtn";
            this.delBtn.Size = new System.Drawing.Size(63, 23);
            this.delBtn.TabIndex = 148;
            this.delBtn.Text = "删除";
            this.delBtn.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.delBtn.UseVisualStyleBackColor = true;
            this.delBtn.Click += new System.EventHandler(this.delBtn_Click);
            // 
            // addBtn
            // 
            this.addBtn.Image = global::Callemex.Asm.WinForm.Properties.Resources.addnew_bq;
            this.addBtn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.addBtn.Location = new System.Drawing.Point(575, 384);
            this.addBtn.Name = "addBtn";
            this.addBtn.Size = new System.Drawing.Size(63, 23);
            this.addBtn.TabIndex = 149;
            this.addBtn.Text = "添加";
            this.addBtn.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.addBtn.UseVisualStyleBackColor = true;
            this.addBtn.Click += new System.EventHandler(this.addBtn_Click);
            // 
            // btnReport
            // 
            this.btnReport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReport.Image = ((System.Drawing.Image)(resources.GetObject("btnReport.Image")));
            this.btnReport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnReport.Location = new System.Drawing.Point(337, 343);
            this.btnReport.Name = "btnReport";
            this.btnReport.Size = new System.Drawing.Size(76, 23);
            this.btnReport.TabIndex = 151;
            this.btnReport.Text = "打印报表";
            this.btnReport.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnReport.UseVisualStyleBackColor = true;
            this.btnReport.Visible = false;
            this.btnReport.Click += new System.EventHandler(this.btnReport_Click);
            // 
            // txtacccode
            // 
            this.txtacccode.Location = new System.Drawing.Point(118, 386);
            this.txtacccode.Name = "txtacccode";
            this.txtacccode.Size = new System.Drawing.Size(178, 21);
            this.txtacccode.TabIndex = 153;
            this.txtacccode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtacccode_KeyPress);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(12, 391);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(101, 12);
            this.label8.TabIndex = 152;
            this.label8.Text = "扫描枪扫描登记：";
            // 
            // dataGridViewCheckBoxColumn1
            // 
            this.dataGridViewCheckBoxColumn1.HeaderText = "";
            this.dataGridViewCheckBoxColumn1.Name = "dataGridViewCheckBoxColumn1";
            this.dataGridViewCheckBoxColumn1.Width = 20;
            // 
            // eam_repair_edit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(763, 733);
            this.Controls.Add(this.txtacccode);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.btnReport);
            this.Controls.Add(this.addBtn);
            this.Controls.Add(this.delBtn);
            this.Controls.Add(this.pager1);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.txtParts);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.txtMethod);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtReason);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtCompanyAddress);
            this.Controls.Add(this.txtLinkType);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtRepairCompany);
            this.Controls.Add(this.txtLinkMain);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.linkAttach);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.txtMeno);
            this.Controls.Add(this.lbl_memo);
            this.Controls.Add(this.txtCharge);
            this.Controls.Add(this.lbl_str8);
            this.Controls.Add(this.hid_txtDeptId);
            this.Controls.Add(this.hid_txtUserId);
            this.Controls.Add(this.pbSelDept);
            this.Controls.Add(this.txtDeptName);
            this.Controls.Add(this.lbl_useDeptId);
            this.Controls.Add(this.pbSelUser);
            this.Controls.Add(this.txtUserName);
            this.Controls.Add(this.lbl_useUserId);
            this.Name = "eam_repair_edit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "维修维护";
            this.Load += new System.EventHandler(this.eam_repair_edit_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSelDept)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSelUser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.LinkLabel linkAttach;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnConfirm;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.TextBox txtMeno;
        private System.Windows.Forms.Label lbl_memo;
        private System.Windows.Forms.TextBox txtCharge;
        private System.Windows.Forms.Label lbl_str8;
        private System.Windows.Forms.TextBox hid_txtDeptId;
        private System.Windows.Forms.TextBox hid_txtUserId;
        private System.Windows.Forms.PictureBox pbSelDept;
        private System.Windows.Forms.TextBox txtDeptName;
        private System.Windows.Forms.Label lbl_useDeptId;
        private System.Windows.Forms.PictureBox pbSelUser;
        private System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.Label lbl_useUserId;
        private System.Windows.Forms.TextBox txtLinkMain;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtRepairCompany;
        private System.Windows.Forms.TextBox txtCompanyAddress;
        private System.Windows.Forms.TextBox txtLinkType;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtReason;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtMethod;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtParts;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.PictureBox pictureBox2;
        private Callemex.UserControlPager.Pager pager1;
        private System.Windows.Forms.Button delBtn;
        private System.Windows.Forms.Button addBtn;
        private System.Windows.Forms.Button btnReport;
        /// <summary>
        /// Unbound tick column whose edited value drives htIds and therefore deletion.
        /// </summary>
        private System.Windows.Forms.DataGridViewCheckBoxColumn isSelected;
        /// <summary>
        /// Link column whose click opens the asset viewer for the row's assetId.
        /// </summary>
        private System.Windows.Forms.DataGridViewLinkColumn assetCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn assetName;
        private System.Windows.Forms.DataGridViewTextBoxColumn quantity;
        private System.Windows.Forms.DataGridViewTextBoxColumn status;
        private System.Windows.Forms.DataGridViewTextBoxColumn statusCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn oriWorth;
        private System.Windows.Forms.DataGridViewTextBoxColumn useDetp;
        private System.Windows.Forms.DataGridViewTextBoxColumn userName;
        private System.Windows.Forms.DataGridViewTextBoxColumn buyDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn assetType;
        private System.Windows.Forms.DataGridViewTextBoxColumn category;
        private System.Windows.Forms.DataGridViewTextBoxColumn standard;
        private System.Windows.Forms.DataGridViewTextBoxColumn brand;
        private System.Windows.Forms.DataGridViewTextBoxColumn addType;
        private System.Windows.Forms.DataGridViewTextBoxColumn unit;
        private System.Windows.Forms.DataGridViewTextBoxColumn address;
        private System.Windows.Forms.DataGridViewTextBoxColumn useMonth;
        private System.Windows.Forms.DataGridViewTextBoxColumn yongtu;
        private System.Windows.Forms.DataGridViewTextBoxColumn xuliehao;
        private System.Windows.Forms.DataGridViewTextBoxColumn provider;
        private System.Windows.Forms.DataGridViewTextBoxColumn factory;
        private System.Windows.Forms.DataGridViewTextBoxColumn meno;
        private System.Windows.Forms.DataGridViewTextBoxColumn meno1;
        private System.Windows.Forms.DataGridViewTextBoxColumn meno2;
        private System.Windows.Forms.DataGridViewTextBoxColumn remark1;
        private System.Windows.Forms.DataGridViewTextBoxColumn remark2;
        private System.Windows.Forms.DataGridViewTextBoxColumn remark3;
        private System.Windows.Forms.DataGridViewTextBoxColumn remark4;
        private System.Windows.Forms.DataGridViewTextBoxColumn remark5;
        private System.Windows.Forms.DataGridViewTextBoxColumn remark6;
        private System.Windows.Forms.DataGridViewTextBoxColumn remark7;
        private System.Windows.Forms.DataGridViewTextBoxColumn remark8;
        private System.Windows.Forms.DataGridViewTextBoxColumn remark9;
        private System.Windows.Forms.DataGridViewTextBoxColumn remark10;
        private System.Windows.Forms.DataGridViewTextBoxColumn isFrozen;
        private System.Windows.Forms.DataGridViewTextBoxColumn isZhanyong;
        /// <summary>
        /// Hidden column that the click handler reads by name to get each row's asset id.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn assetId;
        /// <summary>
        /// Scan box. Enter here adds the matching asset to the list, and it is hidden once a record
        /// exists.
        /// </summary>
        private System.Windows.Forms.TextBox txtacccode;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn1;

        #endregion
    }

}
