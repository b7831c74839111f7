/*
 * Wraps a filter with one setting, Hue, fetched from the base by the key "Hue" each time the
 * property is read.
 */
using Common.Filters.Interfaces;
using Common.Core.Interfaces;
using Common.Core.Interfaces.Filters;

namespace Luminar.Filters.Models.Filters
{
    public class HueShift : FilterModel
    {
        public HueShift(FiltersGroupModel filtersGroup, IFilterDTO filter, IImageDocument document, IEffectsFactory effectsFactory) : base(filtersGroup, filter, document, effectsFactory)
        {
        }

        public EffectModel Hue => GetEffect("Hue");
    }
}
