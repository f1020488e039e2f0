
/*
 * Carries assetIds, lowflitRecId, department, user and quantity fields plus str60 to str80, all as
 * strings. Unlike the neighbouring message classes, the id, quantity and str60 to str80 getters
 * fall back to "0" when the value is null or empty, and only the two name getters fall back to "".
 * The backing fields are declared at the end of the class.
 */
namespace Callemex.Lvc.Message
{
    public class MsLowFlitRel : MsLvcBase
    {
        public MsLowFlitRel()
        {
        }

        /// <summary>
        /// assetIds is one string with no splitting done here; an unset value reads as "0", so a
        /// caller cannot tell an explicit "0" from a missing one.
        /// </summary>
        public string assetIds
        {
            get
            {
                return !string.IsNullOrEmpty(_assetIds)
                           ? _assetIds
                           : "0";
            }
            set { _assetIds = value; }
        }

        public string lowflitRecId
        {
            get
            {
                return !string.IsNullOrEmpty(_lowflitRecId)
                           ? _lowflitRecId
                           : "0";
            }
            set { _lowflitRecId = value; }
        }

        public string flitDepId
        {
            get
            {
                return !string.IsNullOrEmpty(_flitDepId)
                           ? _flitDepId
                           : "0";
            }
            set { _flitDepId = value; }
        }

        /// <summary>
        /// Name getters fall back to "" rather than the "0" used by the id getters around them.
        /// </summary>
        public string flitDepName
        {
            get
            {
                return !string.IsNullOrEmpty(_flitDepName)
                           ? _flitDepName
                           : "";
            }
            set { _flitDepName = value; }
        }

        public string flitUserId
        {
            get
            {
                return !string.IsNullOrEmpty(_flitUserId)
                           ? _flitUserId
                           : "0";
            }
            set { _flitUserId = value; }
        }

        public string flitUserName
        {
            get
            {
                return !string.IsNullOrEmpty(_flitUserName)
                           ? _flitUserName
                           : "";
            }
            set { _flitUserName = value; }
        }

        /// <summary>
        /// Quantity is not parsed: setting "" or null gives "0" on read, which parses as zero,
        /// whereas "abc" or " " is returned unchanged.
        /// </summary>
        public string flitQuantity
        {
            get
            {
                return !string.IsNullOrEmpty(_flitQuantity)
                           ? _flitQuantity
                           : "0";
            }
            set { _flitQuantity = value; }
        }

        public string str60
        {
            get
            {
                return !string.IsNullOrEmpty(_str60)
                           ? _str60
                           : "0";
            }
            set { _str60 = value; }
        }

        public string str70
        {
            get
            {
                return !string.IsNullOrEmpty(_str70)
                           ? _str70
                           : "0";
            }
            set { _str70 = value; }
        }

        public string str80
        {
            get
            {
                return !string.IsNullOrEmpty(_str80)
                           ? _str80
                           : "0";
            }
            set { _str80 = value; }
        }

        /// <summary>
        /// Backing fields start as null; the getters above are the only place defaults are applied,
        /// so reading a field directly inside this class can still give null.
        /// </summary>
        private string _assetIds;
        private string _lowflitRecId;
        private string _flitDepId;
        private string _flitDepName;
        private string _flitUserId;
        private string _flitUserName;
        private string _flitQuantity;
        private string _str60;
        private string _str70;
        private string _str80;
    }
}
