/*
 * Carries a check state, a query text and a table name on top of MsBase, all as strings that read
 * back as "" when unset. Nothing here validates or combines them into a query.
 */
namespace Callemex.Message
{
    public class MsQuery : MsBase
    {
        public MsQuery()
        { }

        #region "private field"

        private string _checkState,_queryText,_tableName;

        #endregion

        #region "property"

        public string checkState
        {
            get { return !string.IsNullOrEmpty(_checkState) ? _checkState : ""; }
            set { _checkState = value; }
        }

        public string queryText
        {
            get { return !string.IsNullOrEmpty(_queryText) ? _queryText : ""; }
            set { _queryText = value; }
        }

        public string tableName 
        {
            get { return !string.IsNullOrEmpty(_tableName) ? _tableName : ""; }
            set { _tableName = value; }
        }
        #endregion
    }
}
