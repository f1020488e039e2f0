/*
 * Holds the inputs and outputs of one paged query; the page methods read these fields and write
 * TotalCount, PageCount, PageIndex and PageSize back.
 */
namespace Callemex.UserControlPager
{
    public delegate int EventPagingHandler(EventPagingArg e);

    /// <summary>
    /// 分页查询参数
    /// </summary>
    public class PageParams
    {
        /// <summary>
        /// The paging methods shrink this to the row count of the last page.
        /// </summary>
        public int PageSize;                     //每页记录数
        public int PageIndex;                    //当前页码（从1开始）
        public int TotalCount;                   //记录总数
        public int PageCount;                    //总页数
        public bool IsQueryTotalCounts = true;   //是否查询记录总数
        public string TableName = string.Empty;  //表名或查询语句
        public string PrimaryKey = string.Empty; //主键
        public string QueryCondition = string.Empty; //查询条件
        public string QueryFieldName = "*";      //查询的列
    }
}
