/*
 * Shows a read-only view of one asset requisition: its header fields, its attachment links, and a
 * paged grid of the assets it covers. The constructor that takes an order id runs everything in a
 * fixed order. initializePage loads the header and attachments, and may replace _strOrderId with
 * the record's own id. BindGridView then reads _strOrderId to collect the asset ids into
 * _assetIds, and every page query built by GetQueryClause depends on that field. Paging events
 * rebuild the same query and rebind through BindAccessGrid, which takes the page size and index
 * from pager1.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Callemex.Utils;
using Callemex.UserControlPager;
using Callemex.Asm.Message;
using Callemex.Message;
using Callemex.Interface;

namespace Callemex.Asm.WinForm
{
    public partial class eam_apply_view : Form
    {

        /// <summary>
        /// 领用单ID
        /// </summary>
        private string _strOrderId;
        /// <summary>
        /// Attachment type code passed to ShowAttach to pick this form's attachments from the
        /// attachment store.
        /// </summary>
        private string _attachType = "006006";


       

        /// <summary>
        /// Used by the designer; it loads no data, so the text boxes and grid stay empty.
        /// </summary>
        public eam_apply_view()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="orderId">主键ID</param>
        public eam_apply_view(string orderId)
        {
            InitializeComponent();
            _strOrderId = orderId;
            // Turned off so the grid shows only the designer columns, which map to result fields
            // through DataPropertyName.
            this.dataGridView1.AutoGenerateColumns = false;
            // Must run before BindGridView, because InitEditInfo can overwrite _strOrderId with
            // the record's drawRecId, and the grid query uses that value.
            this.initializePage();
            this.BindGridView();
        }

        #region 初始化信息

        /// <summary>
        /// 初始化页面信息
        /// </summary>
        private void initializePage()
        {

            // An empty or null id skips the header load, leaving all text boxes blank.
            if (!string.IsNullOrEmpty(_strOrderId))
            {
                this.InitEditInfo();
            }
        }


        /// <summary>
        /// 初始化信息编辑赋值
        /// </summary>
        private void InitEditInfo()
        {
            try
            {
                ApplyBLL bllService = new ApplyBLL();
                MsQuery queryClause = new MsQuery();

                // The id is placed inside an "in (...)" list, so a comma-separated list of ids
                // also forms a valid filter; only the first returned record is displayed.
                queryClause.queryText = "$$applyId$$ in ("+_strOrderId+")";

                List<MsDraw> msDraw = bllService.GetApplyObject(queryClause);


                if (msDraw != null && msDraw.Count > 0)
                {
                    MsDraw md = msDraw[0];
                    // From here on, the record's own id replaces the constructor argument, for
                    // both the attachment lookup and BindGridView.
                    _strOrderId = md.drawRecId;

                    txtApplyCode.Text = md.drawCode;
                    txtUserName.Text = md.drawUserName;
                    txtDeptName.Text = md.drawDeptName;

                    // Doubled single quotes in stored text are turned back into one quote before
                    // display, for example "O''Brien" becomes "O'Brien".
                    txtAddress.Text = md.string230.Replace("''","'");
                    txtConfirmTime.Text = md.string260;
                    txtYongtu.Text = md.string130.Replace("''", "'");
                    txtMeno.Text = md.drawMemo.Replace("''", "'");
                    //附件表单信息
                    this.ShowAttach(_strOrderId, _attachType);
                }

                bllService = null;
                queryClause = null;
                msDraw = null;
            }
            catch (Exception ex)
            {
                // Any failure in the query or in filling the fields is shown as a message box; the
                // form still opens with whatever was filled before the error.
                System.Windows.Forms.MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }


        /// <summary>
        /// 绑定数据表格
        /// </summary>
        private void BindGridView()
        {
            try
            {
                if (!string.IsNullOrEmpty(_strOrderId))
                {
                    ApplyBLL bllService = new ApplyBLL();
                    StringBuilder sb = new StringBuilder();

                    DataTable msRalation = bllService.GetRelationInfoByApplyIds(_strOrderId);
                    if (msRalation != null && msRalation.Rows.Count > 0)
                    {
                        for (int i = 0; i < msRalation.Rows.Count; i++)
                        {
                            // Builds a comma-separated list without a leading comma: asset ids 5,
                            // 7 and 9 give "5,7,9", which GetQueryClause places inside "in (...)".
                            string str = string.IsNullOrEmpty(sb.ToString()) ? msRalation.Rows[i]["assetsId"].ToString() : "," + msRalation.Rows[i]["assetsId"].ToString();
                            sb.Append(str);
                        }
                        this._assetIds = sb.ToString();
                    }
                    bllService = null;
                    sb = null;
                    msRalation = null;
                }

                AssetBLL assetBll = new AssetBLL();
                // Resets to page 1 with 10 rows per page, overriding the designer's page size of
                // 20, before the first page is fetched.
                this.pager1.PageCurrent = 1;
                this.pager1.PageSize = 10;
                this.pager1.Bind();

                // 查询条件
                MsQuery msQueryClause = this.GetQueryClause();
                string strTableName = assetBll.GetAssetListSQL(msQueryClause);
                string strQueryField = "*";
                string keyFieldName = "assetId";
                string queryCondition = "";

                // The returned total count is not used here; pager1_EventPaging returns the same
                // value to the pager.
                this.BindAccessGrid(strTableName, strQueryField, keyFieldName, queryCondition);

                assetBll = null;
                msQueryClause = null;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        #endregion

        /// <summary>
        /// The first argument is matched against the attachment's actRecId; InitEditInfo passes the
        /// requisition id here, not an asset id.
        /// </summary>
        private void ShowAttach(string assetId, string attachType)
        {
            // 附件信息
            this.flowLayoutPanel1.Controls.Clear();

            MsAttach msAttach = new MsAttach();
            msAttach.queryText = "$$attachType$$='" + attachType + "' AND $$actRecId$$=" + assetId;

            AttachInterface attachInterface = new AttachInterface();
            List<MsAttach> attachLst = attachInterface.GetAttaches(msAttach);


            if (attachLst != null && attachLst.Count > 0)
            {
                LinkLabel newlink = null;
                foreach (MsAttach attach in attachLst)
                {
                    newlink = new LinkLabel();
                    newlink.Name = attach.fileName + "_" + attach.recId;
                    newlink.Text = attach.fileName;
                    // The attachment record is stored in Tag so attachLink_LinkClicked can read it
                    // back from the clicked link.
                    newlink.Tag = attach;
                    newlink.LinkClicked += new LinkLabelLinkClickedEventHandler(this.attachLink_LinkClicked);
                    this.flowLayoutPanel1.Controls.Add(newlink);
                    newlink = null;
                }
            }
        }

        /// <summary>
        /// 附件文件下载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void attachLink_LinkClicked(object sender, EventArgs e)
        {
            try
            {
                LinkLabel link = (LinkLabel)sender;
                MsAttach msAttach = (MsAttach)link.Tag;
                // The file is looked for on the local file system under the system root path; if
                // it does not exist, the click does nothing and no message is shown.
                string fileSourcePath = getUpLoadPath(msAttach);

                if (System.IO.File.Exists(fileSourcePath))
                {
                    // Takes the last path segment of folderPath. For "/upload/a1b2.pdf", nameStart is 8,
                    // so storedName is "a1b2.pdf". With no "/", nameStart is 0 and the whole path is used.
                    int nameStart = msAttach.folderPath.LastIndexOf("/") + 1;
                    int pathLength = msAttach.folderPath.Length;
                    string storedName = msAttach.folderPath.Substring(nameStart, pathLength - nameStart);

                    // Keeps the stored extension but replaces the stored stem with the
                    // attachment's display name. With storedName "a1b2.pdf" and fileName "report",
                    // the result is "report.pdf". A stored name with no "." makes Substring throw,
                    // and the outer catch shows that error.
                    string defaultFileName = storedName.Replace(storedName.Substring(0, storedName.LastIndexOf(".")), msAttach.fileName);

                    SaveFileDialog saveDialog = new SaveFileDialog();

                    string fileExt = storedName.Substring(storedName.LastIndexOf(".") + 1);
                      
                    saveDialog.Title = "保存";
                    // Produces a filter such as "pdf|*.pdf", so the dialog lists only files with
                    // the same extension.
                    saveDialog.Filter = fileExt + "|*." + fileExt;
                    saveDialog.FileName = defaultFileName;


                    if (saveDialog.ShowDialog() == DialogResult.OK)
                    {
                        try
                        {

                            string saveFilePath = saveDialog.FileName;

                            if (File.Exists(saveFilePath))
                            {
                                // Deletes the existing target first, because File.Copy without the
                                // overwrite flag throws when the destination exists.
                                File.Delete(saveFilePath);
                            }
                            File.Copy(fileSourcePath, saveFilePath);
                        }
                        catch (Exception ex1)
                        {
                            System.Windows.Forms.MessageBox.Show(ex1.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                    }
                    // The dialog is disposed whether or not the user confirmed.
                    saveDialog.Dispose();
                }

            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// 获取文件路径信息
        /// </summary>
        /// <param name="msAttach"></param>
        /// <returns></returns>
        private string getUpLoadPath(MsAttach msAttach)
        {
            // The result is a plain concatenation with no separator inserted, so folderPath must
            // begin with one when the root path does not end with one.
            string siteRootPath = Callemex.Utils.Common.SysRootPath();
            string folderPath = msAttach.folderPath;
            string fileName = msAttach.fileName;
            string savePath = siteRootPath + folderPath;

            return savePath;
        }

        #region 数据列表处理

        private void dataGridView1_MouseMove(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// 窗体加载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void eam_apply_view_Load(object sender, EventArgs e)
        {
            //初始化显示样式
            if (dataGridView1.Rows.Count > 0)
            {
                // Removes the default selection of the first row, so the grid opens with no row
                // highlighted.
                dataGridView1.Rows[0].Selected = false;
            }

            //设置数据表格样式
            SetControlStyle controlStyle = new SetControlStyle();
            // Passed by ref, so SetGridViewStyle could also replace the grid reference itself.
            controlStyle.SetGridViewStyle(ref dataGridView1);
        }

        /// <summary>
        /// 数据表格单元格点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on the header row arrive with RowIndex -1 and are ignored.
            if (e.RowIndex < 0) return;
            System.Drawing.Rectangle rect = new System.Drawing.Rectangle();
            //获取指定控件所在的工作区域（Working Area）
            rect = Screen.GetWorkingArea(this);

            DataGridViewColumn col = this.dataGridView1.Columns[e.ColumnIndex];
            // Only the asset code column is a link column, so only clicks on it open the asset
            // detail window.
            if (col is DataGridViewLinkColumn) //资产编号-单击事件
            {
                // Reads the id from the hidden assetId column, which is bound to the assetId
                // field.
                string assetId = this.dataGridView1.Rows[e.RowIndex].Cells["assetId"].Value.ToString();

                eam_mgtframe_view assetFrm = null;
                assetFrm = new eam_mgtframe_view(assetId);
                if (null == assetFrm)
                    return;

                // Sizes the detail window from the screen's working area. With a 1920x1040 area,
                // it becomes 1248 wide and 832 tall.
                assetFrm.Height = Convert.ToInt32(rect.Height * 0.8);
                assetFrm.Width = Convert.ToInt32(rect.Width * 0.65);
                assetFrm.ShowDialog();
                // ShowDialog blocks until the detail window closes, so disposing it right after is
                // done once the user is finished with it.
                assetFrm.Dispose();
            }


        }
        #endregion

        private string _assetIds;

        #region 数据表格分页事件


        /// <summary>
        /// Runs for each page change: it builds the same query as BindGridView and returns the
        /// total row count, so the pager can work out its page count.
        /// </summary>
        private int pager1_EventPaging(Callemex.UserControlPager.EventPagingArg e)
        {
            AssetBLL bllService = new AssetBLL();

            // 查询条件
            MsQuery msQueryClause = this.GetQueryClause();
            string strTableName = bllService.GetAssetListSQL(msQueryClause);
            string strQueryField = "*";
            string keyFieldName = "assetId";
            string queryCondition = "";

            return this.BindAccessGrid(strTableName, strQueryField, keyFieldName, queryCondition);
        }

       

        /// <summary>
        /// 获取查询的临时数据
        /// </summary>
        /// <returns></returns>
        private MsQuery GetQueryClause()
        {
            MsQuery msQueryClause = new MsQuery();
            // Filters ASM_A1 rows by the comma-separated asset ids collected in BindGridView, so
            // _assetIds must be set before this is called.
            msQueryClause.queryText = " ASM_A1_10 in (" + this._assetIds + ")";
            msQueryClause.tableName = "ASM_A1";
            msQueryClause.rangType = "028001";
            return msQueryClause;
        }

        /// <summary>
        /// 数据绑定表格
        /// </summary>
        /// <param name="strTableName"></param>
        /// <param name="strQueryField"></param>
        /// <param name="strPk"></param>
        /// <param name="strQueryCondition"></param>
        /// <returns></returns>
        protected int BindAccessGrid(string strTableName, string strQueryField, string strPk, string strQueryCondition)
        {
            // Page size and index come from pager1, so the pager's state must be set before this
            // call.
            PageParams pParam = new PageParams();

            pParam.PageSize = pager1.PageSize;
            pParam.PageIndex = pager1.PageCurrent;
            pParam.TableName = strTableName;
            pParam.QueryFieldName = strQueryField;
            pParam.QueryCondition = strQueryCondition;
            pParam.PrimaryKey = strPk;

            PageDataBLL pageDataBLL = new PageDataBLL();
            DataSet dataSet = pageDataBLL.QueryDataTable(pParam);
            DataTable dataTable = dataSet.Tables[0];
            // Clearing the data source first makes the grid drop its old binding before it is
            // bound to the new table.
            dataGridView1.DataSource = null;
            pager1.bindingSource.DataSource = dataTable;
            // The grid and the pager's navigator share one binding source, so moving in either one
            // moves the current row in both.
            pager1.bindingNavigator.BindingSource = pager1.bindingSource;
            dataGridView1.DataSource = pager1.bindingSource;
            // The total comes from a separate count request with the same parameters, not from the
            // rows just loaded, which hold only one page.
            return pageDataBLL.GetTotalCount(pParam);
        }

        #endregion


    }
}
