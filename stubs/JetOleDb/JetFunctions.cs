// Stands in for the built-in functions of Access/Jet SQL (and the T-SQL ones the code sends on it) that SQLite
// lacks: CStr, Format, Len, Left, Right, getdate, CHARINDEX, CONVERT, DATEDIFF, DATEADD, and the + that
// joins text. Registered on every SqliteConnection that OleDbConnection opens; JetSql.cs writes the calls.
// Dates are text 'yyyy-MM-dd HH:mm:ss'.
using System;
using System.Globalization;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    /// <summary>
    /// DATEDIFF, DATEADD and CONVERT to a date answer NULL for text that is not a date, where SQL
    /// Server raises a conversion error.
    /// </summary>
    internal abstract class JetFunction : SqliteFunction
    {
        protected abstract object Call(object[] a);

        // SQLite reports a returned exception as the statement's error; a thrown one would cross native code.
        public override object Invoke(object[] args)
        {
            try { return Call(args); }
            catch (Exception e) { return e; }
        }

        internal static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        internal static bool IsNull(object v) => v == null || v is DBNull;

        internal static string Text(object v) => v is double d ? d.ToString("R", Inv) : System.Convert.ToString(v, Inv);

        internal static bool AsDate(object v, out DateTime d)
        {
            d = default(DateTime);
            return v is string s && !double.TryParse(s, NumberStyles.Float, Inv, out _)
                && DateTime.TryParse(s, Inv, DateTimeStyles.AllowWhiteSpaces, out d);
        }

        internal static string DateText(DateTime d) => d.ToString("yyyy-MM-dd HH:mm:ss", Inv);

        internal static bool AsNumber(object v, out double d)
        {
            d = 0;
            if (v is long || v is double) { d = System.Convert.ToDouble(v, Inv); return true; }
            return v is string s && double.TryParse(s, NumberStyles.Float, Inv, out d);
        }

        static object Number(double d) => d == Math.Floor(d) && Math.Abs(d) < 1e15 ? (object)(long)d : d;

        // a + b: text + text joins (T-SQL, Jet), numbers and numeric text add, date + number adds days, NULL stays NULL.
        internal static object Add(object a, object b)
        {
            if (IsNull(a) || IsNull(b)) return DBNull.Value;
            if (a is string && b is string) return (string)a + (string)b;
            if (a is long x && b is long y) return x + y;
            if (AsNumber(a, out double p) && AsNumber(b, out double q)) return Number(p + q);
            if (AsDate(a, out DateTime d) && AsNumber(b, out q)) return DateText(d.AddDays(q));
            return Text(a) + Text(b);
        }

        static int Part(string part, out long ticks)
        {
            ticks = 0;
            switch (part.Trim('\'', '"').ToLowerInvariant())
            {
                case "year": case "yy": case "yyyy": return 12;
                case "quarter": case "qq": case "q": return 3;
                case "month": case "mm": case "m": return 1;
                case "week": case "wk": case "ww": ticks = TimeSpan.TicksPerDay * 7; return 0;
                case "hour": case "hh": case "h": ticks = TimeSpan.TicksPerHour; return 0;
                case "minute": case "mi": case "n": ticks = TimeSpan.TicksPerMinute; return 0;
                case "second": case "ss": case "s": ticks = TimeSpan.TicksPerSecond; return 0;
                // Jet's DateDiff with "w" counts whole weeks, but here "w" counts days, as "d"
                // does.
                default: ticks = TimeSpan.TicksPerDay; return 0; // day, dd, d, y, w, dw
            }
        }

        // Number of part boundaries crossed from a to b (T-SQL DATEDIFF, Jet DateDiff).
        internal static object DateDiff(string part, object a, object b)
        {
            if (!AsDate(a, out DateTime x) || !AsDate(b, out DateTime y)) return DBNull.Value;
            int months = Part(part, out long ticks);
            if (months > 0) return (long)(((y.Year * 12 + y.Month - 1) / months) - ((x.Year * 12 + x.Month - 1) / months));
            if (ticks == TimeSpan.TicksPerDay * 7) { x = x.Date.AddDays(-(int)x.DayOfWeek); y = y.Date.AddDays(-(int)y.DayOfWeek); }
            return y.Ticks / ticks - x.Ticks / ticks;
        }

        internal static object DateAdd(string part, object n, object date)
        {
            if (!AsDate(date, out DateTime d) || !AsNumber(n, out double k)) return DBNull.Value;
            int months = Part(part, out long ticks);
            // A fractional number moves the date by that fraction of a day, hour and so on, while
            // T-SQL DATEADD first truncates the number to an integer.
            return DateText(months > 0 ? d.AddMonths((int)k * months) : d.AddTicks((long)(k * ticks)));
        }

        // CONVERT(type, value[, style]): int, decimal(p,s), datetime, varchar(n) with the date styles the code uses.
        internal static object ConvertTo(string type, object v, object style)
        {
            if (IsNull(v)) return DBNull.Value;
            string t = type.Trim('\'').ToLowerInvariant();
            int open = t.IndexOf('(');
            string[] size = open < 0 ? new string[0] : t.Substring(open + 1).TrimEnd(')').Split(',');
            if (open >= 0) t = t.Substring(0, open);
            // Numeric text such as '1.5' becomes 1 here, while T-SQL CONVERT to int rejects it.
            if (t.Contains("int")) return AsNumber(v, out double i) ? (object)(long)Math.Truncate(i) : new FormatException("CONVERT int: " + v);
            if (t == "decimal" || t == "numeric" || t == "float" || t == "real" || t == "money")
            {
                if (!AsNumber(v, out double d)) return new FormatException("CONVERT " + t + ": " + v);
                return size.Length == 2 ? Number(Math.Round(d, int.Parse(size[1], Inv), MidpointRounding.AwayFromZero)) : Number(d);
            }
            bool isDate = AsDate(v, out DateTime date);
            if (t.Contains("date")) return isDate ? (object)DateText(date) : DBNull.Value;
            string s = Text(v);
            if (isDate && !IsNull(style))
                switch (System.Convert.ToInt32(style, Inv))
                {
                    case 23: s = date.ToString("yyyy-MM-dd", Inv); break;
                    case 20: case 120: s = DateText(date); break;
                    case 21: case 25: case 121: s = date.ToString("yyyy-MM-dd HH:mm:ss.fff", Inv); break;
                    case 102: s = date.ToString("yyyy.MM.dd", Inv); break;
                    case 108: s = date.ToString("HH:mm:ss", Inv); break;
                    case 111: s = date.ToString("yyyy/MM/dd", Inv); break;
                    case 112: s = date.ToString("yyyyMMdd", Inv); break;
                }
            // A varchar with no length keeps the whole text here, while T-SQL CONVERT cuts it to
            // 30 characters.
            return size.Length == 1 && int.TryParse(size[0], out int n) && s.Length > n ? s.Substring(0, n) : s;
        }

        // Format(value, fmt): numbers with .NET/VB digit patterns, dates with VB date patterns (mm month, nn minute).
        internal static object Format(object v, object fmt)
        {
            if (IsNull(v)) return DBNull.Value;
            string f = IsNull(fmt) ? "" : Text(fmt);
            if (AsNumber(v, out double d)) return d.ToString(f, Inv);
            if (AsDate(v, out DateTime date)) return date.ToString(f.Replace("mm", "MM").Replace("nn", "mm").Replace("hh", "HH"), Inv);
            return Text(v);
        }
    }

    [SqliteFunction(Name = "jet_add", Arguments = 2, FuncType = FunctionType.Scalar)]
    internal class JetAddFunction : JetFunction { protected override object Call(object[] a) => Add(a[0], a[1]); }

    [SqliteFunction(Name = "cstr", Arguments = 1, FuncType = FunctionType.Scalar)]
    internal class JetCStrFunction : JetFunction { protected override object Call(object[] a) => IsNull(a[0]) ? DBNull.Value : (object)Text(a[0]); }

    [SqliteFunction(Name = "len", Arguments = 1, FuncType = FunctionType.Scalar)]
    internal class JetLenFunction : JetFunction { protected override object Call(object[] a) => IsNull(a[0]) ? DBNull.Value : (object)(long)(a[0] is byte[] b ? b.Length : Text(a[0]).Length); }

    [SqliteFunction(Name = "jet_left", Arguments = 2, FuncType = FunctionType.Scalar)]
    internal class JetLeftFunction : JetFunction
    {
        protected override object Call(object[] a) => IsNull(a[0]) ? DBNull.Value
            : (object)Text(a[0]).Substring(0, Math.Min(Text(a[0]).Length, System.Convert.ToInt32(a[1], Inv)));
    }

    [SqliteFunction(Name = "jet_right", Arguments = 2, FuncType = FunctionType.Scalar)]
    internal class JetRightFunction : JetFunction
    {
        protected override object Call(object[] a)
        {
            if (IsNull(a[0])) return DBNull.Value;
            string s = Text(a[0]);
            return s.Substring(s.Length - Math.Min(s.Length, System.Convert.ToInt32(a[1], Inv)));
        }
    }

    [SqliteFunction(Name = "charindex", Arguments = 2, FuncType = FunctionType.Scalar)]
    internal class JetCharIndexFunction : JetFunction
    {
        protected override object Call(object[] a) => IsNull(a[0]) || IsNull(a[1]) ? DBNull.Value
            : (object)(long)(Text(a[1]).IndexOf(Text(a[0]), StringComparison.OrdinalIgnoreCase) + 1);
    }

    [SqliteFunction(Name = "format", Arguments = 2, FuncType = FunctionType.Scalar)]
    internal class JetFormatFunction : JetFunction { protected override object Call(object[] a) => Format(a[0], a[1]); }

    [SqliteFunction(Name = "getdate", Arguments = 0, FuncType = FunctionType.Scalar)]
    internal class JetGetDateFunction : JetFunction { protected override object Call(object[] a) => DateText(DateTime.Now); }

    [SqliteFunction(Name = "datediff", Arguments = 3, FuncType = FunctionType.Scalar)]
    internal class JetDateDiffFunction : JetFunction { protected override object Call(object[] a) => DateDiff(Text(a[0]), a[1], a[2]); }

    [SqliteFunction(Name = "dateadd", Arguments = 3, FuncType = FunctionType.Scalar)]
    internal class JetDateAddFunction : JetFunction { protected override object Call(object[] a) => DateAdd(Text(a[0]), a[1], a[2]); }

    [SqliteFunction(Name = "convert", Arguments = -1, FuncType = FunctionType.Scalar)]
    internal class JetConvertFunction : JetFunction { protected override object Call(object[] a) => ConvertTo(Text(a[0]), a[1], a.Length > 2 ? a[2] : null); }
}
