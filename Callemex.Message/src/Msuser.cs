/*
 * Models one user account as a wide set of string properties over MsBase. It covers identity,
 * login and password settings, validity window, contact details, organisational placement and
 * reserved slots. Every getter declared here substitutes "" for a null or empty backing field and
 * every setter stores the value as given, so none of these properties reads as null. Codes that
 * have a matching name property are never used to fill it, and no property is checked against
 * another. Consistency between them is left to the code that populates the object.
 */
namespace Callemex.Message
{
    /// <summary>
    /// 用户
    /// </summary>
    public class MsUser : MsBase
    {
        /// <summary>
        /// userIds and userId are two distinct fields. Setting one does not change the other, and
        /// nothing here splits or joins userIds.
        /// </summary>
        public string userIds { get { return !string.IsNullOrEmpty(_userIds) ? _userIds : ""; } set { _userIds = value; } }//主键id
        private string _userIds;
        public string userId { get { return !string.IsNullOrEmpty(_userId) ? _userId : ""; } set { _userId = value; } }//主键id
        private string _userId;
        public string userLgName { get { return !string.IsNullOrEmpty(_userLgName) ? _userLgName : ""; } set { _userLgName = value; } }//登录名
        private string _userLgName;
        public string userName { get { return !string.IsNullOrEmpty(_userName) ? _userName : ""; } set { _userName = value; } }//用户姓名
        private string _userName;
        public string userCode { get { return !string.IsNullOrEmpty(_userCode) ? _userCode : ""; } set { _userCode = value; } }//用户编码
        private string _userCode;
        /// <summary>
        /// Stored as text; the class does not interpret the flag or compare it with userKeyCode.
        /// </summary>
        public string userKeyEffect { get { return !string.IsNullOrEmpty(_userKeyEffect) ? _userKeyEffect : ""; } set { _userKeyEffect = value; } }//验证系统有效性
        private string _userKeyEffect;
        public string userKeyCode { get { return !string.IsNullOrEmpty(_userKeyCode) ? _userKeyCode : ""; } set { _userKeyCode = value; } }//验证系统唯一码
        private string _userKeyCode;
        public string userOrder { get { return !string.IsNullOrEmpty(_userOrder) ? _userOrder : ""; } set { _userOrder = value; } }//显示顺序
        private string _userOrder;
        /// <summary>
        /// effect holds the raw validity value and effectName its label. Both are free text and
        /// unrelated in code.
        /// </summary>
        public string effect { get { return !string.IsNullOrEmpty(_effect) ? _effect : ""; } set { _effect = value; } }//有效性
        private string _effect;
        public string effectName { get { return !string.IsNullOrEmpty(_effectName) ? _effectName : ""; } set { _effectName = value; } }//有效性名称
        private string _effectName;
        /// <summary>
        /// Returns exactly what was set, so an unset password and an empty one both read as "".
        /// </summary>
        public string userPwd { get { return !string.IsNullOrEmpty(_userPwd) ? _userPwd : ""; } set { _userPwd = value; } }//密码
        private string _userPwd;
        /// <summary>
        /// userPwdRange and lastedEditPwdDate are plain strings, and this class performs no date
        /// arithmetic on them. Deciding whether a password has expired means parsing both values
        /// first.
        /// </summary>
        public string userPwdRange { get { return !string.IsNullOrEmpty(_userPwdRange) ? _userPwdRange : ""; } set { _userPwdRange = value; } }//密码有效期
        private string _userPwdRange;
        public string lastedEditPwdDate { get { return !string.IsNullOrEmpty(_lastedEditPwdDate) ? _lastedEditPwdDate : ""; } set { _lastedEditPwdDate = value; } }//上次修改日期
        private string _lastedEditPwdDate;
        public string validateType { get { return !string.IsNullOrEmpty(_validateType) ? _validateType : ""; } set { _validateType = value; } }//验证方式
        private string _validateType;
        /// <summary>
        /// startDate and endDate are not compared or validated, so an end date before the start, or
        /// an unparsable value, is accepted and returned unchanged. If they are compared as text,
        /// the order matches chronology only when both use a fixed-width layout such as yyyy-MM-dd.
        /// </summary>
        public string startDate { get { return !string.IsNullOrEmpty(_startDate) ? _startDate : ""; } set { _startDate = value; } }//用户生效开始日期
        private string _startDate;
        public string endDate { get { return !string.IsNullOrEmpty(_endDate) ? _endDate : ""; } set { _endDate = value; } }//用户生效结束日期
        private string _endDate;
        /// <summary>
        /// language and languageName share the same existing note but are separate fields. Setting
        /// the code leaves the name at whatever it held, or "" if it was never set.
        /// </summary>
        public string language { get { return !string.IsNullOrEmpty(_language) ? _language : ""; } set { _language = value; } }//语言 
        private string _language;
        public string languageName { get { return !string.IsNullOrEmpty(_languageName) ? _languageName : ""; } set { _languageName = value; } }//语言 
        private string _languageName;
        public string userPhone { get { return !string.IsNullOrEmpty(_userPhone) ? _userPhone : ""; } set { _userPhone = value; } }//用户固话
        private string _userPhone;
        public string userMobile { get { return !string.IsNullOrEmpty(_userMobile) ? _userMobile : ""; } set { _userMobile = value; } }//用户手机
        private string _userMobile;
        public string userEmail { get { return !string.IsNullOrEmpty(_userEmail) ? _userEmail : ""; } set { _userEmail = value; } }//用户email
        private string _userEmail;
        public string userMemo { get { return !string.IsNullOrEmpty(_userMemo) ? _userMemo : ""; } set { _userMemo = value; } }//用户备注
        private string _userMemo;
        /// <summary>
        /// The organisation, department, post and class links each pair an id with a name that the
        /// class never derives from it. Changing an id without its name leaves the two out of step.
        /// </summary>
        public string relOrganId { get { return !string.IsNullOrEmpty(_relOrganId) ? _relOrganId : ""; } set { _relOrganId = value; } }//组织机构
        private string _relOrganId;
        public string relOrganName { get { return !string.IsNullOrEmpty(_relOrganName) ? _relOrganName : ""; } set { _relOrganName = value; } }//组织机构名称
        private string _relOrganName;
        public string relDeptId { get { return !string.IsNullOrEmpty(_relDeptId) ? _relDeptId : ""; } set { _relDeptId = value; } }//部门编码
        private string _relDeptId;
        public string relDeptName { get { return !string.IsNullOrEmpty(_relDeptName) ? _relDeptName : ""; } set { _relDeptName = value; } }//部门名称
        private string _relDeptName;
        public string relPosId { get { return !string.IsNullOrEmpty(_relPosId) ? _relPosId : ""; } set { _relPosId = value; } }//岗位编码
        private string _relPosId;
        public string relPosName { get { return !string.IsNullOrEmpty(_relPosName) ? _relPosName : ""; } set { _relPosName = value; } }//岗位名称
        private string _relPosName;
        public string relClassId { get { return !string.IsNullOrEmpty(_relClassId) ? _relClassId : ""; } set { _relClassId = value; } }//班级
        private string _relClassId;
        public string relClassName { get { return !string.IsNullOrEmpty(_relClassName) ? _relClassName : ""; } set { _relClassName = value; } }//班级名称
        private string _relClassName;
        /// <summary>
        /// string1 to string5 are free slots with no meaning assigned in this class. Like every
        /// other property here, they read as "" when unset.
        /// </summary>
        public string string1 { get { return !string.IsNullOrEmpty(_string1) ? _string1 : ""; } set { _string1 = value; } }//预留字段1
        private string _string1;
        public string string2 { get { return !string.IsNullOrEmpty(_string2) ? _string2 : ""; } set { _string2 = value; } }//预留字段2
        private string _string2;
        public string string3 { get { return !string.IsNullOrEmpty(_string3) ? _string3 : ""; } set { _string3 = value; } }//预留字段3
        private string _string3;
        public string string4 { get { return !string.IsNullOrEmpty(_string4) ? _string4 : ""; } set { _string4 = value; } }//预留字段4
        private string _string4;
        public string string5 { get { return !string.IsNullOrEmpty(_string5) ? _string5 : ""; } set { _string5 = value; } }//预留字段5
        private string _string5;
        /// <summary>
        /// categoryCode1 to categoryCode5 pair by number with categoryName1 to categoryName5, but
        /// the code keeps no link between them. For example, setting categoryCode2 does not touch
        /// categoryName2.
        /// </summary>
        public string categoryCode1 { get { return !string.IsNullOrEmpty(_categoryCode1) ? _categoryCode1 : ""; } set { _categoryCode1 = value; } }//预留字段1
        private string _categoryCode1;
        public string categoryCode2 { get { return !string.IsNullOrEmpty(_categoryCode2) ? _categoryCode2 : ""; } set { _categoryCode2 = value; } }//预留字段2
        private string _categoryCode2;
        public string categoryCode3 { get { return !string.IsNullOrEmpty(_categoryCode3) ? _categoryCode3 : ""; } set { _categoryCode3 = value; } }//预留字段3
        private string _categoryCode3;
        public string categoryCode4 { get { return !string.IsNullOrEmpty(_categoryCode4) ? _categoryCode4 : ""; } set { _categoryCode4 = value; } }//预留字段4
        private string _categoryCode4;
        public string categoryCode5 { get { return !string.IsNullOrEmpty(_categoryCode5) ? _categoryCode5 : ""; } set { _categoryCode5 = value; } }//预留字段5
        private string _categoryCode5;
        public string categoryName1 { get { return !string.IsNullOrEmpty(_categoryName1) ? _categoryName1 : ""; } set { _categoryName1 = value; } }//预留字段1
        private string _categoryName1; 
        public string categoryName2 { get { return !string.IsNullOrEmpty(_categoryName2) ? _categoryName2 : ""; } set { _categoryName2 = value; } }//预留字段2
        private string _categoryName2;
        public string categoryName3 { get { return !string.IsNullOrEmpty(_categoryName3) ? _categoryName3 : ""; } set { _categoryName3 = value; } }//预留字段3
        private string _categoryName3; 
        public string categoryName4 { get { return !string.IsNullOrEmpty(_categoryName4) ? _categoryName4 : ""; } set { _categoryName4 = value; } }//预留字段4
        private string _categoryName4; 
        public string categoryName5 { get { return !string.IsNullOrEmpty(_categoryName5) ? _categoryName5 : ""; } set { _categoryName5 = value; } }//预留字段5
        private string _categoryName5; 
    }

}
