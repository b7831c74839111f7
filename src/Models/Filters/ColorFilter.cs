/*
 * Exposes a colour filter's temperature, tint, saturation, vibrance and colour contrast sliders as
 * named properties resolved by key through FilterModel. The constructor only forwards its
 * arguments.
 */
using Common.Core.Interfaces.Filters;
using Common.Core.Interfaces;
using Common.Core.Services;
using Common.Filters.Interfaces;

namespace Luminar.Filters.Models.Filters
{
    /// <summary>
    /// ColorFilter DTO (filter's current configuration)
    /// </summary>
    public class ColorFilter : FilterModel
    {
        #region Container

        public ColorFilter(FiltersGroupModel filtersGroup, IFilterDTO filter, IImageDocument document, IEffectsFactory effectsFactory) :
            base(filtersGroup, filter, document, effectsFactory)
        {
        }

        #endregion

        #region Effects

        public EffectModel Temperature => GetEffect("Temperature");

        public EffectModel Tint => GetEffect("Tint");

        public EffectModel Saturation => GetEffect("Saturation");

        public EffectModel Vibrance => GetEffect("Vibrance");

        /// <summary>
        /// The property shares its name with the ColorContrast class and reads the spaced key
        /// "Color Contrast".
        /// </summary>
        public EffectModel ColorContrast => GetEffect("Color Contrast");

        #endregion
    }
}
