using System.Drawing;

namespace WELMERIO.Report.ReportCtrls.Properties
{
    /// <summary>
    /// The button images of the report controls. The art is missing: each is a blank placeholder.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap Clear { get { return Blank(); } }
        internal static Bitmap Close { get { return Blank(); } }
        internal static Bitmap Find { get { return Blank(); } }
        internal static Bitmap Left { get { return Blank(); } }
        internal static Bitmap OK { get { return Blank(); } }
        internal static Bitmap Report { get { return Blank(); } }
        internal static Bitmap Right { get { return Blank(); } }

        private static Bitmap Blank()
        {
            return new Bitmap(16, 16);
        }
    }
}
