/*
 * Holds string values for one record on an MsBase-derived object, each kept in a private field
 * behind a property. Every getter here turns a null or empty field into "", so a reader never gets
 * null, while every setter stores what it is given, null included, without trimming or checking.
 * The properties are independent: setting one changes no other, and no call order is needed.
 */
namespace Callemex.Message
{
    /// <summary>
    /// A new instance reads "" from every property declared here, since all backing fields start as
    /// null.
    /// </summary>
    public class MsAttach : MsBase
    {
        private string _recId;
        public string recId
        {
            // IsNullOrEmpty does not count whitespace, so a stored " " comes back as " ", while
            // null and "" both come back as "".
            get { return !string.IsNullOrEmpty(_recId) ? _recId : ""; }
            set { _recId = value; }
        }

        private string _attachType;
        public string attachType
        {
            get { return !string.IsNullOrEmpty(_attachType) ? _attachType : ""; }
            set { _attachType = value; }
        }

        private string _actRecId;
        public string actRecId
        {
            get { return !string.IsNullOrEmpty(_actRecId) ? _actRecId : ""; }
            set { _actRecId = value; }
        }

        private string _folderPath;
        public string folderPath
        {
            get { return !string.IsNullOrEmpty(_folderPath) ? _folderPath : ""; }
            set { _folderPath = value; }
        }

        private string _fileName;
        public string fileName
        {
            get { return !string.IsNullOrEmpty(_fileName) ? _fileName : ""; }
            set { _fileName = value; }
        }

        private string _keyWord;
        public string keyWord
        {
            get { return !string.IsNullOrEmpty(_keyWord) ? _keyWord : ""; }
            set { _keyWord = value; }
        }

        private string _attachDesc;
        public string attachDesc
        {
            get { return !string.IsNullOrEmpty(_attachDesc) ? _attachDesc : ""; }
            set { _attachDesc = value; }
        }

        /// <summary>
        /// 检索标准
        /// </summary>
        private string _queryText;
        /// <summary>
        /// After queryText = null, reading it gives "", the same as if it had never been set, so
        /// callers cannot tell those cases apart.
        /// </summary>
        public string queryText
        {
            get
            {
                return !string.IsNullOrEmpty(_queryText) ? _queryText : "";
            }
            set
            {
                _queryText = value;
            }
        }

        private string _str80;
        /// <summary>
        /// The str-numbered properties follow the same rule: an unset str80 reads "", and after
        /// str80 = "x" it reads "x".
        /// </summary>
        public string str80
        {
            get { return !string.IsNullOrEmpty(_str80) ? _str80 : ""; }
            set { _str80 = value; }
        }

        private string _str90;
        public string str90
        {
            get { return !string.IsNullOrEmpty(_str90) ? _str90 : ""; }
            set { _str90 = value; }
        }

        private string _str100;
        public string str100
        {
            get { return !string.IsNullOrEmpty(_str100) ? _str100 : ""; }
            set { _str100 = value; }
        }

        private string _str110;
        public string str110
        {
            get { return !string.IsNullOrEmpty(_str110) ? _str110 : ""; }
            set { _str110 = value; }
        }

        private string _str120;
        public string str120
        {
            get { return !string.IsNullOrEmpty(_str120) ? _str120 : ""; }
            set { _str120 = value; }
        }

        private string _str130;
        public string str130
        {
            get { return !string.IsNullOrEmpty(_str130) ? _str130 : ""; }
            set { _str130 = value; }
        }

    }
}
