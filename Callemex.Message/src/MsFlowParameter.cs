/*
 * Holds one parameter attached to a tache (tacheId): its type and name, the way it is obtained
 * with a display name, an SQL text for that source, two memo strings, the name of the tache it
 * comes from, and three spare strings. Built on MsBase, it only stores values. Every getter
 * returns "" in place of null or empty, and every setter keeps the value exactly as given.
 */
namespace Callemex.Message
{
    public class MsFlowParameter : MsBase
    {
        /// <summary>
        /// Leaves every field null. All values are filled through the setters afterwards.
        /// </summary>
        public MsFlowParameter()
        {

        }

        #region "privae field"

        /// <summary>
        /// The spelling parameterResouce is part of the public property names, so renaming it
        /// changes the names that callers use.
        /// </summary>
        private string _parameterId, _tacheId, _parameterType, _parameterTypeName, _parameterName, _parameterResouce, _parameterResouceName, _parameterSql, _memo1, _memo2,
                       _str90, _str100, _str110, _activeTacheName;  

        #endregion

        #region "property"

        /// <summary>
        /// 参数标识
        /// </summary>
        public string parameterId
        {
            get { return !string.IsNullOrEmpty(_parameterId) ? _parameterId : ""; }
            set { _parameterId = value; }
        }

        /// <summary>
        ///环节标识
        /// </summary>
        public string tacheId
        {
            get { return !string.IsNullOrEmpty(_tacheId) ? _tacheId : ""; }
            set { _tacheId = value; }
        }

        /// <summary>
        /// 参数类型
        /// </summary>
        public string parameterType
        {
            get { return !string.IsNullOrEmpty(_parameterType) ? _parameterType : ""; }
            set { _parameterType = value; }
        }

        /// <summary>
        /// 参数类型名称
        /// </summary>
        public string parameterTypeName
        {
            get { return !string.IsNullOrEmpty(_parameterTypeName) ? _parameterTypeName : ""; }
            set { _parameterTypeName = value; }
        }

        /// <summary>
        /// 参数名称
        /// </summary>
        public string parameterName
        {
            get { return !string.IsNullOrEmpty(_parameterName) ? _parameterName : ""; }
            set { _parameterName = value; }
        }

        /// <summary>
        /// 参数获取途径
        /// </summary>
        public string parameterResouce
        {
            // Only the source code is stored here. parameterResouceName is a separate field and is
            // not derived from it.
            get { return !string.IsNullOrEmpty(_parameterResouce) ? _parameterResouce : ""; }
            set { _parameterResouce = value; }
        }

        /// <summary>
        /// 参数获取途径名称
        /// </summary>
        public string parameterResouceName
        {
            get { return !string.IsNullOrEmpty(_parameterResouceName) ? _parameterResouceName : ""; }
            set { _parameterResouceName = value; }
        }

        /// <summary>
        /// 参数获取SQL
        /// </summary>
        public string parameterSql
        {
            // Stored as raw text. This class neither runs nor checks the SQL, and an unset value
            // reads as "".
            get { return !string.IsNullOrEmpty(_parameterSql) ? _parameterSql : ""; }
            set { _parameterSql = value; }
        }

        /// <summary>
        /// 备用1
        /// </summary>
        public string memo1
        {
            get { return !string.IsNullOrEmpty(_memo1) ? _memo1 : ""; }
            set { _memo1 = value; }
        }

        /// <summary>
        /// 备用2
        /// </summary>
        public string memo2
        {
            get { return !string.IsNullOrEmpty(_memo2) ? _memo2 : ""; }
            set { _memo2 = value; }
        }

        /// <summary>
        /// 来自环节名称
        /// </summary>
        public string activeTacheName
        {
            // Reads as "" until set. It is a plain string and is not looked up from tacheId.
            get { return !string.IsNullOrEmpty(_activeTacheName) ? _activeTacheName : ""; }
            set { _activeTacheName = value; }
        }

        /// <summary>
        /// 备用
        /// </summary>
        public string str90
        {
            // str90 to str110 have no meaning in this class beyond storage and read as "" until
            // set.
            get { return !string.IsNullOrEmpty(_str90) ? _str90 : ""; }
            set { _str90 = value; }
        }

        /// <summary>
        /// 备用
        /// </summary>
        public string str100
        {
            get { return !string.IsNullOrEmpty(_str100) ? _str100 : ""; }
            set { _str100 = value; }
        }

        /// <summary>
        /// 备用
        /// </summary>
        public string str110
        {
            get { return !string.IsNullOrEmpty(_str110) ? _str110 : ""; }
            set { _str110 = value; }
        }

        #endregion
    }
}
