/*
 * Holds string values on an MsBase-derived object, with IDs or codes and their display names kept
 * as separate properties, such as dataRightCode and dataRightCodeName. Every getter returns "" for
 * a null or empty field and every setter stores the value unchanged, so readers never get null and
 * nothing links one property to another. Three str-numbered properties use new to hide any
 * inherited members of the same names.
 */
namespace Callemex.Message
{
    public class MsSelectRight : MsBase
    {
        /// <summary>
        /// The empty constructor sets no field, so all properties read "" until assigned.
        /// </summary>
        public MsSelectRight() { }
        private string _selectRightId;
        public string selectRightId
        {
            get { return !string.IsNullOrEmpty(_selectRightId) ? _selectRightId : ""; }
            set { _selectRightId = value; }
        }

        /// <summary>
        /// combinationRightId and combinationRightName are independent; changing the ID leaves the
        /// old name in place until it too is set.
        /// </summary>
        private string _combinationRightId;
        public string combinationRightId
        {
            get { return !string.IsNullOrEmpty(_combinationRightId) ? _combinationRightId : ""; }
            set { _combinationRightId = value; }
        }

        private string _combinationRightName;
        public string combinationRightName
        {
            get { return !string.IsNullOrEmpty(_combinationRightName) ? _combinationRightName : ""; }
            set { _combinationRightName = value; }
        }

        private string _dataRightId;
        public string dataRightId
        {
            get { return !string.IsNullOrEmpty(_dataRightId) ? _dataRightId : ""; }
            set { _dataRightId = value; }
        }

        /// <summary>
        /// dataRightCode, dataRightType and their Name properties are four separate fields; no
        /// getter derives one from another.
        /// </summary>
        private string _dataRightCode;
        public string dataRightCode
        {
            get { return !string.IsNullOrEmpty(_dataRightCode) ? _dataRightCode : ""; }
            set { _dataRightCode = value; }
        }

        private string _dataRightCodeName;
        public string dataRightCodeName
        {
            get { return !string.IsNullOrEmpty(_dataRightCodeName) ? _dataRightCodeName : ""; }
            set { _dataRightCodeName = value; }
        }

        private string _dataRightType;
        public string dataRightType
        {
            get { return !string.IsNullOrEmpty(_dataRightType) ? _dataRightType : ""; }
            set { _dataRightType = value; }
        }

        private string _dataRightTypeName;
        public string dataRightTypeName
        {
            get { return !string.IsNullOrEmpty(_dataRightTypeName) ? _dataRightTypeName : ""; }
            set { _dataRightTypeName = value; }
        }

        private string _selectRightPage;
        /// <summary>
        /// 树所在页面
        /// </summary>
        public string selectRightPage
        {
            get { return !string.IsNullOrEmpty(_selectRightPage) ? _selectRightPage : ""; }
            set { _selectRightPage = value; }
        }

        /// <summary>
        /// selectRightData is held as one string and returned exactly as set; unset or "" reads "",
        /// so an empty selection and a missing one look alike.
        /// </summary>
        private string _selectRightData;
        /// <summary>
        /// 左侧选择包含数据
        /// </summary>
        public string selectRightData
        {
            get { return !string.IsNullOrEmpty(_selectRightData) ? _selectRightData : ""; }
            set { _selectRightData = value; }
        }

        private string _selectRightDataName;
        /// <summary>
        /// 左侧选择包含显示的数据名称
        /// </summary>
        public string selectRightDataName
        {
            get { return !string.IsNullOrEmpty(_selectRightDataName) ? _selectRightDataName : ""; }
            set { _selectRightDataName = value; }
        }

        /// <summary>
        /// The getter only maps null and "" to "": an unset flag reads "", which is neither "1" nor
        /// "0", and any other text set comes back unchanged.
        /// </summary>
        private string _selectRightFlag;
        /// <summary>
        /// 1 代表取包含 0 代表取不包含
        /// </summary>
        public string selectRightFlag
        {
            // Example: after selectRightFlag = null it reads "", after selectRightFlag = "1" it
            // reads "1".
            get { return !string.IsNullOrEmpty(_selectRightFlag) ? _selectRightFlag : ""; }
            set { _selectRightFlag = value; }
        }

        private string _combinationStyle;
        /// <summary>
        /// combinationStyle and combinationStyleName are stored apart; neither getter falls back to
        /// the other.
        /// </summary>
        public string combinationStyle
        {
            get { return !string.IsNullOrEmpty(_combinationStyle) ? _combinationStyle : ""; }
            set { _combinationStyle = value; }
        }

        private string _combinationStyleName;
        public string combinationStyleName
        {
            get { return !string.IsNullOrEmpty(_combinationStyleName) ? _combinationStyleName : ""; }
            set { _combinationStyleName = value; }
        }

        private string _remark1;
        /// <summary>
        /// remark1 and remark2 hold free text with no length or format check.
        /// </summary>
        public string remark1
        {
            get { return !string.IsNullOrEmpty(_remark1) ? _remark1 : ""; }
            set { _remark1 = value; }
        }

        private string _remark2;
        public string remark2
        {
            get { return !string.IsNullOrEmpty(_remark2) ? _remark2 : ""; }
            set { _remark2 = value; }
        }

        private string _categoryCode1;
        /// <summary>
        /// The category properties pair categoryCode1 with categoryCodeName1, a different naming
        /// order from MsOrgan's categoryName1; the values are still unlinked fields.
        /// </summary>
        public string categoryCode1
        {
            get { return !string.IsNullOrEmpty(_categoryCode1) ? _categoryCode1 : ""; }
            set { _categoryCode1 = value; }
        }

        private string _categoryCode2;
        public string categoryCode2
        {
            get { return !string.IsNullOrEmpty(_categoryCode2) ? _categoryCode2 : ""; }
            set { _categoryCode2 = value; }
        }

        private string _categoryCodeName1;
        public string categoryCodeName1
        {
            get { return !string.IsNullOrEmpty(_categoryCodeName1) ? _categoryCodeName1 : ""; }
            set { _categoryCodeName1 = value; }
        }

        private string _categoryCodeName2;
        public string categoryCodeName2
        {
            get { return !string.IsNullOrEmpty(_categoryCodeName2) ? _categoryCodeName2 : ""; }
            set { _categoryCodeName2 = value; }
        }

        private string _str110;
        /// <summary>
        /// Through an MsSelectRight reference, str110 reads _str110; if an inherited str110 exists,
        /// an MsBase reference reaches that member instead, so one object can show two values.
        /// </summary>
        public new string str110
        {
            get { return !string.IsNullOrEmpty(_str110) ? _str110 : ""; }
            set { _str110 = value; }
        }

        private string _str120;
        public new string str120
        {
            get { return !string.IsNullOrEmpty(_str120) ? _str120 : ""; }
            set { _str120 = value; }
        }

        private string _str130;
        public new string str130
        {
            get { return !string.IsNullOrEmpty(_str130) ? _str130 : ""; }
            set { _str130 = value; }
        }

    }
}
