/*
 * Lists imported asset-data files page by page, and lets the user upload a new spreadsheet, open
 * each import's added or error data, clear or complete an import, delete selected imports, and
 * save the import template. An upload copies the chosen file into an "inputfile" folder under the
 * system root with a timestamped name, then hands it to a modal asm_trans_import dialog before the
 * list is rebound. BindGridView resets the pager to page 1, and BindAccessGrid fills the grid
 * through the pager's binding source. The htIds table holds the selected import ids across pages
 * and rebinds; the checkbox handlers, SetCheckBoxSelected and ClearSelection keep it in step with
 * the isSelected cells.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Text;
using System.IO;
using System.Net;
using System.Windows.Forms;
using System.Collections;

using Callemex.UserControlPager;
using Callemex.Message;
using Callemex.SysDictionary;
using Callemex.Utils;
using Callemex.Asm.Message;

namespace Callemex.Asm.WinForm
{
    public partial class asm_transindex_list : Form
    {        
        /// <summary>
        /// Full path of the last uploaded copy; it is set in btnUpload_Click only after the copy
        /// succeeds.
        /// </summary>
        private string saveFilePath = string.Empty;

        /// <summary>
        /// Extension of the file being uploaded, with the dot, such as ".xls"; it is reset to empty
        /// when the type is rejected.
        /// </summary>
        private string attachType = string.Empty;

        /// <summary>
        /// Set by getUpLoadPath to the relative upload folder, which ends in a backslash so that a
        /// file name can be appended directly.
        /// </summary>
        private string folderName = string.Empty;

        /// <summary>
        /// Timestamped name of the server copy, written by getUpLoadPath; btnUpload_Click reads it
        /// afterwards, so getUpLoadPath must run first.
        /// </summary>
        private string reName = string.Empty;

        /// <summary>
        /// Ids of the selected import records, each stored as a string and used as both key and
        /// value, so it works as a set that lasts across page changes and rebinds.
        /// </summary>
        private System.Collections.Hashtable htIds = new System.Collections.Hashtable();

        /// <summary>
        /// A single dialog shared by browsing and uploading: the upload reads ofd.FileName and
        /// SafeFileName, not the text box, so the file last picked in this dialog is the one
        /// copied.
        /// </summary>
        private OpenFileDialog ofd = new OpenFileDialog();

        #region 初始化数据
        public asm_transindex_list()
        {
            InitializeComponent();

            // Columns come from the designer, each mapped by DataPropertyName, so none are
            // generated from the data table.
            this.dataGridView1.AutoGenerateColumns = false;
            BindGridView();
        }

        private void BindGridView()
        {
            try
            {
                TransBLL tBLL = new TransBLL();
                // A full rebind always restarts at page 1 with 20 rows per page, whatever page was
                // shown before.
                pager1.PageCurrent = 1;
                pager1.PageSize = 20;
                pager1.Bind();

                // The same source query, key INP_A1_10 and empty condition are used by
                // pager1_EventPaging, so both paths show the same list.
                string strTableName = tBLL.GetTransAstListSQL();
                string strQueryField = "*";
                string strPk = "INP_A1_10";
                string strQueryCondition = "";
                BindAccessGrid(strTableName, strQueryField, strPk, strQueryCondition);
            }
            catch (Exception ex)
            {
                // Any failure in loading is only reported, which leaves the grid as it was.
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 绑定分页
        /// </summary>
        /// <param name="strTableName"></param>
        /// <param name="strQueryField"></param>
        /// <param name="strPk"></param>
        /// <param name="strQueryCondition"></param>
        /// <returns></returns>
        protected int BindAccessGrid(string strTableName, string strQueryField, string strPk, string strQueryCondition)
        {
            // Builds the page request from the pager's current page and size, so callers set those
            // on pager1 before calling.
            PageParams oPageParam = new PageParams();
            oPageParam.PageSize = pager1.PageSize;
            oPageParam.PageIndex = pager1.PageCurrent;
            oPageParam.TableName = strTableName;
            oPageParam.QueryFieldName = strQueryField;
            oPageParam.QueryCondition = strQueryCondition;
            oPageParam.PrimaryKey = strPk;
            PageDataBLL pdBLL = new PageDataBLL();
            DataSet ds = pdBLL.QueryDataTable(oPageParam);
            DataTable dt = ds.Tables[0];
            // The grid is detached first, then bound to the pager's binding source, so the grid
            // and the pager's navigator share one source over the new table.
            this.dataGridView1.DataSource = null;
            this.pager1.bindingSource.DataSource = dt;
            this.pager1.bindingNavigator.BindingSource = this.pager1.bindingSource;
            this.dataGridView1.DataSource = this.pager1.bindingSource;

            // Restores the checkmarks of ids kept in htIds on the rows of the newly loaded page.
            SetCheckBoxSelected();
            // If this box was checked, the change fires chkAllPage_CheckedChanged, which unchecks
            // every row on the new page and removes those ids from htIds.
            chkAllPage.Checked = false;

            btnRefresh.PerformClick();

            // Link styling is per cell, so it has to be applied again to each freshly bound set of
            // rows.
            SetLinkColor();

            // The total row count is returned for the pager; pager1_EventPaging passes it back as
            // its own result.
            return pdBLL.GetTotalCount(oPageParam);
        }

        /// <summary>
        /// Only sets checkmarks, to "1", the TrueValue of isSelected; rows whose ids are not in
        /// htIds keep whatever value the new binding gave them.
        /// </summary>
        private void SetCheckBoxSelected()
        {
            if (htIds != null && htIds.Count > 0)
            {
                int rowNum = this.dataGridView1.Rows.Count;
                DataGridViewCheckBoxCell checkCell = null;
                for (int i = 0; i < rowNum; i++)
                {
                    // The id cell value is turned into a string so it matches the string keys
                    // stored in htIds.
                    string id = this.dataGridView1.Rows[i].Cells["id"].Value.ToString();
                    if (htIds.Contains(id))
                    {
                        checkCell = this.dataGridView1.Rows[i].Cells["isSelected"] as DataGridViewCheckBoxCell;
                        checkCell.Value = "1";
                    }
                }
            }
        }
        #endregion

        #region 浏览
        /// <summary>
        /// 浏览文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBrower_Click(object sender, EventArgs e)
        {
            try
            {
                ofd.Title = "请选择上传文件";
                // The filter accepts any file; the type is checked later when the upload is done.
                ofd.Filter = "文档|*";
                DialogResult result = ofd.ShowDialog();

                // On Cancel the text box keeps its earlier path, and ofd keeps its earlier file.
                if (result != DialogResult.OK)
                {
                    return;
                }
                txtUploadPath.Text = ofd.FileName;
            }
            catch (Exception ex )
            {
                MessageBox.Show(ex.Message,"提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion

        #region 上传
        /// <summary>
        /// 上传
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUpload_Click(object sender, EventArgs e)
        {
            try
            {
                // The path box is disabled, so in practice it is filled only by btnBrower_Click.
                if (!string.IsNullOrEmpty(this.txtUploadPath.Text.Trim()))
                {
                    DictionaryBLL fddBLL = new DictionaryBLL();

                    string strPath = this.txtUploadPath.Text.Trim();

                    // Rejects a name with nothing before its extension: the substring starts at
                    // the last separator, so "C:\data\.xls" gives "\.xls", length 5, and is
                    // refused, while "C:\d\a.csv" gives "\a.csv", length 6, and passes.
                    if (strPath.Substring(strPath.LastIndexOf(Path.DirectorySeparatorChar)).Length <= 5)
                    {
                        MessageBox.Show("文件保存失败，文件名不能为空！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }

                    // The extension is taken from the last dot of the bare file name, so
                    // "report.v2.xlsx" yields ".xlsx".
                    string type = ofd.SafeFileName.Substring(ofd.SafeFileName.LastIndexOf('.'));

                    attachType = type; //附件类型

                    // The check ignores case, so ".Xls" and ".CSV" are both accepted.
                    if (type.ToString().ToUpper() != ".XLS"
                        && type.ToString().ToUpper() != ".XLSX"
                        && type.ToString().ToUpper() != ".CSV")
                    {
                        attachType = "";
                        MessageBox.Show("不支持上传该文件类型！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }

                    // Besides returning the target path, this call sets folderName and reName,
                    // which the lines below rely on.
                    string strServerPath = getUpLoadPath(fddBLL);

                    string strFilePath = strServerPath;
                    // File.Copy without the overwrite flag throws if the target already exists, so
                    // any earlier file with the same timestamped name is deleted first.
                    if (System.IO.File.Exists(strFilePath))
                    {
                        System.IO.File.Delete(strFilePath);
                    }
                    System.IO.File.Copy(ofd.FileName, strFilePath);
                    saveFilePath = strFilePath;

                    //原始文件名
                    string upFileName = getFileName("");
                    // Removes the extension from the timestamped name, leaving only its digits.
                    string sNoType = reName.Substring(0,reName.LastIndexOf('.'));
                    //错误文件名和上传文件名
                    string sErrorName = upFileName + "_" + sNoType;
                    // For an upload named "assets.xls", sErrorName is "assets_" followed by the
                    // timestamp digits.
                    string errorFileName = upFileName + "_" + sNoType + type;
                    //生成一条待导入的记录
                    MsTrans trans = new MsTrans();
                    trans.upFileName = getFileName("FULL");
                    trans.saveFileName = reName;
                    // The record carries the original full name, the stored name and the error
                    // base name; the error data link later appends "_error.xls" to the value shown
                    // in the errorFileName column.
                    trans.errorFileName = sErrorName;

                    //检查导入的模板是否符合
                    asm_trans_import form = new asm_trans_import(trans, sErrorName, strFilePath,getFileName("FULL"),reName);
                    if (form != null)
                    {
                        form.ShowDialog();
                        form.Dispose();
                    }

                    // Rebinding returns to page 1, so the new import can be seen.
                    this.BindGridView();
                }
                else
                {
                    MessageBox.Show("请选择要上传的文件！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message,"提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 得到上传路径
        /// </summary>
        /// <param name="dictionaryBLL"></param>
        /// <returns></returns>
        private string getUpLoadPath(DictionaryBLL dictionaryBLL)
        {
            // The folder is built as root + "inputfile\\" + new name, so SysRootPath has to end
            // with a separator for the parts to join.
            string systemRoot = Callemex.Utils.Common.SysRootPath();

            folderName = "inputfile\\";
            string fileName = getFileName("FULL");
            
            //修改文件名
            reName = GetNewFileName(fileName);

            // Creates the folder the first time it is needed; the file itself is copied later by
            // the caller.
            if (!Directory.Exists(systemRoot + folderName))
            {
                Directory.CreateDirectory(systemRoot + folderName);
            }

            string servePath = systemRoot + folderName + reName;
            return servePath;
        }

        /// <summary>
        /// 获取文件名
        /// </summary>
        /// <returns></returns>
        private string getFileName(string sType)
        {
            // Always reads the dialog's current file, not the text box.
            string fileName = ofd.FileName;
            int i = 0;

            //去除路径
            i = fileName.LastIndexOf(Path.DirectorySeparatorChar);
            // If there is no separator, LastIndexOf gives -1 and Substring(0) keeps the whole
            // name.
            fileName = fileName.Substring(i + 1);

            //去除后缀
            if (sType.ToUpper() != "FULL")
            {
                i = fileName.LastIndexOf(".");
                if (i != -1)
                {
                    fileName = fileName.Substring(0, i);
                }
            }

            return fileName;
        }

        private string GetNewFileName(string fileName)
        {
            DateTime now = DateTime.Now;
            string extension = string.Empty;
            int i = 0;
            //去后缀
            i = fileName.LastIndexOf(".");
            if (i != -1)
            {
                extension = fileName.Substring(0, i);

            }
            // The base is replaced by the current time written as "yyyy-MM-dd HH:mm:ss" plus
            // milliseconds; the "###" format drops leading zeros and gives an empty string for 0
            // ms, so the number of digits can vary.
            extension = fileName.Replace(extension, now.ToString("yyyy-MM-dd HH:mm:ss") + now.Millisecond.ToString("###"));
            
            // Removes the dashes, colons and space from the time, leaving only digits followed by
            // the extension, which is valid in a Windows file name.
            return extension.Replace("-", "").Replace(":", "").Replace(" ", "");
        }

        #endregion

        #region 单击事件保存
        /// <summary>
        /// 单击事件保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // A negative row index means a header click, which has no record behind it.
            if (e.RowIndex < 0)
            {
                return;
            }

            DataGridViewColumn col = dataGridView1.Columns[e.ColumnIndex];

            // Every row has a hidden id cell taken from INP_A1_10; it is the key used both by the
            // link actions and by the selection set.
            string id = dataGridView1.Rows[e.RowIndex].Cells["id"].Value.ToString();

            if (col is DataGridViewLinkColumn)
            {
                // With UseColumnTextForLinkValue set, a link cell's value is its column's Text, so
                // the switch below picks the action by that text.
                string sCellValue = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                //出错数据文件名(合法文件名)
                string errorFileName = dataGridView1.Rows[e.RowIndex].Cells["errorFileName"].Value.ToString() + "_error.xls";
                // The hidden fileState code sets which actions are allowed below; the code's own
                // messages read 012002 as cleared and 012003 as completed.
                string state = dataGridView1.Rows[e.RowIndex].Cells["fileState"].Value.ToString(); //文件上传的状态

                TransBLL transASE = new TransBLL();

                // Only importId is filled in; the clear and complete calls get nothing else from
                // this record.
                MsTrans trans = new MsTrans();
                trans.importId = id;
                switch (sCellValue)
                {
                    case "新增数据":
                        // Opens the added-data list for this import, with "0" as its first
                        // argument, in every state except 012002; the form is not modal, so
                        // several can be open at once.
                        if (!state.Equals("012002"))
                        {

                            asm_transasset_list newForm = new asm_transasset_list("0", id);
                            if (null != newForm)
                            {
                                newForm.Show();
                            }
                        }
                        else
                        {
                            MessageBox.Show("导入数据已清除！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        break;
                    case "出错数据":
                        // Returns an empty string when no error file exists under the input
                        // folder.
                        string errorFilePath = getErrorFilePath(errorFileName);
                        if (!string.IsNullOrEmpty(errorFilePath))
                        {
                            //检查是否有数据
                            DataSet dsErrorTemplate = transASE.GetExcelToDS(errorFilePath, "Sheet1$", errorFileName.Substring(errorFileName.LastIndexOf('.')));
                            if (dsErrorTemplate != null && dsErrorTemplate.Tables[0].Rows.Count > 0)
                            {
                                // Help.ShowHelp with a file path hands the file to the shell,
                                // which opens it in the program linked to its type.
                                Help.ShowHelp(this, errorFilePath);
                            }
                        }
                        else
                        {
                            MessageBox.Show("不存在出错数据！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        break;
                    case "清空导入":
                        // Clearing is refused when the data is already cleared (012002) or the
                        // import is completed (012003).
                        if (state.Equals("012002"))//已清除
                        {
                            MessageBox.Show("数据已清除！","提示", MessageBoxButtons.OK, MessageBoxIcon.Information);                            
                        }
                        else
                        {
                            if(state.Equals("012003"))
                            {
                                MessageBox.Show("导入操作已完成，不可操作！","提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            else
                            {
                                // Two Yes answers in a row are needed before the delete runs,
                                // because the imported assets cannot be restored afterwards.
                                if (DialogResult.Yes == MessageBox.Show("清除导入，将把所有已导入资产数据删除，不能恢复，确认是否清除？",
                                            "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                                {
                                    if (DialogResult.Yes == MessageBox.Show("再次确认：清除导入，将把所有已导入资产数据删除，不能恢复，确认是否清除？",
                                                "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                                    {
                                        try
                                        {
                                            MsResult result = transASE.DelTransInfo(trans);
                                            MessageBox.Show(result.resultMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                            // Rebinding returns to page 1 and restyles the links
                                            // for the new state.
                                            BindGridView();
                                        }
                                        catch (Exception expt)
                                        {
                                            MessageBox.Show(expt.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        }
                                    }
                                }
                            }
                        }
                        break;
                    case "完成导入":
                        // Completing is offered only in state 012001; once it runs, the clear
                        // action is refused for that row.
                        if (state.Equals("012001"))//未完成
                        {
                            if (DialogResult.Yes == MessageBox.Show("确认导入完成后，就不能再清除数据，确认完成本次导入数据？",
                                    "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                            {
                                try
                                {
                                    MsResult result = transASE.UpdateTransState(trans);  
                                    MessageBox.Show(result.resultMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    BindGridView();
                                }
                                catch (Exception expt)
                                {
                                    MessageBox.Show(expt.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                }   
                            }
                        }
                        else
                        {
                            // A state other than the three known codes falls through here with no
                            // message.
                            if (state.Equals("012002"))
                            {
                                MessageBox.Show("导入数据已经清除！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                            else if (state.Equals("012003"))
                            {
                                MessageBox.Show("您已经进行过完成操作了！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                        }
                        break;
                    default:
                        break;
                }
            }
            else if (col is DataGridViewCheckBoxColumn)
            {
                // The checkbox branch covers only isSelected, the one checkbox column in the grid.
                DataGridViewCheckBoxCell checkCell = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewCheckBoxCell;

                // EditedFormattedValue is read because at CellContentClick the click has not yet
                // been committed to Value; the formatted text is "True" or "False".
                string checkCellValue = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue.ToString();
 
                // Adds or removes the id only when that changes the set, so repeated clicks never
                // add duplicates or remove a missing key.
                if (checkCellValue.Equals("True") && !htIds.Contains(id))
                {
                    htIds.Add(id, id);

                }
                else if (checkCellValue.Equals("False") && htIds.Contains(id))
                {
                    htIds.Remove(id);
                }
            }
        }
        /// <summary>
        /// 错误文件上传路径
        /// </summary>
        /// <param name="errorFileName"></param>
        private string getErrorFilePath(string errorFileName)
        {
            // Looks only in the same input folder where uploads are copied.
            string systemRoot = Callemex.Utils.Common.SysRootPath();
            string inputFolder = "inputfile\\";
            string errorFilePath = string.Empty;
            string uploadFilepath = systemRoot + inputFolder + errorFileName;
            if (File.Exists(uploadFilepath))
            {
                errorFilePath = uploadFilepath;
            }
            // An empty result tells the caller that no error file was found.
            return errorFilePath;
        }

        #endregion

        #region 删除
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            // A comma-joined list of every id in htIds, including those checked on other pages.
            string strValue = GetSelectedId();
            if (!string.IsNullOrEmpty(strValue))
            {
                if (DialogResult.Yes == MessageBox.Show("确定要删除所选记录？",
                           "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    // Clears the grid's highlighted cells; the checkmarks are reset later by
                    // ClearSelection.
                    this.dataGridView1.ClearSelection();
                    TransBLL transBLL = new TransBLL();

                    Callemex.Message.MsResult result = new Callemex.Message.MsResult();

                    if (!string.IsNullOrEmpty(strValue))
                    {

                        // A non-empty resultMsg from the state check blocks deletion, and the
                        // message is shown with "不能删除!" appended.
                        result = transBLL.QueryOrderState(strValue);
                        if (string.IsNullOrEmpty(result.resultMsg))
                        {
                            result = transBLL.DeleteTransOrder(strValue);
                            // The list is rebound before the result message is shown, so the grid
                            // is already updated when the user reads it.
                            this.BindGridView();
                            MessageBox.Show(result.resultMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else
                        {
                            MessageBox.Show(result.resultMsg + "不能删除!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                }
                // Runs whether the user confirmed or cancelled, so the selection is dropped in
                // both cases.
                ClearSelection();//清除已选择的复选框
            }
            else
            {
                MessageBox.Show("请选择择要删除的记录！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion

        private void dataGridView1_MouseMove(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// 获取选中项id
        /// </summary>
        private string GetSelectedId()
        {
            // Returns an empty string when nothing is selected, which btnDelete_Click treats as no
            // selection.
            string strValue = string.Empty;
            StringBuilder idsBld = new StringBuilder();
            if (htIds != null && htIds.Count > 0)
            {
                foreach (DictionaryEntry de in htIds)
                {
                    // Hashtable order is not defined, so ids "7" and "9" can come out as "7,9" or
                    // "9,7".
                    idsBld.Append(string.IsNullOrEmpty(idsBld.ToString()) ? de.Key.ToString() : "," + de.Key.ToString());
                }
                strValue = idsBld.ToString().Trim(',');
            }
            return strValue;
        }
        /// <summary>
        /// 用于清除所选checkBox
        /// </summary>
        private void ClearSelection()
        {
            // Only rows on the current page are unchecked; rows on other pages get no check back
            // because htIds is emptied.
            int rowNum = dataGridView1.Rows.Count;
            DataGridViewCheckBoxCell checkCell = null;
            for (int i = 0; i < rowNum; i++)
            {
                checkCell = dataGridView1.Rows[i].Cells["isSelected"] as DataGridViewCheckBoxCell;
                string checkCellValue = dataGridView1.Rows[i].Cells["isSelected"].EditedFormattedValue.ToString();
                if (checkCellValue.Equals("True"))
                {
                    // "0" is the FalseValue set on the isSelected column.
                    checkCell.Value = "0";
                }
            }
            htIds.Clear();
            // If chkAll was checked, this fires chkAll_CheckedChanged, which also clears htIds and
            // unchecks chkAllPage.
            chkAll.Checked = false;
        }

        private void asm_transindex_list_Load(object sender, EventArgs e)
        {
            // The constructor has already bound the first page, so rows may be present here when
            // the form loads.
            if (dataGridView1.Rows.Count > 0)
            {
                dataGridView1.Rows[0].Selected = false;
                SetLinkColor();
            }

            SetControlStyle controlStyle = new SetControlStyle();
            // Grid styling comes from the shared SetControlStyle helper, which receives the grid
            // by reference.
            controlStyle.SetGridViewStyle(ref this.dataGridView1);
        }

        /// <summary>
        /// 设置超链接的颜色
        /// </summary>
        private void SetLinkColor()
        {
            // The loop only grays links: rows in other states keep the default link look, and the
            // error data link is never grayed.
            if (dataGridView1.Rows.Count > 0)
            {
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    string state = String.Empty;
                    // The hidden fileState value has to be present on each row; its text selects
                    // the style.
                    state = dataGridView1.Rows[i].Cells["fileState"].Value.ToString();

                    DataGridViewLinkCell linkAdd = dataGridView1.Rows[i].Cells["addData"] as DataGridViewLinkCell;
                    DataGridViewLinkCell linkErr = dataGridView1.Rows[i].Cells["errorData"] as DataGridViewLinkCell;
                    DataGridViewLinkCell linkClear = dataGridView1.Rows[i].Cells["clearImport"] as DataGridViewLinkCell;
                    DataGridViewLinkCell linkComplete = dataGridView1.Rows[i].Cells["completeImport"] as DataGridViewLinkCell;

                    //根据状态设置链接
                    if (state.Equals("012002"))//已清除
                    {
                        // A cleared import grays out and removes the underline from the add, clear
                        // and complete links, and sets a tooltip with the reason.
                        linkAdd.LinkColor = linkClear.LinkColor = linkComplete.LinkColor = System.Drawing.Color.Gray;
                        linkAdd.LinkBehavior = linkClear.LinkBehavior = linkComplete.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;

                        linkAdd.ToolTipText = linkClear.ToolTipText = linkComplete.ToolTipText = "导入数据已清除！";
                    }

                    // A completed import grays only clear and complete, since its added data can
                    // still be opened.
                    if (state.Equals("012003"))
                    {
                        linkClear.LinkColor = linkComplete.LinkColor = System.Drawing.Color.Gray;
                        linkClear.LinkBehavior = linkComplete.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;

                        linkClear.ToolTipText = linkComplete.ToolTipText = "导入操作已完成！";
                    }
                }
            }
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
        }

        private void chkAllPage_CheckedChanged(object sender, EventArgs e)
        {
            // Works only on rows of the current page, while htIds keeps the selections made on
            // other pages.
            int rowNum = dataGridView1.Rows.Count;

            bool bChecked = chkAllPage.Checked;

            DataGridViewCheckBoxCell checkCell = null;

            string strValue = string.Empty;
            for (int i = 0; i < rowNum; i++)
            {
                checkCell = dataGridView1.Rows[i].Cells["isSelected"] as DataGridViewCheckBoxCell;
                strValue = dataGridView1.Rows[i].Cells["id"].Value.ToString();

                // Each row's checkmark and its id in htIds are changed together, so the set stays
                // in step with what is shown.
                if (bChecked)
                {
                    checkCell.Value = "1";
                    if (!htIds.Contains(strValue))
                    {
                        htIds.Add(strValue, strValue);
                    }

                }
                else
                {
                    checkCell.Value = "0";
                    if (htIds.Contains(strValue))
                    {
                        htIds.Remove(strValue);
                    }
                }
            }
        }

        private void chkAll_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Checking fetches the full import list, not just this page, so every record's id
                // goes into htIds.
                bool bChecked = chkAll.Checked;
                if (bChecked)
                {
                    TransASE transAse = new TransASE();
                    List<MsTrans> list = transAse.GetTransAstList();
                    if (list != null && list.Count > 0)
                    {
                        string strValue = string.Empty;

                        foreach (MsTrans trans in list)
                        {
                            // Ids come from importId here but from the grid's id column elsewhere;
                            // both have to give the same string for Contains to match.
                            strValue = trans.importId;
                            if (!htIds.Contains(strValue))
                            {
                                htIds.Add(strValue,strValue);
                            }
                        }
                    }
                }
                else
                {
                    htIds.Clear();
                    // Unchecking this box also fires chkAllPage_CheckedChanged, which unchecks the
                    // rows of the current page.
                    chkAllPage.Checked = false;
                }
                //设置checkbox状态
                int rowNum = dataGridView1.Rows.Count;
                DataGridViewCheckBoxCell checkCell = null;
                // Only the visible page can be updated here; other pages get their checks from
                // SetCheckBoxSelected when they are loaded.
                for (int i = 0; i < rowNum; i++)
                {
                    checkCell = dataGridView1.Rows[i].Cells["isSelected"] as DataGridViewCheckBoxCell;
                    if (bChecked)
                    {
                        checkCell.Value = "1";
                    }
                    else
                    {
                        checkCell.Value = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Called by the pager when the page changes; unlike BindGridView it keeps the pager's
        /// chosen page and returns the total row count to it.
        /// </summary>
        private int pager1_EventPaging(EventPagingArg e)
        {
            TransBLL tBLL = new TransBLL();
            string strTableName = tBLL.GetTransAstListSQL();
            string strQueryField = "*";
            string strPk = "INP_A1_10";
            string strQueryCondition = "";
            return BindAccessGrid(strTableName, strQueryField, strPk, strQueryCondition);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                // "AEAM50.xls" is resolved against the process's current directory, and FileStream
                // throws if it is missing, which shows the error box.
                FileStream file = new FileStream("AEAM50.xls", FileMode.Open, FileAccess.Read);
                // FileStream.Name gives the full path of the opened file, which is then used as
                // the download source.
                string url = file.Name;
                Download(url); 
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error");
            }
        }
        public void Download(string URL)
        {
            WebClient webClient = new WebClient();
            // Takes the text after the last backslash as the file's name.
            string fileName = URL.Substring(URL.LastIndexOf("\\") + 1);
            System.Windows.Forms.SaveFileDialog saveDialog = new System.Windows.Forms.SaveFileDialog();
            saveDialog.DefaultExt = "xls";
            saveDialog.Filter = "Excel文件|*.xls";
            // Offers a fixed default name; the ".xls" extension comes from DefaultExt and the
            // filter.
            saveDialog.FileName = "资产数据导入模板";
            if (saveDialog.ShowDialog() != DialogResult.OK)
            {
                // Cancelling the dialog ends the method without copying anything.
                return;
            }
            string savePath = saveDialog.FileName;
            try
            {
                // WebClient accepts a local path as its address, so DownloadFile copies the
                // template to the chosen place; a failure is shown in a message box.
                webClient.DownloadFile(URL, savePath);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Error");
            }
        }
    }
}
