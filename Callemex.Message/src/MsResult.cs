using System.Collections.Generic;

namespace Callemex.Message
{
    /// <summary>
    /// 结果反馈类
    /// </summary>
    public class MsResult : MsBase
    {
        /// <summary>
        /// 结果反馈编号
        /// </summary>
        private string _resultNum;

        /// <summary>
        /// 结果反馈编号
        /// </summary>
        public string resultNum
        {
            get { return !string.IsNullOrEmpty(_resultNum) ? _resultNum : ""; }
            set { _resultNum = value; }
        }

        /// <summary>
        /// 结果反馈消息
        /// </summary>
        private string _resultMsg;

        /// <summary>
        /// 结果反馈消息
        /// </summary>
        public string resultMsg
        {
            get { return !string.IsNullOrEmpty(_resultMsg) ? _resultMsg : ""; }
            set { _resultMsg = value; }
        }

        /// <summary>
        /// 是否成功
        /// </summary>
        private bool _resultBool = false;

        /// <summary>
        /// 是否成功
        /// </summary>
        public bool resultBool
        {
            // resultBool starts as false. A result that is never set therefore reports failure.
            get { return _resultBool; }
            set { _resultBool = value; }
        }

        /// <summary>
        /// 字符串类型的返回结果
        /// </summary>
        private string _pstring;

        /// <summary>
        /// 字符串类型的返回结果
        /// </summary>
        public string pstring
        {
            // Unlike the other strings in this class, pstring has no fallback, so it returns null
            // when unset.
            get { return _pstring; }
            set { _pstring = value; }
        }


        /// <summary>
        /// 数值类型返回结果
        /// </summary>
        private int _inum;

        /// <summary>
        /// 数值类型返回结果
        /// </summary>
        public int inum
        {
            // inum defaults to 0, so 0 cannot be told apart from "not set".
            get { return _inum; }
            set { _inum = value; }
        }


        /// <summary>
        /// 操作类型
        /// </summary>
        private string _operateType;

        /// <summary>
        /// 操作类型
        /// </summary>
        public string operateType
        {
            get { return !string.IsNullOrEmpty(_operateType) ? _operateType : ""; }
            set { _operateType = value; }
        }

        /// <summary>
        /// 待返回的集合
        /// </summary>
        private List<object> _lstObj;

        /// <summary>
        /// 待返回的集合
        /// </summary>
        public List<object> lstObj
        {
            // lstObj is returned as stored and may be null. Its items are untyped, so callers must
            // cast each one.
            get { return _lstObj; }
            set { _lstObj = value; }
        }

    }
}
