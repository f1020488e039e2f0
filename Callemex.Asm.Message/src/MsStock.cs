/*
 * Holds plain data records for stock-taking sheets, idle forms, purchase-plan detail lines, a
 * provider name pairing and a department-revert record, with no logic beyond storing values. Every
 * string property pairs a private field with a setter that stores the value as given and a getter
 * that returns "" whenever the field is null or empty, so those properties never hand out null.
 * Only the two non-string properties, stockRel and idleRel, return their stored value unchanged
 * and can return null. Four classes derive from MsAssetBase, while MsRevertRel stands alone. No
 * property reads or writes another, so they can be set in any order.
 */
using System.Collections.Generic;
using Callemex.Message;

namespace Callemex.Asm.Message
{
    #region 盘点单
    /// <summary>
    /// 盘点单
    /// </summary>
    public class MsStock : MsAssetBase
    {
        /// <summary>
        /// All fields start as null because MsStock has no constructor of its own, so a fresh
        /// instance reports "" from each string property until its setter runs.
        /// </summary>
        private string _recId;            /* 盘点记录编号 */
        private string _batchId;          /* 盘点记录批次Id */
        private string _batchNumer;       /* 盘点记录批次号 */
        /// <summary>
        /// Each person appears as a separate Id field and name field, and no code keeps a pair in
        /// step, so a caller changing one must also set the other.
        /// </summary>
        private string _buildUserId;      /* 创建人Id */
        private string _buildUserName;    /* 创建人姓名 */
        private string _stockUserId;      /* 盘点人Id */
        private string _stockUserName;    /* 盘点人姓名 */
        /// <summary>
        /// _buildDt, _upLoadDt and _batchEndDt are plain strings with no parsing, so neither their
        /// format nor their order (for example an end before the creation date) is checked here.
        /// </summary>
        private string _buildDt;          /* 创建日期 */
        private string _stockMemo;        /* 盘点说明 */
        private string _upLoadDt;         /* 盘点结束日期 */
        private string _upLoadUserId;     /* 盘点结束人Id */
        private string _upLoadUserName;   /* 盘点结束人姓名 */
        /// <summary>
        /// _assetIds is a single string, and this class never splits or parses it, so any separator
        /// or list format is whatever the caller stored.
        /// </summary>
        private string _assetIds;         /* 设备标识数组 */
        private string _batchEndDt;       /* 结束时间 */
        /// <summary>
        /// _stockCount is kept as text with no numeric check, so "abc" or "-1" is stored and
        /// returned as given, and an unset count reads as "" rather than "0".
        /// </summary>
        private string _stockCount;       /* 盘点设备数 */
        /// <summary>
        /// The _str90 to _str140Name fields are spare string slots; the class gives them no format
        /// or meaning beyond the shared getter rule.
        /// </summary>
        private string _str90;            /* 备用字段90 */
        private string _str100;           /* 备用字段100 */
        private string _str110;           /* 备用字段110 */
        private string _str120;           /* 备用字段120 */
        private string _str130;           /* 备用字段130 */
        private string _str140;           /* 备用字段140 */
        private string _str140Name;       /* 备用字段140Name */
        private string _workFlowId;       /* 关联流程Id */

        /// <summary>
        /// _lstStock is the only MsStock field without a getter fallback; it stays null until
        /// stockRel is assigned.
        /// </summary>
        private List<MsStockRel> _lstStock;/* 盘点关联设备清单 */

        /* 盘点记录编号 */
        public string recId
        {
            set { _recId = value; }
            // Worked example: after recId = null or recId = "", the getter returns ""; after recId
            // = " ", it returns " ", because string.IsNullOrEmpty does not treat whitespace as
            // empty; after recId = "R1", it returns "R1".
            get { return string.IsNullOrEmpty(_recId) ? "" : _recId; }
        }

        /* 盘点记录批次Id */
        public string batchId
        {
            set { _batchId = value; }
            get { return string.IsNullOrEmpty(_batchId) ? "" : _batchId; }
        }

        /* 盘点记录批次号 */
        public string batchNumer
        {
            set { _batchNumer = value; }
            get { return string.IsNullOrEmpty(_batchNumer) ? "" : _batchNumer; }
        }

        /* 创建人Id */
        public string buildUserId
        {
            set { _buildUserId = value; }
            get { return string.IsNullOrEmpty(_buildUserId) ? "" : _buildUserId; }
        }

        /* 创建人姓名 */
        public string buildUserName
        {
            set { _buildUserName = value; }
            get { return string.IsNullOrEmpty(_buildUserName) ? "" : _buildUserName; }
        }

        /* 盘点人Id */
        public string stockUserId
        {
            // Setting stockUserId leaves stockUserName as it was; the two are independent fields
            // with no link in this class.
            set { _stockUserId = value; }
            get { return string.IsNullOrEmpty(_stockUserId) ? "" : _stockUserId; }
        }

        /* 盘点人姓名 */
        public string stockUserName
        {
            set { _stockUserName = value; }
            get { return string.IsNullOrEmpty(_stockUserName) ? "" : _stockUserName; }
        }

        /* 创建日期 */
        public string buildDt
        {
            set { _buildDt = value; }
            get { return string.IsNullOrEmpty(_buildDt) ? "" : _buildDt; }
        }

        /* 盘点说明 */
        public string stockMemo
        {
            set { _stockMemo = value; }
            get { return string.IsNullOrEmpty(_stockMemo) ? "" : _stockMemo; }
        }

        /* 盘点结束日期 */
        public string upLoadDt
        {
            set { _upLoadDt = value; }
            get { return string.IsNullOrEmpty(_upLoadDt) ? "" : _upLoadDt; }
        }

        /* 盘点结束人Id */
        public string upLoadUserId
        {
            set { _upLoadUserId = value; }
            get { return string.IsNullOrEmpty(_upLoadUserId) ? "" : _upLoadUserId; }
        }

        /* 盘点结束人姓名 */
        public string upLoadUserName
        {
            set { _upLoadUserName = value; }
            get { return string.IsNullOrEmpty(_upLoadUserName) ? "" : _upLoadUserName; }
        }

        /* 设备标识数组 */
        public string assetIds
        {
            set { _assetIds = value; }
            get { return string.IsNullOrEmpty(_assetIds) ? "" : _assetIds; }
        }

        /* 结束时间 */
        public string batchEndDt
        {
            set { _batchEndDt = value; }
            get { return string.IsNullOrEmpty(_batchEndDt) ? "" : _batchEndDt; }
        }

        /* 盘点设备数 */
        public string stockCount
        {
            set { _stockCount = value; }
            // Because the getter only replaces null and empty, a caller turning stockCount into a
            // number must handle "" itself, since int.Parse("") throws a FormatException.
            get { return string.IsNullOrEmpty(_stockCount) ? "" : _stockCount; }
        }

        /* 盘点关联设备清单 */
        public List<MsStockRel> stockRel
        {
            // The setter accepts null and the getter then returns null, so callers must check
            // stockRel before iterating. The list reference is stored as passed, so adding to the
            // returned list changes the list this object holds.
            set { _lstStock = value; }
            get { return _lstStock; }
        }

        /* 备用字段90 */
        public string str90
        {
            // The spare properties follow the same rule as the named ones: a slot set to "" and a
            // slot never set cannot be told apart through the getter.
            set { _str90 = value; }
            get { return string.IsNullOrEmpty(_str90) ? "" : _str90; }
        }

        /* 备用字段100 */
        public string str100
        {
            set { _str100 = value; }
            get { return string.IsNullOrEmpty(_str100) ? "" : _str100; }
        }

        /* 备用字段110 */
        public string str110
        {
            set { _str110 = value; }
            get { return string.IsNullOrEmpty(_str110) ? "" : _str110; }
        }

        /* 备用字段120 */
        public string str120
        {
            set { _str120 = value; }
            get { return string.IsNullOrEmpty(_str120) ? "" : _str120; }
        }

        /* 备用字段130 */
        public string str130
        {
            set { _str130 = value; }
            get { return string.IsNullOrEmpty(_str130) ? "" : _str130; }
        }

        /* 备用字段140 */
        public string str140
        {
            set { _str140 = value; }
            get { return string.IsNullOrEmpty(_str140) ? "" : _str140; }
        }

        /* 备用字段140Name */
        public string str140Name
        {
            set { _str140Name = value; }
            get { return string.IsNullOrEmpty(_str140Name) ? "" : _str140Name; }
        }

        /* 关联流程Id */
        public string workFlowId
        {
            set { _workFlowId = value; }
            // As with every string property here, an empty link and an unset one both read as "",
            // so a caller cannot use this getter to detect whether workFlowId was ever assigned.
            get { return string.IsNullOrEmpty(_workFlowId) ? "" : _workFlowId; }
        }
    }
    #endregion

    #region 闲臵单
    /// <summary>
    /// 闲臵单
    /// </summary>
    public class MsIdle : MsAssetBase
    {
        /// <summary>
        /// Every MsIdle field except _idleRel is a string, so values such as _idleDt,
        /// _idleDeadline, _alternate2 and _isCheck are kept as text with no format or range check.
        /// </summary>
        private string _idleId;          /* 闲臵申请单Id */
        private string _idleReason;      /* 闲臵原因 */
        private string _idleRemark;      /* 闲臵说明 */
        private string _idleDt;          /* 闲臵申请日期 */
        private string _idleUserId;      /* 闲臵申请人Id */
        private string _idleUserName;    /* 闲臵申请人姓名 */
        private string _currWfmId;       /* 所属流程Id */
        private string _idleCode;		 /* 闲臵单号 */
        private string _idleDeptId;		 /* 闲臵申请部门Id */
        private string _idleDeptName;	 /* 闲臵申请部门名称 */
        private string _idleDeadline;	 /* 闲臵备案截至日期 */
        private string _applyFileName;	 /* 申请单名称 */
        private string _applyFileCode;	 /* 申请单编号 */
        private string _idleMeasures;    /* 变卖方式 */
        private string _alternate1;      /* 拍卖公司 */
        private string _alternate2;      /* 预评估金额 */
        private string _alternate3;      /* 最终成交金额 */
        private string _isCheck;         /* 是否盘点 */
        private string _idleStateName;   /* 闲臵状态 */
        private string _str160;
        private string _str170;
        private string _str180;
        private string _str190;
        private string _str200;
        private string _str210;
        private string _str220;
        private string _str230;
        private string _str240;
        private string _str250;
        private string _str240Name;
        private string _str250Name;
        private string _str260;
        private string _str260Name;
        private string _str270;
        private string _str280;
        private string _str280Name;
        private string _str290;
        /// <summary>
        /// _idleRel holds a single MsIdleRel rather than a list, unlike the list held by MsStock,
        /// and it stays null until idleRel is set.
        /// </summary>
        private MsIdleRel _idleRel;

        public string idleId
        {
            set { _idleId = value; }
            // Because the getter substitutes "" for null, string comparisons or concatenation on
            // an unset idleId see an empty string rather than a null reference.
            get { return string.IsNullOrEmpty(_idleId) ? "" : _idleId; }
        }
        public string idleReason
        {
            set { _idleReason = value; }
            get { return string.IsNullOrEmpty(_idleReason) ? "" : _idleReason; }
        }
        public string idleRemark
        {
            set { _idleRemark = value; }
            get { return string.IsNullOrEmpty(_idleRemark) ? "" : _idleRemark; }
        }
        public string idleDt
        {
            set { _idleDt = value; }
            get { return string.IsNullOrEmpty(_idleDt) ? "" : _idleDt; }
        }
        public string idleUserId
        {
            set { _idleUserId = value; }
            get { return string.IsNullOrEmpty(_idleUserId) ? "" : _idleUserId; }
        }
        public string idleUserName
        {
            set { _idleUserName = value; }
            get { return string.IsNullOrEmpty(_idleUserName) ? "" : _idleUserName; }
        }
        public string currWfmId
        {
            set { _currWfmId = value; }
            get { return string.IsNullOrEmpty(_currWfmId) ? "" : _currWfmId; }
        }
        public string idleCode
        {
            set { _idleCode = value; }
            get { return string.IsNullOrEmpty(_idleCode) ? "" : _idleCode; }
        }
        public string idleDeptId
        {
            set { _idleDeptId = value; }
            get { return string.IsNullOrEmpty(_idleDeptId) ? "" : _idleDeptId; }
        }
        public string idleDeptName
        {
            set { _idleDeptName = value; }
            get { return string.IsNullOrEmpty(_idleDeptName) ? "" : _idleDeptName; }
        }
        public string idleDeadline
        {
            set { _idleDeadline = value; }
            get { return string.IsNullOrEmpty(_idleDeadline) ? "" : _idleDeadline; }
        }
        public string applyFileName
        {
            set { _applyFileName = value; }
            get { return string.IsNullOrEmpty(_applyFileName) ? "" : _applyFileName; }
        }
        public string applyFileCode
        {
            set { _applyFileCode = value; }
            get { return string.IsNullOrEmpty(_applyFileCode) ? "" : _applyFileCode; }
        }
        public string idleMeasures
        {
            set { _idleMeasures = value; }
            get { return string.IsNullOrEmpty(_idleMeasures) ? "" : _idleMeasures; }
        }
        public string alternate1
        {
            set { _alternate1 = value; }
            get { return string.IsNullOrEmpty(_alternate1) ? "" : _alternate1; }
        }
        /// <summary>
        /// Property declaration order differs from field order here; nothing in this class depends
        /// on either order.
        /// </summary>
        public string idleStateName
        {
            set { _idleStateName = value; }
            get { return string.IsNullOrEmpty(_idleStateName) ? "" : _idleStateName; }
        }
        public string alternate2
        {
            set { _alternate2 = value; }
            // alternate2 and alternate3 are text, so numeric comparison needs parsing first, and
            // an unset value reads as "", which decimal.Parse rejects.
            get { return string.IsNullOrEmpty(_alternate2) ? "" : _alternate2; }
        }
        public string alternate3
        {
            set { _alternate3 = value; }
            get { return string.IsNullOrEmpty(_alternate3) ? "" : _alternate3; }
        }

        public string str160
        {
            set { _str160 = value; }
            get { return string.IsNullOrEmpty(_str160) ? "" : _str160; }
        }

        public string str170
        {
            set { _str170 = value; }
            get { return string.IsNullOrEmpty(_str170) ? "" : _str170; }
        }

        public string str180
        {
            set { _str180 = value; }
            get { return string.IsNullOrEmpty(_str180) ? "" : _str180; }
        }

        public string str190
        {
            set { _str190 = value; }
            get { return string.IsNullOrEmpty(_str190) ? "" : _str190; }
        }

        public string str200
        {
            set { _str200 = value; }
            get { return string.IsNullOrEmpty(_str200) ? "" : _str200; }
        }

        public string str210
        {
            set { _str210 = value; }
            get { return string.IsNullOrEmpty(_str210) ? "" : _str210; }
        }

        public string str220
        {
            set { _str220 = value; }
            get { return string.IsNullOrEmpty(_str220) ? "" : _str220; }
        }

        public string str230
        {
            set { _str230 = value; }
            get { return string.IsNullOrEmpty(_str230) ? "" : _str230; }
        }

        public string str240
        {
            set { _str240 = value; }
            get { return string.IsNullOrEmpty(_str240) ? "" : _str240; }
        }

        public string str250
        {
            set { _str250 = value; }
            get { return string.IsNullOrEmpty(_str250) ? "" : _str250; }
        }

        /// <summary>
        /// str240Name pairs with str240 only by name; no code keeps them in step, so setting str240
        /// leaves str240Name unchanged, and the same holds for str250, str260 and str280.
        /// </summary>
        public string str240Name
        {
            set { _str240Name = value; }
            get { return string.IsNullOrEmpty(_str240Name) ? "" : _str240Name; }
        }

        public string str250Name
        {
            set { _str250Name = value; }
            get { return string.IsNullOrEmpty(_str250Name) ? "" : _str250Name; }
        }

        public string str260
        {
            set { _str260 = value; }
            get { return string.IsNullOrEmpty(_str260) ? "" : _str260; }
        }

        public string str260Name
        {
            set { _str260Name = value; }
            get { return string.IsNullOrEmpty(_str260Name) ? "" : _str260Name; }
        }

        public string str270
        {
            set { _str270 = value; }
            get { return string.IsNullOrEmpty(_str270) ? "" : _str270; }
        }

        public string str280
        {
            set { _str280 = value; }
            get { return string.IsNullOrEmpty(_str280) ? "" : _str280; }
        }

        public string str280Name
        {
            set { _str280Name = value; }
            get { return string.IsNullOrEmpty(_str280Name) ? "" : _str280Name; }
        }

        public string str290
        {
            set { _str290 = value; }
            get { return string.IsNullOrEmpty(_str290) ? "" : _str290; }
        }

        /// <summary>
        /// isCheck is a string rather than a bool, so any text is accepted and an unset flag reads
        /// as "" rather than false.
        /// </summary>
        public string isCheck
        {
            set { _isCheck = value; }
            get { return string.IsNullOrEmpty(_isCheck) ? "" : _isCheck; }
        }

        public MsIdleRel idleRel
        {
            set { _idleRel = value; }
            // Returns the stored reference unchanged, so idleRel can be null and a caller reading
            // its members must check for null first.
            get { return _idleRel; }
        }
    }

    #endregion

    #region MsBudgetDetail
    /// <summary>
    /// 采购计划明细
    /// </summary>
    public class MsBudgetDetail : MsAssetBase
    {
        private string _bdId;
        private string _bdCode;
        private string _bdBudgetCode;
        private string _bdName;
        /// <summary>
        /// _bdDept and _bdDeptId are separate fields behind separate properties; nothing copies one
        /// into the other, so they can hold different values.
        /// </summary>
        private string _bdDept;
        private string _bdType;
        private string _AssetLb;
        private string _AssetLbName;
        private string _bdDeptId;
        private string _bdDeptName;
        private string _EquipmentName;
        private string _brand;
        private string _type;
        /// <summary>
        /// _bdMoney, _bdTotalMoney and _bdCount are independent strings. The class does not derive
        /// the total, so after setting bdMoney to "10" and bdCount to "3", bdTotalMoney still reads
        /// "" until a caller sets it to "30".
        /// </summary>
        private string _bdMoney;
        private string _bdTotalMoney;
        private string _bdCount;
        private string _bdDate;
        private string _bdBudgetId;
        private string _bdcgmlId;
        private string _bdAssetType;
        private string _bdRemark;
        private string _status;
        private string _memo1;
        private string _memo2;
        private string _memo3;
        private string _memo4;
        private string _memo5;
        private string _memo6;
        private string _typeCode1;
        private string _typeCode2;
        private string _typeCode3;
        private string _typeCode4;
        private string _typeCode5;
        private string _bdAssetTypeName;
        private string _bdBudgetCodeName;
        private string _bdBudgetIdName;
        private string _typeCode1Name;
        private string _typeCode2Name;
        private string _typeCode3Name;
        private string _typeCode4Name;
        private string _typeCode5Name;

        /// <summary>
        /// Adds no setup: every field stays null, so each property reads "" until assigned, the
        /// same result the implicit default constructor would give.
        /// </summary>
        public MsBudgetDetail()
        {
        }

        /// <summary>
        /// 采购计划明细Id
        /// </summary>
        public string bdId
        {
            set { _bdId = value; }
            get { return string.IsNullOrEmpty(_bdId) ? "" : _bdId; }
        }

        /// <summary>
        /// 采购计划明细编码
        /// </summary>
        public string bdCode
        {
            set { _bdCode = value; }
            get { return string.IsNullOrEmpty(_bdCode) ? "" : _bdCode; }
        }
        /// <summary>
        /// 采购预算编码
        /// </summary>
        public string bdBudgetCode
        {
            set { _bdBudgetCode = value; }
            get { return string.IsNullOrEmpty(_bdBudgetCode) ? "" : _bdBudgetCode; }
        }

        /// <summary>
        /// 申请部门Id
        /// </summary>
        public string bdDept
        {
            set { _bdDept = value; }
            get { return string.IsNullOrEmpty(_bdDept) ? "" : _bdDept; }
        }

        /// <summary>
        /// 采购计划明细日期
        /// </summary>
        public string bdDate
        {
            set { _bdDate = value; }
            get { return string.IsNullOrEmpty(_bdDate) ? "" : _bdDate; }
        }

        /// <summary>
        /// 采购计划明细名称
        /// </summary>
        public string bdName
        {
            set { _bdName = value; }
            get { return string.IsNullOrEmpty(_bdName) ? "" : _bdName; }
        }

        /// <summary>
        /// 采购计划明细类型
        /// </summary>
        public string bdType
        {
            set { _bdType = value; }
            get { return string.IsNullOrEmpty(_bdType) ? "" : _bdType; }
        }

        /// <summary>
        /// AssetLb and AssetLbName are stored independently; setting one leaves the other as it
        /// was.
        /// </summary>
        public string AssetLb
        {
            set { _AssetLb = value; }
            get { return string.IsNullOrEmpty(_AssetLb) ? "" : _AssetLb; }
        }

        public string AssetLbName
        {
            set { _AssetLbName = value; }
            get { return string.IsNullOrEmpty(_AssetLbName) ? "" : _AssetLbName; }
        }

        public string bdDeptId
        {
            set { _bdDeptId = value; }
            get { return string.IsNullOrEmpty(_bdDeptId) ? "" : _bdDeptId; }
        }

        public string brand
        {
            set { _brand = value; }
            get { return string.IsNullOrEmpty(_brand) ? "" : _brand; }
        }

        /// <summary>
        /// type is stored apart from bdType and bdAssetType; the three properties share no field
        /// and are never compared here.
        /// </summary>
        public string type
        {
            set { _type = value; }
            get { return string.IsNullOrEmpty(_type) ? "" : _type; }
        }
        public string EquipmentName
        {
            set { _EquipmentName = value; }
            get { return string.IsNullOrEmpty(_EquipmentName) ? "" : _EquipmentName; }
        }

        public string bdMoney
        {
            set { _bdMoney = value; }
            get { return string.IsNullOrEmpty(_bdMoney) ? "" : _bdMoney; }
        }
        public string bdTotalMoney
        {
            set { _bdTotalMoney = value; }
            get { return string.IsNullOrEmpty(_bdTotalMoney) ? "" : _bdTotalMoney; }
        }
        public string bdCount
        {
            set { _bdCount = value; }
            get { return string.IsNullOrEmpty(_bdCount) ? "" : _bdCount; }
        }
        public string bdAssetType
        {
            set { _bdAssetType = value; }
            get { return string.IsNullOrEmpty(_bdAssetType) ? "" : _bdAssetType; }
        }
        /// <summary>
        /// 采购预算Id
        /// </summary>
        public string bdBudgetId
        {
            set { _bdBudgetId = value; }
            get { return string.IsNullOrEmpty(_bdBudgetId) ? "" : _bdBudgetId; }
        }
        public string bdcgmlId
        {
            set { _bdcgmlId = value; }
            get { return string.IsNullOrEmpty(_bdcgmlId) ? "" : _bdcgmlId; }
        }

        /// <summary>
        /// 采购设备明细备注
        /// </summary>
        public string bdRemark
        {
            set { _bdRemark = value; }
            get { return string.IsNullOrEmpty(_bdRemark) ? "" : _bdRemark; }
        }

        /// <summary>
        /// 状态
        /// </summary>
        public string status
        {
            // status is free text; no list of allowed values is enforced, so any string is stored
            // and returned.
            set { _status = value; }
            get { return string.IsNullOrEmpty(_status) ? "" : _status; }
        }

        /// <summary>
        /// 备用字段1
        /// </summary>
        public string memo1
        {
            // memo1 through memo6 keep the same getter rule, so a memo set to "" and one never set
            // read the same.
            set { _memo1 = value; }
            get { return string.IsNullOrEmpty(_memo1) ? "" : _memo1; }
        }

        /// <summary>
        /// 备用字段2
        /// </summary>
        public string memo2
        {
            set { _memo2 = value; }
            get { return string.IsNullOrEmpty(_memo2) ? "" : _memo2; }
        }

        /// <summary>
        /// 备用字段3
        /// </summary>
        public string memo3
        {
            set { _memo3 = value; }
            get { return string.IsNullOrEmpty(_memo3) ? "" : _memo3; }
        }

        /// <summary>
        /// 备用字段4
        /// </summary>
        public string memo4
        {
            set { _memo4 = value; }
            get { return string.IsNullOrEmpty(_memo4) ? "" : _memo4; }
        }

        /// <summary>
        /// 备用字段5
        /// </summary>
        public string memo5
        {
            set { _memo5 = value; }
            get { return string.IsNullOrEmpty(_memo5) ? "" : _memo5; }
        }

        /// <summary>
        /// 备用字段6
        /// </summary>
        public string memo6
        {
            set { _memo6 = value; }
            get { return string.IsNullOrEmpty(_memo6) ? "" : _memo6; }
        }
        /// <summary>
        /// 资产类型名称
        /// </summary>
        public string bdAssetTypeName
        {
            set { _bdAssetTypeName = value; }
            get { return string.IsNullOrEmpty(_bdAssetTypeName) ? "" : _bdAssetTypeName; }
        }
        public string bdDeptName
        {
            set { _bdDeptName = value; }
            get { return string.IsNullOrEmpty(_bdDeptName) ? "" : _bdDeptName; }
        }

        public string bdBudgetCodeName
        {
            set { _bdBudgetCodeName = value; }
            get { return string.IsNullOrEmpty(_bdBudgetCodeName) ? "" : _bdBudgetCodeName; }
        }

        public string bdBudgetIdName
        {
            set { _bdBudgetIdName = value; }
            get { return string.IsNullOrEmpty(_bdBudgetIdName) ? "" : _bdBudgetIdName; }
        }
        /// <summary>
        /// typeCode1 to typeCode5 and their Name properties are ten independent slots; no code
        /// checks that a code matches its name or that slots are filled in order, so typeCode3 can
        /// hold a value while typeCode1 reads "".
        /// </summary>
        public string typeCode1
        {
            set { _typeCode1 = value; }
            get { return string.IsNullOrEmpty(_typeCode1) ? "" : _typeCode1; }
        }
        public string typeCode2
        {
            set { _typeCode2 = value; }
            get { return string.IsNullOrEmpty(_typeCode2) ? "" : _typeCode2; }
        }
        public string typeCode3
        {
            set { _typeCode3 = value; }
            get { return string.IsNullOrEmpty(_typeCode3) ? "" : _typeCode3; }
        }
        public string typeCode4
        {
            set { _typeCode4 = value; }
            get { return string.IsNullOrEmpty(_typeCode4) ? "" : _typeCode4; }
        }
        public string typeCode5
        {
            set { _typeCode5 = value; }
            get { return string.IsNullOrEmpty(_typeCode5) ? "" : _typeCode5; }
        }
        public string typeCode1Name
        {
            set { _typeCode1Name = value; }
            get { return string.IsNullOrEmpty(_typeCode1Name) ? "" : _typeCode1Name; }
        }
        public string typeCode2Name
        {
            set { _typeCode2Name = value; }
            get { return string.IsNullOrEmpty(_typeCode2Name) ? "" : _typeCode2Name; }
        }
        public string typeCode3Name
        {
            set { _typeCode3Name = value; }
            get { return string.IsNullOrEmpty(_typeCode3Name) ? "" : _typeCode3Name; }
        }
        public string typeCode4Name
        {
            set { _typeCode4Name = value; }
            get { return string.IsNullOrEmpty(_typeCode4Name) ? "" : _typeCode4Name; }
        }
        public string typeCode5Name
        {
            set { _typeCode5Name = value; }
            get { return string.IsNullOrEmpty(_typeCode5Name) ? "" : _typeCode5Name; }
        }
    }
    #endregion

    /// <summary>
    /// Adds two code-and-name string pairs to MsAssetBase, each read back as "" when unset; the
    /// pairs are not linked, so str10 and str10Name can disagree.
    /// </summary>
    public class MsProviderNameRel : MsAssetBase
    {
        private string _str10;
        private string _str10Name;
        private string _str20;
        private string _str20Name;

        public string str10
        {
            set { _str10 = value; }
            get { return string.IsNullOrEmpty(_str10) ? "" : _str10; }
        }

        public string str10Name
        {
            set { _str10Name = value; }
            get { return string.IsNullOrEmpty(_str10Name) ? "" : _str10Name; }
        }

        public string str20
        {
            set { _str20 = value; }
            get { return string.IsNullOrEmpty(_str20) ? "" : _str20; }
        }

        public string str20Name
        {
            set { _str20Name = value; }
            get { return string.IsNullOrEmpty(_str20Name) ? "" : _str20Name; }
        }
    }

    #region 还原部门
    /// <summary>
    /// 还原部门Model
    /// </summary>
    public class MsRevertRel
    {
        /// <summary>
        /// MsRevertRel does not derive from MsAssetBase, so its state is only these six strings,
        /// and _assetIds is kept as one string with no splitting or parsing.
        /// </summary>
        private string _assetIds;           //设备标识
        private string _revertRecId;        //还原记录Id
        private string _beforRevertDeptId;  //还原前部门编码
        private string _beforRevertDeptName;//还原前部门名称
        private string _beforRevertUserId;  //还原前使用人
        private string _beforRevertUserName;//还原前使用人姓名

        #region Model
        /// <summary>
        /// Equivalent to the implicit constructor: all six fields start null and read back as "".
        /// </summary>
        public MsRevertRel() { } //无值构造函数

        public string assetIds
        {
            set { _assetIds = value; }
            get { return string.IsNullOrEmpty(_assetIds) ? "" : _assetIds; }
        }

        public string revertRecId
        {
            set { _revertRecId = value; }
            get { return string.IsNullOrEmpty(_revertRecId) ? "" : _revertRecId; }
        }

        public string beforRevertDeptId
        {
            set { _beforRevertDeptId = value; }
            get { return string.IsNullOrEmpty(_beforRevertDeptId) ? "" : _beforRevertDeptId; }
        }

        public string beforRevertDeptName
        {
            set { _beforRevertDeptName = value; }
            get { return string.IsNullOrEmpty(_beforRevertDeptName) ? "" : _beforRevertDeptName; }
        }

        public string beforRevertUserId
        {
            set { _beforRevertUserId = value; }
            get { return string.IsNullOrEmpty(_beforRevertUserId) ? "" : _beforRevertUserId; }
        }

        public string beforRevertUserName
        {
            set { _beforRevertUserName = value; }
            // The four before-values are stored independently, so a caller recording a previous
            // department or user must set both the Id and the name; the class never fills one from
            // the other.
            get { return string.IsNullOrEmpty(_beforRevertUserName) ? "" : _beforRevertUserName; }
        }
        #endregion
    }
    #endregion
}
