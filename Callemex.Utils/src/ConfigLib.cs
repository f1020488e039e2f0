/*
 * Reads values from one XML configuration file, chosen by config type. The constructor fixes the
 * relative file name. InitAttributes then resolves it to a physical path and loads it into a
 * shared XmlDocument, but only if the file exists. In "BS" mode the path is resolved through the
 * current HTTP request; otherwise it sits under the system root path. Both GetAttribute overloads
 * read from that document. The eNodeType overload maps each node type to a fixed path below the
 * document element and delegates every case except CSS to the path overload. When no file was
 * loaded, every read returns an empty string.
 */
using System.Xml;
using System.Web;
using System.IO;

namespace Callemex.Utils
{
    /// <summary>
    /// 配置类型
    /// </summary>
    public enum eConfigFileType
    {
        /// <summary>
        /// 系统配置
        /// </summary>
        SYSTEM,
        /// <summary>
        /// 工作流配置
        /// </summary>
        WORKFLOW,
    }
    /// <summary>
    /// 配置文件的节点类型
    /// </summary>
    public enum eNodeType
    {
        /// <summary>
        /// 外观类型
        /// </summary>
        CSS,
        /// <summary>
        /// 多组织机构
        /// </summary>
        MULTIORGAN,
        /// <summary>
        /// 多部门
        /// </summary>
        MULTIDEPT,
        /// <summary>
        /// 用户认证方式
        /// </summary>
        INDENTIFYUSER,
        /// <summary>
        /// 菜单操作
        /// </summary>
        SYSMENUOPER,
        /// <summary>
        /// 分组菜单个数
        /// </summary>
        MENU_MODNUMBER,
        /// <summary>
        /// 每组菜单图标个数
        /// </summary>
        MENU_IMGNUMBER,
        /// <summary>
        /// 锚点模式
        /// </summary>
        MENU_SELMODE,
        /// <summary>
        /// PDU代号
        /// </summary>
        PDUCODE,
        /// <summary>
        /// PDU编号
        /// </summary>
        PDUNUMBER
    }

    /// <summary>
    /// 配置文件内容类型
    /// </summary>
    public enum eValueType
    {
        /// <summary>
        /// 文本类型
        /// </summary>
        TEXT,
        /// <summary>
        /// 子节点解析类型
        /// </summary>
        INNERXML,
        /// <summary>
        /// 元素类型
        /// </summary>
        OUTERXML
    }

    /// <summary>
    /// 读取系统配置文件
    /// </summary>
    public class ConfigLib
    {
        #region 属性和字段
        /// <summary>
        /// Loaded document shared by every read. It stays null when the config file is missing,
        /// which makes each GetAttribute call return an empty string.
        /// </summary>
        private XmlDocument _dom;
        /// <summary>
        /// Relative file name. The default constructor keeps this system file; the typed
        /// constructor may replace it before InitAttributes runs.
        /// </summary>
        private string _configFile = @"Config/SysConfig.xml";
        /// <summary>
        /// Prefix taken from the request context. It is set only in BS mode and is prepended to the
        /// file name before MapPath.
        /// </summary>
        private string _relativelyPath = "";

        #endregion

        #region 构造和销毁

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public ConfigLib()
        {
            // Loads with the default system file name.
            InitAttributes();
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        public ConfigLib(eConfigFileType eType)
        {
            // The file name must be chosen before InitAttributes, because InitAttributes reads
            // _configFile to build the path. A value that is not listed keeps the system file.
            switch (eType)
            {
                case eConfigFileType.SYSTEM:
                    _configFile = @"Config/SysConfig.xml";
                    break;
                case eConfigFileType.WORKFLOW:
                    _configFile = @"Config/wfConfig.xml";
                    break;
                default:
                    break;
            }
            InitAttributes();
        }
        /// <summary>
        /// 析构函数
        /// </summary>
        ~ConfigLib()
        {
            _dom = null;
        }
        /// <summary>
        /// 初始化属性值
        /// </summary>
        private void InitAttributes()
        {
            string filePath = string.Empty;

            // In "BS" mode the path resolves under the web application through the current HTTP
            // request. Otherwise the system root path is used with the file chosen for the
            // config type.
            if (Common.FrameType == "BS")
            {
                // HttpContext.Current is only set while a request is being handled, so this branch
                // relies on being called from inside one.
                _relativelyPath = RequestContext.GetRelativelyPath();
                string pathfile = _relativelyPath + _configFile;
                filePath = HttpContext.Current.Server.MapPath(pathfile);
            }
            else
            {
                // Forward slashes become backslashes, so Config/SysConfig.xml becomes
                // Config\SysConfig.xml. That is appended to SysRootPath as is, with no separator
                // added.
                string pathfile = _configFile.Replace("/", "\\");
                filePath = Common.SysRootPath() + pathfile;
            }

            // A missing file is not an error here: _dom stays null and reads return empty strings.
            // A file that exists but is malformed makes Load throw out of the constructor.
            if (File.Exists(filePath))
            {
                _dom = new XmlDocument();
                _dom.Load(filePath);
            }
        }
        #endregion

        #region 公共方法
        /// <summary>
        /// 获取节点内容
        /// </summary>
        /// <param name="nodeName">节点名称</param>
        /// <param name="enValueType">节点属性类型</param>
        /// <returns>节点属性值</returns>
        public string GetAttribute(string nodeName, eValueType enValueType)
        {
            string strValue = "";

            // An empty string stands both for no loaded file and for a node that was not found, so
            // callers cannot tell these apart from an empty node.
            if (null == _dom) return strValue;

            XmlNode node = _dom.DocumentElement;
            // nodeName is an XPath evaluated relative to the document element. For example,
            // "CCIT_SYSTEM/CCIT_MULTIORGAN" finds that child path under the root. Only the first
            // match is used.
            XmlNode relevantNode = node != null ? node.SelectSingleNode(nodeName) : null;
            if (null == relevantNode) return strValue;

            // TEXT returns the concatenated text of the node and its descendants. INNERXML returns
            // the markup of its children, and OUTERXML returns the markup including the node
            // itself.
            switch (enValueType)
            {
                case eValueType.TEXT:
                    strValue = relevantNode.InnerText;
                    break;
                case eValueType.INNERXML:
                    strValue = relevantNode.InnerXml;
                    break;
                case eValueType.OUTERXML:
                    strValue = relevantNode.OuterXml;
                    break;
            }
            return strValue;
        }
        /// <summary>
        /// 获取节点内容(预留方法，避免重复获取)
        /// </summary>
        /// <param name="enNodeType">节点类型</param>
        /// <returns>节点属性值</returns> 
        public string GetAttribute(eNodeType enNodeType)
        {
            string strValue = "";

            if (null == _dom) return strValue;

            XmlNode node = _dom.DocumentElement;
            if (null == node) return strValue;

            // Every case except CSS goes through the path overload, which returns an empty string
            // when the node is missing.
            switch (enNodeType)
            {
                case eNodeType.CSS:
                    // Reads CCIT_APPSTYLE directly under the document element instead of through
                    // the path overload.
                    strValue = node.SelectSingleNode("CCIT_APPSTYLE").InnerText;
                    break;
                case eNodeType.MULTIORGAN:
                    strValue = GetAttribute("CCIT_SYSTEM/CCIT_MULTIORGAN", eValueType.TEXT);
                    break;
                case eNodeType.MULTIDEPT:
                    strValue = GetAttribute("CCIT_SYSTEM/CCIT_MULTIDEPT", eValueType.TEXT);
                    break;
                case eNodeType.INDENTIFYUSER:
                    strValue = GetAttribute("CCIT_SYSTEM/CCIT_IDENTIFYUSER", eValueType.TEXT);
                    break;
                case eNodeType.SYSMENUOPER:
                    strValue = GetAttribute("CCIT_MENU/CCIT_SYSOPER", eValueType.TEXT);
                    break;
                case eNodeType.MENU_MODNUMBER:
                    strValue = GetAttribute("CCIT_MENU/CCIT_MODNUMBER", eValueType.TEXT);
                    break;
                case eNodeType.MENU_IMGNUMBER:
                    strValue = GetAttribute("CCIT_MENU/CCIT_IMGNUMBER", eValueType.TEXT);
                    break;
                case eNodeType.MENU_SELMODE:
                    strValue = GetAttribute("CCIT_MENU/CCIT_SELMODE", eValueType.TEXT);
                    break;
                case eNodeType.PDUCODE:
                    strValue = GetAttribute("CCIT_PDUIDENTIFY/CCIT_PDUCODE", eValueType.TEXT);
                    break;
                case eNodeType.PDUNUMBER:
                    strValue = GetAttribute("CCIT_PDUIDENTIFY/CCIT_PDUNUMBER", eValueType.TEXT);
                    break;
            }
            return strValue;
        }
        #endregion
    }
}
