/*
 * Describes one asset category as a data object derived from MsAssetBase. It holds identity and
 * hierarchy fields (typeId, upTypeId, layCode), names and codes for five levels, depreciation
 * settings, a measuring unit and a child flag. Every property declared here is a string whose
 * getter substitutes "" for a null or empty field and whose setter stores the value unchanged.
 * Numeric-looking settings such as the residual rate and the service years are therefore text, and
 * callers converting them must handle "" as well as malformed input. The class has no methods and
 * enforces no relation between its fields.
 */
namespace Callemex.Asm.Message
{
    /// <summary>
    /// 资产类别
    /// </summary>
    public class MsAssetCategory : MsAssetBase
    {
        #region 多熱力耗用類型增加欄位
        /// <summary>
        /// The five typeCodeName/typeCode pairs are independent fields. Nothing here keeps a name
        /// in step with its code or requires levels to be filled in order, so level 3 may be set
        /// while level 2 still reads as "".
        /// </summary>
        private string _typeCodeName1;
        /// <summary>
        /// 固定資產類別名稱1
        /// </summary>
        public string typeCodeName1
        {
            // Reading an unset level name gives "", never null, so display code can concatenate
            // the five names without null checks.
            get
            {
                return !string.IsNullOrEmpty(this._typeCodeName1) ? this._typeCodeName1 : "";
            }
            set
            {
                _typeCodeName1 = value;
            }
        }
        private string _typeCodeName2;
        /// <summary>
        /// 固定資產類別名稱2
        /// </summary>
        public string typeCodeName2
        {
            get
            {
                return !string.IsNullOrEmpty(this._typeCodeName2) ? this._typeCodeName2 : "";
            }
            set
            {
                _typeCodeName2 = value;
            }
        }
        private string _typeCodeName3;
        /// <summary>
        /// 固定資產類別名稱3
        /// </summary>
        public string typeCodeName3
        {
            get
            {
                return !string.IsNullOrEmpty(this._typeCodeName3) ? this._typeCodeName3 : "";
            }
            set
            {
                _typeCodeName3 = value;
            }
        }
        private string _typeCodeName4;
        /// <summary>
        /// 固定資產類別名稱4
        /// </summary>
        public string typeCodeName4
        {
            get
            {
                return !string.IsNullOrEmpty(this._typeCodeName4) ? this._typeCodeName4 : "";
            }
            set
            {
                _typeCodeName4 = value;
            }
        }
        private string _typeCodeName5;
        /// <summary>
        /// 固定資產類別名稱5
        /// </summary>
        public string typeCodeName5
        {
            get
            {
                return !string.IsNullOrEmpty(this._typeCodeName5) ? this._typeCodeName5 : "";
            }
            set
            {
                _typeCodeName5 = value;
            }
        }
        /// <summary>
        /// typeCode1 to typeCode5 sit beside the single typeCode property further down. The class
        /// does not derive one from the other, so a caller that sets both must keep them consistent
        /// itself.
        /// </summary>
        private string _typeCode1;
        /// <summary>
        /// 固定資產類別編碼1
        /// </summary>
        public string typeCode1
        {
            get
            {
                return !string.IsNullOrEmpty(this._typeCode1) ? this._typeCode1 : "";
            }
            set
            {
                _typeCode1 = value;
            }
        }
        private string _typeCode2;
        /// <summary>
        /// 固定資產類別編碼2
        /// </summary>
        public string typeCode2
        {
            get
            {
                return !string.IsNullOrEmpty(this._typeCode2) ? this._typeCode2 : "";
            }
            set
            {
                _typeCode2 = value;
            }
        }
        private string _typeCode3;
        /// <summary>
        /// 固定資產類別編碼3
        /// </summary>
        public string typeCode3
        {
            get
            {
                return !string.IsNullOrEmpty(this._typeCode3) ? this._typeCode3 : "";
            }
            set
            {
                _typeCode3 = value;
            }
        }
        private string _typeCode4;
        /// <summary>
        /// 固定資產類別編碼4
        /// </summary>
        public string typeCode4
        {
            get
            {
                return !string.IsNullOrEmpty(this._typeCode4) ? this._typeCode4 : "";
            }
            set
            {
                _typeCode4 = value;
            }
        }
        private string _typeCode5;
        /// <summary>
        /// 固定資產類別編碼5
        /// </summary>
        public string typeCode5
        {
            get
            {
                return !string.IsNullOrEmpty(this._typeCode5) ? this._typeCode5 : "";
            }
            set
            {
                _typeCode5 = value;
            }
        }
        /// <summary>
        /// 殘值率
        /// </summary>
        private string _depValueRate;
        /// <summary>
        /// The residual rate is text. An unset rate reads as "", and decimal.Parse on "" throws
        /// FormatException, so converting code should use TryParse or check for "" first.
        /// </summary>
        public string depValueRate
        {
            get
            {
                return !string.IsNullOrEmpty(this._depValueRate) ? this._depValueRate : "";
            }
            set
            {
                _depValueRate = value;
            }
        }
        /// <summary>
        /// 折旧方法
        /// </summary>
        private string _depMethod;
        /// <summary>
        /// depMethod is stored exactly as given. This class neither defines nor checks which method
        /// values exist.
        /// </summary>
        public string depMethod
        {
            get
            {
                return !string.IsNullOrEmpty(this._depMethod) ? this._depMethod : "";
            }
            set
            {
                _depMethod = value;
            }
        }
        #endregion
        /// <summary>
        /// 類別編號
        /// </summary>
        private string _typeId;
        /// <summary>
        /// typeId and upTypeId describe a parent link by value only, with no object reference kept.
        /// A category with no parent assigned reads "" for upTypeId.
        /// </summary>
        public string typeId
        {
            get
            {
                return !string.IsNullOrEmpty(this._typeId) ? this._typeId : "";
            }
            set
            {
                _typeId = value;
            }
        }

        /// <summary>
        /// 上層類別編號
        /// </summary>
        private string _upTypeId;
        public string upTypeId
        {
            get
            {
                return !string.IsNullOrEmpty(this._upTypeId) ? this._upTypeId : "";
            }
            set
            {
                _upTypeId = value;
            }
        }

        /// <summary>
        /// 層級代碼
        /// </summary>
        private string _layCode;
        /// <summary>
        /// layCode is held as plain text. Nothing recomputes it when upTypeId changes, so a caller
        /// moving a category must set both.
        /// </summary>
        public string layCode
        {
            get
            {
                return !string.IsNullOrEmpty(this._layCode) ? this._layCode : "";
            }
            set
            {
                _layCode = value;
            }
        }

        /// <summary>
        /// 類別代碼
        /// </summary>
        private string _typeCode;
        public string typeCode
        {
            get
            {
                return !string.IsNullOrEmpty(this._typeCode) ? this._typeCode : "";
            }
            set
            {
                _typeCode = value;
            }
        }

        /// <summary>
        /// 類別中名
        /// </summary>
        private string _chineseName;
        public string chineseName
        {
            get
            {
                return !string.IsNullOrEmpty(this._chineseName) ? this._chineseName : "";
            }
            set
            {
                _chineseName = value;
            }
        }

        /// <summary>
        /// 類別英名
        /// </summary>
        private string _engName;
        public string engName
        {
            get
            {
                return !string.IsNullOrEmpty(this._engName) ? this._engName : "";
            }
            set
            {
                _engName = value;
            }
        }

        /// <summary>
        /// 序號
        /// </summary>
        private string _order;
        /// <summary>
        /// The public name orderNo differs from its backing field _order, so search for both names
        /// when tracing this value.
        /// </summary>
        public string orderNo
        {
            get
            {
                return !string.IsNullOrEmpty(this._order) ? this._order : "";
            }
            set
            {
                _order = value;
            }
        }

        /// <summary>
        /// 不動產使用年限
        /// </summary>
        private string _deprYear1;
        /// <summary>
        /// deprYear1 and deprYear2 are separate service lives stored as strings. int.Parse on the
        /// "" returned for an unset value throws FormatException, so parse with TryParse or test
        /// for "" first.
        /// </summary>
        public string deprYear1
        {
            get
            {
                return !string.IsNullOrEmpty(this._deprYear1) ? this._deprYear1 : "";
            }
            set
            {
                _deprYear1 = value;
            }
        }

        /// <summary>
        /// 動產使用年限
        /// </summary>
        private string _deprYear2;
        public string deprYear2
        {
            get
            {
                return !string.IsNullOrEmpty(this._deprYear2) ? this._deprYear2 : "";
            }
            set
            {
                _deprYear2 = value;
            }
        }

        /// <summary>
        /// 計量單位
        /// </summary>
        private string _measureUnit;
        public string measureUnit
        {
            get
            {
                return !string.IsNullOrEmpty(this._measureUnit) ? this._measureUnit : "";
            }
            set
            {
                _measureUnit = value;
            }
        }
        /// <summary>
        /// measureUnit and measureUnitDesc are two independent strings, a code and its description.
        /// Setting one leaves the other untouched.
        /// </summary>
        private string _measureUnitDesc;
        /// <summary>
        /// 計量單位
        /// </summary>
        public string measureUnitDesc
        {
            get
            {
                return !string.IsNullOrEmpty(this._measureUnitDesc) ? this._measureUnitDesc : "";
            }
            set
            {
                _measureUnitDesc = value;
            }
        }
        /// <summary>
        /// 備註
        /// </summary>
        private string _memo;
        public string memo
        {
            get
            {
                return !string.IsNullOrEmpty(this._memo) ? this._memo : "";
            }
            set
            {
                _memo = value;
            }
        }

        /// <summary>
        /// 是否有子項
        /// </summary>
        private string _isHasChild;
        /// <summary>
        /// isHasChild is a string, not a bool, and this class defines no true/false spelling.
        /// Callers must agree on the text they compare, and an unset flag reads as "".
        /// </summary>
        public string isHasChild
        {
            get
            {
                return !string.IsNullOrEmpty(this._isHasChild) ? this._isHasChild : "";
            }
            set
            {
                _isHasChild = value;
            }
        }
    }
}
