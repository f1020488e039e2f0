/*
 * Shows field metadata records in a paged grid and lets the user switch per-column display flags
 * or open the field editor. Every load goes the same way: GetQueryClause builds the filter text,
 * AstTypeBLL.GetAllTableInfoSQL turns it into a table source, and BindAccessGrid pages through it
 * with PageDataBLL into pager1's binding source, which the grid then shows. BindGridView starts
 * over at page 1 and is used by the constructor, the query button and every cell action.
 * pager1_EventPaging keeps the pager's current page instead. curPage and orderFiled hold the last
 * page number and the last clicked header's data property.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Callemex.Message;
using Callemex.Utils;
using Callemex.Asm;
using Callemex.Asm.Message;
using Callemex.UserControlPager;

namespace Callemex.Asm.WinForm
{ 
    public partial class asm_assetFiled_list : Form
    {
        #region 构造与初始化
        public asm_assetFiled_list()
        {
            InitializeComponent();
            // This must be off before the first bind, so the grid shows only the designer columns,
            // matched to the result set through their DataPropertyName values.
            dataGridView1.AutoGenerateColumns = false;
            //初始化表格
            BindGridView();
        }
        #endregion

        #region 公共函数
        /// <summary>
        /// 绑定数据到表格
        /// </summary>
        private void BindGridView()
        {  
            AstTypeBLL work = new AstTypeBLL();
               
            //生成创建分页信息所需要的条件信息
            pager1.PageCurrent = 1;
            // Every rebind forces page 1 with 20 rows, so a query or a toggle always returns to
            // the first page.
            pager1.PageSize = 20;
            //创建分页信息
            pager1.Bind();

            //构造表的查询条件
            MsQuery oMs = GetQueryClause();
           
            // The filter is handed over here as part of the source, which is why the condition
            // passed to BindAccessGrid stays empty.
            string tableName = work.GetAllTableInfoSQL(oMs);
            string strQueryField = "*";
            // DIC_B1_10 is the same column that the hidden "id" grid column shows, and the edit
            // actions read their key from it.
            string strPk = "DIC_B1_10";
            string strQueryCondition = "";

            #region 绑定数据

            //绑定数据
            BindAccessGrid(tableName, strQueryField, strPk, strQueryCondition);
            #endregion
        }

        /// <summary>
        /// 绑定表格数据
        /// </summary>
        /// <returns></returns>
        protected int BindAccessGrid(string strTableName, string strQueryField, string strPk, string strQueryCondition)
        {
            #region 绑定数据

            //创建分页参数信息
            PageParams pageParams = new PageParams();
            pageParams.PageSize = this.pager1.PageSize;
            // Page size and index come from the pager at call time, so callers set pager1 first;
            // BindGridView sets page 1, and paging keeps the page the user chose.
            pageParams.PageIndex = this.pager1.PageCurrent;
            pageParams.TableName = strTableName;
            pageParams.QueryFieldName = strQueryField;
            pageParams.QueryCondition = strQueryCondition;
            pageParams.PrimaryKey = strPk;

            //执行查询
            PageDataBLL pageData = new PageDataBLL();
            DataSet dtBatch = pageData.QueryDataTable(pageParams);

            // Only the first table of the result is used, so the query must return at least one
            // table or this line throws.
            DataTable dt = dtBatch.Tables[0];

            // The grid is unbound before the pager's binding source gets the new table, then bound
            // again to that source below, so it picks up the fresh rows.
            this.dataGridView1.DataSource = null;
            this.pager1.bindingSource.DataSource = dt; //绑定绑定源（即分页已经查询返回的结果）

            this.pager1.bindingNavigator.BindingSource = this.pager1.bindingSource;  //绑定导航工具栏

            /////绑定结果到页面
            this.dataGridView1.DataSource = this.pager1.bindingSource;

            // The total count is a second call with the same parameters, and it is the value the
            // paging handler returns.
            return pageData.GetTotalCount(pageParams); //返回总记录数

            #endregion
        }

        /// <summary>
        /// 构造查询条件
        /// </summary>
        /// <returns></returns>
        private MsQuery GetQueryClause()
        {
            MsQuery oMs = new MsQuery();
            // Every query keeps this fixed restriction on DIC_B1_60 and DIC_B1_20. The text starts
            // with " and ", so it is always appended to an existing condition and never used
            // alone.
            string qryClause = " and DIC_B1_60 IN ('str10','str11','str12','str13','str14','str15','str16','str17','str18','str19') and DIC_B1_20='ASM_A1'";

            // A box that is empty or only spaces adds no condition.
            if (!string.IsNullOrEmpty(txtTableName.Text.Trim()))
            {
                // The trimmed input goes through ClearSpecialChar and is wrapped in % for a
                // contains match. For example, "  ab " is trimmed to "ab" before cleaning. The
                // $$tableName$$ token is written into the text exactly as shown.
                qryClause += " and $$tableName$$ like '%" + Callemex.Utils.Common.ClearSpecialChar(txtTableName.Text.Trim(), ReplaceType.special) + "%' ";
            }
            if (!string.IsNullOrEmpty(txtFieldName.Text.Trim()))
            {
                qryClause += " and $$filedName$$ like '%" + Callemex.Utils.Common.ClearSpecialChar(txtFieldName.Text.Trim(), ReplaceType.special) + "%' ";
            }

            oMs.queryText = qryClause;
            return oMs;
        }

        #region 查询
        /// <summary>
        /// 清空条件
        /// </summary>
        private void doClearQuery()
        {
            // Only the boxes are emptied; the grid keeps its current rows until the query button
            // rebinds.
            txtFieldName.Text = string.Empty;
            txtTableName.Text = string.Empty;
        }
        /// <summary>
        /// 清空
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClear_Click(object sender, EventArgs e)
        {
            doClearQuery();
        }
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnQuery_Click(object sender, EventArgs e)
        {
            BindGridView();
        }
        #endregion

        #endregion
        #region 编辑与行为触发
        #region 执行相关操作
        /// <summary>
        /// 单元格内容点击：切换显示状态或编辑字段
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // The outer catch covers the header branch, and the inner one covers row actions, so
            // either failure ends in a warning box rather than an unhandled exception.
            try
            {
                #region 操作新增或者修改

                //没有表头的情况下
                if (e.RowIndex >= 0)
                {
                    try
                    {
                        Rectangle workingArea = new Rectangle();

                        //当前屏幕取屏幕工作区域
                        workingArea = Screen.GetWorkingArea(this); 

                        //获取选择Id
                        string id = dataGridView1.Rows[e.RowIndex].Cells["id"].Value.ToString();
                       
                        string columnKeyName = string.Empty;

                        DataGridViewColumn col = dataGridView1.Columns[e.ColumnIndex];

                        //获取类型
                        if (col is DataGridViewLinkColumn)
                        {
                            //字段中文名
                            string filedCnName = dataGridView1.Columns[e.ColumnIndex].HeaderText;

                            // The state is taken from the link text shown in the clicked cell. A
                            // null cell value throws here and is reported by the inner catch.
                            string strState = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();

                            //显示状态
                            string state = strState.Equals("显示") ? "0" : "1";

                            // The column header text picks which DIC_B1 column gets updated. For
                            // example, clicking "Excel导出" on a cell that reads "显示" sends state
                            // "0" for DIC_B1_110. The "操作" column matches no case, so it leaves
                            // the key empty and falls through to the editor.
                            switch (filedCnName)
                            {
                                case "新增页":
                                    columnKeyName = "DIC_B1_90";
                                    break;
                                case "浏览页":
                                    columnKeyName = "DIC_B1_100";
                                    break;
                                case "Excel导出":
                                    columnKeyName = "DIC_B1_110";
                                    break;
                                case "列表":
                                    columnKeyName = "DIC_B1_120";
                                    break;
                                case "标签":
                                    columnKeyName = "DIC_B1_260";
                                    break;
                                case "盘点导出":
                                    columnKeyName = "DIC_B1_270";
                                    break;
                                case "打印卡片":
                                    columnKeyName = "DIC_B1_280";
                                    break;
                                case "导入字段":
                                    columnKeyName = "DIC_B1_150";
                                    break;
                            }

                            //切换设置
                            if (!string.IsNullOrEmpty(columnKeyName))
                            {
                                MsAssetDict oMsAssetDict = new MsAssetDict();
                                // The update passes the row id, the new flag and the target column
                                // name through the generic baseMeno1 and baseMeno2 fields.
                                oMsAssetDict.assetDictId = id;
                                oMsAssetDict.baseMeno1 = state;
                                oMsAssetDict.baseMeno2 = columnKeyName;

                                AstTypeBLL oAstTypeBLL = new AstTypeBLL();

                                MsResult msResult = oAstTypeBLL.ModifayShowState(oMsAssetDict);

                                // The result message is always shown with a warning icon, whatever
                                // the outcome.
                                MessageBox.Show(msResult.resultMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                            else
                            {
                                //字段编辑                            
                                asm_assetFiled_edit assetTypeEdit = null;

                                assetTypeEdit = new asm_assetFiled_edit(id);

                                // The editor can call BindGridView through rl, so the list can
                                // refresh while the modal dialog is still open.
                                assetTypeEdit.rl += new asm_assetFiled_edit.ReturnListid(BindGridView);

                                if (null != assetTypeEdit)
                                {
                                    // The editor is sized to 80% of the working area height, so a
                                    // 1040-pixel area gives 832.
                                    assetTypeEdit.Height = (int)((workingArea.Height) * 0.8);

                                    assetTypeEdit.ShowDialog();

                                    // The page is read from the editor before it is disposed; the
                                    // rebind below still resets the pager to page 1.
                                    curPage = assetTypeEdit.pageNo;
                                    assetTypeEdit.Dispose();
                                }
                            }

                            //重新绑定数据
                            BindGridView();
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                    //点击表头
                else if (e.RowIndex == -1)//单击表头排序
                {
                    // A header click only records the column's data property. The "操作" column has
                    // none, so clicking it stores an empty string.
                    orderFiled = dataGridView1.Columns[e.ColumnIndex].DataPropertyName;
                }

                #endregion
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        #endregion
        #endregion

        /// <summary>
        /// 分页调用
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        private int pager1_EventPaging(EventPagingArg e)
        {
            AstTypeBLL work = new AstTypeBLL();

            //构造表的查询条件
            MsQuery oMs = GetQueryClause();
            string tableName = work.GetAllTableInfoSQL(oMs);
            string strQueryField = "*";
            string strPk = "DIC_B1_10";
            string strQueryCondition = "";

            curPage = pager1.PageCurrent;
            // Unlike BindGridView, this keeps the page the pager moved to and returns the total
            // row count from BindAccessGrid.
            return BindAccessGrid(tableName, strQueryField, strPk, strQueryCondition);
        }

        private void asm_assetFiled_list_Load(object sender, EventArgs e)
        {
            // The first row, selected automatically by the initial bind, is cleared so no record
            // starts highlighted.
            if (dataGridView1.Rows.Count > 0)
            {
                dataGridView1.Rows[0].Selected = false;
            }

            SetControlStyle scs = new SetControlStyle();
            scs.SetGridViewStyle(ref dataGridView1);

        }

    }
}
