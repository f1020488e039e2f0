/*
 * Serves asset statistics, category and department lookups by handing each call to an ILeader
 * processor made once in the constructor. Every public method passes its arguments through
 * unchanged and returns the processor's result. No checks or conversions are added at this layer.
 */
using Callemex.Utils;
using System.Data;
using Callemex.Message;

namespace Callemex.Asm
{
    public class LeaderBLL : BaseBLL
    {
        /// <summary>
        /// Assigned only in the constructor and read by every method, so each call on one instance
        /// goes to the same processor.
        /// </summary>
        private ILeader processor;

        public LeaderBLL()
        {
            string assName = "Callemex.Asm.dll";
            string typeName = "Callemex.Asm.AssetCommon.Leader";
            // The explicit cast throws InvalidCastException at construction if the created object
            // does not implement ILeader.
            processor = (ILeader)Factory.CreateObject(assName, typeName, ImportComponentType.DotNetDll);
        }

        /// <summary>
        /// 根据资产类别获取统计资产信息
        /// </summary>
        public DataSet GetAssetInfoList(MsQuery msQuery)
        {
             return processor.GetAssetInfoList(msQuery);
        }

        //根据资产编码查找资产汇总信息
        public DataTable GetAssetSummaryInfo(string upLayCode,MsQuery msQuery)
        {
            return processor.GetAssetSummaryInfo(upLayCode,msQuery);
        }

        /// <summary>
        /// 判断当前资产类型是否存在下层资产
        /// </summary>
        public bool IsHasChildCateAst(string upLayCode)
        {
            return processor.IsHasChildCateAst(upLayCode);
        }

        /// <summary>
        /// 根据资产类编码获取资产类ID
        /// </summary>
        public string GetCateIdByCode(string cateCode)
        {
            return processor.GetCateIdByCode(cateCode);
        }

        public DataTable GetCategorySumByDeptId(string deptId)
        {
            return processor.GetCategorySumByDeptId(deptId);
        }

        /// <summary>
        /// Unlike the one-argument overload, this passes isContainChild through, so the caller
        /// chooses whether child departments are included.
        /// </summary>
        public DataTable GetCategorySumByDeptId(string deptId, bool isContainChild)
        {
            return processor.GetCategorySumByDeptId(deptId, isContainChild);
        }


        /// <summary>
        /// 根据部门Id查询此部门及所有下级部门Ids
        /// </summary>
        public string GetDeptIdsByDeptId(string deptId)
        {
            return processor.GetDeptIdsByDeptId(deptId);
        }
    }

}
