/*
 * Describes a scrap request as a message built on MsAssetBase: applicant and department, reason,
 * dates, status, current workflow, proof-document check, attachment references, scrap type,
 * reserved text, numeric and category slots, last-modifier details, and one related persistence
 * model. Every string property keeps its setter value in a private field and returns "" from the
 * getter whenever that field is null or empty. The related model scrapRel is the one property
 * returned as stored, so it can be null. Nothing in the class validates or cross-checks values;
 * each property is read and written on its own.
 */
namespace Callemex.Asm.Message
{
    /// <summary>
    /// 报废消息体(请参考《EAM_PARAM接口信息》表86个字段)
    /// </summary>
    public class MsScrap : MsAssetBase
    {
        #region Model
        /// <summary>
        /// Fields default to null; the string getters never expose that null, but the scrapRel
        /// field is handed back as it is.
        /// </summary>
        private string _scrapRecId;
        private string _scrapReason;
        private string _scrapMemo;
        private string _scrapDt;
        private string _scrapStatus;
        private string _scrapStatusName;
        private string _scrapUserId;
        private string _scrapUserName;
        private string _scrapCode;
        /// <summary>
        /// _scrapCheck and _scrapCheckId record whether a proof document is issued and by whom;
        /// they are set independently, so a check value without an issuer ID is possible.
        /// </summary>
        private string _scrapCheck;
        private string _scrapCheckId;
        /// <summary>
        /// _currWfmId holds the current workflow number as text; this class never advances or
        /// clears it.
        /// </summary>
        private string _currWfmId;
        private string _scrapDeptId;
        private string _scrapDeptName;
        private string _applyFileName;
        private string _applyFileCode;
        private string _recordFileName;
        private string _recordFileCode;
        private string _scrapType;
        /// <summary>
        /// The reserved slots string140 to string210, int220 to int260 and the category pairs all
        /// follow the same null-to-"" getter pattern and hold text whatever their prefixes.
        /// </summary>
        private string _string140;
        private string _string150;
        private string _string160;
        private string _string170;
        private string _string180;
        private string _string190;
        private string _string200;
        private string _string210;
        private string _int220;
        private string _int220Name;
        private string _int230;
        private string _int240;
        private string _int250;
        private string _int260;
        private string _category270;
        private string _category280;
        private string _categoryName270;
        private string _categoryName280;
        private string _modifyUserId;
        private string _modifyUserName;
        private string _modifyDate;
        /// <summary>
        /// Unlike every other field, this is an object reference with no default substitution.
        /// </summary>
        private MsScrapRel _scrapRel;
        #region 属性
        /// <summary>
        /// 是否核发证明文件
        /// </summary>
        public string scrapCheck
        {
            set { _scrapCheck = value; }
            // The value is kept as text, so a check flag such as "1" or "true" is stored as given
            // and not normalised.
            get { return !string.IsNullOrEmpty(_scrapCheck) ? _scrapCheck : ""; }
        }
        /// <summary>
        /// 核发证明文件者
        /// </summary>
        public string scrapCheckId
        {
            set { _scrapCheckId = value; }
            get { return !string.IsNullOrEmpty(_scrapCheckId) ? _scrapCheckId : ""; }
        }
        /// <summary>
        /// 报废记录ID
        /// </summary>
        public string scrapRecId
        {
            set { _scrapRecId = value; }
            get { return !string.IsNullOrEmpty(_scrapRecId) ? _scrapRecId : ""; }
        }
        /// <summary>
        /// 报废理由
        /// </summary>
        public string scrapReason
        {
            set { _scrapReason = value; }
            // The reason is kept verbatim, including leading or trailing spaces, since only null
            // and "" are replaced.
            get { return !string.IsNullOrEmpty(_scrapReason) ? _scrapReason : ""; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string scrapMemo
        {
            set { _scrapMemo = value; }
            get { return !string.IsNullOrEmpty(_scrapMemo) ? _scrapMemo : ""; }
        }
        /// <summary>
        /// 报废时间
        /// </summary>
        public string scrapDt
        {
            set { _scrapDt = value; }
            // The scrap time is kept as text; an unset time reads as "" rather than as a default
            // date.
            get { return !string.IsNullOrEmpty(_scrapDt) ? _scrapDt : ""; }
        }
        /// <summary>
        /// 报废人ID
        /// </summary>
        public string scrapUserId
        {
            set { _scrapUserId = value; }
            get { return !string.IsNullOrEmpty(_scrapUserId) ? _scrapUserId : ""; }
        }
        /// <summary>
        /// 报废状态
        /// </summary>
        public string scrapStatus
        {
            set { _scrapStatus = value; }
            // This holds the status code only; scrapStatusName is a separate field, so updating
            // one does not update the other.
            get { return !string.IsNullOrEmpty(_scrapStatus) ? _scrapStatus : ""; }
        }
        /// <summary>
        /// 报废状态名称
        /// </summary>
        public string scrapStatusName
        {
            set { _scrapStatusName = value; }
            get { return !string.IsNullOrEmpty(_scrapStatusName) ? _scrapStatusName : ""; }
        }
        /// <summary>
        /// 申请人姓名
        /// </summary>
        public string scrapUserName
        {
            set { _scrapUserName = value; }
            // The applicant name is separate from scrapUserId; a message can carry a name with an
            // empty ID, which reads as "".
            get { return !string.IsNullOrEmpty(_scrapUserName) ? _scrapUserName : ""; }
        }
        /// <summary>
        /// 申请人部门ID
        /// </summary>
        public string scrapDeptId
        {
            set { _scrapDeptId = value; }
            // The department ID and scrapDeptName are independent fields.
            get { return !string.IsNullOrEmpty(_scrapDeptId) ? _scrapDeptId : ""; }
        }
        /// <summary>
        /// 申请人部门名称
        /// </summary>
        public string scrapDeptName
        {
            set { _scrapDeptName = value; }
            get { return !string.IsNullOrEmpty(_scrapDeptName) ? _scrapDeptName : ""; }
        }
        /// <summary>
        /// 报废单单号
        /// </summary>
        public string scrapCode
        {
            set { _scrapCode = value; }
            get { return !string.IsNullOrEmpty(_scrapCode) ? _scrapCode : ""; }
        }
        /// <summary>
        /// 当前工作流编号
        /// </summary>
        public string currWfmId
        {
            set { _currWfmId = value; }
            // Returns "" when no workflow number was set, so callers testing for absence should
            // compare with "", not null.
            get { return !string.IsNullOrEmpty(_currWfmId) ? _currWfmId : ""; }
        }
        /// <summary>
        /// 申请表附件名称
        /// </summary>
        public string applyFileName
        {
            set { _applyFileName = value; }
            get { return !string.IsNullOrEmpty(_applyFileName) ? _applyFileName : ""; }
        }
        /// <summary>
        /// 申请表附件编号
        /// </summary>
        public string applyFileCode
        {
            set { _applyFileCode = value; }
            get { return !string.IsNullOrEmpty(_applyFileCode) ? _applyFileCode : ""; }
        }
        /// <summary>
        /// 会议记录附件名称
        /// </summary>
        public string recordFileName
        {
            set { _recordFileName = value; }
            get { return !string.IsNullOrEmpty(_recordFileName) ? _recordFileName : ""; }
        }
        /// <summary>
        /// 会议记录附件编码
        /// </summary>
        public string recordFileCode
        {
            set { _recordFileCode = value; }
            // Pairs with recordFileName; each is set on its own, and either can read as "" while
            // the other has a value.
            get { return !string.IsNullOrEmpty(_recordFileCode) ? _recordFileCode : ""; }
        }
        /// <summary>
        /// 报废管理类型(2014-09-11|商品房,安置房,旧房)
        /// </summary>
        public string scrapType
        {
            set { _scrapType = value; }
            // The type is free text; the kinds listed in the summary are not checked.
            get { return !string.IsNullOrEmpty(_scrapType) ? _scrapType : ""; }
        }
        /// <summary>
        /// 保留字(2014-09-11|固)
        /// </summary>
        public string string140
        {
            set { _string140 = value; }
            get { return !string.IsNullOrEmpty(_string140) ? _string140 : ""; }
        }
        /// <summary>
        /// 保留字
        /// </summary>
        public string string150
        {
            set { _string150 = value; }
            get { return !string.IsNullOrEmpty(_string150) ? _string150 : ""; }
        }
        /// <summary>
        /// 保留字
        /// </summary>
        public string string160
        {
            set { _string160 = value; }
            get { return !string.IsNullOrEmpty(_string160) ? _string160 : ""; }
        }
        /// <summary>
        /// 保留字
        /// </summary>
        public string string170
        {
            set { _string170 = value; }
            get { return !string.IsNullOrEmpty(_string170) ? _string170 : ""; }
        }
        /// <summary>
        /// 保留字
        /// </summary>
        public string string180
        {
            set { _string180 = value; }
            get { return !string.IsNullOrEmpty(_string180) ? _string180 : ""; }
        }
        /// <summary>
        /// 保留字
        /// </summary>
        public string string190
        {
            set { _string190 = value; }
            get { return !string.IsNullOrEmpty(_string190) ? _string190 : ""; }
        }
        /// <summary>
        /// 保留字
        /// </summary>
        public string string200
        {
            set { _string200 = value; }
            get { return !string.IsNullOrEmpty(_string200) ? _string200 : ""; }
        }
        /// <summary>
        /// 保留字
        /// </summary>
        public string string210
        {
            set { _string210 = value; }
            // The last of the reserved text slots string150 to string210, which are generic and
            // stored without interpretation.
            get { return !string.IsNullOrEmpty(_string210) ? _string210 : ""; }
        }
        /// <summary>
        /// 资产类型(2014-09-11|住宅,车库,办公)
        /// </summary>
        public string int220
        {
            set { _int220 = value; }
            // The asset type code; its display name is kept in int220Name and is not derived from
            // this value.
            get { return !string.IsNullOrEmpty(_int220) ? _int220 : ""; }
        }
        /// <summary>
        /// 资产类型名称(2014-09-16)
        /// </summary>
        public string int220Name
        {
            set { _int220Name = value; }
            // Holds the name for int220 as supplied; an empty int220 alongside a filled int220Name
            // is not prevented.
            get { return !string.IsNullOrEmpty(_int220Name) ? _int220Name : ""; }
        }
        /// <summary>
        /// 保留数字(2014-09-11|车库)
        /// </summary>
        public string int230
        {
            set { _int230 = value; }
            get { return !string.IsNullOrEmpty(_int230) ? _int230 : ""; }
        }
        /// <summary>
        /// 保留数字(2014-09-11|住宅)
        /// </summary>
        public string int240
        {
            set { _int240 = value; }
            get { return !string.IsNullOrEmpty(_int240) ? _int240 : ""; }
        }
        /// <summary>
        /// 保留数字(2014-09-11|办公)
        /// </summary>
        public string int250
        {
            set { _int250 = value; }
            // A numeric-sounding slot stored as text, so "0" and "" differ: "0" is returned as
            // "0", while "" or null is returned as "".
            get { return !string.IsNullOrEmpty(_int250) ? _int250 : ""; }
        }
        /// <summary>
        /// 保留数字
        /// </summary>
        public string int260
        {
            set { _int260 = value; }
            get { return !string.IsNullOrEmpty(_int260) ? _int260 : ""; }
        }
        /// <summary>
        /// 保留分类值（是否能完成过户或划拨）
        /// </summary>
        public string category270
        {
            set { _category270 = value; }
            // The category code; categoryName270 carries the matching name separately.
            get { return !string.IsNullOrEmpty(_category270) ? _category270 : ""; }
        }
        /// <summary>
        /// 保留分类值（是否能完成过户或划拨）
        /// </summary>
        public string categoryName270
        {
            set { _categoryName270 = value; }
            get { return !string.IsNullOrEmpty(_categoryName270) ? _categoryName270 : ""; }
        }
        /// <summary>
        /// 保留分类值（是否完成租赁合同撤销）
        /// </summary>
        public string category280
        {
            set { _category280 = value; }
            get { return !string.IsNullOrEmpty(_category280) ? _category280 : ""; }
        }
        /// <summary>
        /// 保留分类值（是否完成租赁合同撤销名称）
        /// </summary>
        public string categoryName280
        {
            set { _categoryName280 = value; }
            // The category names are not looked up from category270 and category280; a caller must
            // supply both the code and the name.
            get { return !string.IsNullOrEmpty(_categoryName280) ? _categoryName280 : ""; }
        }
        /// <summary>
        /// 申报记录修改人ID
        /// </summary>
        public string modifyUserId
        {
            set { _modifyUserId = value; }
            // The modifier ID, name and date form a group the caller must set together; none is
            // filled in automatically when another property changes.
            get { return !string.IsNullOrEmpty(_modifyUserId) ? _modifyUserId : ""; }
        }
        /// <summary>
        /// 申报记录修改人姓名
        /// </summary>
        public string modifyUserName
        {
            set { _modifyUserName = value; }
            get { return !string.IsNullOrEmpty(_modifyUserName) ? _modifyUserName : ""; }
        }
        /// <summary>
        /// 申报记录修改时间
        /// </summary>
        public string modifyDate
        {
            set { _modifyDate = value; }
            // The modification date is text with no parsing, so its format depends entirely on
            // whoever sets it.
            get { return !string.IsNullOrEmpty(_modifyDate) ? _modifyDate : ""; }
        }
        /// <summary>
        /// 持久化数据模型
        /// </summary>
        public MsScrapRel scrapRel
        {
            // Returned without the "" substitution used for strings, so this reads as null until a
            // MsScrapRel is assigned; callers should check it before using its members.
            get { return _scrapRel; }
            set { _scrapRel = value; }
        }
        #endregion
        #endregion Model
    }
}
