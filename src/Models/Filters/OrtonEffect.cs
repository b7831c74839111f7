/*
 * Exposes an Orton-effect filter's six settings as effect models, each fetched by a key matching
 * its property name on every read. OrtonType is itself an effect model, so the type setting is
 * accessed the same way as the other settings.
 */
using Common.Core.Interfaces;
using Common.Core.Interfaces.Filters;
using Common.Filters.Interfaces;

namespace Luminar.Filters.Models.Filters
{
    public class OrtonEffect : FilterModel
    {
        public OrtonEffect(FiltersGroupModel filtersGroup, IFilterDTO filter, IImageDocument document, IEffectsFactory effectsFactory) : base(filtersGroup, filter, document, effectsFactory)
        {
        }

        public EffectModel OrtonType => GetEffect("OrtonType");
        public EffectModel Amount => GetEffect("Amount");
        public EffectModel Softness => GetEffect("Softness");
        public EffectModel Brightness => GetEffect("Brightness");
        public EffectModel Contrast => GetEffect("Contrast");
        public EffectModel Saturation => GetEffect("Saturation");
    }
}
