/*
 * Shows one transfer order read-only: it loads the order record by id into the text boxes, lists
 * its attachments as links that copy the stored file to a path the user picks, and shows the
 * order's assets in a paged grid. The id constructor runs InitEditInfo first, which swaps
 * _strOrderId for the record's own id, then BindGridView, which uses that id to collect asset ids
 * into _assetIds. GetQueryClause reads _assetIds for both the first page and every later page
 * requested through pager1_EventPaging, so it must be filled before any bind.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Callemex.Utils;
using Callemex.Message;
using Callemex.Interface;
using Callemex.UserControlPager;
using Callemex.Asm.Message;


namespace Callemex.Asm.WinForm
{
    public partial class eam_move_view : Form
    {
        /// <summary>
        /// Set by the constructor, then replaced in InitEditInfo by the loaded record's flitRecId;
        /// BindGridView and ShowAttach use the replaced value.
        /// </summary>
        private string _strOrderId;//单据ID
        /// <summary>
        /// Comma-joined asset ids built in BindGridView and read by GetQueryClause; stays null when
        /// the order has no relation rows.
        /// </summary>
        private string _assetIds;//资产ids
        /// <summary>
        /// Attachment type used to filter the attachments of this order.
        /// </summary>
        private string _attachType = "006009";

        /// <summary>
        /// Builds the controls only; nothing is loaded, so the grid and fields stay empty.
        /// </summary>
        public eam_move_view()
        {
            InitializeComponent();
        }

        /// <summary>
        /// </summary>
        /// <param name="orderId"></param>
        public eam_move_view(string orderId)
        {
            InitializeComponent();
            this._strOrderId = orderId;

            // Only the designer's columns are shown, each filled from the table column named by
            // its DataPropertyName.
            this.dataGridView1.AutoGenerateColumns = false;

            // Must run before BindGridView, because it replaces _strOrderId with the record id
            // that BindGridView looks up.
            this.initializePage();
            this.BindGridView();
        }

        private void initializePage()
        {
            // With a null or empty id no record is loaded, but BindGridView still runs.
            if (!string.IsNullOrEmpty(_strOrderId))
            {
                this.InitEditInfo();
            }
        }
        private void InitEditInfo()
        {
            try
            {
                MoveBLL bll = new MoveBLL();
                MsQuery query = new MsQuery();
                // The id goes inside an IN list, so several comma-separated ids are accepted, yet
                // only the first record returned is shown.
                query.queryText = "$$moveId$$ in (" + _strOrderId + ")";

                List<MsMove> list = bll.GetMoveObject(query);

                if (list != null && list.Count > 0)
                {
                    MsMove msModel = list[0];
                    this._strOrderId = msModel.flitRecId;

                    this.txtMoveCode.Text = msModel.flitCode;

                    this.txtUserName.Text = msModel.receUserName;
                    this.txtDeptName.Text = msModel.receDeptName;
                    // Doubled single quotes become one, e.g. "a''b" is shown as "a'b"; the memo
                    // below is treated the same way.
                    this.txtAddress.Text = msModel.string130.Replace("''", "'");
                    this.txtConfirmTime.Text = msModel.string250;
                    this.txtMeno.Text = msModel.flitMemo.Replace("''", "'");

                    // Attachments are looked up by the record's id, not the id passed to the
                    // constructor.
                    this.ShowAttach(this._strOrderId, _attachType);
                }
                bll = null;
                query = null;
                list = null;
            }

            catch (Exception ex)
            {
                // Any failure is shown as a warning and the form still opens with whatever was
                // filled.
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 绑定资产调拔单明细
        /// </summary>
        private void BindGridView()
        {
            try
            {
                // When the order id is empty, _assetIds is left as it was but the grid query below
                // still runs.
                if (!string.IsNullOrEmpty(_strOrderId))
                {
                    MoveBLL bll = new MoveBLL();

                    StringBuilder ids = new StringBuilder();
                    DataTable dt = bll.GetRelationInfoByFlitIds(_strOrderId);

                    if (dt != null && dt.Rows.Count > 0)
                    {
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            // The first id gets no leading comma and later ones do, e.g. rows with
                            // ids 5, 7 and 9 give "5,7,9".
                            string temp = string.IsNullOrEmpty(ids.ToString()) ? dt.Rows[i]["assetsId"].ToString() : "," + dt.Rows[i]["assetsId"].ToString();
                            ids.Append(temp);
                        }

                        this._assetIds = ids.ToString();
                    }
                    bll = null;
                    ids = null;
                    dt = null;
                }
                AssetBLL asmBll = new AssetBLL();
                pager1.PageCurrent = 1;
                // Page size 10 here overrides the designer's 20, and paging restarts from page 1
                // each time this runs.
                pager1.PageSize = 10;
                pager1.Bind();

                MsQuery query = GetQueryClause();
                string strTableName = asmBll.GetAssetListSQL(query);
                string strQueryField = "*";
                string strPk = "assetId";
                string strQueryCondition = "";

                // Loads the first page directly; later pages come through pager1_EventPaging with
                // the same query.
                this.BindAccessGrid(strTableName, strQueryField, strPk, strQueryCondition);

                asmBll = null;
                query = null;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 显示附件
        /// </summary>
        /// <param name="assetId">单据id</param>
        /// <param name="attachType">附件类别</param>
        private void ShowAttach(string assetId, string attachType)
        {
            // Old links are removed so calling this again does not pile up duplicates.
            this.flowLayoutPanel1.Controls.Clear();
            MsAttach msObj = new MsAttach();
            msObj.queryText = "$$attachType$$='" + attachType + "' AND $$actRecId$$=" + assetId;

            AttachInterface inter = new AttachInterface();
            List<MsAttach> lstAttach = inter.GetAttaches(msObj);

            if (lstAttach != null && lstAttach.Count > 0)
            {
                LinkLabel lab = null;
                foreach (MsAttach attach in lstAttach)
                {
                    lab = new LinkLabel();
                    // Adding recId keeps control names distinct when two attachments share a file
                    // name.
                    lab.Name = attach.fileName + "_" + attach.recId;
                    lab.Text = attach.fileName;
                    // The attachment record rides on the link so the click handler can get it
                    // back.
                    lab.Tag = attach;
                    lab.LinkClicked += new LinkLabelLinkClickedEventHandler(this.attachLink_LinkClicked);
                    this.flowLayoutPanel1.Controls.Add(lab);
                    lab = null;
                }
            }
        }

        /// <summary>
        /// 下载附件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        ///
        private void attachLink_LinkClicked(object sender, EventArgs e)
        {
            try
            {
                LinkLabel lab = (LinkLabel)sender;
                MsAttach msAttach = (MsAttach)lab.Tag;
                string sourcePath = this.getUpLoadPath(msAttach);

                // If the stored file is missing, the click does nothing and shows no message.
                if (System.IO.File.Exists(sourcePath))
                {
                    // Takes the text after the last "/", e.g. folderPath "/up/abc.pdf" gives
                    // "abc.pdf"; with fileName "report" the suggested name becomes "report.pdf". A
                    // name with no "." makes Substring throw, which the outer catch shows as a
                    // warning.
                    int startIndex = msAttach.folderPath.LastIndexOf("/") + 1;
                    int endIndex = msAttach.folderPath.Length;
                    string sourceFileName = msAttach.folderPath.Substring(startIndex, endIndex - startIndex);
                    string saveFileName = sourceFileName.Replace(sourceFileName.Substring(0, sourceFileName.LastIndexOf(".")),
                        msAttach.fileName);
                    SaveFileDialog sfd = new SaveFileDialog();
                    // The part after the last dot serves as both filter label and pattern, e.g.
                    // "pdf|*.pdf".
                    string title = sourceFileName.Substring(sourceFileName.LastIndexOf(".") + 1);
                    sfd.Title = "保存";
                    sfd.Filter = title + "|*." + title;
                    sfd.FileName = saveFileName;

                    if (sfd.ShowDialog() == DialogResult.OK)
                    {
                        try
                        {
                            string path = sfd.FileName;
                            // File.Copy without the overwrite flag throws when the target exists,
                            // so an existing file is deleted first.
                            if (System.IO.File.Exists(path))
                            {
                                System.IO.File.Delete(path);
                            }
                            System.IO.File.Copy(sourcePath, path);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    // Disposed after the dialog closes, whether the user saved or cancelled.
                    sfd.Dispose();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 获取附件上传的路径
        /// </summary>
        /// <param name="msAttach">附分类</param>
        /// <returns></returns>
        private string getUpLoadPath(MsAttach msAttach)
        {
            // Plain concatenation with no separator added, so folderPath must supply any separator
            // between the root and the folder.
            string sysRootPath = Callemex.Utils.Common.SysRootPath();
            string folderPath = msAttach.folderPath;
            string fileName = msAttach.fileName;
            string path = sysRootPath + folderPath;
            return path;
        }


        private void dataGridView1_MouseMove(object sender, MouseEventArgs e)
        {

        }

        private void eam_move_view_Load(object sender, EventArgs e)
        {
            // Rows already exist here because the constructor bound the grid, so the first row's
            // default selection is cleared.
            if (dataGridView1.Rows.Count > 0)
            {
                dataGridView1.Rows[0].Selected = false;
            }
            SetControlStyle bll = new SetControlStyle();
            // Passed by ref so the helper works on the grid field itself.
            bll.SetGridViewStyle(ref dataGridView1);
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            //<==单击单元格显示详细信息页面
            if (e.RowIndex >= 0)
            {
                //计算是弹出窗体的坐标，让该窗体居中
                Rectangle currentScreen = Screen.GetWorkingArea(this);
                DataGridViewColumn column = this.dataGridView1.Columns[e.ColumnIndex];      //当前单元格对应的列
                //通过是否是链接列生成详细信息页面
                if (column is DataGridViewLinkColumn)
                {
                    // The id comes from the hidden assetId column of the clicked row.
                    string assetId = this.dataGridView1.Rows[e.RowIndex].Cells["assetId"].Value.ToString();
                    eam_mgtframe_view mgtFrameForm = null;
                    mgtFrameForm = new eam_mgtframe_view(assetId);
                    if (null != mgtFrameForm)
                    {
                        // Sized from the working area of the current screen, e.g. 1040 by 1920
                        // gives 832 high and 1248 wide.
                        mgtFrameForm.Height = (int)(currentScreen.Height * 0.80);
                        mgtFrameForm.Width = (int)(currentScreen.Width * 0.65);

                        mgtFrameForm.ShowDialog();
                        // ShowDialog blocks until the detail window closes, then it is disposed.
                        mgtFrameForm.Dispose();
                    }
                }
            }
        }




        /// <summary>
        /// 绑定分页的查询调拔查询资产类
        /// </summary>
        private int pager1_EventPaging(EventPagingArg e)
        {
            // Called by the pager for each page change; it rebuilds the same query and returns the
            // total row count so the pager can size its page list.
            AssetBLL assetBll = new AssetBLL();
            MsQuery query = GetQueryClause();
            string strTableName = assetBll.GetAssetListSQL(query);
            string strQueryFeild = "*";
            string strPk = "assetId";
            string strQueryCondition = "";
            return this.BindAccessGrid(strTableName, strQueryFeild, strPk, strQueryCondition);
        }

        /// <summary>
        /// 获取条件
        /// </summary>
        /// <returns></returns>
        private MsQuery GetQueryClause()
        {
            MsQuery query = new MsQuery();
            // Filters column ASM_A1_10 by the ids joined in BindGridView.
            query.queryText = " ASM_A1_10 in (" + this._assetIds + ")";

            query.tableName = "ASM_A1";
            query.rangType = "028001";

            return query;
        }

        /// <summary>
        /// 调用分页控件
        /// </summary>
        /// <param name="strTableName"></param>
        /// <param name="strQueryField"></param>
        /// <param name="strPk"></param>
        /// <param name="strQueryCondition"></param>
        /// <returns></returns>
        protected int BindAccessGrid(string strTableName, string strQueryField, string strPk, string strQueryCondition)
        {
            // Page size and index are read from pager1, so the pager must be set before this is
            // called.
            Callemex.UserControlPager.PageParams pageParm = new PageParams();
            pageParm.PageSize = pager1.PageSize;
            pageParm.PageIndex = pager1.PageCurrent;
            pageParm.TableName = strTableName;
            pageParm.QueryFieldName = strQueryField;
            pageParm.QueryCondition = strQueryCondition;
            pageParm.PrimaryKey = strPk;

            PageDataBLL pageBll = new PageDataBLL();
            DataSet ds = pageBll.QueryDataTable(pageParm);
            // Only the first table of the result set is shown.
            DataTable dt = ds.Tables[0];

            // The grid is detached, then re-attached to the pager's binding source holding the new
            // table; the navigator shares that same source.
            dataGridView1.DataSource = null;
            pager1.bindingSource.DataSource = dt;
            pager1.bindingNavigator.BindingSource = pager1.bindingSource;
            dataGridView1.DataSource = pager1.bindingSource;
            // The total comes from a separate count call with the same parameters, not from the
            // rows of this page.
            return pageBll.GetTotalCount(pageParm);
        }
    }
}
