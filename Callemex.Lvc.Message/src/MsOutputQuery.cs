/*
 * Holds details of one output record as strings on top of MsLvcBase: the user and department
 * behind it, the time, a note, a code and a free query text. Each getter maps null or empty to ""
 * and otherwise returns the stored text unchanged, and nothing is parsed or validated.
 */
using Callemex.Message;

namespace Callemex.Lvc.Message
{
    public class MsOutputQuery : MsLvcBase
    {
        public MsOutputQuery() { }

        private string _outputRecId;
        /// <summary>
        /// 输出记录ID
        /// </summary>
        public string outputRecId
        {
            // Reads "" when unset, unlike the inherited mainAstId, which reads "0".
            get { return !string.IsNullOrEmpty(_outputRecId) ? _outputRecId : ""; }
            set { _outputRecId = value; }
        }

        private string _outputUserId;
        /// <summary>
        /// 输出人ID
        /// </summary>
        public string outputUserId
        {
            // outputUserId and outputUserName are independent; setting the ID does not fill in the
            // name.
            get { return !string.IsNullOrEmpty(_outputUserId) ? _outputUserId : ""; }
            set { _outputUserId = value; }
        }

        private string _outputUserName;
        /// <summary>
        /// 输出人名称
        /// </summary>
        public string outputUserName
        {
            get { return !string.IsNullOrEmpty(_outputUserName) ? _outputUserName : ""; }
            set { _outputUserName = value; }
        }

        private string _outputDeptId;
        /// <summary>
        /// 输出部门ID
        /// </summary>
        public string outputDeptId
        {
            // The department ID and name follow the same rule and are never derived from the user
            // fields above.
            get { return !string.IsNullOrEmpty(_outputDeptId) ? _outputDeptId : ""; }
            set { _outputDeptId = value; }
        }

        private string _outputDeptName;
        /// <summary>
        /// 输出部门名称
        /// </summary>
        public string outputDeptName
        {
            get { return !string.IsNullOrEmpty(_outputDeptName) ? _outputDeptName : ""; }
            set { _outputDeptName = value; }
        }

        private string _outputDt;
        /// <summary>
        /// 输出时间
        /// </summary>
        public string outputDt
        {
            // outputDt is free text with no format check.
            get { return !string.IsNullOrEmpty(_outputDt) ? _outputDt : ""; }
            set { _outputDt = value; }
        }

        private string _outputMemo;
        /// <summary>
        /// 输出备注
        /// </summary>
        public string outputMemo
        {
            get { return !string.IsNullOrEmpty(_outputMemo) ? _outputMemo : ""; }
            set { _outputMemo = value; }
        }

        private string _outputCode;
        public string outputCode
        {
            get { return !string.IsNullOrEmpty(_outputCode) ? _outputCode : ""; }
            set { _outputCode = value; }
        }

        private string _queryText;
        public string queryText {
            // This queryText has its own field, separate from the one in MsLvcQuery, and
            // whitespace-only text is kept because IsNullOrEmpty does not treat it as empty.
            get { return !string.IsNullOrEmpty(_queryText) ? _queryText : ""; }
            set { _queryText = value; }
        }
    }
}
