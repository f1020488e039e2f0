/*
 * Tests the asset business classes directly, without forms, each against its own copy of the
 * shipped database. The constructor copies the database file to a uniquely named temp file, points
 * the static DataAccessor connection string at it, sets the static login user and seeds one user.
 * Dispose undoes these steps. xUnit builds a new instance for every test and disposes it
 * afterwards, so each test starts from the shipped data and sees no other test's rows. The helpers
 * build, store and read back assets, and every check goes through a BLL or straight to the tables
 * by SQL.
 */
using System;
using System.Data;
using System.IO;
using Callemex.Asm;
using Callemex.Asm.Message;
using Callemex.Message;
using Callemex.Utils;
using Xunit;

namespace Callemex.Tests
{
    using Common = Callemex.Utils.Common;

    /// <summary>Asset business layer (Callemex.Asm A*/B*, DBTYPE=3: the *ASE classes) through the BLL facades the screens call,
    /// behind the licence check (MsLoginUser set as a successful login sets it), on a scratch copy of the database.</summary>
    public class AsmTests : IDisposable
    {
        /// <summary>
        /// Read when the instance is built, before the constructor replaces it, so Dispose can
        /// restore the static connection string for code that runs after this test.
        /// </summary>
        readonly string shipped = DataAccessor.ConnectionString;
        /// <summary>
        /// A new GUID per instance gives each test its own copy, and File.Copy below throws if the
        /// target already exists.
        /// </summary>
        readonly string db = Path.Combine(Path.GetTempPath(), "callemex-asm-" + Guid.NewGuid().ToString("N") + ".mdb");

        public AsmTests()
        {
            File.Copy(Common.GetBinFolderPath() + "Architecture.mdb", db);
            // From here on, every DataAccessor call goes to the scratch copy, both in the BLLs and
            // in the tests' own SQL.
            DataAccessor.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + db + ";";
            // The ids of 1 here match the department and user ids that NewAsset fills in.
            Common.MsLoginUser = new LoginUser("<LOGINUSER><USERID>1</USERID><LOGINNAME>admin</LOGINNAME><USERNAME>admin</USERNAME>"
                + "<USERTYPE>1</USERTYPE><DEPTID>1</DEPTID><ORGANID>1</ORGANID><ORGANNAME>本单位</ORGANNAME></LOGINUSER>");
            // A user for the cards, in the seeded department 1 (办公室).
            DataAccessor.ExecuteNonQuery("INSERT INTO SYS_A1 (SYS_A1_10, SYS_A1_20, SYS_A1_40) VALUES (1, 'zhang', '张三')");
        }

        public void Dispose()
        {
            DataAccessor.ConnectionString = shipped;
            Common.MsLoginUser = null;
            File.Delete(db);
        }

        /// <summary>
        /// Builds an unsaved asset in department 1 with user 1, the ids that the constructor's
        /// login and seeded user provide; the split test passes a quantity of "2".
        /// </summary>
        private static MsAsset NewAsset(string code, string quantity)
        {
            MsAsset a = new MsAsset();
            a.assetCode = code; a.assetName = "笔记本电脑"; a.quantity = quantity; a.assetOriWorth = "5000";
            a.status = "001001"; a.useDeptId = "1"; a.useUserId = "1"; a.adminDeptId = "1";
            return a;
        }

        /// <summary>
        /// A new asset's id comes back in resultNum as text. A value not above zero, such as -999
        /// for a taken code, fails here with resultMsg as the reason, and a non-numeric resultNum
        /// makes Convert.ToInt32 throw.
        /// </summary>
        private static string Save(AssetBLL bll, MsAsset a)
        {
            MsResult r = bll.SaveAsset(a, "");
            Assert.True(Convert.ToInt32(r.resultNum) > 0, r.resultMsg);
            return r.resultNum;
        }

        /// <summary>
        /// The id is spliced into the SQL unquoted, so it must be the numeric id that Save
        /// returned.
        /// </summary>
        private static string Status(string id)
        {
            return DataAccessor.ExecuteScalar("SELECT ASM_A1_120 FROM ASM_A1 WHERE ASM_A1_10=" + id).ToString();
        }

        [Fact]
        public void AssetAddEditAndDelete()
        {
            AssetBLL bll = new AssetBLL();
            string id = Save(bll, NewAsset("ZC0001", "1"));
            // ALL also fills looked-up names such as useDeptName. The later reads use TABLE and
            // check only the asset's own columns.
            MsAsset a = bll.GetAssetObject(id, eGetAstOper.ALL);
            Assert.Equal("笔记本电脑", a.assetName);
            Assert.Equal("办公室", a.useDeptName);

            a.assetName = "台式电脑";
            // Saving an asset that already has an id edits it and answers "1" rather than the id.
            Assert.Equal("1", bll.SaveAsset(a, "").resultNum);
            Assert.Equal("台式电脑", bll.GetAssetObject(id, eGetAstOper.TABLE).assetName);
            a.assetName = "台式电脑 O'Neil"; a.memo = "it's";   // an edit with quotes in its text
            Assert.Equal("1", bll.SaveAsset(a, "").resultNum);
            Assert.Equal("台式电脑 O'Neil", bll.GetAssetObject(id, eGetAstOper.TABLE).assetName);

            // A second asset with code ZC0001 is refused with -999 instead of being stored.
            Assert.Equal("-999", bll.SaveAsset(NewAsset("ZC0001", "1"), "").resultNum);   // the code is taken
            Assert.Equal("1", bll.DeleteAsset(id).resultNum);
            // Deleting keeps the row and sets ASM_A1_70 to 1, so the row can still be read by its
            // id.
            Assert.Equal("1", DataAccessor.ExecuteScalar("SELECT ASM_A1_70 FROM ASM_A1 WHERE ASM_A1_10=" + id).ToString());

            MsAsset gone = NewAsset("ZC0002", "1");
            gone.useDeptId = "9";   // a department no longer in SYS_A2
            // An unknown department gives an empty name rather than an error or null.
            Assert.Equal("", bll.GetAssetObject(Save(bll, gone), eGetAstOper.ALL).useDeptName);
        }

        [Fact]
        public void RequisitionConfirmedPutsTheAssetInUseAndInItsHistory()
        {
            string id = Save(new AssetBLL(), NewAsset("ZC0005", "1"));
            MsDraw draw = new MsDraw();
            draw.drawDeptId = "1"; draw.drawUserId = "1"; draw.drawDt = DateTime.Now.ToString(); draw.isCheck = "1";
            draw.drawRel = new MsDrawRel();
            draw.drawRel.assetIds = id;
            ApplyBLL apply = new ApplyBLL();
            // With isCheck "1" the draw is saved, and resultNum carries the ids that
            // GetRelationInfoByApplyIds turns into ConfirmApply's argument.
            MsResult saved = apply.SaveDrawInfo(draw);
            Assert.True(saved.resultBool, saved.resultMsg);

            MsResult confirmed = apply.ConfirmApply(apply.GetRelationInfoByApplyIds(saved.resultNum));
            Assert.True(confirmed.resultNum == "1", confirmed.resultMsg);
            // Confirming moves the asset from 001001, which NewAsset set, to 001002, and adds a
            // history row.
            Assert.Equal("001002", Status(id));
            Assert.Equal("领用", new AssetBLL().GetAssetHistoryInfo(id).Tables[0].Rows[0]["operateType"]);
        }

        [Fact]
        public void CategoriesNestUnderTheirParent()
        {
            AstTypeBLL bll = new AstTypeBLL();
            MsAssetType top = new MsAssetType();
            top.chineseName = "电子设备"; top.orderNo = "1"; top.upTypeId = "";
            MsResult r = bll.SaveAstType(top);
            Assert.True(Convert.ToInt32(r.resultNum) > 0, r.resultMsg);
            // SaveAstType's resultNum is only checked to be positive, so the parent's id is read
            // back by its name, which no other row uses.
            string topId = DataAccessor.ExecuteScalar("SELECT DIC_A4_10 FROM DIC_A4 WHERE DIC_A4_40='电子设备'").ToString();

            MsAssetType sub = new MsAssetType();
            sub.chineseName = "计算机"; sub.orderNo = "1"; sub.upTypeId = topId;
            Assert.True(Convert.ToInt32(bll.SaveAstType(sub).resultNum) > 0);
            // Assert.Single also proves that exactly one child sits under the new top category.
            Assert.Equal("计算机", Assert.Single(bll.GetSubAstTypesList(topId, "")).chineseName);
            Assert.True(bll.CheckAstTypeNameExistInSameLevel("计算机", topId));
        }

        [Fact]
        public void PlacesUnderAPlaceAreFoundByItsLayerCode()
        {
            // Places (DIC_A5: id, layer code, name, deleted flag) as the place dictionary holds them.
            DataAccessor.ExecuteNonQuery("INSERT INTO DIC_A5 (DIC_A5_10, DIC_A5_20, DIC_A5_40, DIC_A5_60) VALUES (1, '0001', '一号楼', 0)");
            // Layer codes nest by prefix: 00010001 starts with 0001, so 101室 sits under 一号楼, while
            // 0002 is a sibling.
            DataAccessor.ExecuteNonQuery("INSERT INTO DIC_A5 (DIC_A5_10, DIC_A5_20, DIC_A5_40, DIC_A5_60) VALUES (2, '00010001', '101室', 0)");
            DataAccessor.ExecuteNonQuery("INSERT INTO DIC_A5 (DIC_A5_10, DIC_A5_20, DIC_A5_40, DIC_A5_60) VALUES (3, '0002', '二号楼', 0)");
            AstTypeBLL bll = new AstTypeBLL();
            // The answer lists the place itself and its descendants as id,name,code entries joined
            // by |. The second argument filters by name within that set, so a name found only
            // outside it, or nowhere, yields an empty string.
            Assert.Equal("1,一号楼,0001|2,101室,00010001", bll.GetSubAddressById("1", ""));
            Assert.Equal("", bll.GetSubAddressById("1", "二号"));   // a name found only outside the place
            Assert.Equal("", bll.GetSubAddressById("1", "食堂"));   // a name found nowhere
        }

        [Fact]
        public void NumberingContinuesFromTheHighestCodeOfThePrefix()
        {
            AssetBLL bll = new AssetBLL();
            Save(bll, NewAsset("ZC20240003", "1"));
            Save(bll, NewAsset("ZC20240012", "1"));
            AsmCustomizeBLL numbering = new AsmCustomizeBLL();
            // Among the codes starting with the prefix, the highest number after it is returned:
            // ZC20240003 and ZC20240012 give 3 and 12, so the answer is 12. A prefix with no codes
            // gives 0.
            Assert.Equal(12, numbering.GetMaxValueByDateTime("ZC2024"));
            Assert.Equal(0, numbering.GetMaxValueByDateTime("ZC2025"));
        }

        [Fact]
        public void SplitCopiesTheAttachmentsToEachNewAsset()
        {
            string id = Save(new AssetBLL(), NewAsset("ZC0007", "2"));
            // ATT_B1_30 links the attachment to the asset. The doubled quote is SQL escaping, so
            // the stored file name is Tom's invoice.pdf.
            DataAccessor.ExecuteNonQuery("INSERT INTO ATT_B1 (ATT_B1_10, ATT_B1_20, ATT_B1_30, ATT_B1_40, ATT_B1_50, ATT_B1_60, ATT_B1_70)"
                + " VALUES (1, '006001', " + id + ", 'Attach', 'Tom''s invoice.pdf', '', '')");
            new AssetBLL().SplitAsset(id);
            // With quantity 2 the split yields two new assets, so two copies now point at ids
            // other than the original's.
            Assert.Equal("2", DataAccessor.ExecuteScalar("SELECT COUNT(*) FROM ATT_B1 WHERE ATT_B1_30<>" + id
                + " AND ATT_B1_50='Tom''s invoice.pdf'").ToString());
        }
    }
}
