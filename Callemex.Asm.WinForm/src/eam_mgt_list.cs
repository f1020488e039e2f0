/*
 * Lists asset records in a paged grid with a search panel, per-row edit, delete and split links,
 * and batch actions that work on a selection kept across pages. The constructor reads the page
 * parameters from HomeForm.pageParams, fixes a status clause from operType, and binds the first
 * page. GetQueryClause builds one filter from the search panel, the advanced-query clause and the
 * status clause. BindGridView and pager1_EventPaging both feed that filter to BindAccessGrid,
 * which loads one page, re-ticks rows remembered in htIds and refreshes the totals. htIds maps
 * each selected assetId to "id,code,occupied,frozen,quantity". Checkbox clicks and the page and
 * all checkboxes fill it, the batch buttons read it, and ClearSelection empties it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Callemex.SysLogin.WinForm;
using Callemex.Utils;
using Callemex.DEV_RAPI;
using Callemex.Asm.Message;
using Callemex.UserControlPager;
using Callemex.SysLogin;
using Callemex.Message;
using Callemex.Interface;
using Callemex.SysDictionary;

namespace Callemex.Asm.WinForm
{
    /// <summary>
    /// 资产信息维护
    /// </summary>
    public partial class eam_mgt_list : System.Windows.Forms.Form
    {
        AssetBLL assetBLL = new AssetBLL();
        #region 页面传入参数
        /// <summary>
        /// 操作标志
        /// </summary>
        string _operType = string.Empty;
        /// <summary>
        /// SetStatusClause reads this value. It overrides the page parameter only when it is
        /// non-empty and the page parameters already contain an operType key. Object initializers
        /// run after the constructor, so a value set that way is still empty during the first
        /// SetStatusClause call.
        /// </summary>
        public string operType
        {
            get { return _operType; }
            set { this._operType = value; }
        }

        /// <summary>
        /// 清空条件标志
        /// </summary>
        string _clearquery = string.Empty;
        /// <summary>
        /// ClearQueryClause reads this value. Like operType, it replaces the page parameter only
        /// when the key already exists and this value is non-empty.
        /// </summary>
        public string clearquery
        {
            get { return _clearquery; }
            set { this._clearquery = value; }
        }

        /// <summary>
        /// 菜单ID，用于获取当前用户菜单按钮权限
        /// </summary>
        string _menuId = string.Empty;
        public string menuId
        {
            get { return _menuId; }
            set { this._menuId = value; }
        }
        #endregion
        #region 创建的初始变量
        /// <summary>
        /// 界面传入的参数
        /// </summary>
        System.Collections.Hashtable htParams = new System.Collections.Hashtable();

        /// <summary>
        /// 界面查询语句
        /// </summary>
        string strQueryClause = string.Empty;
        /// <summary>
        /// 资产状态查询语句
        /// </summary>
        string strStatusClause = string.Empty;

        /// <summary>
        /// 记录当前刷新数据选择的资产Id号
        /// </summary>
        System.Collections.Hashtable htIds = new System.Collections.Hashtable();
        #endregion
        /// <summary>
        /// 菜单加载方法
        /// </summary>
        public eam_mgt_list()
        {
            // The grid columns and pickers must exist before the handlers and bindings below touch
            // them.
            InitializeComponent();
            // The pickers' DropDown also switches them to the visible date format. If the user
            // opens the calendar and keeps the shown date, ValueChanged never fires, so without
            // this the field would stay blank and no date filter would apply.
            dtpRegStart.DropDown += dtpRegStart_ValueChanged;
            dtpRegEnd.DropDown += dtpRegEnd_ValueChanged;
            // Only the designer's columns are shown, each bound by its DataPropertyName. Extra
            // result columns from the query do not become visible columns.
            dataGridView1.AutoGenerateColumns = false;

            //初始化下拉菜单
            initComBoxControl();
            
            try
            {
                // The page parameters are a query-string-like text. Each pair is split on '&' and
                // then '=', and its key and value are stored in htParams.
                string strParams = HomeForm.pageParams;
                if (!string.IsNullOrEmpty(strParams))
                {
                    htParams.Clear();

                    // For example, "operType=2&clearquery=1" gives htParams { operType: "2",
                    // clearquery: "1" }.
                    string[] arrParams = strParams.Split('&');
                    for (int i = 0; i < arrParams.Length; i++)
                    {
                        string[] key_value = arrParams[i].Split('=');
                        // A repeated key makes Hashtable.Add throw, and so does a pair with no '='
                        // (key_value[1] is out of range). The catch below then shows the error,
                        // and the status clause and first bind are skipped.
                        htParams.Add(key_value[0], key_value[1]);
                    }
                }

                //设置查询语句--资产状态
                SetStatusClause();
                // Runs after SetStatusClause, so the first bind already uses both the status
                // clause and any cleared advanced clause.
                ClearQueryClause();

                //绑定主界面GirdView数据
                BindGridView();
            }
            catch (Exception ex)
            {
                // Construction still finishes after a failure here, leaving an empty grid and only
                // the message box as the signal.
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 初始化下拉菜单
        /// </summary>
        private void initComBoxControl()
        {
            try
            {
                AssetBLL assetBLL = new AssetBLL();
                DictionaryInterface dictInter = new DictionaryInterface();
                List<DictLib> assetType = new List<DictLib>();

                //绑定资产类别
                dictInter.BindComboBox(ref cbAssetType, "003", true,"---请选择---");

                //购置日期 默认日期为空
                this.dtpRegStart.Format = DateTimePickerFormat.Custom;
                // Two spaces as the custom format make the picker show nothing. GetQueryClause
                // trims its Text to an empty string, so no purchase-date filter applies until the
                // user picks a date and the ValueChanged/DropDown handler switches to yyyy-MM-dd.
                this.dtpRegStart.CustomFormat = "  ";
                this.dtpRegEnd.Format = DateTimePickerFormat.Custom;
                this.dtpRegEnd.CustomFormat = "  ";
            }
            catch (Exception ex)
            {
                // Any failure here, such as the dictionary load, is only reported. The combo may
                // then hold no DictLib item, and GetQueryClause casts SelectedItem to one.
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 设置查询语句--资产状态
        /// </summary>
        private void SetStatusClause()
        {
            //操作标志
            if (htParams.ContainsKey("operType")&&!string.IsNullOrEmpty(_operType))
            {
                // Copies the property into the page parameters so the switch below and later reads
                // of htParams["operType"] in mgtSearch and btnRelevanceAsset all see the same
                // value.
                htParams["operType"] = operType;
            }

            if (htParams.ContainsKey("operType"))
            {
                // Each operType value picks a fixed status restriction; "1" and "8" give the same
                // clause. An unknown value, or no operType key, leaves strStatusClause empty, so
                // only the panel filters apply. The $$...$$ placeholders are passed through
                // unchanged to AssetBLL.GetAssetListSQL.
                switch (htParams["operType"].ToString())
                {
                    case "1"://查询所有
                        strStatusClause = "$$assetStatus$$ NOT IN ('001005')";
                        break;
                    case "2"://领用
                       
                        strStatusClause = "$$status$$='001001' ";
                        break;
                    case "3":
                        //借用入库
                        strStatusClause = "$$status$$ IN ('001002') ";
                        break;
                    case "4":
                        //归还入库
                        strStatusClause = "$$status$$ IN ('001002','001001') ";
                        break;
                    case "5":
                        //借用归还
                        strStatusClause = "$$status$$ IN ('001002','001003') ";
                        break;
                    case "6"://报修
                        strStatusClause = "$$status$$ IN ('001001','001002','001003','001006') ";
                        break;
                    case "7"://报废
                        strStatusClause = "$$status$$ NOT IN ('001004','001005','001006') ";
                        break;
                    case "8"://查询所有状态为：在库，使用，借用
                        strStatusClause = "$$assetStatus$$ NOT IN ('001005')";
                        break;
                }
            }
        }

        /// <summary>
        /// 清空查询界面语句--置空strQueryClause
        /// </summary>
        private void ClearQueryClause()
        {
            if (htParams.ContainsKey("clearquery")&&!string.IsNullOrEmpty(_clearquery))
            {
                htParams["clearquery"] = clearquery;
            }

            // Only the exact string "1" drops the advanced clause. Any other value, or no key,
            // keeps whatever mgtSearch stored, so btnClear leaves the advanced filter in place
            // unless the page was opened with clearquery=1.
            if (htParams.ContainsKey("clearquery") && htParams["clearquery"].ToString().Equals("1"))
            {
                strQueryClause = string.Empty;
            }
        }
         
        /// <summary>
        /// 绑定GirdView数据    各种查询绑定
        /// </summary>
        private void BindGridView()
        {
            try
            {
                AssetBLL assetBLL = new AssetBLL();
                MsQuery query = new MsQuery();
                query = GetQueryClause();
                // Every fresh search goes back to page one with 20 rows per page, whatever page
                // the pager showed before.
                pager1.PageCurrent = 1;
                pager1.PageSize = 20;
                pager1.Bind();

                // AssetBLL turns the composed filter into the table expression handed to the
                // paging query as its table name. All filtering therefore happens there, and
                // strQueryCondition stays empty.
                MsQuery queryClause = GetQueryClause();
                string strTableName = assetBLL.GetAssetListSQL(queryClause);
                string strQueryField = "*";
                // The paging query orders and pages on assetCode. Rows stay on stable pages only
                // if asset codes are unique.
                string strPk = "assetCode";
                string strQueryCondition = "";

                // The total row count that BindAccessGrid returns is ignored here. Only the paging
                // event hands it back to the pager.
                BindAccessGrid(strTableName, strQueryField, strPk, strQueryCondition);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }

        /// <summary>
        ///  初始化girdView界面
        ///  根据资产是否在相同是否占用和资产数量设置拆分和删除按钮的状态
        /// </summary>
        private void initGridView()
        {
            try
            {
                int dataRow = dataGridView1.Rows.Count;

                int quantity = 0;
                string strisZhanyong = string.Empty;
                string strisFroze = string.Empty;
                string strAssetCode = string.Empty;

                DataGridViewLinkCell linkDelete = null;

                DataGridViewLinkCell linkSplit = null;

                for (int i = 0; i < dataRow; i++)
                {
                    try
                    {
                        quantity = Convert.ToInt32(dataGridView1.Rows[i].Cells["quantity"].Value.ToString());
                    }
                    catch
                    {
                        quantity = 0;
                    }

                    strAssetCode = dataGridView1.Rows[i].Cells["assetCode"].Value.ToString();//编号
                    strisZhanyong = dataGridView1.Rows[i].Cells["isZhanyong"].Value.ToString();//是否占用
                    strisFroze = dataGridView1.Rows[i].Cells["isFrozen"].Value.ToString();//是否冻结
                    linkDelete = dataGridView1.Rows[i].Cells["delete"] as DataGridViewLinkCell;//删除
                    linkSplit = dataGridView1.Rows[i].Cells["split"] as DataGridViewLinkCell;//拆分

                    if (!strisZhanyong.Equals("051001") && !strisFroze.Equals("051001"))//如果被占用不能删除
                    {
                        int intIndex = strAssetCode.IndexOf('-');//数量大于零 并且扩容或者副签 不能拆分
                        
                        if (Convert.ToInt32(Convert.ToDouble(quantity)) > 1 && intIndex < 0)
                        {
                            //数量大于1 不是副签 可以拆分
                        }
                        else
                        {
                            linkSplit.LinkColor = Color.Gray;
                            linkSplit.ReadOnly = true;//只读
                            linkSplit.ActiveLinkColor = Color.Red;
                        }
                    }
                    else//占用不能删除
                    {
                        linkDelete.LinkColor = Color.Gray;
                        linkDelete.ReadOnly = true;//只读
                    }
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            } 
        }

        /// <summary>
        /// 新增资产
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAddNew_Click(object sender, EventArgs e)
        {
            //窗体实例化，调用重载函数
            AddNew();
        }

        /// <summary>
        /// 新增资产
        /// </summary>
        public void AddNew()
        {
            //实体化
            eam_mgt_edit frm = null;
            // Three empty arguments open the edit form with no asset id, which this list uses for
            // creating a new asset; the "修改" link passes the id instead.
            frm = new eam_mgt_edit("", "", "");

            // The edit form can raise rl to make this list rebind while it is still open. The
            // BindGridView after ShowDialog refreshes once more when it closes.
            frm.rl += new eam_mgt_edit.ReturnListid(BindGridView);
            Rectangle screenArea;
            screenArea = System.Windows.Forms.Screen.GetWorkingArea(this);
            // The dialog takes 80% of the working-area height of the screen showing this form; a
            // 1040-pixel working area gives 832.
            frm.Height = (int)(screenArea.Height * 0.8);
           
            if (null != frm)
            {
                // ShowDialog blocks until the form closes, so the Dispose and rebind run only
                // afterwards.
                frm.ShowDialog();
                frm.Dispose();
            }

            //修改完之后刷新Gride,显示修改资产
            BindGridView();
        }

        /// <summary>
        /// 资产列表编辑：修改、删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 for header clicks, which are ignored.
            if (e.RowIndex >= 0)
            {
                Rectangle screenArea;
                screenArea = System.Windows.Forms.Screen.GetWorkingArea(this);

                AssetBLL assetBll = new AssetBLL();
                MsResult msResult = new MsResult();
                DataGridViewColumn dvc = dataGridView1.Columns[e.ColumnIndex];
                string lblValue = string.Empty;
                string strAssetId = string.Empty;
                string strAssetCode = string.Empty;
                string strIsZhanyong = string.Empty;
                string strIsFroze = string.Empty;
                string strQuantity = string.Empty;

                // These five cells are read for every content click, so each bound row must carry
                // assetId, assetCode, the occupied and frozen codes, and quantity. A null value
                // there throws before any column branch is reached.
                strAssetId = dataGridView1.Rows[e.RowIndex].Cells["assetId"].Value.ToString();
                strAssetCode = dataGridView1.Rows[e.RowIndex].Cells["assetCode"].Value.ToString();
                strIsZhanyong = dataGridView1.Rows[e.RowIndex].Cells["isZhanYongCode"].Value.ToString();
                strIsFroze = dataGridView1.Rows[e.RowIndex].Cells["isFrozenCode"].Value.ToString();
                strQuantity = dataGridView1.Rows[e.RowIndex].Cells["quantity"].Value.ToString();

                // The link columns are edit, delete, split and the asset code. The asset code
                // cell's value is the code itself, so it matches none of the three labels and
                // falls through to the final branch, which opens eam_mgtframe_view for the asset.
                if (dvc is DataGridViewLinkColumn)
                {
                    lblValue = (dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value ?? ((DataGridViewLinkColumn)dvc).Text).ToString();  //查看（Mono 的链接格不给出列文字）

                    // A dash anywhere in the code marks an expansion or secondary-label asset. The
                    // split branch tests it with dashIndex < 0 and dashIndex > 0.
                    int dashIndex = strAssetCode.IndexOf('-');
                    int quantity = 0;

                    try
                    {
                        // A non-integer quantity such as "2.5" or an empty value counts as 0,
                        // which makes the asset unsplittable.
                        quantity = Convert.ToInt32(strQuantity);
                    }
                    catch
                    {
                        quantity = 0;
                    }

                    if (lblValue.Equals("修改"))
                    {
                        // The value "051001" in either the occupied or the frozen code blocks
                        // edit, delete and split alike. The grid's CellPainting only greys the
                        // links, so this check is what actually prevents the action.
                        if (!strIsZhanyong.Equals("051001") && !strIsFroze.Equals("051001"))
                        {
                            //获取ID号然后绑定到编辑页面
                            eam_mgt_edit medt = new eam_mgt_edit(strAssetId, "", "");
                            medt.rl += new eam_mgt_edit.ReturnListid(BindGridView);

                            if (null != medt)
                            {
                                medt.Height = (int)(screenArea.Height * 0.8);
                                medt.ShowDialog();
                                medt.Dispose();
                            }
                        }
                        else
                        {
                            MessageBox.Show("资产被占用或冻结不可修改！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    else if (lblValue.Equals("删除"))
                    {
                        if (!strIsZhanyong.Equals("051001") && !strIsFroze.Equals("051001"))
                        {
                            //验证当前资产是否有扩容或者副签资产
                            string msg = assetBll.ValidateIsContainExpandOrSignature(strAssetId);
                            // An empty message from ValidateIsContainExpandOrSignature allows
                            // deletion. Any text means the asset still has expansion or secondary
                            // assets, and deletion is refused with a fixed message rather than the
                            // returned one.
                            if (string.IsNullOrEmpty(msg))
                            {
                                //某个资产删除
                                if (DialogResult.Yes == MessageBox.Show("确定要删除该条记录？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                                {
                                    msResult = assetBll.DeleteAsset(strAssetId);
                                    MessageBox.Show(msResult.resultMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                                // The grid rebinds whether or not the user confirmed, so a
                                // declined delete still reloads the page and drops back to page
                                // one.
                                BindGridView();
                            }
                            else
                            {
                                msResult.resultNum = "-1";
                                msResult.resultMsg = "此资产是主资产，请选删除它的扩容资产和副签资产！";
                                MessageBox.Show(msResult.resultMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                        else
                        {
                            MessageBox.Show("资产被占用或冻结不可删除！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    else if (lblValue.Equals("拆分"))
                    {
                        //判断是否占用或着冻结不可拆分
                        if (!strIsZhanyong.Equals("051001") && !strIsFroze.Equals("051001"))
                        {
                            // Splitting needs a quantity above 1 and a code without a dash, so an
                            // asset with quantity 3 and code "A100" qualifies while "A100-1" does
                            // not.
                            if (quantity > 1 && dashIndex < 0)
                            {
                                //判断是否超出100条限制
                                #region 判断
                                SysCryptAuthenty sysCryptAuthenty = new SysCryptAuthenty();
                                // A result of "1" skips the row-count check. Any other result
                                // counts the rows below, but only "2" combined with a count above
                                // 100 stops the split; other result codes continue to SplitAsset.
                                MsResult rs = sysCryptAuthenty.CryptValidate();
                                if (rs.resultNum.Equals("1"))//授权码正确
                                {
                                }
                                else
                                {
                                    // The count comes straight from ASM_A1 with its own fixed
                                    // filter, independent of the current grid filter.
                                    int count = Convert.ToInt32(DataAccessor.ExecuteScalar("SELECT Count(1) from ASM_A1 where  ASM_A1_70='0'"));
                                    if (rs.resultNum.Equals("2") && count > 100)
                                    {
                                        MessageBox.Show("此系统为试用版，只能增加100条资产，请联系供应商购买正式版！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        return;
                                    }
                                }
                                #endregion

                                //添加拆分按钮操作
                                msResult = assetBll.SplitAsset(strAssetId);
                                // SplitAsset's message is shown whatever the outcome, and the grid
                                // is rebound afterwards to show the new rows.
                                MessageBox.Show(msResult.resultMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                BindGridView();
                            }
                            else if (!(quantity > 1))
                            {
                                MessageBox.Show("资产数量不大于1，不可进行拆分!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                            else if (dashIndex > 0)
                            {
                                MessageBox.Show("副签资产不可拆分！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                        }
                        else
                        {
                            MessageBox.Show("资产被占用或冻结不可拆分！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    else
                    {
                        // Reached by clicking the asset code link. The view dialog is 80% of the
                        // working-area height and 65% of its width, e.g. 1040×1920 gives 832×1248.
                        eam_mgtframe_view medt = null;
                        medt = new eam_mgtframe_view(strAssetId);

                        if (null != medt)
                        {
                            medt.Height = (int)(screenArea.Height * 0.8);
                            medt.Width = (int)(screenArea.Width * 0.65);
                            medt.ShowDialog();
                            medt.Dispose();
                        }

                    }
                }
                else if (dvc is DataGridViewCheckBoxColumn)
                {
                    DataGridViewCheckBoxCell cell = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewCheckBoxCell;
                    // The click arrives before the checkbox value is committed.
                    // EditedFormattedValue already reflects the toggled state, as the string
                    // "True" or "False", while Value still holds the old "1"/"0".
                    string checkedText = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue.ToString();
                    if (checkedText.Equals("True"))
                    {
                        if (!htIds.Contains(strAssetId))
                        {

                            // The value is five comma-separated fields: id, code, occupied code,
                            // frozen code, quantity. ValidateIsCanOperate, getAssetsIsUnFrozen and
                            // btnRelevanceAsset read them by position, so none of these fields may
                            // itself contain a comma.
                            htIds.Add(strAssetId, strAssetId + "," + strAssetCode + "," + strIsZhanyong + "," + strIsFroze + "," + strQuantity);
                        }
                    }
                    else if (checkedText.Equals("False"))
                    {
                        if (htIds.Contains(strAssetId))
                        {
                            htIds.Remove(strAssetId);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// DataGridView单元格展示之前触发的事件（CellPainting）|判断启用和禁用显示图标
        /// 更进界面的占用实现删除Link和拆分Link的不可用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView1_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Header rows are painted with RowIndex -1 and have no link cells.
            if (e.RowIndex < 0) return;

            DataGridViewRow row = dataGridView1.Rows[e.RowIndex];
            DataGridViewLinkCell linkEdit = dataGridView1.Rows[e.RowIndex].Cells["edit"] as DataGridViewLinkCell;
            DataGridViewLinkCell linkDelete = dataGridView1.Rows[e.RowIndex].Cells["delete"] as DataGridViewLinkCell;
            DataGridViewLinkCell linkSplit = dataGridView1.Rows[e.RowIndex].Cells["split"] as DataGridViewLinkCell;
            // Any exception while reading or styling the row, such as a null cell value, is
            // swallowed so that painting continues for the other cells.
            try
            {
                string strAssetCode = row.Cells["assetCode"].Value.ToString();
                string strIsZhanyong = row.Cells["isZhanYongCode"].Value.ToString();
                string strIsFroze = row.Cells["isFrozenCode"].Value.ToString();
                string strQuantity = row.Cells["quantity"].Value.ToString();

                // As in the click handler, a dash in the asset code marks an expansion or
                // secondary asset.
                int strIndex = strAssetCode.IndexOf('-');
                int intQuantity = 0;

                try
                {
                    intQuantity = Convert.ToInt32(strQuantity);
                }
                catch
                {
                    intQuantity = 0;
                }

                if (strIsZhanyong.Equals("051001") || strIsFroze.Equals("051001"))
                {
                    // Columns 1, 2 and 3 are edit, delete and split, in the order the designer
                    // adds them. Painting any one of them greys all three, so moving these columns
                    // means changing these indices and the == 3 tests below.
                    if (e.ColumnIndex == 1|| e.ColumnIndex == 3||e.ColumnIndex == 2)//如果修改是灰色的 就默认修改和删除和拆分都失效了
                    {
                        //禁用
                        linkEdit.LinkColor = Color.Gray;
                        linkEdit.ReadOnly = true;//只读
                        linkEdit.ToolTipText = "资产被占用不可修改！";

                        linkDelete.LinkColor = Color.Gray;
                        linkDelete.ReadOnly = true;//只读
                        linkDelete.ToolTipText = "资产被占用不可删除！";

                        linkSplit.LinkColor = Color.Gray;
                        linkSplit.ReadOnly = true;//只读
                        linkSplit.ToolTipText = "资产被占用不可拆分！";
                    }
                }
                else
                {
                    // For unblocked rows only the split link (column 3) is ever greyed. Edit and
                    // delete stay active, and their real checks happen on click.
                    if (strIndex > 0)//注释:判断扩容副签(带有-的都为扩容副签资产)
                    {
                        if (e.ColumnIndex == 3)
                        {
                            if (e.ColumnIndex == 3)
                            {
                                linkSplit.LinkColor = Color.Gray;
                                linkSplit.ReadOnly = true;//只读
                                linkSplit.ToolTipText = "副签资产不可拆分！";
                            }
                        }
                    }
                    else if (!(intQuantity > 1))
                    {
                        // Quantity 1, 0, or an unparsable value all disable splitting.
                        if (e.ColumnIndex == 3)
                        {
                            linkSplit.LinkColor = Color.Gray;
                            linkSplit.ReadOnly = true;//只读
                            linkSplit.ToolTipText = "资产数量不大于1，不可进行拆分！";
                        }
                    }
                }
            }
            catch
            {
                
            }
        }

        /// <summary>
        /// 批量删除资产
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDeleteBatch_Click(object sender, EventArgs e)
        {
            //获取选择资产信息
            string selectedIds = GetSelectedId();
            // GetSelectedId draws on htIds, so selections made on other pages count too, not just
            // ticked rows on this page.
            if (string.IsNullOrEmpty(selectedIds))
            {
                MessageBox.Show("请勾选要删除的记录！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            //验证是否是占用或者冻结的资产
            string msg = ValidateIsCanOperate(htIds);
            // A non-empty result lists the blocking asset codes, e.g. "[A001]、[A007]", which goes
            // straight into the warning.
            if (string.IsNullOrEmpty(msg))
            {
                // The count in the prompt is the number of comma-separated ids, e.g. "12,15,31"
                // gives 3.
                int rowCount = selectedIds.Split(new Char[] { ',' }).Length;
                if (DialogResult.Yes == MessageBox.Show("确定要删除选中的" + rowCount + "条记录？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    AssetBLL assetBll = new AssetBLL();
                    // All selected ids go to DeleteAssets in one call. Unlike the single-row
                    // delete, this path does not run the expansion/secondary-asset check first.
                    MsResult msResult = assetBll.DeleteAssets(selectedIds);
                    MessageBox.Show(msResult.resultMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    BindGridView();
                }
            }
            else
            {
                MessageBox.Show("资产" + msg + "被占用或冻结，不可删除！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            //删除之后的Id数组
            ClearSelection();
        }

        /// <summary>
        /// 导出Excel资产文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExportExcel_Click(object sender, EventArgs e)
        {
            string selectedIds = GetSelectedId();
            string strClause = string.Empty;

            if (!string.IsNullOrEmpty(selectedIds))
            {
                // The selected ids become an IN list on ASM_A1_10; "12,15" yields "1=1 AND
                // ASM_A1_10 IN (12,15)".
                strClause = "1=1 AND ASM_A1_10 IN (" + selectedIds + ")";
            }
            else
            {
                MessageBox.Show("请勾选要导出的资产！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            excel_export_edit frm = null;
            Rectangle screenArea;
            screenArea = System.Windows.Forms.Screen.GetWorkingArea(this);

            // The export form gets a fixed code and the clause; an empty selection never reaches
            // it.
            frm = new excel_export_edit("090001", strClause);

            if (null != frm)
            {
                frm.Height = (int)(screenArea.Height * 0.8);
                frm.ShowDialog();
                frm.Dispose();
            }
        }

        /// <summary>
        /// 获取Hashtable中选择的Id
        /// </summary>
        /// <returns>选定行的Id集合</returns>
        private string GetSelectedId()
        {
            string selectedIds = string.Empty;
            StringBuilder sb = new StringBuilder();

            if (htIds != null && htIds.Count > 0)
            {
                // Hashtable enumeration order is unspecified, so the ids come out in no particular
                // order, not in the order they were ticked.
                foreach (DictionaryEntry entry in htIds)
                {
                    sb.Append(string.IsNullOrEmpty(sb.ToString()) ? entry.Key.ToString() : "," + entry.Key.ToString());
                }
                // The builder never adds a leading or trailing comma, so this Trim does not change
                // the result; two ids 12 and 15 give "12,15".
                selectedIds = sb.ToString().Trim(new Char[] { ',' });
            }

            return selectedIds;
        }

        /// <summary>
        /// 清空选择的行
        /// </summary>
        private void ClearSelection()
        {
            //清空选择行
            int dvCount = dataGridView1.Rows.Count;
            DataGridViewCheckBoxCell cell = null;
            for (int i = 0; i < dvCount; i++)
            {
                cell = dataGridView1.Rows[i].Cells["isSelected"] as DataGridViewCheckBoxCell;
                // EditedFormattedValue is read so that a box ticked but not yet committed is also
                // cleared.
                string selectValue = dataGridView1.Rows[i].Cells["isSelected"].EditedFormattedValue.ToString();
                if (selectValue.Equals("True"))
                {
                    // The column's FalseValue is "0", so writing "0" unticks the box.
                    cell.Value = "0";
                }
            }

            // These assignments raise CheckedChanged when the box was ticked. chkAllPage's handler
            // unticks the current page and removes its ids, and chkAll's handler clears htIds; the
            // final Clear also covers the case where neither was ticked.
            chkAllPage.Checked = false;
            chkAll.Checked = false;
            htIds.Clear();
        }

        /// <summary>
        /// 资产对象是否被占用或冻结
        /// </summary>
        /// <param name="htIds">要操作的集合</param>
        /// <returns>被占用或冻结的资产编号，没有则返回空</returns>
        private string ValidateIsCanOperate(System.Collections.Hashtable htIds)
        {
            string rtnValue = string.Empty;
            StringBuilder sb = new StringBuilder();
            if (htIds != null && htIds.Count > 0)
            {
                string[] values = null;
                foreach (DictionaryEntry entry in htIds)
                {
                    // Field 2 is the occupied code and field 3 the frozen code; "051001" in either
                    // marks the asset as blocked.
                    values = entry.Value.ToString().Split(new Char[] { ',' });
                    if (values[2].ToString().Equals("051001") || values[3].Equals("051001"))
                    {
                        string assetCode = values[1].ToString();
                        // Codes are bracketed and joined with "、", e.g. "[A001]、[A007]". The Trim
                        // below only strips a stray leading or trailing separator.
                        sb.Append(string.IsNullOrEmpty(sb.ToString()) ? "[" + assetCode + "]" : "、[" + assetCode + "]");
                    }
                }
                rtnValue = sb.ToString().Trim(new Char[] { '、' });
            }

            sb = null;
            return rtnValue;
        }

        private void eam_mgt_list_Load(object sender, EventArgs e)
        {
            // Clears the default highlight on the first row so no row looks selected when the form
            // opens.
            if (dataGridView1.Rows.Count > 0)
            {
                dataGridView1.Rows[0].Selected = false;
            }

            // The shared style helper takes the grid by ref and applies the common look after the
            // designer settings.
            SetControlStyle css = new SetControlStyle();
            css.SetGridViewStyle(ref dataGridView1);
        }

        /// <summary>
        /// 高级查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnQuery_Click(object sender, EventArgs e)
        {
            mgtSearch();
        }

        public void mgtSearch()
        {
            eam_mgtquery_search frm = null; ;
            // Nothing happens unless the page parameters contain operType, because the advanced
            // search form needs it.
            if (htParams.ContainsKey("operType"))
            {
                frm = new eam_mgtquery_search("1", htParams["operType"].ToString(), "");

                Rectangle screenArea;
                screenArea = System.Windows.Forms.Screen.GetWorkingArea(this);
                if (null != frm)
                {
                    frm.Height = (int)(screenArea.Height * 0.8);
                    // Only OK replaces the advanced clause and rebinds; cancelling keeps the
                    // previous filter and grid.
                    if (DialogResult.OK == frm.ShowDialog())
                    {
                        // Once stored, the advanced clause takes the place of the operType status
                        // clause in GetQueryClause until ClearQueryClause empties it.
                        strQueryClause = frm.strClause;
                        BindGridView();
                    }
                    frm.Dispose();
                }
            }
        }

        /// <summary>
        /// 资产相关操作  -  根据表格界面编辑操作生产新的资产对象
        /// 在母单中生产的要保存母单的ID编号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRelevanceAsset_Click(object sender, EventArgs e)
        {
            if (htIds.Count > 0)
            {
                if (htIds.Count > 0)
                {
                    // Exactly one selected asset is required; the selection may come from any
                    // page, because htIds spans pages.
                    if (htIds.Count == 1)
                    {
                        string[] event_value = null;
                        // With a single entry, the loop just fetches its five fields.
                        foreach (DictionaryEntry entry in htIds)
                        {
                            event_value = entry.Value.ToString().Split(new Char[] { ',' });
                        }

                        // The checks run in order: dash in the code, occupied, frozen, then
                        // quantity above 1. The first failure is the only message shown.
                        if (event_value[1].IndexOf('-') > 0)//副签或扩容不能进行相关资产操作
                        {
                            MessageBox.Show("副签或扩容资产不能再进行相关资产操作!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else if (event_value[2].ToString().Equals("051001"))//被占用的资产不能操作
                        {
                            MessageBox.Show("资产" + event_value[1].ToString() + "被占用，不可操作!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else if (event_value[3].ToString().Equals("051001"))//被冻结的资产不能操作
                        {
                            MessageBox.Show("资产" + event_value[1].ToString() + "被冻结，不可操作!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else if (Convert.ToInt16(event_value[4].ToString()) > 1)
                        {
                            MessageBox.Show("只有数量为1的资产才能进行相关资产操作!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else
                        {
                            // The expand form gets the asset id and the current operType; the list
                            // rebinds only after it closes.
                            eam_expand_edit frm = null;
                            frm = new eam_expand_edit(event_value[0], htParams["operType"].ToString());//序号 和 操作状态

                            if (null != frm)
                            {
                                Rectangle screenArea;
                                screenArea = System.Windows.Forms.Screen.GetWorkingArea(this);
                                frm.Height = (int)(screenArea.Height * 0.8);
                                frm.ShowDialog();
                                frm.Dispose();

                                //刷新
                                BindGridView();
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show("只能选择一条资产做相关资产的操作！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }

                // Runs after every outcome with a non-empty selection, including refusals, so the
                // user must tick again to retry.
                ClearSelection();
            }
            else
            {
                MessageBox.Show("请先勾选要生成相关资产的记录！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            // Ids come from htIds, so ticked rows on other pages are printed too.
            string strId = GetSelectedId();
            // This clears highlighted grid cells only; the checkbox selection is reset separately
            // after the print dialog.
            dataGridView1.ClearSelection();
            if (!string.IsNullOrEmpty(strId))
            {
                eam_print_list frm = null;
                frm = new eam_print_list(strId);
                if (null != frm)
                {
                    frm.ShowDialog();
                    frm.Dispose();
                }
                frm = null;

                //清空选择项
                ClearSelection();
            }
            else
            {
                MessageBox.Show("请勾选要打印条码的资产！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        //页面选中
        private void chkAllPage_CheckedChanged(Object sender, EventArgs e)
        {
            int rows = dataGridView1.Rows.Count;
            bool isChecked = chkAllPage.Checked;

            DataGridViewCheckBoxCell cell = null;

            string strAssetId = string.Empty;
            string strAssetCode = string.Empty;
            string strIsZhanyong = string.Empty;
            string strIsFroze = string.Empty;
            string strQuantity = string.Empty;

            for (int i = 0; i < rows; i++)
            {
                // Every row on the current page is read, so each bound row must have the five key
                // cells filled or the loop throws part-way.
                cell = dataGridView1.Rows[i].Cells["isSelected"] as DataGridViewCheckBoxCell;
                strAssetId = dataGridView1.Rows[i].Cells["assetId"].Value.ToString();
                strAssetCode = dataGridView1.Rows[i].Cells["assetCode"].Value.ToString();
                strIsZhanyong = dataGridView1.Rows[i].Cells["isZhanYongCode"].Value.ToString();
                strIsFroze = dataGridView1.Rows[i].Cells["isFrozenCode"].Value.ToString();
                strQuantity = dataGridView1.Rows[i].Cells["quantity"].Value.ToString();
                // Ticking adds each row to htIds only if its id is missing, so repeated toggles
                // never duplicate; unticking removes only this page's ids and keeps selections
                // from other pages.
                if (isChecked)
                {
                    cell.Value = "1";
                    if (!htIds.Contains(strAssetId))
                    {
                        htIds.Add(strAssetId, strAssetId + "," + strAssetCode + "," + strIsZhanyong + "," + strIsFroze + "," + strQuantity);
                    }
                }
                else
                {
                    cell.Value = "0";
                    if (htIds.Contains(strAssetId))
                    {
                        htIds.Remove(strAssetId);
                    }
                }
            }
        }

        //全部 -- 选中则选中所有数据  记录选中已得到的数据  取消选中则清除掉Hashtable中元素
        private void chkAll_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                bool isChecked = chkAll.Checked;
                if (isChecked)//全部选中 
                {
                    AssetBLL dao = new AssetBLL();
                    MsQuery query = new MsQuery();
                    query = GetQueryClause();
                    // GetAssetList runs the full filter with no paging, so every matching asset,
                    // on every page, goes into htIds.
                    System.Data.DataSet ds = dao.GetAssetList(query);


                    if (ds != null && ds.Tables.Count > 0)
                    {
                        string strAssetId = string.Empty;
                        string strAssetCode = string.Empty;
                        string strIsZhanyong = string.Empty;
                        string strIsFroze = string.Empty;
                        string strQuantity = string.Empty;

                        foreach (System.Data.DataRow dr in ds.Tables[0].Rows)
                        {
                            strAssetId = dr["assetId"].ToString();
                            strAssetCode = dr["assetCode"].ToString();
                            strIsZhanyong = dr["dic7"].ToString();
                            strIsFroze = dr["dic3"].ToString();
                            strQuantity = dr["quantity"].ToString();

                            // dic7 and dic3 are the same fields that the grid's isZhanYongCode and
                            // isFrozenCode columns bind to, so entries added here match those
                            // added by row clicks.
                            if (!htIds.Contains(strAssetId))
                            {
                                htIds.Add(strAssetId, strAssetId + "," + strAssetCode + "," + strIsZhanyong + "," + strIsFroze + "," + strQuantity);
                            }  
                        }
                    }
                }
                else//全部不选中 要清空Hashtable
                {
                    // Unticking "all" drops the whole selection, including rows ticked one by one
                    // before.
                    htIds.Clear();
                    // If chkAllPage was ticked, this raises its handler, which unticks the current
                    // page and removes ids that are already gone.
                    chkAllPage.Checked = false;
                }

                int rows = dataGridView1.Rows.Count;

                DataGridViewCheckBoxCell cell = null;

                // Only the current page's boxes are changed here; rows on other pages are ticked
                // from htIds by SetCheckBoxSelected when those pages are bound.
                for (int i = 0; i < rows; i++)
                {
                    cell = dataGridView1.Rows[i].Cells["isSelected"] as DataGridViewCheckBoxCell;
                    if (isChecked)
                    {
                        cell.Value = "1";
                    }
                    else
                    {
                        cell.Value = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }


        private void btnRefresh_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The pager raises this when the page changes. It rebuilds the same filter from the
        /// current panel values, so editing the panel and then paging applies the new values
        /// without pressing search.
        /// </summary>
        int pager1_EventPaging(EventPagingArg e)
        {
            AssetBLL assetBLL = new AssetBLL();
            MsQuery query = new MsQuery();
            query = GetQueryClause();

            string strTableName = assetBLL.GetAssetListSQL(query);
            string strQueryField = "*";
            string strPk = "assetCode";
            string strQueryCondition = "";

            // The total row count goes back to the pager as the handler's result.
            return BindAccessGrid(strTableName, strQueryField, strPk, strQueryCondition);
        }

        /// <summary>
        /// 资产状态
        /// </summary>
        /// <returns></returns>
        private System.Collections.ArrayList GetCheckedItemsText()
        {
            System.Collections.ArrayList rtn = new System.Collections.ArrayList();

            // Items are returned in list order, not in the order they were checked; with none
            // checked the list is empty and no status filter is added.
            if (chkbox.CheckedItems.Count != 0)
            {
                for (int i = 0; i < this.chkbox.Items.Count; i++)
                    if (this.chkbox.GetItemChecked(i)) rtn.Add(this.chkbox.Items[i].ToString());
            }

            return rtn;
        }

        /// <summary>
        /// Shared by ValueChanged and, from the constructor, by DropDown. Both replace the blank
        /// format with a visible date so the picker's Text becomes a usable filter value.
        /// </summary>
        private void dtpRegStart_ValueChanged(object sender, EventArgs e)
        {
            this.dtpRegStart.Format = DateTimePickerFormat.Custom;
            this.dtpRegStart.CustomFormat = "yyyy-MM-dd";
        }

        private void dtpRegEnd_ValueChanged(object sender, EventArgs e)
        {
            this.dtpRegEnd.Format = DateTimePickerFormat.Custom;
            this.dtpRegEnd.CustomFormat = "yyyy-MM-dd";
        }

        /// <summary>
        /// 获取界面查询查询条件
        /// </summary>
        /// <returns></returns>
        private MsQuery GetQueryClause()
        {
            // The filter is rebuilt from the controls on every call, so the grid, the paging
            // event, chkAll and the totals all see the same conditions at the moment they run.
            MsQuery query = new MsQuery();

            string strAssetCode = txtAssetCode.Text;
            string strAssetName = txtAssetName.Text;
            string strOperateUserId = txt_hidUserId.Text;
            string strOperateDeptId = txt_hidDeptId.Text;
            string strCategory = txt_hidCategory.Text;
            // Assumes the combo always has a DictLib selected. An empty dictValue adds no
            // asset-type condition.
            string strAssetType = ((DictLib)cbAssetType.SelectedItem).dictValue;

            // A picker still showing the blank format gives an empty string here, so it adds no
            // date bound.
            string strStart = dtpRegStart.Text.Trim();
            string strEnd = dtpRegEnd.Text.Trim();
           

            System.Collections.ArrayList al = GetCheckedItemsText();//资产状态
            string[] statusNames = (string[])al.ToArray(typeof(string));
            System.Collections.ArrayList statusCodes = new System.Collections.ArrayList();
            string queryCondition = " 1=1 ";//查询条件Sql

            // Each checked label maps to a fixed status code; ticking 在库 and 借用 gives 001001 and
            // 001003.
            foreach (string item in statusNames)
            {
                if (item.Equals("在库"))
                {
                    statusCodes.Add("001001");
                }
                else if (item.Equals("使用"))
                {
                    statusCodes.Add("001002");
                }
                else if (item.Equals("借用"))
                {
                    statusCodes.Add("001003");
                }
                else if (item.Equals("维修"))
                {
                    statusCodes.Add("001004");
                }
                else if (item.Equals("处置"))
                {
                    statusCodes.Add("001005");
                }
                else if (item.Equals("待处置"))
                {
                    statusCodes.Add("001006");
                }
            }

            // The codes are joined with commas, e.g. "001001,001003".
            string strList = string.Join(",", (string[])statusCodes.ToArray(typeof(string)));//资产状态集合
            if (!string.IsNullOrEmpty(strList))
            {
                // Replacing each comma with ',' and adding outer quotes yields
                // ('001001','001003').
                strList = strList.Replace(",", "\',\'");
                queryCondition = queryCondition + " AND $$status$$ in (\'" + strList + "\')";//资产状态
            }

            if (!string.IsNullOrEmpty(strAssetCode))
            {
                // Single quotes in the typed code are doubled so the text stays inside its SQL
                // string literal; "O'Neil" becomes O''Neil inside '%...%'.
                queryCondition = queryCondition + "AND $$assetCode$$ LIKE \'%" + strAssetCode.Replace("'", "''") + "%' ";//资产编号
            }

            if (!string.IsNullOrEmpty(strAssetName))
            {
                queryCondition = queryCondition + "AND $$assetName$$ LIKE \'%" + strAssetName.Replace("'", "''") + "%' ";//资产名称
            }

            if (!string.IsNullOrEmpty(strOperateUserId))
            {
                // The hidden id fields hold the picker's comma-separated id list as is, and it is
                // inserted directly inside IN (...).
                queryCondition = queryCondition + "AND $$useUserId$$ IN (" + strOperateUserId + ") ";//资产使用人ID
            }

            if (!string.IsNullOrEmpty(strOperateDeptId))
            {
                queryCondition = queryCondition + "AND $$useDeptId$$ IN (" + strOperateDeptId + ") ";//资产使用部门ID
            }

            if (!string.IsNullOrEmpty(strCategory))
            {
                queryCondition = queryCondition + "AND $$category$$ IN (" + strCategory + ")";//资产分类
            }

            if (!string.IsNullOrEmpty(strAssetType))
            {
                queryCondition = queryCondition + "AND $$assetType$$ IN (\'" + strAssetType + "\')";//资产类别
            }

            // With both dates the range is inclusive at both ends; with one date only that bound
            // applies.
            if (!string.IsNullOrEmpty(strStart) && !string.IsNullOrEmpty(strEnd))//购置日期
            {
                queryCondition = queryCondition + "AND $$insDt$$>=\'" + strStart + "\' AND $$insDt$$<=\'" + strEnd + "\' ";
            }
            else
            {
                if (!string.IsNullOrEmpty(strStart))//开始日期
                {
                    queryCondition = queryCondition + "AND $$insDt$$>=\'" + strStart + "\' ";
                }
                if (!string.IsNullOrEmpty(strEnd))//结束日期
                {
                    queryCondition = queryCondition + "AND $$insDt$$<=\'" + strEnd + "\' ";
                }
            }

            // The query always targets ASM_A1 with a fixed range type; only queryText varies
            // between calls.
            query.tableName = "ASM_A1";
            query.rangType = "028001";

            // The advanced clause comes first, when one is set.
            string advancedClause = strQueryClause;
            // The operType status clause is used only when no advanced clause is set; the advanced
            // search form receives operType and supplies its own status restriction.
            string statusClause = string.IsNullOrEmpty(strQueryClause) ? strStatusClause : "";

            // The joining " AND " is added only when one of the leading clauses is present. With
            // neither, queryText is just " 1=1 ..."; with the status clause it becomes
            // "$$assetStatus$$ NOT IN ('001005') AND  1=1 ...".
            if (strQueryClause == "" && statusClause == "")
            {
                query.queryText = advancedClause + statusClause + queryCondition;
            }
            else
            {
                query.queryText = advancedClause + statusClause + " AND " + queryCondition;
            }

            return query;
        }

        /// <summary>
        /// 绑定Gride
        /// </summary>
        /// <param name="strTableName">查询表</param>
        /// <param name="strQueryField">查询列名</param>
        /// <param name="strPk">主键</param>
        /// <param name="strQueryCondition">查询条件</param>
        protected int BindAccessGrid(string strTableName, string strQueryField, string strPk, string strQueryCondition)
        {
            // The page number and size come from the pager. BindGridView resets them to 1 and 20
            // first, while paging events keep the page the user moved to.
            PageParams pageParams = new PageParams();
            pageParams.PageSize = pager1.PageSize;
            pageParams.PageIndex = pager1.PageCurrent;
            pageParams.TableName = strTableName;
            pageParams.QueryFieldName = strQueryField;
            pageParams.QueryCondition = strQueryCondition;
            pageParams.PrimaryKey = strPk;
            PageDataBLL bll = new PageDataBLL();
            DataSet ds = bll.QueryDataTable(pageParams);
            DataTable dt = ds.Tables[0];
            // Clearing the grid's source first makes it drop the old rows before it is rebound to
            // the pager's binding source.
            this.dataGridView1.DataSource = null;
            // The grid and the pager's navigator share one BindingSource, so both show the same
            // page of data.
            this.pager1.bindingSource.DataSource = dt;
            this.pager1.bindingNavigator.BindingSource = this.pager1.bindingSource;
            this.dataGridView1.DataSource = this.pager1.bindingSource;

            // Must run after binding, because only then do the new rows exist; it re-ticks rows
            // whose ids are still in htIds.
            SetCheckBoxSelected();
            // A second query computes totals over the whole filter, not just the current page.
            BindAssetsSumAndCount();
            // Raises the Refresh button's Click event after each bind.
            btnRefresh.PerformClick();//调用刷新按钮事件

            // A separate count query over the same parameters gives the pager its total.
            return bll.GetTotalCount(pageParams);
        }

        /// <summary>
        ///在翻页或者搜索界面  如果选择了CheckBox则要将其设置为选中  
        ///如果Hashtable中不包含则不要将其设置为选中  防止是选择了全部又将Hashtable数据给清空了
        /// </summary>
        private void SetCheckBoxSelected()
        {
            // With nothing selected, every box keeps its bound state and this loop is skipped.
            if (htIds != null && htIds.Count > 0)
            {
                int rowCount = dataGridView1.Rows.Count;
                System.Windows.Forms.DataGridViewCheckBoxCell chkbox = null;
                for (int i = 0; i < rowCount; i++)
                {
                    // Boxes are only ever set here, never cleared, so a freshly bound page shows
                    // exactly the remembered selections.
                    string assetId = dataGridView1.Rows[i].Cells["assetId"].Value.ToString();
                    if (htIds.Contains(assetId))
                    {
                        chkbox = dataGridView1.Rows[i].Cells["isSelected"] as System.Windows.Forms.DataGridViewCheckBoxCell;
                        chkbox.Value = "1";
                    }
                }
            }
        }

        /// <summary>
        /// 解冻  释放处于冻结的资产
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUnFrozen_Click(object sender, EventArgs e)
        {
            // The selection may span pages, because it comes from htIds.
            if (htIds.Count > 0)
            {
                string strIds = GetSelectedId();

                // Any selected asset whose frozen code is "051000" blocks the whole batch, and its
                // code is listed in the message.
                string msg = getAssetsIsUnFrozen();

                if (string.IsNullOrEmpty(msg))
                {
                    AssetBLL dao = new AssetBLL();
                    // false passed to FrozenAssetForStock requests unfreezing for all selected ids
                    // in one call.
                    MsResult msResult = dao.FrozenAssetForStock(strIds, false);
                    MessageBox.Show(msResult.resultMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    BindGridView();//刷新界面
                }
                else
                {
                    MessageBox.Show(msg + "已为解冻状态！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                // The selection is cleared whether or not the unfreeze ran.
                ClearSelection();//解冻之后清空选中的记录
            }
            else
            {
                MessageBox.Show("请勾选要解冻的资产！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 解冻判断是否是冻结资产
        /// </summary>
        /// <returns></returns>
        private string getAssetsIsUnFrozen()
        {
            string rtnValue = string.Empty;
            StringBuilder sb = new StringBuilder();
            if (htIds != null && htIds.Count > 0)
            {
                string[] values = null;
                foreach (DictionaryEntry entry in htIds)
                {
                    values = entry.Value.ToString().Split(new Char[] { ',' });
                    string assetCode = values[1].ToString();
                    // Field 3 is the frozen code. The value "051000" is what this check reports as
                    // already unfrozen, and any other value is let through.
                    if (values[3].Equals("051000"))
                    {
                        sb.Append(string.IsNullOrEmpty(sb.ToString()) ? "[" + assetCode + "]" : "、[" + assetCode + "]");
                    }
                }
                rtnValue = sb.ToString().Trim(new Char[] { '、' });
            }

            sb = null;
            return rtnValue;
        }

        /// <summary>
        /// 简单查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSearch1_Click(object sender, EventArgs e)
        {
            //绑定主界面GirdView数据
            BindGridView();
        }

        /// <summary>
        /// Empties the pickers, the user, department and category fields with their hidden ids, the
        /// asset-type choice and the code and name boxes. It then defers to ClearQueryClause, so
        /// the advanced clause is dropped only when clearquery is "1". It does not rebind the grid;
        /// the next search uses the cleared values.
        /// </summary>
        private void doClearQuery()
        {
            //清空购置日期
            this.dtpRegStart.Format = DateTimePickerFormat.Custom;
            // The blank format makes both pickers return empty Text again, which removes the date
            // condition.
            this.dtpRegStart.CustomFormat = "  ";
            this.dtpRegEnd.Format = DateTimePickerFormat.Custom;
            this.dtpRegEnd.CustomFormat = "  ";

            //清空使用人员和使用部门
            txtDeptName.Text = string.Empty;
            txtUserName.Text = string.Empty;
            txt_hidDeptId.Text = string.Empty;
            txt_hidUserId.Text = string.Empty;
            txt_hidCategory.Text = string.Empty;
            txt_hidSatus.Text = string.Empty;

            //资产类别
            cbAssetType.SelectedIndex = 0;

            //清空资产信息
            txtAssetCode.Text = string.Empty;
            txtAssetName.Text = string.Empty;
            txtCategory.Text = string.Empty;

            //清空查询界面语句--置空strQueryClause
            ClearQueryClause();
        }

        /// <summary>
        /// 清空条件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClear_Click(object sender, EventArgs e)
        {
            //清空界面查询条件--清空查询条件操作
            doClearQuery();
        }

        /// <summary>
        /// 资产类型管理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pbSelCategory_Click(object sender, EventArgs e)
        {
            //实体化
            asm_assetCategory_select frm = new asm_assetCategory_select(txt_hidCategory.Text.Trim(),txtCategory.Text,"2");//2多选

            if (null != frm)
            {
                // Only OK copies the chosen codes and names back; the category form opens with the
                // current codes and names, and "2" requests multi-select.
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    txt_hidCategory.Text = frm.selectCode;
                    txtCategory.Text = frm.selectName;
                }
                frm.Dispose();
            }
        }

        /// <summary>
        /// 选择资产使用人员
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pbSelUser_Click(object sender, EventArgs e)
        {
            // "0" requests multi-select, so the returned ids can be a comma-separated list that
            // GetQueryClause places inside IN (...).
            string strSelectFlag = "0";//多选--0，单选--1
            sys_range_select frm = new sys_range_select(strSelectFlag, txtUserName.Text, txt_hidUserId.Text.Trim());//选择人员
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // The hidden field keeps the ids for filtering, and the visible box shows the
                // names.
                txt_hidUserId.Text = frm.SelectIds;
                txtUserName.Text = (frm.SelectNames);//选择显示人员的名称
            }
            frm.Dispose();
        }

        /// <summary>
        /// 选择资产使用部门
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pbSelDept_Click(object sender, EventArgs e)
        {
            // "1" requests single selection for the department.
            string strSelectFlag = "1";//多选--0，单选--1
            sys_range_select frm = new sys_range_select(strSelectFlag, txtDeptName.Text, txt_hidDeptId.Text.Trim());//选择部门
            if (frm.ShowDialog() == DialogResult.OK)
            {
                txt_hidDeptId.Text = frm.SelectIds;
                txtDeptName.Text = (frm.SelectNames).Trim();
            }
            frm.Dispose();
        }

        /// <summary>
        /// 批量修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnModifyBatch_Click(object sender, EventArgs e)
        {
            //获取选择资产信息
            string selectedIds = GetSelectedId();
            if (string.IsNullOrEmpty(selectedIds))
            {
                MessageBox.Show("请勾选要修改的记录！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            //验证是否是占用或者冻结的资产
            string msg = ValidateIsCanOperate(htIds);
            // The same occupied/frozen check as batch delete; one blocked asset stops the whole
            // batch.
            if (string.IsNullOrEmpty(msg))
            {
                int rowCount = selectedIds.Split(new Char[] { ',' }).Length;
                if (DialogResult.Yes == MessageBox.Show("确定要修改选中的" + rowCount + "条记录？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    // The batch-modify form receives the comma-separated ids and can raise rl to
                    // rebind this list while it is open.
                    eam_mgt_Modify medt = new eam_mgt_Modify(selectedIds, "", "");
                    medt.rl += new eam_mgt_Modify.ReturnListid(BindGridView);
                    Rectangle screenArea;
                    screenArea = System.Windows.Forms.Screen.GetWorkingArea(this);
                    medt.Height = (int)(screenArea.Height * 0.8);
                    if (null != medt)
                    {
                        medt.ShowDialog();
                        medt.Dispose();
                    }
                    
                    // The rebind after the dialog closes runs even if the form made no change, and
                    // resets the grid to page one.
                    BindGridView();
                }
            }
            else
            {
                MessageBox.Show("资产" + msg + "被占用或冻结，不可修改！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            //清空选择的Id
            ClearSelection();
        }


        /// <summary>
        /// 用于PAGE页统计数量
        /// </summary>
        /// <returns></returns>
        private DataSet GetGirdSumAndCount()
        {
            AssetBLL assetBLL = new AssetBLL();
            MsQuery query = new MsQuery();

            query = GetQueryClause();
            string strTableName = assetBLL.GetAssetListSQL(query);

            // The totals query runs over the same SQL as the grid, so the figures cover every
            // matching row, not just the current page.
            return assetBLL.GetGirdSumAndCount(strTableName);
        }

        private void BindAssetsSumAndCount()
        {
            DataSet ds = GetGirdSumAndCount();
            // Column 0 of the first row is taken as the count and column 1 as the original-value
            // sum; with no rows the pager labels are left unchanged.
            if (ds.Tables.Count > 0)
            {
                DataTable dt = ds.Tables[0];
                if (dt.Rows.Count > 0)
                {
                    string count = dt.Rows[0][0].ToString();
                    string sum = dt.Rows[0][1].ToString();

                    // If either value is blank, for example a sum over no rows, both are shown as
                    // 0.
                    if (string.IsNullOrWhiteSpace(count) || string.IsNullOrWhiteSpace(sum))
                    {
                        count = "0";
                        sum = "0";
                    }

                    pager1.IsVisable = true;
                    // "0" is kept as is because the "###,###" format renders zero as an empty
                    // string; 1234 becomes "1,234".
                    pager1.PropertySum = count == "0" ? count : Convert.ToInt32(count).ToString("###,###");
                    // The N format uses the current culture with two decimals, e.g. 12345.6 shows
                    // as "12,345.60" under a culture that uses comma grouping.
                    pager1.Residual = string.Format("{0:N}", Convert.ToDecimal(sum));

                    pager1.PropertySumText = "数量合计：";
                    pager1.ResidualText = "原值合计：";
                }
            }
        }
    }
}
