/*
 * Carries the values of a MsLowValueQuery as strings. Each value is backed by a private field that
 * starts null and is read through a property that returns "" whenever that field is null or empty.
 * Setters store their input unchanged, so the empty-string rule applies only when a value is read.
 */
namespace Callemex.Lvc.Message
{
    public class MsLowValueQuery : MsLvcBase
    {
        /// <summary>
        /// All nine fields are declared on one line. Each has a matching property below, with the
        /// same name minus the leading underscore.
        /// </summary>
        private string _lowflitRecId, _lowflitDeptId, _lowflitDeptName, _receiveUserId, _receiveUserName, _flitDt, _flitShow, _flitCord, _queryText;

        public string lowflitRecId
        {
            get
            {
                // Worked example: after lowflitRecId = null the getter returns "", and after
                // lowflitRecId = "7" it returns "7".
                return (!string.IsNullOrEmpty(this._lowflitRecId)) ? (this._lowflitRecId) : ("");
            }

            set { this._lowflitRecId = value; }
        }

        public string lowflitDeptId
        {
            get
            {
                return !string.IsNullOrEmpty(this._lowflitDeptId) ? (this._lowflitDeptId) : ("");
            }

            set { this._lowflitDeptId = value; }
        }

        public string lowflitDeptName
        {
            get
            {
                return !string.IsNullOrEmpty(this._lowflitDeptName) ? (this._lowflitDeptName) : ("");
            }

            set { this._lowflitDeptName = value; }
        }

        public string receiveUserId
        {
            get
            {
                return !string.IsNullOrEmpty(this._receiveUserId) ? (this._receiveUserId) : ("");
            }

            set { this._receiveUserId = value; }
        }

        public string receiveUserName
        {
            get
            {
                return !string.IsNullOrEmpty(this._receiveUserName) ? (this._receiveUserName) : ("");
            }

            set { this._receiveUserName = value; }
        }

        public string flitDt
        {
            get
            {
                return !string.IsNullOrEmpty(this._flitDt) ? (this._flitDt) : ("");
            }

            set { this._flitDt = value; }
        }

        public string flitShow
        {
            get
            {
                return !string.IsNullOrEmpty(this._flitShow) ? (this._flitShow) : ("");
            }

            set { this._flitShow = value; }
        }

        public string flitCord
        {
            get
            {
                return !string.IsNullOrEmpty(this._flitCord) ? (this._flitCord) : ("");
            }

            set { this._flitCord = value; }
        }

        public string queryText
        {
            get
            {
                // A queryText of " " is returned with its space, since only null and zero-length
                // strings are replaced. Any trimming is left to the caller.
                return !string.IsNullOrEmpty(this._queryText) ? (this._queryText) : ("");
            }

            set { this._queryText = value; }
        }
    }
}
