/*
 * Reads an uploaded spreadsheet into a table and shows one grid row per field from the field
 * dictionary, where the user picks the spreadsheet column that feeds each field. The five-argument
 * constructor sets everything up: initControl fills the template list, then BindGridView loads the
 * dictionary and the spreadsheet and builds each row's column list. Picking a template pre-fills
 * those choices from stored template rows. GetDataGridvViewComboBoxSelectedValue gathers the
 * choices, and the import handlers split them into MsLvcDict entries for TransBLL.SaveExcelData,
 * along with comKey from the keyword checkbox. Save template passes the same choices to a dialog.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Callemex.Lvc.Message;
using Callemex.Message;
using Callemex.Utils;
using Callemex.SysLogin;
using Callemex.Interface;
using Callemex.Asm.WinForm;

namespace Callemex.Lvc.WinForm
{
    public partial class asm_trans_import : Form
    {
        /// <summary>
        /// 后台server管理类
        /// </summary>
        private MsLvcTrans _mstrans;
        /// <summary>
        ///  判断第一次
        /// </summary>
        private bool strFirst = false;
        /// <summary>
        /// Spreadsheet contents loaded in BindGridView. Its column headers become the choice lists,
        /// and the whole table is passed to SaveExcelData on import.
        /// </summary>
        private DataTable dtImportData = null;

        /// <summary>
        /// Excel 导入错误信息文件名
        /// </summary>
        private string _errorExcelName;
        /// <summary>
        /// Excel 导入存盘地址
        /// </summary>
        private string _excelPath;
        /// <summary>
        /// 上传文件编号（文件名）
        /// </summary>
        private string _upFileName;
        /// <summary>
        /// 上传文件新文件名
        /// </summary>
        private string _newFileName;
        /// <summary>
        /// Holds "columnName,tempColumnName" of the row whose keyword box is checked, or the empty
        /// string when none is checked; incremental import refuses to run while it is empty.
        /// </summary>
        string comKey = string.Empty;
        /// <summary>
        /// Only builds the controls: the server object and file paths stay unset and no grid rows
        /// are created.
        /// </summary>
        public asm_trans_import()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 物品导入 带参构造函数指定后台server和Excel 导入错误信息文件名
        /// </summary>
        /// <param name="mstrans"> 后台server</param>
        /// <param name="errorExcelName"> Excel 导入错误信息文件名</param>
        /// <param name="excelPath"> Excel 导入存盘地址</param>
        /// <param name="upFileName">上传文件编号（文件名）</param>
        /// <param name="newFileName">上传文件新文件名</param>
        public asm_trans_import(MsLvcTrans mstrans, string errorExcelName, string excelPath, string upFileName, string newFileName)
        {
            InitializeComponent();
            this._mstrans = mstrans;
            this._errorExcelName = errorExcelName;
            this._excelPath = excelPath;
            this._upFileName = upFileName;
            this._newFileName = newFileName;
            // Keeps the grid to the designer's columns; rows are created through RowCount and
            // filled cell by cell, not bound to a source.
            this.dataGridView1.AutoGenerateColumns = false;
            // The template list is bound before any grid rows exist. Its first item has an empty
            // value, so a SelectedIndexChanged raised by the binding leaves the grid untouched.
            initControl();
            strFirst = true;
            BindGridView();
        }
        #region 初始化标签控件中的数据

        /// <summary>
        /// 初始化标签控件中的数据
        /// </summary>
        private void initControl()
        {
            DictionaryInterface dc = new DictionaryInterface();
            TransBLL _translb = new TransBLL();
            List<DictLib> _templateInfoes = _translb.GetAllTempName("090009");//查询类型为物品的模板
            // Placeholder at index 0 with an empty value; the save and selection handlers treat an
            // empty value as "no template".
            _templateInfoes.Insert(0, new DictLib { dictText = "请选择", dictValue = string.Empty });
            this.comboBox1.DataSource = _templateInfoes;
            this.comboBox1.DisplayMember = "dictText";
            this.comboBox1.ValueMember = "dictValue";
        }
        #endregion
        /// <summary>
        /// 表格展示数据
        /// </summary>
        private void BindGridView()
        {
            //读取字段字典数据
            TransBLL _translb = new TransBLL();
            // One row per dictionary field, with columnType, tempTableColumnName, assetDictId,
            // importChineseName and columnName read below.
            DataSet ds = _translb.GetAstDicList();
            //从excel
            dtImportData = NPOIHelper.RenderDataTableFromExcel(this._excelPath, _upFileName.Substring(_upFileName.LastIndexOf('.')), 0, 0);
            _translb.Release();
            _translb = null;
            string _strLabel = string.Empty;
            string _strDefault = string.Empty;
            string _columnType = string.Empty;
            string _tempTableColumnName = string.Empty;
            string _AssetDictId = string.Empty;
            string _columnTypeFormat = string.Empty;

            #region 显示资产字符并且隐藏上变量信息
            // Creates that many empty rows up front. Because the designer disables the new-row
            // line, grid row i always corresponds to dictionary row i.
            dataGridView1.RowCount = ds.Tables[0].Rows.Count;
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                // _columnTypeFormat is declared outside the loop, so a type other than string,
                // date or number shows the previous row's label, or the empty string on the first
                // row.
                _columnType = ds.Tables[0].Rows[i]["columnType"].ToString();
                if (_columnType == "string")
                {
                    _columnTypeFormat = "文本";
                }
                else if (_columnType == "date")
                {
                    _columnTypeFormat = "日期";
                }
                else if (_columnType == "number")
                {
                    _columnTypeFormat = "数字";
                }
                _tempTableColumnName = ds.Tables[0].Rows[i]["tempTableColumnName"].ToString();
                _AssetDictId = ds.Tables[0].Rows[i]["assetDictId"].ToString();
                dataGridView1.Rows[i].Cells["id"].Value = ds.Tables[0].Rows[i]["assetDictId"].ToString();
                // Stored as the enum, not a bool, because the click handlers cast the cell value
                // to SelectedStatus.
                dataGridView1.Rows[i].Cells["keyWord"].Value = SelectedStatus.NoSelected;
                dataGridView1.Rows[i].Cells["assetOldFiledName"].Value = ds.Tables[0].Rows[i]["importChineseName"].ToString();
                dataGridView1.Rows[i].Cells["FiledType"].Value = _columnTypeFormat;
                dataGridView1.Rows[i].Cells["columnName"].Value = ds.Tables[0].Rows[i]["columnName"].ToString();
                dataGridView1.Rows[i].Cells["tempColumnName"].Value = ds.Tables[0].Rows[i]["tempTableColumnName"].ToString();
                // Passes the raw type code, not the display label, so it ends up inside each
                // choice's packed value.
                BindDataForComboBoxColumn(_columnType, _tempTableColumnName, _AssetDictId, i);
            }
            #endregion
        }
        /// <summary>
        /// 下拉框的数据绑定
        /// </summary>
        /// <param name="_columnType"></param>
        /// <param name="_columnName"></param>
        /// <param name="_assetDictId"></param>
        /// <param name="rowIndex"></param>
        private void BindDataForComboBoxColumn(string _columnType, string _columnName, string _assetDictId, int rowIndex)
        {
            string _strLabel = string.Empty;
            string _strDefault = string.Empty;

            // With no spreadsheet rows the row's choice cell gets neither items nor a value.
            if (dtImportData != null && dtImportData.Rows.Count > 0)
            {
                #region 从excel 中加载下拉框数据
                List<DictLib> _importDataList;
                DictLib _dictLibImportData;
                _importDataList = new List<DictLib>();
                _dictLibImportData = null;
                _dictLibImportData = new DictLib();
                _dictLibImportData.dictText = "----请选择----";
                _dictLibImportData.dictValue = "0,0,0,0,0";
                // The "0,0,0,0,0" value marks "nothing chosen"; the collector and the template
                // handler both compare against this exact string.
                _importDataList.Add(_dictLibImportData);
                // One choice per spreadsheet column, in column order, so j is also the column
                // index packed into the value.
                for (int j = 0; j < dtImportData.Columns.Count; j++)
                {
                    _dictLibImportData = new DictLib();
                    _strLabel = dtImportData.Columns[j].ColumnName;
                    // Each item value packs five comma-separated parts: Excel header, field type
                    // (string/date/number, as the BLL checks it), temp table column, dictionary id,
                    // Excel column index. Example: "xuhao,number,6,abc,0". The header name comes first, so a header that itself
                    // contains a comma shifts every later part when the value is split.
                    _strDefault = _strLabel + "," + _columnType + "," + _columnName + "," + _assetDictId + "," + j;
                    _dictLibImportData.dictText = _strLabel;
                    _dictLibImportData.dictValue = _strDefault;
                    _importDataList.Add(_dictLibImportData);
                }
                DataGridViewComboBoxCell _cbc = this.dataGridView1.Rows[rowIndex].Cells["importDateFieldName"] as DataGridViewComboBoxCell;
                if (null != _cbc)
                {
                    _cbc.DataSource = _importDataList;
                    _cbc.DisplayMember = "dictText";
                    _cbc.ValueMember = "dictValue";
                    _cbc.DropDownWidth = 50;
                }
                ((DataGridViewComboBoxCell)this.dataGridView1.Rows[rowIndex].Cells["importDateFieldName"]).Value = "0,0,0,0,0";
                #endregion
            }
        }
        /// <summary>
        /// dataGridView1 中CheckedBox 点击时的事件
        /// keyword
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 for the header row, which is ignored.
            if (e.RowIndex >= 0)
            {
                DataGridViewColumn dataGridViewColumn = dataGridView1.Columns[e.ColumnIndex];
                if (dataGridViewColumn is DataGridViewCheckBoxColumn)
                {
                    DataGridViewDisableCheckBoxCell cell = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewDisableCheckBoxCell;
                    // A cell whose Enabled is false does not toggle and leaves comKey unchanged.
                    if (!cell.Enabled)
                    {
                        return;
                    }

                    // Toggles the box. Checking it records the row's key and clears every other
                    // row. Unchecking it only clears comKey.
                    if ((SelectedStatus)cell.Value == SelectedStatus.NoSelected)
                    {
                        cell.Value = SelectedStatus.Selected;
                        // Example: columnName "code" and tempColumnName "c5" give comKey
                        // "code,c5".
                        comKey = dataGridView1.Rows[e.RowIndex].Cells["columnName"].Value.ToString() + "," + dataGridView1.Rows[e.RowIndex].Cells["tempColumnName"].Value.ToString();
                        this.SetRadioButtonValue(cell);
                    }
                    else
                    {
                        cell.Value = SelectedStatus.NoSelected;
                        comKey = string.Empty;
                    }
                }
            }
        }
        /// <summary>
        /// 选中关键字
        /// </summary>
        /// <param name="cell"></param>
        private void SetRadioButtonValue(DataGridViewDisableCheckBoxCell cell)
        {
            // Called only after the clicked cell was set to Selected, so value becomes NoSelected
            // and every other keyword cell is unchecked, leaving at most one checked. The else
            // branch would check all others.
            SelectedStatus value = (SelectedStatus)cell.Value;
            if (value == SelectedStatus.Selected)
            {
                value = SelectedStatus.NoSelected;
            }
            else
            {
                value = SelectedStatus.Selected;
            }
            for (int rowIndex = 0; rowIndex < this.dataGridView1.Rows.Count; rowIndex++)
            {
                // Always walks the keyWord column, whichever checkbox column was clicked.
                DataGridViewDisableCheckBoxCell checkBoxCell = this.dataGridView1.Rows[rowIndex].Cells["keyWord"] as DataGridViewDisableCheckBoxCell;
                if (!checkBoxCell.Equals(cell))
                {
                    checkBoxCell.Value = value;
                }
            }
        }
        /// <summary>
        /// 获取被选中的值 ，当有选中值时将值返回
        /// </summary>
        /// <returns></returns>
        private string GetDataGridvViewComboBoxSelectedValue()
        {
            string selectedStr = string.Empty;//eg: xuhao,number,6,19261d96-47af-11e2-95d6-b0d09cf3c8bf,0|addressName,date,0,19261d96-47af-11e2-95d6-b0d09cf3c8bf,1|
            for (int i = 0; i < dataGridView1.RowCount; i++)
            {
                DataGridViewComboBoxCell comboBoxCell = (DataGridViewComboBoxCell)this.dataGridView1.Rows[i].Cells["importDateFieldName"];
                // With no spreadsheet rows the cell has no value, and ToString then throws.
                string colSelectedValue = comboBoxCell.Value.ToString();
                // Under Mono a cell the user picks holds its item's text, not the item's value.
                foreach (DictLib item in comboBoxCell.Items)
                {
                    // Maps a displayed text back to its packed value. A cell that already holds a
                    // packed value matches no item text and is kept as it is.
                    if (item.dictText == colSelectedValue)
                    {
                        colSelectedValue = item.dictValue;
                    }
                }
                // Empty and placeholder values are skipped, so unmapped fields are left out of the
                // result.
                if (!string.IsNullOrEmpty(colSelectedValue) && !colSelectedValue.Equals("0,0,0,0,0"))
                {
                    // Cuts at the last comma to drop the spreadsheet column index, e.g.
                    // "xuhao,number,6,abc,0" becomes "xuhao,number,6,abc".
                    var lastIndexOf = colSelectedValue.LastIndexOf(",");
                    // Matched rows are joined with "|" in grid row order, for example
                    // "xuhao,number,6,abc|addressName,date,0,def". If no row is matched, the result is
                    // the empty string.
                    selectedStr += string.IsNullOrEmpty(selectedStr) ? colSelectedValue.Substring(0, lastIndexOf) : "|" + colSelectedValue.Substring(0, lastIndexOf);
                }
            }
            return selectedStr;
        }
        /// <summary>
        /// 保存模板。保存之后，控件中的数据进刷新
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSaveTemplate_Click(object sender, EventArgs e)
        {
            // Collected before the dialog opens, so the dialog receives the mappings exactly as
            // they stand in the grid.
            string seletedValue = GetDataGridvViewComboBoxSelectedValue();
            asm_template_save atempSave = null;
            // The "请选择" entry has an empty value: it opens the dialog with an empty id and name.
            if (this.comboBox1.SelectedValue != null && !this.comboBox1.SelectedValue.ToString().Equals(string.Empty))
            {
                // Passes the selected template's id and display text, so the dialog starts from
                // the existing template.
                atempSave = new asm_template_save(this.comboBox1.SelectedValue.ToString(), ((DictLib)this.comboBox1.SelectedItem).dictText, "090009", seletedValue);
            }
            else
            {
                atempSave = new asm_template_save("", "", "090009", seletedValue);
            }
            if (null != atempSave)
            {
                // Modal: the lines below run only after the dialog closes.
                atempSave.ShowDialog();
            }
            try
            {
                // Rebinding the template list picks up templates the dialog may have added, and it
                // resets the selection to the placeholder.
                initControl();
                if (!string.IsNullOrEmpty(atempSave._templateId))
                {
                    // Selecting the saved template raises SelectedIndexChanged, which reapplies
                    // the stored mappings to the grid.
                    this.comboBox1.SelectedValue = atempSave._templateId;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            // Forms shown with ShowDialog are not disposed when they close, so it is released
            // here.
            atempSave.Dispose();
        }
        /// <summary>
        /// 当选择好模板时，将表格中的数据自动匹配
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The combo is bound to a List<DictLib>, so the selected item is always a DictLib.
            string tempID = ((DictLib)this.comboBox1.SelectedItem).dictValue;

            // Choosing the placeholder leaves the current mappings in place.
            if (tempID != string.Empty)
            {
                TransBLL transBLL = new TransBLL();
                // Loads all template rows once, then filters them per grid row below.
                DataTable dt = transBLL.GetCheckTempNameDataTable();//获取在模板里面的数据

                int rowsCont = dataGridView1.Rows.Count;
                string headerName = string.Empty;
                string colname = string.Empty;
                for (int i = 0; i < rowsCont; i++)
                {
                    try
                    {
                        // Cells[0] is the hidden id column holding assetDictId. If reading it
                        // fails, colname keeps the previous row's id.
                        colname = dataGridView1.Rows[i].Cells[0].Value.ToString();//遍历行，每次是根据某个固定列取临时表数据匹配，
                    }
                    catch { }
                    DataGridViewComboBoxCell comboBoxColumn = (dataGridView1.Rows[i].Cells["importDateFieldName"] as DataGridViewComboBoxCell);
                    // Each row is reset first, so a field the template does not cover ends up
                    // unmapped.
                    comboBoxColumn.Value = "0,0,0,0,0";//表格赋默认值对照excel表头
                    // Matches the template id against INP_R2_10 and the field id against
                    // DIC_B1_10. Both values are inserted into the expression text as they stand.
                    DataRow[] templateRows = dt.Select(" INP_R2_10=" + tempID + " AND DIC_B1_10=" + colname);
                    if (templateRows != null && templateRows.Length > 0)
                    {
                        // headerName is not cleared when there is no template row for this field. It is
                        // reset only after a successful match below, so an unmatched value can
                        // carry over into the next row.
                        headerName = templateRows[0]["INP_R2_30"].ToString();
                    }
                    // The stored header is matched against the choice display texts, which are the
                    // spreadsheet headers. If the header is no longer in the file, the row stays
                    // unmapped.
                    if (headerName != "" && headerName != null)
                    {
                        for (int j = 0; j < comboBoxColumn.Items.Count; j++)
                        {
                            string itemText = ((DictLib)comboBoxColumn.Items[j]).dictText;
                            if (itemText.Equals(headerName))
                            {
                                string itemValue = ((DictLib)comboBoxColumn.Items[j]).dictValue;
                                ((DataGridViewComboBoxCell)this.dataGridView1.Rows[i].Cells["importDateFieldName"]).Value = itemValue;
                                // Cleared only on a match, so it does not carry into the next row.
                                headerName = string.Empty;
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 根据获取到的column信息获取模板数据
        /// </summary>
        /// <param name="filedId"></param>
        /// <returns></returns>
        private string GetTempNameByColumn(string filedId, string templateId)
        {
            // Creates a TransBLL for each call and returns GetCheckTempName for the given field id
            // and template id.
            TransBLL tBll = new TransBLL();
            return tBll.GetCheckTempName(filedId, templateId);
        }
        /// <summary>
        /// 全新导入
        /// 全新导入的时候需要判断系统是否是试用版，调用加密狗验证，
        /// 验证未通过时按试用版限制导入条目数。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNewImport_Click(object sender, EventArgs e)
        {
            SysCryptAuthenty authentySoft = new SysCryptAuthenty();
            // A resultNum of "1" lets the import go ahead without any count check.
            MsResult msResult = authentySoft.CryptValidate(); //调用加密狗
            if (!msResult.resultNum.Equals("1"))//没插加密狗
            {
                //试用版中物品的条目数 10 条
                int dtImportDataCount = Convert.ToInt32(DataAccessor.ExecuteScalar("SELECT Count(1) from LVC_A1 where  LVC_A1_130='0'"));
                // The limit applies only when resultNum is "2"; any other failing result goes on
                // to import. Example: 4 stored rows plus 7 spreadsheet rows is 11, more than 10,
                // so the import stops; 3 plus 7 passes.
                if (msResult.resultNum.Equals("2") && (dtImportData.Rows.Count + dtImportDataCount) > 10)
                {
                    MessageBox.Show("此系统为试用版，只能增加100条资产，10条物品，请联系供应商购买正式版！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            string result = string.Empty;
            // Rows left unmapped are skipped, so only the chosen fields are imported.
            string seletedValue = GetDataGridvViewComboBoxSelectedValue();
            if (!string.IsNullOrEmpty(seletedValue))
            {
                string[] colSelected = seletedValue.Split('|');
                string colItem = string.Empty;
                List<MsLvcDict> dictSelected = new List<MsLvcDict>();
                string fixedFieldName = string.Empty;
                for (int i = 0; i < colSelected.Length; i++)
                {
                    colItem = colSelected[i];
                    // parts[0..2] become the header, type and temp column; parts[3], the
                    // dictionary id, is gathered into a comma list, e.g. "id1,id2".
                    string[] parts = colItem.Split(',');
                    MsLvcDict _lvcDict = new MsLvcDict();
                    _lvcDict.importChineseName = parts[0];
                    _lvcDict.columnType = parts[1];
                    _lvcDict.tempTableColumnName = parts[2];
                    fixedFieldName += string.IsNullOrEmpty(fixedFieldName) ? parts[3] : "," + parts[3];
                    dictSelected.Add(_lvcDict);
                }
                TransBLL _translb = new TransBLL();
                // May be empty here: unlike incremental import, a full import does not require a
                // keyword row.
                string colKey = this.comKey;
                // The field id list reaches SaveExcelData only through this property of the trans
                // object, so it must be set before the call.
                this._mstrans.baseMeno10 = fixedFieldName;
                result = _translb.SaveExcelData(this._mstrans, this.dtImportData, dictSelected, this._errorExcelName, colKey);
                MessageBox.Show(result, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // The form closes after any import attempt, whatever text SaveExcelData returned.
                this.Close();
            }
            else
            {
                result = "请给要导入的字段选择对应值！";
                MessageBox.Show(result, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        /// <summary>
        /// 增量导入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAddImport_Click(object sender, EventArgs e)
        {
            // Incremental import needs a keyword row, taken from comKey, which the checkbox
            // handler sets.
            if (!string.IsNullOrEmpty(this.comKey))
            {
                TransBLL _translb = new TransBLL();
                string selectedValue = GetDataGridvViewComboBoxSelectedValue();
                if (string.IsNullOrEmpty(selectedValue))
                {
                    MessageBox.Show("请给要导入的字段选择对应值！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // Same parsing as full import: four comma parts per mapping, the fourth collected
                // into baseMeno10.
                string[] colSelected = selectedValue.Split('|');
                string colItem = string.Empty;
                List<MsLvcDict> dictSelected = new List<MsLvcDict>();
                string fixedFieldName = string.Empty;
                for (int i = 0; i < colSelected.Length; i++)
                {
                    colItem = colSelected[i];
                    string[] parts = colItem.Split(',');
                    MsLvcDict _lvcDict = new MsLvcDict();
                    _lvcDict.importChineseName = parts[0];
                    _lvcDict.columnType = parts[1];
                    _lvcDict.tempTableColumnName = parts[2];
                    fixedFieldName += string.IsNullOrEmpty(fixedFieldName) ? parts[3] : "," + parts[3];
                    dictSelected.Add(_lvcDict);
                }
                string _result = string.Empty;
                string retStr = string.Empty;
                string colKey = this.comKey;
                this._mstrans.baseMeno10 = fixedFieldName;
                _result = _translb.SaveExcelData(this._mstrans, this.dtImportData, dictSelected, this._errorExcelName, colKey);
                // Single quotes are removed from the returned text before it is shown; the form
                // stays open afterwards.
                string tip = _result.Replace("'", "");
                MessageBox.Show(tip, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information)
                ;
            }
            else
            {
                MessageBox.Show("请选择一个关键字", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information)
                ;
            }
        }

        /// <summary>
        /// Mono shows a combo cell's own value ("0,0,0,0,0") and opens its list on the first item, which leaving
        /// the cell then stores; .NET shows and opens the item whose value the cell holds.
        /// </summary>
        private void dataGridView1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Only data cells of the choice column that have a list are handled; header cells
            // (RowIndex -1) are skipped.
            DataGridViewComboBoxCell cell = e.RowIndex < 0 ? null : dataGridView1[e.ColumnIndex, e.RowIndex] as DataGridViewComboBoxCell;
            if (cell != null && cell.DataSource != null)
            {
                foreach (DictLib item in (List<DictLib>)cell.DataSource)
                {
                    // Turns a stored packed value into its header text, e.g.
                    // "xuhao,number,6,abc,0" is shown as "xuhao".
                    if (item.dictValue.Equals(e.Value))
                    {
                        e.Value = item.dictText;
                        e.FormattingApplied = true;
                    }
                }
            }
        }

        /// <summary>
        /// When a choice cell enters edit mode, the drop-down is set to the item whose text equals
        /// the cell's formatted text, as produced by CellFormatting.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            ComboBox box = e.Control as ComboBox;
            if (box != null)
            {
                // FindStringExact returns -1 when nothing matches, which leaves the drop-down with
                // no selection.
                box.SelectedIndex = box.FindStringExact(Convert.ToString(dataGridView1.CurrentCell.FormattedValue));
            }
        }

        private void asm_trans_import_Load(object sender, EventArgs e)
        {
            SetControlStyle setControlStyle = new SetControlStyle();
            // Applies the shared grid styling; the field is passed by ref, so the method may
            // replace the grid object itself.
            setControlStyle.SetGridViewStyle(ref this.dataGridView1);
        }
    }
}
