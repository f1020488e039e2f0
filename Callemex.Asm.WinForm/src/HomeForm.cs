namespace Callemex.SysLogin.WinForm
{
    /// <summary>
    /// pageParams holds the parameters of the menu row that opens a screen ("operType=..&amp;clearquery=.."), which the
    /// list screens read when they start.
    /// </summary>
    public class HomeForm
    {
        public static string pageParams = string.Empty;
    }
}
