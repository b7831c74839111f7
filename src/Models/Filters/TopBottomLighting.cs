/*
 * Exposes the Top and Bottom effects of a lighting filter as properties fetched by name through
 * the base GetEffect; the constructor only forwards to FilterModel.
 */
using Common.Core.Interfaces;
using Common.Core.Interfaces.Filters;
using Common.Filters.Interfaces;
using Luminar.Filters.Models.Effects;


namespace Luminar.Filters.Models.Filters
{
    public class TopBottomLighting : FilterModel
    {
        public EffectModel Top => GetEffect("Top");
        public EffectModel Bottom => GetEffect("Bottom");

        public TopBottomLighting(FiltersGroupModel filtersGroup, IFilterDTO filter, IImageDocument document, IEffectsFactory effectsFactory) : base(filtersGroup, filter, document, effectsFactory)
        {
        }
    }
}
