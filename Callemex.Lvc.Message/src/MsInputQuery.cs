/*
 * Carries criteria for looking up input records: record, department and user ids and names, a
 * date, a memo, a code and a free query text, all as strings on top of MsLvcBase. Every getter
 * returns "" for a null or empty value, so any property can be read without a null check. As a
 * result, an unset criterion cannot be told apart from one set to "".
 */
using System;

namespace Callemex.Lvc.Message
{
    /// <summary>
    /// No constructor is declared; every criterion starts null and reads as "" until assigned.
    /// </summary>
    public class MsInputQuery : MsLvcBase
    {
        private string _inputRecId;
        private string _inputDeptId;
        private string _inputDeptName;
        private string _inputUserId;
        private string _inputUserName;
        private string _inputDt;
        private string _inputMemo;
        private string _inputCode;
        private string _queryText;

        public string inputRecId
        {
            get { return !String.IsNullOrEmpty(_inputRecId) ? _inputRecId : ""; }
            set { _inputRecId = value; }
        }

        public string inputUserId
        {
            get { return !String.IsNullOrEmpty(_inputUserId) ? _inputUserId : ""; }
            set { _inputUserId = value; }
        }

        public string inputUserName
        {
            get { return !String.IsNullOrEmpty(_inputUserName) ? _inputUserName : ""; }
            set { _inputUserName = value; }
        }

        public string inputDeptId
        {
            get { return !String.IsNullOrEmpty(_inputDeptId) ? _inputDeptId : ""; }
            set { _inputDeptId = value; }
        }
        public string inputDeptName
        {
            get { return !String.IsNullOrEmpty(_inputDeptName) ? _inputDeptName : ""; }
            set { _inputDeptName = value; }
        }
        /// <summary>
        /// Held as a plain string; nothing here checks its format or converts it to a date.
        /// </summary>
        public string inputDt
        {
            get { return !String.IsNullOrEmpty(_inputDt) ? _inputDt : ""; }
            set { _inputDt = value; }
        }

        public string inputMemo
        {
            get { return !String.IsNullOrEmpty(_inputMemo) ? _inputMemo : ""; }
            set { _inputMemo = value; }
        }
        public string inputCode
        {
            get { return !String.IsNullOrEmpty(_inputCode) ? _inputCode : ""; }
            set { _inputCode = value; }
        }

        /// <summary>
        /// Passed through unchanged apart from the null-or-empty fallback. No trimming or escaping
        /// happens in this class.
        /// </summary>
        public string queryText
        {
            get { return !String.IsNullOrEmpty(_queryText) ? _queryText : ""; }
            set { _queryText = value; }
        }
    }


    
}
