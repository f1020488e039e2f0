/*
 * Holds one acceptance-form record as strings: identifiers, people, departments, dates, states and
 * a block of spare columns, plus one MsChkAcceptRel value. Each string property turns null or
 * empty into "" on read and stores whatever it is given on write. The object can therefore be
 * built empty and filled field by field in any order. Id fields and their *Name partners are
 * separate values; the class never looks up a name from an id. Only msChkRel is returned without
 * an empty-string fallback.
 */
using System;

namespace Callemex.Asm.Message
{
    /// <summary>
    /// 验收单 [09017-06-11 20:55:52]
    /// </summary>
    public class MsChkAccept : MsAssetBase
    {
        #region Private Members

        /// <summary>
        /// Every backing field is null after the empty constructor runs, and no field must be set
        /// before another.
        /// </summary>
        private String _chkAcceptId;
        private String _chkAcceptDeptId;
        private String _chkAcceptUserId;
        /// <summary>
        /// Time and date fields are plain strings. No format is parsed or checked, so any text
        /// stored here reads back unchanged.
        /// </summary>
        private String _chkAcceptTime;
        private String _chkAcceptMeno;
        private String _chkAcceptCode;
        private String _workFlowId;
        /// <summary>
        /// The state is kept as a code string rather than an enum, so comparisons against it are
        /// string comparisons.
        /// </summary>
        private String _chkAcceptState;
        private String _accountingPeriod;//会计期间       
        private String _inAccountState;// 入账状态
        private String _approvedByUser;//审批人
        private String _approvalDate;//审批日期
        private String _useOfAssets;//资产用途
        private String _saveAddressId;//资产存放地点ID [09090-08-22 13:37:09]
        private String _manageDeptId;//管理部门
        private String _handlingUserId;//经办人
        private String _handlingDeptId;//经办部门

        /// <summary>
        /// The fields from here to _categoryCode340 form a generic block numbered by column. Their
        /// prefixes (string, int, dictionary, categoryCode) do not change their type, which is
        /// String for every one of them.
        /// </summary>
        private String _isCheck; //资产是否盘点 [09090-08-23 08:34:34]
        private String _string180; //备用字段 [09090-08-23 08:34:52]
        private String _string190;
        private String _string200;
        private String _string210;
        private String _string220;
        /// <summary>
        /// Despite the int prefix these hold text. A value of "5" comes back as the string "5", and
        /// an unset one comes back as "", never 0.
        /// </summary>
        private String _int230;
        private String _int240;
        private String _int250;
        private String _int260;
        private String _int270;
        /// <summary>
        /// Paired name for _int270, kept separately and not derived from it.
        /// </summary>
        private String _int270Name;
        private String _dictionary280; //字典 [09090-08-23 08:35:20]
        private String _dictionary290;
        private String _dictionary300;
        private String _dictionary310;
        private String _dictionary320;
        private String _categoryCode330; //分类标准 [09090-08-23 08:35:40]
        private String _categoryCode340;


        /// <summary>
        /// Modification stamps are carried as given; nothing here sets them when another property
        /// changes.
        /// </summary>
        private String _modifyUserId;
        private String _modifyUserName;
        private String _modifyDate;

        /// <summary>
        /// The only non-string field. Its property passes it through with no empty fallback.
        /// </summary>
        private MsChkAcceptRel _msChkRel;//项目信息；

        
        /// <summary>
        /// Display names that sit beside the id fields above. Each is set on its own, so an object
        /// can carry an id with an empty name, or the reverse.
        /// </summary>
        private String _chkAcceptDeptName;
        private String _chkAcceptUserName;//经办人
        private String _chkAcceptStateName; //验收单状态名称
        private String _saveAddressName; //资产存放地点名称 [09090-08-23 00:20:58]

        private String _manageDeptName; //管理部门名称 [09090-08-24 13:43:33]
        private String _handlingUserName; //经办人名称 [09090-08-24 13:44:04]
        private String _handlingDeptName; //经办部门名称 [09090-08-24 13:44:32]

        #endregion

        #region Constructors

        /// <summary>
        /// 验收单
        /// </summary>
        public MsChkAccept()
        {
        }
        #endregion //Constructors

        #region Public Properties
        public String chkAcceptId
        {
            // Read rule shared by every string property here: null or "" gives "", and any other
            // value, whitespace included, is returned as stored.
            get { return (!string.IsNullOrEmpty(_chkAcceptId)) ? _chkAcceptId : ""; }
            // Accepts null; a later read then yields "" rather than null.
            set { _chkAcceptId = value; }
        }

        public String chkAcceptDeptId
        {
            get { return (!string.IsNullOrEmpty(_chkAcceptDeptId)) ? _chkAcceptDeptId : ""; }
            set { _chkAcceptDeptId = value; }
        }

        public String chkAcceptUserId
        {
            get { return (!string.IsNullOrEmpty(_chkAcceptUserId)) ? _chkAcceptUserId : ""; }
            set { _chkAcceptUserId = value; }
        }

        public String chkAcceptTime
        {
            get { return (!string.IsNullOrEmpty(_chkAcceptTime)) ? _chkAcceptTime : ""; }
            set { _chkAcceptTime = value; }
        }

        public String chkAcceptMeno
        {
            get { return (!string.IsNullOrEmpty(_chkAcceptMeno)) ? _chkAcceptMeno : ""; }
            set { _chkAcceptMeno = value; }
        }

        public String chkAcceptCode
        {
            get { return (!string.IsNullOrEmpty(_chkAcceptCode)) ? _chkAcceptCode : ""; }
            set { _chkAcceptCode = value; }
        }

        public String workFlowId
        {
            get { return (!string.IsNullOrEmpty(_workFlowId)) ? _workFlowId : ""; }
            set { _workFlowId = value; }
        }

        /// <summary>
        /// [311:申报中,312:审批通过,313:审批不通过,314:暂存]
        /// </summary>
        public String chkAcceptState
        {
            // A state set to "312" reads back as "312". A never-set state reads back as "", which
            // matches none of the listed codes.
            get { return (!string.IsNullOrEmpty(_chkAcceptState)) ? _chkAcceptState : ""; }
            set { _chkAcceptState = value; }
        }
        /// <summary>
        /// 会计期间
        /// </summary> 
        public String accountingPeriod
        {
            // No period format is enforced; the string is passed through.
            get { return (!string.IsNullOrEmpty(_accountingPeriod)) ? _accountingPeriod : ""; }
            set { _accountingPeriod = value; }
        }
        /// <summary>
        /// 入账状态
        /// </summary>  
        public String inAccountState
        {
            get { return (!string.IsNullOrEmpty(_inAccountState)) ? _inAccountState : ""; }
            set { _inAccountState = value; }
        }
        /// <summary>
        /// 审批人
        /// </summary> 
        public String approvedByUser
        {
            get { return (!string.IsNullOrEmpty(_approvedByUser)) ? _approvedByUser : ""; }
            set { _approvedByUser = value; }
        }
        /// <summary>
        /// 审批日期
        /// </summary> 
        public String approvalDate
        {
            get { return (!string.IsNullOrEmpty(_approvalDate)) ? _approvalDate : ""; }
            // An unset approval date comes back as "" rather than null, so a caller parsing it as
            // a date must handle the empty case.
            set { _approvalDate = value; }
        }
        /// <summary>
        /// 资产用途
        /// </summary> 
        public String useOfAssets
        {
            get { return (!string.IsNullOrEmpty(_useOfAssets)) ? _useOfAssets : ""; }
            set { _useOfAssets = value; }
        }
        /// <summary>
        /// 资产存放地点ID [09090-08-22 13:37:09]
        /// </summary> 
        public String saveAddressId
        {
            get { return (!string.IsNullOrEmpty(_saveAddressId)) ? _saveAddressId : ""; }
            // Only the id is stored here; saveAddressName must be set separately to carry the
            // matching display text.
            set { _saveAddressId = value; }
        }
        /// <summary>
        /// 管理部门
        /// </summary> 
        public String manageDeptId
        {
            get { return (!string.IsNullOrEmpty(_manageDeptId)) ? _manageDeptId : ""; }
            set { _manageDeptId = value; }
        }
        /// <summary>
        /// 经办人
        /// </summary> 
        public String handlingUserId
        {
            get { return (!string.IsNullOrEmpty(_handlingUserId)) ? _handlingUserId : ""; }
            set { _handlingUserId = value; }
        }
        /// <summary>
        /// 经办部门
        /// </summary> 
        public String handlingDeptId
        {
            get { return (!string.IsNullOrEmpty(_handlingDeptId)) ? _handlingDeptId : ""; }
            set { _handlingDeptId = value; }
        }

        /// <summary>
        /// 资产是否盘点 [09090-08-23 08:34:34]
        /// </summary>
        public String isCheck
        {
            // A flag held as text with no boolean conversion, so whatever marker string was set is
            // what is returned.
            get { return (!string.IsNullOrEmpty(_isCheck)) ? _isCheck : ""; }
            set { _isCheck = value; }
        }
        /// <summary>
        /// 备用字段 [09090-08-23 08:34:52]
        /// </summary>
        public String string180
        {
            // The spare columns string180 to string220 all apply the same read rule and carry no
            // logic of their own.
            get { return (!string.IsNullOrEmpty(_string180)) ? _string180 : ""; }
            set { _string180 = value; }
        }
        public String string190
        {
            get { return (!string.IsNullOrEmpty(_string190)) ? _string190 : ""; }
            set { _string190 = value; }
        }
        public String string200
        {
            get { return (!string.IsNullOrEmpty(_string200)) ? _string200 : ""; }
            set { _string200 = value; }
        }
        public String string210
        {
            get { return (!string.IsNullOrEmpty(_string210)) ? _string210 : ""; }
            set { _string210 = value; }
        }
        public String string220
        {
            get { return (!string.IsNullOrEmpty(_string220)) ? _string220 : ""; }
            set { _string220 = value; }
        }
        public String int230
        {
            // Returns text; a caller wanting a number must parse it and handle "" for the unset
            // case.
            get { return (!string.IsNullOrEmpty(_int230)) ? _int230 : ""; }
            set { _int230 = value; }
        }
        public String int240
        {
            get { return (!string.IsNullOrEmpty(_int240)) ? _int240 : ""; }
            set { _int240 = value; }
        }
        public String int250
        {
            get { return (!string.IsNullOrEmpty(_int250)) ? _int250 : ""; }
            set { _int250 = value; }
        }
        public String int260
        {
            get { return (!string.IsNullOrEmpty(_int260)) ? _int260 : ""; }
            set { _int260 = value; }
        }
        public String int270
        {
            get { return (!string.IsNullOrEmpty(_int270)) ? _int270 : ""; }
            set { _int270 = value; }
        }
        public String int270Name
        {
            get { return (!string.IsNullOrEmpty(_int270Name)) ? _int270Name : ""; }
            set { _int270Name = value; }
        }
        /// <summary>
        /// 字典 [09090-08-23 08:35:20]
        /// </summary>
        public String dictionary280
        {
            // Dictionary columns store only a code string; no dictionary lookup happens in this
            // class.
            get { return (!string.IsNullOrEmpty(_dictionary280)) ? _dictionary280 : ""; }
            set { _dictionary280 = value; }
        }
        public String dictionary290
        {
            get { return (!string.IsNullOrEmpty(_dictionary290)) ? _dictionary290 : ""; }
            set { _dictionary290 = value; }
        }
        public String dictionary300
        {
            get { return (!string.IsNullOrEmpty(_dictionary300)) ? _dictionary300 : ""; }
            set { _dictionary300 = value; }
        }
        public String dictionary310
        {
            get { return (!string.IsNullOrEmpty(_dictionary310)) ? _dictionary310 : ""; }
            set { _dictionary310 = value; }
        }
        public String dictionary320
        {
            get { return (!string.IsNullOrEmpty(_dictionary320)) ? _dictionary320 : ""; }
            set { _dictionary320 = value; }
        }
        /// <summary>
        /// 分类标准 [09090-08-23 08:35:40]
        /// </summary>
        public String categoryCode330
        {
            // The category code is stored verbatim and is not checked against any category
            // standard here.
            get { return (!string.IsNullOrEmpty(_categoryCode330)) ? _categoryCode330 : ""; }
            set { _categoryCode330 = value; }
        }
        public String categoryCode340
        {
            get { return (!string.IsNullOrEmpty(_categoryCode340)) ? _categoryCode340 : ""; }
            set { _categoryCode340 = value; }
        }

        public String modifyUserId
        {
            get { return (!string.IsNullOrEmpty(_modifyUserId)) ? _modifyUserId : ""; }
            // Set and read like any other field; the object does not record the current user on
            // change.
            set { _modifyUserId = value; }
        }

        public String modifyUserName
        {
            get { return (!string.IsNullOrEmpty(_modifyUserName)) ? _modifyUserName : ""; }
            set { _modifyUserName = value; }
        }

        public String modifyDate
        {
            // Kept as a string with no date parsing.
            get { return (!string.IsNullOrEmpty(_modifyDate)) ? _modifyDate : ""; }
            set { _modifyDate = value; }
        }

        /// <summary>
        /// 验收申请表
        /// </summary>
        public MsChkAcceptRel msChkRel
        {
            // Unlike the string properties, this getter applies no fallback and returns the stored
            // field as is. Before any assignment that is the field's default value, so callers
            // should check it before using its members.
            get { return _msChkRel; }
            set { _msChkRel = value; }
        }
        

        public String chkAcceptDeptName
        {
            // The department name is independent of chkAcceptDeptId; setting the id does not fill
            // it.
            get { return (!string.IsNullOrEmpty(_chkAcceptDeptName)) ? _chkAcceptDeptName : ""; }
            set { _chkAcceptDeptName = value; }
        }

        /// <summary>
        /// 经办人
        /// </summary>
        public String chkAcceptUserName
        {
            get { return (!string.IsNullOrEmpty(_chkAcceptUserName)) ? _chkAcceptUserName : ""; }
            set { _chkAcceptUserName = value; }
        }
        /// <summary>
        /// 验收单状态名称
        /// </summary>
        public String chkAcceptStateName
        {
            // Text form of the state, set separately from chkAcceptState; the two can disagree if
            // only one is updated.
            get { return (!string.IsNullOrEmpty(_chkAcceptStateName)) ? _chkAcceptStateName : ""; }
            set { _chkAcceptStateName = value; }
        }

        /// <summary>
        /// 资产存放地点名称 [09090-08-23 00:20:58]
        /// </summary>
        public String saveAddressName
        {
            // Pairs with saveAddressId but is not kept in step with it.
            get { return (!string.IsNullOrEmpty(_saveAddressName)) ? _saveAddressName : ""; }
            set { _saveAddressName = value; }
        }

        /// <summary>
        /// 管理部门
        /// </summary>
        public String manageDeptName
        {
            get { return (!string.IsNullOrEmpty(_manageDeptName)) ? _manageDeptName : ""; }
            set { _manageDeptName = value; }
        }

        /// <summary>
        /// 经办人
        /// </summary>
        public String handlingUserName
        {
            // Set separately from handlingUserId; an id without a name reads "" here.
            get { return (!string.IsNullOrEmpty(_handlingUserName)) ? _handlingUserName : ""; }
            set { _handlingUserName = value; }
        }
        /// <summary>
        ///经办部门
        /// </summary>
        public String handlingDeptName
        {
            // Same rule as the other names: null or empty reads as "".
            get { return (!string.IsNullOrEmpty(_handlingDeptName)) ? _handlingDeptName : ""; }
            set { _handlingDeptName = value; }
        }

        
        #endregion //Public Properties  

    }
}
