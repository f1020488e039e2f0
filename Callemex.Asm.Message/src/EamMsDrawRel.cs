/*
 * Carries a draw record's identifiers and the department and user details recorded before the
 * draw, all as plain strings. Every getter turns a null or empty backing field into an empty
 * string, so readers never receive null. Setters store whatever is given, null included.
 */
namespace Callemex.Asm.Message
{
    /// <summary>
    /// Unlike the other classes in this namespace shown here, it has no base class, so it carries
    /// only the seven values declared below.
    /// </summary>
    public class EamMsDrawRel
    {

        #region private filed

        private string _assetIds;

        private string _assetCodes;

        private string _drawRecId;

        private string _beforDrawDeptId;

        private string _beforDrawDeptName;

        private string _beforDrawUserId;

        private string _beforDrawUserName;

        #endregion



        #region GetSet



        public string assetIds
        {

            // Holds several asset identifiers in one string. Nothing here splits, counts or checks
            // them, so the format is whatever the caller writes.
            get { return !string.IsNullOrEmpty(_assetIds) ? _assetIds : ""; }

            set { _assetIds = value; }

        }



        public string assetCodes
        {

            get { return !string.IsNullOrEmpty(_assetCodes) ? _assetCodes : ""; }

            set { _assetCodes = value; }

        }



        public string drawRecId
        {

            get { return !string.IsNullOrEmpty(_drawRecId) ? _drawRecId : ""; }

            set { _drawRecId = value; }

        }



        public string beforDrawDeptId
        {

            get { return !string.IsNullOrEmpty(_beforDrawDeptId) ? _beforDrawDeptId : ""; }

            set { _beforDrawDeptId = value; }

        }



        public string beforDrawDeptName
        {

            get { return !string.IsNullOrEmpty(_beforDrawDeptName) ? _beforDrawDeptName : ""; }

            set { _beforDrawDeptName = value; }

        }



        public string beforDrawUserId
        {

            get { return !string.IsNullOrEmpty(_beforDrawUserId) ? _beforDrawUserId : ""; }

            set { _beforDrawUserId = value; }

        }



        public string beforDrawUserName
        {

            get { return !string.IsNullOrEmpty(_beforDrawUserName) ? _beforDrawUserName : ""; }

            set { _beforDrawUserName = value; }

        }

        #endregion



    }
}
