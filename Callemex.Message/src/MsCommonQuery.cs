/*
 * Stores one saved query setting: the report template and control it belongs to, the control's
 * value, the query type and its name, who created it and when, and five spare strings. Unlike most
 * classes around it, it has no base class, so it carries only these fields. Every getter maps null
 * or empty to "", so the object can be bound or serialised without null checks.
 */
namespace Callemex.Message
{
    public class MsCommonQuery
    {
        /// <summary>
        /// All fourteen backing fields start as null. There is no constructor, so the object is
        /// created empty and filled through the setters.
        /// </summary>
        private string _queryId, _templateId, _controlName, _controlValue, _queryType, _queryTypeName,
                       _createUserId, _createUserName, _createDate, _string1, _string2, _string3, _string4, _string5;

        #region "property"

        /// <summary>
        /// 查询配置标识
        /// </summary>
        public string queryId
        {
            get { return !string.IsNullOrEmpty(_queryId) ? _queryId : ""; }
            set { _queryId = value; }
        }

        /// <summary>
        /// 报表标识
        /// </summary>
        public string templateId
        {
            get { return !string.IsNullOrEmpty(_templateId) ? _templateId : ""; }
            set { _templateId = value; }
        }

        /// <summary>
        /// 控件名称
        /// </summary>
        public string controlName
        {
            get { return !string.IsNullOrEmpty(_controlName) ? _controlName : ""; }
            set { _controlName = value; }
        }

        /// <summary>
        /// 控件值
        /// </summary>
        public string controlValue
        {
            // The value is kept as a string whatever the control holds. Converting it to a number,
            // date or list is left to the caller.
            get { return !string.IsNullOrEmpty(_controlValue) ? _controlValue : ""; }
            set { _controlValue = value; }
        }

        /// <summary>
        /// 查询类型
        /// </summary>
        public string queryType
        {
            get { return !string.IsNullOrEmpty(_queryType) ? _queryType : ""; }
            set { _queryType = value; }
        }

        /// <summary>
        /// 查询类型名称
        /// </summary>
        public string queryTypeName
        {
            get { return !string.IsNullOrEmpty(_queryTypeName) ? _queryTypeName : ""; }
            set { _queryTypeName = value; }
        }

        /// <summary>
        /// 创建人标识
        /// </summary>
        public string createUserId
        {
            get { return !string.IsNullOrEmpty(_createUserId) ? _createUserId : ""; }
            set { _createUserId = value; }
        }

        /// <summary>
        /// 创建人名称
        /// </summary>
        public string createUserName
        {
            get { return !string.IsNullOrEmpty(_createUserName) ? _createUserName : ""; }
            set { _createUserName = value; }
        }

        /// <summary>
        /// 创建时间
        /// </summary>
        public string createDate
        {
            // The creation time is a plain string, not a DateTime. No format is enforced, and
            // sorting these values sorts them as text.
            get { return !string.IsNullOrEmpty(_createDate) ? _createDate : ""; }
            set { _createDate = value; }
        }

        /// <summary>
        /// 备用
        /// </summary>
        public string string1
        {
            // string1 to string5 share the same null-to-empty behaviour and are not read anywhere
            // in this class.
            get { return !string.IsNullOrEmpty(_string1) ? _string1 : ""; }
            set { _string1 = value; }
        }

        /// <summary>
        /// 备用
        /// </summary>
        public string string2
        {
            get { return !string.IsNullOrEmpty(_string2) ? _string2 : ""; }
            set { _string2 = value; }
        }

        /// <summary>
        /// 备用
        /// </summary>
        public string string3
        {
            get { return !string.IsNullOrEmpty(_string3) ? _string3 : ""; }
            set { _string3 = value; }
        }

        /// <summary>
        /// 备用
        /// </summary>
        public string string4
        {
            get { return !string.IsNullOrEmpty(_string4) ? _string4 : ""; }
            set { _string4 = value; }
        }

        /// <summary>
        /// 备用
        /// </summary>
        public string string5
        {
            get { return !string.IsNullOrEmpty(_string5) ? _string5 : ""; }
            set { _string5 = value; }
        }

        #endregion
    }
}
