/*
 * Maintains the asset category hierarchy in one form: the category table from AstTypeBLL fills
 * both the parent combo box, indented by code depth, and the tree, built level by level from
 * 4-character code segments. Selecting a node loads that record into the edit fields and stores
 * its id in _typeId. Save and delete act on that id, and after any success the fields are cleared
 * and the tree rebuilt. Category codes 1 and 2 live in private fields while their text boxes show
 * only names. Four numeric text boxes share a KeyDown/TextChanged pattern: a snapshot of the text
 * is taken before a rejected key, and that snapshot is put back once the key's character appears.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using Callemex.Message;
using Callemex.Interface;
using Callemex.Asm.Message;
using Callemex.SysDictionary.WinForm;

namespace Callemex.Asm.WinForm
{
    public partial class asm_assetCategory_edit : Form
    {
        /// <summary>
        /// 页面加载
        /// </summary>
        public asm_assetCategory_edit()
        {
            // The two Init calls below read and fill designer-created controls, so they must run
            // after InitializeComponent.
            InitializeComponent();

            InitComboBox();
            InitTreeView();
        }

        /// <summary>
        /// Cleared in ClearInfo; when non-empty, InitTreeView reselects it after rebinding
        /// cmbUpType.
        /// </summary>
        private string _upTypeId = string.Empty;        //上级分类

        /// <summary>
        /// Empty while nothing is selected and after ClearInfo. DoSave sends it as the key, and
        /// btnDelete_Click refuses to run without it.
        /// </summary>
        private string _typeId = string.Empty;          //分类ID
        /// <summary>
        /// These hold the codes that DoSave writes, while txtCategoryCode1/2 show only the matching
        /// names, so the two must be changed together.
        /// </summary>
        private string _categoryCode1 = string.Empty;   //类别码1
        private string _categoryCode2 = string.Empty;   //类别码2

        /// <summary>
        /// 初始化ComboBox
        /// </summary>
        private void InitComboBox()
        {
            // Each combo is cleared and then refilled from the dictionary under its own code, with
            // "--请选择--" passed as the empty-choice text.
            DictionaryInterface dictInterface = new DictionaryInterface();
            //计量单位
            this.cmbUnit.Items.Clear();
            dictInterface.BindComboBox(ref this.cmbUnit, "015", true, "--请选择--");
            //折旧方法
            this.cmbDepreciation.Items.Clear();
            dictInterface.BindComboBox(ref this.cmbDepreciation, "035", true, "--请选择--");
        }

        /// <summary>
        /// 绑定树状结果
        /// </summary>
        private void InitTreeView() { 
            try{
                AstTypeBLL astTypeBLL = new AstTypeBLL();
                // An empty filter is passed and only the first table is used; any exception here,
                // including a missing table, ends in the message box below.
                DataTable dt = astTypeBLL.GetCategoryTable("").Tables[0];

                //上级资产类型
                List<DictLib> dicList = new List<DictLib>();
                // The placeholder's empty value is what DoSave turns into an empty upTypeId,
                // meaning no parent.
                DictLib dic = new DictLib();
                dic.dictText = "--请选择--";
                dic.dictValue = "";
                dicList.Add(dic);

                if (dt != null && dt.Rows.Count > 0)
                {
                    //绑定上级资产类型
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        dic = new DictLib();
                        // Depth comes from code length in 4-character steps, two spaces per level
                        // below the top: a length-4 code gets no indent, length 8 gets 2 spaces,
                        // length 12 gets 4. A length outside 4 to 24 leaves dictText unset on that
                        // entry.
                        if (dt.Rows[i]["DIC_A4_20"].ToString().Length == 4)
                        {
                            dic.dictText = dt.Rows[i]["DIC_A4_40"].ToString();
                        }
                        else if (dt.Rows[i]["DIC_A4_20"].ToString().Length == 8)
                        {
                            dic.dictText = "  " + dt.Rows[i]["DIC_A4_40"].ToString();
                        }
                        else if (dt.Rows[i]["DIC_A4_20"].ToString().Length == 12)
                        {
                            dic.dictText = "    " + dt.Rows[i]["DIC_A4_40"].ToString();
                        }
                        else if (dt.Rows[i]["DIC_A4_20"].ToString().Length == 16)
                        {
                            dic.dictText = "      " + dt.Rows[i]["DIC_A4_40"].ToString();
                        }
                        else if (dt.Rows[i]["DIC_A4_20"].ToString().Length == 20)
                        {
                            dic.dictText = "        " + dt.Rows[i]["DIC_A4_40"].ToString();
                        }
                        else if (dt.Rows[i]["DIC_A4_20"].ToString().Length == 24)
                        {
                            dic.dictText = "          " + dt.Rows[i]["DIC_A4_40"].ToString();
                        }
                        // The combo value is the row id (DIC_A4_10), not the hierarchical code,
                        // which matches what InitEditInfo assigns from upTypeId.
                        dic.dictValue = dt.Rows[i]["DIC_A4_10"].ToString();
                        dicList.Add(dic);
                    }
                }
                // The list is complete before it is bound, and DisplayMember/ValueMember point at
                // the DictLib property names.
                this.cmbUpType.DataSource = dicList;
                this.cmbUpType.DisplayMember = "dictText";
                this.cmbUpType.ValueMember = "dictValue";
                if (!string.IsNullOrEmpty(_upTypeId))
                {
                    this.cmbUpType.SelectedValue = _upTypeId;
                }

                if (dt != null && dt.Rows.Count > 0)
                {
                    // InitTreeView runs again after add, save and delete, so old nodes must go
                    // before the rebuild.
                    treeView1.Nodes.Clear();
                    string groupLenth = "4";
                    // Roots are rows whose code is exactly 4 characters long, ordered by
                    // DIC_A4_60; AddChildTree then descends from each root's code.
                    DataRow[] rootRows = dt.Select(" LEN(DIC_A4_20)=" + groupLenth, "DIC_A4_60");
                    TreeNode tn = null;
                    foreach (DataRow dr in rootRows)
                    {
                        tn = new TreeNode();
                        tn.Text = dr["DIC_A4_40"].ToString();
                        // The Tag holds the row id, which treeView1_AfterSelect passes on to
                        // InitEditInfo.
                        tn.Tag = dr["DIC_A4_10"].ToString();
                        treeView1.Nodes.Add(tn);
                        AddChildTree(dt, dr["DIC_A4_20"].ToString(), tn);
                    }
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private bool flag = false;
        private string strRecord = string.Empty;


        private bool rateFlag = false;
        private string rateRecord = string.Empty;

        private bool sflag = false;
        private string sstrRecord = string.Empty;

        private bool fflag = false;
        private string fstrRecord = string.Empty;

        public void AddChildTree(DataTable dtAll, string parentCode, TreeNode pNode)
        {
            // Children are rows whose code starts with the parent's code and is exactly 4
            // characters longer. For parent "0101", len is 8, so "01010003" matches but
            // "010100030001" does not and is picked up one recursion level down. Each level sorts
            // by DIC_A4_60, and the recursion stops when a code has no longer matches.
            int len = parentCode.Length + 4;
            DataRow[] rChild = dtAll.Select("DIC_A4_20 LIKE '" + parentCode + "%' AND LEN(DIC_A4_20)=" + len, "DIC_A4_60");
            TreeNode cNode = null;
            foreach (DataRow dr in rChild)
            {
                cNode = new TreeNode();
                cNode.Text = dr["DIC_A4_40"].ToString();
                cNode.Tag = dr["DIC_A4_10"].ToString();
                pNode.Nodes.Add(cNode);
                AddChildTree(dtAll, dr["DIC_A4_20"].ToString(), cNode);
            }
        }

        #region 事件
        /// <summary>
        /// 选中明细节点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            TreeNode tn = e.Node;
            // Every node built in this form has a string Tag, so the id is always available here.
            string categoryId = tn.Tag.ToString();
            // Set before loading so the selection is kept even when GetAstTypeObject returns null
            // and the fields keep their previous values.
            _typeId = categoryId;
            InitEditInfo(categoryId);
        }

        /// <summary>
        /// 初始化显示明细界面
        /// </summary>
        /// <param name="categoryId"></param>
        private void InitEditInfo(string categoryId)
        {
            AstTypeBLL bll = new AstTypeBLL();
            MsAssetType modelInfo = bll.GetAstTypeObject(categoryId,false);
            if (modelInfo != null)
            {
                // Replaced by the loaded record's own id.
                _typeId = modelInfo.typeId;

                if (!string.IsNullOrEmpty(modelInfo.upTypeId))
                {
                    this.cmbUpType.SelectedValue = modelInfo.upTypeId;
                }
                else
                {
                    // Index 0 is the placeholder added in InitTreeView, so a top-level category
                    // shows "--请选择--".
                    this.cmbUpType.SelectedIndex = 0;
                }
                this.txtTypeCode.Text = modelInfo.typeCode;
                this.txtTypeName.Text = modelInfo.chineseName;
                this.txtOrder.Text = modelInfo.orderNo;
                
                if (!string.IsNullOrEmpty(modelInfo.measureUnit))
                {
                    this.cmbUnit.SelectedValue = modelInfo.measureUnit;
                }
                else
                {
                    this.cmbUnit.SelectedIndex = 0;
                }
                this.txtZhejiuS.Text = modelInfo.deprYear1;
                this.txtZhejiuF.Text = modelInfo.deprYear2;
                this.txtNetsalvagevaluerate.Text = modelInfo.depValueRate;
                
                if (!string.IsNullOrEmpty(modelInfo.depMethod))
                {
                    this.cmbDepreciation.SelectedValue = modelInfo.depMethod;
                }
                else
                {
                    this.cmbDepreciation.SelectedIndex = 0;
                }
                
                this.txtMark.Text = modelInfo.memo;
                this.txtMark1.Text = modelInfo.typeCode4;
                // Codes go into the fields and names into the text boxes; DoSave reads the fields,
                // so the displayed names are never saved.
                _categoryCode1 = modelInfo.typeCode1;
                _categoryCode2 = modelInfo.typeCode2;
                this.txtCategoryCode1.Text = modelInfo.typeCodeName1;
                this.txtCategoryCode2.Text = modelInfo.typeCodeName2;
            }
        }

        /// <summary>
        /// 新增按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Besides clearing the fields, rebuilding the tree also rebinds the parent combo, so a
            // category saved elsewhere appears in both.
            ClearInfo();
            InitTreeView();
        }

        private void ClearInfo()
        {
            // With _typeId empty, the next save sends an empty key.
            _upTypeId = string.Empty;
            _typeId = string.Empty;
           
            // Index 0 here is the "--请选择--" entry added first in InitTreeView.
            this.cmbUpType.SelectedIndex = 0;
            this.txtTypeCode.Text = string.Empty;
            this.txtTypeName.Text = string.Empty;
            this.txtOrder.Text = string.Empty;
            this.cmbUnit.SelectedIndex = 0;
            this.txtZhejiuS.Text = string.Empty;
            this.txtZhejiuF.Text = string.Empty;
            this.txtNetsalvagevaluerate.Text = string.Empty;
            this.cmbDepreciation.SelectedIndex = 0;
            this.txtMark.Text = string.Empty;
            this.txtMark1.Text = string.Empty;
            _categoryCode1 = string.Empty;
            _categoryCode2 = string.Empty;
            this.txtCategoryCode1.Text = string.Empty;
            this.txtCategoryCode2.Text = string.Empty;
        }

        /// <summary>
        /// 保存按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSaveAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // resultNum is parsed as an integer: a value above 0 counts as success and resets
                // the form, while DoSave's "-1" leaves the user's input in place. A non-numeric
                // value throws and is shown by the catch below.
                MsResult result = DoSave();
                MessageBox.Show(result.resultMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                if (Convert.ToInt32(result.resultNum) > 0)
                {
                    ClearInfo();
                    InitTreeView();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 保存分类
        /// </summary>
        /// <returns></returns>
        private MsResult DoSave()
        {
            MsResult result = new MsResult();

            // Only the name and the display order are required; a missing one returns at once with
            // "-1" and a message, without calling the BLL.
            if (string.IsNullOrEmpty(this.txtTypeName.Text.Trim()))
            {
                result.resultNum = "-1";
                result.resultMsg = "请输入类别名称！";
                return result;
            }
            else if (string.IsNullOrEmpty(this.txtOrder.Text.Trim()))
            {
                result.resultNum = "-1";
                result.resultMsg = "请输入显示顺序！";
                return result;
            }

            Callemex.Asm.Message.MsAssetType modelInfo = new Callemex.Asm.Message.MsAssetType();
            //主键
            modelInfo.typeId = _typeId;
            // The placeholder's empty value becomes "", which is also used for unit and
            // depreciation method below.
            modelInfo.upTypeId = !(string.IsNullOrEmpty(this.cmbUpType.SelectedValue.ToString())) ? this.cmbUpType.SelectedValue.ToString() : "";
            // Single quotes are doubled before the text goes to SaveAstType, e.g. "O'Brien"
            // becomes "O''Brien"; the other free-text fields below are treated the same way.
            modelInfo.typeCode = this.txtTypeCode.Text.Trim().Replace("'","''");
            modelInfo.chineseName = this.txtTypeName.Text.Trim().Replace("'", "''");
            modelInfo.orderNo = this.txtOrder.Text.Trim().Replace("'", "''");
            modelInfo.measureUnit = !(string.IsNullOrEmpty(this.cmbUnit.SelectedValue.ToString())) ? this.cmbUnit.SelectedValue.ToString() : "";
            modelInfo.deprYear1 = this.txtZhejiuS.Text.Trim().Replace("'", "''");
            modelInfo.deprYear2 = this.txtZhejiuF.Text.Trim().Replace("'", "''");
            modelInfo.depValueRate = this.txtNetsalvagevaluerate.Text.Trim().Replace("'", "''");
            modelInfo.depMethod = !(string.IsNullOrEmpty(this.cmbDepreciation.SelectedValue.ToString())) ? this.cmbDepreciation.SelectedValue.ToString() : "";

            modelInfo.memo = this.txtMark.Text.Trim().Replace("'", "''");
            modelInfo.typeCode4 = this.txtMark1.Text.Trim().Replace("'", "''");
            // The codes come from the fields set by InitEditInfo or the picker dialogs, not from
            // the text boxes.
            modelInfo.typeCode1 = _categoryCode1;
            modelInfo.typeCode2 = _categoryCode2;
            
            AstTypeBLL assetCategoryBLL = new AstTypeBLL();

            result = assetCategoryBLL.SaveAstType(modelInfo);
            assetCategoryBLL = null;
            return result;
        }

        /// <summary>
        /// 删除按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(_typeId))
                {
                    MessageBox.Show("请先选择分类！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                AstTypeBLL astTypeBLL = new AstTypeBLL();

                // baseMeno1 carries the number of assets in this category; any value above 0
                // blocks the delete before the user is asked to confirm.
                MsResult result = astTypeBLL.ValidateIsHasAssetInThisCategory(_typeId);
                int hasAssetCount = Convert.ToInt32(result.baseMeno1);

                if (hasAssetCount > 0)
                {
                    MessageBox.Show("此分类下还有资产，不能删除！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    if (DialogResult.Yes == MessageBox.Show("确定要删除选定记录？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        result = null;
                        result = astTypeBLL.DeleteAstType(_typeId);

                        MessageBox.Show(result.resultMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        // Same success rule as saving: a value above 0 clears the form and
                        // rebuilds the tree.
                        if (Convert.ToInt32(result.resultNum) > 0)
                        {
                            ClearInfo();
                            InitTreeView();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion

        /// <summary>
        /// 导出按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExportExcel_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 显示顺序校验
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtOrder_TextChanged(object sender, EventArgs e)
        {
            // Runs after txtOrder_KeyDown. When that handler flagged the key as rejected, the text
            // is set back to its snapshot. The flag is cleared first, because setting Text raises
            // TextChanged again and that nested call must do nothing. Example: text "12", the user
            // types "a", the snapshot is "12", the text briefly becomes "12a", then goes back to
            // "12". When the text has become empty, nothing is restored.
            if (this.flag == true)
            {
                this.flag = false;
                if (this.txtOrder.Text.Length > 0)
                {
                    this.txtOrder.Text = this.strRecord;
                    int caretIndex = this.txtOrder.Text.Length + 1;
                    // One past the end is given, so the caret lands at the end of the restored
                    // text.
                    this.txtOrder.SelectionStart = caretIndex;
                    return;
                }

            }
        }

        private void txtOrder_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // KeyData includes modifiers, so Shift+1 becomes "D1, Shift" and is rejected. Any
                // key not listed, such as Delete, a decimal point or an arrow key, sets the flag
                // and takes a trimmed snapshot of the current text.
                string[] allowedKeys = { "D1", "D2", "D3", "D4", "D5", "D6", "D7", "D8", "D9", "D0", "Back", "NumPad1", "NumPad2", "NumPad3", "NumPad4", "NumPad5", "NumPad6", "NumPad7", "NumPad8", "NumPad9", "NumPad0" };
                string keyData = e.KeyData.ToString();
                if (!allowedKeys.Contains(keyData))
                {
                    flag = true;
                    strRecord = this.txtOrder.Text.Trim();
                }
                else
                {
                    flag = false;
                }
            }
            catch
            {
                // Any failure in this handler empties the box.
                this.txtOrder.Text = "";
            }
        }

        /// <summary>
        /// 净残值失败校验
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtNetsalvagevaluerate_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Same list as the display order, so no decimal point can be typed and the rate
                // can only be entered as whole digits.
                string[] allowedKeys = { "D1", "D2", "D3", "D4", "D5", "D6", "D7", "D8", "D9", "D0", "Back", "NumPad1", "NumPad2", "NumPad3", "NumPad4", "NumPad5", "NumPad6", "NumPad7", "NumPad8", "NumPad9", "NumPad0" };
                string keyData = e.KeyData.ToString();

                if (!allowedKeys.Contains(keyData))
                {
                    rateFlag = true;
                    rateRecord = this.txtNetsalvagevaluerate.Text.Trim();
                }
                else
                {
                    rateFlag = false;
                }
            }
            catch
            {
                this.txtNetsalvagevaluerate.Text = "";
            }
        }

        /// <summary>
        /// Restores the snapshot after a rejected key, in the same way and with the same
        /// nested-event reasoning as txtOrder_TextChanged.
        /// </summary>
        private void txtNetsalvagevaluerate_TextChanged(object sender, EventArgs e)
        {
            if (this.rateFlag == true)
            {
                this.rateFlag = false;
                if (this.txtNetsalvagevaluerate.Text.Length > 0)
                {
                    this.txtNetsalvagevaluerate.Text = this.rateRecord;
                    int caretIndex = this.txtNetsalvagevaluerate.Text.Length + 1;
                    this.txtNetsalvagevaluerate.SelectionStart = caretIndex;
                    return;
                }

            }
        }

        /// <summary>
        /// 类别码1对话框显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pbCategoryCode1_Click(object sender, EventArgs e)
        {
            // The dialog gets the current code, the current name and a dictionary key. Only OK
            // updates both the code field and the name box, and the dialog is disposed by hand
            // because ShowDialog leaves it undisposed.
            dic_code_select dlg = new dic_code_select(_categoryCode1,txtCategoryCode1.Text.ToString(), "DIC_A4_DIC_A4_120");
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                _categoryCode1 = dlg.selectCode;
                txtCategoryCode1.Text = dlg.selectName;
            }
            dlg.Dispose();
        }

        /// <summary>
        /// 类别码2对话框显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pbCategoryCode2_Click(object sender, EventArgs e)
        {
            // Same as the picker for code 1, but for category code 2 with its own dictionary key.
            dic_code_select dlg = new dic_code_select(_categoryCode2,txtCategoryCode2.Text.ToString(), "DIC_A4_DIC_A4_130");
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                _categoryCode2 = dlg.selectCode;
                txtCategoryCode2.Text = dlg.selectName;
            }
            dlg.Dispose();
        }

        /// <summary>
        /// 折旧年限文本失败校验
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtZhejiuS_TextChanged(object sender, EventArgs e)
        {
            // Snapshot restore for the listed-years box, paired with txtZhejiuS_KeyDown.
            if (this.sflag == true)
            {
                this.sflag = false;
                if (this.txtZhejiuS.Text.Length > 0)
                {
                    this.txtZhejiuS.Text = this.sstrRecord;
                    int caretIndex = this.txtZhejiuS.Text.Length + 1;
                    this.txtZhejiuS.SelectionStart = caretIndex;
                    return;
                }

            }
        }

        private void txtZhejiuS_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Same allowed keys as the other numeric boxes.
                string[] allowedKeys = { "D1", "D2", "D3", "D4", "D5", "D6", "D7", "D8", "D9", "D0", "Back", "NumPad1", "NumPad2", "NumPad3", "NumPad4", "NumPad5", "NumPad6", "NumPad7", "NumPad8", "NumPad9", "NumPad0" };
                string keyData = e.KeyData.ToString();

                if (!allowedKeys.Contains(keyData))
                {
                    sflag = true;
                    sstrRecord = this.txtZhejiuS.Text.Trim();
                }
                else
                {
                    sflag = false;
                }
            }
            catch
            {
                this.txtZhejiuS.Text = "";
            }
        }

        /// <summary>
        /// 折旧年限对话校验
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtZhejiuF_TextChanged(object sender, EventArgs e)
        {
            // Snapshot restore for the unlisted-years box, paired with txtZhejiuF_KeyDown.
            if (this.fflag == true)
            {
                this.fflag = false;
                if (this.txtZhejiuF.Text.Length > 0)
                {
                    this.txtZhejiuF.Text = this.fstrRecord;
                    int caretIndex = this.txtZhejiuF.Text.Length + 1;
                    this.txtZhejiuF.SelectionStart = caretIndex;
                    return;
                }

            }
        }

        private void txtZhejiuF_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Same allowed keys as the other numeric boxes.
                string[] allowedKeys = { "D1", "D2", "D3", "D4", "D5", "D6", "D7", "D8", "D9", "D0", "Back", "NumPad1", "NumPad2", "NumPad3", "NumPad4", "NumPad5", "NumPad6", "NumPad7", "NumPad8", "NumPad9", "NumPad0" };
                string keyData = e.KeyData.ToString();

                if (!allowedKeys.Contains(keyData))
                {
                    fflag = true;
                    fstrRecord = this.txtZhejiuF.Text.Trim();
                }
                else
                {
                    fflag = false;
                }
            }
            catch
            {
                this.txtZhejiuF.Text = "";
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // The button that raises this is hidden in the designer. The dialog is seeded from the
            // two hidden labels with mode "2".
            asm_assetCategory_select dlg = new asm_assetCategory_select(this.lblcategorySelId.Text, this.lblCategoryNameSel.Text,"2");

            if (!(null == dlg))
            {
                dlg.ShowDialog();
            }
           

            // The selection is copied back whatever the dialog returned, so cancelling also
            // overwrites the labels with the dialog's selectCode and selectName.
            this.lblcategorySelId.Text = dlg.selectCode;
            this.lblCategoryNameSel.Text = dlg.selectName;
            dlg.Dispose();

        }
    }
}
