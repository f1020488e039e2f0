/*
 * Describes one record as string properties on MsAssetBase, plus one rentRelInfo property of type
 * MsRentRel. The strings cover parties and contacts, dates, amounts, applicant, department and
 * workflow identifiers, approval references, several code/name pairs and a run of str-prefixed
 * strings. Each string getter returns "" when its field is null or empty, and each setter stores
 * the value unchanged; rentRelInfo alone returns its field as stored with no fallback. Amounts and
 * dates are plain text and nothing is parsed or cross-checked. The code and name halves of each
 * pair are set independently, so callers fill both.
 */
using System.Xml.Serialization;

namespace Callemex.Asm.Message
{
    /// <summary>
    /// 租房
    /// </summary>
    public class MsRent : MsAssetBase
    {

        /// <summary>
        /// Backing fields for the first group of properties. Fields further down are declared
        /// directly above their properties instead, with the same null-until-assigned behaviour.
        /// </summary>
        private string _rentID;
        private string _rentName;
        private string _rentMemo;
        private string _rentStartDt;
        private string _rentUserId;
        private string _rentUserName;
        private string _rentWFlowId;
        private string _rentCode;
        private string _rentDeptID;
        private string _rentDeptName;
        private string _rentEndDt;
        private string _rentFile;
        private string _rentWornDt;
        private string _rentAmount;
        private string _rentOrderCode;
        private string _isCheck;
        /// <summary>
        /// Unlike its neighbours this field is not a string, and its property has no empty-value
        /// substitute.
        /// </summary>
        private MsRentRel _rentRelInfo;
        private string _rentContectUser;
        private string _rentContectPhone;
        private string _rentUse;
        private string _rentLease;
        private string _rentYearDep;
        private string _rentTax;
        private string _rentEarn;


        /// <summary>
        /// 承租方
        /// </summary>
        public string rentEarn
        {
            // Returned as stored, or "" when unset; like the other party and contact fields here,
            // it carries no format or length rule.
            get { return !string.IsNullOrEmpty(_rentEarn) ? _rentEarn : ""; }
            set { _rentEarn = value; }
        }
        /// <summary>
        /// 联系人
        /// </summary>
        public string rentContectUser
        {
            get { return !string.IsNullOrEmpty(_rentContectUser) ? _rentContectUser : ""; }
            set { _rentContectUser = value; }
        }
        /// <summary>
        /// 联系电话
        /// </summary>
        public string rentContectPhone
        {
            get { return !string.IsNullOrEmpty(_rentContectPhone) ? _rentContectPhone : ""; }
            set { _rentContectPhone = value; }
        }
        /// <summary>
        /// 用途
        /// </summary>
        public string rentUse
        {
            get { return !string.IsNullOrEmpty(_rentUse) ? _rentUse : ""; }
            set { _rentUse = value; }
        }
        /// <summary>
        /// 权属性质
        /// </summary>
        public string rentLease
        {
            // The value is free text; no list of allowed values is checked, and it is not linked
            // to rentTypeCode or rentTypeName.
            get { return !string.IsNullOrEmpty(_rentLease) ? _rentLease : ""; }
            set { _rentLease = value; }
        }
        /// <summary>
        /// 年折旧（摊销）额
        /// </summary>
        public string rentYearDep
        {
            // A money value kept as text with no parsing or rounding, so "1200.50" comes back
            // exactly as "1200.50". An unset value comes back as "", which decimal.Parse rejects
            // and for which decimal.TryParse returns false.
            get { return !string.IsNullOrEmpty(_rentYearDep) ? _rentYearDep : ""; }
            set { _rentYearDep = value; }
        }
        /// <summary>
        /// 土地使用税
        /// </summary>
        public string rentTax
        {
            // Like rentYearDep, stored as unparsed text; no relation to rentAmount or rentYearDep
            // is computed or enforced here.
            get { return !string.IsNullOrEmpty(_rentTax) ? _rentTax : ""; }
            set { _rentTax = value; }
        }

        /// <summary>
        /// 编号
        /// </summary>
        public string rentID
        {
            get { return !string.IsNullOrEmpty(_rentID) ? _rentID : ""; }
            set { _rentID = value; }
        }

        /// <summary>
        /// 名称
        /// </summary>
        public string rentName
        {
            get { return !string.IsNullOrEmpty(_rentName) ? _rentName : ""; }
            set { _rentName = value; }
        }

        /// <summary>
        /// 备注
        /// </summary>
        public string rentMemo
        {
            get { return !string.IsNullOrEmpty(_rentMemo) ? _rentMemo : ""; }
            set { _rentMemo = value; }
        }

        /// <summary>
        /// 开始日期
        /// </summary>
        public string rentStartDt
        {
            // Dates are strings with no format check and no comparison against rentEndDt, so an
            // end date earlier than the start is accepted. Parsing, if needed, must handle "" for
            // an unset date.
            get { return !string.IsNullOrEmpty(_rentStartDt) ? _rentStartDt : ""; }
            set { _rentStartDt = value; }
        }

        /// <summary>
        /// 申请人Id
        /// </summary>
        public string rentUserId
        {
            // rentUserId and rentUserName are held independently; changing the Id does not refresh
            // the name.
            get { return !string.IsNullOrEmpty(_rentUserId) ? _rentUserId : ""; }
            set { _rentUserId = value; }
        }

        /// <summary>
        /// 申请人
        /// </summary>
        public string rentUserName
        {
            get { return !string.IsNullOrEmpty(_rentUserName) ? _rentUserName : ""; }
            set { _rentUserName = value; }
        }

        /// <summary>
        /// 流程Id
        /// </summary>
        public string rentWFlowId
        {
            // Only stored and returned; nothing in this class starts, reads or advances a workflow
            // from this value.
            get { return !string.IsNullOrEmpty(_rentWFlowId) ? _rentWFlowId : ""; }
            set { _rentWFlowId = value; }
        }

        /// <summary>
        /// 单号
        /// </summary>
        public string rentCode
        {
            get { return !string.IsNullOrEmpty(_rentCode) ? _rentCode : ""; }
            set { _rentCode = value; }
        }

        /// <summary>
        /// 部门Id
        /// </summary>
        public string rentDeptID
        {
            // Kept apart from rentDeptName; assigning a new department Id leaves the stored name
            // as it was.
            get { return !string.IsNullOrEmpty(_rentDeptID) ? _rentDeptID : ""; }
            set { _rentDeptID = value; }
        }

        /// <summary>
        /// 部门名称
        /// </summary>
        public string rentDeptName
        {
            get { return !string.IsNullOrEmpty(_rentDeptName) ? _rentDeptName : ""; }
            set { _rentDeptName = value; }
        }

        /// <summary>
        /// 结束日期
        /// </summary>
        public string rentEndDt
        {
            // Independent of rentStartDt; setting one never changes the other.
            get { return !string.IsNullOrEmpty(_rentEndDt) ? _rentEndDt : ""; }
            set { _rentEndDt = value; }
        }

        /// <summary>
        /// 附件
        /// </summary>
        public string rentFile
        {
            // The value is just text; this class does not open, check or hold any file content.
            get { return !string.IsNullOrEmpty(_rentFile) ? _rentFile : ""; }
            set { _rentFile = value; }
        }

        /// <summary>
        /// 关联信息
        /// </summary>
        public MsRentRel rentRelInfo
        {
            // Returns the field exactly as held, with no substitute value. Unlike the string
            // properties, which fall back to "", callers must handle whatever default the field
            // has before anything is assigned.
            get { return _rentRelInfo; }
            set { _rentRelInfo = value; }
        }



        /// <summary>
        /// From here on each backing field sits directly above the property that exposes it.
        /// </summary>
        private string _rentOrderPrice;
        /// <summary>
        /// 合同金额
        /// </summary>
        public string rentOrderPrice
        {
            // Held separately from rentAmount. The two are never compared or synchronised here, so
            // a caller updating one leaves the other as it was.
            get { return !string.IsNullOrEmpty(_rentOrderPrice) ? _rentOrderPrice : ""; }
            set { _rentOrderPrice = value; }
        }

        private string _rentTypeCode;
        /// <summary>
        /// 权属类别代码
        /// </summary>
        public string rentTypeCode
        {
            // Code and name are separate stores. Assigning rentTypeCode does not look up or change
            // rentTypeName, so the pair matches only if the caller sets both.
            get { return !string.IsNullOrEmpty(_rentTypeCode) ? _rentTypeCode : ""; }
            set { _rentTypeCode = value; }
        }

        private string _rentTypeName;
        /// <summary>
        /// 权属类别
        /// </summary>
        public string rentTypeName
        {
            get { return !string.IsNullOrEmpty(_rentTypeName) ? _rentTypeName : ""; }
            set { _rentTypeName = value; }
        }

        private string _rentBaseOnCode;
        /// <summary>
        /// 租用基础性质代码
        /// </summary>
        public string rentBaseOnCode
        {
            get { return !string.IsNullOrEmpty(_rentBaseOnCode) ? _rentBaseOnCode : ""; }
            set { _rentBaseOnCode = value; }
        }

        private string _rentBaseOnName;
        /// <summary>
        /// 租用基础性质
        /// </summary>
        public string rentBaseOnName
        {
            get { return !string.IsNullOrEmpty(_rentBaseOnName) ? _rentBaseOnName : ""; }
            set { _rentBaseOnName = value; }
        }

        private string _rentIsContract;
        /// <summary>
        /// 是否签订租房合同
        /// </summary>
        public string rentIsContract
        {
            // Kept as text with no allowed set of values enforced; rentIsContractName is stored
            // independently and is not derived from it.
            get { return !string.IsNullOrEmpty(_rentIsContract) ? _rentIsContract : ""; }
            set { _rentIsContract = value; }
        }
        private string _rentIsContractName;
        /// <summary>
        /// 是否签订租房合同
        /// </summary>
        public string rentIsContractName
        {
            get { return !string.IsNullOrEmpty(_rentIsContractName) ? _rentIsContractName : ""; }
            set { _rentIsContractName = value; }
        }



        private string _rentAssessedvalue;
        /// <summary>
        /// 评估值
        /// </summary>
        public string rentAssessedvalue
        {
            // Unparsed text, independent of rentAmount and rentOrderPrice; an unset value reads as
            // "", not "0".
            get { return !string.IsNullOrEmpty(_rentAssessedvalue) ? _rentAssessedvalue : ""; }
            set { _rentAssessedvalue = value; }
        }

        private string _rentStandby1;
        /// <summary>
        /// 预留1
        /// </summary>
        public string rentStandby1
        {
            // Behaves like every other string property here: stored as given and read back as ""
            // when null or empty.
            get { return !string.IsNullOrEmpty(_rentStandby1) ? _rentStandby1 : ""; }
            set { _rentStandby1 = value; }
        }

        private string _rentStandby2;
        /// <summary>
        /// 预留2
        /// </summary>
        public string rentStandby2
        {
            get { return !string.IsNullOrEmpty(_rentStandby2) ? _rentStandby2 : ""; }
            set { _rentStandby2 = value; }
        }

        /// <summary>
        /// 是否审核
        /// </summary>
        public string isCheck
        {
            // The flag is free text. An unset value reads as "", so a test for a particular marker
            // treats unset the same as any other non-matching value.
            get { return !string.IsNullOrEmpty(_isCheck) ? _isCheck : ""; }
            set { _isCheck = value; }
        }

        private string _rentAmountType;
        /// <summary>
        /// 支付方式代码
        /// </summary>
        public string rentAmountType
        {
            // Paired with rentAmountTypeName by convention only; nothing here keeps the code and
            // the name consistent.
            get { return !string.IsNullOrEmpty(_rentAmountType) ? _rentAmountType : ""; }
            set { _rentAmountType = value; }
        }

        private string _rentAmountTypeName;
        /// <summary>
        /// 支付方式
        /// </summary>
        public string rentAmountTypeName
        {
            get { return !string.IsNullOrEmpty(_rentAmountTypeName) ? _rentAmountTypeName : ""; }
            set { _rentAmountTypeName = value; }
        }

        private string _rentFileSymbol;
        /// <summary>
        /// 批复文号
        /// </summary>
        public string rentFileSymbol
        {
            // Reference text is stored apart from rentFile; either can be set without the other.
            get { return !string.IsNullOrEmpty(_rentFileSymbol) ? _rentFileSymbol : ""; }
            set { _rentFileSymbol = value; }
        }

        /// <summary>
        /// 批复批号
        /// </summary>
        public string rentWornDt
        {
            // Stored and returned as plain text like the dates above; no format is required.
            get { return !string.IsNullOrEmpty(_rentWornDt) ? _rentWornDt : ""; }
            set { _rentWornDt = value; }
        }

        /// <summary>
        /// 合同金额
        /// </summary>
        public string rentAmount
        {
            // Not linked to rentOrderPrice. Example: with rentAmount = "5000" and rentOrderPrice
            // unset, the two read back as "5000" and "" respectively.
            get { return !string.IsNullOrEmpty(_rentAmount) ? _rentAmount : ""; }
            set { _rentAmount = value; }
        }

        /// <summary>
        /// 订单code
        /// </summary>
        public string rentOrderCode
        {
            get { return !string.IsNullOrEmpty(_rentOrderCode) ? _rentOrderCode : ""; }
            set { _rentOrderCode = value; }
        }

        private string _str290;
        /// <summary>
        /// 预留字段1
        /// </summary>
        public string str290
        {
            // str290 and str290Name are separate stores; writing one never touches the other, so
            // callers keep the pair in step themselves.
            get { return !string.IsNullOrEmpty(_str290) ? _str290 : ""; }
            set { _str290 = value; }
        }

        private string _str290Name;
        /// <summary>
        /// 预留字段1
        /// </summary>
        public string str290Name
        {
            get { return !string.IsNullOrEmpty(_str290Name) ? _str290Name : ""; }
            set { _str290Name = value; }
        }

        private string _str300;
        /// <summary>
        /// 预留字段2
        /// </summary>
        public string str300
        {
            get { return !string.IsNullOrEmpty(_str300) ? _str300 : ""; }
            set { _str300 = value; }
        }

        private string _str310;
        /// <summary>
        /// 预留字段3
        /// </summary>
        public string str310
        {
            // str300 through str430 have no companion Name property, unlike str290, str440 and
            // str450.
            get { return !string.IsNullOrEmpty(_str310) ? _str310 : ""; }
            set { _str310 = value; }
        }

        private string _str320;
        /// <summary>
        /// 预留字段4
        /// </summary>
        public string str320
        {
            get { return !string.IsNullOrEmpty(_str320) ? _str320 : ""; }
            set { _str320 = value; }
        }

        private string _str330;
        /// <summary>
        /// 预留字段5
        /// </summary>
        public string str330
        {
            get { return !string.IsNullOrEmpty(_str330) ? _str330 : ""; }
            set { _str330 = value; }
        }

        private string _str340;
        /// <summary>
        /// 预留字段6
        /// </summary>
        public string str340
        {
            get { return !string.IsNullOrEmpty(_str340) ? _str340 : ""; }
            set { _str340 = value; }
        }

        private string _str350;
        /// <summary>
        /// 预留字段7
        /// </summary>
        public string str350
        {
            get { return !string.IsNullOrEmpty(_str350) ? _str350 : ""; }
            set { _str350 = value; }
        }

        private string _str360;
        /// <summary>
        /// 预留字段8
        /// </summary>
        public string str360
        {
            get { return !string.IsNullOrEmpty(_str360) ? _str360 : ""; }
            set { _str360 = value; }
        }

        private string _str370;
        /// <summary>
        /// 预留字段9
        /// </summary>
        public string str370
        {
            get { return !string.IsNullOrEmpty(_str370) ? _str370 : ""; }
            set { _str370 = value; }
        }

        private string _str380;
        /// <summary>
        /// 预留字段10
        /// </summary>
        public string str380
        {
            get { return !string.IsNullOrEmpty(_str380) ? _str380 : ""; }
            set { _str380 = value; }
        }

        private string _str390;
        /// <summary>
        /// 预留字段11
        /// </summary>
        public string str390
        {
            get { return !string.IsNullOrEmpty(_str390) ? _str390 : ""; }
            set { _str390 = value; }
        }

        private string _str400;
        /// <summary>
        /// 预留字段12
        /// </summary>
        public string str400
        {
            get { return !string.IsNullOrEmpty(_str400) ? _str400 : ""; }
            set { _str400 = value; }
        }

        private string _str410;
        /// <summary>
        /// 预留字段13
        /// </summary>
        public string str410
        {
            get { return !string.IsNullOrEmpty(_str410) ? _str410 : ""; }
            set { _str410 = value; }
        }

        private string _str420;
        /// <summary>
        /// 预留字段14
        /// </summary>
        public string str420
        {
            get { return !string.IsNullOrEmpty(_str420) ? _str420 : ""; }
            set { _str420 = value; }
        }

        private string _str430;
        /// <summary>
        /// 预留字段15
        /// </summary>
        public string str430
        {
            get { return !string.IsNullOrEmpty(_str430) ? _str430 : ""; }
            set { _str430 = value; }
        }

        private string _str440;
        /// <summary>
        /// 预留字段21
        /// </summary>
        public string str440
        {
            // Like str290, str440 and str450 each have a separate Name companion that is neither
            // derived from them nor checked against them.
            get { return !string.IsNullOrEmpty(_str440) ? _str440 : ""; }
            set { _str440 = value; }
        }

        private string _str450;
        /// <summary>
        /// 预留字段22
        /// </summary>
        public string str450
        {
            get { return !string.IsNullOrEmpty(_str450) ? _str450 : ""; }
            set { _str450 = value; }
        }

        private string _str440Name;
        /// <summary>
        /// 预留字段21Name
        /// </summary>
        public string str440Name
        {
            // Stored separately from str440; nothing fills it from str440 automatically.
            get { return !string.IsNullOrEmpty(_str440Name) ? _str440Name : ""; }
            set { _str440Name = value; }
        }

        private string _str450Name;
        /// <summary>
        /// 预留字段22Name
        /// </summary>
        public string str450Name
        {
            get { return !string.IsNullOrEmpty(_str450Name) ? _str450Name : ""; }
            // Last property in the class. Any new one keeps the same private-field-plus-getter
            // pattern so that it never yields null.
            set { _str450Name = value; }
        }
    }
}
