/*
 * Describes one record as string properties on MsAssetBase, plus a transferRelInfo property of
 * type MsTransferRel. The strings cover applicant, department and workflow identifiers, state code
 * and text, documents with their reference numbers, values and spare strings. Each string getter
 * returns "" in place of a null or empty field, and each setter stores its argument unchanged;
 * transferRelInfo returns its field with no fallback. Code/name pairs and documents with their
 * reference numbers are all separate stores. Nothing here keeps them consistent, so callers set
 * each part themselves.
 */
using System.Xml.Serialization;

namespace Callemex.Asm.Message
{
    /// <summary>
    /// 产权变更
    /// </summary>
    public class MsTransfer : MsAssetBase
    {

        /// <summary>
        /// Backing fields for the first group of properties, each null until assigned; the getters
        /// rather than the fields supply the "" default.
        /// </summary>
        private string _transferID;
        private string _transferName;
        private string _transferMemo;
        private string _transferStartDt;
        private string _transferUserId;
        private string _transferUserName;
        private string _transferWFlowId;
        private string _transferCode;
        private string _transferDeptID;
        private string _transferDeptName;
        private string _transferAskFile;
        private string _transferFile;
        private string _transferRecordFile;
        private string _transferTypeCode;
        private string _transferTypeName;
        private string _transferAssessedvalue;
        private string _transferWorth;
        private string _transferStandby1;
        private string _transferStandby2;
        private string _transferStandby3;
        private string _isCheck;
        /// <summary>
        /// The one non-string field; its property hands it back without substitution.
        /// </summary>
        private MsTransferRel _transferRelInfo;



        /// <summary>
        /// State code and state text are separate fields; storing a new code leaves the text as it
        /// was.
        /// </summary>
        private string _transferStateCode;
        private string _transferState;
        /// <summary>
        /// 状态代码
        /// </summary>
        public string transferStateCode
        {
            // No transition rule is applied, so any text may replace any other. Unset reads as "",
            // so a caller cannot distinguish a record never given a state from one cleared to an
            // empty state.
            get { return !string.IsNullOrEmpty(_transferStateCode) ? _transferStateCode : ""; }
            set { _transferStateCode = value; }
        }

        /// <summary>
        /// 状态
        /// </summary>
        public string transferState
        {
            get { return !string.IsNullOrEmpty(_transferState) ? _transferState : ""; }
            set { _transferState = value; }
        }

        private string _transferAskFileSymbol;
        /// <summary>
        /// 申请批复文号
        /// </summary>
        public string transferAskFileSymbol
        {
            // The reference number and the document (transferAskFile) are stored independently; a
            // reference can exist without a document and vice versa.
            get { return !string.IsNullOrEmpty(_transferAskFileSymbol) ? _transferAskFileSymbol : ""; }
            set { _transferAskFileSymbol = value; }
        }

        private string _transferFileSymbol;
        /// <summary>
        /// 批复权属文号
        /// </summary>
        public string transferFileSymbol
        {
            get { return !string.IsNullOrEmpty(_transferFileSymbol) ? _transferFileSymbol : ""; }
            set { _transferFileSymbol = value; }
        }


        private string _transferRecordFileSymbol;
        /// <summary>
        /// 备案/划转文号
        /// </summary>
        public string transferRecordFileSymbol
        {
            get { return !string.IsNullOrEmpty(_transferRecordFileSymbol) ? _transferRecordFileSymbol : ""; }
            set { _transferRecordFileSymbol = value; }
        }

        /// <summary>
        /// 关联信息
        /// </summary>
        public MsTransferRel transferRelInfo
        {
            // Returns exactly what was assigned, or the field's default, with no "" style
            // fallback, so callers check it before use.
            get { return _transferRelInfo; }
            set { _transferRelInfo = value; }
        }

        /// <summary>
        /// 是否审核
        /// </summary>
        public string isCheck
        {
            // Free-text flag; unset reads as "", which matches no non-empty marker a caller
            // compares against.
            get { return !string.IsNullOrEmpty(_isCheck) ? _isCheck : ""; }
            set { _isCheck = value; }
        }

        /// <summary>
        /// 备案/划转文件
        /// </summary>
        public string transferRecordFile
        {
            // Document text paired by convention with transferRecordFileSymbol; neither is derived
            // from the other.
            get { return !string.IsNullOrEmpty(_transferRecordFile) ? _transferRecordFile : ""; }
            set { _transferRecordFile = value; }
        }

        /// <summary>
        /// 账面净值
        /// </summary>
        public string transferWorth
        {
            // Money value held as text; it is neither compared with transferAssessedvalue nor
            // parsed here. The "" returned for an unset value must be handled before numeric
            // conversion, since decimal.Parse("") throws a FormatException.
            get { return !string.IsNullOrEmpty(_transferWorth) ? _transferWorth : ""; }
            set { _transferWorth = value; }
        }

        /// <summary>
        /// 申请批复文件
        /// </summary>
        public string transferAskFile
        {
            get { return !string.IsNullOrEmpty(_transferAskFile) ? _transferAskFile : ""; }
            set { _transferAskFile = value; }
        }

        /// <summary>
        /// 编号
        /// </summary>
        public string transferID
        {
            get { return !string.IsNullOrEmpty(_transferID) ? _transferID : ""; }
            set { _transferID = value; }
        }

        /// <summary>
        /// 名称
        /// </summary>
        public string transferName
        {
            get { return !string.IsNullOrEmpty(_transferName) ? _transferName : ""; }
            set { _transferName = value; }
        }

        /// <summary>
        /// 备注
        /// </summary>
        public string transferMemo
        {
            get { return !string.IsNullOrEmpty(_transferMemo) ? _transferMemo : ""; }
            set { _transferMemo = value; }
        }

        /// <summary>
        /// 开始日期
        /// </summary>
        public string transferStartDt
        {
            // Date held as unformatted text; no parsing, range or ordering rule is applied.
            get { return !string.IsNullOrEmpty(_transferStartDt) ? _transferStartDt : ""; }
            set { _transferStartDt = value; }
        }

        /// <summary>
        /// 申请人Id
        /// </summary>
        public string transferUserId
        {
            // Held apart from transferUserName; changing the Id does not refresh the name.
            get { return !string.IsNullOrEmpty(_transferUserId) ? _transferUserId : ""; }
            set { _transferUserId = value; }
        }

        /// <summary>
        /// 申请人
        /// </summary>
        public string transferUserName
        {
            get { return !string.IsNullOrEmpty(_transferUserName) ? _transferUserName : ""; }
            set { _transferUserName = value; }
        }

        /// <summary>
        /// 流程Id
        /// </summary>
        public string transferWFlowId
        {
            // Only stored and returned; this class starts or reads no workflow itself.
            get { return !string.IsNullOrEmpty(_transferWFlowId) ? _transferWFlowId : ""; }
            set { _transferWFlowId = value; }
        }

        /// <summary>
        /// 单号
        /// </summary>
        public string transferCode
        {
            get { return !string.IsNullOrEmpty(_transferCode) ? _transferCode : ""; }
            set { _transferCode = value; }
        }

        /// <summary>
        /// 部门Id
        /// </summary>
        public string transferDeptID
        {
            // Independent of transferDeptName; each must be assigned on its own.
            get { return !string.IsNullOrEmpty(_transferDeptID) ? _transferDeptID : ""; }
            set { _transferDeptID = value; }
        }

        /// <summary>
        /// 部门名称
        /// </summary>
        public string transferDeptName
        {
            get { return !string.IsNullOrEmpty(_transferDeptName) ? _transferDeptName : ""; }
            set { _transferDeptName = value; }
        }

        /// <summary>
        /// 附件
        /// </summary>
        public string transferFile
        {
            // Text only; the class never reads or checks any file named here.
            get { return !string.IsNullOrEmpty(_transferFile) ? _transferFile : ""; }
            set { _transferFile = value; }
        }

        /// <summary>
        /// 权属类别代码
        /// </summary>
        public string transferTypeCode
        {
            // transferTypeCode and transferTypeName are set independently; assigning the code
            // never fills in the name.
            get { return !string.IsNullOrEmpty(_transferTypeCode) ? _transferTypeCode : ""; }
            set { _transferTypeCode = value; }
        }

        /// <summary>
        /// 权属类别
        /// </summary>
        public string transferTypeName
        {
            get { return !string.IsNullOrEmpty(_transferTypeName) ? _transferTypeName : ""; }
            set { _transferTypeName = value; }
        }

        /// <summary>
        /// 评估值
        /// </summary>
        public string transferAssessedvalue
        {
            // Unparsed text. Unset gives "" rather than "0", so summing values needs an explicit
            // default.
            get { return !string.IsNullOrEmpty(_transferAssessedvalue) ? _transferAssessedvalue : ""; }
            set { _transferAssessedvalue = value; }
        }
        /// <summary>
        /// 预留1
        /// </summary>
        public string transferStandby1
        {
            // transferStandby1 to transferStandby3 behave like every other string property here:
            // stored as given and read back as "" when null or empty.
            get { return !string.IsNullOrEmpty(_transferStandby1) ? _transferStandby1 : ""; }
            set { _transferStandby1 = value; }
        }
        /// <summary>
        /// 预留2
        /// </summary>
        public string transferStandby2
        {
            get { return !string.IsNullOrEmpty(_transferStandby2) ? _transferStandby2 : ""; }
            set { _transferStandby2 = value; }
        }
        /// <summary>
        /// 预留3
        /// </summary>
        public string transferStandby3
        {
            get { return !string.IsNullOrEmpty(_transferStandby3) ? _transferStandby3 : ""; }
            set { _transferStandby3 = value; }
        }
       
       
        /// <summary>
        /// The str-prefixed strings follow the same field-above-property layout; str220 is the
        /// first here, and only str290 has a Name companion.
        /// </summary>
        private string _str220;
        /// <summary>
        /// 预留字段4
        /// </summary>
        public string str220
        {
            get { return !string.IsNullOrEmpty(_str220) ? _str220 : ""; }
            set { _str220 = value; }
        }
        private string _str230;
        /// <summary>
        /// 预留字段5
        /// </summary>
        public string str230
        {
            get { return !string.IsNullOrEmpty(_str230) ? _str230 : ""; }
            set { _str230 = value; }
        }
        private string _str240;
        /// <summary>
        /// 预留字段6
        /// </summary>
        public string str240
        {
            get { return !string.IsNullOrEmpty(_str240) ? _str240 : ""; }
            set { _str240 = value; }
        }
        private string _str250;
        /// <summary>
        /// 预留字段7
        /// </summary>
        public string str250
        {
            get { return !string.IsNullOrEmpty(_str250) ? _str250 : ""; }
            set { _str250 = value; }
        }
        private string _str260;
        /// <summary>
        /// 预留字段8
        /// </summary>
        public string str260
        {
            get { return !string.IsNullOrEmpty(_str260) ? _str260 : ""; }
            set { _str260 = value; }
        }
        private string _str270;
        /// <summary>
        /// 预留字段9
        /// </summary>
        public string str270
        {
            get { return !string.IsNullOrEmpty(_str270) ? _str270 : ""; }
            set { _str270 = value; }
        }
        private string _str280;
        /// <summary>
        /// 预留字段10
        /// </summary>
        public string str280
        {
            get { return !string.IsNullOrEmpty(_str280) ? _str280 : ""; }
            set { _str280 = value; }
        }
        private string _str290;
        /// <summary>
        /// 预留字段11
        /// </summary>
        public string str290
        {
            get { return !string.IsNullOrEmpty(_str290) ? _str290 : ""; }
            set { _str290 = value; }
        }

        private string _str290Name;
        /// <summary>
        /// 预留字段11
        /// </summary>
        public string str290Name
        {
            // Independent of str290; writing either leaves the other unchanged.
            get { return !string.IsNullOrEmpty(_str290Name) ? _str290Name : ""; }
            set { _str290Name = value; }
        }
        
        private string _str300;
        /// <summary>
        /// 预留字段12
        /// </summary>
        public string str300
        {
            // Last property; it follows the same pattern, so it never returns null.
            get { return !string.IsNullOrEmpty(_str300) ? _str300 : ""; }
            set { _str300 = value; }
        }
    }
}
