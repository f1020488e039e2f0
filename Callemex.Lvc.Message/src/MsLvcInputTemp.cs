/*
 * Holds one template record: id, name, description, type, creating user and creation date, all as
 * strings on top of MsLvcBase. Each getter returns "" when its field is null or empty, tempId
 * included. Unlike assetDictId in MsLvcDict, an unset id here reads as "" rather than "0".
 */
using System;

namespace Callemex.Lvc.Message
{
    public class MsLvcInputTemp : MsLvcBase
    {
        private String _tempId;
        private String _tempName;
        private String _tempDesc;
        private String _tempType;
        private String _createUserId;
        private String _createUserName;
        private String _createDate;

        public string tempId
        {
            get { return !String.IsNullOrEmpty(_tempId) ? _tempId : ""; }
            set { _tempId = value; }
        }

        public string tempName
        {
            get { return !String.IsNullOrEmpty(_tempName) ? _tempName : ""; }
            set { _tempName = value; }
        }

        public string tempDesc
        {
            get { return !String.IsNullOrEmpty(_tempDesc) ? _tempDesc : ""; }
            set { _tempDesc = value; }
        }

        public string tempType
        {
            get { return !String.IsNullOrEmpty(_tempType) ? _tempType : ""; }
            set { _tempType = value; }
        }

        public string createUserId
        {
            get { return !String.IsNullOrEmpty(_createUserId) ? _createUserId : ""; }
            set { _createUserId = value; }
        }

        public string createUserName
        {
            get { return !String.IsNullOrEmpty(_createUserName) ? _createUserName : ""; }
            set { _createUserName = value; }
        }



        /// <summary>
        /// Plain text with no format check; an unset creation date reads as "".
        /// </summary>
        public string createDate
        {
            get { return !String.IsNullOrEmpty(_createDate) ? _createDate : ""; }
            set { _createDate = value; }
        }
    }
}
