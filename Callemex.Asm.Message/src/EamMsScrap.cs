/*
 * Carries one scrap record as a message: who applied and from which department, when and why, its
 * status, attached application and meeting-record file references, the scrap type and way,
 * transfer and revocation marks, and a list of detail rows. Each string property stores its value
 * in a private field, and its getter returns "" in place of null or empty, so these properties
 * never hand out null. The detail list is an auto-property without that substitution and stays
 * null until assigned. The properties are independent: setting a code does not fill in its name.
 */
using System.Collections.Generic;
namespace Callemex.Asm.Message
{
    /// <summary>
    /// 报废消息体
    /// </summary>
    public class EamMsScrap
    {
        #region Model
        /// <summary>
        /// Every field is a string, including those whose names suggest numbers, so numeric values
        /// arrive as text and are not range-checked here.
        /// </summary>
        private string _scrapRecId;
        private string _scrapReason;
        private string _scrapMemo;
        private string _scrapDt;
        private string _scrapStatus;
        private string _scrapStatusName;
        private string _scrapUserName;
        private string _scrapCode;
        private string _scrapDeptName;
        private string _applyFileName;
        private string _applyFileCode;
        private string _recordFileName;
        private string _scrapType;
        /// <summary>
        /// _string170 backs the public scrapWay property, while scrapWayName has its own field; the
        /// two are not linked.
        /// </summary>
        private string _string170;
        private string _scrapWayName;
        private string _scrapUserId;
        private string _scrapDeptId;
        /// <summary>
        /// _string140, _int230 and _int240 are exposed under the same names, so their meaning comes
        /// only from the property summaries below.
        /// </summary>
        private string _string140;
        private string _int230;
        private string _int240;
        private string _string180;
        private string _string190;
        private string _string200;
        #region 属性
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
            get { return !string.IsNullOrEmpty(_scrapDt) ? _scrapDt : ""; }
        }
        /// <summary>
        /// 报废状态
        /// </summary>
        public string scrapStatus
        {
            set { _scrapStatus = value; }
            // The status code and its display name in scrapStatusName are separate fields; a
            // caller changing the status must also set the name, or the two will disagree.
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
        /// 报废人姓名
        /// </summary>
        public string scrapUserName
        {
            set { _scrapUserName = value; }
            get { return !string.IsNullOrEmpty(_scrapUserName) ? _scrapUserName : ""; }
        }
        /// <summary>
        /// 部门名称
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
        /// 申请表附件名称
        /// </summary>
        public string applyFileName
        {
            set { _applyFileName = value; }
            // The attachment name and code are independent; a name can be present while the code
            // reads "", for example when only applyFileName was set.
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
        /// 报废管理类型(2014-09-11|商品房,安置房,旧房)
        /// </summary>
        public string scrapType
        {
            set { _scrapType = value; }
            // The type is free text; the kinds listed in the summary are not enforced by this
            // getter or setter.
            get { return !string.IsNullOrEmpty(_scrapType) ? _scrapType : ""; }
        }
        /// <summary>
        /// 报废方式
        /// </summary>
        public string scrapWay
        {
            // Stored in _string170 rather than in a field named after the property.
            set { _string170 = value; }
            get { return !string.IsNullOrEmpty(_string170) ? _string170 : ""; }
        }
        /// <summary>
        /// 报废方式名称
        /// </summary>
        public string scrapWayName
        {
            set { _scrapWayName = value; }
            get { return !string.IsNullOrEmpty(_scrapWayName) ? _scrapWayName : ""; }
        }
        /// <summary>
        /// 申请人ID
        /// </summary>
        public string scrapUserId
        {
            set { _scrapUserId = value; }
            get { return !string.IsNullOrEmpty(_scrapUserId) ? _scrapUserId : ""; }
        }
        /// <summary>
        /// 申请部门ID
        /// </summary>
        public string scrapDeptId
        {
            set { _scrapDeptId = value; }
            get { return !string.IsNullOrEmpty(_scrapDeptId) ? _scrapDeptId : ""; }
        }
        /// <summary>
        /// 城市材料名称(2014-09-11|固定)
        /// </summary>
        public string string140
        {
            set { _string140 = value; }
            get { return !string.IsNullOrEmpty(_string140) ? _string140 : ""; }
        }
        /// <summary>
        /// 保留数字(2014-09-11|住宅)
        /// </summary>
        public string int230
        {
            // Kept as a string despite the int prefix, so "12" and "012" are stored and returned
            // exactly as given.
            set { _int230 = value; }
            get { return !string.IsNullOrEmpty(_int230) ? _int230 : ""; }
        }
        /// <summary>
        /// 保留数字(2014-09-11|办公)
        /// </summary>
        public string int240
        {
            set { _int240 = value; }
            get { return !string.IsNullOrEmpty(_int240) ? _int240 : ""; }
        }
        /// <summary>
        /// 报废过户标记
        /// </summary>
        public string string180
        {
            set { _string180 = value; }
            get { return !string.IsNullOrEmpty(_string180) ? _string180 : ""; }
        }
        /// <summary>
        /// 报废撤销标记
        /// </summary>
        public string string190
        {
            // The revocation mark and its reason in string200 are set separately; nothing here
            // requires a reason when the mark is set.
            set { _string190 = value; }
            get { return !string.IsNullOrEmpty(_string190) ? _string190 : ""; }
        }
        /// <summary>
        /// 报废撤销原因
        /// </summary>
        public string string200
        {
            set { _string200 = value; }
            // As with every string property here, setting null and reading back gives "", so a
            // caller cannot tell an unset reason from one cleared to empty.
            get { return !string.IsNullOrEmpty(_string200) ? _string200 : ""; }
        }
        /// <summary>
        /// 明细字段
        /// </summary>
        public List<EamMsScrapRel> EamMsScrapRel { get; set; }
        #endregion
        #endregion Model
    }
}
