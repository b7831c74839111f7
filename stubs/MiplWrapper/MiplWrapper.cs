/*
 * Stand-in for the host's native image-processing wrapper (MiplWrapper): the enums the module passes
 * on to the host's services.
 */
namespace MiplWrapper
{
    public enum MiplBlendMode
    {
        Normal, Darken, Multiply, ColorBurn, Lighten, Screen, ColorDodge, Overlay, SoftLight, HardLight,
        Difference, Exclusion, Hue, Saturation, Color, Luminosity
    }

    public enum OverlayPixelsTypeEnum
    {
        None,
        ViewRect
    }
}
