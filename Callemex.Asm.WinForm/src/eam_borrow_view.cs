/*
 * Shows one borrow record read-only: the id constructor loads the header fields and attachment
 * links through InitEditInfo, then BindGridView gathers the borrowed asset ids and pages the
 * matching assets into the grid through pager1. InitEditInfo must run before BindGridView because
 * it can replace _strOrderId with the loaded record's borRecId, which the relation lookup then
 * uses. _assetIds, once built, feeds GetQueryClause on the first bind and again on every
 * pager1_EventPaging call. Clicking an attachment link copies the stored file to a path the user
 * picks, and clicking an asset code opens that asset's detail dialog.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Callemex.Message;
using Callemex.UserControlPager;
using Callemex.Utils;
using Callemex.Asm.Message;
using Callemex.Interface;
using System.IO;


namespace Callemex.Asm.WinForm
{
    public partial class eam_borrow_view : Form
    {
        /// <summary>
        /// Fixed attachment type passed to ShowAttach, so only attachments of this type are listed
        /// for the order.
        /// </summary>
        private string _attachType = "006011";//附件类型
        /// <summary>
        /// Set by the constructor, then overwritten with the loaded record's borRecId; both the
        /// attachment query and the relation lookup read it afterwards.
        /// </summary>
        private string _strOrderId;//单据的ID

        /// <summary>
        /// Comma-joined asset ids built by BindGridView from the relation rows; stays unset when no
        /// relation rows come back.
        /// </summary>
        private string _assetIds;//资产ID

        /// <summary>
        /// Builds the controls only; no record, attachment or asset data is loaded.
        /// </summary>
        public eam_borrow_view()
        {
            InitializeComponent();

        }

        /// <summary>
        /// Loads the record for orderId and fills the asset grid; an empty id skips the header load
        /// and the relation lookup, but the grid query still runs.
        /// </summary>
        public eam_borrow_view(string orderId)
        {
            InitializeComponent();
            this._strOrderId = orderId;
            // With auto-generation off, only the designer's columns appear, each filled through
            // its DataPropertyName; extra fields in the paged table stay hidden.
            this.dataGridView1.AutoGenerateColumns = false;//把列表设置为非自动生成列

            //初始化界面
            this.initializePage();

            //绑定借用的资产列表
            BindGridView();

        }

        #region 方法

        /// <summary>
        /// 初始化界面
        /// </summary>
        private void initializePage()
        {
            if (!string.IsNullOrEmpty(this._strOrderId))
            {
                this.InitEditInfo();//初始化编辑信息
            }
        }

        /// <summary>
        /// 初始化编辑信息
        /// </summary>
        private void InitEditInfo()
        {
            try
            {
                BorrowBLL objOrder = new BorrowBLL();
                MsQuery msQuery = new MsQuery();
                // The id text goes into the "in (...)" list unquoted, so a comma-separated list
                // would also match; only the first returned record is shown.
                msQuery.queryText = "$$borrowId$$ in (" + this._strOrderId + ")";


                List<MsBorrow> listOrder = objOrder.GetBorrowObject(msQuery);
                if (listOrder != null && listOrder.Count > 0)
                {
                    MsBorrow msOrder = listOrder[0];
                    // Later steps use this id rather than the one passed in, including ShowAttach
                    // below and BindGridView after this method returns.
                    this._strOrderId = msOrder.borRecId;
                    this.txtBorrowCode.Text = msOrder.borrowCode;
                    this.txtUserName.Text = msOrder.borUserName;
                    this.txtDeptName.Text = msOrder.borDeptName;
                    this.txtJBUser.Text = msOrder.handlingPersonName;
                    this.txtJBDept.Text = msOrder.handlingDeptName;
                    this.txtConfirmTime.Text = msOrder.string180;

                    string str8Text = string.Empty;//是否归还
                    // A retSign of "0" or blank (after Trim) counts as not returned; any other
                    // value counts as returned.
                    if (msOrder.retSign.Equals("0") || string.IsNullOrEmpty(msOrder.retSign.Trim()))
                    {
                        str8Text = "未归还";
                    }
                    else
                    {
                        str8Text = "已归还";
                    }

                    this.txtIsReturn.Text = str8Text;

                    // Collapses doubled single quotes stored in the text, e.g. "it''s" becomes
                    // "it's".
                    this.txtMono.Text = msOrder.borMemo.Replace("''", "'");
                    this.txtReason.Text = msOrder.borReason.Replace("''", "'");

                    //附件加载显示
                    this.ShowAttach(this._strOrderId, this._attachType);

                }

                objOrder = null;
                msQuery = null;
                listOrder = null;

            }
            catch (Exception ex)
            {
                // Any failure only shows a warning; fields already filled before the error keep
                // their values.
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 绑定datagridview列表
        /// </summary>
        private void BindGridView()
        {
            try
            {
                //处理关系
                if (!string.IsNullOrEmpty(this._strOrderId))
                {
                    BorrowBLL objOrder = new BorrowBLL();
                    StringBuilder objStr = new StringBuilder();

                    // One row per asset linked to the borrow record, each carrying an assetsId
                    // column.
                    DataTable dtMainItems = objOrder.GetRelationInfoByBorrowIds(this._strOrderId);
                    if (dtMainItems != null && dtMainItems.Rows.Count > 0)
                    {

                        for (int i = 0; i < dtMainItems.Rows.Count; i++)
                        {
                            // A comma goes before every id except the first, so ids 5, 7 and 9
                            // give "5,7,9".
                            string tmpValue = string.IsNullOrEmpty(objStr.ToString()) ? dtMainItems.Rows[i]["assetsId"].ToString() : "," + dtMainItems.Rows[i]["assetsId"].ToString();
                            objStr.Append(tmpValue);
                        }

                        this._assetIds = objStr.ToString();
                    }


                    objOrder = null;
                    objStr = null;
                    dtMainItems = null;
                }



                AssetBLL assetBll = new AssetBLL();
                // The pager is reset to page 1 with 10 rows per page, overriding the designer's
                // 20, before the first fetch.
                this.pager1.PageCurrent = 1;
                this.pager1.PageSize = 10;
                this.pager1.Bind();

                MsQuery msQuery = this.GetQueryClause();

                //根据条件查询单据
                string strSql = assetBll.GetAssetListSQL(msQuery);
                string strQueryFied = "*";
                string strKeyField = "assetId";
                string strCondition = "";
                // The asset SQL is passed where BindAccessGrid expects a table name; all fields
                // are selected, assetId is the key, and the total count it returns is not used
                // here.
                this.BindAccessGrid(strSql, strQueryFied, strKeyField, strCondition);

                assetBll = null;
                msQuery = null;

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 显示附件信息
        /// </summary>
        private void ShowAttach(string assetId, string attachType)
        {
            // Existing links are removed first, so calling this again does not duplicate them.
            this.flowLayoutPanel1.Controls.Clear();

            MsAttach msAttach = new MsAttach();
            // The type is quoted but the id is inserted unquoted after the "=".
            msAttach.queryText = "$$attachType$$='" + attachType + "' AND $$actRecId$$=" + assetId;

            AttachInterface attachDll = new AttachInterface();
            List<MsAttach> listAttach = attachDll.GetAttaches(msAttach);

            if (listAttach != null && listAttach.Count > 0)
            {
                LinkLabel lbLink = null;
                foreach (MsAttach row in listAttach)
                {
                    lbLink = new LinkLabel();
                    lbLink.Name = row.fileName + "_" + row.recId;
                    lbLink.Text = row.fileName;
                    // The attachment object rides on the link's Tag so attachLink_LinkClicked can
                    // recover it from the sender.
                    lbLink.Tag = row;
                    lbLink.LinkClicked += new LinkLabelLinkClickedEventHandler(attachLink_LinkClicked);

                    this.flowLayoutPanel1.Controls.Add(lbLink);

                    lbLink = null;
                }
            }
        }

        /// <summary>
        /// Offers to save a copy of the clicked attachment; if the stored file is not found under
        /// the system root, nothing happens.
        /// </summary>
        private void attachLink_LinkClicked(object sender, EventArgs e)
        {
            try
            {
                LinkLabel linkLb = (LinkLabel)sender;
                MsAttach attach = (MsAttach)linkLb.Tag;

                string tempPath = this.getUpLoadPath(attach);
                if (File.Exists(tempPath))
                {
                    // The stored name is everything after the last "/" of folderPath.
                    int nameStart = attach.folderPath.LastIndexOf("/") + 1;
                    int pathLength = attach.folderPath.Length;

                    string storedName = attach.folderPath.Substring(nameStart, pathLength - nameStart);
                    // Keeps the stored file's extension but swaps its stem for the display name.
                    // For example, folderPath "/up/a91c.pdf" with fileName "report" gives storedName
                    // "a91c.pdf" and saveName "report.pdf".
                    string saveName = storedName.Replace(storedName.Substring(0, storedName.LastIndexOf(".")), attach.fileName);


                    SaveFileDialog sfdDialog = new SaveFileDialog();
                    // The extension after the last dot becomes the only dialog filter, e.g.
                    // "pdf|*.pdf".
                    string strType = storedName.Substring(storedName.LastIndexOf(".") + 1);
                    sfdDialog.Title = "保存";
                    sfdDialog.Filter = strType + "|*." + strType;
                    sfdDialog.FileName = saveName;

                    if (sfdDialog.ShowDialog() == DialogResult.OK)
                    {
                        try
                        {
                            string strFile = sfdDialog.FileName;
                            // An existing target is deleted first because File.Copy without the
                            // overwrite flag throws when the destination exists.
                            if (File.Exists(strFile))
                            {
                                File.Delete(strFile);
                            }
                            File.Copy(tempPath, strFile);
                        }
                        catch (Exception ex)
                        {
                            // Copy errors are reported here, and the dialog is still disposed
                            // afterwards.
                            MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }

                    }
                    sfdDialog.Dispose();

                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 获取文件地址
        /// </summary>
        /// <param name="msAttach"></param>
        /// <returns></returns>
        private string getUpLoadPath(MsAttach msAttach)
        {
            // The full path is the system root followed directly by folderPath, with no separator
            // inserted between them.
            string sRootPath = Callemex.Utils.Common.SysRootPath();//获取系统根路径
            string folderPath = msAttach.folderPath;//文件保存的路径
            string fileName = msAttach.fileName;
            string upLoadPath = sRootPath + folderPath;
            return upLoadPath;
        }

        #endregion

        private void dataGridView1_MouseMove(object sender, MouseEventArgs e)
        {
        }

        private void eam_borrow_view_Load(object sender, EventArgs e)
        {

            //datagridview失去焦点时选择事件消失
            if (dataGridView1.Rows.Count > 0)
            {
                // Clears the default selection of the first row so the grid opens with no
                // highlighted row.
                dataGridView1.Rows[0].Selected = false;
            }

            SetControlStyle csObj = new SetControlStyle();
            // The shared style helper receives the grid by reference.
            csObj.SetGridViewStyle(ref dataGridView1);
        }


        #region 链接列表时间
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on the header row (RowIndex -1) are ignored.
            if (e.RowIndex >= 0)
            {
                System.Drawing.Rectangle rect = new System.Drawing.Rectangle();
                rect = Screen.GetWorkingArea(this);

                DataGridViewColumn dc = dataGridView1.Columns[e.ColumnIndex];
                // Only the assetCode link column opens details; the asset id is read from the
                // hidden assetId cell of the same row.
                if (dc is DataGridViewLinkColumn)
                {
                    string strAssetId = dataGridView1.Rows[e.RowIndex].Cells["assetId"].Value.ToString();
                    eam_mgtframe_view eamView = null;
                    eamView = new eam_mgtframe_view(strAssetId);
                    if (null != eamView)
                    {
                        // The dialog is sized from the screen's working area, e.g. 1040 by 1920
                        // pixels gives 832 high and 1248 wide.
                        eamView.Height = (int)(rect.Height * 0.8);
                        eamView.Width = (int)(rect.Width * 0.65);
                        eamView.ShowDialog();
                        eamView.Dispose();
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// 翻页事件
        /// </summary>
        private int pager1_EventPaging(EventPagingArg e)
        {
            // Rebuilds the same asset query from _assetIds and fetches the page the pager now
            // points to, returning the total count to the pager.
            AssetBLL assetBll = new AssetBLL();
            MsQuery msQuery = this.GetQueryClause();

            //根据条件查询单据
            string strSql = assetBll.GetAssetListSQL(msQuery);
            string strQueryFied = "*";
            string strKeyField = "assetId";
            string strCondition = "";
            return this.BindAccessGrid(strSql, strQueryFied, strKeyField, strCondition);
        }

        /// <summary>
        /// 获取查询条件
        /// </summary>
        /// <returns></returns>
        private MsQuery GetQueryClause()
        {
            // Filters column ASM_A1_10 by the comma-joined ids gathered in BindGridView; the table
            // name and range code are passed through unchanged.
            MsQuery msQuery = new MsQuery();
            msQuery.queryText = " ASM_A1_10 in (" + this._assetIds + ")";//资产ID
            msQuery.tableName = "ASM_A1";
            msQuery.rangType = "028001";
            return msQuery;

        }

        #region  列表显示
        /// <summary>
        /// 根据条件查询到列表中进行分页显示
        /// </summary>
        /// <param name="strTableName">数据表名</param>
        /// <param name="strQueryField">查询的字段，不包括主键ID</param>
        /// <param name="strPk">主键字段名 </param>
        /// <param name="strQueryCondition">查询条件</param>
        /// <returns>返回总记录数</returns>
        protected int BindAccessGrid(string strTableName, string strQueryField, string strPk, string strQueryCondition)
        {
            // Page size and index come from pager1, so callers must set PageCurrent before
            // calling.
            PageParams pageParam = new PageParams();
            pageParam.PageSize = pager1.PageSize;
            pageParam.PageIndex = pager1.PageCurrent;
            pageParam.TableName = strTableName;
            pageParam.QueryFieldName = strQueryField;
            pageParam.QueryCondition = strQueryCondition;
            pageParam.PrimaryKey = strPk;

            PageDataBLL pageBll = new PageDataBLL();
            DataSet ds = pageBll.QueryDataTable(pageParam);

            DataTable dt = ds.Tables[0];
            // Clearing the grid's source first makes it rebind to the new page's table; the grid
            // and the navigator then share the pager's binding source.
            dataGridView1.DataSource = null;
            pager1.bindingSource.DataSource = dt;

            pager1.bindingNavigator.BindingSource = pager1.bindingSource;
            dataGridView1.DataSource = pager1.bindingSource;

            // The total is fetched by a second query with the same parameters, independent of the
            // rows just shown.
            return pageBll.GetTotalCount(pageParam);
        }
        #endregion
    }
}
