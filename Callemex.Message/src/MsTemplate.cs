/*
 * Holds one template's details as string properties, each getter returning "" when its field is
 * null or empty and each setter storing the value unchanged. It declares no constructor and has no
 * base type, so the compiler supplies a parameterless constructor and every field starts null. The
 * creation date is kept as text like everything else.
 */
namespace Callemex.Message
{
    /// <summary>
    /// 模板实体
    /// </summary>
    public class MsTemplate
    {
        #region Model

        /// <summary>
        /// All fields start null; the "" default comes only from the getters below.
        /// </summary>
        private string _tempId;
        private string _tempName;
        private string _tempDesc;
        private string _tempType;
        private string _tempTypeName;
        private string _createUserId;
        private string _createUserName;
        private string _createDate;
        private string _str70;
        private string _str80;
        private string _str90;
        private string _str100;
        private string _str110;
        /// <summary>
        /// 模板ID
        /// </summary>
        public string tempId
        {
            set { _tempId = value; }
            // Example: tempId = null reads back as ""; tempId = "T1" reads back as "T1".
            get { return (!string.IsNullOrEmpty(_tempId)) ? _tempId : ""; }
        }
        /// <summary>
        /// 模板名
        /// </summary>
        public string tempName
        {
            set { _tempName = value; }
            get { return (!string.IsNullOrEmpty(_tempName)) ? _tempName : ""; }
        }
        /// <summary>
        /// 模板描述
        /// </summary>
        public string tempDesc
        {
            set { _tempDesc = value; }
            get { return (!string.IsNullOrEmpty(_tempDesc)) ? _tempDesc : ""; }
        }
        /// <summary>
        /// 模板类型
        /// </summary>
        public string tempType
        {
            set { _tempType = value; }
            // tempType and tempTypeName are separate fields; changing one leaves the other
            // untouched.
            get { return (!string.IsNullOrEmpty(_tempType)) ? _tempType : ""; }
        }
        public string tempTypeName
        {
            set { _tempTypeName = value; }
            get { return (!string.IsNullOrEmpty(_tempTypeName)) ? _tempTypeName : ""; }
        }
        /// <summary>
        /// 创建者ID
        /// </summary>
        public string createUserId
        {
            set { _createUserId = value; }
            // createUserId and createUserName are set independently, with no lookup linking them.
            get { return (!string.IsNullOrEmpty(_createUserId)) ? _createUserId : ""; }
        }
        public string createUserName
        {
            set { _createUserName = value; }
            get { return (!string.IsNullOrEmpty(_createUserName)) ? _createUserName : ""; }
        }
        /// <summary>
        /// 创建日期
        /// </summary>
        public string createDate
        {
            set { _createDate = value; }
            // No date format is enforced; the text is returned exactly as stored, or "" if unset.
            get { return (!string.IsNullOrEmpty(_createDate)) ? _createDate : ""; }
        }
        /// <summary>
        /// str70 to str110 have no role assigned in this class and follow the same null-to-"" rule.
        /// </summary>
        public string str70
        {
            set { _str70 = value; }
            get { return (!string.IsNullOrEmpty(_str70)) ? _str70 : ""; }
        }
        public string str80
        {
            set { _str80 = value; }
            get { return (!string.IsNullOrEmpty(_str80)) ? _str80 : ""; }
        }
        public string str90
        {
            set { _str90 = value; }
            get { return (!string.IsNullOrEmpty(_str90)) ? _str90 : ""; }
        }
        public string str100
        {
            set { _str100 = value; }
            get { return (!string.IsNullOrEmpty(_str100)) ? _str100 : ""; }
        }
        public string str110
        {
            set { _str110 = value; }
            get { return (!string.IsNullOrEmpty(_str110)) ? _str110 : ""; }
        }
        #endregion Model

    }
}
