/*
 * Loads a department-handling component named inside an XML request and asks it whether a
 * department may be deleted, returning that component's MsResult. Any failure, including malformed
 * XML, becomes resultNum "-990" with the exception message.
 */
using Callemex.Interface;
using Callemex.Message;
using Callemex.Utils;
using System;
using System.Xml;

namespace Callemex.SysOrgan
{
    public class CheckIsExistAssetInDept
    {
        /// <summary>
        /// 是否存在资产/维修单？
        /// </summary>
        public static MsResult isHasAssetInDept(string strDeptXML)
        {
            MsResult msResult = new MsResult();
            try
            {
                IDeptMgt processor;
                XmlDocument oeXMLDoc = new XmlDocument();
                // Setting XmlResolver to null stops LoadXml from resolving external entities or
                // DTDs named in the incoming XML.
                oeXMLDoc.XmlResolver = null;
                string strDLLName = "";

                string strClassName = "";

                string strDeptId = "";
                if (!string.IsNullOrEmpty(strDeptXML))
                {
                    oeXMLDoc.LoadXml(strDeptXML);
                    // If a tag is absent, the [0] lookup yields null and InnerText throws, which
                    // lands in the catch as "-990".
                    strDLLName = oeXMLDoc.GetElementsByTagName("DLLNAME")[0].InnerText;

                    strClassName = oeXMLDoc.GetElementsByTagName("CLASSNAME")[0].InnerText;

                    strDeptId = oeXMLDoc.GetElementsByTagName("DEPTID")[0].InnerText;

                }
                // With empty input or no DLL or class name, no component is loaded and the fresh
                // MsResult is returned as constructed.
                if (!string.IsNullOrEmpty(strDLLName) && !string.IsNullOrEmpty(strClassName))
                {//动态加载
                    processor = (IDeptMgt)Callemex.Utils.CallemexFactory.CreateObject(strDLLName, strClassName, ImportComponentType.DotNetDll);
                    msResult = processor.CheckDeleteDept(strDeptId);
                }
            }
            catch (Exception coreEx)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = coreEx.Message;
            }
            return msResult;
        }

    }
}
