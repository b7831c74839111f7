/*
 * Exposes a colour-cast removal filter's settings as effect models fetched by key on each read;
 * RemovalMethod and Color are accessed through GetEffect the same way as Amount.
 */
using Common.Filters.Interfaces;
using Common.Core.Interfaces;
using Common.Core.Interfaces.Filters;

namespace Luminar.Filters.Models.Filters
{
    public class RemoveColorCast : FilterModel
    {
        public RemoveColorCast(FiltersGroupModel filtersGroup, IFilterDTO filter, IImageDocument document, IEffectsFactory effectsFactory) : base(filtersGroup, filter, document, effectsFactory)
        {
        }

        public EffectModel RemovalMethod => GetEffect("RemovalMethod");
        public EffectModel Amount => GetEffect("Amount");
        public EffectModel Color => GetEffect("Color");
    }
}
