/*
 * Exposes a filter's Saturation and Vibrance settings as two effect models; each property calls
 * GetEffect with a key equal to its own name every time it is read.
 */
using Common.Filters.Interfaces;
using Common.Core.Interfaces;
using Common.Core.Interfaces.Filters;

namespace Luminar.Filters.Models.Filters
{
    public class SaturationVibrance : FilterModel
    {
        public SaturationVibrance(FiltersGroupModel filtersGroup, IFilterDTO filter, IImageDocument document, IEffectsFactory effectsFactory) : base(filtersGroup, filter, document, effectsFactory)
        {
        }

        public EffectModel Saturation => GetEffect("Saturation");
        public EffectModel Vibrance => GetEffect("Vibrance");
    }
}
