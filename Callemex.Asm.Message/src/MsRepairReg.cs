/*
 * Describes one repair registration as string properties on MsAssetBase plus one nested
 * MsRepairRel. Every string getter replaces null or empty with "", and every setter stores the
 * value as given. repRel is returned exactly as stored, so it can be null. Ids, names, dates,
 * costs and state codes are independent text fields; the class neither derives one from another
 * nor checks ranges or formats.
 */
using System;

namespace Callemex.Asm.Message {
    //维修登记
    public class MsRepairReg : MsAssetBase {
        //维修登记主键
        private string _regRecId;
        //登记人Id
        private string _regUserId;
        /// <summary>
        /// _regUserName goes with _regUserId but is assigned separately, so changing the id leaves
        /// the name as it was.
        /// </summary>
        private string _regUserName;
        //登记时间
        private string _regDt;
        //预计完成时间
        private string _regEndDt;
        //故障描述
        private string _regDesc;
        //维修公司
        private string _companyName;
        //联系人
        private string _compUserName;
        //联系方式
        private string _compContactWay;
        //送修地点
        private string _compAddress;
        /// <summary>
        /// _regCode has no generation logic here. It stays null, and reads as "", until a caller
        /// assigns it.
        /// </summary>
        private string _regCode;
        //登记部门Id
        private string _regDeptId;
        private string _regDeptName;
        //是否检出
        private string _isCheck;
        //流程实例Id
        private string _currWfmId;
        //预计费用
        private string _regCharge;
        //实际费用
        private string _regActualCharge;
        //状态
        private string _regStateCode;
        //状态
        private string _regStateName;
        //实际完成人Id
        private string _regActualUserId;
        /// <summary>
        /// _regActualUserName and _regActualContact go with _regActualUserId. None of the three is
        /// filled in automatically when the state changes.
        /// </summary>
        private string _regActualUserName;
        private string _regActualContact;
        /// <summary>
        /// The string, int and str fields below are generic slots. Despite the int prefix, _int230
        /// to _int270 are strings, so a numeric value arrives as text and must be parsed by whoever
        /// reads it.
        /// </summary>
        private string _string180;
        private string _string190;
        private string _string200;
        private string _string210;
        private string _string220;
        private string _int230;
        private string _int240;
        private string _int250;
        private string _int260;
        //维修原因
        private string _int270;
        private string _int270Name;
        //故障类型
        private string _category280;
        /// <summary>
        /// _category290 and the two categoryName fields complete the code/name pairs for 280 and
        /// 290. The declaration order differs from the property order, which has no effect.
        /// </summary>
        private string _category290;
        private string _categoryName280;
        private string _categoryName290;
        //修改人Id
        private string _modifyUserId;
        private string _modifyUserName;
        //修改时间
        private string _modifyDate;
        /// <summary>
        /// _str320 and _str340 to _str400 are untyped slots that follow the same empty-to-"" rule.
        /// </summary>
        private string _str320;
        //备注
        private string _str330;
        private string _str340;
        private string _str350;
        private string _str360;
        private string _str370;
        private string _str380;
        private string _str390;
        private string _str400;
        //维修关联消息
        private MsRepairRel _repRel;

        public string regRecId {
            get { return !String.IsNullOrEmpty(_regRecId) ? _regRecId : ""; }
            set { _regRecId = value; }
        }

        public string regUserId {
            get { return !String.IsNullOrEmpty(_regUserId) ? _regUserId : ""; }
            set { _regUserId = value; }
        }

        public string regDeptId {
            get { return !String.IsNullOrEmpty(_regDeptId) ? _regDeptId : ""; }
            set { _regDeptId = value; }
        }

        public string regUserName {
            get { return !String.IsNullOrEmpty(_regUserName) ? _regUserName : ""; }
            set { _regUserName = value; }
        }

        public string regDt {
            get { return !String.IsNullOrEmpty(_regDt) ? _regDt : ""; }
            set { _regDt = value; }
        }

        public string regCharge {
            // Expected and actual cost are text. A value like "150.00" is not parsed, so comparing
            // regCharge with regActualCharge or summing them needs a conversion first. An unset
            // cost reads as "", not 0.
            get { return !String.IsNullOrEmpty(_regCharge) ? _regCharge : ""; }
            set { _regCharge = value; }
        }

        public string regActualCharge {
            get { return !String.IsNullOrEmpty(_regActualCharge) ? _regActualCharge : ""; }
            set { _regActualCharge = value; }
        }

        public string regEndDt {
            // regEndDt is not checked against regDt, so an expected finish before the registration
            // time is stored without complaint.
            get { return !String.IsNullOrEmpty(_regEndDt) ? _regEndDt : ""; }
            set { _regEndDt = value; }
        }

        public string regDesc {
            get { return !String.IsNullOrEmpty(_regDesc) ? _regDesc : ""; }
            set { _regDesc = value; }
        }

        public string companyName {
            get { return !String.IsNullOrEmpty(_companyName) ? _companyName : ""; }
            set { _companyName = value; }
        }

        public string compUserName {
            get { return !String.IsNullOrEmpty(_compUserName) ? _compUserName : ""; }
            set { _compUserName = value; }
        }

        public string compContactWay {
            get { return !String.IsNullOrEmpty(_compContactWay) ? _compContactWay : ""; }
            set { _compContactWay = value; }
        }

        public string compAddress {
            get { return !String.IsNullOrEmpty(_compAddress) ? _compAddress : ""; }
            set { _compAddress = value; }
        }

        public string regCode {
            get { return !String.IsNullOrEmpty(_regCode) ? _regCode : ""; }
            set { _regCode = value; }
        }

        public string isCheck {
            // isCheck is a text flag with no yes/no values defined here. An unset flag and an
            // explicitly empty one both read as "".
            get { return !String.IsNullOrEmpty(_isCheck) ? _isCheck : ""; }
            set { _isCheck = value; }
        }

        public string currWfmId {
            // currWfmId only holds an id; this class neither starts nor looks up any workflow.
            get { return !String.IsNullOrEmpty(_currWfmId) ? _currWfmId : ""; }
            set { _currWfmId = value; }
        }

        public string regDeptName {
            get { return !String.IsNullOrEmpty(_regDeptName) ? _regDeptName : ""; }
            set { _regDeptName = value; }
        }

        /// <summary>
        /// repRel skips the empty-string fallback the other properties use. It returns null until
        /// assigned, so callers must null-check it before reading its members.
        /// </summary>
        public MsRepairRel repRel {
            get {
                return _repRel;
            }
            set {
                _repRel = value;
            }
        }

        public string regStateCode {
            // regStateCode and regStateName are separate fields. Setting a new code does not
            // update the name, so both must be written together to stay consistent.
            get { return !String.IsNullOrEmpty(_regStateCode) ? _regStateCode : ""; }
            set { _regStateCode = value; }
        }

        public string regStateName {
            get { return !String.IsNullOrEmpty(_regStateName) ? _regStateName : ""; }
            set { _regStateName = value; }
        }

        public string regActualUserId {
            get { return !String.IsNullOrEmpty(_regActualUserId) ? _regActualUserId : ""; }
            set { _regActualUserId = value; }
        }

        public string regActualUserName {
            get { return !String.IsNullOrEmpty(_regActualUserName) ? _regActualUserName : ""; }
            set { _regActualUserName = value; }
        }

        public string regActualContact {
            get { return !String.IsNullOrEmpty(_regActualContact) ? _regActualContact : ""; }
            set { _regActualContact = value; }
        }

        public string string180 {
            get { return !String.IsNullOrEmpty(_string180) ? _string180 : ""; }
            set { _string180 = value; }
        }

        public string string190 {
            get { return !String.IsNullOrEmpty(_string190) ? _string190 : ""; }
            set { _string190 = value; }
        }

        public string string200 {
            get { return !String.IsNullOrEmpty(_string200) ? _string200 : ""; }
            set { _string200 = value; }
        }

        public string string210 {
            get { return !String.IsNullOrEmpty(_string210) ? _string210 : ""; }
            set { _string210 = value; }
        }

        public string string220 {
            get { return !String.IsNullOrEmpty(_string220) ? _string220 : ""; }
            set { _string220 = value; }
        }

        public string int230 {
            // int230 returns text even though its name suggests a number. When unset it is "", not
            // "0".
            get { return !String.IsNullOrEmpty(_int230) ? _int230 : ""; }
            set { _int230 = value; }
        }

        public string int240 {
            get { return !String.IsNullOrEmpty(_int240) ? _int240 : ""; }
            set { _int240 = value; }
        }

        public string int250 {
            get { return !String.IsNullOrEmpty(_int250) ? _int250 : ""; }
            set { _int250 = value; }
        }

        public string int260 {
            get { return !String.IsNullOrEmpty(_int260) ? _int260 : ""; }
            set { _int260 = value; }
        }

        public string int270 {
            get { return !String.IsNullOrEmpty(_int270) ? _int270 : ""; }
            set { _int270 = value; }
        }

        public string int270Name {
            get { return !String.IsNullOrEmpty(_int270Name) ? _int270Name : ""; }
            set { _int270Name = value; }
        }

        public string category280 {
            get { return !String.IsNullOrEmpty(_category280) ? _category280 : ""; }
            set { _category280 = value; }
        }

        public string categoryName280 {
            get { return !String.IsNullOrEmpty(_categoryName280) ? _categoryName280 : ""; }
            set { _categoryName280 = value; }
        }

        public string category290 {
            get { return !String.IsNullOrEmpty(_category290) ? _category290 : ""; }
            set { _category290 = value; }
        }

        public string categoryName290 {
            get { return !String.IsNullOrEmpty(_categoryName290) ? _categoryName290 : ""; }
            set { _categoryName290 = value; }
        }

        public string modifyUserId {
            get { return !String.IsNullOrEmpty(_modifyUserId) ? _modifyUserId : ""; }
            set { _modifyUserId = value; }
        }

        public string modifyUserName {
            get { return !String.IsNullOrEmpty(_modifyUserName) ? _modifyUserName : ""; }
            set { _modifyUserName = value; }
        }

        public string modifyDate {
            // No setter here updates modifyDate or the modifying user. Callers record a change by
            // setting them explicitly.
            get { return !String.IsNullOrEmpty(_modifyDate) ? _modifyDate : ""; }
            set { _modifyDate = value; }
        }

        public string str320 {
            get { return !String.IsNullOrEmpty(_str320) ? _str320 : ""; }
            set { _str320 = value; }
        }

        public string str330 {
            // Whitespace survives, because only null and "" map to "". A remark of " " is returned
            // as " ".
            get { return !String.IsNullOrEmpty(_str330) ? _str330 : ""; }
            set { _str330 = value; }
        }

        public string str340 {
            get { return !String.IsNullOrEmpty(_str340) ? _str340 : ""; }
            set { _str340 = value; }
        }

        public string str350 {
            get { return !String.IsNullOrEmpty(_str350) ? _str350 : ""; }
            set { _str350 = value; }
        }

        public string str360 {
            get { return !String.IsNullOrEmpty(_str360) ? _str360 : ""; }
            set { _str360 = value; }
        }

        public string str370 {
            get { return !String.IsNullOrEmpty(_str370) ? _str370 : ""; }
            set { _str370 = value; }
        }

        public string str380 {
            get { return !String.IsNullOrEmpty(_str380) ? _str380 : ""; }
            set { _str380 = value; }
        }

        public string str390 {
            get { return !String.IsNullOrEmpty(_str390) ? _str390 : ""; }
            set { _str390 = value; }
        }

        public string str400 {
            get { return !String.IsNullOrEmpty(_str400) ? _str400 : ""; }
            set { _str400 = value; }
        }
    }
}
