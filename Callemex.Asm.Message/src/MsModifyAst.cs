/*
 * Holds a group of string values and extends MsAssetBase. Each value is exposed through a property
 * over its own private field. Setters store values unchanged. Getters return an empty string in
 * place of null or empty, so a reader never gets null from any property here.
 */
using Callemex.Message;

namespace Callemex.Asm.Message
{
    /// <summary>
    /// 资产变更
    /// </summary>
    public class MsModifyAst : MsAssetBase
    {
        /// <summary>
        /// All fields start as null, so on a new instance every property reads as "".
        /// </summary>
        private string _assetId;
        private string _assetCode;
        private string _assetName;
        private string _useDeptName;
        private string _userLoginName;
        private string _useUserName;
        private string _assetOriWorth;
        private string _statusDesc;
        private string _purDt;
        private string _str130;
        private string _str140;
        private string _str150;
        private string _str160;
        private string _str170;

        /// <summary>
        /// assetId is plain text; nothing here checks its format or uniqueness.
        /// </summary>
        public string assetId
        {
            get { return !string.IsNullOrEmpty(_assetId) ? _assetId : ""; }
            set { _assetId = value; }
        }

        public string assetCode
        {
            get { return !string.IsNullOrEmpty(_assetCode) ? _assetCode : ""; }
            set { _assetCode = value; }
        }

        public string assetName
        {
            get { return !string.IsNullOrEmpty(_assetName) ? _assetName : ""; }
            set { _assetName = value; }
        }

        public string useDeptName
        {
            get { return !string.IsNullOrEmpty(_useDeptName) ? _useDeptName : ""; }
            set { _useDeptName = value; }
        }

        public string userLoginName
        {
            get { return !string.IsNullOrEmpty(_userLoginName) ? _userLoginName : ""; }
            set { _userLoginName = value; }
        }

        public string useUserName
        {
            get { return !string.IsNullOrEmpty(_useUserName) ? _useUserName : ""; }
            set { _useUserName = value; }
        }

        /// <summary>
        /// assetOriWorth is held as a string, so no parsing happens and text such as "abc" is
        /// accepted. Any numeric handling is left to the caller.
        /// </summary>
        public string assetOriWorth
        {
            get { return !string.IsNullOrEmpty(_assetOriWorth) ? _assetOriWorth : ""; }
            set { _assetOriWorth = value; }
        }

        public string statusDesc
        {
            get { return !string.IsNullOrEmpty(_statusDesc) ? _statusDesc : ""; }
            set { _statusDesc = value; }
        }

        /// <summary>
        /// purDt is also text, and no date format is enforced.
        /// </summary>
        public string purDt
        {
            get { return !string.IsNullOrEmpty(_purDt) ? _purDt : ""; }
            set { _purDt = value; }
        }
        /// <summary>
        /// str130 through str170 use the same getter fallback. Whitespace is not treated as empty,
        /// so " " is returned as is.
        /// </summary>
        public string str130
        {
            get { return !string.IsNullOrEmpty(_str130) ? _str130 : ""; }
            set { _str130 = value; }
        }
        public string str140
        {
            get { return !string.IsNullOrEmpty(_str140) ? _str140 : ""; }
            set { _str140 = value; }
        }
        public string str150
        {
            get { return !string.IsNullOrEmpty(_str150) ? _str150 : ""; }
            set { _str150 = value; }
        }
        public string str160
        {
            get { return !string.IsNullOrEmpty(_str160) ? _str160 : ""; }
            set { _str160 = value; }
        }
        public string str170
        {
            get { return !string.IsNullOrEmpty(_str170) ? _str170 : ""; }
            set { _str170 = value; }
        }
    }
}
