/*
 * Holds one record as seven string properties, each backed by a private field, with no method that
 * computes or checks anything. Every getter turns a null or empty field into "", so reads never
 * return null, while setters store whatever they are given, null included.
 */
namespace Callemex.Asm.Message
{
    public class EamMsMoveRel
    {
        private string _flitRecId;
        public string flitRecId
        {
            get { return (string.IsNullOrEmpty(_flitRecId)) ? "" : _flitRecId; }
            set { _flitRecId = value; }
        }
        private string _assetIds;
        /// <summary>
        /// assetIds and assetCodes are single strings; the class neither splits nor checks their
        /// content.
        /// </summary>
        public string assetIds
        {
            get { return (string.IsNullOrEmpty(_assetIds)) ? "" : _assetIds; }
            set { _assetIds = value; }
        }

        private string _assetCodes;
        public string assetCodes
        {
            get { return (string.IsNullOrEmpty(_assetCodes)) ? "" : _assetCodes; }
            set { _assetCodes = value; }
        }
        /// <summary>
        /// The four befor properties are independent of each other; setting an id does not fill or
        /// clear the matching name, and the reverse.
        /// </summary>
        private string _beforFlitDeptId;
        public string beforFlitDeptId
        {
            get { return (string.IsNullOrEmpty(_beforFlitDeptId)) ? "" : _beforFlitDeptId; }
            set { _beforFlitDeptId = value; }
        }
        private string _beforFlitDeptName;
        public string beforFlitDeptName
        {
            get { return (string.IsNullOrEmpty(_beforFlitDeptName)) ? "" : _beforFlitDeptName; }
            set { _beforFlitDeptName = value; }
        }

        private string _beforFlitUserId;
        public string beforFlitUserId
        {
            get { return (string.IsNullOrEmpty(_beforFlitUserId)) ? "" : _beforFlitUserId; }
            set { _beforFlitUserId = value; }
        }

        private string _beforFlitUserName;
        public string beforFlitUserName
        {
            get { return (string.IsNullOrEmpty(_beforFlitUserName)) ? "" : _beforFlitUserName; }
            set { _beforFlitUserName = value; }
        }
    }

}
