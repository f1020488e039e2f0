using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Callemex.Lvc.Message;
using Callemex.Lvc.WinForm;
using Callemex.Message;
using Callemex.Utils;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;

namespace Callemex.Tests
{
    /// <summary>Low-value consumables (Callemex.Lvc, Callemex.Lvc.Message, Callemex.Lvc.WinForm) through the real forms and BLLs, behind the licence check, on a
    /// scratch copy of the database with the seed's category, warehouse, unit, receipt type and item import fields.</summary>
    public class LvcTests : ScratchDatabase
    {
        private static T Get<T>(object form, string field)
        {
            return (T)form.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(form);
        }

        private static void Call(object form, string handler)
        {
            form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).Invoke(form, new object[] { null, EventArgs.Empty });
        }

        /// <summary>Runs a form's handler while a timer answers OK to each message box (their texts are returned) and
        /// hands every other dialog that opens to <paramref name="dialog"/>.</summary>
        private static List<string> Click(object form, string handler, Action<Form> dialog = null)
        {
            var shown = new List<string>();
            var seen = new HashSet<Form>();
            Exception failed = null;
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (f.GetType().Name == "MessageBoxForm")
                    {
                        shown.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                        f.DialogResult = DialogResult.OK;
                        return;
                    }
                }
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (f != form && f.Modal && seen.Add(f) && dialog != null)
                    {
                        // Posted, so that the timer keeps answering the dialogs this one opens; a failure, or a dialog
                        // left open after its handler (a refused save), closes it instead of hanging the test.
                        f.BeginInvoke(new Action(() => { try { dialog(f); if (f.Visible && f.DialogResult == DialogResult.None) throw new InvalidOperationException(f.GetType().Name + " stayed open: " + string.Join(" / ", shown)); } catch (Exception ex) { failed = failed ?? ex; f.DialogResult = DialogResult.Cancel; } }));
                        return;
                    }
                }
            };
            timer.Start();
            try { Call(form, handler); }
            finally { timer.Dispose(); }
            if (failed != null) throw failed;
            return shown;
        }

        private static string Scalar(string sql)
        {
            return Convert.ToString(DataAccessor.ExecuteScalar(sql));
        }

        [Fact]
        public void ItemIsAddedThenEditedThroughTheItemForm()
        {
            using (var form = new lvc_mgt_edit("", ""))
            {
                form.Show();
                Get<TextBox>(form, "txtWPMC").Text = "签字笔";
                Get<TextBox>(form, "txtWPFLBH").Text = "1";
                // The barcode is text: its leading zero stays.
                Get<TextBox>(form, "txtTM").Text = "06901";
                Get<ComboBox>(form, "comDW").SelectedValue = "015001";
                Click(form, "btnSave_Click");
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            string id = Scalar("SELECT LVC_A1_10 FROM LVC_A1 WHERE LVC_A1_30='签字笔' AND LVC_A1_80='06901' AND LVC_A1_300='015001' AND LVC_A1_130='0'");
            Assert.NotEqual("", id);

            using (var form = new lvc_mgt_edit(id, ""))
            {
                form.Show();
                Assert.Equal("办公用品", Get<TextBox>(form, "txtWPFLMC").Text);
                Assert.Equal("06901", Get<TextBox>(form, "txtTM").Text);
                Get<TextBox>(form, "txtWPMC").Text = "中性笔";
                Click(form, "btnSave_Click");
            }
            Assert.Equal("中性笔", Scalar("SELECT LVC_A1_30 FROM LVC_A1 WHERE LVC_A1_10=" + id));
            // A blank name is saved as the category's name.
            using (var form = new lvc_mgt_edit(id, ""))
            {
                form.Show();
                Get<TextBox>(form, "txtWPMC").Text = " ";
                Click(form, "btnSave_Click");
            }
            Assert.Equal("办公用品", Scalar("SELECT LVC_A1_30 FROM LVC_A1 WHERE LVC_A1_10=" + id));
            Assert.Equal("1", Scalar("SELECT COUNT(*) FROM LVC_A1"));
        }

        [Fact]
        public void ItemWithATakenBarcodeIsRefused()
        {
            DataAccessor.ExecuteNonQuery("INSERT INTO LVC_A1 (LVC_A1_10,LVC_A1_30,LVC_A1_70,LVC_A1_80,LVC_A1_130) VALUES (7,'订书机',1,'6902','0')");
            using (var form = new lvc_mgt_edit("", ""))
            {
                Get<TextBox>(form, "txtWPMC").Text = "订书钉";
                Get<TextBox>(form, "txtWPFLBH").Text = "1";
                Get<TextBox>(form, "txtTM").Text = "6902";
                Assert.Equal(new[] { "条码6902在物品管理系统已存在!" }, Click(form, "btnSave_Click"));
            }
            Assert.Equal("1", Scalar("SELECT COUNT(*) FROM LVC_A1"));
        }

        [Fact]
        public void ReceiptIsSavedAsDraftThenConfirmedWithItsHandlingDate()
        {
            DataAccessor.ExecuteNonQuery("INSERT INTO LVC_A1 (LVC_A1_10,LVC_A1_20,LVC_A1_30,LVC_A1_70,LVC_A1_90,LVC_A1_100,LVC_A1_110,LVC_A1_130) VALUES (7,'W7','订书机',1,0,100,'051000','0')");
            string mid;
            // Signed in as the login signs the administrator in, who belongs to no department: one is picked.
            Callemex.Utils.Common.MsLoginUser = new LoginUser(new Callemex.Interface.SysCommonInterface().GetLoginUserSessionInfo("1", "1"));
            using (var form = new lowvaluesin_edit())
            {
                form.Show();
                // The handler preset from the login, not in the picker's lists, is kept when the picker is saved unchanged.
                Click(form, "pbSelUser_Click", picker => Call(picker, "BtnSave_Click"));
                Assert.Equal("1", Get<TextBox>(form, "txtUserId").Text);
                Get<ComboBox>(form, "comType").SelectedValue = "411001";
                Get<TextBox>(form, "txtAddressId").Text = "1";
                Click(form, "pbSelDept_Click", picker =>
                {
                    Get<ListBox>(picker, "lsbUnSelect").SelectedIndex = 0;
                    Call(picker, "BtnSelect_Click");
                    Call(picker, "BtnSave_Click");
                });
                Assert.Equal("办公室 1", Get<TextBox>(form, "txtDept").Text + " " + Get<TextBox>(form, "txtDeptId").Text);
                Click(form, "pbSelProvider_Click", picker => picker.Controls.OfType<Button>().First(b => b.Text == "确 定").PerformClick());
                Get<DateTimePicker>(form, "dateJB").Value = new DateTime(2024, 3, 5);
                form.BindGridView("7");
                DataGridView grid = Get<DataGridView>(form, "dataGridView1");
                grid.Refresh();
                Assert.Equal("删除", grid.Rows[0].Cells["del"].FormattedValue);
                MsLvc line = Get<List<MsLvc>>(form, "list").Single();
                line.string11 = "5";
                line.string12 = "2";
                line.string13 = "10";
                // A remark and a line memo with an apostrophe are stored as typed.
                Get<RichTextBox>(form, "txtRemark").Text = "O'Neil's order";
                line.string14 = "it's boxed";
                Click(form, "btnSave_Click");
                Assert.Equal(DialogResult.OK, form.DialogResult);
                // Closed, so its menu opens a new receipt (hidden, it left an empty tab).
                Assert.True(form.IsDisposed);
            }
            // The receipt is numbered by code rule 052108, with the supplier picked first in name order.
            mid = Scalar("SELECT LVC_B2_10 FROM LVC_B2 WHERE LVC_B2_80='407001' AND LVC_B2_230=1 AND LVC_B2_60='RK0001' AND LVC_B2_90=2");
            Assert.Equal("5", Scalar("SELECT LVC_R2_30 FROM LVC_R2 WHERE LVC_R2_10=7 AND LVC_R2_20=" + mid));
            Assert.Equal("it's boxed", Scalar("SELECT LVC_R2_130 FROM LVC_R2 WHERE LVC_R2_20=" + mid));

            using (var form = new lowvaluesin_edit(mid, ""))
            {
                form.Show();
                Assert.Equal(new DateTime(2024, 3, 5), Get<DateTimePicker>(form, "dateJB").Value.Date);
                Assert.Equal("订书机", Get<List<MsLvc>>(form, "list").Single().assetName);
                Assert.Equal("办公用品商行", Get<TextBox>(form, "txtProvider").Text);
                Get<TextBox>(form, "txtDeptId").Text = "1";
                Click(form, "btnConfirm_Click");
            }
            Assert.Equal("407002 O'Neil's order", Scalar("SELECT LVC_B2_80 || ' ' || LVC_B2_50 FROM LVC_B2 WHERE LVC_B2_10=" + mid));
            Assert.Equal("5", new Callemex.Lvc.LvcAstBLL().GetStore("1", "7").Tables[0].Rows[0]["instock"].ToString());
        }

        [Fact]
        public void WarehouseSavedWithAnOrderNumberShiftsItsSiblingsAndRenamesItsChildren()
        {
            var bll = new Callemex.Lvc.BaseLvcBLL();
            // A new warehouse put first: the seed's 一号库 moves to 2, the item category keeps its order.
            Assert.True(bll.SaveAddress(new MsLvcAddress { str40 = "二号库", str170 = "1" }));
            Assert.Equal("2", Scalar("SELECT LVC_A5_170 FROM LVC_A5 WHERE LVC_A5_10=1"));
            Assert.Equal("1", Scalar("SELECT LVC_A4_60 FROM LVC_A4 WHERE LVC_A4_10=1"));
            // A shelf in 一号库, then 一号库 renamed: the shelf's full name follows.
            Assert.True(bll.SaveAddress(new MsLvcAddress { str20Id = "1", str40 = "A架" }));
            Assert.True(bll.SaveAddress(new MsLvcAddress { str10 = "1", str40 = "总库" }));
            Assert.Equal("总库-A架", Scalar("SELECT LVC_A5_130 FROM LVC_A5 WHERE LVC_A5_40='A架'"));
        }

        [Theory]
        [InlineData(typeof(lvc_transindex_list), "butLoad_Click", "物品数据导入模板", "LVC_A1")]
        [InlineData(typeof(Callemex.Asm.WinForm.asm_transindex_list), "button1_Click", "资产数据导入模板", "ASM_A1")]
        public void TemplateDownloadSavesASheetHeadedWithTheImportColumns(Type screen, string handler, string name, string table)
        {
            string saved = Path.Combine(Path.GetTempPath(), "lvc-" + Guid.NewGuid().ToString("N") + ".xls");
            string cwd = Environment.CurrentDirectory;
            // The template is opened from the working directory: the repository root, where the README starts the program.
            Environment.CurrentDirectory = Path.Combine(Callemex.Utils.Common.GetBinFolderPath(), "..");
            try
            {
                using (var form = (Form)Activator.CreateInstance(screen))
                {
                    form.Show();
                    Assert.Empty(Click(form, handler, dialog =>
                    {
                        dialog.Controls.OfType<ComboBox>().Single(c => c.Text == name).Text = saved;
                        dialog.Controls.OfType<Button>().Single(b => b.Text == "Save").PerformClick();
                    }));
                }
            }
            finally { Environment.CurrentDirectory = cwd; }
            var titles = DataAccessor.ExecuteDataSet("SELECT DIC_B1_140 FROM DIC_B1 WHERE DIC_B1_20='" + table + "' AND DIC_B1_150='1' ORDER BY DIC_B1_160").Tables[0];
            using (var fs = File.OpenRead(saved))
                Assert.Equal(titles.Rows.Cast<System.Data.DataRow>().Select(r => r[0].ToString()),
                    new HSSFWorkbook(fs).GetSheetAt(0).GetRow(0).Cells.Select(c => c.StringCellValue));
            File.Delete(saved);
        }

        [Fact]
        public void ExcelSheetIsImportedThroughTheMappingAndTemplateDialogs()
        {
            string sheet = Path.Combine(Path.GetTempPath(), "lvc-" + Guid.NewGuid().ToString("N") + ".xls");
            var book = new HSSFWorkbook();
            ISheet s = book.CreateSheet("Sheet1");
            // The last item's upper stock limit is no number: that row goes to the error file, the first three are imported.
            string[][] rows = { new[] { "物品名称", "条码", "库存上限", "单位" }, new[] { "文件夹", "07001", "20", "台" }, new[] { "订书机", "07002", "30", "台" }, new[] { "胶水", "07003", "40", "台" }, new[] { "回形针", "A2", "十", "台" } };
            for (int i = 0; i < rows.Length; i++)
                for (int j = 0; j < rows[0].Length; j++)
                    (s.GetRow(i) ?? s.CreateRow(i)).CreateCell(j).SetCellValue(rows[i][j]);
            using (var fs = File.Create(sheet)) book.Write(fs);

            using (var form = new lvc_transindex_list())
            {
                form.Show();
                Get<TextBox>(form, "txtUploadPath").Text = sheet;
                Get<OpenFileDialog>(form, "ofd").FileName = sheet;
                var messages = Click(form, "btnUpload_Click", dialog =>
                {
                    if (dialog is asm_template_save)
                    {
                        Assert.Equal("", Get<TextBox>(dialog, "txtTemplateTitle").Text); // no template chosen yet
                        Get<TextBox>(dialog, "txtTemplateTitle").Text = "物品模板";
                        Call(dialog, "btnSaveTemplate_Click");
                    }
                    else if (dialog is asm_trans_import)
                    {
                        // A key field ticked but no column mapped: the incremental import asks for a mapping; the key is unticked again.
                        Action key = () => dialog.GetType().GetMethod("dataGridView1_CellContentClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog,
                            new object[] { null, new DataGridViewCellEventArgs(Get<DataGridView>(dialog, "dataGridView1").Columns["keyWord"].Index, 0) });
                        key();
                        Call(dialog, "btnAddImport_Click");
                        key();
                        // Each field takes the Excel column of the same header, then the mapping is saved as a template.
                        foreach (DataGridViewRow row in Get<DataGridView>(dialog, "dataGridView1").Rows)
                            if (rows[0].Contains((string)row.Cells["assetOldFiledName"].Value))
                                FormDriver.Pick(row.Cells["importDateFieldName"], (string)row.Cells["assetOldFiledName"].Value);
                        Call(dialog, "btnSaveTemplate_Click");
                        Assert.Equal("物品名称", Get<DataGridView>(dialog, "dataGridView1").Rows[0].Cells["importDateFieldName"].FormattedValue); // the template applied again shows the header
                        Call(dialog, "btnNewImport_Click");
                    }
                });
                Assert.Contains("请给要导入的字段选择对应值！", messages);
                // The answer is what the batch records; the batch list shows it with its kind and state.
                Assert.Contains("导入成功3条，导入失败1条，请查看出错数据！", messages);
                DataGridViewRow batch = Get<DataGridView>(form, "dataGridView1").Rows.Cast<DataGridViewRow>().Single();
                Assert.Equal("全新导入 未完成 导入成功3条，导入失败1条，请查看出错数据！", string.Join(" ",
                    new[] { "importWayName", "fileStateName", "str90" }.Select(c => batch.Cells[c].Value)));
                // The batch's links show their text once painted: 新增数据 opens the list of the items it imported.
                batch.DataGridView.Refresh();
                FormDriver.Click(form, "dataGridView1_CellContentClick", new DataGridViewCellEventArgs(batch.Cells["lnbUpload"].ColumnIndex, 0));
                using (Form list = Application.OpenForms.Cast<Form>().Single(f => f.GetType().Name == "asm_transasset_list"))
                {
                    Assert.Equal("导入物品列表 胶水 订书机 文件夹", list.Text + " " + string.Join(" ", Get<DataGridView>(list, "dataGridView1").Rows.Cast<DataGridViewRow>().Select(r => r.Cells["assetName"].Value)));
                }
                // The batch is finished from its 完成导入 link.
                var finished = FormDriver.Click(form, "dataGridView1_CellContentClick", new DataGridViewCellEventArgs(batch.Cells["lnbImportEnd"].ColumnIndex, 0));
                Assert.Equal("确认导入完成后，就不能再清除数据，确认完成本次导入数据？", finished.First());
                Assert.Equal("405003", Scalar("SELECT INP_A1_50 FROM INPLVC_A1"));
                // A ticked batch kept at the delete question is unticked; 删除 again then asks for a selection.
                DataGridView grid = Get<DataGridView>(form, "dataGridView1");
                grid.Rows[0].Cells["isSelected"].Value = true;
                FormDriver.Click(form, "dataGridView1_CellContentClick", new DataGridViewCellEventArgs(grid.Columns["isSelected"].Index, 0));
                Assert.Equal(new[] { "确定要删除所选记录？" }, Click(form, "btnDelete_Click"));
                Assert.Equal(new[] { "请选择择要删除的记录！" }, Click(form, "btnDelete_Click"));
            }
            Assert.Equal("文件夹 07001 20 015001", Scalar("SELECT LVC_A1_30 || ' ' || LVC_A1_80 || ' ' || LVC_A1_100 || ' ' || LVC_A1_300 FROM LVC_A1 WHERE LVC_A1_80='07001' AND LVC_A1_130='0'"));
            Assert.Equal("3", Scalar("SELECT COUNT(*) FROM INPLVC_R1"));
            Assert.Equal("4", Scalar("SELECT COUNT(*) FROM INPLVC_R2 WHERE INP_R2_10=(SELECT INP_A2_10 FROM INPLVC_A2 WHERE INP_A2_20='物品模板')"));

            // The sheet again as an incremental import keyed on the first field: its failing row goes to the error file
            // that the new batch names, which the batch's 出错数据 link opens.
            using (var form = new lvc_transindex_list())
            {
                form.Show();
                Get<TextBox>(form, "txtUploadPath").Text = sheet;
                Get<OpenFileDialog>(form, "ofd").FileName = sheet;
                Click(form, "btnUpload_Click", dialog =>
                {
                    foreach (DataGridViewRow row in Get<DataGridView>(dialog, "dataGridView1").Rows)
                        if (rows[0].Contains((string)row.Cells["assetOldFiledName"].Value))
                            FormDriver.Pick(row.Cells["importDateFieldName"], (string)row.Cells["assetOldFiledName"].Value);
                    dialog.GetType().GetMethod("dataGridView1_CellContentClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog,
                        new object[] { null, new DataGridViewCellEventArgs(Get<DataGridView>(dialog, "dataGridView1").Columns["keyWord"].Index, 0) });
                    Call(dialog, "btnAddImport_Click");
                    dialog.Close();
                });
            }
            string errorName = Scalar("SELECT INP_A1_40 FROM INPLVC_A1 ORDER BY INP_A1_10 DESC LIMIT 1");
            Assert.True(File.Exists(Callemex.Utils.Common.SysRootPath() + "inputfile\\" + errorName + "_error.xls"), errorName);
        }
    }
}
