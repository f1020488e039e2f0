/*
 * Checks two utility classes without a database: DateLib's formatting of the current time and of
 * parsed text, and ConnectionInfo's reading of the database settings.
 */
using System;
using Callemex.Utils;
using Xunit;

namespace Callemex.Tests
{
    using Common = Callemex.Utils.Common;

    public class UtilsTests
    {
        [Fact]
        public void DateLibFormatsTheCallersFormatNames()
        {
            Assert.Matches(@"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d$", DateLib.GetSysCurDateTime());
            Assert.Matches(@"^\d{4}-\d\d-\d\d$", DateLib.GetSysCurDateTime(FormatType.date));
            // The stamp format is fourteen digits with no separators, and the millisecond format
            // adds three more.
            Assert.Matches(@"^\d{14}$", DateLib.GetSysCurDateTime(FormatType.stamp));
            Assert.Matches(@"^\d{17}$", DateLib.GetSysCurDateTime(FormatType.millisecond));
            Assert.Equal("2024-03-05", DateLib.FormatDate("2024/3/5 10:20", "yyyy-MM-dd"));
            // Text that does not parse yields an empty string instead of an exception.
            Assert.Equal("", DateLib.FormatDate("not a date", "yyyy-MM-dd"));
        }

        [Fact]
        public void ConnectionInfoReadsTheAccessSettingsFromTheIni()
        {
            Assert.Equal("3", new ConnectionInfo().GetDataBaseTypeNumber());
            // The Data Source is relative to the working directory.
            Assert.Contains(@"Data Source=bin\Architecture.mdb;", new ConnectionInfo().GetConnectionString());
        }
    }
}
