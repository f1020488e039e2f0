using Callemex.Message;
using System.Data;

namespace Callemex.SysOrgan
{
    /// <summary>
    /// 岗位类接口
    /// </summary>
    public interface IPos
    {
        /// <summary>
        /// Returns one position with its category names and active users.
        /// </summary>
        MsPosition GetPosInfo(string positionId);

        /// <summary>
        /// On success resultNum holds the new position id.
        /// </summary>
        MsResult AddNew(MsPosition msPos);

        /// <summary>
        /// Marks the position deleted and removes its user links and organ links.
        /// </summary>
        MsResult Delete(string positionId);

        /// <summary>
        /// Updates a position and, when a user object is supplied, replaces its user links.
        /// </summary>
        MsResult Update(MsPosition msPos);

        /// <summary>
        /// 查询机构下所有岗位信息字符
        /// </summary>
        /// <param name="sOrganId">机构ID</param>
        /// <param name="sFilterIds">过滤岗位ID</param>
        /// <returns></returns>
        string GetAllPosByOrganId(string sOrganId, string sFilterIds);
        /// <summary>
        /// 查询机构下岗位信息（权限过滤）
        /// </summary>
        /// <param name="sOrganId"></param>
        /// <param name="sFilterIds"></param>
        /// <param name="menuId"></param>
        /// <returns></returns>
        string GetAllPosByOrganId(string sOrganId, string sFilterIds, string menuId);

        /// <summary>
        /// 根据名称模糊查询岗位
        /// </summary>
        /// <param name="queryName"></param>
        /// <param name="sMatchType">1左，2右，3中间</param>
        /// <returns></returns>
        string GetPosXMLByName(string queryName, string sMatchType);

        /// <summary>
        /// 根据岗位集合ID查询岗位字符集合
        /// </summary>
        /// <param name="sPosIds">岗位集合ID</param>
        /// <returns></returns>
        string GetPosesXMLByIds(string sPosIds);

        /// <summary>
        /// Returns all live positions for a spreadsheet export.
        /// </summary>
        DataSet GetExcelPosInfo();

        /// <summary>
        /// 验证岗位名称在单位下是否已经存在
        /// </summary>
        /// <param name="sPosId">岗位ID,为空为新增动作</param>
        /// <param name="sPosName">岗位名称</param>
        /// <param name="sOrganId">单位ID</param>
        /// <returns></returns>
        bool CheckPosNameExist(string sPosId, string sPosName, string sOrganId);
    }
}
