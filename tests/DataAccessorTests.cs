using System;
using System.Collections.Generic;
using System.Data;
using Callemex.Utils;
using Xunit;

namespace Callemex.Tests
{
    /// <summary>DataAccessor on the Access database (DBTYPE=3), with the Jet and T-SQL text the jobs send.</summary>
    public class DataAccessorTests : ScratchDatabase
    {
        public DataAccessorTests()
        {
            DataAccessor.ExecuteNonQuery(new List<string> {
                "insert into DIC_A4 (DIC_A4_10, DIC_A4_20, DIC_A4_40) values (1, '0001', 'Cat A')",
                "insert into DIC_A4 (DIC_A4_10, DIC_A4_20, DIC_A4_40) values (2, '00010001', 'Cat A1')",
                "insert into DIC_A4 (DIC_A4_10, DIC_A4_20, DIC_A4_40) values (3, '0002', 'Cat B')",
                "insert into ASM_A1 (ASM_A1_10, ASM_A1_20) values (1, 'A001')",
                "insert into ASM_C4 (ASM_C4_10, ASM_C4_20, ASM_C4_100, ASM_C4_340, ASM_C4_200) values (1, 10, NULL, 5, '2024-03-05 10:11:12')",
                "insert into ASM_C4 (ASM_C4_10, ASM_C4_20, ASM_C4_100, ASM_C4_340, ASM_C4_200) values (1, 11, 3, NULL, NULL)" });
        }

        static DataTable Query(string sql) => DataAccessor.ExecuteDataSet(sql).Tables[0];

        [Fact]
        public void TopIsNullIIfAndPlusRunAsJetAndTSqlMeanThem()
        {
            DataTable top = Query("select top 2 DIC_A4_10 from DIC_A4 order by DIC_A4_10 desc");
            Assert.Equal(new object[] { 3L, 2L }, new[] { top.Rows[0][0], top.Rows[1][0] });
            DataTable stock = Query("SELECT Cstr(C.ASM_C4_10)+'_'+Cstr(C.ASM_C4_20) as Id, iif(IsNull(C.ASM_C4_100), 0, C.ASM_C4_100) AS YPCOUNTS,"
                + " isnull(C.ASM_C4_340, -1) + 1 AS SP FROM ASM_C4 C ORDER BY C.ASM_C4_20");
            Assert.Equal(new object[] { "1_10", 0L, 6L }, stock.Rows[0].ItemArray);
            Assert.Equal(new object[] { "1_11", 3L, 0L }, stock.Rows[1].ItemArray);
            Assert.Equal(1L, DataAccessor.ExecuteScalar("SELECT (SELECT COUNT(A.DIC_A4_10) FROM DIC_A4 A WHERE A.DIC_A4_20 LIKE M.DIC_A4_20+'%'"
                + " AND LEN(A.DIC_A4_20)>LEN(M.DIC_A4_20)) FROM dbo.DIC_A4 M WHERE M.DIC_A4_10=1"));
        }

        [Fact]
        public void TextFunctionsAndBracketedNames()
        {
            DataTable t = Query("select left([DIC_A4_20],4), right(DIC_A4_20,4), mid(DIC_A4_20,1,LEN(DIC_A4_20)-4), instr(DIC_A4_20,'1'),"
                + " charindex('1',DIC_A4_20), substring(DIC_A4_20,0,5), format(2.5,'######.0000') from [DIC_A4] where DIC_A4_10=2");
            Assert.Equal(new object[] { "0001", "0001", "0001", 4L, 4L, "0001", "2.5000" }, t.Rows[0].ItemArray);
            Assert.Equal(DBNull.Value, DataAccessor.ExecuteScalar("select Cstr(ASM_C4_100) from ASM_C4 where ASM_C4_20=10"));
        }

        [Fact]
        public void DatesConvertAndDateArithmetic()
        {
            DataTable t = Query("select CONVERT(varchar(7),ASM_C4_200,120), convert(varchar(100),dateadd(day,1,convert(datetime,ASM_C4_200)),23),"
                + " datediff(day,ASM_C4_200,'2024-03-15'), Convert(int,substring('A0012',2,4)), len(getdate()) from ASM_C4 where ASM_C4_200 >= #2024-03-05#");
            Assert.Equal(new object[] { "2024-03", "2024-03-06", 10L, 12L, 19L }, t.Rows[0].ItemArray);
        }

        [Fact]
        public void JetAliasesInTheSelectListAndTSqlBatches()
        {
            DataTable t = Query("SELECT iif(IsNull(ASM_C4_100), 0, ASM_C4_100) as retCount, iif(retCount>0,'未全部归还','未归还') as retSignDesc FROM ASM_C4 WHERE ASM_C4_20=11");
            Assert.Equal("未全部归还", t.Rows[0]["retSignDesc"]);
            Assert.Equal(2, DataAccessor.ExecuteDataSet("SELECT COUNT(DIC_A4_10) as num FROM DIC_A4  SELECT TOP 1 DIC_A4_10 FROM DIC_A4").Tables.Count);
            Assert.Equal(2, DataAccessor.ExecuteNonQuery("DELETE ASM_C4 WHERE ASM_C4_10=1  DELETE FROM DIC_A4 WHERE DIC_A4_10=9"));
        }

        [Fact]
        public void AListOfStatementsCommitsTogetherOrRollsBackTogether()
        {
            DataAccessor.ExecuteNonQuery(new List<string> { "insert into ASM_A1 (ASM_A1_10, ASM_A1_20) values (2, 'A002')" });
            Assert.ThrowsAny<Exception>(() => DataAccessor.ExecuteNonQuery(new List<string> {
                "insert into ASM_A1 (ASM_A1_10, ASM_A1_20) values (3, 'A003')", "insert into NO_SUCH_TABLE values (1)" }));
            Assert.Equal(2L, DataAccessor.ExecuteScalar("select count(*) from ASM_A1"));
            Assert.Equal(3, DataUtils.GetMaxId("ASM_A1", "ASM_A1_10"));
        }

        [Fact]
        public void ABlobIsWrittenThroughANamedParameter()
        {
            IDataParameter content = DataAccessor.GetDataParameter("pContent", DataType.Binary);
            content.Value = new byte[] { 1, 0, 255 };
            Assert.Equal(1, DataAccessor.ExecuteNonQuery("UPDATE ASM_A1 SET ASM_A1_40=@pContent WHERE ASM_A1_10 in (1)", new[] { content }));
            Assert.Equal(new byte[] { 1, 0, 255 }, DataAccessor.ExecuteScalar("select ASM_A1_40 from ASM_A1 where ASM_A1_10=1"));
        }
    }
}
