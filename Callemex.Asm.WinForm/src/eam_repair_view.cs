/*
 * Shows one repair record read-only: the constructor that takes an order id fills the header text
 * boxes, lists the record's attachments as links and loads the repaired assets into a paged grid.
 * initializePage fills the header only when the id holds nothing but digits, commas and
 * whitespace. BindGridView then builds the comma-joined _assetIds list and binds page 1. Every
 * later page request from the pager goes through GetQueryClause and BindAccessGrid, which read
 * _assetIds, so that list must already be built. Clicking an attachment link copies the file from
 * the system root to a path the user picks. Clicking an asset code opens that asset's detail form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Callemex.Utils;
using Callemex.Interface;
using Callemex.Asm.Message;
using Callemex.Message;
using Callemex.UserControlPager;
using System.IO;

namespace Callemex.Asm.WinForm
{
    public partial class eam_repair_view : Form
    {
        /// <summary>
        /// Order id, or comma list of ids, given to the constructor. It is spliced as is into the
        /// repair and attachment query text and passed to the asset-relation lookup. It stays null
        /// with the parameterless constructor.
        /// </summary>
        private string _strOrderId;
        /// <summary>
        /// Comma-joined asset ids built by BindGridView; GetQueryClause puts it in the IN list on
        /// every page request.
        /// </summary>
        private string _assetIds;
        /// <summary>
        /// Attachment type code that ShowAttach uses to filter which attachments are listed for
        /// this record.
        /// </summary>
        private string _attachType = "006007";
        /// <summary>
        /// Only builds the controls; no record, attachments or grid data are loaded.
        /// </summary>
        public eam_repair_view()
        {
            InitializeComponent();
        }

        public eam_repair_view(string orderId)
        {
            InitializeComponent();
            _strOrderId = orderId;
            // Turned off before any DataSource is set, so the grid keeps only the designer
            // columns, each filled through its DataPropertyName.
            dataGridView1.AutoGenerateColumns = false;
            // Header and attachments are loaded first, then the asset grid.
            initializePage();
            BindGridView();
        }

        private void initializePage()
        {
            // Only an id made of digits, commas and whitespace reaches InitEditInfo, which splices
            // it unquoted into the query text.
            if (!string.IsNullOrEmpty(_strOrderId) && IsIdList(_strOrderId))
            {
                InitEditInfo();
            }
        }

        /// <summary>
        /// 判断是否为仅含数字和逗号的编号列表
        /// </summary>
        private static bool IsIdList(string ids)
        {
            // "12, 15" passes; "12a" fails on 'a'. An empty string would return true, but the
            // caller rejects empty ids first.
            foreach (char c in ids)
            {
                if (!char.IsDigit(c) && c != ',' && !char.IsWhiteSpace(c))
                {
                    return false;
                }
            }
            return true;
        }

        private void InitEditInfo()
        {
            try
            {
                RepairBLL rBLL = new RepairBLL();
                MsQuery query = new MsQuery();
                // For id "12,15" the text becomes "$$repairId$$ in (12,15)".
                query.queryText = "$$repairId$$ in (" + _strOrderId + ")";
                MsRepairReg msRegRepear = rBLL.GetRegRepairObject(query);
                if (null != msRegRepear)
                {
                    txtRepairCode.Text = msRegRepear.regCode;//单据编号
                    txtUserName.Text = msRegRepear.regUserName;//经办人
                    txtDeptName.Text = msRegRepear.regDeptName;//经办部门
                    txtCharge.Text = msRegRepear.regCharge;//维修费用
                    // Doubled single quotes are turned back into one, so "a''b" shows as "a'b".
                    // The first four fields above are shown without this conversion.
                    txtRepairCompany.Text = msRegRepear.companyName.Replace("''", "'");//维修单位
                    txtLinkMain.Text = msRegRepear.compUserName.Replace("''", "'");//联系人
                    txtCompanyAddress.Text = msRegRepear.compAddress.Replace("''", "'");//单位地址
                    txtLinkType.Text = msRegRepear.compContactWay.Replace("''", "'");//单位联系方式
                    txtReason.Text = msRegRepear.string180.Replace("''", "'");
                    txtMethod.Text = msRegRepear.string190.Replace("''", "'");
                    txtParts.Text = msRegRepear.string210.Replace("''", "'");
                    txtMeno.Text = msRegRepear.regDesc.Replace("''", "'");
                    txtConfirmTime.Text = msRegRepear.str320.Replace("''", "'");
                    //处理附件
                    ShowAttach(_strOrderId, _attachType);
                }
                rBLL = null;
                query = null;
            }
            catch (Exception ex)
            {
                // Any failure shows a warning; fields already filled before the failure keep their
                // values.
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 绑定维修资产信息
        /// </summary>
        private void BindGridView()
        {
            try
            {
                if (!string.IsNullOrEmpty(_strOrderId))
                {
                    RepairBLL rBLL = new RepairBLL();
                    StringBuilder sbAssetIds = new StringBuilder();
                    DataTable dtRepairRegAstIds = rBLL.GetRepairRegAstIdsRelationDt(_strOrderId);
                    if (dtRepairRegAstIds != null && dtRepairRegAstIds.Rows.Count > 0)
                    {
                        for (int i = 0; i < dtRepairRegAstIds.Rows.Count; i++)
                        {
                            // The first id is appended bare and each later one with a leading
                            // comma, so rows 5, 8 and 9 give "5,8,9".
                            string assetIdsTemp = string.IsNullOrEmpty(sbAssetIds.ToString()) ? dtRepairRegAstIds.Rows[i]["assetsId"].ToString() : "," + dtRepairRegAstIds.Rows[i]["assetsId"].ToString();
                            sbAssetIds.Append(assetIdsTemp);
                        }
                        // Set only when relation rows exist; with none, _assetIds keeps its
                        // earlier value, which is null at first.
                        _assetIds = sbAssetIds.ToString();
                    }
                    rBLL = null;
                    sbAssetIds = null;
                    dtRepairRegAstIds = null;
                }
                AssetBLL assetBLL = new AssetBLL();
                // The pager is reset to page 1 with 10 rows per page, replacing the designer's 20,
                // before the first bind.
                this.pager1.PageCurrent = 1;
                this.pager1.PageSize = 10;
                this.pager1.Bind();
                MsQuery query = this.GetQueryClause();
                string strSql = assetBLL.GetAssetListSQL(query);
                string strQueryField = "*";
                string strPk = "assetId";
                string strQueryCondition = "";
                // The built SQL goes in as BindAccessGrid's table-name argument; the total count
                // it returns is not used here.
                this.BindAccessGrid(strSql, strQueryField, strPk, strQueryCondition);
                assetBLL = null;
                query = null;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 查看附件
        /// </summary>
        /// <param name="assetId"></param>
        private void ShowAttach(string assetId, string attachType)
        {
            // Existing links are cleared first so repeated calls do not add duplicates.
            this.flowLayoutPanel1.Controls.Clear();
            MsAttach msAttach = new MsAttach();
            // The caller passes the order id here as assetId. It goes unquoted into the actRecId
            // condition, while the type code is quoted.
            msAttach.queryText = "$$attachType$$='" + attachType + "' AND $$actRecId$$=" + assetId + "";
            AttachInterface aBLL = new AttachInterface();
            List<MsAttach> listAttach = aBLL.GetAttaches(msAttach);
            if (null != listAttach && listAttach.Count > 0)
            {
                LinkLabel linkLbl = null;
                foreach (MsAttach msAttachModel in listAttach)
                {
                    linkLbl = new LinkLabel();
                    // File name plus record id gives distinct control names even when two
                    // attachments share a file name. Tag keeps the model for the click handler.
                    linkLbl.Name = msAttachModel.fileName + "_" + msAttachModel.recId;
                    linkLbl.Text = msAttachModel.fileName;
                    linkLbl.Tag = msAttachModel;
                    linkLbl.LinkClicked += new LinkLabelLinkClickedEventHandler(attachLink_LinkClicked);
                    this.flowLayoutPanel1.Controls.Add(linkLbl);
                    linkLbl = null;
                }
            }
        }
        private void attachLink_LinkClicked(object sender, EventArgs e)
        {
            try
            {
                //根据附件信息取出附件，另存到本地
                LinkLabel fileLink = ((System.Windows.Forms.LinkLabel)sender) as LinkLabel;
                MsAttach msAttachModel = fileLink.Tag as MsAttach;//获取link所绑定的附件对象
                // Source path on disk is the system root followed by the attachment's folderPath.
                string strFromPath = getUpLoadPath(msAttachModel);//附件的源路径  
                if (File.Exists(strFromPath))
                {
                    // Takes the stored file name after the last '/', e.g. "files/abc.pdf" gives
                    // "abc.pdf".
                    int start = msAttachModel.folderPath.LastIndexOf("/") + 1;
                    int end = msAttachModel.folderPath.Length;
                    string fileName = msAttachModel.folderPath.Substring(start, end - start);
                    // Replaces the stored base name with the display name: fileName "abc.pdf" with
                    // display name "report" gives "report.pdf".
                    string newFileName = fileName.Replace(fileName.Substring(0, fileName.LastIndexOf(".")), msAttachModel.fileName);
                    SaveFileDialog saveFileDlg = new SaveFileDialog();
                    string fileType = fileName.Substring(fileName.LastIndexOf(".") + 1);
                    saveFileDlg.Title = "保存";
                    // For extension "pdf" the filter becomes "pdf|*.pdf", so only that type is
                    // offered.
                    saveFileDlg.Filter = fileType + "|*." + fileType;
                    saveFileDlg.FileName = newFileName;
                    if (saveFileDlg.ShowDialog() == DialogResult.OK)
                    {
                        try
                        {
                            string newPath = saveFileDlg.FileName;
                            // File.Copy without the overwrite flag throws if the target exists, so
                            // an existing file is deleted first.
                            if (File.Exists(newPath))
                            {
                                File.Delete(newPath);
                            }
                            File.Copy(strFromPath, newPath);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                    saveFileDlg.Dispose();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// Plain string concatenation of root path and folderPath; no separator is added between
        /// them.
        /// </summary>
        private string getUpLoadPath(MsAttach msAttach)
        {
            string sysPath = Callemex.Utils.Common.SysRootPath();
            string folderPath = msAttach.folderPath;
            string fileName = msAttach.fileName;
            string path = sysPath + folderPath;//附件上传完成后的服务器上的存放路径
            return path;
        }
        private void dataGridView1_MouseMove(object sender, MouseEventArgs e)
        {
        }

        private void eam_repair_view_Load(object sender, EventArgs e)
        {
            if (dataGridView1.Rows.Count > 0)
            {
                // Clears the default selection of the first row after binding.
                dataGridView1.Rows[0].Selected = false;
            }
            //设置列表样式
            SetControlStyle scs = new SetControlStyle();
            scs.SetGridViewStyle(ref this.dataGridView1);
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks have RowIndex -1 and are ignored.
            if (e.RowIndex >= 0)
            {
                Rectangle bounds = new Rectangle();
                bounds = Screen.GetWorkingArea(this);
                DataGridViewColumn dataViewCol = dataGridView1.Columns[e.ColumnIndex];
                // Only assetCode is a link column, so only clicks on an asset code open the detail
                // form.
                if (dataViewCol is DataGridViewLinkColumn)
                {
                    // The id comes from the hidden assetId column of the clicked row.
                    string assetId = dataGridView1.Rows[e.RowIndex].Cells["assetId"].Value.ToString();
                    eam_mgtframe_view propForm = null;
                    propForm = new eam_mgtframe_view(assetId);
                    if (null != propForm)
                    {
                        //子窗体大小按工作区大小的比例设置
                        propForm.Height = (int)(bounds.Height * 0.8);
                        // A 1000x800 working area gives a form 650 wide and 640 high.
                        propForm.Width = (int)(bounds.Width * 0.650);
                        propForm.ShowDialog();//显示窗体 
                        propForm.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Pager callback for page changes. It rebuilds the same query and returns BindAccessGrid's
        /// total record count to the pager.
        /// </summary>
        private int pager1_EventPaging(EventPagingArg e)
        {
            AssetBLL assetBLL = new AssetBLL();
            MsQuery query = this.GetQueryClause();
            string strSql = assetBLL.GetAssetListSQL(query);
            string strQueryField = "*";
            string strPk = "assetId";
            string strQueryCondition = "";//查询条件
            return this.BindAccessGrid(strSql, strQueryField, strPk, strQueryCondition);
        }

        private MsQuery GetQueryClause()
        {
            MsQuery msQuery = new MsQuery();
            // With _assetIds "5,8,9" the condition becomes " ASM_A1_10 in (5,8,9)".
            msQuery.queryText = " ASM_A1_10 in (" + _assetIds + ")";
            msQuery.tableName = "ASM_A1";
            msQuery.rangType = "028001";
            return msQuery;
        }

        /// <summary>
        /// 绑定列表
        /// </summary>
        /// <param name="strTableName">数据表</param>
        /// <param name="strQueryField">查询字段</param>
        /// <param name="strPk">主键</param>
        /// <param name="strQueryCondition">查询条件</param>
        /// <returns>总记录数</returns>
        protected int BindAccessGrid(string strTableName, string strQueryField, string strPk, string strQueryCondition)
        {
            // Page size and index are read from the pager at call time, so the pager's current
            // page decides which rows are fetched.
            PageParams pPageParams = new PageParams();   //创建PageParams对象
            pPageParams.PageSize = this.pager1.PageSize;  //每页记录数
            pPageParams.PageIndex = this.pager1.PageCurrent;    //当前页
            pPageParams.TableName = strTableName;      //表名  
            pPageParams.QueryFieldName = strQueryField; //查询字段 
            pPageParams.QueryCondition = strQueryCondition; //查询条件 
            pPageParams.PrimaryKey = strPk;

            PageDataBLL pageDataBLL = new PageDataBLL();  //创建PageDataBLL对象
            DataSet _dsData = pageDataBLL.QueryDataTable(pPageParams);//获取当页数据集
            DataTable dtData = _dsData.Tables[0];
            // The grid is detached before the binding source changes, then reattached to it after
            // the new table is in place.
            dataGridView1.DataSource = null;
            this.pager1.bindingSource.DataSource = dtData;    //绑定分页数据集
            this.pager1.bindingNavigator.BindingSource = this.pager1.bindingSource;  //绑定分页控件
            dataGridView1.DataSource = this.pager1.bindingSource;//绑定列表

            // A second call to the data layer gets the total row count used for paging, separate
            // from the single page of rows.
            return pageDataBLL.GetTotalCount(pPageParams);//返回总记录数    
        }
    }
}
