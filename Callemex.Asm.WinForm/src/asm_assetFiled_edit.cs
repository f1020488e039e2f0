/*
 * Loads one MsAssetDict record by its id through AstTypeBLL, shows its fields in the designer's
 * text boxes and combo boxes, and on save builds a new MsAssetDict from those controls and passes
 * it to UpdateDict. Yes/no flags are stored as "1" or "0" and shown as the combo items 显示 or 隐藏,
 * with the mapping applied in opposite directions on load and on save. The id passed to the
 * constructor is kept in a field so that save can attach it. Both save and cancel raise the rl
 * event so the opener can react.
 */
using System;
using System.Windows.Forms;
using Callemex.Asm.Message;
using Callemex.Message;

namespace Callemex.Asm.WinForm
{
    public partial class asm_assetFiled_edit : Form
    {
        #region variable
        /// <summary>
        /// Set only by the id constructor and copied into assetDictId on save; with the
        /// parameterless constructor it stays empty and save sends an empty id.
        /// </summary>
        private string astDicId = string.Empty;
        public int pageNo = 1;
        public delegate void ReturnListid();
        /// <summary>
        /// Raised with no arguments after each save that reaches UpdateDict, and on cancel,
        /// whatever the save result was.
        /// </summary>
        public event ReturnListid rl;
        #endregion

        #region init
        public asm_assetFiled_edit()
        {
            InitializeComponent();
        }

        public asm_assetFiled_edit(string dicId)
        {
            InitializeComponent();
            // A load failure is shown in a message box instead of propagating, so the form still
            // opens with only the controls filled before the exception.
            try
            {
                astDicId = dicId;
                InitPage(dicId);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void InitPage(string dicId)
        {
            // A null or empty id skips loading, leaving every text box empty and no combo item
            // selected.
            if (!string.IsNullOrEmpty(dicId))
            {
                AstTypeBLL fd = new AstTypeBLL();
                MsAssetDict msFiled = fd.GetFiledObj(dicId);
                this.txt20.Text = msFiled.tableName;
                this.txt30.Text = msFiled.columnName;
                this.txt40.Text = msFiled.initChineseName;
                this.txt50.Text = msFiled.chineseName;
                this.txt60.Text = msFiled.engName;
                this.txt70.Text = msFiled.columnType;
                this.txt80.Text = msFiled.columnDisplayName;
                // Only the string "1" selects 显示; "0" or any other value selects 隐藏, and a null
                // flag makes Equals throw, which the constructor's catch reports.
                this.cmb90.SelectedItem = msFiled.isView.Equals("1") ? "显示" : "隐藏";
                this.cmb100.SelectedItem = msFiled.isViewControl.Equals("1") ? "显示" : "隐藏";
                this.cmb110.SelectedItem = msFiled.isOutput.Equals("1") ? "显示" : "隐藏";
                this.cmb120.SelectedItem = msFiled.isListView.Equals("1") ? "显示" : "隐藏";
                this.txt130.Text = msFiled.sequence;
                this.txt140.Text = msFiled.importChineseName;
                this.cmb150.SelectedItem = msFiled.importIsEffect.Equals("1") ? "显示" : "隐藏";
                this.txt160.Text = msFiled.importSequence;
                this.txt170.Text = msFiled.tempTableName;
                this.txt180.Text = msFiled.tempTableColumnName;
                this.cmb190.SelectedItem = msFiled.isRelationTable.Equals("1") ? "显示" : "隐藏";
                this.txt200.Text = msFiled.relationTableName;
                this.txt210.Text = msFiled.relationFieldId;
                this.txt220.Text = msFiled.relationFieldName;
                this.txt230.Text = msFiled.relationTableByname;
                this.cmb240.SelectedItem = msFiled.isDisplay.Equals("1") ? "显示" : "隐藏";
                this.txt250.Text = msFiled.displayWidth;
                this.cmb260.SelectedItem = msFiled.isLabelField.Equals("1") ? "显示" : "隐藏";
                this.cmb270.SelectedItem = msFiled.isStockExcelField.Equals("1") ? "显示" : "隐藏";
                this.cmb280.SelectedItem = msFiled.isPrintCard.Equals("1") ? "显示" : "隐藏";
            }
        }

        #endregion
        #region event
        #region 保存
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // The display name is the only required field, and it is checked before anything
                // is built, so an empty or whitespace-only entry sends nothing to UpdateDict.
                if (string.IsNullOrEmpty(txt50.Text.Trim()))
                {
                    MessageBox.Show("字段中文名不能为空！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // Every field is read back from the controls, including the disabled boxes, which
                // return the values loaded into them.
                MsAssetDict fileInfo = new MsAssetDict();
                fileInfo.assetDictId = astDicId;
                fileInfo.tableName = txt20.Text.Trim();
                fileInfo.columnName = txt30.Text.Trim();
                fileInfo.initChineseName = txt40.Text.Trim();
                fileInfo.chineseName = txt50.Text.Trim();
                fileInfo.engName = txt60.Text.Trim();
                fileInfo.columnType = txt70.Text.Trim();
                fileInfo.columnDisplayName = txt80.Text.Trim();

                // The reverse of the load mapping: 显示 becomes "1" and 隐藏 becomes "0"; with no item
                // selected, SelectedItem is null and ToString throws into the catch below.
                fileInfo.isView = cmb90.SelectedItem.ToString().Equals("显示") ? "1" : "0";
                fileInfo.isViewControl = cmb100.SelectedItem.ToString().Equals("显示") ? "1" : "0";
                fileInfo.isOutput = cmb110.SelectedItem.ToString().Equals("显示") ? "1" : "0";
                fileInfo.isListView = cmb120.SelectedItem.ToString().Equals("显示") ? "1" : "0";
                fileInfo.sequence = txt130.Text.Trim();

                fileInfo.importChineseName = txt140.Text.Trim();
                fileInfo.importIsEffect = cmb150.SelectedItem.ToString().Equals("显示") ? "1" : "0";
                fileInfo.importSequence = txt160.Text.Trim();
                fileInfo.tempTableName = txt170.Text.Trim();
                fileInfo.tempTableColumnName = txt180.Text.Trim();

                fileInfo.isRelationTable = cmb190.SelectedItem.ToString().Equals("显示") ? "1" : "0";
                fileInfo.relationTableName = txt200.Text.Trim();
                fileInfo.relationFieldId = txt210.Text.Trim();
                fileInfo.relationFieldName = txt220.Text.Trim();
                fileInfo.relationTableByname = txt230.Text.Trim();

                fileInfo.isDisplay = cmb240.SelectedItem.ToString().Equals("显示") ? "1" : "0";
                // A blank width is saved as "10"; for example "  " trims to empty and becomes
                // "10", while "120" is kept as is.
                fileInfo.displayWidth = string.IsNullOrEmpty(txt250.Text.Trim()) ? "10" : txt250.Text.Trim();
                fileInfo.isLabelField = cmb260.SelectedItem.ToString().Equals("显示") ? "1" : "0";
                fileInfo.isStockExcelField = cmb270.SelectedItem.ToString().Equals("显示") ? "1" : "0";
                fileInfo.isPrintCard = cmb280.SelectedItem.ToString().Equals("显示") ? "1" : "0";

                AstTypeBLL ast = new AstTypeBLL();
                MsResult rs = ast.UpdateDict(fileInfo);
                // The result message is shown with the information icon whatever it reports, and
                // the form stays open after saving.
                MessageBox.Show(rs.resultMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                if (rl != null)
                    rl();
            }
            catch (Exception ex) { MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation); }
        }
        #endregion
        #region 取消
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Listeners are notified before closing, so the opener gets the same callback as after
            // a save.
            if(rl!=null)
                rl();
            Close();
        }
        #endregion
        #endregion
    }
}
