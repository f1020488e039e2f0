/*
 * Bundles a query text, an id string and four numbered strings. It has no base class, and every
 * getter returns its field unchanged. So any value not assigned reads as null, rather than "" as
 * in most other classes here.
 */
namespace Callemex.Message
{
    public class MsRemindQuery
    {
        private string _queryText;
        public string queryText
        {
            // A plain pass-through: both null and "" are returned exactly as stored.
            get { return _queryText; }
            set { _queryText = value; }
        }
        private string _strID;
        public string strID
        {
            get { return _strID; }
            set { _strID = value; }
        }
        private string _str10;
        public string str10
        {
            get { return _str10; }
            set { _str10 = value; }
        }
        private string _str20;
        public string str20
        {
            get { return _str20; }
            set { _str20 = value; }
        }
        private string _str30;
        public string str30
        {
            get { return _str30; }
            set { _str30 = value; }
        }
        private string _str40;
        public string str40
        {
            get { return _str40; }
            set { _str40 = value; }
        }
       
    }
}
