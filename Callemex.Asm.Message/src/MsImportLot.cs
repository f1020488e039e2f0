/*
 * Carries a group of string values in a message object derived from MsAssetBase, using the same
 * pattern as MsIdleRel: setters store raw input, and getters replace null or empty with an empty
 * string. Values such as lotDate and fileAddress are plain strings with no parsing or format
 * check, so any format the caller supplies passes through unchanged.
 */
namespace Callemex.Asm.Message
{
    using System.Runtime.CompilerServices;

    public class MsImportLot : MsAssetBase
    {
        /// <summary>
        /// All eight backing fields are null until they are set, but the properties hide this
        /// because each getter maps null to "".
        /// </summary>
        private string _dataType;
        private string _fileAddress;
        private string _fileName;
        private string _lotDate;
        private string _lotDesc;
        private string _lotId;
        private string _memo1;
        private string _memo2;

        /// <summary>
        /// The empty constructor assigns nothing, so a new instance reads "" from every property
        /// declared here until its setters are called.
        /// </summary>
        public MsImportLot()
        {
        }

        public string dataType
        {
            get
            {
                return (string.IsNullOrEmpty(this._dataType) ? "" : this._dataType);
            }
            set
            {
                this._dataType = value;
            }
        }

        public string fileAddress
        {
            get
            {
                return (string.IsNullOrEmpty(this._fileAddress) ? "" : this._fileAddress);
            }
            set
            {
                this._fileAddress = value;
            }
        }

        public string fileName
        {
            get
            {
                return (string.IsNullOrEmpty(this._fileName) ? "" : this._fileName);
            }
            set
            {
                this._fileName = value;
            }
        }

        public string lotDate
        {
            get
            {
                // lotDate is held as text, so comparing or ordering these values works on
                // characters rather than on dates, and an unset value reads as "".
                return (string.IsNullOrEmpty(this._lotDate) ? "" : this._lotDate);
            }
            set
            {
                this._lotDate = value;
            }
        }

        public string lotDesc
        {
            get
            {
                return (string.IsNullOrEmpty(this._lotDesc) ? "" : this._lotDesc);
            }
            set
            {
                this._lotDesc = value;
            }
        }

        public string lotId
        {
            get
            {
                return (string.IsNullOrEmpty(this._lotId) ? "" : this._lotId);
            }
            set
            {
                this._lotId = value;
            }
        }

        public string memo1
        {
            get
            {
                return (string.IsNullOrEmpty(this._memo1) ? "" : this._memo1);
            }
            set
            {
                this._memo1 = value;
            }
        }

        public string memo2
        {
            get
            {
                // As with the other getters, a memo2 that was never set and one set to "" both
                // read as "", so an empty result cannot show whether the value was ever assigned.
                return (string.IsNullOrEmpty(this._memo2) ? "" : this._memo2);
            }
            set
            {
                this._memo2 = value;
            }
        }
    }
}
