/*
 * Holds chart settings as plain strings on top of the shared message base: three named values and
 * five str-numbered spare slots. Each getter turns a null or empty backing field into an empty
 * string, so readers never see null, while each setter stores whatever it is given unchanged.
 */
namespace Callemex.Message
{
    /// <summary>
    /// Inherits menuId, rangType, dataRightNum and the other members of MsBase, so a chart config
    /// also carries their defaults, such as "0" for menuId when it is unset.
    /// </summary>
    public class MsChartConfig : MsBase
    {
        private string _chartTypeCode;
        public string chartTypeCode
        {
            get { return !string.IsNullOrEmpty(_chartTypeCode) ? _chartTypeCode : ""; }
            set { _chartTypeCode = value; }
        }
        private string _chartPackName;
        public string chartPackName
        {
            get { return !string.IsNullOrEmpty(_chartPackName) ? _chartPackName : ""; }
            set { _chartPackName = value; }
        }
        private string _chartClass;
        public string chartClass
        {
            get { return !string.IsNullOrEmpty(_chartClass) ? _chartClass : ""; }
            set { _chartClass = value; }
        }
        private string _str40;
        public string str40
        {
            get { return !string.IsNullOrEmpty(_str40) ? _str40 : ""; }
            set { _str40 = value; }
        }
        private string _str50;
        public string str50
        {
            get { return !string.IsNullOrEmpty(_str50) ? _str50 : ""; }
            set { _str50 = value; }
        }
        private string _str60;
        public string str60
        {
            get { return !string.IsNullOrEmpty(_str60) ? _str60 : ""; }
            set { _str60 = value; }
        }
        private string _str70;
        public string str70
        {
            get { return !string.IsNullOrEmpty(_str70) ? _str70 : ""; }
            set { _str70 = value; }
        }
        private string _str80;
        public string str80
        {
            get { return !string.IsNullOrEmpty(_str80) ? _str80 : ""; }
            set { _str80 = value; }
        }
    }
}
