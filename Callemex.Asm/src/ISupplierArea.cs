using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Callemex.Asm.Message;
using Callemex.Message;

namespace Callemex.Asm
{
   public interface ISupplierArea
    {
        /// <summary>
        /// GetStairSupplierArea
        /// </summary>
        /// <returns></returns>
        string GetStairSupplierArea();

        /// <summary>
        /// 查询供应商地区信息
        /// </summary>
        /// <param name="upAstSupplierId"></param>
        /// <param name="findName"></param>
        /// <returns></returns>
        List<MsAreaInfo> GetSubAstSupplierList(string upAstSupplierId, string findName);


        /// <summary>
        /// 删除供应商地区信息
        /// </summary>
        /// <param name="astAreaId"></param>
        /// <returns></returns>
        MsResult DeleteAstSupplier(string astAreaId);

        /// <summary>
        /// 查询节点结构信息
        /// </summary>
        /// <param name="nodeId"></param>
        /// <returns></returns>
        string GetNodeLevelStruct(string nodeId);

        /// <summary>
        /// 按地区ID取得地区供应商的实体对象
        /// </summary>
        MsAreaInfo GetAstAreaObject(string astAreaId);

        /// <summary>
        /// 按资产类别取得地区树
        /// </summary>
        /// <param name="filterAstTypeIds"></param>
        /// <returns></returns>
        List<DictLib> GetAllAstArea(string filterAstTypeIds);

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="msAstType"></param>
        /// <returns></returns>
        MsResult SaveAstArea(MsAreaInfo msAstType);

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="areaId"></param>
        MsResult DeleteArea(string areaId);

        /// <summary>
        /// 获取国家地区表
        /// </summary>
        /// <returns></returns>
        DataSet GetAreaTable(string AreaName);


        /// <summary>
        /// 按地区ID取得其明细信息集合
        /// </summary>
        /// <returns></returns>
        DataSet GetSubAllAreaById(string areaId, string queryText);

        /// <summary>
        /// 按当前地区ID取得其明细的国家ID集合，用逗号隔开
        /// </summary>
        /// <returns></returns>
        string GetSubAreaById(string areaId, string queryText);
    }
}
