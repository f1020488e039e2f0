/*
 * Holds a text/value pair as two settable strings; both getters turn a null or empty backing field
 * into an empty string, so readers never receive null.
 */
namespace Callemex.Message
{
    public class DictLib
    {
        private string _dictValue;
        public string dictValue
        {
            get { return !string.IsNullOrEmpty(_dictValue) ? _dictValue : ""; }
            set { _dictValue = value; }
        }
        private string _dictText;
        public string dictText
        {
            get { return !string.IsNullOrEmpty(_dictText) ? _dictText : ""; }
            set { _dictText = value; }
        }
        public DictLib()
        { }
        public DictLib(string DictText, string DictValue)
        { 
            this._dictText = DictText;
            this._dictValue = DictValue;
        }

    }
}
