/*
 * Exposes a foliage filter's two settings as effect models read by key on each access; the Hue
 * property is backed by the effect stored under "Shift".
 */
using Common.Filters.Interfaces;
using Common.Core.Interfaces;
using Common.Core.Interfaces.Filters;

namespace Luminar.Filters.Models.Filters
{
    public class FoliageEnhancer : FilterModel
    {
        public FoliageEnhancer(FiltersGroupModel filtersGroup, IFilterDTO filter, IImageDocument document, IEffectsFactory effectsFactory) : base(filtersGroup, filter, document, effectsFactory)
        {
        }

        public EffectModel Hue => GetEffect("Shift");
        public EffectModel Amount => GetEffect("Amount");
    }
}
