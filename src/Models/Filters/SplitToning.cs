/*
 * Exposes a split-toning filter's effects as named properties, each looked up through the base
 * GetEffect by the effect's name. The class adds no state, and its constructor passes everything
 * straight to FilterModel.
 */
using Common.Core.Interfaces;
using Common.Core.Interfaces.Filters;
using Common.Filters.Interfaces;
using Luminar.Filters.Models.Effects;

namespace Luminar.Filters.Models.Filters
{
    public class SplitToning : FilterModel
    {
        /// <summary>
        /// Each access calls GetEffect again; whether that lookup caches anything is up to the base
        /// class.
        /// </summary>
        public EffectModel Amount => GetEffect("Amount");
        public EffectModel HighlightsHue => GetEffect("HighlightsHue");
        public EffectModel HighlightsSaturation => GetEffect("HighlightsSaturation");
        public EffectModel ShadowsHue => GetEffect("ShadowsHue");
        public EffectModel ShadowsSaturation => GetEffect("ShadowsSaturation");
        public EffectModel Balance => GetEffect("Balance");

        public SplitToning(FiltersGroupModel filtersGroup, IFilterDTO filter, IImageDocument document,
            IEffectsFactory effectsFactory) 
            : base(filtersGroup, filter, document, effectsFactory)
        {
        }
    }
}
