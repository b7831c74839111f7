/*
 * Exposes a lookup-table mapping filter. The Texture optional data holds a string value, and
 * Amount, Contrast and Saturation are effect models. Every property fetches its entry from the
 * base by key on each read.
 */
using Common.Core.Interfaces;
using Common.Core.Interfaces.Filters;
using Common.Filters.Interfaces;
using Luminar.Filters.Models.Effects;

namespace Luminar.Filters.Models.Filters
{
    public class LUTMappingEffect : FilterModel
    {
        public LUTMappingEffect(FiltersGroupModel filtersGroup, IFilterDTO filter, IImageDocument document, IEffectsFactory effectsFactory) : base(filtersGroup, filter, document, effectsFactory)
        {

        }

        public OptionalDataModel<string> Texture => GetOptionalData<string>("Texture");
        public EffectModel Amount => GetEffect("Amount");
        public EffectModel Contrast => GetEffect("Contrast");
        public EffectModel Saturation => GetEffect("Saturation");
    }
}
