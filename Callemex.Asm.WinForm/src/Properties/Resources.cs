using System.Drawing;

namespace Callemex.Asm.WinForm.Properties
{
    /// <summary>The images the screens name; their art is not in the repository, so each is a blank placeholder.</summary>
    public static class Resources
    {
        public static Bitmap Discard { get { return new Bitmap(16, 16); } }
        public static Bitmap addnew_bq { get { return new Bitmap(16, 16); } }
        public static Bitmap exit { get { return new Bitmap(16, 16); } }
        public static Bitmap icon_5 { get { return new Bitmap(16, 16); } }
    }
}
