/*
 * Exposes a filter's brightness and contrast sliders as named properties resolved by key through
 * FilterModel, with a constructor that only forwards to the base.
 */
using Common.Core.Interfaces.Filters;
using Common.Core.Interfaces;
using Common.Core.Services;
using Common.Filters.Interfaces;

namespace Luminar.Filters.Models.Filters
{
    public class BrightnessContrast : FilterModel
    {
        #region Container

        public BrightnessContrast(FiltersGroupModel filtersGroup, IFilterDTO filter, IImageDocument document, IEffectsFactory effectsFactory) :
            base(filtersGroup, filter, document, effectsFactory)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Each read calls GetEffect again; here the keys equal the property names.
        /// </summary>
        public EffectModel Brightness => GetEffect("Brightness");

        public EffectModel Contrast => GetEffect("Contrast");

        #endregion
    }
}
