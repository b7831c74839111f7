/*
 * Exposes four sliders of a colour contrast filter, hue, colour contrast, brightness and contrast,
 * as named properties resolved by key through FilterModel.
 */
using Common.Core.Interfaces.Filters;
using Common.Core.Interfaces;
using Common.Core.Services;
using Common.Filters.Interfaces;

namespace Luminar.Filters.Models.Filters
{
    public class ColorContrast : FilterModel
    {
        #region Container

        public ColorContrast(FiltersGroupModel filtersGroup, IFilterDTO filter, IImageDocument document, IEffectsFactory effectsFactory) :
            base(filtersGroup, filter, document, effectsFactory)
        {
        }

        #endregion

        #region Properties

        public EffectModel Hue => GetEffect("Hue");

        /// <summary>
        /// This key contains a space. ColorFilter reads the same key string for its own slider.
        /// </summary>
        public EffectModel ColorContrastEffect => GetEffect("Color Contrast");

        public EffectModel Brightness => GetEffect("Brightness");

        public EffectModel Contrast => GetEffect("Contrast");

        #endregion
    }
}
