/*
 * Sends a file to the handheld terminal through NLS_850USB and fetches it back, and checks that a
 * transfer fails when no terminal is present. NewTerminal makes a temp folder and points
 * CALLEMEX_TERMINAL_DIR at its device subfolder. That subfolder is created only when connected is
 * true, so the absent case names a folder that does not exist. The environment variable is
 * process-wide, so the latest NewTerminal call decides the terminal for every later transfer.
 */
using System;
using System.IO;
using Callemex.DEV_RAPI;
using Xunit;

namespace Callemex.Tests
{
    /// <summary>Callemex.DEV_RAPI's NLS_850USB against the terminal stand-in (stubs/device), whose files live in CALLEMEX_TERMINAL_DIR.</summary>
    public class DeviceTests
    {
        private static string NewTerminal(bool connected)
        {
            string dir = Path.Combine(Path.GetTempPath(), "callemex-terminal-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Environment.SetEnvironmentVariable("CALLEMEX_TERMINAL_DIR", Path.Combine(dir, connected ? "device" : "absent"));
            if (connected) Directory.CreateDirectory(Path.Combine(dir, "device"));
            return dir;
        }

        [Fact]
        public void SendsFileToTerminalAndFetchesItBack()
        {
            string dir = NewTerminal(true);
            File.WriteAllText(Path.Combine(dir, "stock.txt"), "A001,资产");
            var usb = new NLS_850USB();

            // The last argument 1 is passed to both transfers.
            Assert.True(usb.DownToDevice(Path.Combine(dir, "stock.txt"), "\\data\\stock.txt", 1));
            Assert.True(usb.UpFromDevice("\\data\\stock.txt", Path.Combine(dir, "back.txt"), 1, true));

            Assert.Equal("A001,资产", File.ReadAllText(Path.Combine(dir, "back.txt")));
            // UpFromDevice was called with true, after which the test expects the file to be gone
            // from the terminal.
            Assert.False(usb.FileExist("\\data\\stock.txt"));
            Directory.Delete(dir, true);
        }

        [Fact]
        public void NoTerminalConnectedFailsTheTransfer()
        {
            string dir = NewTerminal(false);
            File.WriteAllText(Path.Combine(dir, "stock.txt"), "A001");

            // Only the exact type Exception satisfies Assert.Throws; a subclass would fail the
            // test.
            var ex = Assert.Throws<Exception>(() => new NLS_850USB().DownToDevice(Path.Combine(dir, "stock.txt"), "\\stock.txt", 1));
            Assert.Contains("连接到采集器端失败", ex.Message);
            Directory.Delete(dir, true);
        }
    }
}
