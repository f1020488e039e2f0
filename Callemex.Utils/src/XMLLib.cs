/*
 * Wraps one XML string and converts it to either a DataSet or list items for web controls. Both
 * conversions treat a null or empty string as no data, remove NUL characters, and parse with
 * external resolution disabled. Any failure is replaced with a generic exception that drops the
 * original error.
 */
using System;
using System.Data;
using System.Xml;
using System.IO;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace Callemex.Utils
{
    /// <summary> 
    /// XML文件操作工具类
    /// </summary> 
    public class XMLLib
    {
        /// <summary>
        /// Set only by the constructor; each conversion parses it again.
        /// </summary>
        private string _innerXML;

        public XMLLib (string strXML)
        {
            _innerXML = strXML;
        }

        /// <summary>
        /// 将XML转换为DataSet类型
        /// </summary>
        public DataSet ConvertToDataSet()
        {
            DataSet ds = new DataSet();
            if (string.IsNullOrEmpty(_innerXML))
                return ds;

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            try
            {
                string sXml = _innerXML.Replace("\0", "");
                xmlDoc.LoadXml(sXml);
                // Only the document element's markup is passed on, leaving out any declaration,
                // comments or processing instructions outside it.
                StringReader stream = new StringReader(xmlDoc.DocumentElement.OuterXml);
                XmlTextReader reader = new XmlTextReader(stream);
                reader.XmlResolver = null;
                ds.ReadXml(reader);
            }
            catch
            {
                throw new Exception("Convert XML TO DataSet Failture!");
            }
            finally
            {
                xmlDoc = null;
            }
            return ds;
        }

        /// <summary>
        /// 将XML转换为List
        /// </summary>
        public ListItemCollection ConvertToCollection(string textTagName, string valueTagName,
            bool bHasHeader,ListItem lstHeader)
        {
            ListItemCollection lic = new ListItemCollection();
            if (string.IsNullOrEmpty(_innerXML))
                return lic;

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            try
            {
                string sXml = _innerXML.Replace("\0", "");
                xmlDoc.LoadXml(sXml);
                XmlNode xmlNode = xmlDoc.DocumentElement;
                string textValue = "";
                string colValue = "";

                // The header is added before every parsed item, and only when bHasHeader is true.
                if (bHasHeader) lic.Add(lstHeader);

                // Every child of the root, including comment or text nodes, must contain both tags
                // as relative XPath matches; a missing one yields null and the whole call fails.
                // For example <R><I><T>a</T><V>1</V></I></R> with T and V gives one item, text a
                // and value 1.
                foreach (XmlNode node in xmlNode.ChildNodes)
                {
                    textValue = node.SelectSingleNode(textTagName).InnerText;
                    colValue = node.SelectSingleNode(valueTagName).InnerText;
                    lic.Add(new ListItem(textValue, colValue));
                }
            }
            catch
            {
                throw new Exception("find no xmlnode!");
            }
            finally
            {
                xmlDoc = null;
            }
            return lic;
        }

        /// <summary>
        /// 将XML转换为List
        /// </summary>
        public ListItemCollection ConvertToCollection(string textTagName, string valueTagName)
        {
            // Passes no header; null is safe here because lstHeader is read only when bHasHeader
            // is true.
            return ConvertToCollection(textTagName, valueTagName, false,null);
        }
    }

}
