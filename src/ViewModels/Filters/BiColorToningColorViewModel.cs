/*
 * Groups the hue, saturation and lightness boxes of one toning colour and converts between them
 * and an RGB colour. GetColor joins the three current values through ColorsHelper. SetColor splits
 * a colour into HSL and sets each part on its box without a history step.
 */
using System.Windows.Media;
using Luminar.Filters.Models;
using Luminar.Filters.ViewModels.BaseEffects;
using Common.MVVM;
using Common.Filters.Helpers;

namespace Luminar.Filters.ViewModels.Filters
{
    public class BiColorToningColorViewModel : ObservableItem
    {
        public ColorboxViewModel Hue { get; set; }
        public ColorboxViewModel Saturation { get; set; }
        public ColorboxViewModel Lightness { get; set; }

        public BiColorToningColorViewModel(EffectModel hueModel, EffectModel saturationModel, EffectModel lightnessModel)
        {
            Hue = new ColorboxViewModel(hueModel);
            Saturation = new ColorboxViewModel(saturationModel);
            Lightness = new ColorboxViewModel(lightnessModel);
        }

        public Color GetColor()
        {
            return ColorsHelper.ConvertHSLtoRGB(Hue.Value, Saturation.Value, Lightness.Value);
        }
        public void SetColor(Color color)
        {
            ColorHSL hslColor = ColorsHelper.ConvertRGBtoHSL(color);
            Hue.SetValue(hslColor.Hue);
            Saturation.SetValue(hslColor.Saturation);
            Lightness.SetValue(hslColor.Lightness);
        }
    }
}
