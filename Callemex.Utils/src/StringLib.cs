/*
 * Declares enums for date-format, match and replace choices, plus StringLib, which splits a
 * delimited string into items and answers exact item membership. Page uses StringLib to test a
 * TABID against a user's comma-separated menu ids.
 */
using System.Web;

namespace Callemex.Utils
{
    /// <summary>
    /// 字符串类型
    /// </summary>
    public enum FormatType
    {
        /// <summary>
        /// 日期
        /// </summary>
        date = 1,
        /// <summary>
        /// 标准
        /// </summary>
        standard = 2,//传值XXXX年XX月XX日XX时XX分XX秒一般用于新闻或通知字段日期格式转换
        /// <summary>
        /// 秒
        /// </summary>
        second = 3,
        /// <summary>
        /// 其他格式：yyyy-MM-dd HH:mm、HH:mm:ss、yyyyMMddHHmmss(整型样式)、yyyyMMddHHmmssfff(17位)、yyyyMMdd
        /// </summary>
        minute = 4,
        time = 5,
        stamp = 6,
        millisecond = 7,
        compactDate = 8,

        //调用处使用的其他写法
        SecondType = second
    }
    /// <summary>
    /// 匹配方式
    /// </summary>
    public enum eMatchType
    {
        /// <summary>
        /// 任何匹配
        /// </summary>
        BANY = 0,
        /// <summary>
        /// 前匹配
        /// </summary>
        BFRONT = 1,
        /// <summary>
        /// ALL and START share values with BANY and BFRONT, so they are interchangeable in
        /// comparisons and switches.
        /// </summary>
        ALL = BANY,
        START = BFRONT
    }

    /// <summary>
    /// 替换方式
    /// </summary>
    public enum ReplaceType
    {
        /// <summary>
        /// 把点替换为空
        /// </summary>
        point = 1,
        /// <summary>
        /// 把回车替换为空
        /// </summary>
        enter = 2,
        /// <summary>
        /// 把逗号替换为空
        /// </summary>
        comma = 3,
        /// <summary>
        /// 替换为空
        /// </summary>
        empty = 4,
        /// <summary>
        /// 替换特殊字符为空
        /// </summary>
        special = 5,
        /// <summary>
        /// 把换行替换为</br>
        /// </summary>
        replaceAll = 6
     }

    /// <summary>
    /// 分隔字符串的项集合（默认以逗号分隔）
    /// </summary>
    public class StringLib
    {
        private readonly string[] _items;

        public StringLib(string source) : this(source, ',') { }

        public StringLib(string source, char separator)
        {
            // A null or empty source gives zero items. Otherwise Split keeps empty and untrimmed
            // items, e.g. "a,,b " yields "a", "" and "b ".
            _items = string.IsNullOrEmpty(source) ? new string[0] : source.Split(separator);
        }

        public int ItemCount
        {
            get { return _items.Length; }
        }

        public bool Contains(string item)
        {
            // Membership uses string equality, which is ordinal and case-sensitive, so "A" does
            // not match "a" and " 12" does not match "12".
            return System.Array.IndexOf(_items, item) >= 0;
        }
    }
}
