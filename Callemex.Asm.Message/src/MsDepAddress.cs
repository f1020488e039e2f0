/*
 * Plain data record for one storage location, derived from MsAssetBase. Each property wraps a
 * private field and returns an empty string in place of null, so an instance can be filled and
 * read field by field in any order without null checks.
 */
using Callemex.Message;

namespace Callemex.Asm.Message
{
    /// <summary>
    /// 存放地点（DIC_A5）
    /// </summary>
    public class MsDepAddress : MsAssetBase
    {
        /// <summary>
        /// The getters map only null to an empty string. An empty string that is set stays empty,
        /// and the field itself keeps a stored null until it is read.
        /// </summary>
        private string _addressId, _layCode, _addressCode, _addressName, _isHasChild, _memo, _categoryCode2;
        private string _string120, _string130, _string140, _string150, _orderCode, _upAddrId;
        /// <summary>地点ID</summary>
        public string addressId { get { return _addressId ?? ""; } set { _addressId = value; } }
        /// <summary>层次码</summary>
        public string layCode { get { return _layCode ?? ""; } set { _layCode = value; } }
        /// <summary>地点编号</summary>
        public string addressCode { get { return _addressCode ?? ""; } set { _addressCode = value; } }
        /// <summary>地点名称</summary>
        public string addressName { get { return _addressName ?? ""; } set { _addressName = value; } }
        /// <summary>是否有下级（"1"/"0"）</summary>
        public string isHasChild { get { return _isHasChild ?? ""; } set { _isHasChild = value; } }
        /// <summary>备注</summary>
        public string memo { get { return _memo ?? ""; } set { _memo = value; } }
        /// <summary>
        /// The numbered properties follow the same null-to-empty rule. This class gives them no
        /// meaning of its own.
        /// </summary>
        public string categoryCode2 { get { return _categoryCode2 ?? ""; } set { _categoryCode2 = value; } }
        public string string120 { get { return _string120 ?? ""; } set { _string120 = value; } }
        public string string130 { get { return _string130 ?? ""; } set { _string130 = value; } }
        public string string140 { get { return _string140 ?? ""; } set { _string140 = value; } }
        public string string150 { get { return _string150 ?? ""; } set { _string150 = value; } }
        /// <summary>排序码</summary>
        public string orderCode { get { return _orderCode ?? ""; } set { _orderCode = value; } }
        /// <summary>上级地点ID</summary>
        public string upAddrId { get { return _upAddrId ?? ""; } set { _upAddrId = value; } }
    }
}
