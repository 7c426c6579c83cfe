using System.Drawing;
using System.Resources;

namespace WELMERIO.Shared.Assets
{
    /// <summary>
    /// Artwork shared by the modules. The art itself is missing: every image and icon is a blank
    /// placeholder.
    /// </summary>
    public static class Images
    {
        static readonly ResourceManager _resMan = new ResourceManager("WELMERIO.Shared.Assets.Images", typeof(Images).Assembly);

        public static Bitmap FrontDesk { get { return (Bitmap)_resMan.GetObject("Blank"); } }
        public static Bitmap WELMERIO { get { return (Bitmap)_resMan.GetObject("Blank"); } }
        public static Bitmap Restaurant { get { return (Bitmap)_resMan.GetObject("Blank"); } }
        public static Bitmap Bar { get { return (Bitmap)_resMan.GetObject("Blank"); } }
        public static Icon Restaurant_Icon { get { return (Icon)_resMan.GetObject("BlankIcon"); } }
        public static Icon Bar_Icon { get { return (Icon)_resMan.GetObject("BlankIcon"); } }
    }
}
