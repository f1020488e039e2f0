/*
 * Describes a clear order as a message built on MsAssetBase: ordering department and person, time,
 * remarks, order and workflow numbers, state, finance period, posting state, approver, handler,
 * reserved and dictionary slots, category codes with names, modifier details, a check flag and one
 * related persistence model. Each string property stores its setter value in a private field, and
 * its getter returns "" whenever that field is null or empty. msClearRel is returned as stored and
 * can be null. No property validates its value or updates another, so related IDs and names stay
 * consistent only if the caller sets them together.
 */
namespace Callemex.Asm.Message.clear
{
    /// <summary>
    /// 清退对象(请参考《EAM_PARAM接口信息》表86个字段)
    /// </summary>
    public class MsClear : MsAssetBase
    {
        #region Model
        /// <summary>
        /// Every field is a string except _msClearRel; their default null values surface as ""
        /// through the getters.
        /// </summary>
        private string _clearOrderId;
        private string _clearDeptId;
        private string _clearDeptName;
        private string _clearPersonId;
        private string _clearPersonName;
        private string _clearTime;
        private string _clearRemark;
        private string _clearCode;
        private string _workFlowId;
        private string _clearState;
        private string _clearStateName;
        /// <summary>
        /// _financeTerm and _InZhangState carry the finance period and posting state as text, with
        /// no check that they match each other.
        /// </summary>
        private string _financeTerm;
        private string _InZhangState;
        /// <summary>
        /// _piZhunRen holds the approver ID and _piZhunDate the approval time; there is no
        /// approver-name field in this class.
        /// </summary>
        private string _piZhunRen;
        private string _piZhunDate;
        /// <summary>
        /// The handler ID, name, department ID and department name are four separate fields, kept
        /// in step only by the caller.
        /// </summary>
        private string _jingbanRenID;
        private string _jingbanRenName;
        private string _jingbanDetpID;
        private string _jingbanDetpName;
        private string _string150;
        private string _string160;
        private string _string170;
        private string _string180;
        private string _string190;
        /// <summary>
        /// _int200 and _int200Name form a code-and-name pair, like the category pairs further down.
        /// </summary>
        private string _int200;
        private string _int200Name;
        private string _int210;
        private string _int220;
        private string _int230;
        private string _int240;
        /// <summary>
        /// _dictionary1 to _dictionary5 hold dictionary values as text; the class does not resolve
        /// them against any list.
        /// </summary>
        private string _dictionary1;
        private string _dictionary2;
        private string _dictionary3;
        private string _dictionary4;
        private string _dictionary5;
        private string _categoryCode1;
        private string _categoryCode1Name;
        private string _categoryCode2;
        private string _categoryCode2Name;
        private string _modifyPersonId;
        private string _modifyPersonName;
        private string _modifyTime;
        private string _isCheck;
        /// <summary>
        /// An object reference rather than a string, so it does not get the "" default.
        /// </summary>
        private MsClearRel _msClearRel;
        #region 属性

        /// <summary>
        /// 清退单ID
        /// </summary>
        public string clearOrderId
        {
            set { _clearOrderId = value; }
            // The order ID is text; a blank ID reads as "", so callers checking whether an order
            // exists should test for "" rather than null.
            get { return !string.IsNullOrEmpty(_clearOrderId)?_clearOrderId:""; }
        }
        /// <summary>
        /// 清退部门ID (对应acfa_OrgnizationStructure表的b1a账户部门的财务部门)
        /// </summary>
        public string clearDeptId
        {
            set { _clearDeptId = value; }
            // The department ID is free text; nothing here looks it up or checks that
            // clearDeptName belongs to it.
            get { return !string.IsNullOrEmpty(_clearDeptId)?_clearDeptId:""; }
        }
        /// <summary>
        /// 清退部门名称
        /// </summary>
        public string clearDeptName
        {
            set { _clearDeptName = value; }
            get { return !string.IsNullOrEmpty(_clearDeptName)?_clearDeptName:""; }
        }
        /// <summary>
        /// 清退人ID
        /// </summary>
        public string clearPersonId
        {
            set { _clearPersonId = value; }
            get { return !string.IsNullOrEmpty(_clearPersonId)?_clearPersonId:""; }
        }
        /// <summary>
        /// 清退人姓名
        /// </summary>
        public string clearPersonName
        {
            set { _clearPersonName = value; }
            get { return !string.IsNullOrEmpty(_clearPersonName)?_clearPersonName:""; }
        }
        /// <summary>
        /// 清退时间
        /// </summary>
        public string clearTime
        {
            set { _clearTime = value; }
            // The time is not parsed; for instance, a setter value of "" comes back as "", and a
            // setter value of " " comes back as " ".
            get { return !string.IsNullOrEmpty(_clearTime)?_clearTime:""; }
        }
        /// <summary>
        /// 清退说明
        /// </summary>
        public string clearRemark
        {
            set { _clearRemark = value; }
            get { return !string.IsNullOrEmpty(_clearRemark)?_clearRemark:""; }
        }
        /// <summary>
        /// 单据号
        /// </summary>
        public string clearCode
        {
            set { _clearCode = value; }
            get { return !string.IsNullOrEmpty(_clearCode)?_clearCode:""; }
        }
        /// <summary>
        /// 流程单号
        /// </summary>
        public string workFlowId
        {
            set { _workFlowId = value; }
            // The workflow number is stored as given and is not tied to clearState.
            get { return !string.IsNullOrEmpty(_workFlowId)?_workFlowId:""; }
        }
        /// <summary>
        /// 清退单状态
        /// </summary>
        public string clearState
        {
            set { _clearState = value; }
            // The state code; clearStateName holds its name separately and is not derived from it.
            get { return !string.IsNullOrEmpty(_clearState)?_clearState:""; }
        }
        /// <summary>
        /// 清退单状态名称
        /// </summary>
        public string clearStateName
        {
            set { _clearStateName = value; }
            get { return !string.IsNullOrEmpty(_clearStateName)?_clearStateName:""; }
        }
        /// <summary>
        /// 财务期间
        /// </summary>
        public string financeTerm
        {
            set { _financeTerm = value; }
            // The finance period text is returned unchanged, so its format is whatever the sender
            // used.
            get { return !string.IsNullOrEmpty(_financeTerm)?_financeTerm:""; }
        }
        /// <summary>
        /// 入账状态
        /// </summary>
        public string InZhangState
        {
            set { _InZhangState = value; }
            // The posting state is text; financeTerm is not consulted when it is read or written.
            get { return !string.IsNullOrEmpty(_InZhangState)?_InZhangState:""; }
        }
        /// <summary>
        /// 批准人id
        /// </summary>
        public string piZhunRen
        {
            set { _piZhunRen = value; }
            // This is the approver ID only; pairing it with piZhunDate is left to the caller.
            get { return !string.IsNullOrEmpty(_piZhunRen)?_piZhunRen:""; }
        }
        /// <summary>
        /// 批准时间
        /// </summary>
        public string piZhunDate
        {
            set { _piZhunDate = value; }
            get { return !string.IsNullOrEmpty(_piZhunDate)?_piZhunDate:""; }
        }
        /// <summary>
        /// 经办人ID
        /// </summary>
        public string jingbanRenID
        {
            set { _jingbanRenID = value; }
            get { return !string.IsNullOrEmpty(_jingbanRenID)?_jingbanRenID:""; }
        }
        /// <summary>
        /// 经办人姓名
        /// </summary>
        public string jingbanRenName
        {
            set { _jingbanRenName = value; }
            // The handler name comes from the caller; it is not looked up from jingbanRenID.
            get { return !string.IsNullOrEmpty(_jingbanRenName)?_jingbanRenName:""; }
        }
        /// <summary>
        /// 经办人部门ID
        /// </summary>
        public string jingbanDetpID
        {
            set { _jingbanDetpID = value; }
            // The handler's department ID, independent of jingbanRenID and jingbanDetpName.
            get { return !string.IsNullOrEmpty(_jingbanDetpID)?_jingbanDetpID:""; }
        }
        /// <summary>
        /// 经办人部门名称
        /// </summary>
        public string jingbanDetpName
        {
            set { _jingbanDetpName = value; }
            get { return !string.IsNullOrEmpty(_jingbanDetpName)?_jingbanDetpName:""; }
        }
        /// <summary>
        /// 保留字;2014-07-03|弃用
        /// </summary>
        public string string150
        {
            set { _string150 = value; }
            // The reserved text slots string150 to string190 share the same getter behaviour and
            // carry no meaning within this class.
            get { return !string.IsNullOrEmpty(_string150)?_string150:""; }
        }
        /// <summary>
        /// 保留字
        /// </summary>
        public string string160
        {
            set { _string160 = value; }
            get { return !string.IsNullOrEmpty(_string160)?_string160:""; }
        }
        /// <summary>
        /// 保留字
        /// </summary>
        public string string170
        {
            set { _string170 = value; }
            get { return !string.IsNullOrEmpty(_string170)?_string170:""; }
        }
        /// <summary>
        /// 保留字
        /// </summary>
        public string string180
        {
            set { _string180 = value; }
            get { return !string.IsNullOrEmpty(_string180)?_string180:""; }
        }
        /// <summary>
        /// 保留字
        /// </summary>
        public string string190
        {
            set { _string190 = value; }
            get { return !string.IsNullOrEmpty(_string190)?_string190:""; }
        }
        /// <summary>
        /// 保留字;2014-07-03|弃用
        /// </summary>
        public string int200
        {
            set { _int200 = value; }
            // The code half of the int200/int200Name pair, held as text even though it is named
            // int.
            get { return !string.IsNullOrEmpty(_int200) ? _int200 : ""; }
        }
        /// <summary>
        /// 保留字
        /// </summary>
        public string int200Name
        {
            set { _int200Name = value; }
            get { return !string.IsNullOrEmpty(_int200Name)?_int200Name:""; }
        }
        /// <summary>
        /// 保留数字(2014-09-12 增加)
        /// </summary>
        public string int210
        {
            set { _int210 = value; }
            // The reserved number slots int210 to int240 are strings, so "5" and " 5" are distinct
            // values.
            get { return !string.IsNullOrEmpty(_int210)?_int210:""; }
        }
        /// <summary>
        /// 保留字
        /// </summary>
        public string int220
        {
            set { _int220 = value; }
            get { return !string.IsNullOrEmpty(_int220)?_int220:""; }
        }
        /// <summary>
        /// 保留字
        /// </summary>
        public string int230
        {
            set { _int230 = value; }
            get { return !string.IsNullOrEmpty(_int230)?_int230:""; }
        }
        /// <summary>
        /// 保留字
        /// </summary>
        public string int240
        {
            set { _int240 = value; }
            get { return !string.IsNullOrEmpty(_int240)?_int240:""; }
        }
        /// <summary>
        /// 立项方式
        /// </summary>
        public string dictionary1
        {
            set { _dictionary1 = value; }
            // The dictionary slots dictionary1 to dictionary5 are stored raw; each returns "" when
            // unset, so an empty selection and a missing one look the same.
            get { return !string.IsNullOrEmpty(_dictionary1)?_dictionary1:""; }
        }
        /// <summary>
        /// 事权
        /// </summary>
        public string dictionary2
        {
            set { _dictionary2 = value; }
            get { return !string.IsNullOrEmpty(_dictionary2)?_dictionary2:""; }
        }
        /// <summary>
        /// 配置
        /// </summary>
        public string dictionary3
        {
            set { _dictionary3 = value; }
            get { return !string.IsNullOrEmpty(_dictionary3)?_dictionary3:""; }
        }
        /// <summary>
        /// 申请人职衔
        /// </summary>
        public string dictionary4
        {
            set { _dictionary4 = value; }
            get { return !string.IsNullOrEmpty(_dictionary4)?_dictionary4:""; }
        }
        /// <summary>
        /// 申请人职务
        /// </summary>
        public string dictionary5
        {
            set { _dictionary5 = value; }
            get { return !string.IsNullOrEmpty(_dictionary5)?_dictionary5:""; }
        }
        /// <summary>
        /// 保留分类值（性质）
        /// </summary>
        public string categoryCode1
        {
            set { _categoryCode1 = value; }
            // The category code; categoryCode1Name must be set separately if a display name is
            // wanted.
            get { return !string.IsNullOrEmpty(_categoryCode1)?_categoryCode1:""; }
        }
        /// <summary>
        /// 保留分类值（性质）名称
        /// </summary>
        public string categoryCode1Name
        {
            set { _categoryCode1Name = value; }
            get { return !string.IsNullOrEmpty(_categoryCode1Name)?_categoryCode1Name:""; }
        }
        /// <summary>
        /// 保留分类值（状况）
        /// </summary>
        public string categoryCode2
        {
            set { _categoryCode2 = value; }
            // The same code-and-name split as categoryCode1, here with categoryCode2Name.
            get { return !string.IsNullOrEmpty(_categoryCode2)?_categoryCode2:""; }
        }
        /// <summary>
        /// 保留分类值（状况）名称
        /// </summary>
        public string categoryCode2Name
        {
            set { _categoryCode2Name = value; }
            get { return !string.IsNullOrEmpty(_categoryCode2Name)?_categoryCode2Name:""; }
        }
        /// <summary>
        /// 单据修改人Id
        /// </summary>
        public string modifyPersonId
        {
            set { _modifyPersonId = value; }
            // The modifier ID, name and time change only when a caller sets them; changing another
            // property does not touch them.
            get { return !string.IsNullOrEmpty(_modifyPersonId)?_modifyPersonId:""; }
        }
        /// <summary>
        /// 单据修改人姓名
        /// </summary>
        public string modifyPersonName
        {
            set { _modifyPersonName = value; }
            get { return !string.IsNullOrEmpty(_modifyPersonName)?_modifyPersonName:""; }
        }
        /// <summary>
        /// 单据修改时间
        /// </summary>
        public string modifyTime
        {
            set { _modifyTime = value; }
            // The modification time is text and is not compared with clearTime or piZhunDate.
            get { return !string.IsNullOrEmpty(_modifyTime)?_modifyTime:""; }
        }
        /// <summary>
        /// 是否是需核查资产
        /// </summary>
        public string isCheck
        {
            set { _isCheck = value; }
            // The check flag is kept as text, so its truth value depends on the sender's
            // convention, not on any bool conversion here.
            get { return !string.IsNullOrEmpty(_isCheck) ? _isCheck : ""; }
        }
        /// <summary>
        /// 持久化数据模型
        /// </summary>
        public MsClearRel msClearRel
        {
            // Returned as stored, so it is null until a MsClearRel is assigned; callers must check
            // it before reading its members.
            get { return _msClearRel; }
            set { _msClearRel = value; }
        }
        #endregion
        #endregion Model
    }
}
