using Callemex.Message;
using Callemex.Interface;
using System.Data;
using Callemex.Asm.Message;

namespace Callemex.Asm
{
    /// <summary>
    /// A read-only summary view: every member here only returns data.
    /// </summary>
    public interface ILeader
    {
        /// <summary>
        /// 获取资产信息列表
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        DataSet GetAssetInfoList(MsQuery msQuery);

        /// <summary>
        /// 获取资产汇总信息
        /// </summary>
        /// <param name="upLayCode"></param>
        /// <returns></returns>
        DataTable GetAssetSummaryInfo(string upLayCode, MsQuery msQuery);

        /// <summary>
        /// 判断资产类别是不是拥有子类型的类型，与资产无关
        /// </summary>
        /// <param name="upLayCode"></param>
        /// <returns></returns>
        bool IsHasChildCateAst(string upLayCode);


        /// <summary>
        /// Maps a category code to its id; the summary methods take codes while other calls need
        /// ids.
        /// </summary>
        string GetCateIdByCode(string cateCode);
        /// <summary>
        /// 获取部门资产统计,包含子类在内
        /// </summary>
        /// <param name="deptId"></param>
        /// <returns></returns>
        DataTable GetCategorySumByDeptId(string deptId);
        /// <summary>
        /// 获取部门资产统计,包含子类在内
        /// </summary>
        /// <param name="deptId"></param>
        /// <returns></returns>
        DataTable GetCategorySumByDeptId(string deptId,bool isContainChild);

        /// <summary>
        /// Returns department ids as one string, for filtering by a department and the departments
        /// under it.
        /// </summary>
        string GetDeptIdsByDeptId(string deptId);
    }
}
