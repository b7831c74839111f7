/*
 * Stand-in for the host's colour resources (Common.UserControls.Colors): the filter slider's default
 * background and brushes parsed from "#RRGGBB" / "#AARRGGBB" strings.
 */
using System.Windows.Media;

namespace Common.UserControls.Colors
{
    public static class CommonColorsProvider
    {
        public static SolidColorBrush FromHex(string hex)
        {
            return new SolidColorBrush((Color)ColorConverter.ConvertFromString(hex));
        }
    }

    public static class ColorsStorage
    {
        public static class Filter
        {
            public static Brush SliderBackground { get; } = CommonColorsProvider.FromHex("#505253");
        }
    }
}
