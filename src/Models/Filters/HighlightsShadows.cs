/*
 * Exposes a filter with two tonal settings, Highlights and Shadows; each property calls GetEffect
 * with a key identical to its name on every read, and the class holds no fields of its own.
 */
using Common.Core.Interfaces;
using Common.Core.Interfaces.Filters;
using Common.Filters.Interfaces;

namespace Luminar.Filters.Models.Filters
{
    public class HighlightsShadows : FilterModel
    {
        public HighlightsShadows(FiltersGroupModel filtersGroup, IFilterDTO filter, IImageDocument document, IEffectsFactory effectsFactory) : base(filtersGroup, filter, document, effectsFactory)
        {
        }

        public EffectModel Highlights => GetEffect("Highlights");
        public EffectModel Shadows => GetEffect("Shadows");
    }
}
