/*
 * Runs a pluggable pre-login check. The XML names an assembly and a class, CallemexFactory builds
 * that type as a .NET DLL component, and its DoPreValidate decides using the login name and
 * password. A missing setting or any thrown exception leaves the result false.
 */
using System.Xml;
using Callemex.Utils;
using Callemex.Interface;
namespace Callemex.SysLogin
{
    public class SysPreAuthenty
    {
        /// <summary>
        /// 登陆前验证
        /// </summary>
        /// <param name="strLoginXML">登陆信息数据</param>
        /// <returns>False验证失败 true验证成功</returns>
        public static bool AuthenticateLogin(string strLoginXML)
        {            
            bool blnresult = false;
            try
            {
                BizLoginInterface importInstance;
                XmlDocument xDoc = new XmlDocument();                
                string asemblyName = "";
                string classFillName = "";
                string loginName = "";
                string password = "";
                // Each tag is taken as its first match; a missing tag throws, and the catch below
                // turns that into false.
                if (!string.IsNullOrEmpty(strLoginXML))
                {
                    xDoc.LoadXml(strLoginXML);
                    asemblyName = xDoc.GetElementsByTagName("DLLNAME")[0].InnerText;
                    classFillName = xDoc.GetElementsByTagName("CLASSNAME")[0].InnerText;
                    loginName = xDoc.GetElementsByTagName("LOGINNAME")[0].InnerText;
                    password = xDoc.GetElementsByTagName("PASSWORD")[0].InnerText;
                }
                // Unless both the assembly and the class name are present, nothing is loaded and
                // the check fails.
                if (!string.IsNullOrEmpty(asemblyName) && !string.IsNullOrEmpty(classFillName))
                {
                    // If the created object is not a BizLoginInterface, the cast throws, which
                    // also ends in false.
                    importInstance = (BizLoginInterface)(CallemexFactory.CreateObject(asemblyName, classFillName, ImportComponentType.DotNetDll, null));
                    blnresult = importInstance.DoPreValidate(loginName, password);
                }                
            }
            catch
            {
            }
            return blnresult;
        }
    }
}
