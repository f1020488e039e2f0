/*
 * Builds SQL text from a PageParams and runs it through DataAccessor to count rows and fetch one
 * page. Both page methods refresh TotalCount when asked, derive PageCount, clamp an overlarge
 * PageIndex by calling themselves again, and shrink PageSize on the last page. All of these values
 * are written back into the caller's PageParams. QueryDataTable pages with nested TOP queries in
 * reversed key order, while QueryDataTableOrder skips earlier keys with NOT IN.
 */
using System;
using System.Linq;
using System.Data;
using Callemex.Utils;
namespace Callemex.UserControlPager
{
    public class PageDataASE : IPageData
    {
        #region IPageData 成员

        public int GetTotalCount(PageParams param)
        {
            // QueryCondition follows a WHERE keyword here, so it is a bare predicate; an empty
            // string means no filter.
            string sql = " select count(1) from " + param.TableName;
            if (param.QueryCondition != string.Empty)
            {
                sql = sql + " where " + param.QueryCondition;
            }
            return Int32.Parse(DataAccessor.ExecuteScalar(sql).ToString());
        }

        public DataSet QueryDataTable(PageParams param)
        {
            //计算当前页前面所需的记录总数
            int recordCountOfFront = param.PageSize * param.PageIndex;
            //查询总记录数
            if (param.IsQueryTotalCounts)
            {
                // When IsQueryTotalCounts is false, the caller's TotalCount is used as is.
                param.TotalCount = GetTotalCount(param);
            }
            /***注意：　
             *  总页数 Pager Count = 余数运算？（(记录总数 Total Count mod 每一页显示记录数 Page Size)>0则Pager Count=记录总数 Total Count/每一页显示记录数 Page Size+1：Pager Count=记录总数 Total Count/每一页显示记录数 Page Size）
             *  当前查询页码　Page Index > 总页数　Pager Count 则Page Index=Page Count;
             */
            if (param.TotalCount == 0)
            {
                param.PageIndex = 0;
                param.PageCount = 0;
            }
            else
            {
                //计算一共有多少页
                param.PageCount = param.TotalCount % param.PageSize == 0 ? param.TotalCount / param.PageSize : param.TotalCount / param.PageSize + 1;
                // PageCount rounds up (25 rows at PageSize 10 give 3) and needs a nonzero
                // PageSize. An index past the end becomes the last page and the method reruns, so
                // the window is recomputed from the new index.
                if (param.PageIndex > param.PageCount)
                {
                    param.PageIndex = param.PageCount;
                    return QueryDataTable(param);
                }
            }
            //如果当前页码等于总页码，且前页面为元素值大于１时，计算返回一页中的记录数
            if (param.PageIndex == param.PageCount && param.PageIndex > 1)
            {
                //计算一共有多少条记录
                int OperationRowNumber = param.TotalCount - (param.PageSize * (param.PageIndex - 1));
                // With TotalCount 25, PageSize 10 and PageIndex 3 this gives 5; the caller's
                // PageSize stays 5 afterwards, while the window keeps its earlier value of 30.
                param.PageSize = OperationRowNumber;
            }
            //每页首条记录的Index
            if (recordCountOfFront <= 0) { recordCountOfFront = 1; }

            // The inner query takes the first recordCountOfFront rows by PrimaryKey descending,
            // the middle keeps the PageSize lowest keys of those, and the outer restores
            // descending order, so PageSize 10 and PageIndex 2 give rows 11 to 20. QueryCondition
            // follows 1=1 directly and must start with its own AND.
            string _commandText = "SELECT * FROM (SELECT TOP " + param.PageSize + " * FROM (  "
                + "SELECT TOP " + recordCountOfFront + " * FROM " + param.TableName
                + "  WHERE  1=1  " + param.QueryCondition + " ORDER BY " + param.PrimaryKey + " DESC"
                + " ) A ORDER BY " + param.PrimaryKey + " ASC " 
                + " ) B   "
                + "ORDER BY " + param.PrimaryKey + " DESC";
            return DataAccessor.ExecuteDataSet(_commandText);
        }

        //根据行数速度快
        public DataSet QueryDataTableOrder(PageParams param)
        {
            //计算当前页前面所需的记录总数
            int recordCountOfFront = param.PageSize * (param.PageIndex - 1);
            //查询总记录数
            if (param.IsQueryTotalCounts)
            {
                param.TotalCount = GetTotalCount(param);
            }
            /***注意：　
             *  总页数 Pager Count = 余数运算？（(记录总数 Total Count mod 每一页显示记录数 Page Size)>0则Pager Count=记录总数 Total Count/每一页显示记录数 Page Size+1：Pager Count=记录总数 Total Count/每一页显示记录数 Page Size）
             *  当前查询页码　Page Index > 总页数　Pager Count 则Page Index=Page Count;
             */
            if (param.TotalCount == 0)
            {
                param.PageIndex = 0;
                param.PageCount = 0;
            }
            else
            {
                //计算一共有多少页
                param.PageCount = param.TotalCount % param.PageSize == 0 ? param.TotalCount / param.PageSize : param.TotalCount / param.PageSize + 1;
                // Same clamping as QueryDataTable; the rerun recomputes the skip count from the
                // clamped index.
                if (param.PageIndex > param.PageCount)
                {
                    param.PageIndex = param.PageCount;
                    return QueryDataTableOrder(param);
                }
            }
            //如果当前页码等于总页码，且前页面为元素值大于１时，计算返回一页中的记录数
            if (param.PageIndex == param.PageCount && param.PageIndex > 1)
            {
                //计算一共有多少条记录
                int OperationRowNumber = param.TotalCount - (param.PageSize * (param.PageIndex - 1));
                param.PageSize = OperationRowNumber;
            }
            //每页首条记录的Index
            string _commandText = "select top " + param.PageSize + " * from (select * from " + param.TableName + " A ";
            // The skip count is PageSize times (PageIndex - 1), so page 3 of size 10 skips 20
            // keys; page 1 skips none and the derived table stays unfiltered.
            if (recordCountOfFront > 0)
            {
                // A row is excluded when its key is among the first recordCountOfFront keys
                // returned by the subquery, which has no ORDER BY.
                _commandText = _commandText + " where A." + param.PrimaryKey + " not in (select top " + recordCountOfFront + " B." + param.PrimaryKey + " from " + param.TableName + " B ))";
            }
            else
            {
                _commandText = _commandText + ")";
            }
            return DataAccessor.ExecuteDataSet(_commandText);
        }
        public DataSet QueryDataTableCS(PageParams param)
        { return null; }
        public int GetTotalCountCS(PageParams param)
        { return 0; }
        #endregion
    }
}
