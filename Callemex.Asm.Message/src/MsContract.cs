/*
 * Holds one contract record as a data class derived from MsAssetBase, with no behavior beyond
 * property access. Its numbered text fields cover the contract's identity, signing details, party
 * A and party B contacts, ownership shares, validity, security type, payment ratio and bank
 * details. Many of these are an id field paired with a ...Name or ...Code companion that is set
 * separately. Each string property returns "" when its backing field is null or empty and
 * otherwise returns the stored value unchanged, so reads never yield null. No property parses
 * numbers or dates or keeps companion fields in step.
 */
using Callemex.Message;


namespace Callemex.Asm.Message
{
    /// <summary>
    /// 合同管理
    /// </summary>
    public class MsContract : MsAssetBase
    {
        /// <summary>
        /// The backing field may hold null, and only the getter substitutes "", so after str10 =
        /// null the property reads "" and a caller cannot tell that from an explicit empty value.
        /// </summary>
        private string _str10;
        /// <summary>
        /// 名称
        /// </summary>
        public string str10
        {
            get { return !string.IsNullOrEmpty(_str10) ? _str10 : ""; }
            set { _str10 = value; }
        }
        /// <summary>
        /// str20 and str30 are stored in separate fields and are never copied between each other.
        /// </summary>
        private string _str20;
        /// <summary>
        /// 编号
        /// </summary>
        public string str20
        {
            get { return !string.IsNullOrEmpty(_str20) ? _str20 : ""; }
            set { _str20 = value; }
        }
        private string _str30;
        /// <summary>
        /// 合同编号
        /// </summary>
        public string str30
        {
            get { return !string.IsNullOrEmpty(_str30) ? _str30 : ""; }
            set { _str30 = value; }
        }
        private string _str40;
        /// <summary>
        /// 合同类型
        /// </summary>
        public string str40
        {
            get { return !string.IsNullOrEmpty(_str40) ? _str40 : ""; }
            set { _str40 = value; }
        }
        /// <summary>
        /// The code companion to str40; the two are assigned separately, so one may be filled while
        /// the other reads "".
        /// </summary>
        private string _str40Code;
        public string str40Code
        {
            get { return !string.IsNullOrEmpty(_str40Code) ? _str40Code : ""; }
            set { _str40Code = value; }
        }
        private string _str50;
        /// <summary>
        /// 签订日期
        /// </summary>
        public string str50
        {
            // The signing date is free text with no enforced format; compare or sort only after
            // parsing.
            get { return !string.IsNullOrEmpty(_str50) ? _str50 : ""; }
            set { _str50 = value; }
        }
        private string _str60;
        /// <summary>
        /// 签订地点
        /// </summary>
        public string str60
        {
            get { return !string.IsNullOrEmpty(_str60) ? _str60 : ""; }
            set { _str60 = value; }
        }
        private string _str70;
        /// <summary>
        /// 甲方ID
        /// </summary>
        public string str70
        {
            get { return !string.IsNullOrEmpty(_str70) ? _str70 : ""; }
            set { _str70 = value; }
        }
        /// <summary>
        /// The name companion to the id in str70; this class never looks one up from the other, and
        /// the same holds for every id and Name pair below.
        /// </summary>
        private string _str70Name;
        /// <summary>
        /// 甲方
        /// </summary>
        public string str70Name
        {
            get { return !string.IsNullOrEmpty(_str70Name) ? _str70Name : ""; }
            set { _str70Name = value; }
        }
        private string _str80;
        /// <summary>
        /// 甲方联系人ID
        /// </summary>
        public string str80
        {
            get { return !string.IsNullOrEmpty(_str80) ? _str80 : ""; }
            set { _str80 = value; }
        }
        private string _str80Name;
        /// <summary>
        /// 甲方联系人
        /// </summary>
        public string str80Name
        {
            get { return !string.IsNullOrEmpty(_str80Name) ? _str80Name : ""; }
            set { _str80Name = value; }
        }
        /// <summary>
        /// Phone and fax numbers are text, so leading zeros and separators are kept as entered.
        /// </summary>
        private string _str90;
        /// <summary>
        /// 甲方联系电话
        /// </summary>
        public string str90 { get { return !string.IsNullOrEmpty(_str90) ? _str90 : ""; } set { _str90 = value; } }
        private string _str100;
        /// <summary>
        /// 甲方传真
        /// </summary>
        public string str100
        {
            get { return !string.IsNullOrEmpty(_str100) ? _str100 : ""; }
            set { _str100 = value; }
        }
        private string _str110;
        /// <summary>
        /// 甲方地址
        /// </summary>
        public string str110
        {
            get { return !string.IsNullOrEmpty(_str110) ? _str110 : ""; }
            set { _str110 = value; }
        }
        private string _str120;
        /// <summary>
        /// 甲方邮编
        /// </summary>
        public string str120
        {
            get { return !string.IsNullOrEmpty(_str120) ? _str120 : ""; }
            set { _str120 = value; }
        }
        private string _str130;
        /// <summary>
        /// 甲方产权比例
        /// </summary>
        public string str130
        {
            // The ownership share is stored as text, as is str220 for party B; nothing here checks
            // that the two add up to a whole, so any such rule is up to the caller.
            get { return !string.IsNullOrEmpty(_str130) ? _str130 : ""; }
            set { _str130 = value; }
        }
        private string _str140;
        /// <summary>
        /// 甲方经办人ID
        /// </summary>
        public string str140
        {
            get { return !string.IsNullOrEmpty(_str140) ? _str140 : ""; }
            set { _str140 = value; }
        }
        private string _str150;
        /// <summary>
        /// 甲方经办人
        /// </summary>
        public string str150 { get { return !string.IsNullOrEmpty(_str150) ? _str150 : ""; } set { _str150 = value; } }
        /// <summary>
        /// str150Name accompanies str150 and str155Name accompanies str155; each pair is set
        /// independently.
        /// </summary>
        private string _str150Name;
        public string str150Name
        {
            get { return !string.IsNullOrEmpty(_str150Name) ? _str150Name : ""; }
            set { _str150Name = value; }
        }
        private string _str155;
        /// <summary>
        /// 甲方签约代表ID
        /// </summary>
        public string str155 { get { return !string.IsNullOrEmpty(_str155) ? _str155 : ""; } set { _str155 = value; } }
        private string _str155Name;
        public string str155Name
        {
            // Like every companion name here, this reads "" until it is assigned, even when str155
            // holds an id.
            get { return !string.IsNullOrEmpty(_str155Name) ? _str155Name : ""; }
            set { _str155Name = value; }
        }
        private string _str160;
        /// <summary>
        /// 乙方ID
        /// </summary>
        public string str160
        {
            get { return !string.IsNullOrEmpty(_str160) ? _str160 : ""; }
            set { _str160 = value; }
        }
        private string _str160Name;
        /// <summary>
        /// 乙方
        /// </summary>
        public string str160Name
        {
            get { return !string.IsNullOrEmpty(_str160Name) ? _str160Name : ""; }
            set { _str160Name = value; }
        }
        private string _str170;
        /// <summary>
        /// 乙方联系人ID
        /// </summary>
        public string str170
        {
            get { return !string.IsNullOrEmpty(_str170) ? _str170 : ""; }
            set { _str170 = value; }
        }
        private string _str170Name;
        /// <summary>
        /// 乙方联系人
        /// </summary>
        public string str170Name
        {
            get { return !string.IsNullOrEmpty(_str170Name) ? _str170Name : ""; }
            set { _str170Name = value; }
        }
        private string _str180;
        /// <summary>
        /// 乙方联系电话
        /// </summary>
        public string str180
        {
            get { return !string.IsNullOrEmpty(_str180) ? _str180 : ""; }
            set { _str180 = value; }
        }
        private string _str190;
        /// <summary>
        /// 乙方传真
        /// </summary>
        public string str190
        {
            get { return !string.IsNullOrEmpty(_str190) ? _str190 : ""; }
            set { _str190 = value; }
        }
        private string _str200;
        /// <summary>
        /// 乙方地址
        /// </summary>
        public string str200
        {
            get { return !string.IsNullOrEmpty(_str200) ? _str200 : ""; }
            set { _str200 = value; }
        }
        private string _str210;
        /// <summary>
        /// 乙方邮编
        /// </summary>
        public string str210
        {
            get { return !string.IsNullOrEmpty(_str210) ? _str210 : ""; }
            set { _str210 = value; }
        }
        /// <summary>
        /// A confirmation flag declared between the party B fields.
        /// </summary>
        private string _isCheck;
        /// <summary>
        /// The getter tests its condition in the opposite order from the others but has the same
        /// effect: null or "" reads as "", and any other value is returned as is.
        /// </summary>
        public string isCheck { get { return string.IsNullOrEmpty(_isCheck)?"":_isCheck; } set { _isCheck = value; } }

        private string _str220;
        /// <summary>
        /// 乙方产权比例
        /// </summary>
        public string str220
        {
            get { return !string.IsNullOrEmpty(_str220) ? _str220 : ""; }
            set { _str220 = value; }
        }
        private string _str230;
        /// <summary>
        /// 乙方经办人ID
        /// </summary>
        public string str230
        {
            get { return !string.IsNullOrEmpty(_str230) ? _str230 : ""; }
            set { _str230 = value; }
        }
        private string _str240;
        /// <summary>
        /// 乙方经办人
        /// </summary>
        public string str240
        {
            get { return !string.IsNullOrEmpty(_str240) ? _str240 : ""; }
            set { _str240 = value; }
        }
        private string _str250;
        /// <summary>
        /// 乙方签约代表ID
        /// </summary>
        public string str250
        {
            get { return !string.IsNullOrEmpty(_str250) ? _str250 : ""; }
            set { _str250 = value; }
        }
        private string _str260;
        /// <summary>
        /// 乙方签约代表
        /// </summary>
        public string str260
        {
            get { return !string.IsNullOrEmpty(_str260) ? _str260 : ""; }
            set { _str260 = value; }
        }
        private string _str270;
        /// <summary>
        /// 生效日期
        /// </summary>
        public string str270
        {
            get { return !string.IsNullOrEmpty(_str270) ? _str270 : ""; }
            set { _str270 = value; }
        }
        private string _str280;
        /// <summary>
        /// 有效天数
        /// </summary>
        public string str280
        {
            // Valid days are stored as text: "30" stays "30", and this class never computes an end
            // date from str270 plus this count.
            get { return !string.IsNullOrEmpty(_str280) ? _str280 : ""; }
            set { _str280 = value; }
        }
        private string _str290;
        /// <summary>
        /// 证劵类型ID
        /// </summary>
        public string str290
        {
            get { return !string.IsNullOrEmpty(_str290) ? _str290 : ""; }
            set { _str290 = value; }
        }
        private string _str300;
        /// <summary>
        /// 证券类型
        /// </summary>
        public string str300
        {
            get { return !string.IsNullOrEmpty(_str300) ? _str300 : ""; }
            set { _str300 = value; }
        }
        private string _str310;
        /// <summary>
        /// 支付比例
        /// </summary>
        public string str310
        {
            // The payment ratio is text with no range or numeric check, so any string is stored
            // and returned unchanged.
            get { return !string.IsNullOrEmpty(_str310) ? _str310 : ""; }
            set { _str310 = value; }
        }
        private string _str320;
        /// <summary>
        /// 甲方开户名称ID
        /// </summary>
        public string str320
        {
            // Bank ids for party A run from str320 to str340, and those for party B are in str350
            // and str360; each is stored separately from its display name.
            get { return !string.IsNullOrEmpty(_str320) ? _str320 : ""; }
            set { _str320 = value; }
        }
        private string _str330;
        /// <summary>
        /// 甲方开户银行ID
        /// </summary>
        public string str330
        {
            get { return !string.IsNullOrEmpty(_str330) ? _str330 : ""; }
            set { _str330 = value; }
        }
        private string _str340;
        /// <summary>
        /// 甲方银行账号ID
        /// </summary>
        public string str340
        {
            get { return !string.IsNullOrEmpty(_str340) ? _str340 : ""; }
            set { _str340 = value; }
        }
        private string _str350;
        /// <summary>
        /// 乙方开户名称ID
        /// </summary>
        public string str350
        {
            get { return !string.IsNullOrEmpty(_str350) ? _str350 : ""; }
            set { _str350 = value; }
        }
        private string _str360;
        /// <summary>
        /// 乙方开户银行ID
        /// </summary>
        public string str360
        {
            get { return !string.IsNullOrEmpty(_str360) ? _str360 : ""; }
            set { _str360 = value; }
        }
        /// <summary>
        /// Names for the bank ids str320 to str360, one per id, each filled separately from the id
        /// it describes, so a name may read "" while its id is set.
        /// </summary>
        private string _str320Name;
        public string str320Name
        {
            get { return !string.IsNullOrEmpty(_str320Name) ? _str320Name : ""; }
            set { _str320Name = value; }
        }
        private string _str330Name;
        public string str330Name
        {
            get { return !string.IsNullOrEmpty(_str330Name) ? _str330Name : ""; }
            set { _str330Name = value; }
        }
        private string _str340Name;
        public string str340Name
        {
            get { return !string.IsNullOrEmpty(_str340Name) ? _str340Name : ""; }
            set { _str340Name = value; }
        }
        private string _str350Name;
        public string str350Name
        {
            get { return !string.IsNullOrEmpty(_str350Name) ? _str350Name : ""; }
            set { _str350Name = value; }
        }
        private string _str360Name;
        public string str360Name
        {
            get { return !string.IsNullOrEmpty(_str360Name) ? _str360Name : ""; }
            set { _str360Name = value; }
        }
    }
}
