/*
 * Each test starts from the one ASM_A1 row that the constructor inserts, so the counts and ids
 * asserted below build on it; the tests check that a failing statement list rolls back its earlier
 * inserts, and that bytes written through a named parameter read back unchanged.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Callemex.Utils;
using Xunit;

namespace Callemex.Tests
{
    /// <summary>DataAccessor on the Access database (DBTYPE=3): a list of statements in one transaction, a named parameter.</summary>
    public class DataAccessorTests : ScratchDatabase
    {
        public DataAccessorTests()
        {
            // xUnit builds a new instance for each test, so every test sees row 1 here.
            DataAccessor.ExecuteNonQuery("insert into ASM_A1 (ASM_A1_10, ASM_A1_20) values (1, 'A001')");
        }

        [Fact]
        public void AListOfStatementsCommitsTogetherOrRollsBackTogether()
        {
            DataAccessor.ExecuteNonQuery(new List<string> { "insert into ASM_A1 (ASM_A1_10, ASM_A1_20) values (2, 'A002')" });
            Assert.ThrowsAny<Exception>(() => DataAccessor.ExecuteNonQuery(new List<string> {
                "insert into ASM_A1 (ASM_A1_10, ASM_A1_20) values (3, 'A003')", "insert into NO_SUCH_TABLE values (1)" }));
            // Rows 1 and 2 remain; row 3 was rolled back with the failing insert.
            Assert.Equal(2L, DataAccessor.ExecuteScalar("select count(*) from ASM_A1"));
            // With ids 1 and 2 stored, GetMaxId answers 3, one past the highest.
            Assert.Equal(3, DataUtils.GetMaxId("ASM_A1", "ASM_A1_10"));
        }

        [Fact]
        public void ABlobIsWrittenThroughANamedParameter()
        {
            IDataParameter content = DataAccessor.GetDataParameter("pContent", DataType.Binary);
            content.Value = new byte[] { 1, 0, 255 };
            Assert.Equal(1, DataAccessor.ExecuteNonQuery("UPDATE ASM_A1 SET ASM_A1_40=@pContent WHERE ASM_A1_10 in (1)", new[] { content }));
            // The bytes include 0 and 255, so a round trip must keep the edge values.
            Assert.Equal(new byte[] { 1, 0, 255 }, DataAccessor.ExecuteScalar("select ASM_A1_40 from ASM_A1 where ASM_A1_10=1"));
        }
    }
}
