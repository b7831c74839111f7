/*
 * Exposes a sharpening filter's Amount, Radius, Masking and Dehalo settings as effect models; each
 * read calls GetEffect with the property name as key, and the class adds no state of its own.
 */
using Common.Core.Interfaces;
using Common.Core.Interfaces.Filters;
using Common.Filters.Interfaces;

namespace Luminar.Filters.Models.Filters
{
    public class Sharpening : FilterModel
    {
        public Sharpening(FiltersGroupModel filtersGroup, IFilterDTO filter, IImageDocument document, IEffectsFactory effectsFactory) : base(filtersGroup, filter, document, effectsFactory)
        {
        }

        public EffectModel Amount => GetEffect("Amount");
        public EffectModel Radius => GetEffect("Radius");
        public EffectModel Masking => GetEffect("Masking");
        public EffectModel Dehalo => GetEffect("Dehalo");
    }
}
