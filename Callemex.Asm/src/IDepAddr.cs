using System.Collections.Generic;
using System.Data;
using Callemex.Asm.Message;
using Callemex.Message;

namespace Callemex.Asm
{
    /// <summary>
    /// 部门存放地点接口
    /// </summary>
    public interface IDepAddr
    {
        /// <summary>
        /// 生成一级存放地点XML
        /// </summary>
        /// <returns></returns>
        string GetStairAddrs();

        /// <summary>
        /// 获取下属存放地点XML，用于前台XMLTreeView
        /// </summary>
        /// <param name="upAddrId"></param>
        /// <returns></returns>
        string GetSubAddrsXML(string upAddrId);

        /// <summary>
        /// 生成下属位置列表
        /// </summary>
        /// <param name="upAddrId"></param>
        /// <param name="findName"></param>
        /// <returns></returns>
        List<MsDepAddress> GetSubAddrList(string upAddrId, string findName);

        /// <summary>
        /// 删除存放地点
        /// </summary>
        /// <param name="addrId"></param>
        /// <returns></returns>
        MsResult DeleteAddress(string addrId);

        /// <summary>
        /// 获取一个存放地点对象
        /// </summary>
        /// <param name="addrId"></param>
        /// <returns></returns>
        MsDepAddress GetAddressObject(string addrId);

        /// <summary>
        /// 返回所有存放地点，用于生成存放地点树
        /// </summary>
        /// <param name="filterAddrId"></param>
        /// <returns></returns>
        List<DictLib> GetAllAddress(string filterAddrId);

        /// <summary>
        /// 保存存放地点信息
        /// </summary>
        /// <param name="msAddr"></param>
        /// <returns></returns>
        MsResult SaveAddress(MsDepAddress msAddr);

        /// <summary>
        /// 获取节点的层级和结构
        /// </summary>
        /// <param name="nodeId"></param>
        /// <returns></returns>
        string GetNodeLevelStruct(string nodeId);

        /// <summary>
        /// 验证要删除的存放地点下是否拥有资产实体
        /// </summary>
        /// <param name="AddressId"></param>
        /// <returns></returns>
        MsResult ValidateIsHasAssetInThisAddress(string AddressId);

        /// <summary>
        /// 获取存放地点信息
        /// </summary>
        /// <returns></returns>
        DataSet GetAddrInfo();

        /// <summary>
        /// 获取存放地点表格
        /// </summary>
        /// <returns></returns>
        DataSet GetAddressTable(string addressName);

        /// <summary>
        /// 获取存放地点下级
        /// </summary>
        /// <param name="addressId"></param>
        /// <param name="queryText"></param>
        /// <returns></returns>
        DataSet GetSubAllAddressById(string addressId, string queryText);
    }
}
