/*
 * Groups the hue, saturation and lightness boxes of one toning colour and converts between them
 * and an RGB colour. GetColor joins the three current values through ColorsHelper. SetColor splits
 * a colour into HSL and pushes each part through its box's update command.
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
            // Each part goes through its own command, hue first; a box whose command is null is
            // skipped without error.
            Hue.UpdateValueCommand?.Execute(hslColor.Hue);
            Saturation.UpdateValueCommand?.Execute(hslColor.Saturation);
            Lightness.UpdateValueCommand?.Execute(hslColor.Lightness);
        }
    }
}
