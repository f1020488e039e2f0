/*
 * Carries one heavy-repair request as a flat record of strings: applicant and department, fault
 * and grading, repair company, cost and result, current workflow step, closing details, last
 * change, and a spare block of str fields. Each string property wraps a private field. Its getter
 * turns null or empty into "", and its setter stores the given value unchanged, so reading a
 * string back never yields null. The one non-string member, heavyRel, is returned as stored and
 * can be null. Dates, amounts and flags are held as text, so this class applies no parsing, range
 * check or format rule.
 */
namespace Callemex.Asm.Message
{
    public class MsHeavyRepair : MsAssetBase
    {        
        /// <summary>
        /// The backing fields hold whatever the setter received, including null. Only the public
        /// getters substitute "", so any code that reads a field directly must expect null.
        /// </summary>
        private string _heavyRecId;
        /// <summary>
        /// 流程入口单ID
        /// </summary>
        public string heavyRecId
        {
            // Null and "" both read back as "". A caller testing heavyRecId == "" therefore cannot
            // tell a record that never got an ID from one that was explicitly cleared.
            get { return string.IsNullOrEmpty(_heavyRecId) ? "" : _heavyRecId; }
            set { _heavyRecId = value; }
        }

        /// <summary>
        /// The user and department IDs and their names are independent properties. Setting an ID
        /// does not look up or fill the matching name, so the caller keeps each pair consistent.
        /// </summary>
        private string _heavyUserId;
        /// <summary>
        /// 申请人工号
        /// </summary>
        public string heavyUserId
        {
            get { return string.IsNullOrEmpty(_heavyUserId) ? "" : _heavyUserId; }
            set { _heavyUserId = value; }
        }

        private string _heavyUserName;
        /// <summary>
        /// 申请人名
        /// </summary>
        public string heavyUserName
        {
            get { return string.IsNullOrEmpty(_heavyUserName) ? "" : _heavyUserName; }
            set { _heavyUserName = value; }
        }

        private string _heavyDeptId;
        /// <summary>
        /// 申请部门
        /// </summary>
        public string heavyDeptId
        {
            get { return string.IsNullOrEmpty(_heavyDeptId) ? "" : _heavyDeptId; }
            set { _heavyDeptId = value; }
        }

        private string _heavyDeptName;
        /// <summary>
        /// 申请部门
        /// </summary>
        public string heavyDeptName
        {
            get { return string.IsNullOrEmpty(_heavyDeptName) ? "" : _heavyDeptName; }
            set { _heavyDeptName = value; }
        }

        private string _heavyDt;
        /// <summary>
        /// 申请时间
        /// </summary>
        public string heavyDt
        {
            // The time is held as text with no parsing. An ill-formed date is stored and returned
            // exactly as set, and an unset time reads as "" rather than as a default date.
            get { return string.IsNullOrEmpty(_heavyDt) ? "" : _heavyDt; }
            set { _heavyDt = value; }
        }

        private string _heavyEndDt;
        /// <summary>
        /// 预计处理时间
        /// </summary>
        public string heavyEndDt
        {
            get { return string.IsNullOrEmpty(_heavyEndDt) ? "" : _heavyEndDt; }
            set { _heavyEndDt = value; }
        }

        private string _heavyDesc;
        /// <summary>
        /// 故障情况
        /// </summary>
        public string heavyDesc
        {
            get { return string.IsNullOrEmpty(_heavyDesc) ? "" : _heavyDesc; }
            set { _heavyDesc = value; }
        }

        private string _heavyContent;
        /// <summary>
        /// 处理结果
        /// </summary>
        public string heavyContent
        {
            get { return string.IsNullOrEmpty(_heavyContent) ? "" : _heavyContent; }
            set { _heavyContent = value; }
        }

        private string _companyName;
        /// <summary>
        /// 维修公司
        /// </summary>
        public string companyName
        {
            get { return string.IsNullOrEmpty(_companyName) ? "" : _companyName; }
            set { _companyName = value; }
        }

        private string _heavyCharge;
        /// <summary>
        /// 维修费用
        /// </summary>
        public string heavyCharge
        {
            // The charge is a string, so arithmetic needs an explicit conversion. decimal.Parse on
            // the "" returned for an unset charge throws FormatException, while decimal.TryParse
            // returns false.
            get { return string.IsNullOrEmpty(_heavyCharge) ? "" : _heavyCharge; }
            set { _heavyCharge = value; }
        }

        private string _heavyCord;
        /// <summary>
        /// 入管理中心时间
        /// </summary>
        public string heavyCord
        {
            get { return string.IsNullOrEmpty(_heavyCord) ? "" : _heavyCord; }
            set { _heavyCord = value; }
        }

        private string _isCheck;
        /// <summary>
        /// 是否审核
        /// </summary>
        public string isCheck
        {
            // The flag is free text rather than a bool. This class enforces no set of allowed
            // values, and an unset flag reads as "".
            get { return string.IsNullOrEmpty(_isCheck) ? "" : _isCheck; }
            set { _isCheck = value; }
        }

        private string _currWfmId;
        /// <summary>
        /// 当前环节
        /// </summary>
        public string currWfmId
        {
            get { return string.IsNullOrEmpty(_currWfmId) ? "" : _currWfmId; }
            set { _currWfmId = value; }
        }

        private string _heavyMemo;
        /// <summary>
        /// 备注
        /// </summary>
        public string heavyMemo
        {
            get { return string.IsNullOrEmpty(_heavyMemo) ? "" : _heavyMemo; }
            set { _heavyMemo = value; }
        }

        /// <summary>
        /// string130 and heavyRepairStateName have separate setters. Nothing here keeps the state
        /// and its name matched when one of them changes.
        /// </summary>
        private string _string130;
        /// <summary>
        /// 关闭状态
        /// </summary>
        public string string130
        {
            get { return string.IsNullOrEmpty(_string130) ? "" : _string130; }
            set { _string130 = value; }
        }

        private string _heavyRepairStateName;
        /// <summary>
        /// 关闭名字
        /// </summary>
        public string heavyRepairStateName
        {
            get { return string.IsNullOrEmpty(_heavyRepairStateName) ? "" : _heavyRepairStateName; }
            set { _heavyRepairStateName = value; }
        }

        private string _string140;
        /// <summary>
        /// 关闭日期
        /// </summary>
        public string string140
        {
            get { return string.IsNullOrEmpty(_string140) ? "" : _string140; }
            set { _string140 = value; }
        }

        private string _string150;
        /// <summary>
        /// 关闭人ID
        /// </summary>
        public string string150
        {
            get { return string.IsNullOrEmpty(_string150) ? "" : _string150; }
            set { _string150 = value; }
        }

        private string _string160;
        /// <summary>
        /// 关闭人姓名
        /// </summary>
        public string string160
        {
            get { return string.IsNullOrEmpty(_string160) ? "" : _string160; }
            set { _string160 = value; }
        }

        private string _string170;
        /// <summary>
        /// 关闭备注
        /// </summary>
        public string string170
        {
            get { return string.IsNullOrEmpty(_string170) ? "" : _string170; }
            set { _string170 = value; }
        }

        private string _changeParts;
        /// <summary>
        /// 安排换件
        /// </summary>
        public string changeParts
        {
            get { return string.IsNullOrEmpty(_changeParts) ? "" : _changeParts; }
            set { _changeParts = value; }
        }

        /// <summary>
        /// Despite the int prefix, int180 through int220 are string properties. A number must be
        /// converted to text before it is assigned, and an unset value reads as "" rather than 0.
        /// </summary>
        private string _int180;
        /// <summary>
        /// 维护公司
        /// </summary>
        public string int180
        {
            get { return string.IsNullOrEmpty(_int180) ? "" : _int180; }
            set { _int180 = value; }
        }

        private string _int190;
        /// <summary>
        /// 维修技术员
        /// </summary>
        public string int190
        {
            get { return string.IsNullOrEmpty(_int190) ? "" : _int190; }
            set { _int190 = value; }
        }

        private string _int200;
        /// <summary>
        /// 联系方式
        /// </summary>
        public string int200
        {
            get { return string.IsNullOrEmpty(_int200) ? "" : _int200; }
            set { _int200 = value; }
        }

        private string _int210;
        /// <summary>
        /// 故障设备类型
        /// </summary>
        public string int210
        {
            get { return string.IsNullOrEmpty(_int210) ? "" : _int210; }
            set { _int210 = value; }
        }

        private string _int220;
        /// <summary>
        /// 故障程度
        /// </summary>
        public string int220
        {
            get { return string.IsNullOrEmpty(_int220) ? "" : _int220; }
            set { _int220 = value; }
        }

        /// <summary>
        /// The severity code int220 and its name int220Name are stored independently. A record can
        /// carry a code with an empty name, or a name with no code.
        /// </summary>
        private string _int220Name;
        /// <summary>
        /// 故障程度名称
        /// </summary>
        public string int220Name
        {
            get { return string.IsNullOrEmpty(_int220Name) ? "" : _int220Name; }
            set { _int220Name = value; }
        }

        /// <summary>
        /// The same holds for category230 and category240 and their name properties: the class
        /// derives no name from a code and checks no pairing.
        /// </summary>
        private string _category230;
        /// <summary>
        /// 故障类别1
        /// </summary>
        public string category230
        {
            get { return string.IsNullOrEmpty(_category230) ? "" : _category230; }
            set { _category230 = value; }
        }

        private string _category240;
        /// <summary>
        /// 故障类别2
        /// </summary>
        public string category240
        {
            get { return string.IsNullOrEmpty(_category240) ? "" : _category240; }
            set { _category240 = value; }
        }

        private string _categoryName230;
        /// <summary>
        /// 故障类别1名称
        /// </summary>
        public string categoryName230
        {
            get { return string.IsNullOrEmpty(_categoryName230) ? "" : _categoryName230; }
            set { _categoryName230 = value; }
        }

        private string _categoryName240;
        /// <summary>
        /// 故障类别2名称
        /// </summary>
        public string categoryName240
        {
            get { return string.IsNullOrEmpty(_categoryName240) ? "" : _categoryName240; }
            set { _categoryName240 = value; }
        }

        private MsHeavyRel _heavyRel;
        public MsHeavyRel heavyRel
        {
            // heavyRel gets no empty substitution. The getter returns the stored reference, which
            // stays null until it is assigned, so callers must check it before reading its
            // members.
            get { return _heavyRel; }
            set { _heavyRel = value; }
        }


        /// <summary>
        /// modifyUserId, modifyUserName and modifyDate are plain settable strings. The class does
        /// not update them when other properties change, so who changed the record and when is only
        /// recorded if the caller sets these fields.
        /// </summary>
        private string _modifyUserId;
        /// <summary>
        /// 更改人Id
        /// </summary>
        public string modifyUserId
        {
            get { return string.IsNullOrEmpty(_modifyUserId) ? "" : _modifyUserId; }
            set { _modifyUserId = value; }
        }

        private string _modifyUserName;
        /// <summary>
        /// 更改人
        /// </summary>
        public string modifyUserName
        {
            get { return string.IsNullOrEmpty(_modifyUserName) ? "" : _modifyUserName; }
            set { _modifyUserName = value; }
        }

        private string _modifyDate;
        /// <summary>
        /// 更改日期
        /// </summary>
        public string modifyDate
        {
            get { return string.IsNullOrEmpty(_modifyDate) ? "" : _modifyDate; }
            set { _modifyDate = value; }
        }

        #region 备用属性

        /// <summary>
        /// The spare properties str280 through str370 carry no description. The class gives them no
        /// meaning beyond storing text under the same null-to-"" rule.
        /// </summary>
        private string _str280;
        public string str280
        {
            // Assigning str280 = null and then reading it gives "". A record copied through these
            // properties therefore turns null into "" for the spare fields, as it does for the
            // rest.
            get { return string.IsNullOrEmpty(_str280) ? "" : _str280; }
            set { _str280 = value; }
        }

        private string _str290;
        public string str290
        {
            get { return string.IsNullOrEmpty(_str290) ? "" : _str290; }
            set { _str290 = value; }
        }

        private string _str300;
        public string str300
        {
            get { return string.IsNullOrEmpty(_str300) ? "" : _str300; }
            set { _str300 = value; }
        }

        private string _str310;
        public string str310
        {
            get { return string.IsNullOrEmpty(_str310) ? "" : _str310; }
            set { _str310 = value; }
        }

        private string _str320;
        public string str320
        {
            get { return string.IsNullOrEmpty(_str320) ? "" : _str320; }
            set { _str320 = value; }
        }

        private string _str330;
        public string str330
        {
            get { return string.IsNullOrEmpty(_str330) ? "" : _str330; }
            set { _str330 = value; }
        }

        private string _str340;
        public string str340
        {
            get { return string.IsNullOrEmpty(_str340) ? "" : _str340; }
            set { _str340 = value; }
        }

        private string _str350;
        public string str350
        {
            get { return string.IsNullOrEmpty(_str350) ? "" : _str350; }
            set { _str350 = value; }
        }

        private string _str360;
        public string str360
        {
            get { return string.IsNullOrEmpty(_str360) ? "" : _str360; }
            set { _str360 = value; }
        }

        private string _str370;
        public string str370
        {
            get { return string.IsNullOrEmpty(_str370) ? "" : _str370; }
            set { _str370 = value; }
        }
        #endregion
    }
}
