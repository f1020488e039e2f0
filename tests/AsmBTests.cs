/*
 * Runs the disposal, stock-take and Excel import jobs through ScrapBLL, StockBLL and TransBLL,
 * each test on its own copy of Architecture.mdb. The constructor copies the file and points
 * DataAccessor's static connection string at the copy. It also sets the static login user and
 * seeds one user and two in-use assets. Dispose restores the connection string, clears the user
 * and deletes the copy. The tests call the BLL methods as a screen would, then read the effect
 * back with raw SQL through Value. Both settings are static, so every call in the process sees
 * whichever test set them last.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Callemex.Asm;
using Callemex.Asm.Message;
using Callemex.Message;
using Callemex.Utils;
using Xunit;

namespace Callemex.Tests
{
    /// <summary>The asset jobs of Callemex.Asm's C-Z facades (disposal, stock-take, Excel import), run on the
    /// ASE classes the Factory loads for DBTYPE=3, behind the licence check, on a scratch copy of the database.</summary>
    public class AsmBTests : IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor body, so this captures the connection
        /// string from before the copy replaces it, and Dispose puts it back.
        /// </summary>
        readonly string shipped = DataAccessor.ConnectionString;
        /// <summary>
        /// A new GUID in "N" format (32 hex digits, no dashes) gives every test instance its own
        /// file name, so File.Copy, which throws when the target exists, never meets an earlier
        /// copy.
        /// </summary>
        readonly string db = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "callemex-asmb-" + Guid.NewGuid().ToString("N") + ".mdb");

        public AsmBTests()
        {
            System.IO.File.Copy(Callemex.Utils.Common.GetBinFolderPath() + "Architecture.mdb", db);
            // Jet 4.0 OLE DB connection string; from here every DataAccessor call in the process
            // reads and writes the copy.
            DataAccessor.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + db + ";";
            // As a successful login sets it (SysAuthenty.writeSession), for the seeded administrator.
            Callemex.Utils.Common.MsLoginUser = new LoginUser("<LOGINUSER><USERID>1</USERID><LOGINNAME>admin</LOGINNAME>"
                + "<USERNAME>admin</USERNAME><USERTYPE>1</USERTYPE><ORGANID>1</ORGANID><ORGANNAME>本单位</ORGANNAME></LOGINUSER>");
            // A user in the seeded department 1, and two assets in use there.
            DataAccessor.ExecuteNonQuery("INSERT INTO SYS_A1 (SYS_A1_10, SYS_A1_40, SYS_A1_60) VALUES (11, '张三', 1)");
            // Seeds assets 1 and 2 with codes ZC0001 and ZC0002. Both are used by user 11, have
            // ASM_A1_120 '001002' and ASM_A1_330 and ASM_A1_370 '051000'. The tests compare
            // against these starting values, and the Excel import relies on ZC0001 being taken.
            for (int i = 1; i <= 2; i++)
            {
                DataAccessor.ExecuteNonQuery("INSERT INTO ASM_A1 (ASM_A1_10, ASM_A1_20, ASM_A1_50, ASM_A1_70, ASM_A1_90, ASM_A1_100,"
                    + " ASM_A1_110, ASM_A1_120, ASM_A1_270, ASM_A1_330, ASM_A1_370, ASM_A1_800) VALUES (" + i + ", 'ZC000" + i
                    + "', '电脑" + i + "', '0', 1, 1, 11, '001002', 5000, '051000', '051000', 0)");
            }
        }

        /// <summary>
        /// The connection string goes back before the file is deleted, so no later DataAccessor
        /// call in the process is pointed at a file that no longer exists.
        /// </summary>
        public void Dispose()
        {
            DataAccessor.ConnectionString = shipped;
            Callemex.Utils.Common.MsLoginUser = null;
            System.IO.File.Delete(db);
        }

        /// <summary>
        /// Convert.ToString gives an empty string for both a null result and DBNull, so an unset
        /// column compares as "" rather than throwing.
        /// </summary>
        private static string Value(string sql)
        {
            return Convert.ToString(DataAccessor.ExecuteScalar(sql));
        }

        [Fact]
        public void DisposalConfirmedTakesTheAssetOutOfUse()
        {
            // Only asset 2 is on the disposal, with scrapCheck "2". No separate confirm is called,
            // so the status change checked below has to come from SaveScrapInfo itself.
            var scrap = new MsScrap { scrapUserId = "11", scrapDeptId = "1", scrapDt = DateTime.Now.ToString(), scrapType = "",
                scrapReason = "损坏", scrapMemo = "", recordFileName = "", scrapCheck = "2", scrapRel = new MsScrapRel { assetIds = "2" } };
            MsResult saved = new ScrapBLL().SaveScrapInfo(scrap, "");

            // resultMsg is passed as the failure message, so a refused save shows the business
            // layer's own text.
            Assert.True(saved.resultBool, saved.resultMsg);
            // Asset 2 must have left status 001002, while asset 1, not on the order, keeps it;
            // this proves the change is limited to the listed assets.
            Assert.NotEqual("001002", Value("SELECT ASM_A1_120 FROM ASM_A1 WHERE ASM_A1_10=2"));
            Assert.Equal("001002", Value("SELECT ASM_A1_120 FROM ASM_A1 WHERE ASM_A1_10=1"));
        }

        [Fact]
        public void StockTakePlanFreezeCountFinish()
        {
            var bll = new StockBLL();
            // The plan's numeric key comes back in inum and its batch id as text in resultNum.
            // SaveAssetListByType takes the first; the SQL checks below filter ASM_C4, ASM_R8 and
            // ASM_B8 by the second.
            MsResult plan = bll.SaveStockInfo(new MsStock { stockUserId = "11", stockMemo = "年度盘点", assetIds = "1,2" });
            Assert.True(plan.inum > 0, plan.resultMsg);
            string batchId = plan.resultNum;
            // queryText is a SQL condition on ASM_A1; it limits the listed assets to the two
            // seeded ones.
            var query = new MsQuery { queryText = "ASM_A1.ASM_A1_10 IN (1,2)" };
            MsResult listed = bll.SaveAssetListByType(plan.inum, "0", query);
            // "-990" is the failure code this step must not return.
            Assert.True(listed.resultNum != "-990", listed.resultMsg);
            Assert.Equal("2", Value("SELECT COUNT(*) FROM ASM_C4 WHERE ASM_C4_10=" + batchId));

            // Freezing with true moves ASM_A1_330 from its seeded 051000 to 051001, which the next
            // line checks on asset 1.
            bll.FrozenAssetForStock("1,2", true);
            Assert.Equal("051001", Value("SELECT ASM_A1_330 FROM ASM_A1 WHERE ASM_A1_10=1"));

            // Only asset 1 is counted by hand. resultNum reports 1 line taken. Asset 1's ASM_R8_30
            // becomes 009002, while asset 2, not counted, stays at 009001.
            MsResult count = bll.DoHandStock(batchId, "1");
            Assert.Equal("1", count.resultNum);
            Assert.Equal("009002", Value("SELECT ASM_R8_30 FROM ASM_R8 WHERE ASM_R8_20=" + batchId + " AND ASM_R8_10=1"));
            Assert.Equal("009001", Value("SELECT ASM_R8_30 FROM ASM_R8 WHERE ASM_R8_20=" + batchId + " AND ASM_R8_10=2"));

            // Finishing the batch with batch number "1" lifts the freeze, so asset 2 is back at
            // 051000, and it fills ASM_B8_70. Because Value maps NULL to "", NotEqual proves the
            // column was written.
            bll.UpdateStockBatch(new MsStock { batchId = batchId, batchNumer = "1" });
            Assert.Equal("051000", Value("SELECT ASM_A1_330 FROM ASM_A1 WHERE ASM_A1_10=2"));
            Assert.NotEqual("", Value("SELECT ASM_B8_70 FROM ASM_B8 WHERE ASM_B8_10=" + batchId));
            // A batch id with no ASM_B8 row (the detail screen's lookup) gives no batch, not an exception.
            Assert.Null(bll.GetBatchObject("999"));
        }

        [Fact]
        public void StockTakeOfDepartmentsWhereOneHasNoUsers()
        {
            var bll = new StockBLL();
            MsResult plan = bll.SaveStockInfo(new MsStock { stockUserId = "11", stockMemo = "部门盘点", assetIds = "1,2" });
            Assert.True(plan.inum > 0, plan.resultMsg);
            // Department 1 holds user 11, who uses both assets; department 99 has no users.
            DataAccessor.ExecuteNonQuery("UPDATE SYS_A1 SET SYS_A1_90='0' WHERE SYS_A1_10=11");
            DataAccessor.ExecuteNonQuery("INSERT INTO SYS_R1 (SYS_R1_10, SYS_R1_20, SYS_R1_30) VALUES (11, 1, '0')");
            // baseMeno2 names departments 1 and 99. Department 99 contributes no users, yet both
            // assets of department 1 must still be staged, giving 2 rows in ASM_C4.
            var query = new MsQuery { queryText = "ASM_A1.ASM_A1_10 IN (1,2)", baseMeno2 = "1,99" };
            MsResult listed = bll.SaveAssetListByType(plan.inum, "0", query);
            Assert.True(listed.resultNum != "-990", listed.resultMsg);
            Assert.Equal("2", Value("SELECT COUNT(*) FROM ASM_C4 WHERE ASM_C4_10=" + plan.resultNum));
        }

        [Fact]
        public void ExcelImportStagesTheSheetThroughThePluginNamedIn040099()
        {
            // The sheet's column headings are matched to the dictionary entries by
            // importChineseName, so the two lists must use the same Chinese names.
            var sheet = new DataTable();
            sheet.Columns.Add("资产编号");
            sheet.Columns.Add("资产名称");
            sheet.Rows.Add("ZC0001", "打印机");
            sheet.Rows.Add("ZC0101", "投影仪");
            // Each entry maps a heading to its TMP_A2 staging column and gives its type; both
            // columns here are text.
            var dict = new List<MsAssetDict> {
                new MsAssetDict { importChineseName = "资产编号", columnType = "文本", tempTableColumnName = "TMP_A2_20" },
                new MsAssetDict { importChineseName = "资产名称", columnType = "文本", tempTableColumnName = "TMP_A2_50" } };
            var bll = new TransBLL();

            // The file name "import.xls" also names the error workbook, import.xls_error.xls under
            // inputfile, which is read next.
            MsResult result = bll.SaveExcelData(new MsTrans(), sheet, dict, "import.xls", "");

            // The rejected row (its code is taken) goes to the error workbook (NPOI), read back through OLE DB.
            string errors = Callemex.Utils.Common.SysRootPath() + "inputfile\\import.xls_error.xls";
            // Sheet1$ is the OLE DB name of the workbook's first sheet; the rejected rows come
            // back as a DataTable with the same headings.
            DataTable rejected = bll.GetExcelToDS(errors, "Sheet1$", ".xls").Tables[0];
            // The workbook is deleted before the asserts, so a failing assert leaves no file for
            // the next run.
            System.IO.File.Delete(errors.Replace('\\', '/'));
            // ZC0001 is already held by seeded asset 1, so it is the rejected row. ZC0101 is new
            // and is stored exactly once, giving one success and one failure in the message.
            Assert.Equal("ZC0001", rejected.Rows[0]["资产编号"].ToString());
            Assert.Equal("导入成功1条，导入失败1条，请查看出错数据！", result.resultMsg);
            Assert.Equal("1", Value("SELECT COUNT(*) FROM ASM_A1 WHERE ASM_A1_20='ZC0101'"));
        }

        [Fact]
        public void ExcelImportRejectsARowWithAnEmptyQuantityAndImportsTheRest()
        {
            // The quantity column is typed "number" in the dictionary; ZC0102's empty quantity is
            // the only fault in the sheet.
            var sheet = new DataTable();
            sheet.Columns.Add("资产编号");
            sheet.Columns.Add("资产名称");
            sheet.Columns.Add("数量");
            sheet.Rows.Add("ZC0101", "打印机", "1");
            sheet.Rows.Add("ZC0102", "投影仪", "");
            var dict = new List<MsAssetDict> {
                new MsAssetDict { importChineseName = "资产编号", columnType = "文本", tempTableColumnName = "TMP_A2_20" },
                new MsAssetDict { importChineseName = "资产名称", columnType = "文本", tempTableColumnName = "TMP_A2_50" },
                new MsAssetDict { importChineseName = "数量", columnType = "number", tempTableColumnName = "TMP_A2_90" } };

            MsResult result = new TransBLL().SaveExcelData(new MsTrans(), sheet, dict, "quantity.xls", "");

            // The error workbook is removed before asserting, for the same reason as in the import
            // test above.
            System.IO.File.Delete((Callemex.Utils.Common.SysRootPath() + "inputfile\\quantity.xls_error.xls").Replace('\\', '/'));
            // One row in, one out: ZC0101 with quantity 1 is imported, and ZC0102 with the empty
            // quantity is rejected.
            Assert.Equal("导入成功1条，导入失败1条，请查看出错数据！", result.resultMsg);
            Assert.Equal("1", Value("SELECT COUNT(*) FROM ASM_A1 WHERE ASM_A1_20='ZC0101'"));
        }
    }
}
