/*
 * Carries three string values, codeKeyWord, dictClass and operSign, that can be set together
 * through a constructor or one at a time, with each getter returning "" for null or empty.
 */
namespace Callemex.Message
{
    public class MsTypeCode
    {

        #region Code
        private string _codeKeyWord;
        private string _dictClass;
        private string _operSign;
        public string codeKeyWord
        {
            set { _codeKeyWord = value; }
            get { return (!string.IsNullOrEmpty(_codeKeyWord)) ? _codeKeyWord : ""; }
        }
        public string dictClass
        {
            set { _dictClass = value; }
            get { return (!string.IsNullOrEmpty(_dictClass)) ? _dictClass : ""; }
        }
        public string operSign
        {
            set { _operSign = value; }
            get { return (!string.IsNullOrEmpty(_operSign)) ? _operSign : ""; }
        }
        #endregion Code

        public MsTypeCode() { }
        /// <summary>
        /// Writes the three fields directly; null arguments are stored as null and later read back
        /// as "" through the getters.
        /// </summary>
        public MsTypeCode(string CodeKeyWord, string DictClass, string OperSign)
        {
            this._codeKeyWord = CodeKeyWord;
            this._dictClass = DictClass;
            this._operSign = OperSign;
        }
    }
}
