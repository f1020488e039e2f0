using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using Callemex.SysLogin;
using Callemex.Message;
using Callemex.UserControlPager;

namespace Callemex.Asm.WinForm
{
    public class eam_expand_edit : Form
    {
        private Button btnQuery;
        private Button btnSelectSign;
        private Button btnCancel;
        private DataGridView dataGridView1;
        private string strQueryClause = string.Empty;
        private Hashtable htIds = new Hashtable();
        private Pager pager1;
        private Button btnRefresh;
        private DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn1;
        private DataGridViewCheckBoxColumn isSelected;
        private DataGridViewLinkColumn assetCode;
        private DataGridViewTextBoxColumn assetName;
        private DataGridViewTextBoxColumn category;
        private DataGridViewTextBoxColumn assetType;
        private DataGridViewTextBoxColumn status;
        private DataGridViewTextBoxColumn oriWorth;
        private DataGridViewTextBoxColumn buyDate;
        private DataGridViewTextBoxColumn useDetp;
        private DataGridViewTextBoxColumn userName;
        private DataGridViewTextBoxColumn assetId;
        private string _mainAstId;
        private string _isSign;
        private string _strSelectedId;
        private string _operType;
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(eam_expand_edit));
            this.btnQuery = new Button();
            this.btnSelectSign = new Button();
            this.btnCancel = new Button();
            this.dataGridView1 = new DataGridView();
            this.isSelected = new DataGridViewCheckBoxColumn();
            this.assetCode = new DataGridViewLinkColumn();
            this.assetName = new DataGridViewTextBoxColumn();
            this.category = new DataGridViewTextBoxColumn();
            this.assetType = new DataGridViewTextBoxColumn();
            this.status = new DataGridViewTextBoxColumn();
            this.oriWorth = new DataGridViewTextBoxColumn();
            this.buyDate = new DataGridViewTextBoxColumn();
            this.useDetp = new DataGridViewTextBoxColumn();
            this.userName = new DataGridViewTextBoxColumn();
            this.assetId = new DataGridViewTextBoxColumn();
            this.pager1 = new Pager();
            this.btnRefresh = new Button();
            this.dataGridViewCheckBoxColumn1 = new DataGridViewCheckBoxColumn();
            ((ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnQuery
            // 
            this.btnQuery.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnQuery.Image = ((Image)(resources.GetObject("btnQuery.Image")));
            this.btnQuery.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnQuery.Location = new Point(529, 11);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new Size(63, 23);
            this.btnQuery.TabIndex = 2;
            this.btnQuery.Text = "查 询";
            this.btnQuery.TextAlign = ContentAlignment.MiddleRight;
            this.btnQuery.UseVisualStyleBackColor = true;
            this.btnQuery.Click += new EventHandler(this.btnQuery_Click);
            // 
            // btnSelectSign
            // 
            this.btnSelectSign.Image = ((Image)(resources.GetObject("btnSelectSign.Image")));
            this.btnSelectSign.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnSelectSign.Location = new Point(615, 11);
            this.btnSelectSign.Name = "btnSelectSign";
            this.btnSelectSign.Size = new Size(63, 23);
            this.btnSelectSign.TabIndex = 3;
            this.btnSelectSign.Text = "选 择";
            this.btnSelectSign.TextAlign = ContentAlignment.MiddleRight;
            this.btnSelectSign.UseVisualStyleBackColor = true;
            this.btnSelectSign.Click += new EventHandler(this.btnSelectSign_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Image = ((Image)(resources.GetObject("btnCancel.Image")));
            this.btnCancel.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnCancel.Location = new Point(699, 11);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(63, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "取 消";
            this.btnCancel.TextAlign = ContentAlignment.MiddleRight;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.dataGridView1.BackgroundColor = Color.White;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
            this.isSelected,
            this.assetCode,
            this.assetName,
            this.category,
            this.assetType,
            this.status,
            this.oriWorth,
            this.buyDate,
            this.useDetp,
            this.userName,
            this.assetId});
            this.dataGridView1.GridColor = SystemColors.GradientActiveCaption;
            this.dataGridView1.Location = new Point(2, 50);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.dataGridView1.Size = new Size(772, 584);
            this.dataGridView1.TabIndex = 1;
            this.dataGridView1.CellContentClick += new DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            // 
            // isSelected
            // 
            this.isSelected.FalseValue = "0";
            this.isSelected.HeaderText = "";
            this.isSelected.Name = "isSelected";
            this.isSelected.TrueValue = "1";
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
            // category
            // 
            this.category.DataPropertyName = "categoryName";
            this.category.HeaderText = "资产分类";
            this.category.Name = "category";
            this.category.Width = 120;
            // 
            // assetType
            // 
            this.assetType.DataPropertyName = "assetTypeName";
            this.assetType.HeaderText = "资产类别";
            this.assetType.Name = "assetType";
            // 
            // status
            // 
            this.status.DataPropertyName = "statusName";
            this.status.HeaderText = "状态";
            this.status.Name = "status";
            this.status.Width = 60;
            // 
            // oriWorth
            // 
            this.oriWorth.DataPropertyName = "assetOriWorth";
            this.oriWorth.HeaderText = "原值";
            this.oriWorth.Name = "oriWorth";
            this.oriWorth.Width = 80;
            // 
            // buyDate
            // 
            this.buyDate.DataPropertyName = "insDt";
            this.buyDate.HeaderText = "购置日期";
            this.buyDate.Name = "buyDate";
            this.buyDate.Width = 120;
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
            // assetId
            // 
            this.assetId.DataPropertyName = "assetId";
            this.assetId.HeaderText = "id";
            this.assetId.Name = "assetId";
            this.assetId.Visible = false;
            // 
            // pager1
            // 
            this.pager1.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right)));
            this.pager1.Location = new Point(2, 636);
            this.pager1.Name = "pager1";
            this.pager1.NMax = 0;
            this.pager1.PageCount = 0;
            this.pager1.PageCurrent = 0;
            this.pager1.PageSize = 20;
            this.pager1.Size = new Size(772, 30);
            this.pager1.TabIndex = 9;
            this.pager1.EventPaging += new EventPagingHandler(this.pager1_EventPaging);
            // 
            // btnRefresh
            // 
            this.btnRefresh.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnRefresh.Location = new Point(626, 15);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new Size(40, 15);
            this.btnRefresh.TabIndex = 10;
            this.btnRefresh.Text = "btnRefresh";
            this.btnRefresh.TextAlign = ContentAlignment.MiddleRight;
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new EventHandler(this.btnRefresh_Click);
            // 
            // dataGridViewCheckBoxColumn1
            // 
            this.dataGridViewCheckBoxColumn1.HeaderText = "";
            this.dataGridViewCheckBoxColumn1.Name = "dataGridViewCheckBoxColumn1";
            this.dataGridViewCheckBoxColumn1.Width = 20;
            // 
            // eam_expand_edit
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(774, 670);
            this.Controls.Add(this.pager1);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnQuery);
            this.Controls.Add(this.btnSelectSign);
            this.Controls.Add(this.btnRefresh);
            this.Name = "eam_expand_edit";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "副签资产选择";
            this.Load += new EventHandler(this.asm_expand_edit_Load);
            ((ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }

        public eam_expand_edit()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// 资产Id
        /// </summary>
        public string strSelectedId
        {
            get { return this._strSelectedId; }
            set { this._strSelectedId = value; }
        }

        public eam_expand_edit(string mainAstId,string operType)
        {
            this.InitializeComponent();
            this._mainAstId = mainAstId;
            this._operType = operType;
            this.dataGridView1.AutoGenerateColumns = false;
            this.BindDataGridView();
        }

        /// <summary>
        /// 查询条件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnQuery_Click(object sender, EventArgs e)
        {
            eam_mgtquery_search search = null;
            search = new eam_mgtquery_search("1", this._operType, "");
            if (null == search) return;
            Rectangle rcWork;
            rcWork = new Rectangle();
            rcWork = Screen.GetWorkingArea(this);
            if (null == search) return;
            search.Height = (int)(rcWork.Height * 0.8);
            if (DialogResult.OK == search.ShowDialog())
            {
                this.strQueryClause = search.strClause;
                BindDataGridView();
            }
        }


        /// <summary>
        /// 选择扩容资产
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSelectSign_Click(object sender, EventArgs e)
        {
            string ids = GetSelectedId();
            if(!string.IsNullOrEmpty(ids))
            {
                this.dataGridView1.ClearSelection();
                AssetBLL asm = new AssetBLL();
                string assetCodes = asm.ValidateIsContainExpandOrSignature(ids);
                MsResult result = new MsResult();
                if (string.IsNullOrEmpty(assetCodes))
                {
                    if (_isSign == "0")
                    { //扩容资产
                        result = asm.SaveExpandInfo(this._mainAstId, ids);
                    }
                    else
                    {//副签资产
                        result = asm.SaveSignInfo(this._mainAstId, ids);
                    }
                    if (result.resultNum == "1")
                        DialogResult = DialogResult.OK;
                    else
                        MessageBox.Show(result.resultMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    result.resultNum = "-1";
                    if (_isSign == "0")
                        result.resultMsg = "资产编号为" + assetCodes + "的资产是主资产，不能做为扩容资产!";
                    else
                        result.resultMsg = "资产编号为" + assetCodes + "的资产是主资产，不能做为副签资产!";
                    MessageBox.Show(result.resultMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                this.ClearSelection();
            }
            else
            {
                MessageBox.Show("请先选中要选择的资产！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void ClearSelection()
        {
            int rowCount = this.dataGridView1.Rows.Count;
            DataGridViewCheckBoxCell cbCell = null;
            for (int i = 0; i < rowCount; i++)
            {
                cbCell = this.dataGridView1.Rows[i].Cells["isSelected"] as DataGridViewCheckBoxCell;
                string str = this.dataGridView1.Rows[i].Cells["isSelected"].EditedFormattedValue.ToString();
                if (str.Equals("True"))
                {
                    cbCell.Value = "0";
                }                
            }
            this.htIds.Clear();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void asm_expand_edit_Load(object sender, EventArgs e)
        {
            if (dataGridView1.Rows.Count > 0)
            {
                dataGridView1.Rows[0].Selected = false;
            }
            SetControlStyle style = new SetControlStyle();
            style.SetGridViewStyle(ref this.dataGridView1);
        }

        /// <summary>
        /// 取得选中记录
        /// </summary>
        /// <returns></returns>
        private string GetSelectedId()
        {
            string ids = string.Empty;
            System.Text.StringBuilder sbIds = new System.Text.StringBuilder();
            if(this.htIds!=null && this.htIds.Count>0)
            {
                foreach (System.Collections.DictionaryEntry d in this.htIds)
                {
                    sbIds.Append(string.IsNullOrEmpty(sbIds.ToString()) ? d.Key.ToString() : "," + d.Key.ToString());
                }
                ids = sbIds.ToString().Trim(',');
            }
            return ids;
        }

        private void BindDataGridView()
        {
            try
            {
                AssetBLL asm = new AssetBLL();
                this.pager1.PageCurrent = 1;
                this.pager1.PageSize = 20;
                this.pager1.Bind();
                MsQuery query = this.GetQueryClause();
                string tableName = asm.GetAssetListSQL(query);
                string strQueryField = "*";
                string strPk = "assetId";
                string strQueryCondition = "";
                this.BindAccessGrid(tableName, strQueryField, strPk, strQueryCondition);
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private MsQuery GetQueryClause()
        {
            MsQuery query = new MsQuery();
            query.rangType = "028001";
            query.tableName = "ASM_A1";
            query.baseMeno3 = this._mainAstId;
            if (!string.IsNullOrEmpty(this.strQueryClause))
            {
                query.queryText = this.strQueryClause;
            }
            else
            {
                query.queryText = " $$assetStatus$$ NOT IN ('001005') ";
            }
            return query;
        }

        private int pager1_EventPaging(EventPagingArg e)
        {
            AssetBLL asm = new AssetBLL();
            MsQuery query = this.GetQueryClause();
            string tableName = asm.GetAssetListSQL(query);
            string strQueryField = "*";
            string strPk = "assetId";
            string strQueryCondition = "";
            return BindAccessGrid(tableName, strQueryField, strPk, strQueryCondition);
        }


        protected int BindAccessGrid(string strTableName,
            string strQueryField, string strPk, string strQueryCondition)
        {
            PageParams pParams = new PageParams();

            pParams.PageSize = this.pager1.PageSize;

            pParams.PageIndex = this.pager1.PageCurrent;

            pParams.TableName = strTableName;

            pParams.QueryFieldName = strQueryField;

            pParams.QueryCondition = strQueryCondition;

            pParams.PrimaryKey = strPk;
                     

            PageDataBLL pData = new PageDataBLL();
            DataSet accessReportSet = pData.QueryDataTable(pParams);

            DataTable accessReportTable = accessReportSet.Tables[0];

            this.dataGridView1.DataSource = null;
            this.pager1.bindingSource.DataSource = accessReportTable;
            this.pager1.bindingNavigator.BindingSource = this.pager1.bindingSource;
            this.dataGridView1.DataSource = pager1.bindingSource;
            SetCheckBoxSelected();
            btnRefresh.PerformClick();
            return pData.GetTotalCount(pParams);
        }

        private void SetCheckBoxSelected()
        {
            if (this.htIds != null && this.htIds.Count > 0)
            {
                int rowCount = this.dataGridView1.Rows.Count;
                DataGridViewCheckBoxCell cbCell = null;
                for (int i = 0; i < rowCount; i++)
                {
                    string idKey = this.dataGridView1.Rows[i].Cells["assetId"].Value.ToString();
                    if (this.htIds.Contains(idKey))
                    {
                        cbCell = this.dataGridView1.Rows[i].Cells["isSelected"] as DataGridViewCheckBoxCell;
                        cbCell.Value = "1";
                    }
                }
            }
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {

        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex < 0) return;
                Rectangle rcWork;
                rcWork = new Rectangle();
                rcWork = Screen.GetWorkingArea(this);
                DataGridViewColumn column = this.dataGridView1.Columns[e.ColumnIndex];
                string assetId = this.dataGridView1.Rows[e.RowIndex].Cells["assetId"].Value.ToString();
                if (column is DataGridViewLinkColumn)
                {
                    eam_mgtframe_view view = null;
                    view = new eam_mgtframe_view(assetId);
                    if (null == view) return;

                    view.Height = (int)(rcWork.Height * 0.8);
                    view.Width = (int)(rcWork.Width * 0.65);
                    view.ShowDialog();
                }
                else if (column is DataGridViewCheckBoxColumn)
                {
                    DataGridViewCheckBoxCell cbCell = this.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewCheckBoxCell;
                    string str = this.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue.ToString();
                    if (str.Equals("True") && !this.htIds.Contains(assetId))
                    {
                        this.htIds.Add(assetId, assetId);
                    }
                    else if (str.Equals("False") && this.htIds.Contains(assetId))
                    {
                        this.htIds.Remove(assetId);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
