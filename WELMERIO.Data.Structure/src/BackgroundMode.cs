/*
 * Names three ways to fill a background: solid color, gradient or image.
 */
namespace WELMERIO.Data.Structure {
    public enum BackgroundMode {
        SolidColor,

        GradientColor,

        Image
    }
}
