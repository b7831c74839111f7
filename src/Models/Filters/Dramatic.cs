/*
 * Exposes a dramatic-look filter's five settings as effect models, each fetched by key through
 * GetEffect on every read; the "Local Contrast" key contains a space, so it must match the stored
 * name exactly.
 */
using Common.Filters.Interfaces;
using Common.Core.Interfaces;
using Common.Core.Interfaces.Filters;

namespace Luminar.Filters.Models.Filters
{
    public class Dramatic : FilterModel
    {
        public Dramatic(FiltersGroupModel filtersGroup, IFilterDTO filter, IImageDocument document, IEffectsFactory effectsFactory) : base(filtersGroup, filter, document, effectsFactory)
        {
        }

        public EffectModel Amount => GetEffect("Amount");
        public EffectModel Contrast => GetEffect("Contrast");
        public EffectModel LocalContrast => GetEffect("Local Contrast");
        public EffectModel Brightness => GetEffect("Brightness");
        public EffectModel Saturation => GetEffect("Saturation");
    }
}
