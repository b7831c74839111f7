/*
 * Exposes a grain filter's Amount, Size and Roughness settings as effect models; each property
 * calls GetEffect with a key equal to its own name every time it is read.
 */
using Common.Filters.Interfaces;
using Common.Core.Interfaces;
using Common.Core.Interfaces.Filters;

namespace Luminar.Filters.Models.Filters
{
    public class Grain : FilterModel
    {
        public Grain(FiltersGroupModel filtersGroup, IFilterDTO filter, IImageDocument document, IEffectsFactory effectsFactory) : base(filtersGroup, filter, document, effectsFactory)
        {
        }

        public EffectModel Amount => GetEffect("Amount");
        public EffectModel Size => GetEffect("Size");
        public EffectModel Roughness => GetEffect("Roughness");
    }
}
