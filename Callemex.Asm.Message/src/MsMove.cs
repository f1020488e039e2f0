/*
 * Holds string values and one MsMoveRel reference, and extends MsAssetBase. Each string has a
 * property over a private field. Setters keep the value as given. Every string getter except
 * Flitreason turns null or empty into an empty string. Flitreason and flitRel return the stored
 * value directly, so both can be null. Related values, such as an id and its name, are set
 * separately, and nothing in the class keeps them consistent.
 */
using Callemex.Message;

namespace Callemex.Asm.Message
{
    /// <summary>
    /// 调拨
    /// </summary>
    public class MsMove : MsAssetBase
    {
        /// <summary>
        /// Backing fields are null on a new instance. The property getters hide that for every
        /// field except _flitreason and _flitRel.
        /// </summary>
        private string _flitRecId;
        private string _receDeptId;
        private string _receDeptName;
        private string _receUserId;
        private string _receUserName;
        private string _oriDeptId;
        private string _oriDeptName;
        private string _oriUserId;
        private string _oriUserName;
        private string _manageDeptId;
        private string _manageDeptName;
        private string _flitDt;
        private string _flitMemo;
        private string _currWfmId;
        private string _flitCode;
        private string _flitAddress;
        private string _flitAddressName;
        private string _flitreason;
        private string _flitStateCode;
        private string _flitStateName;
        /// <summary>
        /// _string110 through _string150, the int fields and the category fields are all strings.
        /// Fields with int in their names get no numeric check or conversion here.
        /// </summary>
        private string _string110;
        private string _string120;
        private string _string130;
        private string _string140;
        private string _string150;
        private string _int160;
        private string _int170;
        private string _int180;
        private string _int190;
        private string _int200;
        /// <summary>
        /// _int200Name is stored apart from _int200. No code here fills one from the other.
        /// </summary>
        private string _int200Name;
        private string _category210;
        private string _category220;
        private string _categoryName210;
        private string _categoryName220;
        private string _modifyUserId;
        private string _modifyUserName;
        private string _modifyDate;
        private string _string250;
        private string _string260;
        private string _string270;
        private string _string280;
        private string _string290;
        private string _isCheck;
        /// <summary>
        /// _flitRel has no default instance and stays null until a caller assigns it.
        /// </summary>
        private MsMoveRel _flitRel;

        /// <summary>
        /// 流拨编码，主键
        /// </summary>
        public string flitRecId
        {
            // When unset, the getter gives "" rather than null. Code testing for a missing key
            // must compare with "" or use string.IsNullOrEmpty, not a null check.
            get { return !string.IsNullOrEmpty(_flitRecId) ? _flitRecId : ""; }
            set { _flitRecId = value; }
        }
        /// <summary>
        /// 接收部门
        /// </summary>
        public string receDeptId
        {
            // receDeptId and receDeptName are independent. Changing the id neither clears nor
            // updates the name, so both must be set together.
            get { return !string.IsNullOrEmpty(_receDeptId) ? _receDeptId : ""; }
            set { _receDeptId = value; }
        }
        /// <summary>
        /// 接收部门名称
        /// </summary>
        public string receDeptName
        {
            get { return !string.IsNullOrEmpty(_receDeptName) ? _receDeptName : ""; }
            set { _receDeptName = value; }
        }
        /// <summary>
        /// 接收人
        /// </summary>
        public string receUserId
        {
            get { return !string.IsNullOrEmpty(_receUserId) ? _receUserId : ""; }
            set { _receUserId = value; }
        }
        /// <summary>
        /// 接收人名称
        /// </summary>
        public string receUserName
        {
            get { return !string.IsNullOrEmpty(_receUserName) ? _receUserName : ""; }
            set { _receUserName = value; }
        }

        /// <summary>
        /// 原部门id
        /// </summary>
        public string oriDeptId
        {
            // The ori* values are stored alongside the rece* values. Nothing here checks that they
            // differ or that either pair is complete.
            get { return !string.IsNullOrEmpty(_oriDeptId) ? _oriDeptId : ""; }
            set { _oriDeptId = value; }
        }
        /// <summary>
        /// 原部门名称
        /// </summary>
        public string oriDeptName
        {
            get { return !string.IsNullOrEmpty(_oriDeptName) ? _oriDeptName : ""; }
            set { _oriDeptName = value; }
        }
        /// <summary>
        /// 原使用人
        /// </summary>
        public string oriUserId
        {
            get { return !string.IsNullOrEmpty(_oriUserId) ? _oriUserId : ""; }
            set { _oriUserId = value; }
        }
        /// <summary>
        /// 原使用人名称
        /// </summary>
        public string oriUserName
        {
            get { return !string.IsNullOrEmpty(_oriUserName) ? _oriUserName : ""; }
            set { _oriUserName = value; }
        }
        /// <summary>
        /// 调拨地点
        /// </summary>
        public string flitAddress
        {
            // flitAddress and flitAddressName have the same summary but are distinct fields, each
            // assigned separately.
            get { return !string.IsNullOrEmpty(_flitAddress) ? _flitAddress : ""; }
            set { _flitAddress = value; }
        }
        /// <summary>
        /// 调拨地点
        /// </summary>
        public string flitAddressName
        {
            get { return !string.IsNullOrEmpty(_flitAddressName) ? _flitAddressName : ""; }
            set { _flitAddressName = value; }
        }
        /// <summary>
        /// 停放地点
        /// </summary>
        public string manageDeptId
        {
            // The summary here does not match the property name. Going by the code, manageDeptId
            // is simply a string with the usual empty-string fallback, and manageDeptName is set
            // independently of it.
            get { return !string.IsNullOrEmpty(_manageDeptId) ? _manageDeptId : ""; }
            set { _manageDeptId = value; }
        }
        /// <summary>
        /// 停放点（部门名称）
        /// </summary>
        public string manageDeptName
        {
            get { return !string.IsNullOrEmpty(_manageDeptName) ? _manageDeptName : ""; }
            set { _manageDeptName = value; }
        }
        /// <summary>
        /// 流拨时间
        /// </summary>
        public string flitDt
        {
            // flitDt is text with no date format or time zone applied. Whatever string the caller
            // sets is returned, and null or empty reads as "".
            get { return !string.IsNullOrEmpty(_flitDt) ? _flitDt : ""; }
            set { _flitDt = value; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string flitMemo
        {
            get { return !string.IsNullOrEmpty(_flitMemo) ? _flitMemo : ""; }
            set { _flitMemo = value; }
        }

        /// <summary>
        /// 当前流程
        /// </summary>
        public string currWfmId
        {
            // currWfmId is a single string; the class does not split or interpret it.
            get { return !string.IsNullOrEmpty(_currWfmId) ? _currWfmId : ""; }
            set { _currWfmId = value; }
        }
        /// <summary>
        /// 调拨编号
        /// </summary>
        public string flitCode
        {
            get { return !string.IsNullOrEmpty(_flitCode) ? _flitCode : ""; }
            set { _flitCode = value; }
        }
        /// <summary>
        /// 调拨状态code
        /// </summary>
        public string flitStateCode
        {
            // flitStateCode and flitStateName are not linked. A caller that changes the state must
            // set both, or the two will disagree.
            get { return !string.IsNullOrEmpty(_flitStateCode) ? _flitStateCode : ""; }
            set { _flitStateCode = value; }
        }
        /// <summary>
        /// 调拨状态名称
        /// </summary>
        public string flitStateName
        {
            get { return !string.IsNullOrEmpty(_flitStateName) ? _flitStateName : ""; }
            set { _flitStateName = value; }
        }


        /// <summary>
        /// isCheck accepts any string. Only null and empty collapse to "" on read.
        /// </summary>
        public string isCheck
        {
            get { return !string.IsNullOrEmpty(_isCheck) ? _isCheck : ""; }
            set { _isCheck = value; }
        }

        public string Flitreason
        {
            // This getter returns the field unchanged, unlike the other string getters here. It
            // yields null when never set, so callers must handle null.
            get { return _flitreason; }
            set { _flitreason = value; }
        }
        /// <summary>
        /// 调拨流程id
        /// </summary>
        public string string110
        {
            get { return !string.IsNullOrEmpty(_string110) ? _string110 : ""; }
            set { _string110 = value; }
        }
        /// <summary>
        /// 调拨日期
        /// </summary>
        public string string120
        {
            get { return !string.IsNullOrEmpty(_string120) ? _string120 : ""; }
            set { _string120 = value; }
        }
        /// <summary>
        /// 订单号
        /// </summary>
        public string string130
        {
            get { return !string.IsNullOrEmpty(_string130) ? _string130 : ""; }
            set { _string130 = value; }
        }
        public string string140
        {
            get { return !string.IsNullOrEmpty(_string140) ? _string140 : ""; }
            set { _string140 = value; }
        }
        public string string150
        {
            get { return !string.IsNullOrEmpty(_string150) ? _string150 : ""; }
            set { _string150 = value; }
        }
        /// <summary>
        /// int160 holds text despite its name. When unset it reads as "", not 0, and non-numeric
        /// values are accepted.
        /// </summary>
        public string int160
        {
            get { return !string.IsNullOrEmpty(_int160) ? _int160 : ""; }
            set { _int160 = value; }
        }
        public string int170
        {
            get { return !string.IsNullOrEmpty(_int170) ? _int170 : ""; }
            set { _int170 = value; }
        }
        public string int180
        {
            get { return !string.IsNullOrEmpty(_int180) ? _int180 : ""; }
            set { _int180 = value; }
        }
        public string int190
        {
            get { return !string.IsNullOrEmpty(_int190) ? _int190 : ""; }
            set { _int190 = value; }
        }
        public string int200
        {
            get { return !string.IsNullOrEmpty(_int200) ? _int200 : ""; }
            set { _int200 = value; }
        }
        /// <summary>
        /// 调拨
        /// </summary>
        public string int200Name
        {
            get { return !string.IsNullOrEmpty(_int200Name) ? _int200Name : ""; }
            set { _int200Name = value; }
        }
        /// <summary>
        /// category210 and categoryName210 are separate values. The name is not looked up from the
        /// id anywhere in this class.
        /// </summary>
        public string category210
        {
            get { return !string.IsNullOrEmpty(_category210) ? _category210 : ""; }
            set { _category210 = value; }
        }
        /// <summary>
        /// 调拨地址
        /// </summary>
        public string categoryName210
        {
            get { return !string.IsNullOrEmpty(_categoryName210) ? _categoryName210 : ""; }
            set { _categoryName210 = value; }
        }
        /// <summary>
        /// category220 likewise stands apart from categoryName220, and each has its own fallback.
        /// </summary>
        public string category220
        {
            get { return !string.IsNullOrEmpty(_category220) ? _category220 : ""; }
            set { _category220 = value; }
        }
        /// <summary>
        /// 停放地点
        /// </summary>
        public string categoryName220
        {
            get { return !string.IsNullOrEmpty(_categoryName220) ? _categoryName220 : ""; }
            set { _categoryName220 = value; }
        }
        /// <summary>
        /// 修改人
        /// </summary>
        public string modifyUserId
        {
            get { return !string.IsNullOrEmpty(_modifyUserId) ? _modifyUserId : ""; }
            set { _modifyUserId = value; }
        }
        /// <summary>
        /// 操作人
        /// </summary>
        public string modifyUserName
        {
            get { return !string.IsNullOrEmpty(_modifyUserName) ? _modifyUserName : ""; }
            set { _modifyUserName = value; }
        }
        /// <summary>
        /// 修改时间
        /// </summary>
        public string modifyDate
        {
            // modifyDate is stored as text. It is not stamped automatically when other properties
            // change; a caller must set it.
            get { return !string.IsNullOrEmpty(_modifyDate) ? _modifyDate : ""; }
            set { _modifyDate = value; }
        }

        /// <summary>
        /// flitRel returns the stored reference and is null until assigned. No instance is created
        /// on read, and assigning null is allowed.
        /// </summary>
        public MsMoveRel flitRel { get { return _flitRel; } set { _flitRel = value; } }
        /// <summary>
        /// string250 through string290 follow the shared fallback: null or empty reads as "", and
        /// any other text, whitespace included, is returned as stored.
        /// </summary>
        public string string250
        {
            get { return !string.IsNullOrEmpty(_string250) ? _string250 : ""; }
            set { _string250 = value; }
        }
        public string string260
        {
            get { return !string.IsNullOrEmpty(_string260) ? _string260 : ""; }
            set { _string260 = value; }
        }
        /// <summary>
        /// flowId
        /// </summary>
        public string string270
        {
            get { return !string.IsNullOrEmpty(_string270) ? _string270 : ""; }
            set { _string270 = value; }
        }
        public string string280
        {
            get { return !string.IsNullOrEmpty(_string280) ? _string280 : ""; }
            set { _string280 = value; }
        }

        public string string290
        {
            get { return !string.IsNullOrEmpty(_string290) ? _string290 : ""; }
            set { _string290 = value; }
        }

    }
}
