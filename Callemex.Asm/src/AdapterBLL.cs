/*
 * Wraps an adapter object that is chosen at run time. The constructor looks up a dictionary entry
 * by the given type code and uses that entry's value as the class name to load from
 * Callemex.Asm.dll through AdapterFactory, keeping the result in processor. InputAsset and
 * InputMove pass their ID strings to that object unchanged and return its MsResult, so both depend
 * on the constructor having loaded it.
 */
using System.Xml.XPath;
using System.Xml.Xsl;

using Callemex.Utils;
using Callemex.Message;
using Callemex.Asm.Message;

namespace Callemex.Asm
{
    /// <summary>
    /// 功能摘要：
    ///     1.提供平台接口类AdapterBLL，AdapterBLL的构造函数里需要实现IAdapter类对象的创建,
    ///     并作为此类的私有属性：
    ///     2.调用了IAdapter类中公用的方法(此方法在IAdapter接口中事先定义)，IAdapter类对象为AdapterBLL属性调用
    /// </summary>
    public class AdapterBLL 
    {
        #region 属性
        private IAdapter processor;
        #endregion

        #region 构造函数
        /// <summary>
        /// 负责动态连接dll并创建接口
        /// </summary>
        public AdapterBLL(string type)
		{
            //本dll的名称
            string dllName = "Callemex.Asm.dll";
            //连接本dll后需要调用的class的名称
            string nameSpace = "Callemex.Asm.Adapter";

            // The type code is not used as the class name directly; getDictValue turns it into the
            // name, and no check is made on an empty result before the factory call.
            this.processor = (IAdapter)AdapterFactory.CreateObject(dllName, nameSpace, getDictValue(type), ImportComponentType.DotNetDll, null);
		}
        #endregion

        #region IAdapter接口实现

        /// <summary>
        /// 资产确认 根据申请单ID，生成资产属性
        /// </summary>
        /// <param name="keyIdArray">申请单ID</param>
        /// <returns></returns>
        public MsResult InputAsset(string keyIdArray)
        {
            // keyIdArray is passed on as is; this layer does not check it.
            return this.processor.InputAsset(keyIdArray);

        }

        /// <summary>
        /// 资产调配 新增或修改责任人，地址
        /// </summary>
        /// <param name="keyIdArray">资产ID数组字段串</param>
        /// <returns></returns>
        public MsResult InputMove(string keyIdArray)
        {
            return this.processor.InputMove(keyIdArray);
        }

        /// <summary>
        /// 获取参数的value值
        /// </summary>
        /// <param name="dictCode"></param>
        /// <returns></returns>
        private string getDictValue(string dictCode)
        {
            // Starts empty so that a code with no dictionary entry yields an empty string rather
            // than null.
            string dictValue = string.Empty;
            MsDict msDict = new Callemex.Interface.DictionaryInterface().GetDictObject(dictCode);
            if (null != msDict)
            {
                dictValue = msDict.dicValue;
            }
            return dictValue;
        }
        #endregion        
    }

}
