/*
 * Drives the asset screens end to end: each test opens a real form, fills its controls by name,
 * fires its event handlers by name through the FormDriver helpers, then reads the outcome back
 * from the scratch database with Scalar or from the form itself. Click returns a list of strings
 * that the tests compare with the message texts they expect. Its optional callback receives the
 * modal form the handler opens, so the test can fill that dialog and close it while the handler is
 * still waiting. Assets are seeded through AddAsset or plain SQL, and the shared static
 * HomeForm.pageParams is set before every test.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Callemex.Asm;
using Callemex.Asm.WinForm;
using Callemex.Interface;
using Callemex.Message;
using Callemex.SysLogin.WinForm;
using Callemex.Utils;
using Xunit;
using static Callemex.Tests.FormDriver;

namespace Callemex.Tests
{
    using Common = Callemex.Utils.Common;

    /// <summary>Asset screens (Callemex.Asm.WinForm) through the real forms, behind the licence check, on a scratch copy of the database.</summary>
    public class ScreensTests : ScratchDatabase
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so this runs before each one and resets the
        /// static parameters that another test may have changed.
        /// </summary>
        public ScreensTests()
        {
            // As the main window sets it from the parameter rows (PUR_B2) of the menu that opens the asset register.
            HomeForm.pageParams = "operType=1&clearquery=1";
        }

        /// <summary>The asset register from its menu, with the assets whose code starts with code ticked.</summary>
        private static eam_mgt_list Register(string code)
        {
            // After the search, ticking chkAllPage makes the batch buttons act on every row the
            // query returned, so a prefix such as "ZC-M" selects both ZC-M-1 and ZC-M-2.
            eam_mgt_list list = Open(() => new eam_mgt_list());
            Get<TextBox>(list, "txtAssetCode").Text = code;
            Click(list, "btnSearch1_Click");
            Get<CheckBox>(list, "chkAllPage").Checked = true;
            return list;
        }

        /// <summary>
        /// Always acts on row 0. It builds the cell event arguments from the column's index and
        /// that row, then calls the grid's content-click handler, so link and button columns behave
        /// as if clicked.
        /// </summary>
        private static List<string> ClickCell(Form list, string column, Action<Form> onModal = null)
        {
            // Each list screen tested here names its grid dataGridView1, which is what lets this
            // helper serve the field list and the spare-field list as well as the register.
            DataGridView grid = Get<DataGridView>(list, "dataGridView1");
            return Click(list, "dataGridView1_CellContentClick", new DataGridViewCellEventArgs(grid.Columns[column].Index, 0), onModal);
        }

        [Fact]
        public void MainWindowHandsTheMenuParametersToTheScreen()
        {
            // Cleared first, so the assertion below can only pass if OpenForm itself writes the
            // menu's parameters.
            HomeForm.pageParams = "";
            Callemex.MainForm main = null;
            // Menu 704 carries operType=6, unlike the operType=1 the constructor sets, so the
            // value checked below must come from this call.
            Run(() => { main = new Callemex.MainForm(); main.OpenForm("704", "Callemex.Asm.WinForm.eam_mgtscrap_list"); });
            Assert.Equal("operType=6&clearquery=1", HomeForm.pageParams);
            // The main window is created outside a using block, so it is disposed by hand once the
            // assertion has passed.
            main.Dispose();
        }

        [Fact]
        public void RegisterQueryListsTheAssetsOfTheCode()
        {
            AddAsset("ZC-Q-1", "查询甲");
            AddAsset("ZC-R-1", "查询乙");
            using (eam_mgt_list list = Open(() => new eam_mgt_list()))
            {
                // The row last clicked lies past the rows the query returns: the rebound grid and a click on a row go on.
                DataGridView grid = Get<DataGridView>(list, "dataGridView1");
                // Row 1 needs at least the two assets added above. After the search for "ZC-Q"
                // only one row remains, so the current row no longer exists.
                grid.CurrentCell = grid.Rows[1].Cells["assetName"];
                Get<TextBox>(list, "txtAssetCode").Text = "ZC-Q";
                // An empty result means the search showed no message box at all, error text
                // included.
                Assert.Empty(Click(list, "btnSearch1_Click"));
                Assert.Equal(new[] { "ZC-Q-1" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["assetCode"].Value.ToString()));
                // Selecting a row of the rebound grid must also go through without a message or an
                // exception.
                grid.CurrentCell = grid.Rows[0].Cells["assetName"];
            }
        }

        [Fact]
        public void RegisterEditsAnAssetFromItsRow()
        {
            AddAsset("ZC-E-1", "旧名");
            // Purchase date, type, spec, brand, value, unit, location and category, as a save or an import stores them.
            const string kept = "SELECT ASM_A1_290 || '|' || ASM_A1_60 || '|' || ASM_A1_210 || '|' || ASM_A1_520 || '|' || CAST(ASM_A1_270 AS INTEGER)"
                + " || '|' || ASM_A1_250 || '|' || ASM_A1_580 || '|' || ASM_A1_80 FROM ASM_A1 WHERE ASM_A1_20='ZC-E-1'";
            // The category: 99, a sub-category of the one the asset was added with.
            DataAccessor.ExecuteNonQuery("INSERT INTO DIC_A4(DIC_A4_10,DIC_A4_20,DIC_A4_40,DIC_A4_110) SELECT 99, DIC_A4_20 || '9999', '电脑', '0' FROM DIC_A4 WHERE DIC_A4_40='办公设备'");
            // These fields are written straight into the row. The edit below never touches them,
            // so a save that rewrote them from the form's defaults would fail the check against
            // kept.
            DataAccessor.ExecuteNonQuery("UPDATE ASM_A1 SET ASM_A1_290='2026-12-01', ASM_A1_60='003002', ASM_A1_210='E7450', ASM_A1_520='Dell',"
                + " ASM_A1_270=800, ASM_A1_250='015001', ASM_A1_580='三楼', ASM_A1_80=99 WHERE ASM_A1_20='ZC-E-1'");
            using (eam_mgt_list list = Register("ZC-E-1"))
            {
                // The callback fills the edit dialog that the row's edit link opens and saves it
                // before control returns to the list.
                ClickCell(list, "edit", f => { Get<TextBox>(f, "txtAssetName").Text = "新名"; Get<TextBox>(f, "txtProvider").Text = "SupplierX"; Get<TextBox>(f, "txtRemark1").Text = "红"; Click(f, "btnSave_Click"); });
            }
            // 元数据管理: the spare field str10 renamed, shown on the browse page (浏览页), hidden on the add page (新增页).
            DataAccessor.ExecuteNonQuery("UPDATE DIC_B1 SET DIC_B1_50='颜色', DIC_B1_90='0' WHERE DIC_B1_60='str10'");
            // Read after the save; the metadata update above changes only how the field is
            // labelled.
            Assert.Equal("新名", Scalar("SELECT ASM_A1_50 FROM ASM_A1 WHERE ASM_A1_20='ZC-E-1'"));
            // The integer cast makes the stored value of 800 read as "800", whatever its decimal
            // form, so the joined string compares exactly.
            Assert.Equal("2026-12-01|003002|E7450|Dell|800|015001|三楼|99", Scalar(kept));
            // The asset card is opened only after the rename, so it picks up the new label for
            // str10.
            using (var card = Open(() => new eam_mgtframe_view(AssetId("ZC-E-1"))))
            {
                // The browse panel is the single eam_mgtInfo_brower inside the first tab page of
                // the card's only TabControl.
                var info = card.Controls.OfType<TabControl>().Single().TabPages[0].Controls.OfType<eam_mgtInfo_brower>().Single();
                Assert.Equal("SupplierX", Get<TextBox>(info, "txtProvider").Text);
                // The label and box are joined, so "颜色：" (with its full-width colon) plus "红"
                // shows that the spare field was both saved and relabelled.
                Assert.Equal("颜色：红", Get<Label>(info, "lbl_str10").Text + Get<TextBox>(info, "txtRemark1").Text);
            }
        }

        [Fact]
        public void AssetEditKeepsAnEmptyPurchaseDateEmpty()
        {
            AddAsset("ZC-E-2", "无日期");
            using (eam_mgt_list list = Register("ZC-E-2"))
            {
                // Saving without touching any control must not fill the blank purchase date with a
                // default such as today.
                ClickCell(list, "edit", f => Click(f, "btnSave_Click"));
            }
            // An empty string, not NULL or a date, is what the edit leaves in the column.
            Assert.Equal("", Scalar("SELECT ASM_A1_290 FROM ASM_A1 WHERE ASM_A1_20='ZC-E-2'"));
        }

        [Fact]
        public void AssetAddedAndEditedKeepsTheQuoteInItsName()
        {
            // The apostrophe must pass through both the add and the edit; the name is read back
            // after each one.
            AddAsset("ZC-E-3", "O'Neil 笔记本");
            Assert.Equal("O'Neil 笔记本", Scalar("SELECT ASM_A1_50 FROM ASM_A1 WHERE ASM_A1_20='ZC-E-3'"));
            using (eam_mgt_list list = Register("ZC-E-3"))
            {
                // The second check after this plain save shows that the edit keeps the quote as
                // well.
                ClickCell(list, "edit", f => Click(f, "btnSave_Click"));
            }
            Assert.Equal("O'Neil 笔记本", Scalar("SELECT ASM_A1_50 FROM ASM_A1 WHERE ASM_A1_20='ZC-E-3'"));
            // The use status, which the form doesn't show, is kept by the edit.
            Assert.Equal("116001", Scalar("SELECT ASM_A1_360 FROM ASM_A1 WHERE ASM_A1_20='ZC-E-3'"));
        }

        [Fact]
        public void AssetEditKeepsItsEntriesWhenSaveAndAddIsRefusedAndStepsAnEmptyQuantity()
        {
            // Three empty arguments give a blank form with no asset loaded, so Save and Add has
            // nothing but what is typed here.
            using (var form = Open(() => new eam_mgt_edit("", "", "")))
            {
                Get<TextBox>(form, "txtAssetCode").Text = "ZC-K-1";
                // Save and Add is refused for the missing name ("Please enter the asset name!")
                // and must not clear the code already typed.
                Assert.Equal(new[] { "请输入资产名称！" }, Click(form, "btnSaveAdd_Click"));
                Assert.Equal("ZC-K-1", Get<TextBox>(form, "txtAssetCode").Text);
                // The purchase date's calendar opened with a click on its arrow and today (its value) kept: the date shows, so Save stores it.
                DateTimePicker buyDate = Get<DateTimePicker>(form, "dtpBuyDate");
                // OnMouseDown is protected, so reflection is the only way to raise it on the
                // picker without a real mouse.
                MethodInfo mouseDown = typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance);
                // The point is 5 pixels in from the right edge at half height, where the drop-down
                // arrow sits. The first press opens the calendar.
                mouseDown.Invoke(buyDate, new object[] { new MouseEventArgs(MouseButtons.Left, 1, buyDate.Width - 5, buyDate.Height / 2, 0) });
                // The second press closes it again without a new date being picked.
                mouseDown.Invoke(buyDate, new object[] { new MouseEventArgs(MouseButtons.Left, 1, buyDate.Width - 5, buyDate.Height / 2, 0) });
                // The text must show the value in yyyy-MM-dd form, so the date counts as entered
                // although it was never changed.
                Assert.Equal(buyDate.Value.ToString("yyyy-MM-dd"), buyDate.Text);
                Get<TextBox>(form, "txtQuantity").Text = "";
                // With the quantity emptied, the two buttons step it. After both it must read 1,
                // so an empty box is not left empty or turned into an error.
                Click(form, "button1_Click");
                Click(form, "button2_Click");
                Assert.Equal("1", Get<TextBox>(form, "txtQuantity").Text);
            }
        }

        [Fact]
        public void AdvancedQueryFindsAnAssetByName()
        {
            AddAsset("ZC-G-1", "戴尔电脑");
            AddAsset("ZC-G-2", "联想电脑");
            using (eam_mgt_list list = Open(() => new eam_mgt_list()))
            {
                // The advanced query is modal, so its conditions are set inside the callback,
                // before OK closes it and the list reloads.
                Click(list, "btnQuery_Click", null, f =>
                {
                    DataGridView grid = Get<DataGridView>(f, "dataGridView1");
                    // Opening the field cell's editor and leaving it without a pick must keep the
                    // cell blank, so that OK treats the row as no condition.
                    grid.CurrentCell = grid.Rows[0].Cells["field"]; // a field opened and left unpicked stays blank: no condition
                    grid.BeginEdit(false);
                    grid.EndEdit();
                    Assert.Equal("", grid.Rows[0].Cells["field"].FormattedValue);
                    Click(f, "btnOk_Click");
                }); // every asset
                // The count of 2 also assumes that the scratch database holds no asset other than
                // the two added above.
                Assert.Equal(2, Get<DataGridView>(list, "dataGridView1").Rows.Count);
                Click(list, "btnQuery_Click", null, f =>
                {
                    DataGridViewRow row = Get<DataGridView>(f, "dataGridView1").Rows[0];
                    // Asset name, "contains" and the value 戴尔 match ZC-G-1 only, since ZC-G-2's
                    // name holds 联想 instead.
                    Pick(row.Cells["field"], "资产名称");
                    Pick(row.Cells["oper"], "包含");
                    row.Cells["value"].Value = "戴尔";
                    Click(f, "btnOk_Click");
                });
                Assert.Equal(new[] { "ZC-G-1" }, Get<DataGridView>(list, "dataGridView1").Rows.Cast<DataGridViewRow>().Select(r => r.Cells["assetCode"].Value.ToString()));
            }
        }

        [Fact]
        public void RegisterModifiesTheTickedAssetsTogether()
        {
            AddAsset("ZC-M-1", "批改甲");
            AddAsset("ZC-M-2", "批改乙");
            using (eam_mgt_list list = Register("ZC-M"))
            {
                // One new specification is saved through the batch dialog for both ticked assets.
                Click(list, "btnModifyBatch_Click", null, f => { Get<TextBox>(f, "txtStandard").Text = "X-9"; Click(f, "btnSave_Click"); });
            }
            // Both rows carry X-9, and ASM_A1_120 is still 001001 because no user was picked in
            // the dialog.
            Assert.Equal("2", Scalar("SELECT COUNT(*) FROM ASM_A1 WHERE ASM_A1_210='X-9' AND ASM_A1_120='001001'")); // no user picked: still in store
        }

        [Fact]
        public void RegisterDeletesTheTickedAssets()
        {
            AddAsset("ZC-D-1", "删甲");
            AddAsset("ZC-D-2", "删乙");
            using (eam_mgt_list list = Register("ZC-D"))
            {
                // The confirmation quotes the count of ticked rows, which is 2 here, and the
                // success text follows it.
                Assert.Equal(new[] { "确定要删除选中的2条记录？", "批量删除成功！" }, Click(list, "btnDeleteBatch_Click"));
            }
            // The rows are still in ASM_A1, and none of them has an ASM_A1_70 below 1 after the
            // delete.
            Assert.Equal("1", Scalar("SELECT MIN(ASM_A1_70) FROM ASM_A1 WHERE ASM_A1_20 LIKE 'ZC-D-%'"));
        }

        [Fact]
        public void RegisterRefusesBatchActionsWhenNothingIsTicked()
        {
            using (eam_mgt_list list = Open(() => new eam_mgt_list()))
            {
                // Nothing is ticked because the list was opened without Register. SelectMany joins
                // the strings in handler order, so each of the five handlers must show exactly its
                // own refusal for the arrays to line up.
                Assert.Equal(new[] { "请勾选要删除的记录！", "请勾选要修改的记录！", "请勾选要解冻的资产！", "请勾选要导出的资产！", "请勾选要打印条码的资产！" },
                    new[] { "btnDeleteBatch_Click", "btnModifyBatch_Click", "btnUnFrozen_Click", "btnExportExcel_Click", "btnPrint_Click" }.SelectMany(h => Click(list, h)));
            }
        }

        [Fact]
        public void RegisterSplitsAnAssetOfSeveralPieces()
        {
            // The third argument gives a quantity of 3.
            AddAsset("ZCS1", "拆分件", "3"); // a code with '-' is a sub-signed asset, which is not split
            using (eam_mgt_list list = Register("ZCS1"))
            {
                ClickCell(list, "split");
            }
            // After the split, three rows with the name each hold a quantity of 1 and an ASM_A1_70
            // of 0.
            Assert.Equal("3", Scalar("SELECT COUNT(*) FROM ASM_A1 WHERE ASM_A1_50='拆分件' AND ASM_A1_90=1 AND ASM_A1_70='0'"));
        }

        [Fact]
        public void RegisterUnfreezesAFrozenAsset()
        {
            AddAsset("ZC-F-1", "冻结件");
            // The freeze goes through the business layer directly, so only the unfreeze is driven
            // through the screen.
            new AssetBLL().FrozenAssetForStock(AssetId("ZC-F-1"), true);
            using (eam_mgt_list list = Register("ZC-F-1"))
            {
                Click(list, "btnUnFrozen_Click");
            }
            // 051000 is the status value the unfreeze leaves on the asset.
            Assert.Equal("051000", Scalar("SELECT ASM_A1_330 FROM ASM_A1 WHERE ASM_A1_20='ZC-F-1'"));
        }

        [Fact]
        public void RegisterExportsTheTickedAssetsToExcel()
        {
            AddAsset("ZC-X-1", "导出件");
            // A GUID in N format keeps the file name unique between runs, so an old export cannot
            // be read back by mistake.
            string file = Path.Combine(Path.GetTempPath(), "callemex-export-" + Guid.NewGuid().ToString("N") + ".xls");
            using (eam_mgt_list list = Register("ZC-X-1"))
            {
                // The export dialog takes the path typed into txtPath, and its export button
                // writes the ticked rows there.
                Click(list, "btnExportExcel_Click", null, f => { Get<TextBox>(f, "txtPath").Text = file; Click(f, "btnExport_Click"); });
            }
            // The first sheet is read with row 0 as the header, so the cells below are found by
            // the column titles.
            DataTable sheet = NPOIHelper.RenderDataTableFromExcel(file, ".xls", 0, 0);
            // Deleted before the assertion, so a failing check does not leave the file in the temp
            // folder.
            File.Delete(file);
            Assert.Equal("导出件", sheet.Rows[0]["资产名称"]);
        }

        [Fact]
        public void RegisterPrintsALabelForEachTickedAsset()
        {
            AddAsset("ZC-P-1", "标签件");
            List<string[]> labels = null;
            using (eam_mgt_list list = Register("ZC-P-1"))
            {
                // The dialog is cast to eam_print_list to capture its labels list, one string
                // array per label.
                Click(list, "btnPrint_Click", null, f => labels = ((eam_print_list)f).labels);
            }
            // Single checks that one ticked asset gives exactly one label, and that this label
            // holds the asset code.
            Assert.Contains("ZC-P-1", labels.Single());
        }

        [Fact]
        public void CategoryEditAddsACategoryAndWantsItsName()
        {
            using (var form = Open(() => new asm_assetCategory_edit()))
            {
                // Add clears the form for a new category before the order and name are entered.
                Click(form, "btnAdd_Click");
                Get<TextBox>(form, "txtOrder").Text = "9";
                // The save is refused for the missing category name ("Please enter the category
                // name!"), with the order already filled in.
                Assert.Equal(new[] { "请输入类别名称！" }, Click(form, "btnSaveAdd_Click"));
                Get<TextBox>(form, "txtTypeName").Text = "测试分类";
                Click(form, "btnSaveAdd_Click");
            }
            // The order typed as 9 is stored in DIC_A4_60 of the new row.
            Assert.Equal("9", Scalar("SELECT DIC_A4_60 FROM DIC_A4 WHERE DIC_A4_40='测试分类'"));
        }

        [Fact]
        public void FieldListTurnsAFieldOffTheListAndTheFieldEditRenamesIt()
        {
            string id = "23"; // a field that is not imported
            using (var form = Open(() => new asm_assetFiled_list()))
            {
                // The id is read before the click, so the query below checks the same row the
                // click acted on.
                string first = Get<DataGridView>(form, "dataGridView1").Rows[0].Cells["id"].Value.ToString();
                ClickCell(form, "IndicateList");
                // A value of 0 in DIC_B1_120 is what taking the field off the list writes.
                Assert.Equal("0", Scalar("SELECT DIC_B1_120 FROM DIC_B1 WHERE DIC_B1_10=" + first));
            }
            using (var edit = Open(() => new asm_assetFiled_edit(id)))
            {
                Get<TextBox>(edit, "txt50").Text = "供货单位";
                // Exactly one message, the save success, is shown for the rename.
                Assert.Equal(new[] { "保存成功！" }, Click(edit, "btnSave_Click"));
            }
            Assert.Equal("供货单位", Scalar("SELECT DIC_B1_50 FROM DIC_B1 WHERE DIC_B1_10=" + id));
        }

        [Fact]
        public void SpareFieldsAreNamedFromTheirList()
        {
            using (var form = Open(() => new asm_backup_list()))
            {
                DataGridView grid = Get<DataGridView>(form, "dataGridView1");
                // The grid is refreshed before its formatted values are read.
                grid.Refresh();
                // The list holds exactly ten spare fields, and each row's udp cell shows 修改
                // ("modify").
                Assert.Equal(Enumerable.Repeat("修改", 10), grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["udp"].FormattedValue));
                ClickCell(form, "udp", f => { Get<TextBox>(f, "txtChineseName").Text = "颜色"; Click(f, "btnSave_Click"); });
            }
            // The rename lands on str10, so str10 is the field in row 0 of the list.
            Assert.Equal("颜色", Scalar("SELECT DIC_B1_40 FROM DIC_B1 WHERE DIC_B1_60='str10'"));
        }

        [Fact]
        public void ExcelImportMapsTheColumnsSavesTheTemplateAndImports()
        {
            var sheet = new DataTable();
            foreach (string c in new[] { "资产编号", "资产名称", "数量", "资产分类" }) sheet.Columns.Add(c);
            sheet.Rows.Add("DR001", "导入桌", "1", "办公设备");
            string file = Path.Combine(Path.GetTempPath(), "assets.xls");
            // The sheet is written to a fixed temp name. It is exported again further down with a
            // changed category.
            NPOIHelper.ExportDataTableToExcel(sheet, file, file, "Sheet1", "1");
            var shown = new List<string>();
            using (var form = Open(() => new asm_transindex_list()))
            {
                // The file is set both on the dialog and in the path box, so the upload needs no
                // file dialog to be shown.
                Get<OpenFileDialog>(form, "ofd").FileName = file;
                Get<TextBox>(form, "txtUploadPath").Text = file;
                // The callbacks add their strings while the modal is still open; this handler's
                // own result only arrives once it closes. InsertRange at 0 therefore puts that one
                // string first, ahead of theirs.
                shown.InsertRange(0, Click(form, "btnUpload_Click", null, f =>
                {
                    // A key field ticked but no column mapped: the incremental import asks for a mapping.
                    Click(f, "dataGridView1_CellContentClick", new DataGridViewCellEventArgs(Get<DataGridView>(f, "dataGridView1").Columns["keyWord"].Index, 0));
                    // With a key column ticked and nothing mapped, the incremental import is
                    // refused ("Please choose a matching value for the fields to import!").
                    Assert.Equal(new[] { "请给要导入的字段选择对应值！" }, Click(f, "btnAddImport_Click"));
                    // Each field whose name matches a sheet header is mapped to the column of the
                    // same name, so the four headers map to four fields.
                    foreach (DataGridViewRow row in Get<DataGridView>(f, "dataGridView1").Rows)
                        if (sheet.Columns.Contains((string)row.Cells["assetOldFiledName"].Value))
                            Pick(row.Cells["importDateFieldName"], (string)row.Cells["assetOldFiledName"].Value);
                    // The nested dialog's "保存成功！" is added before the outer Click returns its own
                    // string, which is why it comes first in shown.
                    shown.AddRange(Click(f, "btnSaveTemplate_Click", null, t => { Get<TextBox>(t, "txtTemplateTitle").Text = "四列"; shown.AddRange(Click(t, "btnSaveTemplate_Click")); }));
                    // After the template is saved and applied again, row 0's mapping still shows
                    // the 资产编号 header.
                    Assert.Equal("资产编号", Get<DataGridView>(f, "dataGridView1").Rows[0].Cells["importDateFieldName"].FormattedValue); // the template applied again shows the header
                    // The new import reads the mapped file and reports one asset imported.
                    shown.AddRange(Click(f, "btnNewImport_Click"));
                }));
                // The batch ticked and 删除 clicked, then 删除 again: the unticked batch is no longer selected.
                DataGridView batches = Get<DataGridView>(form, "dataGridView1");
                // The row is ticked and the content-click handler is fired, so the list records
                // the selection.
                batches.Rows[0].Cells["isSelected"].Value = true;
                Click(form, "dataGridView1_CellContentClick", new DataGridViewCellEventArgs(batches.Columns["isSelected"].Index, 0));
                Click(form, "btnDelete_Click");
                // After the first delete the batch is no longer selected, so the second delete is
                // refused.
                Assert.Equal(new[] { "请选择择要删除的记录！" }, Click(form, "btnDelete_Click"));
            }
            File.Delete(file);
            // Four strings in order: the dialog's string from the upload, the template save, the
            // template dialog's string, then the import result.
            Assert.Equal(new[] { "导入资产字段核对", "保存成功！", "保存模板", "全部导入成功，共1条资产！" }, shown);
            Assert.Equal("导入桌", Scalar("SELECT ASM_A1_50 FROM ASM_A1 WHERE ASM_A1_20='DR001'"));
            // The category name resolves through ASM_A1_80 to the existing 办公设备 row in DIC_A4.
            Assert.Equal("办公设备", Scalar("SELECT DIC_A4_40 FROM ASM_A1, DIC_A4 WHERE ASM_A1_80=DIC_A4_10 AND ASM_A1_20='DR001'"));

            // An incremental import keyed on the first field, with a category the database doesn't hold: the failing row
            // goes to the error file that the new batch names, which the batch's 出错数据 link opens.
            sheet.Rows[0][3] = "无此分类";
            // The same file name is reused, now holding a category that no DIC_A4 row has.
            NPOIHelper.ExportDataTableToExcel(sheet, file, file, "Sheet1", "1");
            using (var form = Open(() => new asm_transindex_list()))
            {
                Get<OpenFileDialog>(form, "ofd").FileName = file;
                Get<TextBox>(form, "txtUploadPath").Text = file;
                Click(form, "btnUpload_Click", null, f =>
                {
                    foreach (DataGridViewRow row in Get<DataGridView>(f, "dataGridView1").Rows)
                        if (sheet.Columns.Contains((string)row.Cells["assetOldFiledName"].Value))
                            Pick(row.Cells["importDateFieldName"], (string)row.Cells["assetOldFiledName"].Value);
                    // Here the mapping comes before the key is ticked, so the incremental import
                    // goes ahead instead of being refused.
                    Click(f, "dataGridView1_CellContentClick", new DataGridViewCellEventArgs(Get<DataGridView>(f, "dataGridView1").Columns["keyWord"].Index, 0));
                    Click(f, "btnAddImport_Click");
                });
            }
            File.Delete(file);
            // The newest INP_A1 row, by highest INP_A1_10, is the batch this import created, and
            // its INP_A1_40 names the error file.
            string errorName = Scalar("SELECT INP_A1_40 FROM INP_A1 ORDER BY INP_A1_10 DESC LIMIT 1");
            // The file sits under inputfile in the system root with _error.xls appended; errorName
            // is the failure message, so a miss shows which name was looked for.
            Assert.True(File.Exists(Callemex.Utils.Common.SysRootPath() + "inputfile\\" + errorName + "_error.xls"), errorName);
        }

        [Fact]
        public void ReportDesignOpensTheDesignerOnTheDepartmentReport()
        {
            // The fourth argument 办公室 gives the added asset an office value, so the report has a
            // row to design with.
            AddAsset("ZC-B-1", "报表件", "1", "办公室");
            using (var form = Open(() => new ReportSign()))
            {
                // The handler yields one string, the path of the report file given to the
                // designer, which must end in deptReport.frx.
                Assert.EndsWith("deptReport.frx", Click(form, "linkDeptReport_LinkClicked", new LinkLabelLinkClickedEventArgs(new LinkLabel.Link())).Single());
            }
        }

        [Fact]
        public void AssetEditSavesANewAsset()
        {
            // AddAsset returns the strings shown while saving, so the success text can be looked
            // for among them.
            Assert.Contains("保存成功！", AddAsset("ZC-T-001", "测试桌"));
            Assert.Equal("测试桌", Scalar("SELECT ASM_A1_50 FROM ASM_A1 WHERE ASM_A1_20='ZC-T-001'"));
        }

        [Fact]
        public void AssetEditRefusesAnEmptyName()
        {
            // With an empty name the save is refused ("Please enter the asset name!") and nothing
            // is stored.
            Assert.Contains("请输入资产名称！", AddAsset("ZC-T-002", ""));
            // An empty id means no row exists for the code.
            Assert.Equal("", AssetId("ZC-T-002"));
        }

        [Fact]
        public void BorrowReturnRefusesWhenNoAssetIsTicked()
        {
            using (var form = Open(() => new eam_borrowret_edit("1", "", "5")))
            {
                // The save is refused for nothing ticked ("Please tick the assets to return!").
                Assert.Equal(new[] { "请勾选要归还的资产！" }, Click(form, "btnSave_Click"));
            }
        }

        [Fact]
        public void DataWipeClearsTheAssetsAfterTwoConfirmations()
        {
            AddAsset("ZC-T-005", "测试台");
            using (var form = Open(() => new clear_ASM()))
            {
                // Two confirmations come before the success text. Each is answered the same way,
                // so the wipe goes ahead.
                Assert.Equal(new[] { "确定初始化资产数据?", "初始化资产数据后将不可恢复!", "初始化成功" }, Click(form, "butInitialize_Click"));
            }
            // The count is 0 for the whole table, not only for the asset added here.
            Assert.Equal("0", Scalar("SELECT COUNT(*) FROM ASM_A1"));
        }

        [Fact]
        public void ReportDesignAsksForAnOrderWhenThereIsNoneToDesignWith()
        {
            using (var form = Open(() => new ReportSign()))
            {
                // No order exists in the scratch database, so the link refuses: a requisition
                // record must be made first to supply the report's data.
                Assert.Equal(new[] { "请先做一条领用数据提供数据源，才可设计报表！" }, Click(form, "linkApplyReport_Click"));
            }
        }
    }
}
