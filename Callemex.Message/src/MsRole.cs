/*
 * Turns a role's XML into read-only properties, with its permission data parsed into nested
 * MsPurview and MsOperMenu objects. Assigning RoleXML, directly or through the string constructor,
 * stores the text and runs setAttributesByXML. That method reads the role fields from direct
 * children of the root, then hands the same XML to MsPurview. MsPurview finds PURVIEW, reads MOD
 * and walks each MENU under OPER, creating one MsOperMenu per menu, which reads its own fields and
 * an optional CUSTOM block. Each of the three classes has its own lookup helper that returns the
 * first matching child's text or serialized element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;


namespace Callemex.Message
{
    #region 角色XML结构的相关 实体类
    /// <summary>
    /// 角色信息实体类
    /// </summary>
    public class MsRole : MsBase
    {
        public MsRole() { }

        /// <summary>
        /// Only RoleId is set here. RoleXML stays empty, so Purview remains null and the other
        /// properties read as empty strings.
        /// </summary>
        public MsRole(int iRoleId)
        {
            _roleId = iRoleId.ToString();
        }

        public MsRole(string strRoleXML)
        {
            this.RoleXML = strRoleXML;
        }

        private string _roleId;
        /// <summary>
        /// Besides RoleXML, RoleId is the only settable property; a later RoleXML assignment
        /// overwrites it with the ROLEID element text.
        /// </summary>
        public string RoleId { set { _roleId = value; } get { return (_roleId != null ? _roleId : ""); } }
        private string _roleName;
        public string RoleName { get { return (_roleName != null ? _roleName : ""); } }
        private string _roleDesc;
        public string RoleDesc { get { return (_roleDesc != null ? _roleDesc : ""); } }
        private string _userSign;
        public string UserSign { get { return (_userSign != null ? _userSign : ""); } }
        private string _userRangeId;
        public string UserRangeId { get { return (_userRangeId != null ? _userRangeId : ""); } }
        private string _userRangeName;
        /// <summary>
        /// On read, each two-character sequence backslash-n becomes a real line break: stored text
        /// A\nB, with a literal backslash, comes back as A and B on separate lines. The field
        /// itself keeps the escaped form.
        /// </summary>
        public string UserRangeName { get { return (_userRangeName != null ? _userRangeName.Replace("\\n", "\n") : ""); } }
        private string _roleType;
        public string RoleType { get { return (_roleType != null ? _roleType : ""); } }
        private string _effect;
        public string Effect { get { return (_effect != null ? _effect : ""); } }
        public string EffectDesc { 
            get { 
                // Maps "0" and "1" to the two fixed status texts; null, empty or any other value
                // gives an empty string.
                if (string.IsNullOrEmpty(_effect)) return "";
                string sEffect = "";
                switch (_effect)
                {
                    case "0":
                        sEffect = "有效";
                        break;
                    case "1":
                        sEffect = "无效";
                        break;
                }
                return sEffect;
            } 
        }

        private string _roleXML;
        public string RoleXML
        {
            get { return (_roleXML != null ? _roleXML : ""); }
            // The text is stored first because the parsing helpers read _roleXML. Malformed XML
            // makes XElement.Parse throw out of this setter.
            set { _roleXML = value; setAttributesByXML(); }
        }

        private MsPurview _purview;
        public MsPurview Purview
        {
            // Null until RoleXML is assigned a non-empty value; each such assignment replaces it
            // with a new MsPurview.
            get { return _purview; }
        }

        // 解析xml数据到对象
        private void setAttributesByXML()
        {
            // Empty or null XML returns early, leaving earlier values and Purview untouched.
            if (string.IsNullOrEmpty(_roleXML))
                return;

            _roleId = getElementValueByName("ROLEID");
            _roleName = getElementValueByName("ROLENAME");
            _roleDesc = getElementValueByName("ROLEDESC");
            _userSign = getElementValueByName("USERSIGN");
            _userRangeId = getElementValueByName("USERRANGEID");
            _userRangeName = getElementValueByName("USERRANGENAME");
            _roleType = getElementValueByName("ROLETYPE");
            _effect = getElementValueByName("EFFECT");
            // MsPurview receives the whole role XML and looks for PURVIEW as a direct child of its
            // root, at the same level as ROLEID.
            _purview = new MsPurview(_roleXML);
        }

            /// <summary>
            /// 以给定的参数名称获取对应参数的值
            /// </summary>
            /// <param name="sElementName"></param>
            /// <returns></returns>
            private string getElementValueByName(string sElementName)
            {
               string strRet = "";

                // Parses the stored role XML on every call and returns the text of the first
                // direct child with the given name, or an empty string when there is none.
                XElement root = XElement.Parse(this._roleXML);
                var q = from p in root.Elements(sElementName)
                        select p;
                if (null != q)
                {
                    foreach (var p in q)
                    {
                        //查询出第一个就可以跳出循环
                        strRet = p.Value;
                        break;
                    }
                }
                root = null;

                return strRet;
            }
        /// <summary>
        /// 权限
        /// </summary>
        public class MsPurview
        {
            private string _modPurview;
            public string ModPurview { get { return (_modPurview != null ? _modPurview : ""); } }
            private string _operPurview;
            public string OperPurview { get { return (_operPurview != null ? _operPurview : ""); } }
            private List<MsOperMenu> _tLstOperMenu = new List<MsOperMenu>();
            /// <summary>
            /// Returns the live list, which starts empty; menus are appended in document order.
            /// </summary>
            public List<MsOperMenu> OperMenus { get { return _tLstOperMenu; } }

            private string _purviewXML;
            public MsPurview(string strXML)
            {
                setAttributesByXML(strXML);
            }


            // 解析xml数据到对象
            private void setAttributesByXML(string strXML)
            {
                if (string.IsNullOrEmpty(strXML))
                    return;

                // "XML" mode returns the whole PURVIEW element including its own tags. Parsing
                // that string makes PURVIEW the new root, with MOD and OPER as its direct
                // children.
                _purviewXML = getElementValueByName("PURVIEW",strXML,"XML");
                // Without PURVIEW, ModPurview, OperPurview and OperMenus all stay empty.
                if (string.IsNullOrEmpty(_purviewXML))
                    return;
                
                _modPurview = getElementValueByName("MOD",_purviewXML,"VALUE");
                string sOper = getElementValueByName("OPER",_purviewXML,"XML");
                if (string.IsNullOrEmpty(sOper))
                    return;

                XElement root = XElement.Parse(sOper);
                var q = from eMenu in root.Elements("MENU")
                        select eMenu;

                MsOperMenu _operMenu;
                // Each MENU element is serialized and parsed again by MsOperMenu. OperPurview
                // joins the menu ids with commas, so ids 3 and 7 give "3,7". Because the check is
                // for emptiness, an empty first id leaves the string empty, and the next id then
                // starts it without a leading comma.
                foreach (var p in q)
                {
                    _operMenu = new MsOperMenu(p.ToString());
                    _tLstOperMenu.Add(_operMenu);

                    if(string.IsNullOrEmpty(_operPurview))
                        _operPurview = _operMenu.MenuId;
                    else
                        _operPurview = _operPurview + "," + _operMenu.MenuId;
                }
                root = null;
            }
            /// <summary>
            /// 以给定的参数名称获取对应参数的值
            /// </summary>
            /// <param name="sElementName"></param>
            /// <returns></returns>
            private string getElementValueByName(string sElementName,string strXML,string sRetType)
            {
                string strRet = "";

                XElement root = XElement.Parse(strXML);
                var q = from eTag in root.Elements(sElementName)
                        select eTag;
                if (null != q)
                {
                    foreach (var p in q)
                    {
                        // "XML" gives the serialized element and "VALUE" its concatenated text;
                        // any other type leaves the result empty. Only the first matching child is
                        // used.
                        switch (sRetType)
                        { 
                            case "XML":
                                strRet = p.ToString();
                                break;
                            case "VALUE":
                                strRet = p.Value;
                                break;
                        }
                        
                        //查询出第一个就可以跳出循环
                        break;
                    }
                }
                root = null;

                return strRet;
            }
        }

        /// <summary>
        /// 每个菜单的 数据范围的 信息; 每个菜单一条数据
        /// </summary>
        public class MsOperMenu
        {
            private string _menuId;
            public string MenuId { get { return (_menuId != null ? _menuId : ""); } }
            private string _rangeSign;
            public string DataRangeSign { get { return (_rangeSign != null ? _rangeSign : ""); } }
            private string _rangeType;
            public string DataRangeType { get { return (_rangeType != null ? _rangeType : ""); } }

            private string _custRangeType;
            public string RangeType { get { return (_custRangeType != null ? _custRangeType : ""); } }

            private string _custRangeId;
            public string RangeId { get { return (_custRangeId != null ? _custRangeId : ""); } }

            private string _custRangeName;
            public string RangeName { get { return (_custRangeName != null ? _custRangeName : ""); } }


            private string _menuXML;
            /// <summary>
            /// 一条菜单xml
            /// </summary>
            /// <param name="strMenuXML"></param>
            public MsOperMenu(string strMenuXML)
            {
                // 设置给属性
                _menuXML = strMenuXML;
                 // Runs during construction, and the class has no setters, so every property is
                 // final once the object exists.
                 setAttributesByXML();
            }


            // 解析xml数据到对象
            private void setAttributesByXML()
            {
                if (string.IsNullOrEmpty(_menuXML))
                    return;

                _menuId = getElementValueByName("MENUID", _menuXML, "VALUE");
                _rangeSign = getElementValueByName("DATARANGESIGN", _menuXML, "VALUE");
                _rangeType = getElementValueByName("DATARANGETYPE", _menuXML, "VALUE");
                string sCustom = getElementValueByName("CUSTOM", _menuXML, "XML");

                // Without a CUSTOM child, the three custom range properties read as empty strings.
                if (string.IsNullOrEmpty(sCustom))
                    return;


                // These look inside the CUSTOM element, so TYPE, RANGEID and RANGENAME must be its
                // direct children, not children of the menu.
                _custRangeType = getElementValueByName("TYPE", sCustom, "VALUE");
                _custRangeId = getElementValueByName("RANGEID", sCustom, "VALUE");
                _custRangeName = getElementValueByName("RANGENAME", sCustom, "VALUE");
                
            
            }
            /// <summary>
            /// 以给定的参数名称获取对应参数的值
            /// </summary>
            /// <param name="sElementName"></param>
            /// <returns></returns>
            private string getElementValueByName(string sElementName, string strXML, string sRetType)
            {
                string strRet = "";

                // Same lookup as in MsPurview: it re-parses strXML on each call. Malformed text
                // makes XElement.Parse throw out of the MsOperMenu constructor, and from there out
                // of MsPurview and the RoleXML setter.
                XElement root = XElement.Parse(strXML);
                var q = from eTag in root.Elements(sElementName)
                        select eTag;
                if (null != q)
                {
                    foreach (var p in q)
                    {
                        switch (sRetType)
                        {
                            case "XML":
                                strRet = p.ToString();
                                break;
                            case "VALUE":
                                strRet = p.Value;
                                break;
                        }

                        //查询出第一个就可以跳出循环
                        break;
                    }
                }
                root = null;

                return strRet;
            }
        }
    }
    #endregion
    

}
