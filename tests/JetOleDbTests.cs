using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using NPOI.XSSF.UserModel;
using Xunit;

namespace Callemex.Tests
{
    /// <summary>The Access (Jet OLE DB) replacement on SQLite, driven the way DataAccessor drives it.</summary>
    public class JetOleDbTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "jetoledb-" + Guid.NewGuid().ToString("N"));
        readonly string cs;

        public JetOleDbTests()
        {
            Directory.CreateDirectory(dir);
            string db = Path.Combine(dir, "Architecture.mdb");
            File.WriteAllBytes(db, new byte[0]);
            cs = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + db.Replace('/', '\\') + ";Persist Security Info=False;User Id=admin;Jet OLEDB:Database Password=;";
            Exec("create table DIC_A4 (DIC_A4_10 integer primary key, DIC_A4_20 text, DIC_A4_40 text); "
                + "create table ASM_C4 (ASM_C4_10 integer, ASM_C4_20 integer, ASM_C4_100 integer, ASM_C4_340 integer, ASM_C4_200 text); "
                + "create table ASM_A1 (ASM_A1_10 integer primary key, ASM_A1_20 text, ASM_A1_40 blob); "
                + "insert into DIC_A4 values (1, '0001', 'Cat A'); insert into DIC_A4 values (2, '00010001', 'Cat A1'); "
                + "insert into DIC_A4 values (3, '0002', 'Cat B'); insert into ASM_A1 (ASM_A1_10, ASM_A1_20) values (1, 'A001'); "
                + "insert into ASM_C4 values (1, 10, NULL, 5, '2024-03-05 10:11:12'); insert into ASM_C4 values (1, 11, 3, NULL, NULL)");
        }

        public void Dispose() => Directory.Delete(dir, true);

        IDbCommand Command(IDbConnection conn, string sql, params IDataParameter[] parameters)
        {
            IDbCommand cmd = new OleDbCommand();
            cmd.Connection = conn;
            cmd.CommandText = sql;
            foreach (IDataParameter p in parameters) cmd.Parameters.Add(p);
            return cmd;
        }

        int Exec(string sql, params IDataParameter[] parameters)
        {
            using (IDbConnection conn = new OleDbConnection(cs)) { conn.Open(); return Command(conn, sql, parameters).ExecuteNonQuery(); }
        }

        DataSet Query(string sql)
        {
            var ds = new DataSet();
            using (IDbConnection conn = new OleDbConnection(cs)) ((IDataAdapter)new OleDbDataAdapter((OleDbCommand)Command(conn, sql))).Fill(ds);
            return ds;
        }

        object Scalar(string sql) => Query(sql).Tables[0].Rows[0][0];

        [Fact]
        public void TopIsNullIIfAndPlusRunAsJetAndTSqlMeanThem()
        {
            DataTable top = Query("select top 2 DIC_A4_10 from DIC_A4 order by DIC_A4_10 desc").Tables[0];
            Assert.Equal(new object[] { 3L, 2L }, new[] { top.Rows[0][0], top.Rows[1][0] });
            DataTable stock = Query("SELECT Cstr(C.ASM_C4_10)+'_'+Cstr(C.ASM_C4_20) as Id, iif(IsNull(C.ASM_C4_100), 0, C.ASM_C4_100) AS YPCOUNTS,"
                + " isnull(C.ASM_C4_340, -1) + 1 AS SP FROM ASM_C4 C ORDER BY C.ASM_C4_20").Tables[0];
            Assert.Equal(new object[] { "1_10", 0L, 6L }, stock.Rows[0].ItemArray);
            Assert.Equal(new object[] { "1_11", 3L, 0L }, stock.Rows[1].ItemArray);
            Assert.Equal(1L, Scalar("SELECT (SELECT COUNT(A.DIC_A4_10) FROM DIC_A4 A WHERE A.DIC_A4_20 LIKE M.DIC_A4_20+'%' AND LEN(A.DIC_A4_20)>LEN(M.DIC_A4_20)) FROM dbo.DIC_A4 M WHERE M.DIC_A4_10=1"));
        }

        [Fact]
        public void TextFunctionsAndBracketedNames()
        {
            DataTable t = Query("select left([DIC_A4_20],4), right(DIC_A4_20,4), mid(DIC_A4_20,1,LEN(DIC_A4_20)-4), instr(DIC_A4_20,'1'),"
                + " charindex('1',DIC_A4_20), substring(DIC_A4_20,0,5), format(2.5,'######.0000') from [DIC_A4] where DIC_A4_10=2").Tables[0];
            Assert.Equal(new object[] { "0001", "0001", "0001", 4L, 4L, "0001", "2.5000" }, t.Rows[0].ItemArray);
            Assert.Equal(DBNull.Value, Scalar("select Cstr(ASM_C4_100) from ASM_C4 where ASM_C4_20=10"));
        }

        [Fact]
        public void DatesConvertAndDateArithmetic()
        {
            DataTable t = Query("select CONVERT(varchar(7),ASM_C4_200,120), convert(varchar(100),dateadd(day,1,convert(datetime,ASM_C4_200)),23),"
                + " datediff(day,ASM_C4_200,'2024-03-15'), Convert(int,substring('A0012',2,4)), len(getdate()) from ASM_C4 where ASM_C4_200 >= #2024-03-05#").Tables[0];
            Assert.Equal(new object[] { "2024-03", "2024-03-06", 10L, 12L, 19L }, t.Rows[0].ItemArray);
        }

        [Fact]
        public void JetAliasesInTheSelectListAndTSqlBatches()
        {
            DataTable t = Query("SELECT iif(IsNull(ASM_C4_100), 0, ASM_C4_100) as retCount, iif(retCount>0,'未全部归还','未归还') as retSignDesc FROM ASM_C4 WHERE ASM_C4_20=11").Tables[0];
            Assert.Equal("未全部归还", t.Rows[0]["retSignDesc"]);
            Assert.Equal(2, Query("SELECT COUNT(DIC_A4_10) as num FROM DIC_A4  SELECT TOP 1 DIC_A4_10 FROM DIC_A4").Tables.Count);
            Assert.Equal(2, Exec("DELETE ASM_C4 WHERE ASM_C4_10=1  DELETE FROM DIC_A4 WHERE DIC_A4_10=9"));
        }

        [Fact]
        public void TransactionCommitsAndRollsBack()
        {
            using (IDbConnection conn = new OleDbConnection(cs))
            {
                conn.Open();
                using (IDbTransaction trans = conn.BeginTransaction())
                {
                    IDbCommand cmd = Command(trans.Connection, "insert into ASM_A1 (ASM_A1_10, ASM_A1_20) values (2, 'A002')");
                    cmd.Transaction = trans;
                    cmd.ExecuteNonQuery();
                    trans.Commit();
                }
                using (IDbTransaction trans = conn.BeginTransaction())
                {
                    IDbCommand cmd = Command(trans.Connection, "insert into ASM_A1 (ASM_A1_10, ASM_A1_20) values (3, 'A003')");
                    cmd.Transaction = trans;
                    cmd.ExecuteNonQuery();
                    trans.Rollback();
                }
            }
            Assert.Equal(2L, Scalar("select count(*) from ASM_A1"));
        }

        [Fact]
        public void ParametersWriteABlobByNameAndValuesByPosition()
        {
            var content = new OleDbParameter("@pContent", null) { OleDbType = OleDbType.Binary, Value = new byte[] { 1, 0, 255 } };
            Assert.Equal(1, Exec("UPDATE ASM_A1 SET ASM_A1_40=@pContent WHERE ASM_A1_10 in (1)", content));
            Assert.Equal(new byte[] { 1, 0, 255 }, Scalar("select ASM_A1_40 from ASM_A1 where ASM_A1_10=1"));
            Exec("insert into ASM_A1 (ASM_A1_10, ASM_A1_20) values (?, ?)", new OleDbParameter("@id", "7") { OleDbType = OleDbType.Integer },
                new OleDbParameter("@code", new DateTime(2024, 5, 6, 7, 8, 9)));
            Assert.Equal("2024-05-06 07:08:09", Scalar("select ASM_A1_20 from ASM_A1 where ASM_A1_10=7"));
        }

        [Fact]
        public void ExcelSheetIsReadWithItsFirstRowAsColumnNames()
        {
            string path = Path.Combine(dir, "assets.xlsx");
            var book = new XSSFWorkbook();
            var sheet = book.CreateSheet("Sheet1");
            sheet.CreateRow(0).CreateCell(0).SetCellValue("编号");
            sheet.GetRow(0).CreateCell(1).SetCellValue("数量");
            sheet.CreateRow(1).CreateCell(0).SetCellValue("A001");
            sheet.GetRow(1).CreateCell(1).SetCellValue(3);
            using (var f = File.Create(path)) book.Write(f);
            var conn = new OleDbConnection("Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + path + ";Extended Properties=Excel 12.0;");
            conn.Open();
            string sheetName = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" }).Rows[0]["TABLE_NAME"].ToString();
            conn.Close();
            var ds = new DataSet();
            conn = new OleDbConnection("Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + path + ";Extended Properties=\"Excel 12.0;HDR=Yes;\"");
            new OleDbDataAdapter(new OleDbCommand { Connection = conn, CommandText = "select * from [" + sheetName + "]" }).Fill(ds, "Excel");
            Assert.Equal("Sheet1$", sheetName);
            Assert.Equal(new object[] { "A001", 3.0 }, ds.Tables["Excel"].Rows[0].ItemArray);
            Assert.Equal("数量", ds.Tables["Excel"].Columns[1].ColumnName);
        }
    }
}
