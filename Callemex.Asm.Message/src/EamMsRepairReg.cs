/*
 * Holds one repair registration as string properties plus a list of EamMsRepairRel items; the
 * class only stores values and performs no conversion or checks. Every string getter maps a null
 * or empty field to "", so a read never yields null, whereas setters keep the raw value, null
 * included. The list property is the exception: it has no such fallback, returns null until
 * something assigns it, and hands out the same list object it was given, so changes made through
 * either reference show in both.
 */
using System.Collections.Generic;

namespace Callemex.Asm.Message
{
    /// <summary>
    /// Because empty and unset both read back as "", code that reads this object cannot tell
    /// whether a field was never assigned or was assigned an empty string.
    /// </summary>
    public class EamMsRepairReg
    {
        /// <summary>
        /// 标识
        /// </summary>
        private string _regRecId;
        public string regRecId
        {
            get { return (string.IsNullOrEmpty(_regRecId)) ? "" : _regRecId; }
            set { _regRecId = value; }
        }
        /// <summary>
        /// 登记人
        /// </summary>
        private string _regUserName;
        public string regUserName
        {
            get { return (string.IsNullOrEmpty(_regUserName)) ? "" : _regUserName; }
            set { _regUserName = value; }
        }
        /// <summary>
        /// 登记时间
        /// </summary>
        private string _regDt;
        /// <summary>
        /// regDt, regEndDt and the two charge properties are plain strings; no date or number
        /// parsing happens here, so a value such as "abc" is stored and returned unchanged.
        /// </summary>
        public string regDt
        {
            get { return (string.IsNullOrEmpty(_regDt)) ? "" : _regDt; }
            set { _regDt = value; }
        }

        /// <summary>
        /// 预计费用
        /// </summary>
        private string _regCharge;
        public string regCharge
        {
            get { return (string.IsNullOrEmpty(_regCharge)) ? "" : _regCharge; }
            set { _regCharge = value; }
        }

        /// <summary>
        /// 实际费用
        /// </summary>
        private string _regActualCharge;
        /// <summary>
        /// regCharge and regActualCharge are separate fields; nothing here compares them or derives
        /// one from the other.
        /// </summary>
        public string regActualCharge
        {
            get { return (string.IsNullOrEmpty(_regActualCharge)) ? "" : _regActualCharge; }
            set { _regActualCharge = value; }
        }
        /// <summary>
        /// 要求完成时间
        /// </summary>
        private string _regEndDt;
        public string regEndDt
        {
            get { return (string.IsNullOrEmpty(_regEndDt)) ? "" : _regEndDt; }
            set { _regEndDt = value; }
        }

        /// <summary>
        /// 描述
        /// </summary>
        private string _regDesc;
        public string regDesc
        {
            get { return (string.IsNullOrEmpty(_regDesc)) ? "" : _regDesc; }
            set { _regDesc = value; }
        }

        /// <summary>
        /// 厂家名称
        /// </summary>
        private string _companyName;
        public string companyName
        {
            get { return (string.IsNullOrEmpty(_companyName)) ? "" : _companyName; }
            set { _companyName = value; }
        }

        /// <summary>
        /// 厂家联系人
        /// </summary>
        private string _compUserName;
        public string compUserName
        {
            get { return (string.IsNullOrEmpty(_compUserName)) ? "" : _compUserName; }
            set { _compUserName = value; }
        }
        /// <summary>
        /// 厂家联系方式
        /// </summary>
        private string _compContactWay;
        public string compContactWay
        {
            get { return (string.IsNullOrEmpty(_compContactWay)) ? "" : _compContactWay; }
            set { _compContactWay = value; }
        }

        /// <summary>
        /// 厂家地址
        /// </summary>
        private string _compAddress;
        public string compAddress
        {
            get { return (string.IsNullOrEmpty(_compAddress)) ? "" : _compAddress; }
            set { _compAddress = value; }
        }

        /// <summary>
        /// 登记号
        /// </summary>
        private string _regCode;
        /// <summary>
        /// regCode and regRecId are stored separately; setting one does not affect the other.
        /// </summary>
        public string regCode
        {
            get { return (string.IsNullOrEmpty(_regCode)) ? "" : _regCode; }
            set { _regCode = value; }
        }
        /// <summary>
        /// 登记部门，报修部门
        /// </summary>
        private string _regDeptName;
        public string regDeptName
        {
            get { return (string.IsNullOrEmpty(_regDeptName)) ? "" : _regDeptName; }
            set { _regDeptName = value; }
        }
        /// <summary>
        /// Unlike every string field here, _repRel starts null and stays null until the setter
        /// runs, so callers must check it before iterating or calling Add.
        /// </summary>
        private List<EamMsRepairRel> _repRel;
        /// <summary>
        /// Assigning null clears the list reference, and the getter then returns null rather than
        /// an empty list.
        /// </summary>
        public List<EamMsRepairRel> EamMsRepairRel
        {
            get { return _repRel; }
            set { _repRel = value; }
        }
        private string _regStateCode;
        /// <summary>
        /// regStateCode and regStateName are stored independently; nothing keeps the name in step
        /// with the code.
        /// </summary>
        public string regStateCode
        {
            get { return (string.IsNullOrEmpty(_regStateCode)) ? "" : _regStateCode; }
            set { _regStateCode = value; }
        }
        private string _regStateName;
        public string regStateName
        {
            get { return (string.IsNullOrEmpty(_regStateName)) ? "" : _regStateName; }
            set { _regStateName = value; }
        }
        private string _regActualUserName;
        /// <summary>
        /// regActualUserName and regActualContact are set and read on their own, with the same ""
        /// fallback as the registration fields above.
        /// </summary>
        public string regActualUserName
        {
            get { return (string.IsNullOrEmpty(_regActualUserName)) ? "" : _regActualUserName; }
            set { _regActualUserName = value; }
        }

        private string _regActualContact;
        public string regActualContact
        {
            get { return (string.IsNullOrEmpty(_regActualContact)) ? "" : _regActualContact; }
            set { _regActualContact = value; }
        }
        /// <summary>
        /// failurecause, repairmethod and replaceparts are free-form strings with no length or
        /// content checks here.
        /// </summary>
        private string _failurecause;//故障原因
        public string failurecause
        {
            get { return (string.IsNullOrEmpty(_failurecause)) ? "" : _failurecause; }
            set { _failurecause = value; }
        }

        private string _repairmethod;//维修方式
        public string repairmethod
        {
            get { return (string.IsNullOrEmpty(_repairmethod)) ? "" : _repairmethod; }
            set { _repairmethod = value; }
        }
        private string _replaceparts;//更换配件情况
        public string replaceparts
        {
            get { return (string.IsNullOrEmpty(_replaceparts)) ? "" : _replaceparts; }
            set { _replaceparts = value; }
        }

        /// <summary>
        /// regUserId and regDeptId sit apart from regUserName and regDeptName; setting an id leaves
        /// the matching name untouched, and the reverse.
        /// </summary>
        private string _regUserId;
        public string regUserId
        {
            get { return (string.IsNullOrEmpty(_regUserId)) ? "" : _regUserId; }
            set { _regUserId = value; }
        }
        private string _regDeptId;
        public string regDeptId
        {
            get { return (string.IsNullOrEmpty(_regDeptId)) ? "" : _regDeptId; }
            set { _regDeptId = value; }
        }

        /// <summary>
        /// int230, int240 and int250 are declared as string despite the prefix, so a caller storing
        /// a number must format it and a reader must parse it; an unset one reads as "", which
        /// int.Parse rejects with a FormatException.
        /// </summary>
        private string _int230;
        public string int230
        {
            get { return (string.IsNullOrEmpty(_int230)) ? "" : _int230; }
            set { _int230 = value; }
        }

        private string _int240;
        public string int240
        {
            get { return (string.IsNullOrEmpty(_int240)) ? "" : _int240; }
            set { _int240 = value; }
        }

        private string _int250;
        public string int250
        {
            get { return (string.IsNullOrEmpty(_int250)) ? "" : _int250; }
            set { _int250 = value; }
        }

        /// <summary>
        /// str330 to str360 follow the same pattern: plain string storage with the "" fallback on
        /// read.
        /// </summary>
        private string _str330;
        public string str330
        {
            get { return (string.IsNullOrEmpty(_str330)) ? "" : _str330; }
            set { _str330 = value; }
        }

        private string _str340;
        public string str340
        {
            get { return (string.IsNullOrEmpty(_str340)) ? "" : _str340; }
            set { _str340 = value; }
        }

        private string _str350;
        public string str350
        {
            get { return (string.IsNullOrEmpty(_str350)) ? "" : _str350; }
            set { _str350 = value; }
        }

        private string _str360;
        public string str360
        {
            get { return (string.IsNullOrEmpty(_str360)) ? "" : _str360; }
            set { _str360 = value; }
        }
    }
}
