/*
 * Lets the user match each asset dictionary field to a column of an uploaded Excel sheet, then
 * import the sheet's rows. The constructor loads the saved templates into the top combo box and
 * builds one grid row per dictionary field. Each row has a drop-down of the sheet's column
 * headers. Each item's value packs the header, the type label, the temp-table column, the
 * dictionary id and the column index into one comma-separated string. Picking a template
 * preselects those drop-downs. The save, full-import and incremental-import handlers all read the
 * choices back through GetDataGridvViewComboBoxSelectedValue as a '|'-joined list, and the
 * incremental path also needs the key row tracked in comKey.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Callemex.Message;
using Callemex.Asm.Message;
using Callemex.Utils;
using Callemex.Interface;
using Callemex.SysLogin;

namespace Callemex.Asm.WinForm
{
    public partial class asm_trans_import : Form
    {
        /// <summary>
        /// Import context handed to TransBLL.SaveExcelData; before its call, the incremental import
        /// writes the chosen dictionary ids into baseMeno10.
        /// </summary>
        MsTrans _mstrans;
        string _errorExcelName;
        string _excelPath;  //文件存储路径
        string _upFileName;
        string _newFileName;
        private bool strFirst = false;
        /// <summary>
        /// Rows parsed from the uploaded sheet by BindGridView; its column headers become the
        /// drop-down items and its rows are what both imports save. Null until BindGridView runs.
        /// </summary>
        private DataTable dtImportData = null;
        /// <summary>
        /// Holds "columnName,tempColumnName" of the row whose key box is checked, or empty when
        /// none is; btnAddImport_Click refuses to run while it is empty.
        /// </summary>
        private string comKey = string.Empty;

        public asm_trans_import()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The grid columns are filled by hand, so automatic column generation is off. The template
        /// list is bound before BindGridView creates any rows, so a template change handled at that
        /// point has no rows to fill.
        /// </summary>
        public asm_trans_import(MsTrans mstrans, string errorExcelName, string excelPath, string upFileName, string newFileName)
        {
            InitializeComponent();
            _mstrans = mstrans;
            _errorExcelName = errorExcelName;
            _excelPath = excelPath;
            _upFileName = upFileName;
            _newFileName = newFileName;
            dataGridView1.AutoGenerateColumns = false;
            initControl();
            strFirst = true;
            BindGridView();
        }


        /// <summary>
        /// Fills the template picker with the names stored under category "090006". Each item's
        /// dictValue is the template id that comboBox1_SelectedIndexChanged and
        /// btnSaveTemplate_Click read.
        /// </summary>
        private void initControl()
        {
            DictionaryInterface dictInterface = new DictionaryInterface();
            List<DictLib> dictList = new List<DictLib>();

            TransBLL trans = new TransBLL();
            dictList = trans.GetAllTempName("090006");

            comboBox1.DataSource = dictList;
            comboBox1.DisplayMember = "dictText";
            comboBox1.ValueMember = "dictValue";
        }

        /// <summary>
        /// Parses the uploaded sheet into dtImportData and creates one grid row per asset
        /// dictionary entry. It fills the hidden id, columnName and tempColumnName cells, the
        /// source name and the type label, then gives the row its drop-down of sheet headers.
        /// </summary>
        private void BindGridView()
        {
            TransBLL trans = new TransBLL();
            DataSet resumeDataTable = trans.GetAstDicList();

            // The extension is cut from the last '.', so "assets.xlsx" passes ".xlsx".
            dtImportData = NPOIHelper.RenderDataTableFromExcel(_excelPath, _upFileName.Substring(_upFileName.LastIndexOf('.')),0,0); //解析excel得到datatable

            trans.Release();
            trans = null;
            
            string sysId = string.Empty;
            string sysStatus = string.Empty;
            string columnType=string.Empty;
            string columnName = string.Empty;
            string assetDictId = string.Empty;
            string columnTypeDisplay = string.Empty;

            // Setting RowCount creates the empty rows up front, so the loop below can address each
            // one by index.
            this.dataGridView1.RowCount = resumeDataTable.Tables[0].Rows.Count;

            for (int i = 0; i < resumeDataTable.Tables[0].Rows.Count; i++)
            {
                columnType = resumeDataTable.Tables[0].Rows[i]["columnType"].ToString();
                // The three stored types are shown as Chinese labels, and the label, not the raw
                // type, is what goes into the drop-down values.
                if (columnType == "string")
                {
                    columnTypeDisplay = "文本";
                }
                else if (columnType == "date")
                {
                    columnTypeDisplay = "日期";
                }
                else if (columnType == "number")
                {
                    columnTypeDisplay = "数字";
                }
                // The temp-table column name, not columnName, becomes the third field of every
                // drop-down value for this row.
                columnName = resumeDataTable.Tables[0].Rows[i]["tempTableColumnName"].ToString();
                assetDictId = resumeDataTable.Tables[0].Rows[i]["assetDictId"].ToString();
                
                this.dataGridView1.Rows[i].Cells["id"].Value = resumeDataTable.Tables[0].Rows[i]["assetDictId"].ToString();
                // Every key box starts cleared, so comKey stays empty until the user checks one.
                this.dataGridView1.Rows[i].Cells["keyWord"].Value = SelectedStatus.NoSelected;
                this.dataGridView1.Rows[i].Cells["assetOldFiledName"].Value = resumeDataTable.Tables[0].Rows[i]["importChineseName"].ToString();
                this.dataGridView1.Rows[i].Cells["FiledType"].Value = columnTypeDisplay;
                this.dataGridView1.Rows[i].Cells["columnName"].Value = resumeDataTable.Tables[0].Rows[i]["columnName"].ToString();
                this.dataGridView1.Rows[i].Cells["tempColumnName"].Value = resumeDataTable.Tables[0].Rows[i]["tempTableColumnName"].ToString();
                BindDataForComboBoxColumn(columnTypeDisplay, columnName, assetDictId, i);

           }
        }

        /// <summary>
        /// Gives one row's drop-down a placeholder item plus one item per sheet column. The text is
        /// the header, and the value is "header,typeLabel,tempColumn,dictId,index". For example,
        /// sheet column 2 headed "名称" on a row with label "文本", temp column "C1" and id "7" yields
        /// "名称,文本,C1,7,2".
        /// </summary>
        private void BindDataForComboBoxColumn(string _columnType,string _columnName,string _assetDictId,int rowIndex)
        {
            string dictText = string.Empty;
            string dictValue = string.Empty;
            // When the sheet is missing or has no rows, the cell gets no items and no value.
            if (dtImportData != null && dtImportData.Rows.Count > 0)
            {
                List<DictLib> list = new List<DictLib>();
                DictLib dic = null;
                dic = new DictLib();
                dic.dictText = "----请选择----";
                // The placeholder also has five comma fields, and every reader treats exactly this
                // value as "nothing chosen".
                dic.dictValue = "0,0,0,0,0";
                list.Add(dic);
                for (int i = 0; i < dtImportData.Columns.Count; i++)
                {
                    dic = new DictLib();
                    dictText = dtImportData.Columns[i].ColumnName;
                    dictValue = dictText + "," + _columnType + "," + _columnName + "," + _assetDictId + "," + i;
                    dic.dictText = dictText;
                    dic.dictValue = dictValue;
                    list.Add(dic);
                }
                DataGridViewComboBoxCell combox = dataGridView1.Rows[rowIndex].Cells["importDateFieldName"] as DataGridViewComboBoxCell;
                if (null != combox)
                {
                    combox.DataSource = list;
                    combox.DisplayMember = "dictText";
                    combox.ValueMember = "dictValue";
                    combox.DropDownWidth = 50;
                }
                ((DataGridViewComboBoxCell)(dataGridView1.Rows[rowIndex].Cells["importDateFieldName"])).Value = "0,0,0,0,0";
            }
        }

        /// <summary>
        /// Toggles a key box. Checking one records its row in comKey and clears every other key
        /// box; unchecking it clears comKey. Header clicks (row -1) are ignored.
        /// </summary>
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }
            DataGridViewColumn column = dataGridView1.Columns[e.ColumnIndex];
            if (column is DataGridViewCheckBoxColumn)
            {
                DataGridViewDisableCheckBoxCell cell = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewDisableCheckBoxCell;
                // Disabled key cells do not react to clicks.
                if (!cell.Enabled)
                {
                    return;
                }
                if ((SelectedStatus)cell.Value == SelectedStatus.NoSelected)
                {
                    cell.Value = SelectedStatus.Selected;
                    // For columnName "A" and tempColumnName "T", comKey becomes "A,T", which
                    // btnAddImport_Click passes on as the key.
                    comKey = dataGridView1.Rows[e.RowIndex].Cells["columnName"].Value.ToString() + "," + dataGridView1.Rows[e.RowIndex].Cells["tempColumnName"].Value.ToString();
                    SetRadioButtonValue(cell);
                }
                else
                {
                    cell.Value = SelectedStatus.NoSelected;
                    comKey = string.Empty;
                }
            }
        }

        /// <summary>
        /// The clicked cell is already Selected when this runs, so the flip yields NoSelected. That
        /// value is written to every other keyWord cell, so at most one key stays checked, like a
        /// radio group.
        /// </summary>
        private void SetRadioButtonValue(DataGridViewDisableCheckBoxCell cell)
        {
            SelectedStatus value = (SelectedStatus)cell.Value;
            if (value == SelectedStatus.Selected)
            {
                value = SelectedStatus.NoSelected;
            }
            else
            {
                value = SelectedStatus.Selected;
            }
            for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
            {
                DataGridViewDisableCheckBoxCell radioButton = this.dataGridView1.Rows[i].Cells["keyWord"] as DataGridViewDisableCheckBoxCell;
                if (!radioButton.Equals(cell))
                {
                    radioButton.Value = value;
                }
            }
        }


        /// <summary>
        /// Collects every row whose drop-down holds a real choice. Each choice loses its trailing
        /// column index, and the results are joined with '|'. For example, "名称,文本,C1,7,2" and
        /// "日期,日期,C2,9,4" give "名称,文本,C1,7|日期,日期,C2,9". An empty result means nothing was mapped.
        /// </summary>
        private string GetDataGridvViewComboBoxSelectedValue()
        {
            string dataGridViewCellValue = string.Empty;
            int dataGridViewRowCount = dataGridView1.RowCount;
            for (int i = 0; i < dataGridViewRowCount; i++)
            {
                DataGridViewComboBoxCell comboBoxCell = (DataGridViewComboBoxCell)(dataGridView1.Rows[i].Cells["importDateFieldName"]);
                var dataGridViewComboBoxCellValue = Convert.ToString(comboBoxCell.Value);
                // Under Mono a cell the user picks holds its item's text, not the item's value.
                foreach (DictLib item in comboBoxCell.Items)
                {
                    if (item.dictText == dataGridViewComboBoxCellValue)
                    {
                        dataGridViewComboBoxCellValue = item.dictValue;
                    }
                }
                if (!string.IsNullOrEmpty(dataGridViewComboBoxCellValue) && !dataGridViewComboBoxCellValue.Equals("0,0,0,0,0"))
                {
                    // The last comma precedes the sheet column index, which callers do not use.
                    int index = dataGridViewComboBoxCellValue.LastIndexOf(",");
                    dataGridViewCellValue += string.IsNullOrEmpty(dataGridViewCellValue) ? dataGridViewComboBoxCellValue.Substring(0, index) : "|" + dataGridViewComboBoxCellValue.Substring(0, index);
                }
            }
            return dataGridViewCellValue;
        }

        /// <summary>
        /// Opens the template save dialog with the current mapping string. It then reloads the
        /// template list and selects the template the dialog reports.
        /// </summary>
        private void btnSaveTemplate_Click(object sender, EventArgs e)
        {
            string dataGridViewCellValue = GetDataGridvViewComboBoxSelectedValue();
            asm_template_save frm = null;

            // When the selected template value is "0", the dialog gets an empty id and name.
            // Otherwise the selected template's id and name are passed along.
            if (!comboBox1.SelectedValue.ToString().Equals("0"))
            {
                frm = new asm_template_save(comboBox1.SelectedValue.ToString(),((DictLib)comboBox1.SelectedItem).dictText.ToString(), "090006", dataGridViewCellValue);
            }
            else
            {
                frm = new asm_template_save("","", "090006", dataGridViewCellValue);
            }
            if (null != frm)
            {
                frm.ShowDialog();
            }
            try
            {
                // The reload picks up a template the dialog may have added. Selecting the dialog's
                // _templateId afterwards reapplies that template through
                // comboBox1_SelectedIndexChanged whenever the selection actually changes.
                initControl();
                if (!string.IsNullOrEmpty(frm._templateId))
                {
                    comboBox1.SelectedValue = frm._templateId;
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            frm.Dispose();
        }

        /// <summary>
        /// Applies the chosen template. Each row is first reset to the placeholder, then set to the
        /// drop-down item whose header text the template stores for that row's dictionary id.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            string templateId = ((DictLib)comboBox1.SelectedItem).dictValue;

            TransBLL transBLL = new TransBLL();
            DataTable dt = transBLL.GetCheckTempNameDataTable();
            int cellCount = dataGridView1.Rows.Count;
            string columnText = string.Empty;
            string assetDictId = string.Empty;

            for (int row = 0; row < cellCount; row++)
            {
                try
                {
                    // Cells[0] is the hidden id column, holding assetDictId.
                    assetDictId = dataGridView1.Rows[row].Cells[0].Value.ToString();
                }
                catch { }
               
                DataGridViewComboBoxCell combox = dataGridView1.Rows[row].Cells["importDateFieldName"] as DataGridViewComboBoxCell;
                // The reset leaves fields the template does not cover unmapped.
                combox.Value = "0,0,0,0,0";
                // The filter is built by concatenation with unquoted values. INP_R2_10 is matched
                // against the template id and DIC_B1_10 against the dictionary id.
                DataRow[] dr = dt.Select(" INP_R2_10=" + templateId + " AND DIC_B1_10=" + assetDictId);

                if (dr != null && dr.Length >0)
                {
                    columnText = dr[0]["INP_R2_30"].ToString();
                }
                // The template stores a header name in INP_R2_30, and matching is on item text. A
                // header that the current sheet lacks leaves the placeholder in place.
                if (columnText != "" && columnText != null)
                {
                    for (int j = 0; j < combox.Items.Count; j++)
                    {
                        string itemText = ((DictLib)combox.Items[j]).dictText;
                        if (itemText.Equals(columnText))
                        {
                            string itemValue = ((DictLib)combox.Items[j]).dictValue;
                            ((DataGridViewComboBoxCell)(dataGridView1.Rows[row].Cells["importDateFieldName"])).Value = itemValue;
                            columnText = string.Empty;
                            break;
                        }
                    }
                }

                
            }

        }

        /// <summary>
        /// Returns the stored template column for one field and template by delegating to
        /// TransBLL.GetCheckTempName.
        /// </summary>
        private string GetTempNameByColumn(string filedId,string templateId)
        {
            TransBLL trans = new TransBLL();
            return trans.GetCheckTempName(filedId, templateId);
        }

        /// <summary>
        /// Runs a full import. It first applies the licence row cap, then turns the mapping string
        /// into MsAssetDict entries, saves the sheet and closes the form.
        /// </summary>
        private void btnNewImport_Click(object sender, EventArgs e)
        {
            SysCryptAuthenty sysCryptAuthenty = new SysCryptAuthenty();
            MsResult res = sysCryptAuthenty.CryptValidate();
            // Result "1" skips the cap. With "2", existing assets flagged ASM_A1_70='0' plus the
            // sheet's rows may not exceed 100; for example, 80 plus 30 gives 110 and the import is
            // refused. Other results run the count but never block.
            if (!res.resultNum.Equals("1"))
            {
                int astNum = Convert.ToInt32(DataAccessor.ExecuteScalar("SELECT Count(1) from ASM_A1 where  ASM_A1_70='0'"));
                if (res.resultNum.Equals("2") && dtImportData.Rows.Count + astNum > 100)
                {
                    MessageBox.Show("此系统为试用版，只能增加100条资产，请联系供应商购买正式版！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            MsResult mess = new MsResult();            
            string dataGridViewCellValue = GetDataGridvViewComboBoxSelectedValue();
            if (!string.IsNullOrEmpty(dataGridViewCellValue))
            {
                // Each entry reads "header,typeLabel,tempColumn,dictId"; only the first three
                // fields are used here.
                string[] strArray = dataGridViewCellValue.Split('|');
                string strTemp = string.Empty;
                List<MsAssetDict> listDic = new List<MsAssetDict>();
                for (int i = 0; i < strArray.Length; i++)
                {
                    strTemp = strArray[i];
                    string[] strTempTwo = strTemp.Split(',');
                    MsAssetDict dicNew = new MsAssetDict();
                    dicNew.importChineseName = strTempTwo[0].ToString();
                    dicNew.columnType = strTempTwo[1].ToString();
                    dicNew.tempTableColumnName = strTempTwo[2].ToString();
                    listDic.Add(dicNew);
                }
                TransBLL transBLL = new TransBLL();
                string assetIds = string.Empty;
                // This full import passes an empty last argument, where the incremental import
                // passes comKey.
                string _tempTable = "";
                mess = transBLL.SaveExcelData(_mstrans, dtImportData, listDic, _errorExcelName, _tempTable);
                MessageBox.Show(mess.resultMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                // The form closes after the result message, whatever the result was.
                this.Close();
            }
            else
            {
                mess.resultMsg = "请给要导入的字段选择对应值！";
                MessageBox.Show(mess.resultMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

        }

        /// <summary>
        /// Runs an incremental import keyed on the checked row. It builds the same MsAssetDict list
        /// as the full import, also gathers the mapped dictionary ids, and passes comKey as the
        /// key. The form stays open afterwards.
        /// </summary>
        private void btnAddImport_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(comKey))
            {
                TransBLL transBLL = new TransBLL();
                string tempTable = GetDataGridvViewComboBoxSelectedValue();
                if (string.IsNullOrEmpty(tempTable))
                {
                    MessageBox.Show("请给要导入的字段选择对应值！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                string[] mappings = tempTable.Split('|');
                string mapping = string.Empty;
                string tempTableColumnValue = string.Empty;
                List<MsAssetDict> listDic = new List<MsAssetDict>();
                for (int i = 0; i < mappings.Length; i++)
                {
                    mapping = mappings[i];
                    string[] mappingParts = mapping.Split(',');
                    MsAssetDict dicNew = new MsAssetDict();
                    dicNew.importChineseName = mappingParts[0].ToString();
                    dicNew.columnType = mappingParts[1].ToString();
                    dicNew.tempTableColumnName = mappingParts[2].ToString();

                    // The fourth field, the dictionary id, is collected comma-joined; for example,
                    // ids 7 and 9 give "7,9", which goes into _mstrans.baseMeno10.
                    tempTableColumnValue += string.IsNullOrEmpty(tempTableColumnValue) ? mappingParts[3].ToString() : "," + mappingParts[3].ToString();
                    listDic.Add(dicNew);
                }
                MsResult mess = new MsResult();
                string assetIds = string.Empty;
                string keyTempTable = comKey;
                _mstrans.baseMeno10 = tempTableColumnValue;

                mess = transBLL.SaveExcelData(_mstrans, dtImportData, listDic, _errorExcelName, keyTempTable);

                // Single quotes are stripped from the result text before it is shown.
                string msg = mess.resultMsg.Replace("'","");
                MessageBox.Show(msg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);              
            }
            else
            {
                MessageBox.Show("请选择一个关键字", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            
            }
        }

        /// <summary>
        /// Mono shows a combo cell's own value ("0,0,0,0,0") and opens its list on the first item, which leaving
        /// the cell then stores; .NET shows and opens the item whose value the cell holds.
        /// </summary>
        private void dataGridView1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Shows an item's text in place of its packed value; for example, "名称,文本,C1,7,2" is
            // displayed as "名称". Header-row events (row -1) and cells without a data source are
            // left alone.
            DataGridViewComboBoxCell cell = e.RowIndex < 0 ? null : dataGridView1[e.ColumnIndex, e.RowIndex] as DataGridViewComboBoxCell;
            if (cell != null && cell.DataSource != null)
            {
                foreach (DictLib item in (List<DictLib>)cell.DataSource)
                {
                    if (item.dictValue.Equals(e.Value))
                    {
                        e.Value = item.dictText;
                        e.FormattingApplied = true;
                    }
                }
            }
        }

        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            ComboBox box = e.Control as ComboBox;
            if (box != null)
            {
                // The editing combo opens on the item whose text equals the displayed value.
                // FindStringExact returns -1 when none matches, which leaves nothing selected.
                box.SelectedIndex = box.FindStringExact(Convert.ToString(dataGridView1.CurrentCell.FormattedValue));
            }
        }

        private void dataGridView1_MouseMove(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Applies the shared grid style on load; the grid field is passed by ref.
        /// </summary>
        private void asm_trans_import_Load(object sender, EventArgs e)
        {
            SetControlStyle setControlStyle = new SetControlStyle();
            setControlStyle.SetGridViewStyle(ref this.dataGridView1);
        }
    }
}
