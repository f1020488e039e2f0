/*
 * Models one menu entry on top of MsBase; its fields can be set one by one or filled all at once
 * from an XML fragment. Assigning MenuXML, directly or through the string constructor, runs
 * setAttributesByXML, which calls getElementValueByName once per field. That method parses the
 * stored XML afresh and returns the text of the first direct child of the root with the given tag,
 * or "" if there is none. So any non-empty XML assignment overwrites every XML-mapped field,
 * including those whose element is absent. EffectDesc shares the _effect field with Effect and
 * turns its code into a display word.
 */
using System.Xml.Linq;
using System.Xml;

using System.Linq;

namespace Callemex.Message
{
    public class MsMenu :MsBase
    {
        #region "构造函数"
        public MsMenu()
        { }
        /// <summary>
        /// Stores the id as its decimal text, so new MsMenu(42) gives MenuId "42". All other fields
        /// stay null.
        /// </summary>
        public MsMenu(int iMenuId)
        {
            _menuId = iMenuId.ToString();
        }
        /// <summary>
        /// Goes through the MenuXML setter, so the fields are parsed at once. Malformed XML makes
        /// construction throw.
        /// </summary>
        public MsMenu(string strMenuXML)
        {
            MenuXML = strMenuXML;
        }
        #endregion

        #region "属性区"
        private string _menuId;
        /// <summary>
        /// Most getters here test only for null, but the visible result matches the IsNullOrEmpty
        /// getters: a null field reads as "", and an empty one is returned as "".
        /// </summary>
        public string MenuId { get { return _menuId != null ? _menuId : ""; } set { _menuId = value; } }
        private string _upMenuId;
        public string UpMenuId { get { return _upMenuId != null ? _upMenuId : ""; } set { _upMenuId = value; } }
        private string _menuName;
        public string MenuName { get { return _menuName != null ? _menuName : ""; } set { _menuName = value; } }
        private string _menuCode;
        public string MenuCode { get { return _menuCode != null ? _menuCode : ""; } set { _menuCode = value; } }
        private string _order;
        public string Order { get { return _order != null ? _order : ""; } set { _order = value; } }
        private string _effect;
        public string Effect { get { return _effect != null ? _effect : ""; } set { _effect = value; } }
        private string _show;
        public string ShowSign { get { return _show != null ? _show : ""; } set { _show = value; } }
        /// <summary>
        /// Display form of the effect code: "0" reads as 有效 and "1" as 无效. Any other code gives "",
        /// as does an unset one.
        /// </summary>
        public string EffectDesc
        {
            get
            {
                if (string.IsNullOrEmpty(_effect)) return "";
                string strDesc = "";
                switch (_effect)
                {
                    case "0":
                        strDesc = "有效";
                        break;
                    case "1":
                        strDesc = "无效";
                        break;
                }
                return strDesc;
            }
            // Setting EffectDesc writes the raw value into _effect, the same field Effect uses. It
            // therefore takes a code such as "0", not the display word.
            set { _effect = value; }
        }

        private string _menuDesc;
        /// <summary>
        /// Has no setter, so the description can only come from the MENUDESC element of MenuXML.
        /// </summary>
        public string MenuDesc { get { return _menuDesc != null ? _menuDesc : ""; } }
        private string _sysSign;
        public string SysSign { get { return _sysSign != null ? _sysSign : ""; } set { _sysSign = value; } }
        private string _leaf;
        public string LeafSign { get { return _leaf != null ? _leaf : ""; } set { _leaf = value; } }

        private string _purviewSign;
        public string PurviewSign { get { return _purviewSign != null ? _purviewSign : ""; } set { _purviewSign = value; } }
        private string _menuPath;
        public string MenuPath { get { return _menuPath != null ? _menuPath : ""; } set { _menuPath = value; } }
        private string _rangeSign;
        public string RangeSign { get { return _rangeSign != null ? _rangeSign : ""; } set { _rangeSign = value; } }
        private string _imgPath;
        public string ImgPath { get { return _imgPath != null ? _imgPath : ""; } set { _imgPath = value; } }
        private string _menuType;
        public string MenuType { get { return _menuType != null ? _menuType : ""; } set { _menuType = value; } }

        /// <summary>
        /// These five have no property in this class. They are filled only from the ORGANID,
        /// DEPTID, POSID, CLASSID and CREATETIME elements when XML is assigned.
        /// </summary>
        private string _organid, _deptid, _posid, _classid, _createtime;

        private string _menuXML;
        /// <summary>
        /// The setter stores the text first and then parses it. After a parse error, MenuXML
        /// already holds the new text, while the other fields keep their earlier values, because
        /// the first lookup throws before any field is written.
        /// </summary>
        public string MenuXML { get { return _menuXML != null ? _menuXML : ""; } set { _menuXML = value; setAttributesByXML(); } }

        #endregion

        private void setAttributesByXML()
        {
            // Null or empty XML leaves every field as it was; nothing is cleared.
            if (string.IsNullOrEmpty(_menuXML)) return;
            // Each lookup re-reads the whole document, so filling these 29 fields parses the XML
            // 29 times.
            _menuId = getElementValueByName("MENUID");
            _menuName = getElementValueByName("MENUNAME");
            _menuCode = getElementValueByName("MENUCODE");
            _order = getElementValueByName("ORDER");
            _effect = getElementValueByName("EFFECT");
            _show = getElementValueByName("SHOW");
            _menuDesc = getElementValueByName("MENUDESC");
            _sysSign = getElementValueByName("SYSSIGN");
            _leaf = getElementValueByName("LEAF");
            _purviewSign = getElementValueByName("PURVIEWSIGN");
            _menuPath = getElementValueByName("MENUPATH");
            _rangeSign = getElementValueByName("RANGESIGN");
            _imgPath = getElementValueByName("IMGPATH");
            _menuType = getElementValueByName("MENUTYPE");
            _upMenuId = getElementValueByName("UPMENUID");
            // The FUNCTION element fills _functionId; the property name and the tag name differ.
            _functionId = getElementValueByName("FUNCTION");
            _functionName = getElementValueByName("FUNCTIONNAME");
            _key = getElementValueByName("KEY");
            _remark1 = getElementValueByName("REMARK1");
            _remark2 = getElementValueByName("REMARK2");
            _categoryCode1 = getElementValueByName("CATEGORYCODE1");
            _categoryCode2 = getElementValueByName("CATEGORYCODE2");
            _categoryCodeName1 = getElementValueByName("CATEGORYCODENAME1");
            _categoryCodeName2 = getElementValueByName("CATEGORYCODENAME2");
            _organid = getElementValueByName("ORGANID");
            _deptid = getElementValueByName("DEPTID");
            _posid = getElementValueByName("POSID");
            _classid = getElementValueByName("CLASSID");
            _createtime = getElementValueByName("CREATETIME");
        }

        /// <summary>
        /// Returns the text of the first child of the root whose name matches sElementName exactly
        /// (the match is case-sensitive), or "" when there is none. The root's own name is not
        /// checked.
        /// </summary>
        private string getElementValueByName(string sElementName)
        {
            string sValue = "";

            XmlReaderSettings readerSettings = new XmlReaderSettings();
            // DTDs are skipped and no resolver is set, so parsing does not load external entities
            // or documents.
            readerSettings.DtdProcessing = DtdProcessing.Ignore;
            readerSettings.XmlResolver = null;
            XElement xeRoot;
            // The reader is disposed once the tree is loaded. XElement.Load throws on malformed
            // XML or on more than one top-level element, and that exception propagates out of this
            // method and the setter.
            using (XmlReader reader = XmlReader.Create(new System.IO.StringReader(_menuXML), readerSettings))
            {
                xeRoot = XElement.Load(reader);
            }
            // Elements looks only one level below the root, so a tag nested deeper is not found
            // and yields "".
            var etpath = from eTag in xeRoot.Elements(sElementName) select eTag;

            if (null != etpath)
            {
                // Only the first match is used: for <ROOT><ORDER>1</ORDER><ORDER>2</ORDER></ROOT>
                // the result is "1". Value joins all the text inside the element, including that
                // of its child elements.
                foreach (var they in etpath)
                {
                    sValue = they.Value;
                    break;
                }
            }

            xeRoot = null;

            return sValue;
        }
        private string _isHasChild;
        /// <summary>
        /// IsHasChild and LaySign are not set by the XML parse; the caller must assign them.
        /// </summary>
        public string IsHasChild { get { return !string.IsNullOrEmpty(_isHasChild) ? _isHasChild : ""; } set { _isHasChild = value; } }

        private string _laySign;
        public string LaySign { get { return !string.IsNullOrEmpty(_laySign) ? _laySign : ""; } set { _laySign = value; } }

        private string _functionId;
        public string functionId { get { return _functionId != null ? _functionId : ""; } set { _functionId = value; } }

        private string _functionName;
        public string functionName { get { return _functionName != null ? _functionName : ""; } set { _functionName = value; } }

        /// <summary>
        /// These back the lower-case properties below. _key through _categoryCodeName2 are also
        /// filled from XML, while str210 to str230 are only set by hand.
        /// </summary>
        private string _key, _remark1, _remark2, _categoryCode1, _categoryCode2, _categoryCodeName1, _categoryCodeName2, _str210, _str220, _str230;

        #region "property"

        /// <summary>
        /// 关键字
        /// </summary>
        public string key
        {
            get { return _key != null ? _key : ""; }
            set { _key = value; }
        }

        /// <summary>
        /// 备用-URL
        /// </summary>
        public string remark1
        {
            // Unlike key, remark1 and the properties after it use IsNullOrEmpty. The visible
            // result is the same: "" for both null and empty.
            get { return !string.IsNullOrEmpty(_remark1) ? _remark1 : ""; }
            set { _remark1 = value; }
        }

        /// <summary>
        /// 多组合权限关联标识
        /// </summary>
        public string remark2
        {
            get { return !string.IsNullOrEmpty(_remark2) ? _remark2 : ""; }
            set { _remark2 = value; }
        }

        /// <summary>
        /// 业务类型
        /// </summary>
        public string categoryCode1
        {
            get { return !string.IsNullOrEmpty(_categoryCode1) ? _categoryCode1 : ""; }
            set { _categoryCode1 = value; }
        }

        /// <summary>
        /// 产品类型
        /// </summary>
        public string categoryCode2
        {
            get { return !string.IsNullOrEmpty(_categoryCode2) ? _categoryCode2 : ""; }
            set { _categoryCode2 = value; }
        }

        /// <summary>
        /// 业务类型名称
        /// </summary>
        public string categoryCodeName1
        {
            get { return !string.IsNullOrEmpty(_categoryCodeName1) ? _categoryCodeName1 : ""; }
            set { _categoryCodeName1 = value; }
        }

        /// <summary>
        /// 产品类型名称
        /// </summary>
        public string categoryCodeName2
        {
            get { return !string.IsNullOrEmpty(_categoryCodeName2) ? _categoryCodeName2 : ""; }
            set { _categoryCodeName2 = value; }
        }

        /// <summary>
        /// 备用
        /// </summary>
        public string str210
        {
            // str210 to str230 are never touched by setAttributesByXML, so assigning new XML
            // leaves them unchanged.
            get { return !string.IsNullOrEmpty(_str210) ? _str210 : ""; }
            set { _str210 = value; }
        }

        /// <summary>
        /// 备用
        /// </summary>
        public string str220
        {
            get { return !string.IsNullOrEmpty(_str220) ? _str220 : ""; }
            set { _str220 = value; }
        }

        /// <summary>
        /// 备用
        /// </summary>
        public string str230
        {
            get { return !string.IsNullOrEmpty(_str230) ? _str230 : ""; }
            set { _str230 = value; }
        }


        #endregion

    }
}
