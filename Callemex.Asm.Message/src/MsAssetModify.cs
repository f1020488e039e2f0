/*
 * Holds one asset modification record as a flat set of string properties plus one nested
 * MsAssetModifyRel, and extends MsAssetBase. Each string property keeps whatever is assigned in
 * its private backing field. When that field is null or empty, the getter returns a fixed fallback
 * instead: "" for text-like fields, "0" for identifier, count and amount fields, and "-1" for
 * auditStatus. No property reads or writes another, so an ID and its name, or a code and its
 * description, agree only if callers set both. No call order is required: a fresh instance can be
 * read at once and returns the fallbacks.
 */
namespace Callemex.Asm.Message
{
    /// <summary>
    /// 基础汇报Ms
    /// </summary>
    public class MsAssetModify : MsAssetBase
    {
        /// <summary>
        /// 汇报表ID
        /// </summary>
        private string _ID;
        /// <summary>
        /// ID reads back as "" until a non-empty value is assigned. A new instance, and one whose
        /// ID was set to null or "", look the same to any caller. Code that needs to tell an unset
        /// ID apart must compare with the empty string, because a null check never succeeds here.
        /// </summary>
        public string ID
        {
            // Every string property in this class repeats this ternary. string.IsNullOrEmpty tests
            // the backing field, and only a null or zero-length value is replaced. A value such as
            // " " (one space) is not empty, so it passes through unchanged rather than becoming
            // "".
            get { return !string.IsNullOrEmpty(this._ID) ? this._ID : ""; }
            // The setter stores the value exactly as given, with no trimming, validation or length
            // limit. Null is accepted and later comes back through the getter as "" rather than
            // null, so a write-then-read of null does not return what was written.
            set { this._ID = value; }
        }

        private string _Code;
        /// <summary>
        /// Code has no link to assetCode or assetOriCode in this class. Assigning one leaves the
        /// others at their own values or fallbacks.
        /// </summary>
        public string Code
        {
            get { return !string.IsNullOrEmpty(this._Code) ? this._Code : ""; }
            set { this._Code = value; }
        }

        private string _Modifystatu;
        /// <summary>
        /// Modifystatu accepts any string, because the class defines no set of allowed values. An
        /// unset value reads as "", the same fallback as status and tempStatus but not as
        /// auditStatus, whose fallback is "-1".
        /// </summary>
        public string Modifystatu
        {
            get { return !string.IsNullOrEmpty(this._Modifystatu) ? this._Modifystatu : ""; }
            set { this._Modifystatu = value; }
        }

        private string _jbrID;
        /// <summary>
        /// jbrID falls back to "", while useUserId, operUserId and the other "0"-fallback
        /// identifiers read "0" when unset. Code that tests for "no person" must check the empty
        /// string here and "0" there.
        /// </summary>
        public string jbrID
        {
            get { return !string.IsNullOrEmpty(this._jbrID) ? this._jbrID : ""; }
            set { this._jbrID = value; }
        }

        private string _jbrName;
        /// <summary>
        /// jbrName is stored separately from jbrID, and nothing here fills one from the other.
        /// Setting jbrID alone leaves jbrName reading as "".
        /// </summary>
        public string jbrName
        {
            get { return !string.IsNullOrEmpty(this._jbrName) ? this._jbrName : ""; }
            set { this._jbrName = value; }
        }

        private string _jbDeptID;
        /// <summary>
        /// jbDeptID and jbDeptName form another independent pair. Like jbrID, this ID reads as ""
        /// rather than "0" when unset.
        /// </summary>
        public string jbDeptID
        {
            get { return !string.IsNullOrEmpty(this._jbDeptID) ? this._jbDeptID : ""; }
            set { this._jbDeptID = value; }
        }

        private string _jbDeptName;
        public string jbDeptName
        {
            get { return !string.IsNullOrEmpty(this._jbDeptName) ? this._jbDeptName : ""; }
            set { this._jbDeptName = value; }
        }

        private string _workID;
        /// <summary>
        /// workID also reads back as "" when unset, and no property in this class derives it from
        /// ID or Code.
        /// </summary>
        public string workID
        {
            get { return !string.IsNullOrEmpty(this._workID) ? this._workID : ""; }
            set { this._workID = value; }
        }



        /// <summary>
        /// 资产ID
        /// </summary>
        private string _assetId;
        /// <summary>
        /// assetId, assetCode and assetOriCode each keep their own field. Overwriting assetCode
        /// does not move the previous value into assetOriCode, so a caller that wants the earlier
        /// code kept must copy it there before the overwrite.
        /// </summary>
        public string assetId
        {
            get { return !string.IsNullOrEmpty(this._assetId) ? this._assetId : ""; }
            set { this._assetId = value; }
        }

        /// <summary>
        /// 资产编码
        /// </summary>
        private string _assetCode;
        public string assetCode
        {
            get { return !string.IsNullOrEmpty(this._assetCode) ? this._assetCode : ""; }
            set { this._assetCode = value; }
        }

        /// <summary>
        /// 原资产编码
        /// </summary>
        private string _assetOriCode;
        public string assetOriCode
        {
            get { return !string.IsNullOrEmpty(this._assetOriCode) ? this._assetOriCode : ""; }
            set { this._assetOriCode = value; }
        }

        /// <summary>
        /// 订单项,如果为非请购单产生则是为0
        /// </summary>
        private string _purchaseId;
        /// <summary>
        /// purchaseId reads "0" whenever nothing, null or an empty string was stored. For example,
        /// after purchaseId = "" a read returns "0", not "". A caller cannot tell an explicit "0"
        /// apart from an unset value.
        /// </summary>
        public string purchaseId
        {
            // This getter falls back to "0" instead of "". That matches the split the class makes
            // between text fields and fields that hold numbers or identifiers as strings.
            get { return !string.IsNullOrEmpty(this._purchaseId) ? this._purchaseId : "0"; }
            set { this._purchaseId = value; }
        }

        /// <summary>
        /// 资产图片
        /// </summary>
        private string _imgGuid;
        /// <summary>
        /// imgGuid is a plain string, and no GUID format is checked. Any text, including a
        /// malformed value, is stored and returned unchanged. An unset value reads as "", which
        /// Guid.Parse would reject.
        /// </summary>
        public string imgGuid
        {
            get { return !string.IsNullOrEmpty(this._imgGuid) ? this._imgGuid : ""; }
            set { this._imgGuid = value; }
        }

        /// <summary>
        /// 资产名称
        /// </summary>
        private string _assetName;
        public string assetName
        {
            get { return !string.IsNullOrEmpty(this._assetName) ? this._assetName : ""; }
            set { this._assetName = value; }
        }

        private string _assetTypeNum;
        /// <summary>
        /// assetTypeNum falls back to "", unlike category and effect, which fall back to "0".
        /// assetTypeName is a separate property that is never filled from this one.
        /// </summary>
        public string assetTypeNum
        {
            get { return !string.IsNullOrEmpty(this._assetTypeNum) ? this._assetTypeNum : ""; }
            set { this._assetTypeNum = value; }
        }

        /// <summary>
        /// 资产效果（量：1 质：0）
        /// </summary>
        private string _effect;
        /// <summary>
        /// effect is held as text even though its note lists two numeric codes. The getter does not
        /// restrict it to those codes, so "2" or "abc" is returned as given, and an unset value
        /// reads as "0".
        /// </summary>
        public string effect
        {
            // Example: effect = null, then read, returns "0"; effect = "1", then read, returns
            // "1". Only null and "" trigger the substitution.
            get { return !string.IsNullOrEmpty(this._effect) ? this._effect : "0"; }
            set { this._effect = value; }
        }


        /// <summary>
        /// 分类（资产：0，低值：1）
        /// </summary>
        private string _category;
        /// <summary>
        /// category behaves like effect: any string is accepted and an unset value reads as "0".
        /// categoryName is never filled from it, so the two can disagree if only one is set.
        /// </summary>
        public string category
        {
            get { return !string.IsNullOrEmpty(this._category) ? this._category : "0"; }
            set { this._category = value; }
        }


        /// <summary>
        /// 数量
        /// </summary>
        private string _quantity;
        /// <summary>
        /// quantity is a string, not a number, so callers must parse it themselves. An unset or
        /// empty quantity reads as "0", which int.Parse and decimal.Parse accept. A value of " "
        /// passes through the getter unchanged and makes those parse calls throw FormatException.
        /// </summary>
        public string quantity
        {
            get { return !string.IsNullOrEmpty(this._quantity) ? this._quantity : "0"; }
            set { this._quantity = value; }
        }
        

        /// <summary>
        /// 使用部门
        /// </summary>
        private string _useDeptId;
        /// <summary>
        /// useDeptId reads "0" when unset, while useDeptName reads "". A record with no department
        /// therefore shows the ID "0" next to an empty name.
        /// </summary>
        public string useDeptId
        {
            get { return !string.IsNullOrEmpty(this._useDeptId) ? this._useDeptId : "0"; }
            set { this._useDeptId = value; }
        }

        /// <summary>
        /// 使用人
        /// </summary>
        private string _useUserId;
        /// <summary>
        /// useUserId follows the same "0" fallback. The matching useUserName is independent and
        /// reads "" when unset.
        /// </summary>
        public string useUserId
        {
            get { return !string.IsNullOrEmpty(this._useUserId) ? this._useUserId : "0"; }
            set { this._useUserId = value; }
        }

        /// <summary>
        /// 状态
        /// </summary>
        private string _status;
        /// <summary>
        /// status and tempStatus are separate fields with no transition logic here. Writing
        /// tempStatus does not change status, and both read "" when unset. statusDesc is another
        /// independent property that is not derived from either.
        /// </summary>
        public string status
        {
            get { return !string.IsNullOrEmpty(this._status) ? this._status : ""; }
            set { this._status = value; }
        }

        /// <summary>
        /// 临时状态
        /// </summary>
        private string _tempStatus;
        public string tempStatus
        {
            get { return !string.IsNullOrEmpty(this._tempStatus) ? this._tempStatus : ""; }
            set { this._tempStatus = value; }
        }

        /// <summary>
        /// 是否增加证明文件
        /// </summary>
        private string _isExpand;
        /// <summary>
        /// isExpand and isSignature hold flags as strings with an "" fallback. An unset flag reads
        /// as "", not "0" or "false", so a caller that compares with "0" will not match an unset
        /// flag.
        /// </summary>
        public string isExpand
        {
            get { return !string.IsNullOrEmpty(this._isExpand) ? this._isExpand : ""; }
            set { this._isExpand = value; }
        }

        /// <summary>
        /// 是否签收
        /// </summary>
        private string _isSignature;
        /// <summary>
        /// isSignature accepts any text, and nothing here ties it to status or tempStatus. Marking
        /// an item signed does not change either status field.
        /// </summary>
        public string isSignature
        {
            get { return !string.IsNullOrEmpty(this._isSignature) ? this._isSignature : ""; }
            set { this._isSignature = value; }
        }

        /// <summary>
        /// 管理部门
        /// </summary>
        private string _adminDeptId;
        /// <summary>
        /// adminDeptId uses the "0" fallback like useDeptId. adminDeptName is stored independently
        /// and reads "" when unset.
        /// </summary>
        public string adminDeptId
        {
            get { return !string.IsNullOrEmpty(this._adminDeptId) ? this._adminDeptId : "0"; }
            set { this._adminDeptId = value; }
        }

        /// <summary>
        /// 增加方式
        /// </summary>
        private string _addMode;
        /// <summary>
        /// addMode reads "" when unset. addModeDesc holds its text separately, and the code list in
        /// addModeDesc's note is not checked against addMode here.
        /// </summary>
        public string addMode
        {
            get { return !string.IsNullOrEmpty(this._addMode) ? this._addMode : ""; }
            set { this._addMode = value; }
        }

        /// <summary>
        /// 退出方式
        /// </summary>
        private string _exitMode;
        /// <summary>
        /// exitMode likewise reads "" when unset. Its description lives in quitModeDesc, a property
        /// with a different stem, and nothing in this class connects the two.
        /// </summary>
        public string exitMode
        {
            get { return !string.IsNullOrEmpty(this._exitMode) ? this._exitMode : ""; }
            set { this._exitMode = value; }
        }

        /// <summary>
        /// 登记人
        /// </summary>
        private string _operUserId;
        /// <summary>
        /// operUserId falls back to "0" and operUserName to "", mirroring the useUserId/useUserName
        /// pair.
        /// </summary>
        public string operUserId
        {
            get { return !string.IsNullOrEmpty(this._operUserId) ? this._operUserId : "0"; }
            set { this._operUserId = value; }
        }

        /// <summary>
        /// 登记时间
        /// </summary>
        private string _addnewDt;
        /// <summary>
        /// addnewDt is a date kept as text with no enforced format, so the layout is whatever the
        /// caller stores. An unset value reads as "", which DateTime.Parse would reject with a
        /// FormatException.
        /// </summary>
        public string addnewDt
        {
            get { return !string.IsNullOrEmpty(this._addnewDt) ? this._addnewDt : ""; }
            set { this._addnewDt = value; }
        }

        /// <summary>
        /// 规格
        /// </summary>
        private string _standard;
        /// <summary>
        /// standard and serialNo are free text with the "" fallback. Nothing here checks serialNo
        /// for uniqueness across records.
        /// </summary>
        public string standard
        {
            get { return !string.IsNullOrEmpty(this._standard) ? this._standard : ""; }
            set { this._standard = value; }
        }

        /// <summary>
        /// 序列号
        /// </summary>
        private string _serialNo;
        public string serialNo
        {
            get { return !string.IsNullOrEmpty(this._serialNo) ? this._serialNo : ""; }
            set { this._serialNo = value; }
        }

        /// <summary>
        /// 更新人
        /// </summary>
        private string _updateUserId;
        /// <summary>
        /// updateUserId reads "" when unset, unlike operUserId's "0". Code that treats both as user
        /// identifiers needs a separate empty-value check for each.
        /// </summary>
        public string updateUserId
        {
            get { return !string.IsNullOrEmpty(this._updateUserId) ? this._updateUserId : ""; }
            set { this._updateUserId = value; }
        }

        /// <summary>
        /// 更新时间
        /// </summary>
        private string _updateDt;
        /// <summary>
        /// updateDt, like addnewDt, is free text with an "" fallback. It is not set automatically
        /// when another property changes; the caller must assign it.
        /// </summary>
        public string updateDt
        {
            get { return !string.IsNullOrEmpty(this._updateDt) ? this._updateDt : ""; }
            set { this._updateDt = value; }
        }

        /// <summary>
        /// 计量单位
        /// </summary>
        private string _measureUnit;
        /// <summary>
        /// measureUnit and measureUnitDesc are stored independently. Setting the unit code leaves
        /// the description at "" unless it is assigned too.
        /// </summary>
        public string measureUnit
        {
            get { return !string.IsNullOrEmpty(this._measureUnit) ? this._measureUnit : ""; }
            set { this._measureUnit = value; }
        }

        /// <summary>
        /// 存放地点
        /// </summary>
        private string _addressId;
        /// <summary>
        /// addressId falls back to "0". The place name is held separately in depAddressName, and
        /// num7Name is a further string whose fallback is also "0".
        /// </summary>
        public string addressId
        {
            get { return !string.IsNullOrEmpty(this._addressId) ? this._addressId : "0"; }
            set { this._addressId = value; }
        }


        /// <summary>
        /// 购买价格
        /// </summary>
        private string _assetOriWorth;
        /// <summary>
        /// assetOriWorth holds a price as a string with a "0" fallback, so an unset price reads as
        /// "0" and parses to zero. No sign, decimal separator or digit check is made: "-5" or
        /// "1,000" is returned exactly as stored, and how it parses depends on the caller's culture
        /// settings.
        /// </summary>
        public string assetOriWorth
        {
            get { return !string.IsNullOrEmpty(this._assetOriWorth) ? this._assetOriWorth : "0"; }
            set { this._assetOriWorth = value; }
        }

        /// <summary>
        /// 原值说明
        /// </summary>
        private string _oriWorthDesc;
        /// <summary>
        /// oriWorthDesc is plain text with no tie to assetOriWorth. Changing the amount leaves this
        /// description as it was.
        /// </summary>
        public string oriWorthDesc
        {
            get { return !string.IsNullOrEmpty(this._oriWorthDesc) ? this._oriWorthDesc : ""; }
            set { this._oriWorthDesc = value; }
        }

        /// <summary>
        /// 保险日期
        /// </summary>
        private string _insDt;
        /// <summary>
        /// insDt is a date string with an "" fallback and no format check, the same handling as the
        /// other date fields.
        /// </summary>
        public string insDt
        {
            get { return !string.IsNullOrEmpty(this._insDt) ? this._insDt : ""; }
            set { this._insDt = value; }
        }

        /// <summary>
        /// 规格（厂家）
        /// </summary>
        private string _supplierId;
        /// <summary>
        /// supplierId falls back to "0". supplierName, factoryName and providerName are three
        /// further independent text properties with "" fallbacks, and none of them is derived from
        /// supplierId.
        /// </summary>
        public string supplierId
        {
            get { return !string.IsNullOrEmpty(this._supplierId) ? this._supplierId : "0"; }
            set { this._supplierId = value; }
        }

        /// <summary>
        /// 审核状态
        /// </summary>
        private string _auditStatus;
        /// <summary>
        /// auditStatus is the only property whose fallback is "-1". A new instance, or one given
        /// null or "", reports "-1". A test such as auditStatus != "" is therefore true even on a
        /// fresh record, and only a comparison with "-1" detects that nothing was set.
        /// </summary>
        public string auditStatus
        {
            // Example: after auditStatus = "" the getter returns "-1"; after auditStatus = "0" it
            // returns "0". The value "0" is kept because it is not empty.
            get { return !string.IsNullOrEmpty(this._auditStatus) ? this._auditStatus : "-1"; }
            set { this._auditStatus = value; }
        }

        /// <summary>
        /// 保管单位
        /// </summary>
        private string _dic2;
        /// <summary>
        /// dic2 through dic9 each pair with a dicNName property. The two halves of each pair are
        /// stored independently, both fall back to "", and the class never resolves a dic code into
        /// its name.
        /// </summary>
        public string dic2
        {
            get { return !string.IsNullOrEmpty(this._dic2) ? this._dic2 : ""; }
            set { this._dic2 = value; }
        }

        /// <summary>
        /// 保管单位名称
        /// </summary>
        private string _dic2Name;
        /// <summary>
        /// dic2Name is not looked up from dic2. If only dic2 is set, dic2Name reads "", and if only
        /// dic2Name is set, dic2 reads "".
        /// </summary>
        public string dic2Name
        {
            get { return !string.IsNullOrEmpty(this._dic2Name) ? this._dic2Name : ""; }
            set { this._dic2Name = value; }
        }

        /// <summary>
        /// 经费来源
        /// </summary>
        private string _dic3;      
        public string dic3
        {
            get { return !string.IsNullOrEmpty(this._dic3) ? this._dic3 : ""; }
            set { this._dic3 = value; }
        }

        /// <summary>
        /// 经费来源名称
        /// </summary>
        private string _dic3Name;
        public string dic3Name
        {
            get { return !string.IsNullOrEmpty(this._dic3Name) ? this._dic3Name : ""; }
            set { this._dic3Name = value; }
        }

        /// <summary>
        /// 预算额度
        /// </summary>
        private string _dic4;     
        public string dic4
        {
            get { return !string.IsNullOrEmpty(this._dic4) ? this._dic4 : ""; }
            set { this._dic4 = value; }
        }

        /// <summary>
        /// 预算额度名称
        /// </summary>
        private string _dic4Name;      
        public string dic4Name
        {
            get { return !string.IsNullOrEmpty(this._dic4Name) ? this._dic4Name : ""; }
            set { this._dic4Name = value; }
        }

        /// <summary>
        /// 折扣率
        /// </summary>
        private string _dic5;
        /// <summary>
        /// dic5 is text even though its note suggests a rate. No numeric range is enforced, and an
        /// unset value reads "" rather than "0", unlike the num and int fields.
        /// </summary>
        public string dic5
        {
            get { return !string.IsNullOrEmpty(this._dic5) ? this._dic5 : ""; }
            set { this._dic5 = value; }
        }

        /// <summary>
        /// 折扣率名称
        /// </summary>
        private string _dic5Name;   
        public string dic5Name
        {
            get { return !string.IsNullOrEmpty(this._dic5Name) ? this._dic5Name : ""; }
            set { this._dic5Name = value; }
        }

        /// <summary>
        /// 词频次
        /// </summary>
        private string _dic6;
        public string dic6
        {
            get { return !string.IsNullOrEmpty(this._dic6) ? this._dic6 : ""; }
            set { this._dic6 = value; }
        }

        /// <summary>
        /// 词频次名称
        /// </summary>
        private string _dic6Name;     
        public string dic6Name
        {
            get { return !string.IsNullOrEmpty(this._dic6Name) ? this._dic6Name : ""; }
            set { this._dic6Name = value; }
        }
        /// <summary>
        /// 减免情况
        /// </summary>
        private string _dic7;
        public string dic7
        {
            get { return !string.IsNullOrEmpty(this._dic7) ? this._dic7 : ""; }
            set { this._dic7 = value; }
        }

        /// <summary>
        /// 减免情况名称
        /// </summary>
        private string _dic7Name;     
        public string dic7Name
        {
            get { return !string.IsNullOrEmpty(this._dic7Name) ? this._dic7Name : ""; }
            set { this._dic7Name = value; }
        }

        /// <summary>
        /// 支付方式
        /// </summary>
        private string _dic8;
        public string dic8
        {
            get { return !string.IsNullOrEmpty(this._dic8) ? this._dic8 : ""; }
            set { this._dic8 = value; }
        }

        /// <summary>
        /// 支付方式名称
        /// </summary>
        private string _dic8Name;
        public string dic8Name
        {
            get { return !string.IsNullOrEmpty(this._dic8Name) ? this._dic8Name : ""; }
            set { this._dic8Name = value; }
        }

        /// <summary>
        /// 经费预算
        /// </summary>
        private string _dic9;
        /// <summary>
        /// dic9 and dic9Name follow the same independent-pair rule as dic2 to dic8. Clearing dic9
        /// with null or "" does not clear dic9Name.
        /// </summary>
        public string dic9
        {
            get { return !string.IsNullOrEmpty(this._dic9) ? this._dic9 : ""; }
            set { this._dic9 = value; }
        }


        /// <summary>
        /// 经费预算名称
        /// </summary>
        private string _dic9Name;     
        public string dic9Name
        {
            get { return !string.IsNullOrEmpty(this._dic9Name) ? this._dic9Name : ""; }
            set { this._dic9Name = value; }
        }

        /// <summary>
        /// 领取日期
        /// </summary>
        private string _drawDt;    
        /// <summary>
        /// drawDt and date1 through date9 store dates as strings with an "" fallback. An unset date
        /// cannot be told apart from one cleared with null or "", and no ordering between these
        /// dates is checked.
        /// </summary>
        public string drawDt
        {
            get { return !string.IsNullOrEmpty(this._drawDt) ? this._drawDt : ""; }
            set { this._drawDt = value; }
        }

        /// <summary>
        /// 预留日期1
        /// </summary>
        private string _date1;      
        public string date1
        {
            get { return !string.IsNullOrEmpty(this._date1) ? this._date1 : ""; }
            set { this._date1 = value; }
        }

        /// <summary>
        /// 预留日期2
        /// </summary>
        private string _date2;       
        public string date2
        {
            get { return !string.IsNullOrEmpty(this._date2) ? this._date2 : ""; }
            set { this._date2 = value; }
        }

        /// <summary>
        /// 预留日期3
        /// </summary>
        private string _date3;     
        public string date3
        {
            get { return !string.IsNullOrEmpty(this._date3) ? this._date3 : ""; }
            set { this._date3 = value; }
        }

        /// <summary>
        /// 预留日期4
        /// </summary>
        private string _date4;     
        public string date4
        {
            get { return !string.IsNullOrEmpty(this._date4) ? this._date4 : ""; }
            set { this._date4 = value; }
        }

        /// <summary>
        /// 预留日期5
        /// </summary>
        private string _date5;      
        public string date5
        {
            get { return !string.IsNullOrEmpty(this._date5) ? this._date5 : ""; }
            set { this._date5 = value; }
        }

        /// <summary>
        /// 预留日期6
        /// </summary>
        private string _date6;       
        public string date6
        {
            get { return !string.IsNullOrEmpty(this._date6) ? this._date6 : ""; }
            set { this._date6 = value; }
        }

        /// <summary>
        /// 预留日期7
        /// </summary>
        private string _date7;         
        public string date7
        {
            get { return !string.IsNullOrEmpty(this._date7) ? this._date7 : ""; }
            set { this._date7 = value; }
        }

        /// <summary>
        /// 预留日期8
        /// </summary>
        private string _date8;      
        public string date8
        {
            get { return !string.IsNullOrEmpty(this._date8) ? this._date8 : ""; }
            set { this._date8 = value; }
        }

        /// <summary>
        /// 预留日期
        /// </summary>
        private string _date9;
        /// <summary>
        /// date9 behaves exactly like date1 to date8: any text is stored and returned, and null or
        /// "" reads as "".
        /// </summary>
        public string date9
        {
            get { return !string.IsNullOrEmpty(this._date9) ? this._date9 : ""; }
            set { this._date9 = value; }
        }

        /// <summary>
        /// 资产用途
        /// </summary>
        private string _assetPurpose;
        /// <summary>
        /// assetPurpose, brand, factoryName and providerName are plain text properties with the ""
        /// fallback and no length limit.
        /// </summary>
        public string assetPurpose
        {
            get { return !string.IsNullOrEmpty(this._assetPurpose) ? this._assetPurpose : ""; }
            set { this._assetPurpose = value; }
        }

        /// <summary>
        /// 品牌
        /// </summary>
        private string _brand;
        public string brand
        {
            get { return !string.IsNullOrEmpty(this._brand) ? this._brand : ""; }
            set { this._brand = value; }
        }

        /// <summary>
        /// 生产厂家
        /// </summary>
        private string _factoryName;
        public string factoryName
        {
            get { return !string.IsNullOrEmpty(this._factoryName) ? this._factoryName : ""; }
            set { this._factoryName = value; }
        }

        /// <summary>
        /// 提供商备用
        /// </summary>
        private string _providerName;
        public string providerName
        {
            get { return !string.IsNullOrEmpty(this._providerName) ? this._providerName : ""; }
            set { this._providerName = value; }
        }

        /// <summary>
        /// 折旧开始日期
        /// </summary>
        private string _depreciationDt;
        /// <summary>
        /// depreciationDt and purchaseDt are unrelated fields in this class. Nothing checks that
        /// depreciation starts on or after the purchase date, and either can be set without the
        /// other.
        /// </summary>
        public string depreciationDt
        {
            get { return !string.IsNullOrEmpty(this._depreciationDt) ? this._depreciationDt : ""; }
            set { this._depreciationDt = value; }
        }

        /// <summary>
        /// 资产购置日期
        /// </summary>
        private string _purchaseDt;
        public string purchaseDt
        {
            get { return !string.IsNullOrEmpty(this._purchaseDt) ? this._purchaseDt : ""; }
            set { this._purchaseDt = value; }
        }

        /// <summary>
        /// 备注
        /// </summary>
        private string _memo;
        /// <summary>
        /// memo accepts multi-line or very long text unchanged; the getter replaces only null or
        /// "".
        /// </summary>
        public string memo
        {
            get { return !string.IsNullOrEmpty(this._memo) ? this._memo : ""; }
            set { this._memo = value; }
        }

        /// <summary>
        /// 预留字符串7
        /// </summary>
        private string _str7;
        /// <summary>
        /// str7 through str29 are general text slots with the "" fallback. str11, str18, str19 and
        /// str22 each have a matching name property, stored independently.
        /// </summary>
        public string str7
        {
            get { return !string.IsNullOrEmpty(this._str7) ? this._str7 : ""; }
            set { this._str7 = value; }
        }

        /// <summary>
        /// 预留字符串8
        /// </summary>
        private string _str8;
        public string str8
        {
            get { return !string.IsNullOrEmpty(this._str8) ? this._str8 : ""; }
            set { this._str8 = value; }
        }

        /// <summary>
        /// 预留字符串9
        /// </summary>
        private string _str9;
        public string str9
        {
            get { return !string.IsNullOrEmpty(this._str9) ? this._str9 : ""; }
            set { this._str9 = value; }
        }

        /// <summary>
        /// 预留字符串10
        /// </summary>
        private string _str10;
        public string str10
        {
            get { return !string.IsNullOrEmpty(this._str10) ? this._str10 : ""; }
            set { this._str10 = value; }
        }

        /// <summary>
        /// 预留责任人
        /// </summary>
        private string _str11;
        /// <summary>
        /// str11 pairs with str11_Name, which has an underscore unlike the other Name suffixes.
        /// Code that maps properties by name, such as reflection or a serializer, must use the
        /// spelling str11_Name.
        /// </summary>
        public string str11
        {
            get { return !string.IsNullOrEmpty(this._str11) ? this._str11 : ""; }
            set { this._str11 = value; }
        }

        /// <summary>
        /// 预留字符串12
        /// </summary>
        private string _str12;
        public string str12
        {
            get { return !string.IsNullOrEmpty(this._str12) ? this._str12 : ""; }
            set { this._str12 = value; }
        }

        /// <summary>
        /// 预留字符串13
        /// </summary>
        private string _str13;
        public string str13
        {
            get { return !string.IsNullOrEmpty(this._str13) ? this._str13 : ""; }
            set { this._str13 = value; }
        }

        /// <summary>
        /// 预留字符串14
        /// </summary>
        private string _str14;
        public string str14
        {
            get { return !string.IsNullOrEmpty(this._str14) ? this._str14 : ""; }
            set { this._str14 = value; }
        }

        /// <summary>
        /// 预留字符串15
        /// </summary>
        private string _str15;
        public string str15
        {
            get { return !string.IsNullOrEmpty(this._str15) ? this._str15 : ""; }
            set { this._str15 = value; }
        }

        /// <summary>
        /// 预留字符串16
        /// </summary>
        private string _str16;
        public string str16
        {
            get { return !string.IsNullOrEmpty(this._str16) ? this._str16 : ""; }
            set { this._str16 = value; }
        }

        /// <summary>
        /// 预留字符串17
        /// </summary>
        private string _str17;
        public string str17
        {
            get { return !string.IsNullOrEmpty(this._str17) ? this._str17 : ""; }
            set { this._str17 = value; }
        }

        /// <summary>
        /// 预留资产分类
        /// </summary>
        private string _str18;
        /// <summary>
        /// str18/str18Name, str19/str19Name and str22/str22Name follow the same rule: two fields,
        /// two "" fallbacks, and no lookup between them.
        /// </summary>
        public string str18
        {
            get { return !string.IsNullOrEmpty(this._str18) ? this._str18 : ""; }
            set { this._str18 = value; }
        }

        /// <summary>
        /// 预留资产分类名称
        /// </summary>
        private string _str18Name;
        public string str18Name
        {
            get { return !string.IsNullOrEmpty(this._str18Name) ? this._str18Name : ""; }
            set { this._str18Name = value; }
        }

        /// <summary>
        /// 预留实训室ID
        /// </summary>
        private string _str19;
        public string str19
        {
            get { return !string.IsNullOrEmpty(this._str19) ? this._str19 : ""; }
            set { this._str19 = value; }
        }

        /// <summary>
        /// 预留实训室名称
        /// </summary>
        private string _str19Name;
        public string str19Name
        {
            get { return !string.IsNullOrEmpty(this._str19Name) ? this._str19Name : ""; }
            set { this._str19Name = value; }
        }

        /// <summary>
        /// 预留字符串20
        /// </summary>
        private string _str20;
        public string str20
        {
            get { return !string.IsNullOrEmpty(this._str20) ? this._str20 : ""; }
            set { this._str20 = value; }
        }

        /// <summary>
        /// 预留字符串21
        /// </summary>
        private string _str21;
        public string str21
        {
            get { return !string.IsNullOrEmpty(this._str21) ? this._str21 : ""; }
            set { this._str21 = value; }
        }

        /// <summary>
        /// 预留学科
        /// </summary>
        private string _str22;
        public string str22
        {
            get { return !string.IsNullOrEmpty(this._str22) ? this._str22 : ""; }
            set { this._str22 = value; }
        }

        /// <summary>
        /// 预留学科名称
        /// </summary>
        private string _str22Name;
        public string str22Name
        {
            get { return !string.IsNullOrEmpty(this._str22Name) ? this._str22Name : ""; }
            set { this._str22Name = value; }
        }

        /// <summary>
        /// 预留字符串23
        /// </summary>
        private string _str23;
        public string str23
        {
            get { return !string.IsNullOrEmpty(this._str23) ? this._str23 : ""; }
            set { this._str23 = value; }
        }

        /// <summary>
        /// 预留字符串24
        /// </summary>
        private string _str24;
        public string str24
        {
            get { return !string.IsNullOrEmpty(this._str24) ? this._str24 : ""; }
            set { this._str24 = value; }
        }

        /// <summary>
        /// 预留字符串25
        /// </summary>
        private string _str25;
        public string str25
        {
            get { return !string.IsNullOrEmpty(this._str25) ? this._str25 : ""; }
            set { this._str25 = value; }
        }

        /// <summary>
        /// 预留字符串26
        /// </summary>
        private string _str26;
        public string str26
        {
            get { return !string.IsNullOrEmpty(this._str26) ? this._str26 : ""; }
            set { this._str26 = value; }
        }

        /// <summary>
        /// 预留字符串27
        /// </summary>
        private string _str27;
        public string str27
        {
            get { return !string.IsNullOrEmpty(this._str27) ? this._str27 : ""; }
            set { this._str27 = value; }
        }

        /// <summary>
        /// 预留字符串28
        /// </summary>
        private string _str28;
        public string str28
        {
            get { return !string.IsNullOrEmpty(this._str28) ? this._str28 : ""; }
            set { this._str28 = value; }
        }

        /// <summary>
        /// 预留字符串29
        /// </summary>
        private string _str29;
        public string str29
        {
            get { return !string.IsNullOrEmpty(this._str29) ? this._str29 : ""; }
            set { this._str29 = value; }
        }

        /// <summary>
        /// 预留数值0
        /// </summary>
        private string _num0;
        /// <summary>
        /// num0 through num9 hold numeric values as strings and, unlike the str slots, fall back to
        /// "0". An unset numN therefore parses to zero instead of throwing.
        /// </summary>
        public string num0
        {
            get { return !string.IsNullOrEmpty(this._num0) ? this._num0 : "0"; }
            set { this._num0 = value; }
        }

        /// <summary>
        /// 折旧金额（预留数值1）
        /// </summary>
        private string _num1;
        /// <summary>
        /// num1 is a string like the rest. A caller summing num1 across records must parse each
        /// value; an unset entry reads "0" and adds nothing, while a whitespace entry passes
        /// through and fails to parse.
        /// </summary>
        public string num1
        {
            get { return !string.IsNullOrEmpty(this._num1) ? this._num1 : "0"; }
            set { this._num1 = value; }
        }

        /// <summary>
        /// 预留数值2
        /// </summary>
        private string _num2;
        public string num2
        {
            get { return !string.IsNullOrEmpty(this._num2) ? this._num2 : "0"; }
            set { this._num2 = value; }
        }

        /// <summary>
        /// 预留数值3
        /// </summary>
        private string _num3;
        public string num3
        {
            get { return !string.IsNullOrEmpty(this._num3) ? this._num3 : "0"; }
            set { this._num3 = value; }
        }

        /// <summary>
        /// 预留数值4
        /// </summary>
        private string _num4;
        public string num4
        {
            get { return !string.IsNullOrEmpty(this._num4) ? this._num4 : "0"; }
            set { this._num4 = value; }
        }

        /// <summary>
        /// 预留数值5
        /// </summary>
        private string _num5;
        public string num5
        {
            get { return !string.IsNullOrEmpty(this._num5) ? this._num5 : "0"; }
            set { this._num5 = value; }
        }

        /// <summary>
        /// 预留数值6
        /// </summary>
        private string _num6;
        public string num6
        {
            get { return !string.IsNullOrEmpty(this._num6) ? this._num6 : "0"; }
            set { this._num6 = value; }
        }

        /// <summary>
        /// 预留数值7
        /// </summary>
        private string _num7;
        public string num7
        {
            get { return !string.IsNullOrEmpty(this._num7) ? this._num7 : "0"; }
            set { this._num7 = value; }
        }

        /// <summary>
        /// 预留数值7,预留地点ID
        /// </summary>
        private string _num7Name;
        /// <summary>
        /// num7Name falls back to "0", not "". A display that shows num7Name directly prints "0"
        /// for a record where it was never set.
        /// </summary>
        public string num7Name
        {
            get { return !string.IsNullOrEmpty(this._num7Name) ? this._num7Name : "0"; }
            set { this._num7Name = value; }
        }

        /// <summary>
        /// 预留数值8
        /// </summary>
        private string _num8;
        public string num8
        {
            get { return !string.IsNullOrEmpty(this._num8) ? this._num8 : "0"; }
            set { this._num8 = value; }
        }

        /// <summary>
        /// 预留数值9,预留类型ID
        /// </summary>
        private string _num9;
        public string num9
        {
            get { return !string.IsNullOrEmpty(this._num9) ? this._num9 : "0"; }
            set { this._num9 = value; }
        }

        /// <summary>
        /// 预留数值9,预留类型名称
        /// </summary>
        private string _num9Name;
        public string num9Name
        {
            // num9Name follows the same "0" fallback as num7Name, so an unset name reads "0".
            get { return !string.IsNullOrEmpty(this._num9Name) ? this._num9Name : "0"; }
            set { this._num9Name = value; }
        }

        /// <summary>
        /// 预留数值0,预留大类ID
        /// </summary>
        private string _int0;
        /// <summary>
        /// int0 to int4 are also strings despite the prefix. They must be parsed before any
        /// arithmetic, and an unset value reads "0".
        /// </summary>
        public string int0
        {
            get { return !string.IsNullOrEmpty(this._int0) ? this._int0 : "0"; }
            set { this._int0 = value; }
        }

        /// <summary>
        /// 预留数值0,预留大类名称
        /// </summary>
        private string _int0Name;
        public string int0Name
        {
            // int0Name falls back to "", while int0 falls back to "0". An unset pair therefore
            // reads as "0" and "" respectively.
            get { return !string.IsNullOrEmpty(this._int0Name) ? this._int0Name : ""; }
            set { this._int0Name = value; }
        }


        /// <summary>
        /// 预留数值1
        /// </summary>
        private string _int1;
        public string int1
        {
            get { return !string.IsNullOrEmpty(this._int1) ? this._int1 : "0"; }
            set { this._int1 = value; }
        }

        /// <summary>
        /// 预留数值2
        /// </summary>
        private string _int2;
        public string int2
        {
            get { return !string.IsNullOrEmpty(this._int2) ? this._int2 : "0"; }
            set { this._int2 = value; }
        }

        /// <summary>
        /// 预留数值3
        /// </summary>
        private string _int3;
        public string int3
        {
            get { return !string.IsNullOrEmpty(this._int3) ? this._int3 : "0"; }
            set { this._int3 = value; }
        }

        /// <summary>
        /// 预留数值4
        /// </summary>
        private string _int4;
        public string int4
        {
            get { return !string.IsNullOrEmpty(this._int4) ? this._int4 : "0"; }
            set { this._int4 = value; }
        }

        /// <summary>
        /// 预留字符串950
        /// </summary>
        private string _str950;
        /// <summary>
        /// str950 through str1590, found on both sides of modifyRel, are further text slots that
        /// each follow the "" fallback rule. None is derived from another or from any other
        /// property.
        /// </summary>
        public string str950
        {
            get { return !string.IsNullOrEmpty(this._str950) ? this._str950 : ""; }
            set { this._str950 = value; }
        }

        /// <summary>
        /// 预留字符串960
        /// </summary>
        private string _str960;
        public string str960
        {
            get { return !string.IsNullOrEmpty(this._str960) ? this._str960 : ""; }
            set { this._str960 = value; }
        }

        /// <summary>
        /// 预留字符串970
        /// </summary>
        private string _str970;
        public string str970
        {
            get { return !string.IsNullOrEmpty(this._str970) ? this._str970 : ""; }
            set { this._str970 = value; }
        }

        /// <summary>
        /// 预留字符串980
        /// </summary>
        private string _str980;
        public string str980
        {
            get { return !string.IsNullOrEmpty(this._str980) ? this._str980 : ""; }
            set { this._str980 = value; }
        }

        /// <summary>
        /// 预留字符串990
        /// </summary>
        private string _str990;
        public string str990
        {
            get { return !string.IsNullOrEmpty(this._str990) ? this._str990 : ""; }
            set { this._str990 = value; }
        }

        /// <summary>
        /// 预留字符串1000
        /// </summary>
        private string _str1000;
        public string str1000
        {
            get { return !string.IsNullOrEmpty(this._str1000) ? this._str1000 : ""; }
            set { this._str1000 = value; }
        }

        /// <summary>
        /// 预留字符串1010
        /// </summary>
        private string _str1010;
        public string str1010
        {
            get { return !string.IsNullOrEmpty(this._str1010) ? this._str1010 : ""; }
            set { this._str1010 = value; }
        }

        /// <summary>
        /// 预留字符串1020
        /// </summary>
        private string _str1020;
        public string str1020
        {
            get { return !string.IsNullOrEmpty(this._str1020) ? this._str1020 : ""; }
            set { this._str1020 = value; }
        }

        /// <summary>
        /// 预留字符串1030
        /// </summary>
        private string _str1030;
        public string str1030
        {
            get { return !string.IsNullOrEmpty(this._str1030) ? this._str1030 : ""; }
            set { this._str1030 = value; }
        }

        /// <summary>
        /// 预留字符串1040
        /// </summary>
        private string _str1040;
        public string str1040
        {
            get { return !string.IsNullOrEmpty(this._str1040) ? this._str1040 : ""; }
            set { this._str1040 = value; }
        }

        /// <summary>
        /// 预留字符串1050
        /// </summary>
        private string _str1050;
        public string str1050
        {
            get { return !string.IsNullOrEmpty(this._str1050) ? this._str1050 : ""; }
            set { this._str1050 = value; }
        }

        /// <summary>
        /// 预留字符串1060
        /// </summary>
        private string _str1060;
        public string str1060
        {
            get { return !string.IsNullOrEmpty(this._str1060) ? this._str1060 : ""; }
            set { this._str1060 = value; }
        }

        /// <summary>
        /// 预留字符串1070
        /// </summary>
        private string _str1070;
        public string str1070
        {
            get { return !string.IsNullOrEmpty(this._str1070) ? this._str1070 : ""; }
            set { this._str1070 = value; }
        }

        /// <summary>
        /// 预留字符串1080
        /// </summary>
        private string _str1080;
        public string str1080
        {
            get { return !string.IsNullOrEmpty(this._str1080) ? this._str1080 : ""; }
            set { this._str1080 = value; }
        }

        /// <summary>
        /// 预留字符串1090
        /// </summary>
        private string _str1090;
        public string str1090
        {
            get { return !string.IsNullOrEmpty(this._str1090) ? this._str1090 : ""; }
            set { this._str1090 = value; }
        }

        /// <summary>
        /// 预留字符串1100
        /// </summary>
        private string _str1100;
        public string str1100
        {
            get { return !string.IsNullOrEmpty(this._str1100) ? this._str1100 : ""; }
            set { this._str1100 = value; }
        }

        /// <summary>
        /// 预留字符串1110
        /// </summary>
        private string _str1110;
        public string str1110
        {
            get { return !string.IsNullOrEmpty(this._str1110) ? this._str1110 : ""; }
            set { this._str1110 = value; }
        }

        /// <summary>
        /// 预留字符串1120
        /// </summary>
        private string _str1120;
        public string str1120
        {
            get { return !string.IsNullOrEmpty(this._str1120) ? this._str1120 : ""; }
            set { this._str1120 = value; }
        }

        /// <summary>
        /// 预留字符串1130
        /// </summary>
        private string _str1130;
        public string str1130
        {
            get { return !string.IsNullOrEmpty(this._str1130) ? this._str1130 : ""; }
            set { this._str1130 = value; }
        }

        /// <summary>
        /// 预留字符串1140
        /// </summary>
        private string _str1140;
        public string str1140
        {
            get { return !string.IsNullOrEmpty(this._str1140) ? this._str1140 : ""; }
            set { this._str1140 = value; }
        }

        /// <summary>
        /// 预留字符串1150
        /// </summary>
        private string _str1150;
        public string str1150
        {
            get { return !string.IsNullOrEmpty(this._str1150) ? this._str1150 : ""; }
            set { this._str1150 = value; }
        }

        /// <summary>
        /// 预留字符串1160
        /// </summary>
        private string _str1160;
        public string str1160
        {
            get { return !string.IsNullOrEmpty(this._str1160) ? this._str1160 : ""; }
            set { this._str1160 = value; }
        }

        /// <summary>
        /// 预留字符串1170
        /// </summary>
        private string _str1170;
        public string str1170
        {
            get { return !string.IsNullOrEmpty(this._str1170) ? this._str1170 : ""; }
            set { this._str1170 = value; }
        }

        /// <summary>
        /// 预留字符串1180
        /// </summary>
        private string _str1180;
        public string str1180
        {
            get { return !string.IsNullOrEmpty(this._str1180) ? this._str1180 : ""; }
            set { this._str1180 = value; }
        }

        /// <summary>
        /// 预留字符串1190
        /// </summary>
        private string _str1190;
        public string str1190
        {
            get { return !string.IsNullOrEmpty(this._str1190) ? this._str1190 : ""; }
            set { this._str1190 = value; }
        }

        /// <summary>
        /// 预留字符串1200
        /// </summary>
        private string _str1200;
        public string str1200
        {
            get { return !string.IsNullOrEmpty(this._str1200) ? this._str1200 : ""; }
            set { this._str1200 = value; }
        }

        /// <summary>
        /// 预留字符串1210
        /// </summary>
        private string _str1210;
        public string str1210
        {
            get { return !string.IsNullOrEmpty(this._str1210) ? this._str1210 : ""; }
            set { this._str1210 = value; }
        }

        /// <summary>
        /// 预留字符串1220
        /// </summary>
        private string _str1220;
        public string str1220
        {
            get { return !string.IsNullOrEmpty(this._str1220) ? this._str1220 : ""; }
            set { this._str1220 = value; }
        }

        /// <summary>
        /// 预留字符串1230
        /// </summary>
        private string _str1230;
        public string str1230
        {
            get { return !string.IsNullOrEmpty(this._str1230) ? this._str1230 : ""; }
            set { this._str1230 = value; }
        }

        /// <summary>
        /// 预留字符串1240
        /// </summary>
        private string _str1240;
        public string str1240
        {
            get { return !string.IsNullOrEmpty(this._str1240) ? this._str1240 : ""; }
            set { this._str1240 = value; }
        }

        /// <summary>
        /// 汇报资产
        /// </summary>
        private MsAssetModifyRel _modifyRel;
        /// <summary>
        /// modifyRel is the only property without a fallback. It returns the stored reference as
        /// is, so it is null on a new instance until assigned, and callers must check for null
        /// before reading its members.
        /// </summary>
        public MsAssetModifyRel modifyRel
        {
            // Nothing is created lazily here. Each read returns the reference last assigned, so
            // changes made through that reference are seen by every holder of the same object.
            get { return _modifyRel; }
            set { _modifyRel = value; }
        }


        /// <summary>
        /// 预留字符串1250
        /// </summary>
        private string _str1250;
        /// <summary>
        /// str1250 and the slots after it keep the same "" fallback as the slots before modifyRel.
        /// Their position in the file after modifyRel has no effect on how they behave.
        /// </summary>
        public string str1250
        {
            get { return !string.IsNullOrEmpty(this._str1250) ? this._str1250 : ""; }
            set { this._str1250 = value; }
        }

        /// <summary>
        /// 预留字符串1260
        /// </summary>
        private string _str1260;
        public string str1260
        {
            get { return !string.IsNullOrEmpty(this._str1260) ? this._str1260 : ""; }
            set { this._str1260 = value; }
        }

        /// <summary>
        /// 预留字符串1270
        /// </summary>
        private string _str1270;
        public string str1270
        {
            get { return !string.IsNullOrEmpty(this._str1270) ? this._str1270 : ""; }
            set { this._str1270 = value; }
        }

        /// <summary>
        /// 预留字符串1280
        /// </summary>
        private string _str1280;
        public string str1280
        {
            get { return !string.IsNullOrEmpty(this._str1280) ? this._str1280 : ""; }
            set { this._str1280 = value; }
        }

        /// <summary>
        /// 预留字符串1290
        /// </summary>
        private string _str1290;
        public string str1290
        {
            get { return !string.IsNullOrEmpty(this._str1290) ? this._str1290 : ""; }
            set { this._str1290 = value; }
        }

        /// <summary>
        /// 预留字符串1300
        /// </summary>
        private string _str1300;
        public string str1300
        {
            get { return !string.IsNullOrEmpty(this._str1300) ? this._str1300 : ""; }
            set { this._str1300 = value; }
        }

        /// <summary>
        /// 预留字符串1310
        /// </summary>
        private string _str1310;
        public string str1310
        {
            get { return !string.IsNullOrEmpty(this._str1310) ? this._str1310 : ""; }
            set { this._str1310 = value; }
        }

        /// <summary>
        /// 预留字符串1320
        /// </summary>
        private string _str1320;
        public string str1320
        {
            get { return !string.IsNullOrEmpty(this._str1320) ? this._str1320 : ""; }
            set { this._str1320 = value; }
        }

        /// <summary>
        /// 预留字符串1330
        /// </summary>
        private string _str1330;
        public string str1330
        {
            get { return !string.IsNullOrEmpty(this._str1330) ? this._str1330 : ""; }
            set { this._str1330 = value; }
        }

        /// <summary>
        /// 预留字符串1340
        /// </summary>
        private string _str1340;
        public string str1340
        {
            get { return !string.IsNullOrEmpty(this._str1340) ? this._str1340 : ""; }
            set { this._str1340 = value; }
        }

        /// <summary>
        /// 预留字符串1350
        /// </summary>
        private string _str1350;
        public string str1350
        {
            get { return !string.IsNullOrEmpty(this._str1350) ? this._str1350 : ""; }
            set { this._str1350 = value; }
        }

        /// <summary>
        /// 预留字符串1360
        /// </summary>
        private string _str1360;
        public string str1360
        {
            get { return !string.IsNullOrEmpty(this._str1360) ? this._str1360 : ""; }
            set { this._str1360 = value; }
        }

        /// <summary>
        /// 预留字符串1370
        /// </summary>
        private string _str1370;
        public string str1370
        {
            get { return !string.IsNullOrEmpty(this._str1370) ? this._str1370 : ""; }
            set { this._str1370 = value; }
        }

        /// <summary>
        /// 预留字符串1380
        /// </summary>
        private string _str1380;
        public string str1380
        {
            get { return !string.IsNullOrEmpty(this._str1380) ? this._str1380 : ""; }
            set { this._str1380 = value; }
        }

        /// <summary>
        /// 预留字符串1390
        /// </summary>
        private string _str1390;
        public string str1390
        {
            get { return !string.IsNullOrEmpty(this._str1390) ? this._str1390 : ""; }
            set { this._str1390 = value; }
        }

        /// <summary>
        /// 预留字符串1400
        /// </summary>
        private string _str1400;
        public string str1400
        {
            get { return !string.IsNullOrEmpty(this._str1400) ? this._str1400 : ""; }
            set { this._str1400 = value; }
        }

        /// <summary>
        /// 预留字符串1410
        /// </summary>
        private string _str1410;
        public string str1410
        {
            get { return !string.IsNullOrEmpty(this._str1410) ? this._str1410 : ""; }
            set { this._str1410 = value; }
        }

        /// <summary>
        /// 预留字符串1420
        /// </summary>
        private string _str1420;
        public string str1420
        {
            get { return !string.IsNullOrEmpty(this._str1420) ? this._str1420 : ""; }
            set { this._str1420 = value; }
        }

        /// <summary>
        /// 预留字符串1430
        /// </summary>
        private string _str1430;
        public string str1430
        {
            get { return !string.IsNullOrEmpty(this._str1430) ? this._str1430 : ""; }
            set { this._str1430 = value; }
        }

        /// <summary>
        /// 预留字符串1440
        /// </summary>
        private string _str1440;
        public string str1440
        {
            get { return !string.IsNullOrEmpty(this._str1440) ? this._str1440 : ""; }
            set { this._str1440 = value; }
        }

        /// <summary>
        /// 预留字符串1450
        /// </summary>
        private string _str1450;
        public string str1450
        {
            get { return !string.IsNullOrEmpty(this._str1450) ? this._str1450 : ""; }
            set { this._str1450 = value; }
        }

        /// <summary>
        /// 预留字符串1460
        /// </summary>
        private string _str1460;
        public string str1460
        {
            get { return !string.IsNullOrEmpty(this._str1460) ? this._str1460 : ""; }
            set { this._str1460 = value; }
        }

        /// <summary>
        /// 预留字符串1470
        /// </summary>
        private string _str1470;
        public string str1470
        {
            get { return !string.IsNullOrEmpty(this._str1470) ? this._str1470 : ""; }
            set { this._str1470 = value; }
        }

        /// <summary>
        /// 预留字符串1480
        /// </summary>
        private string _str1480;
        public string str1480
        {
            get { return !string.IsNullOrEmpty(this._str1480) ? this._str1480 : ""; }
            set { this._str1480 = value; }
        }

        /// <summary>
        /// 预留字符串1490
        /// </summary>
        private string _str1490;
        public string str1490
        {
            get { return !string.IsNullOrEmpty(this._str1490) ? this._str1490 : ""; }
            set { this._str1490 = value; }
        }

        /// <summary>
        /// 预留字符串1500
        /// </summary>
        private string _str1500;
        public string str1500
        {
            get { return !string.IsNullOrEmpty(this._str1500) ? this._str1500 : ""; }
            set { this._str1500 = value; }
        }

        /// <summary>
        /// 预留字符串1510
        /// </summary>
        private string _str1510;
        public string str1510
        {
            get { return !string.IsNullOrEmpty(this._str1510) ? this._str1510 : ""; }
            set { this._str1510 = value; }
        }

        /// <summary>
        /// 预留字符串1520
        /// </summary>
        private string _str1520;
        public string str1520
        {
            get { return !string.IsNullOrEmpty(this._str1520) ? this._str1520 : ""; }
            set { this._str1520 = value; }
        }

        /// <summary>
        /// 预留字符串1530
        /// </summary>
        private string _str1530;
        public string str1530
        {
            get { return !string.IsNullOrEmpty(this._str1530) ? this._str1530 : ""; }
            set { this._str1530 = value; }
        }

        /// <summary>
        /// 预留字符串1540
        /// </summary>
        private string _str1540;
        public string str1540
        {
            get { return !string.IsNullOrEmpty(this._str1540) ? this._str1540 : ""; }
            set { this._str1540 = value; }
        }

        /// <summary>
        /// 预留字符串1550
        /// </summary>
        private string _str1550;
        public string str1550
        {
            get { return !string.IsNullOrEmpty(this._str1550) ? this._str1550 : ""; }
            set { this._str1550 = value; }
        }

        /// <summary>
        /// 预留字符串1560
        /// </summary>
        private string _str1560;
        public string str1560
        {
            get { return !string.IsNullOrEmpty(this._str1560) ? this._str1560 : ""; }
            set { this._str1560 = value; }
        }

        /// <summary>
        /// 预留字符串1570
        /// </summary>
        private string _str1570;
        public string str1570
        {
            get { return !string.IsNullOrEmpty(this._str1570) ? this._str1570 : ""; }
            set { this._str1570 = value; }
        }

        /// <summary>
        /// 预留字符串1580
        /// </summary>
        private string _str1580;
        public string str1580
        {
            get { return !string.IsNullOrEmpty(this._str1580) ? this._str1580 : ""; }
            set { this._str1580 = value; }
        }

        /// <summary>
        /// 预留字符串1590
        /// </summary>
        private string _str1590;
        public string str1590
        {
            get { return !string.IsNullOrEmpty(this._str1590) ? this._str1590 : ""; }
            set { this._str1590 = value; }
        }


        /// <summary>
        /// 操作人姓名
        /// </summary>
        private string _operatorUserName;
        /// <summary>
        /// operatorUserName and operatorDeptName are separate from operUserId, operUserName and
        /// updateUserName. The class copies nothing between these, so which of them are filled
        /// depends entirely on the caller.
        /// </summary>
        public string operatorUserName
        {
            get { return !string.IsNullOrEmpty(this._operatorUserName) ? this._operatorUserName : ""; }
            set { this._operatorUserName = value; }
        }

        /// <summary>
        /// 操作人部门名称
        /// </summary>
        private string _operatorDeptName;
        public string operatorDeptName
        {
            get { return !string.IsNullOrEmpty(this._operatorDeptName) ? this._operatorDeptName : ""; }
            set { this._operatorDeptName = value; }
        }

        /// <summary>
        /// 分类（资产：0,低值：1）名称
        /// </summary>
        private string _categoryName;
        /// <summary>
        /// categoryName is not computed from category. For example, category = "1" with
        /// categoryName left unset reads back as "1" and "".
        /// </summary>
        public string categoryName
        {
            get { return !string.IsNullOrEmpty(this._categoryName) ? this._categoryName : ""; }
            set { this._categoryName = value; }
        }

        /// <summary>
        /// 品类名称
        /// </summary>
        private string _assetTypeName;
        /// <summary>
        /// assetTypeName is set independently of assetTypeNum and reads "" until assigned.
        /// </summary>
        public string assetTypeName
        {
            get { return !string.IsNullOrEmpty(this._assetTypeName) ? this._assetTypeName : ""; }
            set { this._assetTypeName = value; }
        }

        /// <summary>
        /// 状态描述
        /// </summary>
        private string _statusDesc;
        public string statusDesc
        {
            get { return !string.IsNullOrEmpty(this._statusDesc) ? this._statusDesc : ""; }
            set { this._statusDesc = value; }
        }

        /// <summary>
        /// 增加方式（购入：1,调拨：2,受赠：3,盘盈：4,自制：5,当前：6,其他：9）名称
        /// </summary>
        private string _addModeDesc;
        /// <summary>
        /// addModeDesc takes any string; the code list in its note is not enforced and is not
        /// checked against addMode.
        /// </summary>
        public string addModeDesc
        {
            get { return !string.IsNullOrEmpty(this._addModeDesc) ? this._addModeDesc : ""; }
            set { this._addModeDesc = value; }
        }

        /// <summary>
        /// 退出方式（出售：1,报废：2,报损：3,调拨：4,盘损：5,毁损：6,其他：9）
        /// </summary>
        private string _quitModeDesc;
        /// <summary>
        /// quitModeDesc relates in meaning to exitMode but is a separate field, and setting
        /// exitMode leaves quitModeDesc unchanged.
        /// </summary>
        public string quitModeDesc
        {
            get { return !string.IsNullOrEmpty(this._quitModeDesc) ? this._quitModeDesc : ""; }
            set { this._quitModeDesc = value; }
        }

        /// <summary>
        /// 计量单位描述
        /// </summary>
        private string _measureUnitDesc;
        /// <summary>
        /// measureUnitDesc is independent of measureUnit and reads "" when unset.
        /// </summary>
        public string measureUnitDesc
        {
            get { return !string.IsNullOrEmpty(this._measureUnitDesc) ? this._measureUnitDesc : ""; }
            set { this._measureUnitDesc = value; }
        }

        /// <summary>
        /// 存放地点名称
        /// </summary>
        private string _depAddressName;
        /// <summary>
        /// depAddressName is independent of addressId. An unset record reads "0" for addressId and
        /// "" here.
        /// </summary>
        public string depAddressName
        {
            get { return !string.IsNullOrEmpty(this._depAddressName) ? this._depAddressName : ""; }
            set { this._depAddressName = value; }
        }

        /// <summary>
        /// 使用人名称
        /// </summary>
        private string _useUserName;
        /// <summary>
        /// useUserName is not looked up from useUserId, so a caller that changes the user must
        /// update both.
        /// </summary>
        public string useUserName
        {
            get { return !string.IsNullOrEmpty(this._useUserName) ? this._useUserName : ""; }
            set { this._useUserName = value; }
        }

        /// <summary>
        /// 使用部门名称
        /// </summary>
        private string _useDeptName;
        /// <summary>
        /// useDeptName pairs with useDeptId in meaning only; an unset pair reads "0" and "".
        /// </summary>
        public string useDeptName
        {
            get { return !string.IsNullOrEmpty(this._useDeptName) ? this._useDeptName : ""; }
            set { this._useDeptName = value; }
        }

        /// <summary>
        /// 管理部门名称
        /// </summary>
        private string _adminDeptName;
        /// <summary>
        /// adminDeptName likewise stays "" until assigned, whatever adminDeptId holds.
        /// </summary>
        public string adminDeptName
        {
            get { return !string.IsNullOrEmpty(this._adminDeptName) ? this._adminDeptName : ""; }
            set { this._adminDeptName = value; }
        }

        /// <summary>
        /// 厂家名称
        /// </summary>
        private string _supplierName;
        /// <summary>
        /// supplierName is not derived from supplierId, which reads "0" when unset while this reads
        /// "".
        /// </summary>
        public string supplierName
        {
            get { return !string.IsNullOrEmpty(this._supplierName) ? this._supplierName : ""; }
            set { this._supplierName = value; }
        }

        /// <summary>
        /// 预留责任人名称
        /// </summary>
        private string _str11_Name;
        /// <summary>
        /// str11_Name is the name half of str11 and is stored independently, with an "" fallback.
        /// </summary>
        public string str11_Name
        {
            get { return !string.IsNullOrEmpty(this._str11_Name) ? this._str11_Name : ""; }
            set { this._str11_Name = value; }
        }

        /// <summary>
        /// 登记人
        /// </summary>
        private string _operUserName;
        /// <summary>
        /// operUserName reads "" when unset, while operUserId reads "0".
        /// </summary>
        public string operUserName
        {
            get { return !string.IsNullOrEmpty(this._operUserName) ? this._operUserName : ""; }
            set { this._operUserName = value; }
        }

        /// <summary>
        /// 更新人
        /// </summary>
        private string _updateUserName;
        /// <summary>
        /// updateUserName is independent of updateUserId; both read "" when unset.
        /// </summary>
        public string updateUserName
        {
            get { return !string.IsNullOrEmpty(this._updateUserName) ? this._updateUserName : ""; }
            set { this._updateUserName = value; }
        }


        /// <summary>
        /// 复制GUID
        /// </summary>
        private string _copyAstId;
        /// <summary>
        /// copyAstId is text with an "" fallback. Nothing in this class uses it to copy other
        /// properties; it is stored and returned like any other text field.
        /// </summary>
        public string copyAstId
        {
            get { return !string.IsNullOrEmpty(this._copyAstId) ? this._copyAstId : ""; }
            set { this._copyAstId = value; }
        }


    }
}
