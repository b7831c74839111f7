/*
 * Exposes a golden-hour filter's two settings, each fetched by key on every read; the Saturation
 * property is backed by the "Color correction" effect, not a "Saturation" key.
 */
using Common.Filters.Interfaces;
using Common.Core.Interfaces;
using Common.Core.Interfaces.Filters;

namespace Luminar.Filters.Models.Filters
{
    public class GoldenHour : FilterModel
    {
        public GoldenHour(FiltersGroupModel filtersGroup, IFilterDTO filter, IImageDocument document, IEffectsFactory effectsFactory) : base(filtersGroup, filter, document, effectsFactory)
        {
        }

        public EffectModel Amount => GetEffect("Amount");
        public EffectModel Saturation => GetEffect("Color correction");
    }
}
