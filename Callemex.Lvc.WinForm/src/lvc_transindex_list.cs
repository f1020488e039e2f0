/*
 * Lists item-data import batches in a paged grid and lets the user upload a spreadsheet, open a
 * batch's results, clear or finish a batch, delete batches and save a template. Every rebind runs
 * through BindGridView or pager1_EventPaging into BindAccessGrid, which builds PageParams from the
 * pager's page size and index and swaps the grid's binding source. The OpenFileDialog ofd is
 * shared state: btnBrower_Click fills it, and btnUpload_Click, getUpLoadPath and getFileName all
 * read its FileName, so an upload depends on an earlier browse. Link cells act on each row's
 * hidden id, errorFileName and fileState columns, and checkbox clicks keep the htIds set that
 * btnDelete_Click turns into a comma list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

using Callemex.Asm.Message;
using Callemex.Lvc.Message;
using Callemex.Message;
using Callemex.UserControlPager;
using Callemex.Utils;
using Callemex.SysDictionary;


namespace Callemex.Lvc.WinForm
{
    /// <summary>
    /// 物品数据导入查看
    /// </summary>
    public class lvc_transindex_list : Form
    {
        #region Fields 字段
        /// <summary>
        /// Designer controls built in InitializeComponent; the handlers look up the columns
        /// isSelected, id, errorFileName and fileState by these Name strings, so renaming a column
        /// also means changing those lookups.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridView1;
        private Callemex.UserControlPager.Pager pager1;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnUpload;
        private System.Windows.Forms.Button btnBrower;
        private System.Windows.Forms.TextBox txtUploadPath;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn1;
        private System.Windows.Forms.DataGridViewCheckBoxColumn isSelected;
        private System.Windows.Forms.DataGridViewTextBoxColumn saveFileName;
        private System.Windows.Forms.DataGridViewTextBoxColumn importWayName;
        private System.Windows.Forms.DataGridViewTextBoxColumn fileStateName;
        private System.Windows.Forms.DataGridViewTextBoxColumn importUserName;
        private System.Windows.Forms.DataGridViewTextBoxColumn importDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn str90;
        private System.Windows.Forms.DataGridViewLinkColumn lnbUpload;
        private System.Windows.Forms.DataGridViewLinkColumn lnbErrorData;
        private System.Windows.Forms.DataGridViewLinkColumn lnbDelData;
        private System.Windows.Forms.DataGridViewLinkColumn lnbImportEnd;
        private System.Windows.Forms.DataGridViewTextBoxColumn id;
        private System.Windows.Forms.DataGridViewTextBoxColumn errorFileName;
        private System.Windows.Forms.DataGridViewTextBoxColumn fileState;
        private System.Windows.Forms.Button butLoad;

        private string saveFilePath = string.Empty;
        /// <summary>
        /// Holds the extension taken from the last chosen file, or empty after the type check
        /// rejects it.
        /// </summary>
        private string attachType = string.Empty;
        /// <summary>
        /// Set by getUpLoadPath to the upload subfolder, relative to the system root path.
        /// </summary>
        private string folderName = string.Empty;
        /// <summary>
        /// The timestamped file name that getUpLoadPath produces; btnUpload_Click reads it only
        /// after calling getUpLoadPath, so that call must come first.
        /// </summary>
        private string reName = string.Empty;
        /// <summary>
        /// Ids of rows whose checkbox is ticked, stored with the id as both key and value; a rebind
        /// does not clear it, so ids ticked before a page change stay selected for deletion.
        /// </summary>
        private Hashtable htIds = new Hashtable();
        /// <summary>
        /// One dialog kept for the form's lifetime, so its FileName carries the last browse result
        /// into the upload path and name helpers.
        /// </summary>
        private OpenFileDialog ofd = new OpenFileDialog();
        #endregion

        #region Constructor 构造器
        /// <summary>
        /// Constructs the form and loads page one straight away.
        /// </summary>
        public lvc_transindex_list()
        {
            InitializeComponent();
            // Turns off auto columns so only the designer columns show, each matched to a query
            // field by its DataPropertyName; this has to happen before BindGridView sets the data
            // source.
            dataGridView1.AutoGenerateColumns = false;
            BindGridView();
        }
        #endregion

        #region Private Method 自定义方法
        /// <summary>
        /// 生成DataGridView
        /// </summary>
        private void BindGridView()
        {
            // Resets the pager to page 1 with 20 rows, then queries the import list; both refresh
            // paths after a change use this method, so an action always lands back on the first
            // page.
            TransBLL transBLL = new TransBLL();
            //设置分页控件默认信息
            pager1.PageCurrent = 1;
            pager1.PageSize = 20;

            pager1.Bind();//调用分页控件

            string strTableName = transBLL.GetTransAstListSQL();
            string strQueryField = "*";
            // The key passed to the paged query is the same field that the hidden id column binds
            // to.
            string strPK = "INP_A1_10";
            string strQueryCondition = "";
            // 绑定数据
            BindAccessGrid(strTableName, strQueryField, strPK, strQueryCondition);
        }

        /// <summary>
        /// 生成DataGridView
        /// </summary>
        /// <param name="strTableName">查询数据表名</param>
        /// <param name="strQueryField">查询要返回的字段</param>
        /// <param name="strPk">查询表主键</param>
        /// <param name="strQueryCondition">查询过滤条件</param>
        protected int BindAccessGrid(string strTableName, string strQueryField, string strPk, string strQueryCondition)
        {
            //用来传递页面指针等参数的结构体
            PageParams items = new PageParams();
            // Copies the pager's current page size and index into the query parameters, so the
            // pager state at the time of the call decides which rows come back.
            items.PageSize = this.pager1.PageSize;
            items.PageIndex = this.pager1.PageCurrent;
            items.TableName = strTableName;
            items.QueryFieldName = strQueryField;
            items.QueryCondition = strQueryCondition;
            items.PrimaryKey = strPk;

            //数据集合
            PageDataBLL pageData = new PageDataBLL();//分页查询封装过程对象
            // Only the first table of the returned DataSet is used as the page's rows.
            DataSet ds = pageData.QueryDataTable(items);
            DataTable dt = ds.Tables[0];

            // Detaches the grid first, then points the pager's bindingSource and navigator at the
            // new table and hands that source back to the grid at 115.
            dataGridView1.DataSource = null;
            pager1.bindingSource.DataSource = dt;//给分页控件BINDINGSOURCE绑定数据源
            pager1.bindingNavigator.BindingSource = pager1.bindingSource;//给分页控件BINDINGSOURCE绑定的数据源赋给分页控件
            dataGridView1.DataSource = pager1.bindingSource;//用绑定的数据源给GRIDVIEW绑定数据源

            // The total row count comes from a second call with the same parameters; it is the
            // value pager1_EventPaging returns to the pager.
            return pageData.GetTotalCount(items);// 返回查询到的总条数
        }

        /// <summary>
        /// 自定义事件 :分页控件被触发事件
        /// </summary>
        /// <param name="e">
        /// 发出事件的源:EventPagingArg的实例对象
        /// </param>
        private int pager1_EventPaging(EventPagingArg e)
        {
            // Builds the same query arguments as BindGridView but does not reset the pager, so the
            // page the pager already holds is the one loaded.
            TransBLL transBLL = new TransBLL();
            string strTableName = transBLL.GetTransAstListSQL();
            string strQueryField = "*";
            string strPK = "INP_A1_10";
            string strQueryCondition = "";
            // 绑定数据
            return BindAccessGrid(strTableName, strQueryField, strPK, strQueryCondition);
        }
        #endregion

        #region void lvc_transindex_list_Load(object sender, EventArgs e) 窗体加载
        /// <summary>
        /// 窗体加载
        /// </summary>
        private void lvc_transindex_list_Load(object sender, EventArgs e)
        {
            //默认设置DataGridView选中行数目为0
            if (this.dataGridView1.Rows.Count > 0)
            {
                // Clears the default selection of the first row so the form opens with no row
                // highlighted.
                this.dataGridView1.Rows[0].Selected = false;
            }
            // Applies the shared grid style; the grid is passed by ref.
            SetControlStyle setControlStyle = new SetControlStyle();
            setControlStyle.SetGridViewStyle(ref dataGridView1);
        }
        #endregion

        #region void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e) 单元格点击事件
        /// <summary>
        /// 单元格点击事件
        /// </summary>
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on the column header report RowIndex -1 and are ignored.
            if (e.RowIndex >= 0)
            {
                DataGridViewColumn col = dataGridView1.Columns[e.ColumnIndex];
                // The row id is read before the column type is checked because both the link
                // branch and the checkbox branch use it.
                string id = dataGridView1.Rows[e.RowIndex].Cells["id"].Value.ToString();
                if (col is DataGridViewLinkColumn)
                {
                    // The link columns set UseColumnTextForLinkValue, so the cell value is the
                    // column's Text, and the switch below matches that text.
                    string strTitle = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                    // The hidden errorFileName value gets the suffix "_error.xls"; for example
                    // "items_X" becomes "items_X_error.xls".
                    string strErrorFileName = dataGridView1.Rows[e.RowIndex].Cells["errorFileName"].Value.ToString() + "_error.xls";
                    string strFileState = dataGridView1.Rows[e.RowIndex].Cells["fileState"].Value.ToString();

                    TransBLL transBLL = new TransBLL();
                    // msTrans carries only the batch id into DelTransInfo and UpdateTransState.
                    MsTrans msTrans = new MsTrans();
                    msTrans.importId = id;
                    switch (strTitle)
                    {
                        case "新增数据":
                            // Opens the batch's added-data window unless the state is 405002,
                            // which the message reports as data already cleared; the window is
                            // shown modeless with "0" and the id.
                            if (!strFileState.Equals("405002"))
                            {
                                asm_transasset_list asmTransAst = new asm_transasset_list("0", id);
                                if (null != asmTransAst)
                                {
                                    asmTransAst.Show();
                                }
                            }
                            else
                            {
                                MessageBox.Show("导入数据已清除！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            break;
                        case "出错数据":
                            // getErrorFilePath returns an empty string when no error workbook
                            // exists in the upload folder, and that case shows the warning.
                            string strErrorPath = getErrorFilePath(strErrorFileName);
                            if (!string.IsNullOrEmpty(strErrorPath))
                            {

                                // The extension passed is taken after the last '.', which is
                                // always ".xls" because of the suffix added above; the file opens
                                // in Help only when Sheet1 has at least one row.
                                DataSet ds = transBLL.GetExcelToDS(strErrorPath, "Sheet1$", strErrorFileName.Substring(strErrorFileName.LastIndexOf('.')));
                                if (null != ds && ds.Tables[0].Rows.Count > 0)
                                {
                                    Help.ShowHelp(this, strErrorPath);
                                }
                            }
                            else
                            {
                                MessageBox.Show("不存在出错数据！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                            break;
                        // Clearing is refused for state 405002 (already cleared) and 405003
                        // (import completed); any other state needs two Yes answers before
                        // DelTransInfo runs.
                        case "清空导入":
                            if (strFileState.Equals("405002"))
                            {
                                MessageBox.Show("数据已清除！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            else
                            {
                                if (strFileState.Equals("405003"))
                                {
                                    MessageBox.Show("导入操作已完成，不可操作！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                                else
                                {
                                    if (DialogResult.Yes == MessageBox.Show("清除导入，将把所有已导入物品数据删除，不能恢复，确认是否清除？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                                    {
                                        if (DialogResult.Yes == MessageBox.Show("再次确认：清除导入，将把所有已导入物品数据删除，不能恢复，确认是否清除？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                                        {
                                            //清空导入
                                            try
                                            {
                                                // Shows the service's result message, then rebinds,
                                                // which returns the grid to page 1.
                                                MsResult msResult = transBLL.DelTransInfo(msTrans);
                                                MessageBox.Show(msResult.resultMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                                BindGridView();
                                            }
                                            catch (Exception ex)
                                            {
                                                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                            }
                                        }
                                    }
                                }
                            }
                            break;
                        case "完成导入":
                            // Finishing is allowed only in state 405001; 405002 and 405003 each
                            // show their own warning, and any other state does nothing.
                            if (strFileState.Equals("405001"))
                            {
                                //完成导入
                                if (DialogResult.Yes == MessageBox.Show("确认导入完成后，就不能再清除数据，确认完成本次导入数据？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                                {
                                    try
                                    {
                                        MsResult msResult = transBLL.UpdateTransState(msTrans);
                                        MessageBox.Show(msResult.resultMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                        BindGridView();
                                    }
                                    catch (Exception ex)
                                    {
                                        MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    }
                                }
                            }
                            else
                            {
                                if (strFileState.Equals("405002"))
                                {
                                    MessageBox.Show("导入数据已经清除！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                }
                                else
                                {
                                    if (strFileState.Equals("405003"))
                                    {
                                        MessageBox.Show("您已经进行过完成操作了！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    }
                                }
                            }
                            break;
                    }
                }
                // For the checkbox column, EditedFormattedValue gives the value the click is
                // setting, as the string "True" or "False", before the edit is committed.
                if (col is DataGridViewCheckBoxColumn)
                {
                    DataGridViewCheckBoxCell cell = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewCheckBoxCell;
                    string isSelected = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue.ToString();
                    // The Contains checks keep Hashtable.Add from throwing on a duplicate key and
                    // avoid removing an id that is not in the set.
                    if (isSelected.Equals("True") && !htIds.Contains(id))
                    {
                        htIds.Add(id, id);
                    }
                    else if (isSelected.Equals("False") && htIds.Contains(id))
                    {
                        htIds.Remove(id);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// 获取上传信息文件路径
        /// </summary>
        /// <param name="errorFileName"></param>
        private string getErrorFilePath(string errorFileName)
        {
            // Builds root path + "inputfile\\" + name, the same folder getUpLoadPath writes to,
            // and returns an empty string when that file does not exist.
            string strPath = Callemex.Utils.Common.SysRootPath();
            string strFolderName = "inputfile\\";
            string strErrorFullName = string.Empty;
            string strTragetPath = strPath + strFolderName + errorFileName;
            if (System.IO.File.Exists(strTragetPath))
            {
                strErrorFullName = strTragetPath;
            }
            return strErrorFullName;
        }

        #region void btnUpload_Click(object sender, EventArgs e) 上传数据文件事件
        /// <summary>
        /// 上传数据文件
        /// </summary>
        private void btnUpload_Click(object sender, EventArgs e)
        {
            try
            {
                // txtUploadPath is disabled in the designer, so its text only comes from
                // btnBrower_Click.
                if (!string.IsNullOrEmpty(txtUploadPath.Text.Trim()))
                {
                    DictionaryBLL bllDictionaryBLL = new DictionaryBLL();

                    //获取上传路径
                    string strFullName = this.txtUploadPath.Text.Trim();
                    // The substring starts at the last separator and includes it, so "\a.xls" (6
                    // chars) passes and "\.xls" (5 chars) is rejected; a path with no separator
                    // makes Substring(-1) throw, and the catch below reports it.
                    if (strFullName.Substring(strFullName.LastIndexOf(System.IO.Path.DirectorySeparatorChar)).Length <= 5)
                    {
                        MessageBox.Show("文件保存失败，文件名不能为空！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    // The extension comes from ofd.SafeFileName and not from the textbox; a name
                    // with no '.' throws here and ends in the catch.
                    string fileType = ofd.SafeFileName.Substring(ofd.SafeFileName.LastIndexOf('.'));
                    attachType = fileType;
                    // The comparison goes through ToUpper, so ".Xls", ".xlsx" and ".CSV" are all
                    // accepted.
                    if (!(fileType.ToUpper() == ".XLS" || fileType.ToUpper() == ".XLSX" || fileType.ToUpper() == ".CSV"))
                    {
                        attachType = "";
                        MessageBox.Show("不支持上传该文件类型！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    //上传所有文件 包括附件文档
                    string targetFullName = getUpLoadPath(bllDictionaryBLL);
                    // File.Copy without the overwrite flag throws when the target exists, so any
                    // earlier file with the same timestamped name is deleted first.
                    if (System.IO.File.Exists(targetFullName))
                    {
                        System.IO.File.Delete(targetFullName);
                    }
                    System.IO.File.Copy(ofd.FileName, targetFullName);

                    saveFilePath = targetFullName;

                    // For a chosen file "items.xls" renamed to "<stamp>.xls", strUpFileName is
                    // "items" and the error file base becomes "items_<stamp>".
                    string strUpFileName = getFileName("");
                    string strSaveFileName = reName.Substring(0, reName.LastIndexOf('.'));

                    string strErrorFileName = strUpFileName + "_" + strSaveFileName;
                    string strPutFileName = strUpFileName + "_" + strSaveFileName + fileType;
                    MsLvcTrans lvcTrans = new MsLvcTrans();
                    lvcTrans.upFileName = getFileName("FULL");
                    lvcTrans.saveFileName = reName;
                    lvcTrans.errorFileName = strErrorFileName;

                    // Runs the import as a modal dialog with the batch record, error base name,
                    // stored copy path, original file name and new name, disposes it, then
                    // refreshes the list.
                    asm_trans_import asmTransImport = new asm_trans_import(lvcTrans, strErrorFileName, targetFullName, getFileName("FULL"),reName);
                    if (null != asmTransImport)
                    {
                        asmTransImport.ShowDialog();
                        asmTransImport.Dispose();
                    }

                    BindGridView();
                }
                else
                {
                    MessageBox.Show("请选择要上传的文件！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                // Every failure in the upload steps above, including the throwing Substring calls
                // and file I/O, ends here as a warning box.
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion

        #region 获取上传路径 private string getUpLoadPath(DictionaryBLL dictionaryBLL)
        /// <summary>
        /// 获取上传路径
        /// </summary>
        /// <param name="dictionaryBLL">字典类</param>
        /// <returns>返回上传路径</returns>
        private string getUpLoadPath(DictionaryBLL dictionaryBLL)
        {
            // Renames the chosen file with GetNewFileName and creates the inputfile folder under
            // the root when it is missing; the returned path is root + folder + new name.
            string strPath = Callemex.Utils.Common.SysRootPath();
            folderName = "inputfile\\";
            string strOldFileName = getFileName("FULL");
            reName = GetNewFileName(strOldFileName);
            if (!Directory.Exists(strPath + folderName))
            {
                Directory.CreateDirectory(strPath + folderName);
            }
            return strPath + folderName + reName;
        }
        #endregion

        #region 获取上传文件名 private string getFileName(string sType)
        /// <summary>
        /// Reads ofd.FileName, so the result follows the last browse; for "D:\data\items.xls",
        /// "FULL" gives "items.xls" and any other value gives "items".
        /// </summary>
        private string getFileName(string sType)
        {
            string fileName = ofd.FileName;
            int i = 0;
            // Keeps only the part after the last directory separator; "FULL" keeps the extension and any
            // other value strips it.
            i = fileName.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
            fileName = fileName.Substring(i + 1);
            if (sType.ToUpper() != "FULL")
            {
                i = fileName.LastIndexOf(".");
                if (i != -1) fileName = fileName.Substring(0, i);
            }
            return fileName;
        }
        #endregion

        #region 重命名上传文件 private string GetNewFileName(string fileName)
        /// <summary>
        /// 重命名
        /// </summary>
        /// <param name="fileName">文件名</param>
        /// <returns>返回重命令后文件名</returns>
        private string GetNewFileName(string fileName)
        {
            // Takes the stem before the last '.', replaces it inside the full name with the
            // current time, then removes '-', ':' and spaces, so "items.xls" becomes 14 digits of
            // yyyyMMddHHmmss plus the milliseconds, followed by ".xls".
            DateTime dtNow = System.DateTime.Now;
            string filePreFix = string.Empty;
            int i = 0;
            i = fileName.LastIndexOf(".");
            // With no '.', filePreFix stays empty and String.Replace then throws
            // ArgumentException; btnUpload_Click's catch reports that.
            if (i != -1)
            {
                filePreFix = fileName.Substring(0, i);
            }
            // The "###" format writes milliseconds without padding and writes nothing for 0, so
            // names from the same second can have different lengths.
            filePreFix = fileName.Replace(filePreFix, dtNow.ToString("yyyy-MM-dd HH:mm:ss") + dtNow.Millisecond.ToString("###"));
            return filePreFix.Replace("-", "").Replace(":", "").Replace(" ", "");
        }
        #endregion

        #region void btnBrower_Click(object sender, EventArgs e) 浏览选择上传文件路径事件
        /// <summary>
        /// 浏览选择上传文件路径
        /// </summary>
        private void btnBrower_Click(object sender, EventArgs e)
        {
            try
            {
                // The filter accepts any file; the type check happens only at upload time.
                ofd.Title = "请选择上传文件";
                ofd.Filter = "文档|*";
                if (ofd.ShowDialog() != DialogResult.OK) return;
                txtUploadPath.Text = ofd.FileName;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion

        #region void btnDelete_Click(object sender, EventArgs e) 删除记录
        /// <summary>
        /// 删除记录
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            // The ticked ids arrive as one comma-separated string; an empty string means nothing
            // is ticked.
            string strSelectedId = GetSelectedId();
            if (!string.IsNullOrEmpty(strSelectedId))
            {
                if (DialogResult.Yes == MessageBox.Show("确定要删除所选记录？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    dataGridView1.ClearSelection();
                    TransBLL transBLL = new TransBLL();
                    MsResult msResult = new MsResult();
                    if (!string.IsNullOrEmpty(strSelectedId))
                    {
                        //判断此单据下的物品审核状态
                        msResult = transBLL.QueryOrderState(strSelectedId);
                        if (string.IsNullOrEmpty(msResult.resultMsg))
                        {
                            //删除单据信息
                            msResult = transBLL.DeleteTransOrder(strSelectedId);

                            //重新绑定数据
                            BindGridView();
                            MessageBox.Show(msResult.resultMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else
                        {
                            MessageBox.Show(msResult.resultMsg + "不能删除!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                }
                // Unticks the visible checkboxes and empties the id set.
                ClearSelection();
                // This cleanup also runs when the user answers No, so cancelling drops the whole
                // selection too.
                htIds.Clear();
            }
            else
            {
                MessageBox.Show("请选择择要删除的记录！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 清除界面选中项
        /// </summary>
        private void ClearSelection()
        {
            // Walks only the rows on the current page; ids ticked on other pages are cleared from
            // htIds by the caller, not here.
            int iRows = this.dataGridView1.Rows.Count;
            DataGridViewCheckBoxCell cell = null;
            for (int i = 0; i < iRows; i++)
            {
                cell = this.dataGridView1.Rows[i].Cells["isSelected"] as DataGridViewCheckBoxCell;
                // Reading EditedFormattedValue means a tick that is still being edited also counts
                // as ticked and is reset.
                string isSelected = dataGridView1.Rows[i].Cells["isSelected"].EditedFormattedValue.ToString();
                if (isSelected.Equals("True"))
                {
                    cell.Value = "False";
                }
            }
        }

        /// <summary>
        /// 获取DataGridView选中项信息
        /// </summary>
        /// <returns>返回选中信息</returns>
        private String GetSelectedId()
        {
            // Hashtable order is not defined, so ids {7, 9} may join as "7,9" or "9,7"; the
            // trailing Trim(',') strips commas at either end.
            string strSelectedId = string.Empty;
            StringBuilder strbSelectedId = new StringBuilder();
            if (htIds != null && htIds.Count > 0)
            {

                foreach (DictionaryEntry item in htIds)
                {
                    strbSelectedId.Append(string.IsNullOrEmpty(strbSelectedId.ToString()) ? item.Key.ToString() : "," + item.Key.ToString());
                }
                strSelectedId = strbSelectedId.ToString().Trim(',');
            }
            return strSelectedId;
        }
        #endregion 删除记录

        #region 下载文件函数 private void butLoad_Click(object sender, EventArgs e)
        private void butLoad_Click(object sender, EventArgs e)
        {
            try
            {
                // The template is opened by a relative name, which resolves against the process's
                // current directory; if the file is missing the open throws and the catch shows
                // the error.
                FileStream fStream = new FileStream("物品管理导入模板.xls", System.IO.FileMode.Open, System.IO.FileAccess.Read);
                string strURL = fStream.Name;
                // FileStream.Name gives the full path, which Download uses as its source.
                Download(strURL);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error");
            }
        }

        public void Download(string URL)
        {
            // WebClient.DownloadFile accepts a local path as its source here, so the download
            // copies the template to the place the user picks.
            System.Net.WebClient Client = new System.Net.WebClient();
            string strName = URL.Substring(URL.LastIndexOf("\\") + 1);
            SaveFileDialog save = new SaveFileDialog();
            save.DefaultExt = "xls";
            save.Filter = "Excel文件|*.xls";
            save.FileName = "物品数据导入模板";
            // Cancelling the save dialog ends the method without copying anything.
            if (save.ShowDialog() != DialogResult.OK) return;
            string LocalFileName = save.FileName;
            try
            {
                Client.DownloadFile(URL, LocalFileName);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error");
            }
        }
        #endregion

        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes designer components only on an explicit dispose, then lets the base Form
        /// release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the grid columns in display order; each bound column takes its data from the
        /// DataPropertyName field of the paged query, and id, errorFileName and fileState stay
        /// hidden but are still read by the click handler.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(lvc_transindex_list));
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.isSelected = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.saveFileName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.importWayName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fileStateName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.importUserName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.importDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.str90 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lnbUpload = new System.Windows.Forms.DataGridViewLinkColumn();
            this.lnbErrorData = new System.Windows.Forms.DataGridViewLinkColumn();
            this.lnbDelData = new System.Windows.Forms.DataGridViewLinkColumn();
            this.lnbImportEnd = new System.Windows.Forms.DataGridViewLinkColumn();
            this.id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.errorFileName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fileState = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pager1 = new Callemex.UserControlPager.Pager();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnUpload = new System.Windows.Forms.Button();
            this.btnBrower = new System.Windows.Forms.Button();
            this.txtUploadPath = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.dataGridViewCheckBoxColumn1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.butLoad = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.isSelected,
            this.saveFileName,
            this.importWayName,
            this.fileStateName,
            this.importUserName,
            this.importDate,
            this.str90,
            this.lnbUpload,
            this.lnbErrorData,
            this.lnbDelData,
            this.lnbImportEnd,
            this.id,
            this.errorFileName,
            this.fileState});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView1.Location = new System.Drawing.Point(3, 31);
            this.dataGridView1.Name = "dataGridView1";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.Size = new System.Drawing.Size(906, 339);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            // 
            // isSelected
            // 
            this.isSelected.HeaderText = "";
            this.isSelected.Name = "isSelected";
            this.isSelected.Width = 20;
            // 
            // saveFileName
            // 
            this.saveFileName.DataPropertyName = "INP_A1_20";
            this.saveFileName.HeaderText = "导入文件名";
            this.saveFileName.Name = "saveFileName";
            this.saveFileName.ReadOnly = true;
            // 
            // importWayName
            // 
            this.importWayName.DataPropertyName = "INP_A1_80Name";
            this.importWayName.HeaderText = "导入方式";
            this.importWayName.Name = "importWayName";
            this.importWayName.ReadOnly = true;
            // 
            // fileStateName
            // 
            this.fileStateName.DataPropertyName = "INP_A1_50Name";
            this.fileStateName.HeaderText = "状态";
            this.fileStateName.Name = "fileStateName";
            this.fileStateName.ReadOnly = true;
            // 
            // importUserName
            // 
            this.importUserName.DataPropertyName = "INP_A1_60Name";
            this.importUserName.HeaderText = "操作人员";
            this.importUserName.Name = "importUserName";
            this.importUserName.ReadOnly = true;
            // 
            // importDate
            // 
            this.importDate.DataPropertyName = "INP_A1_70";
            this.importDate.HeaderText = "操作时间";
            this.importDate.Name = "importDate";
            this.importDate.ReadOnly = true;
            // 
            // str90
            // 
            this.str90.DataPropertyName = "INP_A1_90";
            this.str90.HeaderText = "导入结果";
            this.str90.Name = "str90";
            this.str90.ReadOnly = true;
            // 
            // lnbUpload
            // 
            this.lnbUpload.HeaderText = "";
            this.lnbUpload.Name = "lnbUpload";
            this.lnbUpload.ReadOnly = true;
            this.lnbUpload.Text = "新增数据";
            this.lnbUpload.ToolTipText = "新增数据";
            this.lnbUpload.UseColumnTextForLinkValue = true;
            this.lnbUpload.Width = 80;
            // 
            // lnbErrorData
            // 
            this.lnbErrorData.HeaderText = "";
            this.lnbErrorData.Name = "lnbErrorData";
            this.lnbErrorData.ReadOnly = true;
            this.lnbErrorData.Text = "出错数据";
            this.lnbErrorData.ToolTipText = "出错数据";
            this.lnbErrorData.UseColumnTextForLinkValue = true;
            this.lnbErrorData.Width = 80;
            // 
            // lnbDelData
            // 
            this.lnbDelData.HeaderText = "";
            this.lnbDelData.Name = "lnbDelData";
            this.lnbDelData.ReadOnly = true;
            this.lnbDelData.Text = "清空导入";
            this.lnbDelData.ToolTipText = "清空导入";
            this.lnbDelData.UseColumnTextForLinkValue = true;
            this.lnbDelData.Width = 80;
            // 
            // lnbImportEnd
            // 
            this.lnbImportEnd.HeaderText = "";
            this.lnbImportEnd.Name = "lnbImportEnd";
            this.lnbImportEnd.ReadOnly = true;
            this.lnbImportEnd.Text = "完成导入";
            this.lnbImportEnd.ToolTipText = "完成导入";
            this.lnbImportEnd.UseColumnTextForLinkValue = true;
            this.lnbImportEnd.Width = 80;
            // 
            // id
            // 
            this.id.DataPropertyName = "INP_A1_10";
            this.id.HeaderText = "";
            this.id.Name = "id";
            this.id.Visible = false;
            // 
            // errorFileName
            // 
            this.errorFileName.DataPropertyName = "INP_A1_40";
            this.errorFileName.HeaderText = "";
            this.errorFileName.Name = "errorFileName";
            this.errorFileName.Visible = false;
            // 
            // fileState
            // 
            this.fileState.DataPropertyName = "INP_A1_50";
            this.fileState.HeaderText = "";
            this.fileState.Name = "fileState";
            this.fileState.Visible = false;
            // 
            // pager1
            // 
            this.pager1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pager1.Location = new System.Drawing.Point(3, 374);
            this.pager1.Name = "pager1";
            this.pager1.NMax = 0;
            this.pager1.PageCount = 0;
            this.pager1.PageCurrent = 0;
            this.pager1.PageSize = 20;
            this.pager1.Size = new System.Drawing.Size(906, 30);
            this.pager1.TabIndex = 32;
            this.pager1.EventPaging += new Callemex.UserControlPager.EventPagingHandler(this.pager1_EventPaging);
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDelete.Image = ((System.Drawing.Image)(resources.GetObject("btnDelete.Image")));
            this.btnDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDelete.Location = new System.Drawing.Point(744, 2);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(63, 23);
            this.btnDelete.TabIndex = 34;
            this.btnDelete.Text = "删 除";
            this.btnDelete.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnUpload
            // 
            this.btnUpload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUpload.Image = ((System.Drawing.Image)(resources.GetObject("btnUpload.Image")));
            this.btnUpload.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnUpload.Location = new System.Drawing.Point(666, 2);
            this.btnUpload.Name = "btnUpload";
            this.btnUpload.Size = new System.Drawing.Size(61, 23);
            this.btnUpload.TabIndex = 33;
            this.btnUpload.Text = "上 传";
            this.btnUpload.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnUpload.UseVisualStyleBackColor = true;
            this.btnUpload.Click += new System.EventHandler(this.btnUpload_Click);
            // 
            // btnBrower
            // 
            this.btnBrower.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrower.Image = ((System.Drawing.Image)(resources.GetObject("btnBrower.Image")));
            this.btnBrower.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBrower.Location = new System.Drawing.Point(548, 2);
            this.btnBrower.Name = "btnBrower";
            this.btnBrower.Size = new System.Drawing.Size(80, 23);
            this.btnBrower.TabIndex = 37;
            this.btnBrower.Text = "浏 览...";
            this.btnBrower.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnBrower.UseVisualStyleBackColor = true;
            this.btnBrower.Click += new System.EventHandler(this.btnBrower_Click);
            // 
            // txtUploadPath
            // 
            this.txtUploadPath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtUploadPath.Enabled = false;
            this.txtUploadPath.Location = new System.Drawing.Point(140, 4);
            this.txtUploadPath.Name = "txtUploadPath";
            this.txtUploadPath.Size = new System.Drawing.Size(402, 21);
            this.txtUploadPath.TabIndex = 36;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(57, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(89, 12);
            this.label1.TabIndex = 35;
            this.label1.Text = "上传物品数据：";
            // 
            // dataGridViewCheckBoxColumn1
            // 
            this.dataGridViewCheckBoxColumn1.HeaderText = "";
            this.dataGridViewCheckBoxColumn1.Name = "dataGridViewCheckBoxColumn1";
            this.dataGridViewCheckBoxColumn1.Width = 20;
            // 
            // butLoad
            // 
            this.butLoad.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butLoad.Location = new System.Drawing.Point(824, 2);
            this.butLoad.Name = "butLoad";
            this.butLoad.Size = new System.Drawing.Size(75, 23);
            this.butLoad.TabIndex = 38;
            this.butLoad.Text = "模板下载";
            this.butLoad.UseVisualStyleBackColor = true;
            this.butLoad.Click += new System.EventHandler(this.butLoad_Click);
            // 
            // lvc_transindex_list
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(911, 407);
            this.Controls.Add(this.butLoad);
            this.Controls.Add(this.btnBrower);
            this.Controls.Add(this.txtUploadPath);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnUpload);
            this.Controls.Add(this.pager1);
            this.Controls.Add(this.dataGridView1);
            this.Name = "lvc_transindex_list";
            this.Text = "物品数据导入";
            this.Load += new System.EventHandler(this.lvc_transindex_list_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
