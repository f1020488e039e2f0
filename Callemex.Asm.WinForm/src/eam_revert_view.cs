/*
 * Shows one stock-return order read-only and pages through the assets on it. The order-id
 * constructor first fills the header text boxes and attachment links through InitEditInfo. It then
 * calls BindGridView, which turns the order's relation rows into a comma list in _assetIds and
 * loads page 1 of the asset grid. Later page changes come back through pager1_EventPaging, which
 * rebuilds the same query from _assetIds and calls BindAccessGrid again. Clicking an asset code
 * opens that asset's card by the hidden assetId cell, and clicking an attachment link copies the
 * stored file to a path the user picks.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using Callemex.Utils;
using Callemex.SysDictionary.WinForm;
using Callemex.Asm.Message;
using Callemex.Message;
using System.Data;

namespace Callemex.Asm.WinForm
{
    public partial class eam_revert_view : Form
    {
        /// <summary>
        /// Spliced raw into an "in (...)" list when the header is fetched; once a record matches,
        /// it is overwritten with that record's retRecId, which ShowAttach and BindGridView then
        /// use.
        /// </summary>
        private string _strOrderId;                    // 退库单id
        /// <summary>
        /// Passed unchanged to ShowAttach as the attachType filter value.
        /// </summary>
        private string _attachType = "006016";    // 附件类型
        /// <summary>
        /// Comma-joined asset ids built by BindGridView and read by GetQueryClause on every page;
        /// it stays an empty string when no relation rows come back.
        /// </summary>
        private string _assetIds = "";

        /// <summary>
        /// Builds the controls only: no order is loaded and the grid stays empty.
        /// </summary>
        public eam_revert_view()
        {
            InitializeComponent();
        }

        /// <summary>
        /// InitializeComponent must come first so the controls exist; AutoGenerateColumns is off so
        /// only the designer columns, matched by DataPropertyName, show; initializePage runs before
        /// BindGridView because it can replace _strOrderId.
        /// </summary>
        public eam_revert_view(string orderId)
        {
            InitializeComponent();
            _strOrderId = orderId;
            dataGridView1.AutoGenerateColumns = false;
            initializePage();
            BindGridView();  // 退库单详细数据
        }

        private void initializePage()
        {
            // A null or empty id skips the header load, leaving every text box blank.
            if (!string.IsNullOrEmpty(_strOrderId))
            {
                InitEditInfo();
            }
        }

        #region 详细信息

        /// <summary>
        /// 初始化头部信息
        /// </summary>
        private void InitEditInfo()
        {
            try
            {
                ApplyBLL applyBll = new ApplyBLL();
                MsQuery msQuery = new MsQuery();
                // The $$revertId$$ placeholder is handed to GetRevertObject; only the first
                // matching record fills the header.
                msQuery.queryText = "$$revertId$$ in (" + _strOrderId + ")";
                List<MsRevert> lstModel = applyBll.GetRevertObject(msQuery);
                // With no match the text boxes stay empty, no attachments are listed, and
                // _strOrderId keeps the constructor value.
                if (lstModel != null && lstModel.Count > 0)
                {
                    MsRevert ms = lstModel[0];
                    _strOrderId = ms.retRecId; //退库单Id 
                    txtRevertCode.Text = ms.retRecCode; //退库单编号
                    txtUserName.Text = ms.retUserName;  // 经办人员
                    txtDeptName.Text = ms.retDeptName; //经办部门
                    txtAddress.Text = ms.str260;  // 存放地点
                    txtConfirmTime.Text = ms.string120;  // 确认时间
                    // Collapses doubled single quotes back to one, e.g. "it''s" becomes "it's".
                    txtMeno.Text = ms.retMemo.Replace("''", "'");   // 退库备注
                    ShowAttach(_strOrderId, _attachType);
                }
                applyBll = null;
                msQuery = null;
                lstModel = null;
            }
            catch (System.Exception ex)
            {
                // The error is only shown; the constructor still goes on to BindGridView.
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// 绑定详细表格
        /// </summary>
        private void BindGridView()
        {
            try
            {
                if (!string.IsNullOrEmpty(_strOrderId))
                {
                    ApplyBLL applyBll = new ApplyBLL();
                    StringBuilder assetIds = new StringBuilder();
                    DataTable dtTemp = applyBll.GetRelationInfoByReturnIds(_strOrderId);
                    if (dtTemp != null && dtTemp.Rows.Count > 0)
                    {
                        for (int i = 0; i < dtTemp.Rows.Count; i++)
                        {
                            // Only the first id has no leading comma, so rows with assetsId 5, 8
                            // and 13 give "5,8,13".
                            string temp = string.IsNullOrEmpty(assetIds.ToString()) ? dtTemp.Rows[i]["assetsId"].ToString() : "," + dtTemp.Rows[i]["assetsId"].ToString();
                            assetIds.Append(temp);
                        }
                        _assetIds = assetIds.ToString();
                    }
                    applyBll = null;
                    assetIds = null;
                    dtTemp = null;
                }

                AssetBLL bll = new AssetBLL();
                // Resets to page 1 with 10 rows per page, replacing the designer's 20;
                // BindAccessGrid reads both values as PageIndex and PageSize.
                this.pager1.PageCurrent = 1;
                this.pager1.PageSize = 10;
                pager1.Bind();

                MsQuery query = GetQueryClause();
                string strTableName = bll.GetAssetListSQL(query);//获取数据库中与资产编号所关联的资产信息表。 
                string strQueryField = "*";
                string strPk = "assetId";
                // Left empty because the filtering already lives in the SQL text from
                // GetAssetListSQL, which is passed as the table name.
                string strQueryCondition = "";
                this.BindAccessGrid(strTableName, strQueryField, strPk, strQueryCondition);

                bll = null;
                query = null;
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// InitEditInfo passes the order id as the first argument. The panel is cleared first so a
        /// repeated call does not duplicate links.
        /// </summary>
        private void ShowAttach(string assetId, string attachType)
        {
            flowLayoutPanel1.Controls.Clear();
            MsAttach msAttach = new MsAttach();
            // The attach type is quoted in the filter text and the record id is not.
            msAttach.queryText = "$$attachType$$='" + attachType + "' AND $$actRecId$$=" + assetId;
            Callemex.Interface.AttachInterface attachBll = new Callemex.Interface.AttachInterface();
            List<MsAttach> attach_List = attachBll.GetAttaches(msAttach);
            if (attach_List != null && attach_List.Count > 0)
            {
                LinkLabel attachLink = null;
                foreach (MsAttach model in attach_List)
                {
                    attachLink = new LinkLabel();
                    attachLink.Name = model.fileName + "_" + model.recId;
                    attachLink.Text = model.fileName;
                    // The attachment record rides in Tag so the click handler can find its stored
                    // path and display name.
                    attachLink.Tag = model;
                    attachLink.LinkClicked += new LinkLabelLinkClickedEventHandler(attachLink_LinkClicked);
                    this.flowLayoutPanel1.Controls.Add(attachLink);
                    attachLink = null;
                }
            }
        }

        /// <summary>
        /// Does nothing when the resolved file is missing; any other failure is reported by the
        /// outer catch.
        /// </summary>
        private void attachLink_LinkClicked(object sender, EventArgs e)
        {
            try
            {
                LinkLabel ll = (LinkLabel)sender;
                MsAttach msAttach = (MsAttach)ll.Tag;
                string filePath = getUpLoadPath(msAttach);
                if (System.IO.File.Exists(filePath))
                {
                    // Takes the stored name after the last "/", e.g. "/files/abc.pdf" gives
                    // "abc.pdf"; then the part before its last dot is replaced by the display
                    // name, so "report" gives "report.pdf". A stored name without a dot makes
                    // Substring throw, which the outer catch reports.
                    int idx = msAttach.folderPath.LastIndexOf("/") + 1;
                    int end = msAttach.folderPath.Length;
                    string pathName = msAttach.folderPath.Substring(idx, end - idx);
                    string fileName = pathName.Replace(pathName.Substring(0, pathName.LastIndexOf(".")), msAttach.fileName);

                    SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                    // The extension builds the dialog filter, e.g. "pdf" gives "pdf|*.pdf".
                    string ext = pathName.Substring(pathName.LastIndexOf(".") + 1);
                    saveFileDialog1.Title = "保存";
                    saveFileDialog1.Filter = ext + "|*." + ext;
                    saveFileDialog1.FileName = fileName;

                    if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        try
                        {
                            string outPath = saveFileDialog1.FileName;
                            // The target is deleted first because File.Copy without the overwrite
                            // flag throws when the destination exists.
                            if (System.IO.File.Exists(outPath))
                            {
                                System.IO.File.Delete(outPath);
                            }
                            System.IO.File.Copy(filePath, outPath);
                        }
                        catch (System.Exception ex)
                        {
                            MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                    }
                    saveFileDialog1.Dispose();
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Plain concatenation with no separator added, so the root and folderPath must join into a
        /// valid path on their own.
        /// </summary>
        private string getUpLoadPath(MsAttach msAttach)
        {
            string defalutPath = Callemex.Utils.Common.SysRootPath();
            string folderPath = msAttach.folderPath;
            string fileName = msAttach.fileName;
            string saveFilePath = defalutPath + folderPath;
            return saveFilePath;
        }
        #endregion
        #region DataGridView 事件

        private void dataGridView1_MouseMove(object sender, MouseEventArgs e)
        {
        }

        private void eam_apply_view_Load(object sender, EventArgs e)
        {
            if (dataGridView1.Rows.Count > 0)
            {
                dataGridView1.Rows[0].Selected = false;
            }
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // The header row arrives as RowIndex -1 and is ignored.
            if (e.RowIndex >= 0)
            {
                Rectangle rect = new Rectangle();
                rect = System.Windows.Forms.Screen.GetWorkingArea(this);

                DataGridViewColumn column = dataGridView1.Columns[e.ColumnIndex];
                // Only the assetCode column is a link column, so only clicks on an asset code open
                // a card.
                if (column is DataGridViewLinkColumn)
                {
                    // Reads the hidden assetId column of the clicked row, not the asset code that
                    // was clicked.
                    string strCode = dataGridView1.Rows[e.RowIndex].Cells["assetId"].Value.ToString();
                    eam_mgtframe_view frm = null;

                    //登记卡片
                    frm = new eam_mgtframe_view(strCode);

                    if (null == frm) return;
                    // Sizes the card from the working area of the screen showing this form, e.g.
                    // 1920×1040 gives 1248 wide and 832 high.
                    frm.Height = (int)(rect.Height * 0.8);
                    frm.Width = (int)(rect.Width * 0.65);
                    frm.ShowDialog();
                    frm.Dispose();
                }
            }
        }

        /// <summary>
        /// Data is already bound in the constructor, so Load clears the first row's default
        /// selection before applying the shared grid style.
        /// </summary>
        private void eam_revert_view_Load(object sender, EventArgs e)
        {
            if (dataGridView1.Rows.Count > 0)
            {
                dataGridView1.Rows[0].Selected = false;
            }

            SetControlStyle setStyle = new SetControlStyle();
            setStyle.SetGridViewStyle(ref dataGridView1);
        }

        #endregion

        #region 分页方法

        /// <summary>
        /// The pager raises this after it updates PageCurrent; the returned total count goes back
        /// to the pager.
        /// </summary>
        private int pager1_EventPaging(UserControlPager.EventPagingArg e)
        {
            AssetBLL bll = new AssetBLL();
            MsQuery query = GetQueryClause();
            string strTableName = bll.GetAssetListSQL(query);
            string strQueryField = "*";
            string strPk = "assetId";
            string strQueryCondition = "";
            return this.BindAccessGrid(strTableName, strQueryField, strPk, strQueryCondition);
        }

        private MsQuery GetQueryClause()
        {
            MsQuery query = new MsQuery();
            // Filters column ASM_A1_10 by the _assetIds list; tableName and rangType are fixed
            // values passed unchanged.
            query.queryText = " ASM_A1_10 in (" + _assetIds +")";
            query.tableName = "ASM_A1";
            query.rangType = "028001";
            return query;
        }

        /// <summary>
        /// Fetches one page using the pager's PageSize and PageCurrent, binds it through
        /// pager1.bindingSource, and returns the total row count from a second call. BindGridView
        /// ignores that count, while pager1_EventPaging returns it.
        /// </summary>
        protected int BindAccessGrid(string strTableName, string strQueryField, string strPk, string strQueryCondition)
        {
            Callemex.UserControlPager.PageParams param = new Callemex.UserControlPager.PageParams();
            param.PageSize = pager1.PageSize;
            param.PageIndex = pager1.PageCurrent; 
            param.TableName = strTableName;  
            param.QueryFieldName = strQueryField;  
            param.QueryCondition = strQueryCondition;
            param.PrimaryKey = strPk;
            Callemex.UserControlPager.PageDataBLL pagerBll = new Callemex.UserControlPager.PageDataBLL();
            DataSet myDataSet = pagerBll.QueryDataTable(param); 
            DataTable dt = myDataSet.Tables[0];
            // Resetting to null first makes the assignment below a change of value even when the
            // same binding source object is reassigned.
            dataGridView1.DataSource = null;
            pager1.bindingSource.DataSource = dt;
            // The navigator and the grid share one binding source, so both move with the same
            // rows.
            pager1.bindingNavigator.BindingSource = pager1.bindingSource;
            dataGridView1.DataSource = pager1.bindingSource;
            return pagerBll.GetTotalCount(param);
        }

        #endregion
    }
}
