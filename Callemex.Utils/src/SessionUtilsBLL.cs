/*
 * Creates an ISessionUtils implementation through a factory when constructed and passes the group
 * dictionary request on to it.
 */
using System.Collections;


namespace Callemex.Utils
{
    /// <summary>
    /// Session工具类
    /// </summary>
    public class SessionUtilsBLL
    {
        private ISessionUtils assetProcessor;
        public SessionUtilsBLL()
		{
			string strDllName = "Callemex.Utils.dll";
            string strClassName = "Callemex.Utils.SessionUnit";
			// If the factory returns null, the cast keeps null and GroupDictHashTable then throws
			// NullReferenceException.
			this.assetProcessor = (ISessionUtils) Factory.CreateObject(strDllName, strClassName, ImportComponentType.DotNetDll, null);
		}

        /// <summary>
        /// 获取班组数据字典的哈希值
        /// </summary>
        /// <returns></returns>
        public Hashtable GroupDictHashTable()
        {
            return assetProcessor.GroupDictHashTable();
        }
    }
}
