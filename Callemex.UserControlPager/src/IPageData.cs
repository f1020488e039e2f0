/*
 * Contract for paged data sources: count matching rows and return one page of them as a DataSet.
 */
using System.Data;
namespace Callemex.UserControlPager
{
    public interface IPageData
    {
        int GetTotalCount(PageParams param);
        DataSet QueryDataTable(PageParams param);
        DataSet QueryDataTableOrder(PageParams param);
        int GetTotalCountCS(PageParams param);
        DataSet QueryDataTableCS(PageParams param);
    }
}
