/*
 * Gives access to organization lookup, update, creation and name search by passing each call
 * unchanged to an IOrgan implementation that the constructor creates once. The class holds no
 * logic of its own, so results and any exceptions come straight from the processor, and its
 * behaviour is set by whichever type the factory returns.
 */
using System.Xml.Serialization;
using Callemex.Message;
using Callemex.Utils;

namespace Callemex.SysOrgan
{
    /// <summary>
    /// 机构类
    /// </summary>
    public class OrganBLL
    {
        private IOrgan assetProcessor;

        public OrganBLL()
        {
            string assemblyName = "Callemex.SysOrgan.dll";
            string controlClass = "Callemex.SysOrgan.Organ";

            // Factory.CreateObject receives an assembly file name and a full type name. The result
            // is cast to IOrgan, so an object that does not implement that interface makes the
            // constructor throw InvalidCastException.
            assetProcessor = (IOrgan)Factory.CreateObject(assemblyName, controlClass, ImportComponentType.DotNetDll, null);
        }

        /// <summary>
        /// 获取机构信息
        /// </summary>
        /// <param name="organId"></param>
        /// <returns></returns>
        public MsOrgan GetInfoXML(string organId)
        {
            return this.assetProcessor.GetInfoXML(organId);
        }

        /// <summary>
        /// 更新机构信息
        /// </summary>
        /// <param name="msOrgan"></param>
        /// <returns></returns>
        public MsResult Update(MsOrgan msOrgan)
        {
            return this.assetProcessor.Update(msOrgan);
        }

        /// <summary>
        /// 保存机构信息
        /// </summary>
        /// <param name="msOrg"></param>
        /// <returns></returns>
        public MsResult SaveNew(MsOrgan msOrg)
        {
            return this.assetProcessor.SaveNew(msOrg);
        }

        /// <summary>
        /// 根据机构名称模糊查询列表
        /// </summary>
        /// <param name="queryName"></param>
        /// <param name="sMatchType"></param>
        /// <returns></returns>
        public string GetOrganXMLByName(string queryName, string sMatchType)
        {
            return this.assetProcessor.GetOrganXMLByName(queryName, sMatchType);
        }
    }
}
