using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Callemex.Message;
using Callemex.Utils;

namespace Callemex.Tests
{
    using Common = Callemex.Utils.Common;

    /// <summary>
    /// A scratch copy of bin/Architecture.mdb that DataAccessor works on while a test class runs, and the seeded
    /// administrator signed in as a successful login signs in (behind the licence check).
    /// </summary>
    public class ScratchDatabase : IDisposable
    {
        static readonly string Shipped = new ConnectionInfo().GetConnectionString();
        readonly string path = Path.Combine(Path.GetTempPath(), "callemex-" + Guid.NewGuid().ToString("N") + ".mdb");

        public ScratchDatabase()
        {
            File.Copy(Common.GetBinFolderPath() + "Architecture.mdb", path);
            DataAccessor.ConnectionString = Shipped.Replace(@"bin\Architecture.mdb", path);
            Common.MsLoginUser = new LoginUser("<LOGINUSER><USERID>1</USERID><LOGINNAME>admin</LOGINNAME><USERNAME>admin</USERNAME>"
                + "<USERTYPE>1</USERTYPE><ORGANID>1</ORGANID><ORGANNAME>本单位</ORGANNAME></LOGINUSER>");
        }

        public void Dispose()
        {
            // Windows a test left open are closed here: left to the finalizers, Mono's GDI+ may crash at exit.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                form.Dispose();
            // Fonts are freed by finalizers; libgdiplus is not safe to use from two threads, so they run here while
            // nothing else draws.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            DataAccessor.ConnectionString = Shipped;
            Common.MsLoginUser = null;
            File.Delete(path);
        }
    }
}
