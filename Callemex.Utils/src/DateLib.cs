/*
 * Formats date text, or the current time, with a fixed set of patterns chosen by FormatType. An
 * instance only holds one date string and formats it on demand through the static FormatDate.
 * GetFormatString maps each FormatType to its pattern and is shared by every path.
 */
using System;

namespace Callemex.Utils
{
    /// <summary>
    /// 日期处理公共方法
    /// </summary>
    public class DateLib
    {
        private readonly string _date;

        /// <summary>
        /// 包装一个日期文本，由 ToString(FormatType) 按格式输出
        /// </summary>
        public DateLib(string sDate)
        {
            _date = sDate;
        }

        /// <summary>
        /// 按指定格式输出所包装的日期，不是日期时返回空串
        /// </summary>
        public string ToString(FormatType formatType)
        {
            return FormatDate(_date, GetFormatString(formatType));
        }

        /// <summary>
        /// 系统当前时间，格式yyyy-MM-dd HH:mm:ss
        /// </summary>
        public static string GetSysCurDateTime()
        {
            return GetSysCurDateTime(FormatType.second);
        }

        /// <summary>
        /// 按指定格式返回系统当前时间
        /// </summary>
        public static string GetSysCurDateTime(FormatType formatType)
        {
            return DateTime.Now.ToString(GetFormatString(formatType));
        }

        /// <summary>
        /// 把日期文本转为指定格式，不是日期时返回空串
        /// </summary>
        public static string FormatDate(string sDate, string format)
        {
            DateTime dt;
            // Parsing uses the current culture's date rules. Only text that fails here is tried as
            // a number.
            if (DateTime.TryParse(sDate, out dt))
            {
                return dt.ToString(format);
            }
            double oaDate;
            // Numbers outside the open range 0 to 2958466 are not converted and fall through to
            // the empty string.
            if (double.TryParse(sDate, out oaDate) && oaDate > 0 && oaDate < 2958466)
            {
                return DateTime.FromOADate(oaDate).ToString(format);//Excel的日期序号
            }
            return string.Empty;
        }

        private static string GetFormatString(FormatType formatType)
        {
            switch (formatType)
            {
                case FormatType.date: return "yyyy-MM-dd";
                case FormatType.standard: return "yyyy年MM月dd日HH时mm分ss秒";
                case FormatType.minute: return "yyyy-MM-dd HH:mm";
                case FormatType.time: return "HH:mm:ss";
                case FormatType.stamp: return "yyyyMMddHHmmss";
                case FormatType.millisecond: return "yyyyMMddHHmmssfff";
                case FormatType.compactDate: return "yyyyMMdd";
                // FormatType.second and any value without its own case use this pattern. That is
                // why the parameterless GetSysCurDateTime yields yyyy-MM-dd HH:mm:ss.
                default: return "yyyy-MM-dd HH:mm:ss";
            }
        }
    }
}
