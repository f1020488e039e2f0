/*
 * Carries one combined right: a right code and type, the layer code for how it is combined with
 * other rights, a product line and two category codes, each with a matching display name, and five
 * spare strings, str70 to str110. It adds no behaviour to MsBase. Every property is a string whose
 * getter maps a null or empty field to "" and whose setter stores the value as given. Codes and
 * names are separate fields, so setting a code never updates its name, and whoever builds the
 * object must fill both.
 */
namespace Callemex.Message
{
    public class MsCombinationRight : MsBase
    {
        public MsCombinationRight() { }

        #region "private field"

        /// <summary>
        /// These fields stay null until set. None is validated, trimmed or checked against another,
        /// so any string, even one of only spaces, is kept and returned as is.
        /// </summary>
        private string _combinationRightId, _combinationRightName, _dataRightCode, _dataRightCodeName, _dataRightType, _dataRightTypeName, _rightLayerCode, _rightLayerCodeName, 
            _productLine, _productLineName, _categoryCode1, _categoryCode2, _categoryCodeName1, _categoryCodeName2, _str70, _str80, _str90, _str100, _str110;
        #endregion

        #region "property"

        /// <summary>
        /// 组合权限标识
        /// </summary>
        public string combinationRightId
        {
            // Returns "" rather than null for an unset id, so an empty result cannot tell "never
            // set" apart from "set to an empty string".
            get { return !string.IsNullOrEmpty(_combinationRightId) ? _combinationRightId : ""; }
            set { _combinationRightId = value; }
        }

        /// <summary>
        /// 组合权限名称
        /// </summary>
        public string combinationRightName
        {
            get { return !string.IsNullOrEmpty(_combinationRightName) ? _combinationRightName : ""; }
            set { _combinationRightName = value; }
        }

        /// <summary>
        /// 权限编码
        /// </summary>
        public string dataRightCode
        {
            get { return !string.IsNullOrEmpty(_dataRightCode) ? _dataRightCode : ""; }
            set { _dataRightCode = value; }
        }

        /// <summary>
        /// 权限编码名称
        /// </summary>
        public string dataRightCodeName
        {
            get { return !string.IsNullOrEmpty(_dataRightCodeName) ? _dataRightCodeName : ""; }
            set { _dataRightCodeName = value; }
        }

        /// <summary>
        /// 权限类型
        /// </summary>
        public string dataRightType
        {
            get { return !string.IsNullOrEmpty(_dataRightType) ? _dataRightType : ""; }
            set { _dataRightType = value; }
        }

        /// <summary>
        /// 权限类型名称
        /// </summary>
        public string dataRightTypeName
        {
            get { return !string.IsNullOrEmpty(_dataRightTypeName) ? _dataRightTypeName : ""; }
            set { _dataRightTypeName = value; }
        }

        /// <summary>
        /// 权限间集合逻辑操作标识
        /// </summary>
        public string rightLayerCode
        {
            // The code is held as an opaque string. This class does not interpret it or check that
            // it names a known operation.
            get { return !string.IsNullOrEmpty(_rightLayerCode) ? _rightLayerCode : ""; }
            set { _rightLayerCode = value; }
        }

        /// <summary>
        /// 权限间集合逻辑操作名称
        /// </summary>
        public string rightLayerCodeName
        {
            get { return !string.IsNullOrEmpty(_rightLayerCodeName) ? _rightLayerCodeName : ""; }
            set { _rightLayerCodeName = value; }
        }

        /// <summary>
        /// 产品线
        /// </summary>
        public string productLine
        {
            get { return !string.IsNullOrEmpty(_productLine) ? _productLine : ""; }
            set { _productLine = value; }
        }

        /// <summary>
        /// 产品线名称
        /// </summary>
        public string productLineName
        {
            get { return !string.IsNullOrEmpty(_productLineName) ? _productLineName : ""; }
            set { _productLineName = value; }
        }

        /// <summary>
        /// 组合权限--业务类型
        /// </summary>
        public string categoryCode1
        {
            // categoryCode1 and categoryCode2 are independent: setting one neither clears nor
            // checks the other. Their names live in categoryCodeName1 and categoryCodeName2.
            get { return !string.IsNullOrEmpty(_categoryCode1) ? _categoryCode1 : ""; }
            set { _categoryCode1 = value; }
        }

        /// <summary>
        /// 组合权限--产品类型
        /// </summary>
        public string categoryCode2
        {
            get { return !string.IsNullOrEmpty(_categoryCode2) ? _categoryCode2 : ""; }
            set { _categoryCode2 = value; }
        }

        /// <summary>
        /// 组合权限--业务类型名称
        /// </summary>
        public string categoryCodeName1
        {
            get { return !string.IsNullOrEmpty(_categoryCodeName1) ? _categoryCodeName1 : ""; }
            set { _categoryCodeName1 = value; }
        }

        /// <summary>
        /// 组合权限--产品类型名称
        /// </summary>
        public string categoryCodeName2
        {
            get { return !string.IsNullOrEmpty(_categoryCodeName2) ? _categoryCodeName2 : ""; }
            set { _categoryCodeName2 = value; }
        }

        /// <summary>
        /// 备用
        /// </summary>
        public string str70
        {
            // The spare strings str70 to str110 follow the same rule: an unset or empty value
            // reads as "".
            get { return !string.IsNullOrEmpty(_str70) ? _str70 : ""; }
            set { _str70 = value; }
        }

        /// <summary>
        /// 备用
        /// </summary>
        public string str80
        {
            get { return !string.IsNullOrEmpty(_str80) ? _str80 : ""; }
            set { _str80 = value; }
        }

        /// <summary>
        /// 备用
        /// </summary>
        public string str90
        {
            get { return !string.IsNullOrEmpty(_str90) ? _str90 : ""; }
            set { _str90 = value; }
        }

        /// <summary>
        /// 备用
        /// </summary>
        public string str100
        {
            get { return !string.IsNullOrEmpty(_str100) ? _str100 : ""; }
            set { _str100 = value; }
        }

        /// <summary>
        /// 备用
        /// </summary>
        public string str110
        {
            get { return !string.IsNullOrEmpty(_str110) ? _str110 : ""; }
            set { _str110 = value; }
        }

        #endregion
    }
}
