/*
 * Holds one record of string values on top of MsAssetBase, plus a single MsDrawRel reference. Each
 * string getter turns a null or empty stored value into "", and each setter stores its value
 * unchanged, so no string property returns null. drawRel is the exception: it has no fallback and,
 * since the constructor sets nothing, stays null until a caller assigns it. Id-named values such
 * as drawDeptId, drawUserId and modifyUserId fall back to "" here, not to "0".
 */
using System;
namespace Callemex.Asm.Message
{
    public class MsDraw : MsAssetBase
    {
        /// <summary>
        /// These fields start null. Paired values such as _drawDeptId and _drawDeptName, or
        /// _drawUserId and _drawUserName, are stored separately, so setting an id does not fill its
        /// name.
        /// </summary>
        private String _drawRecId;
        private String _drawDeptId;
        private String _drawDeptName;
        private String _drawUserId;
        private String _drawUserName;
        private String _drawDt;
        private String _drawMemo;
        private String _drawCode;
        private String _currWfmId;
        private String _drawState;
        private String _drawStateName;
        /// <summary>
        /// _isCheck is a string, not a bool. When unset it reads as "", so a caller using it as a
        /// flag must decide how "" compares with the values it treats as true and false.
        /// </summary>
        private String _isCheck;

        /// <summary>
        /// The fields from _string90 to _string300 are all strings whatever their names say.
        /// _int140, _int150 and the other int fields hold text and are never parsed in this class.
        /// </summary>
        private String _string90;
        private String _string100;
        private String _string110;
        private String _string120;
        private String _string130;
        private String _int140;
        private String _saveAddressName;
        private String _int150;
        private String _manageDeptName;
        private String _int160;
        private String _int170;
        private String _int180;
        /// <summary>
        /// _category190 and _category200 each have their own name field, _categoryName190 and
        /// _categoryName200, which are set independently.
        /// </summary>
        private String _category190;
        private String _category200;
        private String _categoryName190;
        private String _categoryName200;
        /// <summary>
        /// _modifyUserId, _modifyUserName and _modifyDate are plain text. Nothing here sets them on
        /// a change; they hold whatever the caller assigns.
        /// </summary>
        private String _modifyUserId;
        private String _modifyUserName;
        private String _modifyDate;

        private String _string230;
        private String _int240;
        private String _int250;
        private String _int250Name;
        private String _string260;
        private String _string270;
        private String _string280;
        private String _string290;
        private String _string300;

        /// <summary>
        /// _drawRel is the only field without a fallback, and it stays null until assigned through
        /// drawRel.
        /// </summary>
        private MsDrawRel _drawRel;
        /// <summary>
        /// The constructor sets no fields, so every string property reads "" until assigned.
        /// </summary>
        public MsDraw()
        {

        }

        public string drawRecId
        {
            get { return !String.IsNullOrEmpty(_drawRecId) ? _drawRecId : ""; }
            set { this._drawRecId = value; }
        }
        public string drawDeptId
        {
            // drawDeptId falls back to "" rather than "0". A check against "0" will not detect an
            // unset drawDeptId in this class.
            get { return !String.IsNullOrEmpty(_drawDeptId) ? _drawDeptId : ""; }
            set { this._drawDeptId = value; }
        }
        public string drawDeptName
        {
            get { return !String.IsNullOrEmpty(_drawDeptName) ? _drawDeptName : ""; }
            set { this._drawDeptName = value; }
        }
        public string drawUserId
        {
            get { return !String.IsNullOrEmpty(_drawUserId) ? _drawUserId : ""; }
            set { this._drawUserId = value; }
        }
        public string drawUserName
        {
            get { return !String.IsNullOrEmpty(_drawUserName) ? _drawUserName : ""; }
            set { this._drawUserName = value; }
        }
        public string drawDt
        {
            // drawDt holds date text with no format check. When unset it reads "", so a caller's
            // date parse must guard the empty case.
            get { return !String.IsNullOrEmpty(_drawDt) ? _drawDt : ""; }
            set { this._drawDt = value; }
        }
        public string drawMemo
        {
            get { return !String.IsNullOrEmpty(_drawMemo) ? _drawMemo : ""; }
            set { this._drawMemo = value; }
        }
        public string drawCode
        {
            get { return !String.IsNullOrEmpty(_drawCode) ? _drawCode : ""; }
            set { this._drawCode = value; }
        }
        public string currWfmId
        {
            get { return !String.IsNullOrEmpty(_currWfmId) ? _currWfmId : ""; }
            set { this._currWfmId = value; }
        }
        public string drawState
        {
            // drawState and drawStateName are separate fields. Setting drawState leaves
            // drawStateName as it was, and the reverse holds too.
            get { return !String.IsNullOrEmpty(_drawState) ? _drawState : ""; }
            set { this._drawState = value; }
        }


        public string drawStateName
        {
            get { return !String.IsNullOrEmpty(_drawStateName) ? _drawStateName : ""; }
            set { this._drawStateName = value; }
        }

        public string isCheck
        {
            // Example: isCheck = null and isCheck = "" both read back as "", while isCheck = "0"
            // reads back as "0".
            get { return !String.IsNullOrEmpty(_isCheck) ? _isCheck : ""; }
            set { this._isCheck = value; }
        }

        public string string90
        {
            get { return !String.IsNullOrEmpty(_string90) ? _string90 : ""; }
            set { this._string90 = value; }
        }
        public string string100
        {
            get { return !String.IsNullOrEmpty(_string100) ? _string100 : ""; }
            set { this._string100 = value; }
        }
        public string string110
        {
            get { return !String.IsNullOrEmpty(_string110) ? _string110 : ""; }
            set { this._string110 = value; }
        }
        public string string120
        {
            get { return !String.IsNullOrEmpty(_string120) ? _string120 : ""; }
            set { this._string120 = value; }
        }
        public string string130
        {
            get { return !String.IsNullOrEmpty(_string130) ? _string130 : ""; }
            set { this._string130 = value; }
        }
        public string int140
        {
            // Example: when int140 is unset, it reads "", and int.Parse(int140) throws on that. A
            // caller parsing this property must handle the empty case.
            get { return !String.IsNullOrEmpty(_int140) ? _int140 : ""; }
            set { this._int140 = value; }
        }
        public string saveAddressName
        {
            // saveAddressName is independent of every int field; nothing links it to int140 or
            // int150.
            get { return !String.IsNullOrEmpty(_saveAddressName) ? _saveAddressName : ""; }
            set { this._saveAddressName = value; }
        }

        public string int150
        {
            get { return !String.IsNullOrEmpty(_int150) ? _int150 : ""; }
            set { this._int150 = value; }
        }
        public string manageDeptName
        {
            get { return !String.IsNullOrEmpty(_manageDeptName) ? _manageDeptName : ""; }
            set { this._manageDeptName = value; }
        }
        public string int160
        {
            get { return !String.IsNullOrEmpty(_int160) ? _int160 : ""; }
            set { this._int160 = value; }
        }
        public string int170
        {
            get { return !String.IsNullOrEmpty(_int170) ? _int170 : ""; }
            set { this._int170 = value; }
        }
        public string int180
        {
            get { return !String.IsNullOrEmpty(_int180) ? _int180 : ""; }
            set { this._int180 = value; }
        }
        public string category190
        {
            // category190 falls back to "" and is read separately from categoryName190.
            get { return !String.IsNullOrEmpty(_category190) ? _category190 : ""; }
            set { this._category190 = value; }
        }
        public string categoryName190
        {
            get { return !String.IsNullOrEmpty(_categoryName190) ? _categoryName190 : ""; }
            set { this._categoryName190 = value; }
        }
        public string category200
        {
            get { return !String.IsNullOrEmpty(_category200) ? _category200 : ""; }
            set { this._category200 = value; }
        }

        public string modifyUserId
        {
            get { return !String.IsNullOrEmpty(_modifyUserId) ? _modifyUserId : ""; }
            set { this._modifyUserId = value; }
        }

        public string modifyUserName
        {
            get { return !String.IsNullOrEmpty(_modifyUserName) ? _modifyUserName : ""; }
            set { this._modifyUserName = value; }
        }

        public string modifyDate
        {
            // modifyDate returns the stored text or "". No timestamp is supplied when it is unset.
            get { return !String.IsNullOrEmpty(_modifyDate) ? _modifyDate : ""; }
            set { this._modifyDate = value; }
        }

        public string categoryName200
        {
            get { return !String.IsNullOrEmpty(_categoryName200) ? _categoryName200 : ""; }
            set { this._categoryName200 = value; }
        }


        public MsDrawRel drawRel
        {
            // Returns the stored MsDrawRel as is. Unlike the string properties, a read before any
            // assignment gives null, so callers must check before using it.
            get { return _drawRel; }
            set { _drawRel = value; }
        }
        public string string230
        {
            get { return !String.IsNullOrEmpty(_string230) ? _string230 : ""; }
            set { this._string230 = value; }
        }
        public string int240
        {
            get { return !String.IsNullOrEmpty(_int240) ? _int240 : ""; }
            set { this._int240 = value; }
        }
        public string int250
        {
            // int250 and int250Name are separate fields. An unset int250Name reads "" even when
            // int250 holds a value.
            get { return !String.IsNullOrEmpty(_int250) ? _int250 : ""; }
            set { this._int250 = value; }
        }

        public string int250Name
        {
            get { return !String.IsNullOrEmpty(_int250Name) ? _int250Name : ""; }
            set { this._int250Name = value; }
        }
        public string string260
        {
            get { return !String.IsNullOrEmpty(_string260) ? _string260 : ""; }
            set { this._string260 = value; }
        }
        public string string270
        {
            get { return !String.IsNullOrEmpty(_string270) ? _string270 : ""; }
            set { this._string270 = value; }
        }
        public string string280
        {
            get { return !String.IsNullOrEmpty(_string280) ? _string280 : ""; }
            set { this._string280 = value; }
        }
        public string string290
        {
            get { return !String.IsNullOrEmpty(_string290) ? _string290 : ""; }
            set { this._string290 = value; }
        }
        public string string300
        {
            // string300 falls back to "" like every other string property in this class.
            get { return !String.IsNullOrEmpty(_string300) ? _string300 : ""; }
            set { this._string300 = value; }
        }


    }
}
