/*
 * Carries a vehicle rental asset record: identification, purchase and lifecycle dates, department
 * and staff assignments, registration details and lease term, all as string properties, plus a
 * nested tenancy-contract object. Each string getter turns null or empty into "", while
 * mscontractoftenancy returns whatever was stored, including null. Fields are independent: nothing
 * here parses dates or numbers, orders dates, or keeps str270, str280 and str290 aligned with
 * their Name counterparts. Callers that need the contract must check it for null before
 * dereferencing, unlike the string properties.
 */
namespace Callemex.Asm.Message
{
    public class MsCarRent:MsAssetBase
    {
        #region Fields

        /// <summary>
        /// All string backing fields start null and read back as "" through their properties, so an
        /// empty read never proves the value was explicitly cleared.
        /// </summary>
        private string _str10;
        private string _str20;
        private string _str30;
        private string _str40;
        private string _str50;
        private string _str60;
        private string _str70;
        private string _str80;
        private string _str90;
        private string _str100;
        private string _str110;
        private string _str120;
        private string _str130;
        private string _str140;
        private string _str150;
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
        private string _str260;
        private string _str270;
        /// <summary>
        /// Each Name field sits beside its code field but is set only through its own property;
        /// nothing copies or looks one up from the other.
        /// </summary>
        private string _str270Name;
        private string _str280;
        private string _str280Name;
        private string _str290;
        private string _str290Name;
        private string _str300;
        private string _str310;
        private string _str320;
        private string _str330;
        private string _str340;
        private string _str350;
        private string _str360;
        private string _str370;
        private string _str380;
        private string _str390;
        /// <summary>
        /// Unlike the string fields, this reference has no fallback and stays null until a contract
        /// object is assigned.
        /// </summary>
        private MsContractOfTenancy _mscontractoftenancy;

        #endregion Fields

        #region Properties

        /// <summary>
        /// 资产编号
        /// </summary>
        public string str10
        {
            // Asset number has no uniqueness or format check; two records can carry the same
            // str10.
            get { return !string.IsNullOrEmpty(_str10) ? _str10 : ""; }
            set { _str10 = value; }
        }
        /// <summary>
        /// 资产名称
        /// </summary>
        public string str20
        {
            get { return !string.IsNullOrEmpty(_str20) ? _str20 : ""; }
            set { _str20 = value; }
        }
        /// <summary>
        /// 车辆配置
        /// </summary>
        public string str30
        {
            get { return !string.IsNullOrEmpty(_str30) ? _str30 : ""; }
            set { _str30 = value; }
        }
        /// <summary>
        /// 品牌
        /// </summary>
        public string str40
        {
            get { return !string.IsNullOrEmpty(_str40) ? _str40 : ""; }
            set { _str40 = value; }
        }
        /// <summary>
        /// 型号
        /// </summary>
        public string str50
        {
            get { return !string.IsNullOrEmpty(_str50) ? _str50 : ""; }
            set { _str50 = value; }
        }
        /// <summary>
        /// 资产规格
        /// </summary>
        public string str60
        {
            get { return !string.IsNullOrEmpty(_str60) ? _str60 : ""; }
            set { _str60 = value; }
        }
        /// <summary>
        /// 数量
        /// </summary>
        public string str70
        {
            // Quantity, unit price (str80) and original value (str90) are all free text; with "3"
            // here and "50" in str80, str90 is not computed as "150" but holds whatever was set.
            get { return !string.IsNullOrEmpty(_str70) ? _str70 : ""; }
            set { _str70 = value; }
        }
        /// <summary>
        /// 单价
        /// </summary>
        public string str80
        {
            get { return !string.IsNullOrEmpty(_str80) ? _str80 : ""; }
            set { _str80 = value; }
        }
        /// <summary>
        /// 资产原值
        /// </summary>
        public string str90
        {
            get { return !string.IsNullOrEmpty(_str90) ? _str90 : ""; }
            set { _str90 = value; }
        }
        /// <summary>
        /// 供应商
        /// </summary>
        public string str100
        {
            get { return !string.IsNullOrEmpty(_str100) ? _str100 : ""; }
            set { _str100 = value; }
        }
        /// <summary>
        /// 保修及保险情况
        /// </summary>
        public string str110
        {
            get { return !string.IsNullOrEmpty(_str110) ? _str110 : ""; }
            set { _str110 = value; }
        }
        /// <summary>
        /// 预计报废时间
        /// </summary>
        public string str120
        {
            // Planned scrap date is a plain string; no format is enforced and it is not compared
            // with str150, the actual scrap date.
            get { return !string.IsNullOrEmpty(_str120) ? _str120 : ""; }
            set { _str120 = value; }
        }
        /// <summary>
        /// 车辆购买日期
        /// </summary>
        public string str130
        {
            // Purchase, delivery, scrap, pick-up and first-booking dates (str130 to str170) are
            // checked for neither format nor order, so a delivery date before purchase is stored
            // as given.
            get { return !string.IsNullOrEmpty(_str130) ? _str130 : ""; }
            set { _str130 = value; }
        }
        /// <summary>
        /// 车辆交付日期
        /// </summary>
        public string str140
        {
            get { return !string.IsNullOrEmpty(_str140) ? _str140 : ""; }
            set { _str140 = value; }
        }
        /// <summary>
        /// 车辆报废日期
        /// </summary>
        public string str150
        {
            get { return !string.IsNullOrEmpty(_str150) ? _str150 : ""; }
            set { _str150 = value; }
        }
        /// <summary>
        /// 车辆提货日期
        /// </summary>
        public string str160
        {
            get { return !string.IsNullOrEmpty(_str160) ? _str160 : ""; }
            set { _str160 = value; }
        }
        /// <summary>
        /// 首次入账日期
        /// </summary>
        public string str170
        {
            get { return !string.IsNullOrEmpty(_str170) ? _str170 : ""; }
            set { _str170 = value; }
        }
        /// <summary>
        /// 资产状态
        /// </summary>
        public string str180
        {
            // Asset status is held as text, not an enum, so any string is accepted and no
            // transition rules apply.
            get { return !string.IsNullOrEmpty(_str180) ? _str180 : ""; }
            set { _str180 = value; }
        }
        /// <summary>
        /// 稽核情况
        /// </summary>
        public string str190
        {
            // Audit status, like asset status, is unconstrained text.
            get { return !string.IsNullOrEmpty(_str190) ? _str190 : ""; }
            set { _str190 = value; }
        }
        /// <summary>
        /// 所属部门
        /// </summary>
        public string str200
        {
            // Department, supervisor, custodian and user (str200 to str230) are independent
            // strings; nothing ensures the custodian or user belongs to the department.
            get { return !string.IsNullOrEmpty(_str200) ? _str200 : ""; }
            set { _str200 = value; }
        }
        /// <summary>
        /// 主管人
        /// </summary>
        public string str210
        {
            get { return !string.IsNullOrEmpty(_str210) ? _str210 : ""; }
            set { _str210 = value; }
        }
        /// <summary>
        /// 保管人
        /// </summary>
        public string str220
        {
            get { return !string.IsNullOrEmpty(_str220) ? _str220 : ""; }
            set { _str220 = value; }
        }
        /// <summary>
        /// 使用人
        /// </summary>
        public string str230
        {
            get { return !string.IsNullOrEmpty(_str230) ? _str230 : ""; }
            set { _str230 = value; }
        }
        public string str240
        {
            // str240 and str250 carry no summary; they behave like every other string slot,
            // reading "" when unset.
            get { return !string.IsNullOrEmpty(_str240) ? _str240 : ""; }
            set { _str240 = value; }
        }
        public string str250
        {
            get { return !string.IsNullOrEmpty(_str250) ? _str250 : ""; }
            set { _str250 = value; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string str260
        {
            get { return !string.IsNullOrEmpty(_str260) ? _str260 : ""; }
            set { _str260 = value; }
        }
        /// <summary>
        /// 物权人
        /// </summary>
        public string str270
        {
            // Paired by name with str270Name, which is not updated when this value changes, so
            // both must be set separately.
            get { return !string.IsNullOrEmpty(_str270) ? _str270 : ""; }
            set { _str270 = value; }
        }
        public string str280
        {
            // str280 and str290 have no summary but follow the same pattern as str270, each with
            // its own Name property set independently.
            get { return !string.IsNullOrEmpty(_str280) ? _str280 : ""; }
            set { _str280 = value; }
        }
        public string str290
        {
            get { return !string.IsNullOrEmpty(_str290) ? _str290 : ""; }
            set { _str290 = value; }
        }
        /// <summary>
        /// 租赁情况
        /// </summary>
        public string str300
        {
            get { return !string.IsNullOrEmpty(_str300) ? _str300 : ""; }
            set { _str300 = value; }
        }
        /// <summary>
        /// 车辆牌照
        /// </summary>
        public string str310
        {
            // Licence plate, colours, registration date, serial, engine number, displacement and
            // frame number are stored verbatim; no uniqueness or format check applies here.
            get { return !string.IsNullOrEmpty(_str310) ? _str310 : ""; }
            set { _str310 = value; }
        }
        /// <summary>
        /// 车身颜色
        /// </summary>
        public string str320
        {
            get { return !string.IsNullOrEmpty(_str320) ? _str320 : ""; }
            set { _str320 = value; }
        }
        /// <summary>
        /// 内饰颜色
        /// </summary>
        public string str330
        {
            get { return !string.IsNullOrEmpty(_str330) ? _str330 : ""; }
            set { _str330 = value; }
        }
        /// <summary>
        /// 车辆登记日期
        /// </summary>
        public string str340
        {
            get { return !string.IsNullOrEmpty(_str340) ? _str340 : ""; }
            set { _str340 = value; }
        }
        /// <summary>
        /// 序列号
        /// </summary>
        public string str350
        {
            get { return !string.IsNullOrEmpty(_str350) ? _str350 : ""; }
            set { _str350 = value; }
        }
        /// <summary>
        /// 发动机号
        /// </summary>
        public string str360
        {
            get { return !string.IsNullOrEmpty(_str360) ? _str360 : ""; }
            set { _str360 = value; }
        }
        /// <summary>
        /// 排量
        /// </summary>
        public string str370
        {
            // Displacement is text, so units and decimals are whatever the caller supplied; "1.6"
            // and "1600" are both accepted unchanged.
            get { return !string.IsNullOrEmpty(_str370) ? _str370 : ""; }
            set { _str370 = value; }
        }
        /// <summary>
        /// 车架号
        /// </summary>
        public string str380
        {
            get { return !string.IsNullOrEmpty(_str380) ? _str380 : ""; }
            set { _str380 = value; }
        }
        /// <summary>
        /// 租期
        /// </summary>
        public string str390
        {
            // Lease term is a string with no unit or numeric check.
            get { return !string.IsNullOrEmpty(_str390) ? _str390 : ""; }
            set { _str390 = value; }
        }
        public MsContractOfTenancy mscontractoftenancy
        {
            // Returns the stored contract as is, so a null result means none was assigned or null
            // was set explicitly.
            get { return _mscontractoftenancy; }
            set { _mscontractoftenancy = value; }
        }
        public string str270Name
        {
            get
            {
                // Same null-to-empty rule as the other strings; an unset name reads "" even when
                // str270 holds a value.
                return !string.IsNullOrEmpty(_str270Name) ? _str270Name : "";
            }
            set
            {
                _str270Name = value;
            }
        }
        public string str280Name
        {
            get
            {
                // Read and written independently of str280.
                return !string.IsNullOrEmpty(_str280Name) ? _str280Name : "";
            }
            set
            {
                _str280Name = value;
            }
        }
        public string str290Name
        {
            get
            {
                // Read and written independently of str290; nothing here fills it in.
                return !string.IsNullOrEmpty(_str290Name) ? _str290Name : "";
            }
            set
            {
                _str290Name = value;
            }
        }
        #endregion Properties
    }
}
