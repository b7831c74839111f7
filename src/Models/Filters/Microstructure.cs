/*
 * Exposes a microstructure filter's Amount and Softness settings as effect models; each property
 * calls GetEffect with a key matching its own name on every read.
 */
using Common.Core.Interfaces;
using Common.Core.Interfaces.Filters;
using Common.Filters.Interfaces;

namespace Luminar.Filters.Models.Filters
{
    public class Microstructure : FilterModel
    {
        public Microstructure(FiltersGroupModel filtersGroup, IFilterDTO filter, IImageDocument document, IEffectsFactory effectsFactory) : base(filtersGroup, filter, document, effectsFactory)
        {
        }

        public EffectModel Amount => GetEffect("Amount");
        public EffectModel Softness => GetEffect("Softness");
    }
}
