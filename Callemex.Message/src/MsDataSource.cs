/*
 * Describes where data comes from as five strings: a source type, a component, a namespace, a
 * class and a method name. It can be filled by setters, by a four-argument constructor that leaves
 * methodName unset, or by parsing an XML string whose root holds child elements named SOURCETYPE,
 * COMPONENT, NAMESPACE, CLASSNAME and METHODNAME.
 */
using System.Xml.Linq;

namespace Callemex.Message
{
    public class MsDataSource
    {

        #region 成员变量
        private string _sourceType;
        private string _component;
        private string _namespace;
        private string _className;
        private string _methodName;
        #endregion

        public string sourceType
        {
            get { return !string.IsNullOrEmpty(_sourceType) ? _sourceType : ""; }
            set { _sourceType = value; }
        }

        public string component
        {
            get { return !string.IsNullOrEmpty(_component) ? _component : ""; }
            set { _component = value; }
        }

        public string NameSpace
        {
            get { return !string.IsNullOrEmpty(_namespace) ? _namespace : ""; }
            set { _namespace = value; }
        }

        public string className
        {
            get { return !string.IsNullOrEmpty(_className) ? _className : ""; }
            set { _className = value; }
        }
        public string methodName
        {
            get { return !string.IsNullOrEmpty(_methodName) ? _methodName : ""; }
            set { _methodName = value; }
        }

        /// <summary>
        /// 空构造器
        /// </summary>
        public MsDataSource() { }

        public MsDataSource(string strXML)
        {
            // A null or empty string skips parsing and leaves every field null, which the getters
            // report as "".
            if (!string.IsNullOrEmpty(strXML))
            {
                _sourceType = getAttributeValue(strXML, "SOURCETYPE");
                _component = getAttributeValue(strXML, "COMPONENT");
                _namespace = getAttributeValue(strXML, "NAMESPACE");
                _className = getAttributeValue(strXML, "CLASSNAME");
                _methodName = getAttributeValue(strXML, "METHODNAME");
            }
        }

        public MsDataSource(string SourceType, string ComponentName, string NmSpace, string ClassName)
        {

            this._sourceType = SourceType;
            this._component = ComponentName;
            this._namespace = NmSpace;
            this._className = ClassName;

        }

        private string getAttributeValue(string strXML, string tagName)
        {
            // The whole string is parsed again on each call, so the XML constructor parses it five
            // times; malformed XML makes XElement.Parse throw.
            XElement root = XElement.Parse(strXML);
            // Reads a direct child element, not an attribute. If that child is missing, Element
            // returns null and reading Value throws a NullReferenceException, so construction
            // fails for XML lacking any of the five tags. Value joins all nested text.
            string str = root.Element(tagName).Value;
            root = null;
            return str;
        }
    }
}
