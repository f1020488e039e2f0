/*
 * Exposes position operations to callers by forwarding each call to an IPos implementation loaded
 * by DLL and class name when the object is built. Results and exceptions from the implementation
 * reach the caller unchanged; nothing is cached or validated here.
 */
using System.Data;
using Callemex.Message;
using Callemex.Utils;
namespace Callemex.SysOrgan
{
    /// <summary>
    /// 职位处理类
    /// </summary>
    public class PosBLL
    {
        /// <summary>
        /// Assigned only in the constructor; every forwarding method dereferences it, so the loaded
        /// type must implement IPos or construction fails at the cast.
        /// </summary>
        IPos assetProcessor;
        public PosBLL()
        {
            string DllName = "Callemex.SysOrgan.dll";
            // The type is resolved from strings at run time, so a rename of the target class is
            // not caught by the compiler.
            string ClassName = "Callemex.SysOrgan.Pos";
            //ImportComponentType为类名是从dll动态加载则设为2,直接调用则设为1
            assetProcessor = (IPos)Factory.CreateObject(DllName, ClassName, ImportComponentType.DotNetDll);
        }

        //获得单个职位的信息
        public MsPosition GetPosInfo(string positionId)
        {
            return assetProcessor.GetPosInfo(positionId);
        }
        //添加新职位
        public MsResult AddNew(MsPosition msPos)
        {
            // Add, delete and update return the implementation's MsResult as is; callers read
            // resultNum and resultMsg to detect failure.
            return assetProcessor.AddNew(msPos);
        }
        //恢复已经删除的一个职位
        public bool Resume()
        {
            return false;
        }

        //删除一个职位
        public MsResult Delete(string positionId)
        {
            return assetProcessor.Delete(positionId);
        }

        //编辑一个职位
        public MsResult Update(MsPosition msPos)
        {
            return assetProcessor.Update(msPos);
        }

        /// <summary>
        /// 返回某机构的所有职位信息
        /// </summary>
        /// <param name="sOrganId">机构ID</param>
        /// <param name="sFilterIds">过滤的ID</param>
        /// <returns>XML格式的职位信息</returns>
        public string GetAllPosByOrganId(string sOrganId, string sFilterIds)
        {
            return assetProcessor.GetAllPosByOrganId(sOrganId, sFilterIds);
        }

        /// <summary>
        /// 返回某机构的所有职位信息,根据菜单控制访问范围
        /// </summary>
        /// <param name="sOrganId">机构ID</param>
        /// <param name="sFilterIds">过滤的ID</param>
        /// <param name="menuId">菜单ID</param>
        /// <returns>XML格式的职位信息</returns>
        public string GetAllPosByOrganId(string sOrganId, string sFilterIds,string menuId)
        {
            // menuId is handed on as the third argument to the matching IPos overload.
            return assetProcessor.GetAllPosByOrganId(sOrganId, sFilterIds,menuId);
        }

        /// <summary>
        /// 返回所有匹配查询条件的职位，以XML返回结果
        /// </summary>
        public string GetPosXMLByName(string queryName, string sMatchType)
        {
            return assetProcessor.GetPosXMLByName(queryName,sMatchType);
        }

        /// <summary>
        /// 根据职位ID返回所有的职位信息,返回XML格式
        /// </summary>
        /// <param name="sPosIds">职位ID字符串,使用逗号分割</param>
        public string GetPosesXMLByIds(string sPosIds)
        {
            return assetProcessor.GetPosesXMLByIds(sPosIds);
        }

        /// <summary>
        /// 导出职位清单
        /// </summary>
        public DataSet GetExcelPosInfo()
        {
            return assetProcessor.GetExcelPosInfo();
        }

        /// <summary>
        /// 检查职位名称是否已经存在
        /// </summary>
        public bool CheckPosNameExist(string sPosId, string sPosName, string sOrganId)
        {
            // Argument order is position ID, name, organ ID, matching IPos.CheckPosNameExist.
            return assetProcessor.CheckPosNameExist(sPosId, sPosName, sOrganId);
        }

    }
}
