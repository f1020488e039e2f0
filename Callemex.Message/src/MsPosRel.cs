/*
 * Pairs an organisation id with a position id on top of MsBase. Both getters return "" when the
 * value is null or empty, and the setters store values unchecked.
 */
namespace Callemex.Message
{
    public class MsPosRel : MsBase
    {
        public MsPosRel()
        { }

        #region "priavte field"

        private string _relOrganId, _relPosId;

        #endregion

        #region "property"

        /// <summary>
        /// 所属组织
        /// </summary>
        public string relOrganId
        {
            get { return !string.IsNullOrEmpty(_relOrganId) ? _relOrganId : ""; }
            set { _relOrganId = value; }
        }

        /// <summary>
        /// 主岗位
        /// </summary>
        public string relPosId
        {
            get { return !string.IsNullOrEmpty(_relPosId) ? _relPosId : ""; }
            set { _relPosId = value; }
        }

        #endregion
    }
}
