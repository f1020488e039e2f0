/*
 * Carries five settable strings: cryptType, cryptValue, contentType, contentValue and content. It
 * has no logic of its own, and each getter returns an empty string for a null or empty backing
 * field; no setter checks its value.
 */
namespace Callemex.Message
{
    /// <summary>
    /// 通用加密内容描述类
    /// </summary>
    public class MsCommonCrypt : MsBase
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public MsCommonCrypt() { }

        #region 字段和属性

        private string _cryptType;
        /// <summary>
        /// 加密算法类型
        /// </summary>
        public string cryptType
        {
            get { return !string.IsNullOrEmpty(_cryptType) ? _cryptType : ""; }
            set { _cryptType = value; }
        }

        private string _cryptValue;
        /// <summary>
        /// 加密算法名称
        /// </summary>
        public string cryptValue
        {
            get { return !string.IsNullOrEmpty(_cryptValue) ? _cryptValue : ""; }
            set { _cryptValue = value; }
        }

        private string _contentType;
        /// <summary>
        /// 加密内容类型
        /// </summary>
        public string contentType
        {
            get { return !string.IsNullOrEmpty(_contentType) ? _contentType : ""; }
            set { _contentType = value; }
        }

        private string _contentValue;
        /// <summary>
        /// 加密内容名称
        /// </summary>
        public string contentValue
        {
            get { return !string.IsNullOrEmpty(_contentValue) ? _contentValue : ""; }
            set { _contentValue = value; }
        }

        private string _content;
        /// <summary>
        /// 加密内容
        /// </summary>
        public string content
        {
            // No encryption or decoding happens in this class; the string is stored and returned
            // as assigned.
            get { return !string.IsNullOrEmpty(_content) ? _content : ""; }
            set { _content = value; }
        }


        #endregion

    }
}
