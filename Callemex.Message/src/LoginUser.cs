/*
 * Turns an XML description of the logged-in user into read-only string properties and a list of
 * style entries. Assigning LoginUserXML, directly or through the string constructor, stores the
 * text and immediately calls setAttributesByXML. That method pulls each field from a direct child
 * element of the root through getElementValueByName, then splits the GRIDVIEWNUM and STYLESET
 * texts into MsStyleSet objects that it appends to lstStyle. Most properties have only getters, so
 * the XML is the only way to fill them; OperMenuIds and pSkinPath can also be set directly. Every
 * string getter maps a null field to an empty string.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Xml.Linq;

namespace Callemex.Message{
 #region 登陆人相关实体类，改变作用

    /// <summary>
    /// 登陆用户信息实体类，改变作用，使用此类替换 MsUserPrincipal
    /// </summary>
    public class LoginUser
    {
        private string _pOrganId;
        /// <summary>
        /// Read-only: filled only by setAttributesByXML from the ORGANID element, and reads as an
        /// empty string until then.
        /// </summary>
        public string OrganId { get { return (_pOrganId != null ? _pOrganId : ""); } }
        private string _pOrganName;
        public string OrganName { get { return (_pOrganName != null ? _pOrganName : ""); } }
        private string _pLgUserId;
        public string UserId { get { return (_pLgUserId != null ? _pLgUserId : ""); } }
        private string _pLgUserName;
        public string UserName { get { return (_pLgUserName != null ? _pLgUserName : ""); } }
        private string _pUserLoginName;
        public string LoginName { get { return (_pUserLoginName != null ? _pUserLoginName : ""); } }
        private string _pDeptId;
        public string DeptId { get { return (_pDeptId != null ? _pDeptId : ""); } }
        private string _pDeptName;
        public string DeptName { get { return (_pDeptName != null ? _pDeptName : ""); } }
        private string _pPosId;
        public string PosId { get { return (_pPosId != null ? _pPosId : ""); } }
        private string _pPosName;
        public string PosName { get { return (_pPosName != null ? _pPosName : ""); } }
        private string _pClassId;
        public string ClassId { get { return (_pClassId != null ? _pClassId : ""); } }
        private string _pClassName;
        public string ClassName { get { return (_pClassName != null ? _pClassName : ""); } }
        private string _pUserType;
        public string UserType { get { return (_pUserType != null ? _pUserType : ""); } }

        private string _pOperMenuIds;   //操作菜单号集合，只有菜单号，没有其它属性信息
        /// <summary>
        /// Not read from the XML at all; callers assign it directly, and parsing LoginUserXML never
        /// touches it.
        /// </summary>
        public string OperMenuIds { get { return (_pOperMenuIds != null ? _pOperMenuIds : ""); } set { _pOperMenuIds = value; } }

        private string _pCategoryCode;
        public string CategoryCode { get { return (_pCategoryCode != null ? _pCategoryCode : ""); } }

        private string _pCategoryCodeName;
        public string CategoryCodeName { get { return (_pCategoryCodeName != null ? _pCategoryCodeName : ""); } }

        private string _pSkinPath;
        /// <summary>
        /// Settable directly, but each non-empty assignment of LoginUserXML overwrites it with the
        /// SKINPATH element text, or with an empty string when that element is absent.
        /// </summary>
        public string pSkinPath { get { return (_pSkinPath != null ? _pSkinPath : ""); } set { _pSkinPath = value; } }


        /// <summary>
        /// 每次设置该变量的值后，构造函数自动对内部其它属性赋值
        /// </summary>
        private string _pLoginUserXML;
        public string LoginUserXML
        {
            get { return (_pLoginUserXML != null ? _pLoginUserXML : ""); }
            // The text is stored before parsing because setAttributesByXML and
            // getElementValueByName read the field, not the argument. Malformed XML makes
            // XElement.Parse throw out of this setter on the first lookup, after the field is
            // stored but before any other property changes.
            set { _pLoginUserXML = value; setAttributesByXML(); }
        }

        /// <summary>
        /// Holds GRIDVIEWNUM entries first, then STYLESET entries, each in input order. Entries are
        /// only appended and never cleared, so assigning LoginUserXML twice keeps the entries from
        /// both.
        /// </summary>
        public List<MsStyleSet> lstStyle = new List<MsStyleSet>();


                    /// <summary>
        /// 构造函数
        /// </summary>
        public LoginUser() { }
        public LoginUser(string strLoginUserXML)
        {
            // 把字符串传递给属性 LoginUserXML
            this.LoginUserXML = strLoginUserXML;
        }

        /// <summary>
        /// 解析登陆用户XML结构的数据，把解析的数据赋值给内部变量
        /// </summary>
        private void setAttributesByXML()
        {
            // Null or empty XML leaves every property and lstStyle as they were, rather than
            // clearing them.
            if (string.IsNullOrEmpty(_pLoginUserXML))
                return;
            // A missing element yields an empty string, so after a successful parse none of these
            // fields is null.
            _pLgUserId = getElementValueByName("USERID");
            _pUserLoginName = getElementValueByName("LOGINNAME");
            _pLgUserName = getElementValueByName("USERNAME");
            _pUserType = getElementValueByName("USERTYPE");
            _pOrganId = getElementValueByName("ORGANID");
            _pOrganName = getElementValueByName("ORGANNAME");
            _pDeptId = getElementValueByName("DEPTID");
            _pDeptName = getElementValueByName("DEPTNAME");
            _pPosId = getElementValueByName("POSID");
            _pPosName = getElementValueByName("POSNAME");
            _pClassId = getElementValueByName("CLASSID");
            _pClassName = getElementValueByName("CLASSNAME");
            _pCategoryCode = getElementValueByName("CATEGORYCODE");
            _pCategoryCodeName = getElementValueByName("CATEGORYCODENAME");

            _pSkinPath = getElementValueByName("SKINPATH");

            //gridview 样式设置数据
            string sGridViewStyle = getElementValueByName("GRIDVIEWNUM");
            if (!string.IsNullOrEmpty(sGridViewStyle))
            {
                // Entries are separated by '|' and fields by '^', and only entries with exactly
                // four fields are kept. For example "a^b^c^d|x^y" adds one MsStyleSet (str10=a,
                // str20=b, str110=c, str120=d) and skips "x^y".
                string[] myGridViews = sGridViewStyle.Split('|');
                string[] myGridView = null;
                MsStyleSet msStyle = null;
                if (null != myGridViews && myGridViews.Length > 0)
                {
                    for (int i = 0; i < myGridViews.Length; i++)
                    {
                        msStyle = new MsStyleSet();
                        myGridView = myGridViews[i].Split('^');
                        if (myGridView.Length == 4)
                        {
                            msStyle.str10 = myGridView[0];
                            msStyle.str20 = myGridView[1];
                            msStyle.str110 = myGridView[2];
                            msStyle.str120 = myGridView[3];
                            this.lstStyle.Add(msStyle);

                            msStyle = null;
                            

                        }
                    }
                }
            }


            //样式集合数据
            string strStyle = getElementValueByName("STYLESET");
            if (!string.IsNullOrEmpty(strStyle))
            {
                // Same layout as GRIDVIEWNUM, but a kept entry needs exactly seven '^'-separated
                // fields, mapped in order to str10, str20, str280, str60Name, str50, str80 and
                // str90; entries with any other count are dropped silently.
                string[] myStyles = strStyle.Split('|');
                string[] myStyle = null;
                MsStyleSet msStyle = null;
                if (null != myStyles && myStyles.Length > 0)
                {
                    for (int i = 0; i < myStyles.Length; i++)
                    {
                        msStyle = new MsStyleSet();
                        myStyle = myStyles[i].Split('^');
                        if (myStyle.Length == 7)
                        {
                            msStyle.str10 = myStyle[0];
                            msStyle.str20 = myStyle[1];
                            msStyle.str280 = myStyle[2];
                            msStyle.str60Name = myStyle[3];
                            msStyle.str50 = myStyle[4];
                            msStyle.str80 = myStyle[5];
                            msStyle.str90 = myStyle[6];
                            this.lstStyle.Add(msStyle);

                            msStyle = null;
                            
                        }
                    }
                }
            }


        }
       

        /// <summary>
        /// 以给定的参数名称获取对应参数的值
        /// </summary>
        /// <param name="sElementName"></param>
        /// <returns></returns>
        private string getElementValueByName(string sElementName)
        {
            string strRet = "";

            // Each call parses the whole stored XML anew, so setAttributesByXML parses it once for
            // every element it reads.
            XElement root = XElement.Parse(this._pLoginUserXML);
            // Elements looks only at direct children of the root, so a matching tag nested deeper
            // is not found. When several children match, only the first one's text is returned;
            // when none match, the result is an empty string.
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
    
    
}

    #endregion

}
