/*
 * Exposes eight sliders of a gradient filter as named properties: exposure, contrast, vibrance and
 * warmth, each for a top and a bottom group. All are looked up by key through the base
 * FilterModel, and the constructor only forwards its arguments.
 */
using Common.Core.Interfaces.Filters;
using Common.Core.Interfaces;
using Common.Core.Services;
using Common.Filters;
using Luminar.Filters.Models.Effects;
using Common.Filters.Interfaces;
using Luminar.Filters.Models.Filters;

namespace Luminar.Filters.Models.Filters
{
    public class AdjustableGradient : FilterModel
    {
        #region Container

        public AdjustableGradient(FiltersGroupModel filtersGroup, IFilterDTO filter, IImageDocument document, IEffectsFactory effectsFactory) :
            base(filtersGroup, filter, document, effectsFactory)
        {
        }

        #endregion

        #region Effects

        /// <summary>
        /// Each read calls GetEffect again with a fixed key. The key string, not the property name,
        /// decides which effect comes back.
        /// </summary>
        public EffectModel TopExposure => GetEffect("ExposureT");

        public EffectModel TopContrast => GetEffect("ContrastT");

        public EffectModel TopVibrance => GetEffect("VibranceT");

        public EffectModel TopWarmth => GetEffect("WarmthT");

        public EffectModel BottomExposure => GetEffect("ExposureB");

        public EffectModel BottomContrast => GetEffect("ContrastB");

        public EffectModel BottomVibrance => GetEffect("VibranceB");

        public EffectModel BottomWarmth => GetEffect("WarmthB");

        #endregion
    }
}
