/*
 * Reads an assembly name, class name and user id from XML, loads that class as an IUserMgt and
 * returns its CheckDeleteUser result, turning any exception into a result with code -990.
 */
using System;
using Callemex.Message;
using System.Xml;
using Callemex.Utils;
using Callemex.Interface;

namespace Callemex.SysOrgan
{
    public class CheckIsExistAssetBelongToUser
    {
        public static MsResult isHasAssetBelongToUser(string strUserXML)
        {
            MsResult msresult = new MsResult();
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                // With a null resolver, external resources referenced by the XML are not fetched.
                xmlDoc.XmlResolver = null;
                String DLLName = "";
                string ClassName = "";
                string strUserId = "";
                if (!string.IsNullOrEmpty(strUserXML))
                {

                    xmlDoc.LoadXml(strUserXML);
                    // A missing tag gives a null node, so InnerText throws and the catch handles
                    // it.
                    DLLName = xmlDoc.GetElementsByTagName("DLLNAME")[0].InnerText;
                    ClassName = xmlDoc.GetElementsByTagName("CLASSNAME")[0].InnerText;
                    strUserId = xmlDoc.GetElementsByTagName("USERID")[0].InnerText;

                }

                // Empty input or an empty name skips the call and returns the default MsResult.
                if (!string.IsNullOrEmpty(DLLName) && !string.IsNullOrEmpty(ClassName))
                {
                    IUserMgt obj = (IUserMgt)CallemexFactory.CreateObject(DLLName, ClassName, ImportComponentType.DotNetDll, null);
                    msresult = obj.CheckDeleteUser(strUserId);
                }
            }
            catch (Exception ex)
            {
                msresult.resultNum = "-990";
                msresult.resultMsg = ex.Message;
            }
            return msresult;
        }
    }
}
