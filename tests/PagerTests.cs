/*
 * Pages a 25-row table through PageDataBLL and the Pager control. The constructor fills PAGE_T
 * before each test, since xUnit builds a new instance for every test. One test queries PageDataBLL
 * page by page. The other lets Pager.Bind call an EventPaging handler that loads the page and
 * returns the row total.
 */
using System;
using System.Data;
using System.Linq;
using Callemex.UserControlPager;
using Callemex.Utils;
using Xunit;

namespace Callemex.Tests
{
    using Common = Callemex.Utils.Common;

    /// <summary>Callemex.UserControlPager: PageDataBLL (through the Factory's PageDataASE) and the Pager control, on a scratch database.</summary>
    public class PagerTests : ScratchDatabase
    {
        public PagerTests()
        {
            // Only ID is filled and NAME stays null, because the tests compare IDs alone.
            DataAccessor.ExecuteNonQuery("CREATE TABLE PAGE_T (ID INTEGER PRIMARY KEY, NAME VARCHAR(20))");
            for (int i = 1; i <= 25; i++)
            {
                IDataParameter id = DataAccessor.GetDataParameter("ID", DataType.Int);
                id.Value = i;
                DataAccessor.ExecuteNonQuery("INSERT INTO PAGE_T (ID) VALUES (@ID)", new[] { id });
            }
        }

        private static int[] Ids(DataTable page)
        {
            // Convert.ToInt32 takes whatever numeric type the provider returns for ID, and the row
            // order is kept so the page order can be compared.
            return page.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["ID"])).ToArray();
        }

        [Fact]
        public void PagesTwentyFiveRowsByTenNewestFirst()
        {
            var bll = new PageDataBLL();
            Func<int, int[]> page = index =>
            {
                var param = new PageParams { PageSize = 10, PageIndex = index, TableName = "PAGE_T", PrimaryKey = "ID", QueryCondition = "" };
                int[] ids = Ids(bll.QueryDataTable(param).Tables[0]);
                // PageCount is read after QueryDataTable, which sets it: 25 rows at 10 a page
                // round up to 3.
                Assert.Equal(3, param.PageCount);
                return ids;
            };
            Assert.Equal(Enumerable.Range(16, 10).Reverse(), page(1));
            Assert.Equal(Enumerable.Range(6, 10).Reverse(), page(2));
            // The rows come newest first: page 1 holds 25 down to 16, and page 3 holds the last
            // five, 5 down to 1.
            Assert.Equal(Enumerable.Range(1, 5).Reverse(), page(3));
        }

        [Fact]
        public void PagerBindShowsTheCurrentPageAndCountsPages()
        {
            var pager = new Pager { PageSize = 10, PageCurrent = 3 };
            pager.EventPaging += e =>   // as the list screens' handlers do
            {
                var param = new PageParams { PageSize = pager.PageSize, PageIndex = pager.PageCurrent, TableName = "PAGE_T", PrimaryKey = "ID", QueryCondition = "" };
                var bll = new PageDataBLL();
                pager.bindingSource.DataSource = bll.QueryDataTable(param).Tables[0];
                return bll.GetTotalCount(param);
            };
            pager.Bind();
            // The handler's return of 25 lands in NMax, and page 3 of 10 then binds only the last
            // 5 rows.
            Assert.Equal(25, pager.NMax);
            Assert.Equal(3, pager.PageCount);
            Assert.Equal(5, pager.bindingSource.Count);
        }
    }
}
