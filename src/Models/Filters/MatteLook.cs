/*
 * Exposes a matte-look filter's seven settings as effect models read by key on each access;
 * several property names differ from their keys.
 */
using Common.Filters.Interfaces;
using Common.Core.Interfaces;
using Common.Core.Interfaces.Filters;
using Luminar.Filters.Models.Effects;

namespace Luminar.Filters.Models.Filters
{
    public class MatteLook : FilterModel
    {
        public MatteLook(FiltersGroupModel filtersGroup, IFilterDTO filter, IImageDocument document, IEffectsFactory effectsFactory) : base(filtersGroup, filter, document, effectsFactory)
        {
        }

        public EffectModel Amount => GetEffect("Amount");
        public EffectModel Fade => GetEffect("Fade");
        public EffectModel Contrast => GetEffect("Contrast");
        /// <summary>
        /// Vividness reads the "Saturation" effect, while the Saturation property further down
        /// reads "ToningSaturation"; Range and Hue read the other toning keys.
        /// </summary>
        public EffectModel Vividness => GetEffect("Saturation");
        public EffectModel Range => GetEffect("ToningRange");
        public EffectModel Hue => GetEffect("ToningHue");
        public EffectModel Saturation => GetEffect("ToningSaturation");
    }
}
