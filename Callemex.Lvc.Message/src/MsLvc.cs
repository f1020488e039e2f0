/*
 * Holds the string fields of an MsLvc record, each private field exposed by a property that
 * substitutes a fallback when the field is null or empty. Most properties fall back to "".
 * However, purchaseId, effect and category fall back to "0", so an unset or blank value in those
 * three reads as "0" rather than as empty text. Setters store the given value unchanged and never
 * apply the fallback themselves. The generic string1 to string30 properties follow the same ""
 * rule as the named ones.
 */
namespace Callemex.Lvc.Message
{
    public class MsLvc : MsLvcBase
    {
        #region 低耗品档案信息
        /// <summary>
        /// These fields stay null until set. The property getters, not the fields, supply the "" or
        /// "0" fallbacks, so direct field reads inside the class can still see null.
        /// </summary>
        private string _assetId, _assetCode, _assetName, _imgGuid, _brand, _standard, _category, _sequenceNumber, _warningBegin, _warningEnd;
        private string _disabled, _status, _effect, _purchaseId, _quantity, _purchaseDetailId, _isacceptance, _drawDt, _insDt, _memo, _udpR, _udpDt;
        private string _string1, _string2, _string3, _string4, _string5, _string6, _string7, _string8, _string9, _string10;
        private string _string11, _string12, _string13, _string14, _string15, _string16, _string17, _string18, _string19, _string20;
        private string _string21, _string22, _string23, _string24, _string25, _string26, _string27, _string28, _string29, _string30, _categoryName;
        /// <summary>
        /// _copyAstId is declared apart from the others, but it is stored and read in the same way.
        /// </summary>
        private string _copyAstId;

        /// <summary>
        /// 低耗品编号
        /// </summary>
        public string assetId
        {
            // Returns "" when unset, unlike purchaseId and category, which return "0" under the
            // same condition.
            get { return (!string.IsNullOrEmpty(this._assetId)) ? (this._assetId) : (""); }
            set { this._assetId = value; }
        }

        public string assetCode
        {
            get { return (!string.IsNullOrEmpty(this._assetCode)) ? (this._assetCode) : (""); }
            set { this._assetCode = value; }
        }

        public string purchaseId
        {
            // Worked example: assigning null or "" to purchaseId makes it read back as "0", while
            // assigning "15" makes it read back as "15". A reader cannot tell an explicit "0" from
            // a value that was never set.
            get { return (!string.IsNullOrEmpty(this._purchaseId)) ? (this._purchaseId) : ("0"); }
            set { this._purchaseId = value; }
        }

        public string imgGuid
        {
            get { return (!string.IsNullOrEmpty(this._imgGuid)) ? (this._imgGuid) : (""); }
            set { this._imgGuid = value; }
        }

        public string assetName
        {
            get { return (!string.IsNullOrEmpty(this._assetName)) ? (this._assetName) : (""); }
            set { this._assetName = value; }
        }

        /// <summary>
        /// 有效期
        /// </summary>
        public string effect
        {
            // Same "0" fallback as purchaseId. The getter does not check that a stored value is
            // numeric, so "abc" comes back as "abc".
            get { return (!string.IsNullOrEmpty(this._effect)) ? (this._effect) : ("0"); }
            set { this._effect = value; }
        }

        /// <summary>
        /// 低耗品状态编号
        /// </summary>
        public string status
        {
            // Falls back to "", not "0", even though effect and category use "0". Code that tests
            // status for emptiness should therefore compare it with "".
            get { return (!string.IsNullOrEmpty(this._status)) ? (this._status) : (""); }
            set { this._status = value; }
        }

        /// <summary>
        /// 规格型号
        /// </summary>
        public string standard
        {
            get { return (!string.IsNullOrEmpty(this._standard)) ? (this._standard) : (""); }
            set { this._standard = value; }
        }

        /// <summary>
        /// 登录日期
        /// </summary>
        public string insDt
        {
            // Held as text. No date parsing or format check happens here, and an unset value reads
            // as "".
            get { return (!string.IsNullOrEmpty(this._insDt)) ? (this._insDt) : (""); }
            set { this._insDt = value; }
        }

        /// <summary>
        /// 领用日期
        /// </summary>
        public string drawDt
        {
            // Like insDt, this is a plain string. Any ordering or comparison between the two dates
            // is left to the caller.
            get { return (!string.IsNullOrEmpty(this._drawDt)) ? (this._drawDt) : (""); }
            set { this._drawDt = value; }
        }

        /// <summary>
        /// 生产商
        /// </summary>
        public string brand
        {
            get { return (!string.IsNullOrEmpty(this._brand)) ? (this._brand) : (""); }
            set { this._brand = value; }
        }

        /// <summary>
        /// 备注
        /// </summary>
        public string memo
        {
            get { return (!string.IsNullOrEmpty(this._memo)) ? (this._memo) : (""); }
            set { this._memo = value; }
        }

        /// <summary>
        /// 低耗品类别编号
        /// </summary>
        public string category
        {
            // An unset category reads "0" while categoryName reads "", so a record can show
            // category "0" with an empty name.
            get { return (!string.IsNullOrEmpty(this._category)) ? (this._category) : ("0"); }
            set { this._category = value; }
        }

        public string categoryName
        {
            // Stored separately from category, so setting one never updates the other.
            get { return (!string.IsNullOrEmpty(this._categoryName)) ? (this._categoryName) : (""); }
            set { this._categoryName = value; }
        }

        /// <summary>
        /// 低耗品条码
        /// </summary>
        public string sequenceNumber
        {
            get { return (!string.IsNullOrEmpty(this._sequenceNumber)) ? (this._sequenceNumber) : (""); }
            set { this._sequenceNumber = value; }
        }

        #region 非共有字段
        public string copyAstId
        {
            // Reads as "" until a non-empty value is assigned. It has no link to assetId inside
            // this class.
            get { return (!string.IsNullOrEmpty(this._copyAstId)) ? (this._copyAstId) : (""); }
            set { this._copyAstId = value; }
        }
        #endregion

        #region 存储字段
        /// <summary>
        /// 预警上限值
        /// </summary>
        public string warningBegin
        {
            // Nothing here compares warningBegin with warningEnd or checks that either is a
            // number. Both are plain strings with a "" fallback.
            get { return (!string.IsNullOrEmpty(this._warningBegin)) ? (this._warningBegin) : (""); }
            set { this._warningBegin = value; }
        }

        /// <summary>
        /// 预警下限值
        /// </summary>
        public string warningEnd
        {
            get { return (!string.IsNullOrEmpty(this._warningEnd)) ? (this._warningEnd) : (""); }
            set { this._warningEnd = value; }
        }

        //0:停用 1：启用
        public string disabled
        {
            // Any text is accepted. A value outside the two listed in the comment above is stored
            // and returned as given, and an unset value reads "", not "0".
            get { return (!string.IsNullOrEmpty(this._disabled)) ? (this._disabled) : (""); }
            set { this._disabled = value; }
        }

        /// <summary>
        /// 操作人员
        /// </summary>
        public string udpR
        {
            get { return (!string.IsNullOrEmpty(this._udpR)) ? (this._udpR) : (""); }
            set { this._udpR = value; }
        }

        /// <summary>
        /// 数量
        /// </summary>
        public string quantity
        {
            // Unlike purchaseId, an unset quantity reads "" rather than "0", so any numeric
            // parsing by a caller must allow for the empty string.
            get { return (!string.IsNullOrEmpty(this._quantity)) ? (this._quantity) : (""); }
            set { this._quantity = value; }
        }

        /// <summary>
        ///采购申请明细编号 
        /// </summary>
        public string purchaseDetailId
        {
            get { return (!string.IsNullOrEmpty(this._purchaseDetailId)) ? (this._purchaseDetailId) : (""); }
            set { this._purchaseDetailId = value; }
        }

        public string isacceptance
        {
            // Only null and "" are replaced, so any text such as "N" or "0" is returned exactly as
            // stored.
            get { return (!string.IsNullOrEmpty(this._isacceptance)) ? (this._isacceptance) : (""); }
            set { this._isacceptance = value; }
        }

        public string udpDt
        {
            // Plain text with a "" fallback. The value is not tied to insDt or drawDt inside this
            // class.
            get { return (!string.IsNullOrEmpty(this._udpDt)) ? (this._udpDt) : (""); }
            set { this._udpDt = value; }
        }

        /// <summary>
        /// Each of string1 to string30 has its own field and shares the same pattern: null or ""
        /// reads as "", and anything else is returned as stored.
        /// </summary>
        public string string1
        {
            get { return (!string.IsNullOrEmpty(this._string1)) ? (this._string1) : (""); }
            set { this._string1 = value; }
        }

        public string string2
        {
            get { return (!string.IsNullOrEmpty(this._string2)) ? (this._string2) : (""); }
            set { this._string2 = value; }
        }

        public string string3
        {
            get { return (!string.IsNullOrEmpty(this._string3)) ? (this._string3) : (""); }
            set { this._string3 = value; }
        }

        public string string4
        {
            get { return (!string.IsNullOrEmpty(this._string4)) ? (this._string4) : (""); }
            set { this._string4 = value; }
        }

        public string string5
        {
            get { return (!string.IsNullOrEmpty(this._string5)) ? (this._string5) : (""); }
            set { this._string5 = value; }
        }

        public string string6
        {
            get { return (!string.IsNullOrEmpty(this._string6)) ? (this._string6) : (""); }
            set { this._string6 = value; }
        }

        public string string7
        {
            get { return (!string.IsNullOrEmpty(this._string7)) ? (this._string7) : (""); }
            set { this._string7 = value; }
        }

        public string string8
        {
            get { return (!string.IsNullOrEmpty(this._string8)) ? (this._string8) : (""); }
            set { this._string8 = value; }
        }

        public string string9
        {
            get { return (!string.IsNullOrEmpty(this._string9)) ? (this._string9) : (""); }
            set { this._string9 = value; }
        }

        public string string10
        {
            // Setting string10 leaves every other stringN untouched, because no two properties
            // share a field.
            get { return (!string.IsNullOrEmpty(this._string10)) ? (this._string10) : (""); }
            set { this._string10 = value; }
        }

        public string string11
        {
            get { return (!string.IsNullOrEmpty(this._string11)) ? (this._string11) : (""); }
            set { this._string11 = value; }
        }

        public string string12
        {
            get { return (!string.IsNullOrEmpty(this._string12)) ? (this._string12) : (""); }
            set { this._string12 = value; }
        }

        public string string13
        {
            get { return (!string.IsNullOrEmpty(this._string13)) ? (this._string13) : (""); }
            set { this._string13 = value; }
        }

        public string string14
        {
            get { return (!string.IsNullOrEmpty(this._string14)) ? (this._string14) : (""); }
            set { this._string14 = value; }
        }

        public string string15
        {
            get { return (!string.IsNullOrEmpty(this._string15)) ? (this._string15) : (""); }
            set { this._string15 = value; }
        }

        public string string16
        {
            get { return (!string.IsNullOrEmpty(this._string16)) ? (this._string16) : (""); }
            set { this._string16 = value; }
        }

        public string string17
        {
            get { return (!string.IsNullOrEmpty(this._string17)) ? (this._string17) : (""); }
            set { this._string17 = value; }
        }

        public string string18
        {
            get { return (!string.IsNullOrEmpty(this._string18)) ? (this._string18) : (""); }
            set { this._string18 = value; }
        }

        public string string19
        {
            get { return (!string.IsNullOrEmpty(this._string19)) ? (this._string19) : (""); }
            set { this._string19 = value; }
        }

        public string string20
        {
            // A value of " " assigned to string20 reads back as " ", since whitespace is not
            // treated as empty.
            get { return (!string.IsNullOrEmpty(this._string20)) ? (this._string20) : (""); }
            set { this._string20 = value; }
        }

        public string string21
        {
            get { return (!string.IsNullOrEmpty(this._string21)) ? (this._string21) : (""); }
            set { this._string21 = value; }
        }

        public string string22
        {
            get { return (!string.IsNullOrEmpty(this._string22)) ? (this._string22) : (""); }
            set { this._string22 = value; }
        }

        public string string23
        {
            get { return (!string.IsNullOrEmpty(this._string23)) ? (this._string23) : (""); }
            set { this._string23 = value; }
        }

        public string string24
        {
            get { return (!string.IsNullOrEmpty(this._string24)) ? (this._string24) : (""); }
            set { this._string24 = value; }
        }

        public string string25
        {
            get { return (!string.IsNullOrEmpty(this._string25)) ? (this._string25) : (""); }
            set { this._string25 = value; }
        }

        public string string26
        {
            get { return (!string.IsNullOrEmpty(this._string26)) ? (this._string26) : (""); }
            set { this._string26 = value; }
        }

        public string string27
        {
            get { return (!string.IsNullOrEmpty(this._string27)) ? (this._string27) : (""); }
            set { this._string27 = value; }
        }

        public string string28
        {
            get { return (!string.IsNullOrEmpty(this._string28)) ? (this._string28) : (""); }
            set { this._string28 = value; }
        }

        public string string29
        {
            get { return (!string.IsNullOrEmpty(this._string29)) ? (this._string29) : (""); }
            set { this._string29 = value; }
        }

        public string string30
        {
            // Last generic property. Like string1, it never returns null and never falls back to
            // "0".
            get { return (!string.IsNullOrEmpty(this._string30)) ? (this._string30) : (""); }
            set { this._string30 = value; }
        }
        #endregion
        #endregion
    }
}
