/*
 * Exposes a denoise filter's three sliders, luminosity, colour and boost, as named properties
 * resolved by key through FilterModel. The constructor only forwards its arguments, and each read
 * calls GetEffect again.
 */
using Common.Core.Interfaces.Filters;
using Common.Core.Interfaces;
using Common.Core.Services;
using Common.Filters.Interfaces;

namespace Luminar.Filters.Models.Filters
{
    public class Denoise : FilterModel
    {
        #region Container

        public Denoise(FiltersGroupModel filtersGroup, IFilterDTO filter, IImageDocument document, IEffectsFactory effectsFactory) :
            base(filtersGroup, filter, document, effectsFactory)
        {
        }

        #endregion

        #region Effects

        public EffectModel Luminosity => GetEffect("Luminosity");

        public EffectModel Color => GetEffect("Color");

        public EffectModel Boost => GetEffect("Boost");

        #endregion
    }
}
