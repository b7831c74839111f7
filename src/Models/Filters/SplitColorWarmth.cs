/*
 * Exposes a filter's warm and cool colour settings as effect models; the keys are "Warm Colors"
 * and "Cool Colors", with spaces, unlike the property names.
 */
using Common.Filters.Interfaces;
using Common.Core.Interfaces;
using Common.Core.Interfaces.Filters;

namespace Luminar.Filters.Models.Filters
{
    public class SplitColorWarmth : FilterModel
    {
        public SplitColorWarmth(FiltersGroupModel filtersGroup, IFilterDTO filter, IImageDocument document, IEffectsFactory effectsFactory) : base(filtersGroup, filter, document, effectsFactory)
        {
        }

        public EffectModel WarmColors => GetEffect("Warm Colors");
        public EffectModel CoolColors => GetEffect("Cool Colors");
    }
}
