/*
 * Describes one rights link record as strings: a role id, a menu id, a function id, an operate id
 * with its status, a data right id, an order, a hasSub value and three combination right ids. It
 * does not derive from MsBase. Each getter returns "" in place of a null or empty field, and no
 * property reads or changes another.
 */
namespace Callemex.Message
{
    public class MsRightRelation
    {
        private string _roleId;
        private string _menuId;
        private string _functionId;
        private string _operateId;
        private string _operateStatus;
        private string _dataRightId;
        private string _order;
        private string _hasSub;
        private string _combinationRightId1;
        private string _combinationRightId2;
        private string _combinationRightId3;

        /// <summary>
        /// Leaves every field null, so all eleven properties read as "" until they are set.
        /// </summary>
        public MsRightRelation() { }

        public string roleId
        {
            // Example: roleId = null reads back as "". roleId = "R" reads back as "R".
            get { return !string.IsNullOrEmpty(this._roleId) ? this._roleId : ""; }
            set { this._roleId = value; }
        }
        public string menuId
        {
            get { return !string.IsNullOrEmpty(this._menuId) ? this._menuId : ""; }
            set { this._menuId = value; }
        }
        public string functionId
        {
            get { return !string.IsNullOrEmpty(this._functionId) ? this._functionId : ""; }
            set { this._functionId = value; }
        }
        public string operateId
        {
            get { return !string.IsNullOrEmpty(this._operateId) ? this._operateId : ""; }
            set { this._operateId = value; }
        }
        public string operateStatus
        {
            get { return !string.IsNullOrEmpty(this._operateStatus) ? this._operateStatus : ""; }
            set { this._operateStatus = value; }
        }
        public string dataRightId
        {
            get { return !string.IsNullOrEmpty(this._dataRightId) ? this._dataRightId : ""; }
            set { this._dataRightId = value; }
        }
        /// <summary>
        /// Order is text, so sorting records by it compares strings: "10" comes before "2" unless
        /// the caller parses it first.
        /// </summary>
        public string order
        {
            get { return !string.IsNullOrEmpty(this._order) ? this._order : ""; }
            set { this._order = value; }
        }
        /// <summary>
        /// A string, not a boolean, so any value is accepted. An unset hasSub reads as "", the same
        /// as one explicitly set to "".
        /// </summary>
        public string hasSub
        {
            get { return !string.IsNullOrEmpty(this._hasSub) ? this._hasSub : ""; }
            set { this._hasSub = value; }
        }
        /// <summary>
        /// The three combination right ids are separate values. Nothing here requires them to be
        /// filled in order or to differ from one another.
        /// </summary>
        public string combinationRightId1
        {
            get { return !string.IsNullOrEmpty(this._combinationRightId1) ? this._combinationRightId1 : ""; }
            set { this._combinationRightId1 = value; }
        }

        public string combinationRightId2
        {
            get { return !string.IsNullOrEmpty(this._combinationRightId2) ? this._combinationRightId2 : ""; }
            set { this._combinationRightId2 = value; }
        }

        public string combinationRightId3
        {
            get { return !string.IsNullOrEmpty(this._combinationRightId3) ? this._combinationRightId3 : ""; }
            set { this._combinationRightId3 = value; }
        }
    }
}
