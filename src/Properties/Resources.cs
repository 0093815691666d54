using System.Drawing;

namespace PRILARIX.RK.Properties
{
    /// <summary>
    /// Images of the buttons and the logo. The program ships no image files, so each is a blank
    /// (transparent) placeholder.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap ok2 => new Bitmap(16, 16);
        internal static Bitmap cancel2 => new Bitmap(16, 16);
        internal static Bitmap save => new Bitmap(16, 16);
        internal static Bitmap redatkredit_klein => new Bitmap(16, 16);
    }
}
