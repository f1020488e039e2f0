/*
 * Holds one fixed asset's details as string properties on top of MsAssetBase. The private fields
 * are declared together at the top, and each public property below wraps one of them. Every getter
 * maps a null or empty field to "", so reads never return null, while setters store the raw value.
 */
namespace Callemex.Asm.Message
{
    public class MsFixedAsset : MsAssetBase
    {
        /// <summary>
        /// Fields default to null, so a new instance reads "" from every property here until values
        /// are set.
        /// </summary>
        private string _assetName;
        private string _assetCode;
        private string _specification;
        private string _sort;
        private string _certificitNo;
        private string _addMethod;
        private string _useStatus;
        private string _GRNNo;
        private string _departmentName;
        private string _putAddress;
        private string _responsible;
        private string _beginUseDate;
        private string _depreciationMethod;
        private string _cardNum;
        private string _spanUsedLife;
        private string _haveUsedLife;
        private string _unusedLife;
        private string _original;
        private string _residualsValues;
        private string _residuals;
        private string _ancillaryEquipment;
        private string _nodes;

        /// <summary>
        /// The assetName and assetCode getters return "" for both a missing and an empty value, so
        /// a check such as assetCode.Length == 0 covers both cases without a null test.
        /// </summary>
        public string assetName
        {
            get { return (string.IsNullOrEmpty(_assetName)) ? "" : _assetName; }
            set { _assetName = value; }
        }

        public string assetCode
        {
            get { return (string.IsNullOrEmpty(_assetCode)) ? "" : _assetCode; }
            set { _assetCode = value; }
        }

        public string specification
        {
            get { return (string.IsNullOrEmpty(_specification)) ? "" : _specification; }
            set { _specification = value; }
        }

        public string sort
        {
            get { return (string.IsNullOrEmpty(_sort)) ? "" : _sort; }
            set { _sort = value; }
        }

        public string certificitNo
        {
            get { return (string.IsNullOrEmpty(_certificitNo)) ? "" : _certificitNo; }
            set { _certificitNo = value; }
        }

        public string addMethod
        {
            get { return (string.IsNullOrEmpty(_addMethod)) ? "" : _addMethod; }
            set { _addMethod = value; }
        }

        /// <summary>
        /// useStatus and addMethod are free text; no set of allowed values is enforced here.
        /// </summary>
        public string useStatus
        {
            get { return (string.IsNullOrEmpty(_useStatus)) ? "" : _useStatus; }
            set { _useStatus = value; }
        }

        public string GRNNo
        {
            get { return (string.IsNullOrEmpty(_GRNNo)) ? "" : _GRNNo; }
            set { _GRNNo = value; }
        }

        public string departmentName
        {
            get { return (string.IsNullOrEmpty(_departmentName)) ? "" : _departmentName; }
            set { _departmentName = value; }
        }

        public string putAddress
        {
            get { return (string.IsNullOrEmpty(_putAddress)) ? "" : _putAddress; }
            set { _putAddress = value; }
        }

        public string responsible
        {
            get { return (string.IsNullOrEmpty(_responsible)) ? "" : _responsible; }
            set { _responsible = value; }
        }
        /// <summary>
        /// 开始使用日期
        /// </summary>
        public string beginUseDate
        {
            // The getter hands back the stored text unchanged when it is non-empty; no date format
            // is checked, so whitespace or any other string passes through.
            get { return (string.IsNullOrEmpty(_beginUseDate)) ? "" : _beginUseDate; }
            set { _beginUseDate = value; }
        }

        public string depreciationMethod
        {
            get { return (string.IsNullOrEmpty(_depreciationMethod)) ? "" : _depreciationMethod; }
            set { _depreciationMethod = value; }
        }

        public string cardNum
        {
            get { return (string.IsNullOrEmpty(_cardNum)) ? "" : _cardNum; }
            set { _cardNum = value; }
        }
        /// <summary>
        /// 计划使用年限
        /// </summary>
        public string spanUsedLife
        {
            // spanUsedLife, haveUsedLife and unusedLife are three independent strings; the class
            // does not compute unusedLife from the other two, so keeping them consistent falls to
            // whoever sets them.
            get { return (string.IsNullOrEmpty(_spanUsedLife)) ? "" : _spanUsedLife; }
            set { _spanUsedLife = value; }
        }
        /// <summary>
        /// 已使用年限
        /// </summary>
        public string haveUsedLife
        {
            get { return (string.IsNullOrEmpty(_haveUsedLife)) ? "" : _haveUsedLife; }
            set { _haveUsedLife = value; }
        }
        /// <summary>
        /// 未使用年限
        /// </summary>
        public string unusedLife
        {
            get { return (string.IsNullOrEmpty(_unusedLife)) ? "" : _unusedLife; }
            set { _unusedLife = value; }
        }

        /// <summary>
        /// original and residuals are strings, not numbers; arithmetic on them requires parsing,
        /// and an unset value comes back as "" rather than zero.
        /// </summary>
        public string original
        {
            get { return (string.IsNullOrEmpty(_original)) ? "" : _original; }
            set { _original = value; }
        }

        public string residuals
        {
            get { return (string.IsNullOrEmpty(_residuals)) ? "" : _residuals; }
            set { _residuals = value; }
        }

        /// <summary>
        /// ancillaryEquipment holds a single string; the class does not split it into parts.
        /// </summary>
        public string ancillaryEquipment
        {
            get { return (string.IsNullOrEmpty(_ancillaryEquipment)) ? "" : _ancillaryEquipment; }
            set { _ancillaryEquipment = value; }
        }

        /// <summary>
        /// nodes follows the same pattern as every other property here, with the "" fallback on
        /// read.
        /// </summary>
        public string nodes
        {
            get { return (string.IsNullOrEmpty(_nodes)) ? "" : _nodes; }
            set { _nodes = value; }
        }
    }
}
