/*
 * Holds one dictionary class record as ten string properties. Each getter turns a null or empty
 * backing field into "", so callers never receive null from this class. Values go in either
 * through the setters or all at once through the ten-argument constructor, and no property depends
 * on another.
 */
using System;

namespace Callemex.Message
{
    /// <summary>
    /// 班级
    /// </summary>
    public class MsDictClass
    {
        public string classId { get { return !string.IsNullOrEmpty(_classId) ? _classId : ""; } set { _classId = value; } }//主键id
        private string _classId;
        public string classCode { get { return !string.IsNullOrEmpty(_classCode) ? _classCode : ""; } set { _classCode = value; } }//编码
        private string _classCode;
        public string className { get { return !string.IsNullOrEmpty(_className) ? _className : ""; } set { _className = value; } }//名称
        private string _className;
        public string pageURL { get { return !string.IsNullOrEmpty(_pageURL) ? _pageURL : ""; } set { _pageURL = value; } }//应用地址
        private string _pageURL;
        public string operSign { get { return !string.IsNullOrEmpty(_operSign) ? _operSign : ""; } set { _operSign = value; } }//是否操作标志
        private string _operSign;
        public string showSign { get { return !string.IsNullOrEmpty(_showSign) ? _showSign : ""; } set { _showSign = value; } }//是否显示标志
        private string _showSign;
        /// <summary>
        /// Exposed as orderNo but stored in _order, which matches the constructor parameter Order.
        /// As a string it compares as text, so "10" sorts before "9" unless it is parsed first.
        /// </summary>
        public string orderNo { get { return !string.IsNullOrEmpty(_order) ? _order : ""; } set { _order = value; } }//显示顺序
        private string _order;
        public string memo { get { return !string.IsNullOrEmpty(_memo) ? _memo : ""; } set { _memo = value; } }//描述
        private string _memo;
        public string groupCode { get { return !string.IsNullOrEmpty(_groupCode) ? _groupCode : ""; } set { _groupCode = value; } }//分组
        private string _groupCode;
        public string typeCode { get { return !string.IsNullOrEmpty(_typeCode) ? _typeCode : ""; } set { _typeCode = value; } }//类别
        private string _typeCode;


        /// <summary>
        /// Leaves every field null, so each property reads as "" until it is set.
        /// </summary>
        public MsDictClass() { }
        /// <summary>
        /// Arguments go straight to the backing fields in declaration order. A null argument is
        /// kept as null and still reads back as "".
        /// </summary>
        public MsDictClass(string ClassId, string ClassCode, string ClassName, string PageURL, string OperSign, string ShowSign, string Order, string Memo, string GroupCode, string TypeCode)
        {
            _classId = ClassId;
            _classCode = ClassCode;
            _className = ClassName;
            _pageURL = PageURL;
            _operSign = OperSign;
            _showSign = ShowSign;
            _order = Order;
            _memo = Memo;
            _groupCode = GroupCode;
            _typeCode = TypeCode;
        }
    }

}
