/*
 * Drives the asset order screens end to end as a user would. Each test adds assets through the
 * edit form and opens list, edit, deal and detail windows. It then invokes their event handlers by
 * name and checks the message boxes and windows they raise, in order, and finally the rows left in
 * the database. The helpers wrap FormDriver: Cell ticks a grid row or follows a link, Report
 * catches a preview window's text, Confirm fills hidden department boxes and confirms, and Issue
 * gives an asset to department 1. The static HomeForm.pageParams must be set before a list window
 * opens, since the list takes its operType from it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Callemex.Asm.WinForm;
using Callemex.SysLogin.WinForm;
using Callemex.Utils;
using Xunit;
using static Callemex.Tests.FormDriver;

namespace Callemex.Tests
{
    /// <summary>Order screens of Callemex.Asm.WinForm (requisition, return, borrow, transfer, repair, disposal, stock-take) through the
    /// real forms, behind the licence check, on a scratch database.</summary>
    public class OrderScreensTests : ScratchDatabase
    {
        /// <summary>
        /// xUnit builds a new instance per test, so every test starts with operType 1 and a cleared
        /// query, even after an earlier test switched pageParams.
        /// </summary>
        public OrderScreensTests()
        {
            HomeForm.pageParams = "operType=1&clearquery=1";
        }

        /// <summary>
        /// Only reorders the arguments, so callers can give the modal callback before the event
        /// argument; both default to null.
        /// </summary>
        private static List<string> Click(object form, string handler, Action<Form> onModal = null, object arg = null)
        {
            return FormDriver.Click(form, handler, arg, onModal);
        }

        /// <summary>Clicks the cell of a row (the first unless told) in a column of the form's grid, as the user does to
        /// tick a row or follow a link; returns the message boxes and windows it opened.</summary>
        private static List<string> Cell(Form form, string column, Action<Form> onModal = null, int row = 0)
        {
            DataGridView grid = Get<DataGridView>(form, "dataGridView1");
            // Invoking the handler does not toggle a checkbox, so the value the handler reads is
            // set first. Other columns, such as links, are left as they are.
            if (grid.Columns[column] is DataGridViewCheckBoxColumn) grid.Rows[row].Cells[column].Value = true;
            // The grid is painted first so that link cells show their text before the click is
            // handled.
            grid.Refresh();
            // The event args carry the column index and row, as a real click on that cell would.
            return Click(form, "dataGridView1_CellContentClick", onModal, new DataGridViewCellEventArgs(grid.Columns[column].Index, row));
        }

        /// <summary>Adds an asset through the asset edit form and returns its id.</summary>
        private static string Asset(string code)
        {
            AddAsset(code, "资产" + code);
            return AssetId(code);
        }

        /// <summary>Clicks a report button; returns the text of the preview window it opens.</summary>
        private static string Report(Form form, string handlerOrColumn)
        {
            // Stays null if the click opens no preview, and a null text fails the callers'
            // Assert.Contains.
            string text = null;
            // Find searches all nested controls, so the preview box is found wherever it sits in
            // the window's layout.
            Action<Form> read = f => text = f.Controls.Find("txtPreview", true)[0].Text;
            // Names ending in _Click are button handlers. Any other name is taken as a grid column
            // whose link opens the report.
            if (handlerOrColumn.EndsWith("_Click")) Click(form, handlerOrColumn, read); else Cell(form, handlerOrColumn, read);
            return text;
        }

        /// <summary>Fills the edit form's departments (their hidden id boxes) with department 1 and confirms the order;
        /// returns the messages it showed.</summary>
        private static List<string> Confirm(Form form, params string[] depts)
        {
            // The hidden boxes hold department ids and the visible names are left blank; "1" is
            // the seeded department.
            foreach (string d in depts) Get<TextBox>(form, d).Text = "1";
            return Click(form, "btnConfirm_Click");
        }

        /// <summary>Issues the asset to department 1 through the requisition form.</summary>
        private static void Issue(string id)
        {
            // Passing the asset id preselects the asset on the requisition, and confirming issues
            // it, as the requisition test checks.
            using (var form = Open(() => new eam_apply_edit("", id, "1"))) Confirm(form, "hid_txtDeptId");
        }

        /// <summary>Queries a deal or detail screen by department 1, then ticks 全部全选, which selects the orders of that query;
        /// returns the messages shown.</summary>
        private static List<string> TickAllOfDepartment(Form form)
        {
            Get<TextBox>(form, "hid_txtDeptId").Text = "1";
            Click(form, "btnQuery_Click");
            // Run returns what ticking the box raised, and the tests expect no message at all.
            return Run(() => Get<CheckBox>(form, "chkAll").Checked = true);
        }

        [Fact]
        public void RequisitionIssuesTheAssetToTheDepartmentAndPrintsTheOrder()
        {
            string id = Asset("ZC-O-01");
            using (var form = Open(() => new eam_apply_edit("", id, "1")))
            {
                // Without a department the question is still asked before the refusal, and nothing
                // is saved.
                Assert.Equal(new[] { "是否确认领用?", "请选择领用部门！" }, Click(form, "btnConfirm_Click"));
                Get<TextBox>(form, "hid_txtDeptId").Text = "1";
                // Address, use and memo with an apostrophe are saved as typed, and again when the order is reopened (领用处理,
                // 修改) and confirmed.
                Get<TextBox>(form, "txtAddress").Text = "O'Neil's room";
                Get<TextBox>(form, "txtYongtu").Text = "O'Neil's use";
                Get<TextBox>(form, "txtMeno").Text = "it's new";
                Assert.Equal(new[] { "是否确认领用?", "保存成功！" }, Click(form, "btnConfirm_Click"));
                Assert.Contains("ZC-O-01", Report(form, "btnReport_Click"));
            }
            // The three ASM_B2 columns hold the address, use and memo, joined with spaces by the
            // query.
            const string typed = "O'Neil's room O'Neil's use it's new";
            Assert.Equal(typed, Scalar("SELECT ASM_B2_230 || ' ' || ASM_B2_130 || ' ' || ASM_B2_50 FROM ASM_B2"));
            // Reopened by its order id with no asset id, the order is confirmed again, and the
            // typed text must come back unchanged.
            using (var form = Open(() => new eam_apply_edit(Scalar("SELECT ASM_B2_10 FROM ASM_B2"), "", "1")))
                Assert.Equal(new[] { "是否确认领用?", "保存成功！" }, Click(form, "btnConfirm_Click"));
            Assert.Equal(typed, Scalar("SELECT ASM_B2_230 || ' ' || ASM_B2_130 || ' ' || ASM_B2_50 FROM ASM_B2"));
            // The asset takes department 1 and the order's address and use.
            Assert.Equal("1 O'Neil's room O'Neil's use", Scalar("SELECT ASM_A1_100 || ' ' || ASM_A1_580 || ' ' || ASM_A1_510 FROM ASM_A1 WHERE ASM_A1_10=" + id));
        }
    
        [Fact]
        public void AssetCardHistoryListsTheRequisition()
        {
            string id = Asset("ZC-O-08");
            Issue(id);
            using (var card = Open(() => new eam_mgtframe_view(id)))
            {
                // The card's second tab holds the history browser, and Single fails unless there
                // is exactly one.
                var history = card.Controls.OfType<TabControl>().Single().TabPages[1].Controls.OfType<eam_history_brower>().Single();
                DataGridViewRow row = Get<DataGridView>(history, "dataGridView1").Rows.Cast<DataGridViewRow>().Single();
                // The single row is the requisition made by Issue.
                Assert.Equal(new object[] { "ZC-O-08", "领用" }, new[] { row.Cells["assetCode"].Value, row.Cells["operateType"].Value });
            }
        }

        [Fact]
        public void ReturnToStoreTakesTheIssuedAssetBack()
        {
            string id = Asset("ZC-O-02");
            Issue(id);
            DataAccessor.ExecuteNonQuery("UPDATE ASM_A1 SET ASM_A1_370='051001' WHERE ASM_A1_10=" + id); // occupied
            // The return list runs with operType 3, which is set before the list is opened.
            HomeForm.pageParams = "operType=3&clearquery=1";
            using (var list = Open(() => new eam_revert_list()))
            {
                Get<TextBox>(list, "txtacccode").Text = "ZC-O-02";
                // An Enter key press in the code box scans the asset into the list, as a barcode
                // reader would.
                Click(list, "txtacccode_KeyPress", null, new KeyPressEventArgs('\r'));
                // An occupied asset is refused before any order is made.
                Assert.Equal(new[] { "资产[ZC-O-02]被占用或冻结，不可退库！" }, Click(list, "btnRevert_Click"));
            }
            using (var form = Open(() => new eam_revert_edit("", id, "1")))
            {
                Get<TextBox>(form, "txtAddress").Text = "O'Neil's store";
                Get<TextBox>(form, "txtMeno").Text = "it's back";
                Assert.Equal(new[] { "是否确认退库?", "退库成功！" }, Confirm(form, "hid_txtDeptId"));
                Assert.Contains("ZC-O-02", Report(form, "btnReport_Click"));
            }
            // The returned asset no longer belongs to a department.
            Assert.Equal("", Scalar("SELECT ASM_A1_100 FROM ASM_A1 WHERE ASM_A1_10=" + id));
            // ASM_B10 holds the return's place and memo, and the asset takes the same place. The
            // join has no condition because this test makes only one return.
            Assert.Equal("O'Neil's store it's back O'Neil's store", Scalar("SELECT ASM_B10_260 || ' ' || ASM_B10_40 || ' ' || ASM_A1_580 FROM ASM_B10, ASM_A1 WHERE ASM_A1_10=" + id));
            using (var deal = Open(() => new eam_revert_deal()))
            {
                Cell(deal, "isSelected");
                // Confirming on the deal screen makes the order final.
                Assert.Equal(new[] { "确认后单据将不可修改，是否确定操作？", "保存成功！" }, Click(deal, "btnConfirm_Click"));
                // 单页全选 ticks the completed order with its state code: 删除 refuses it.
                Get<CheckBox>(deal, "chkAllPage").Checked = true;
                Assert.Equal(new[] { "退库单[TK0001]已经完成，不可删除！" }, Click(deal, "btnDelete_Click"));
            }
            Assert.Equal("051000", Scalar("SELECT ASM_A1_370 FROM ASM_A1 WHERE ASM_A1_10=" + id)); // not occupied
        }

        [Fact]
        public void BorrowLendsTheAssetAndGiveBackReturnsIt()
        {
            string id = Asset("ZC-O-03");
            string order;
            using (var form = Open(() => new eam_borrow_edit("", id, "1")))
            {
                // A loan needs both the borrowing department and the handling department.
                Assert.Equal(new[] { "是否确认借用?", "保存成功！" }, Confirm(form, "hid_txtDeptId", "hid_txtJingBanDept"));
                // The order id is read from the form's private field for the give-back form below.
                order = Get<string>(form, "_strOrderId");
            }
            // The lent asset now carries status 001003, and the give-back below brings it back to
            // 001001.
            Assert.Equal("001003", Scalar("SELECT ASM_A1_120 FROM ASM_A1 WHERE ASM_A1_10=" + id));
            // 单据明细查询 for 借用: 全部全选 ticks the loans it shows.
            using (var detail = Open(() => new eam_borrow_detail()))
            {
                Get<ComboBox>(detail, "cmbState").Text = "借用";
                Click(detail, "btnQuery_Click");
                Get<CheckBox>(detail, "chkAll").Checked = true;
                // Select-all sets the hidden tick column to the string "1" rather than to true.
                Assert.Equal("1", Get<DataGridView>(detail, "dataGridViewBorrow").Rows[0].Cells["isSelectedB"].Value);
            }
            using (var form = Open(() => new eam_borrowret_edit(order, "", "1")))
            {
                // The give-back form, opened with the order id, lists the lent assets, and the
                // ticked row is returned.
                Get<DataGridView>(form, "dataGridView1").Rows[0].Cells["isSelected"].Value = true;
                Assert.Equal(new[] { "保存成功！" }, Click(form, "btnSave_Click"));
            }
            Assert.Equal("001001", Scalar("SELECT ASM_A1_120 FROM ASM_A1 WHERE ASM_A1_10=" + id));
            // The card's history gives the loan and its return dated as the other orders, by which it sorts them.
            using (var card = Open(() => new eam_mgtframe_view(id)))
            {
                var history = card.Controls.OfType<TabControl>().Single().TabPages[1].Controls.OfType<eam_history_brower>().Single();
                var dates = Get<DataGridView>(history, "dataGridView1").Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells["operateDate"].Value));
                // Both history rows, the loan and its return, carry dates that DateTime.TryParse
                // accepts.
                Assert.Equal(new[] { true, true }, dates.Select(d => DateTime.TryParse(d, out _)));
            }
        }

        [Fact]
        public void TransferMovesTheAssetToTheReceivingDepartment()
        {
            string id = Asset("ZC-O-04");
            using (var form = Open(() => new eam_move_edit("", id, "1")))
            {
                Get<TextBox>(form, "txtAddress").Text = "三楼";
                Assert.Equal(new[] { "是否确认调拨?", "保存成功！" }, Confirm(form, "hid_txtDeptId"));
                string report = Report(form, "btnReport_Click");
                Assert.Contains("ZC-O-04", report);
                // The report is plain text with | between columns, and the row that starts with
                // order number DB0001 must hold the typed place.
                Assert.Contains("| 三楼 |", report.Split('\n').Single(line => line.StartsWith("DB0001"))); // the order's receiving place
            }
            // The transferred asset now belongs to department 1.
            Assert.Equal("1", Scalar("SELECT ASM_A1_100 FROM ASM_A1 WHERE ASM_A1_10=" + id));
        }

        [Fact]
        public void RepairRegistersTheAssetAndTheDealCompletesIt()
        {
            string id = Asset("ZC-O-05");
            using (var form = Open(() => new eam_repair_edit("", id, "1")))
            {
                Assert.Equal(new[] { "是否确认维修?", "保存成功！" }, Confirm(form, "hid_txtDeptId"));
                Assert.Contains("ZC-O-05", Report(form, "btnReport_Click"));
            }
            // 001004 marks the asset as under repair.
            Assert.Equal("001004", Scalar("SELECT ASM_A1_120 FROM ASM_A1 WHERE ASM_A1_10=" + id));
            using (var deal = Open(() => new eam_repair_deal()))
            {
                // The repairFinish link completes the repair without a question and puts the asset
                // back to 001001.
                Assert.Equal(new[] { "设置成功！" }, Cell(deal, "repairFinish"));
            }
            Assert.Equal("001001", Scalar("SELECT ASM_A1_120 FROM ASM_A1 WHERE ASM_A1_10=" + id));
            // A second order, ticked, is confirmed by 确认; ticked again, the confirmed order is refused by 确认 and 删除.
            using (var form = Open(() => new eam_repair_edit("", Asset("ZC-O-21"), "1"))) Confirm(form, "hid_txtDeptId");
            using (var deal = Open(() => new eam_repair_deal()))
            {
                Cell(deal, "isSelected");
                Assert.Equal(new[] { "确认后单据将不可修改，是否确认？", "确认成功！" }, Click(deal, "btnConfirm_Click"));
                Cell(deal, "isSelected");
                Assert.Equal(new[] { "单据[WX0002]设备已在维修或已经完成！" }, Click(deal, "btnConfirm_Click"));
                Cell(deal, "isSelected");
                Assert.Equal(new[] { "维修单[WX0002]已经确认生效，不可删除！" }, Click(deal, "btnDelete_Click"));
            }
            // An occupied asset scanned into the repair list is refused.
            DataAccessor.ExecuteNonQuery("UPDATE ASM_A1 SET ASM_A1_370='051001' WHERE ASM_A1_10=" + id);
            // The repair list runs with operType 6.
            HomeForm.pageParams = "operType=6&clearquery=1";
            using (var list = Open(() => new eam_repair_list()))
            {
                Get<TextBox>(list, "txtacccode").Text = "ZC-O-05";
                Click(list, "txtacccode_KeyPress", null, new KeyPressEventArgs('\r'));
                Assert.Equal(new[] { "资产[ZC-O-05]被占用或冻结，不可维修！" }, Click(list, "btnRepair_Click"));
            }
        }

        [Fact]
        public void DisposalIsListedEditedDealtViewedAndReported()
        {
            string id = Asset("ZC-O-06");
            // An occupied asset scanned into the list is refused.
            DataAccessor.ExecuteNonQuery("UPDATE ASM_A1 SET ASM_A1_370='051001' WHERE ASM_A1_10=" + id);
            using (var list = Open(() => new eam_scrap_list()))
            {
                Get<TextBox>(list, "txtacccode").Text = "ZC-O-06";
                Click(list, "txtacccode_KeyPress", null, new KeyPressEventArgs('\r'));
                Assert.Equal(new[] { "资产[ZC-O-06]被占用或冻结，不可处置！" }, Click(list, "btnScrap_Click"));
            }
            // The flag is cleared so that the disposal can go ahead.
            DataAccessor.ExecuteNonQuery("UPDATE ASM_A1 SET ASM_A1_370='051000' WHERE ASM_A1_10=" + id);
            using (var list = Open(() => new eam_scrap_list()))
            {
                // With nothing ticked, the list refuses first.
                Assert.Equal(new[] { "请先勾选要处置的资产！" }, Click(list, "btnScrap_Click"));
                // Cell raises nothing, and the disposal button then opens the 处置维护 window, whose
                // title comes back with the messages.
                Assert.Equal(new[] { "处置维护" }, Cell(list, "isSelected").Concat(Click(list, "btnScrap_Click")));
            }
            using (var form = Open(() => new eam_scrap_edit("", id, "1")))
            {
                // Confirm fills the department, which stays filled, so only the missing disposal
                // type is refused.
                Assert.Equal(new[] { "是否确认处置?", "请选择处置方式！" }, Confirm(form, "hid_txtDeptId"));
                Get<ComboBox>(form, "cmbScrapType").SelectedIndex = 1;
                // Once a disposal type is picked, 保存 asks the same question and saves.
                Assert.Equal(new[] { "是否确认处置?", "保存成功！" }, Click(form, "btnSave_Click"));
            }
            using (var deal = Open(() => new eam_scrap_deal()))
            {
                // With nothing ticked, both buttons refuse before doing anything.
                Assert.Equal(new[] { "请先勾选要确认的单据！", "请先勾选要删除的单据！" }, Click(deal, "btnConfirm_Click").Concat(Click(deal, "btnDelete_Click")));
                Cell(deal, "isSelected");
                Assert.Equal(new[] { "确认后单据将不可修改，是否确认？", "保存成功！" }, Click(deal, "btnConfirm_Click"));
                // The order number cell is the link that the next check follows to the view
                // window.
                Assert.Equal("CZ0001", Get<DataGridView>(deal, "dataGridView1").Rows[0].Cells["scrapCode"].Value);
                Assert.Equal(new[] { "处置信息查看" }, Cell(deal, "scrapCode"));
                Assert.Contains("ZC-O-06", Report(deal, "printReport"));
            }
            // 001006 marks the disposed asset.
            Assert.Equal("001006", Scalar("SELECT ASM_A1_120 FROM ASM_A1 WHERE ASM_A1_10=" + id));
            using (var detail = Open(() => new eam_scrap_detail()))
            {
                // The detail report needs a ticked row.
                Assert.Equal(new[] { "请先勾选资产记录！" }, Click(detail, "btnReport_Click"));
                Assert.Equal("已处置", Get<DataGridView>(detail, "dataGridView1").Rows[0].Cells["state"].Value);
                Cell(detail, "isSelected");
                Assert.Contains("ZC-O-06", Report(detail, "btnReport_Click"));
                Assert.Empty(TickAllOfDepartment(detail));
            }
            using (var disposed = Open(() => new eam_mgtscrap_list()))
            {
                // The disposed-assets list shows only the one asset.
                Assert.Equal(1, Get<DataGridView>(disposed, "dataGridView1").Rows.Count);
            }
        }
    
        [Fact]
        public void DealViewAndDetailScreensShowTheOrders()
        {
            // There is one asset per order kind, and ZC-O-09 is first issued and then returned.
            string issued = Asset("ZC-O-09"), moved = Asset("ZC-O-10"), repaired = Asset("ZC-O-11");
            AddAsset("", "自动编号"); // numbered by rule 052005, whose last code the save keeps in the rows of rule 1
            using (var form = Open(() => new eam_apply_edit("", issued, "1")))
            {
                Get<TextBox>(form, "txtMeno").Text = "领用备注";
                Confirm(form, "hid_txtDeptId");
            }
            using (var form = Open(() => new eam_revert_edit("", issued, "1"))) Confirm(form, "hid_txtDeptId");
            using (var form = Open(() => new eam_move_edit("", moved, "1"))) Confirm(form, "hid_txtDeptId");
            using (var form = Open(() => new eam_repair_edit("", repaired, "1"))) Confirm(form, "hid_txtDeptId");
            // Every asset is put in the category that the detail query below finds under 专用设备, so
            // none is left under 通用设备.
            DataAccessor.ExecuteNonQuery("UPDATE ASM_A1 SET ASM_A1_60='003002'");
            // Each entry gives a deal screen, its order-number column, the expected number, the
            // matching detail screen, the asset the order holds and the memo the detail row shows.
            // Only the requisition got a memo.
            foreach (var (deal, code, number, detail, asset, memo) in new (Func<Form>, string, string, Func<Form>, string, string)[] {
                (() => new eam_apply_deal(), "applyCode", "LY0001", () => new eam_apply_detail(), "ZC-O-09", "领用备注"),
                (() => new eam_revert_deal(), "revertCode", "TK0001", () => new eam_revert_detail(), "ZC-O-09", ""),
                (() => new eam_move_deal(), "moveCode", "DB0001", () => new eam_move_detail(), "ZC-O-10", ""),
                (() => new eam_repair_deal(), "repairCode", "WX0001", () => new eam_repair_detail(), "ZC-O-11", "") })
            {
                using (Form form = Open(deal))
                {
                    Assert.Equal(number, Get<DataGridView>(form, "dataGridView1").Rows[0].Cells[code].Value); // the link that opens the view
                    object viewed = null;
                    // Following the order-number link opens the view, whose first row must show
                    // the asset.
                    Cell(form, code, f => viewed = Get<DataGridView>(f, "dataGridView1").Rows[0].Cells["assetCode"].Value);
                    Assert.Equal(asset, viewed);
                    Assert.Contains(asset, Report(form, "printReport"));
                    // Ticking 全部全选 after a query by department 1 raises no message.
                    Assert.Empty(TickAllOfDepartment(form));
                }
                using (Form form = Open(detail))
                {
                    // The list is queried by the assets' 资产类别 (dictionary 003), picked by name with no dates picked: 通用设备 finds none,
                    // 专用设备 finds them.
                    foreach (string type in new[] { "通用设备", "专用设备" })
                    {
                        Click(form, "pbSelAstType_Click", picker =>
                        {
                            ListBox types = picker.Controls.OfType<ListBox>().Single();
                            // FindStringExact picks the type by its full name; a result of -1
                            // would leave nothing selected.
                            types.SelectedIndex = types.FindStringExact(type);
                            picker.Controls.OfType<Button>().First(b => b.Text == "确 定").PerformClick();
                        });
                        Click(form, "btnQuery_Click");
                        // After the second pass the grid holds the 专用设备 rows, which the checks
                        // below read.
                        Assert.Equal(type == "专用设备", Get<DataGridView>(form, "dataGridView1").Rows.Count > 0);
                    }
                    DataGridViewRow row = Get<DataGridView>(form, "dataGridView1").Rows[0];
                    // Every detail row carries a sign time.
                    Assert.NotEqual("", Convert.ToString(row.Cells["signTime"].Value));
                    Assert.Equal(memo, Convert.ToString(row.Cells["memo"].Value));
                    Cell(form, "isSelected");
                    Assert.Contains(asset, Report(form, "btnReport_Click"));
                    Assert.Empty(TickAllOfDepartment(form));
                }
            }
        }

        [Fact]
        public void EachOrderFormAddsTheAssetTickedInItsPicker()
        {
            // One asset is issued, for the return and transfer forms, and one is free for the
            // others.
            string issued = Asset("ZC-O-12"), free = Asset("ZC-O-13");
            Issue(issued);
            foreach (var (edit, code) in new (Func<Form>, string)[] {
                (() => new eam_apply_edit("", "", "1"), free), (() => new eam_revert_edit("", "", "1"), issued),
                (() => new eam_borrow_edit("", "", "1"), free), (() => new eam_move_edit("", "", "1"), issued),
                (() => new eam_repair_edit("", "", "1"), free), (() => new eam_scrap_edit("", "", "1"), free) })
            {
                using (Form form = Open(edit))
                {
                    // A form opened with no asset id starts empty, and addBtn opens the picker.
                    Click(form, "addBtn_Click", picker =>
                    {
                        DataGridView grid = Get<DataGridView>(picker, "dataGridView1");
                        // The picker's assetId column holds the id that Asset returned, so the row
                        // is found by id, not by code.
                        DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().Single(r => code == Convert.ToString(r.Cells["assetId"].Value));
                        row.Cells["isSelected"].Value = true;
                        // The checkbox value is set before the handler runs, as in Cell.
                        Click(picker, "dataGridView1_CellContentClick", null, new DataGridViewCellEventArgs(grid.Columns["isSelected"].Index, row.Index));
                        // button1 confirms the picker and hands the ticked asset to the form.
                        Click(picker, "button1_Click");
                    });
                    // The order form's grid then holds that asset alone.
                    Assert.Equal(new[] { code }, Get<DataGridView>(form, "dataGridView1").Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells["assetId"].Value)));
                }
            }
        }

        [Fact]
        public void OrderListsRebindWithFewerRowsThanTheRowLastClickedAndDisposeTheirOrderForms()
        {
            // Six assets, ZC-O-15 to ZC-O-20, are added, and the first two are issued so that the
            // return list has rows.
            string[] ids = Enumerable.Range(15, 6).Select(n => Asset("ZC-O-" + n)).ToArray();
            Issue(ids[0]);
            Issue(ids[1]);
            // Each list is left with fewer rows, by the order it saves (the asset leaves its status) or by a query.
            var orders = new List<Form>();
            // Each order form opened from a list is kept for the disposal check at the end and is
            // confirmed with department 1.
            Action<Form> order = o => { orders.Add(o); Confirm(o, "hid_txtDeptId"); };
            // Each entry gives the operType the list runs with, how to open the list, and what
            // shrinks it. The borrow list is shrunk by a query for a single asset code instead of
            // by saving an order.
            foreach (var (operType, list, rebind) in new (string, Func<Form>, Func<Form, List<string>>)[] {
                ("2", () => new eam_apply_list(), f => Click(f, "btnApply_Click", order)),
                ("3", () => new eam_revert_list(), f => Click(f, "btnRevert_Click", order)),
                ("6", () => new eam_repair_list(), f => Click(f, "btnRepair_Click", order)),
                ("1", () => new eam_borrow_list(), f => { Get<TextBox>(f, "txtAssetCode").Text = "ZC-O-20"; return Click(f, "btnSearch1_Click"); }) })
            {
                HomeForm.pageParams = "operType=" + operType + "&clearquery=1";
                using (Form form = Open(list))
                {
                    DataGridView grid = Get<DataGridView>(form, "dataGridView1");
                    int rows = grid.Rows.Count;
                    // The current cell is put on the last row, which the shrunk grid will no
                    // longer have.
                    grid.CurrentCell = grid.Rows[rows - 1].Cells["assetCode"];
                    Cell(form, "isSelected");
                    // A rebind that kept the old current row would raise an index message
                    // containing "out of the range", and none may appear.
                    Assert.DoesNotContain(rebind(form), s => s.Contains("out of the range"));
                    // At least one row must remain and at least one must be gone, which needs two
                    // or more rows at the start.
                    Assert.InRange(grid.Rows.Count, 1, rows - 1);
                    // The current cell is moved back to a row that exists before the list is
                    // disposed.
                    grid.CurrentCell = grid.Rows[0].Cells["assetCode"];
                }
            }
            // The order forms are disposed after use: left to the finalizer, each message box they own lays them out on the
            // finalizer thread, which under Mono can end the program.
            Assert.Equal(3, orders.Count(f => f.IsDisposed));
        }

        [Fact]
        public void GiveBackListReturnsTheLoanAndItsViewShowsAndReportsTheReturn()
        {
            string id = Asset("ZC-O-14");
            // The loan is confirmed with both departments so that the give-back list shows it.
            using (var form = Open(() => new eam_borrow_edit("", id, "1"))) Confirm(form, "hid_txtDeptId", "hid_txtJingBanDept");
            using (var list = Open(() => new eam_borrowret_list()))
            {
                // The edit link opens the give-back form, whose first row is ticked and saved.
                Cell(list, "edit", f => { Get<DataGridView>(f, "dataGridView1").Rows[0].Cells["isSelected"].Value = true; Click(f, "btnSave_Click"); });
                Assert.Equal("001001", Scalar("SELECT ASM_A1_120 FROM ASM_A1 WHERE ASM_A1_10=" + id));
                // Once the loan is fully returned, the edit link only reports that.
                Assert.Equal(new[] { "所借资产已全部归还！" }, Cell(list, "edit"));
                Assert.Equal("JY0001", Get<DataGridView>(list, "dataGridView1").Rows[0].Cells["applyCode"].Value);
                object returned = null;
                string report = null;
                // The returnNum link opens the return view. Inside it, the edit link shows the
                // returned assets in the second grid, and the view's report is read.
                Cell(list, "returnNum", view =>
                {
                    Cell(view, "edit");
                    returned = Get<DataGridView>(view, "dataGridView2").Rows[0].Cells["assetCode"].Value;
                    report = Report(view, "printReport");
                });
                Assert.Equal("ZC-O-14", returned);
                Assert.Contains("ZC-O-14", report);
                // The start date's calendar opened with a click on its arrow and today (its value) kept: the date shows and filters.
                DateTimePicker start = Get<DateTimePicker>(list, "dtpRegStart");
                // OnMouseDown is protected, so it is reached by reflection. The x position sits 5
                // pixels inside the right edge, on the drop-down arrow.
                MethodInfo mouseDown = typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance);
                mouseDown.Invoke(start, new object[] { new MouseEventArgs(MouseButtons.Left, 1, start.Width - 5, start.Height / 2, 0) });
                // A second press closes the calendar and keeps its value, today.
                mouseDown.Invoke(start, new object[] { new MouseEventArgs(MouseButtons.Left, 1, start.Width - 5, start.Height / 2, 0) });
                // The text then shows the picker's value in the yyyy-MM-dd HH:mm custom format.
                Assert.Equal(start.Value.ToString("yyyy-MM-dd HH:mm"), start.Text);
            }
        }

        [Fact]
        public void StockTakeFromTheMenuListDeletesAScannedLine()
        {
            string id = Asset("ZC-O-07");
            Asset("ZC-O-08");
            // The stock list runs with operType 6.
            HomeForm.pageParams = "operType=6&clearquery=1";
            using (var list = Open(() => new eam_stock_list()))
            {
                // Both assets are ticked, in rows 0 and 1.
                Cell(list, "isSelected");
                Cell(list, "isSelected", null, 1);
                Click(list, "btnStock_Click", f =>
                {
                    // An empty batch number is refused before the batch is saved.
                    Get<TextBox>(f, "txtBatchNumber").Text = "";
                    Assert.Equal(new[] { "盘点批次号不能为空！" }, Click(f, "btnSave_Click"));
                    Get<TextBox>(f, "txtBatchNumber").Text = "PD-O-1";
                    Assert.Equal(new[] { "增加盘点资产成功！" }, Click(f, "btnSave_Click"));
                });
            }
            // The batch number is read back as the highest ASM_R8_20 among the first asset's rows.
            string batch = Scalar("SELECT MAX(ASM_R8_20) FROM ASM_R8 WHERE ASM_R8_10=" + id);
            // The detail list opens as the business list (operType 1), whose 删除 takes the lines not yet taken.
            using (var detail = Application.OpenForms.OfType<eam_stockdetail_list>().Single())
            {
                // With nothing ticked, 删除 refuses.
                Assert.Equal(new[] { "请勾选要删除的资产！" }, Click(detail, "btnDelete_Click"));
                Get<TextBox>(detail, "txtacccode").Text = "ZC-O-08";
                // Scanning ZC-O-08 ticks its line for the delete that follows.
                Click(detail, "txtacccode_KeyPress", null, new KeyPressEventArgs('\r'));
                Assert.Equal(new[] { "确定要删除所选资产?", "删除成功！" }, Click(detail, "btnDelete_Click"));
                // Only ZC-O-07 is left in the batch.
                Assert.Equal(new[] { "ZC-O-07" }, Get<DataGridView>(detail, "dataGridView1").Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells["assetCode"].Value)));
                // The asset code link opens the stock-take history window.
                Assert.Equal(new[] { "盘点资产历史信息查看" }, Cell(detail, "assetCode"));
                // The ticked line is exported with the stock-take fields (module 090002, table ASM_C4).
                string file = Path.Combine(Path.GetTempPath(), "callemex-stock-" + Guid.NewGuid().ToString("N") + ".xls");
                Cell(detail, "isSelected");
                Click(detail, "btnExportExcel_Click", f => { Get<TextBox>(f, "txtPath").Text = file; Click(f, "btnExport_Click"); });
                // The exported file is read back into a table whose columns are named by the
                // sheet's titles, as the 盘点状态 lookup below relies on.
                DataTable sheet = NPOIHelper.RenderDataTableFromExcel(file, ".xls", 0, 0);
                // The file is removed before the check so that a failing assert leaves no file
                // behind.
                File.Delete(file);
                // The line that was never taken is exported as 盘亏.
                Assert.Equal("盘亏", sheet.Rows[0]["盘点状态"]);
                // 处置 refuses a scanned asset that an order holds.
                DataAccessor.ExecuteNonQuery("UPDATE ASM_A1 SET ASM_A1_370='051001' WHERE ASM_A1_10=" + id);
                Get<TextBox>(detail, "txtacccode").Text = "ZC-O-07";
                Click(detail, "txtacccode_KeyPress", null, new KeyPressEventArgs('\r'));
                // The occupied flag makes 处置 refuse the scanned asset.
                Assert.Equal(new[] { "资产编号为【ZC-O-07】的资产被占用或冻结，不能进行操作！" }, Click(detail, "btnScrap_Click"));
            }
            // The batch now holds only the first asset, because ZC-O-08's line was deleted.
            Assert.Equal(id, Scalar("SELECT group_concat(ASM_R8_10) FROM ASM_R8 WHERE ASM_R8_20=" + batch));
        }
    }
}
