/*
 * Exposes a soft glow filter's Amount, Smoothness, Brightness and Warmth settings as effect
 * models; each property calls GetEffect with a key identical to its name every time it is read.
 */
using Common.Core.Interfaces;
using Common.Core.Interfaces.Filters;
using Common.Filters.Interfaces;

namespace Luminar.Filters.Models.Filters
{
    public class SoftGlow : FilterModel
    {
        public SoftGlow(FiltersGroupModel filtersGroup, IFilterDTO filter, IImageDocument document, IEffectsFactory effectsFactory) : base(filtersGroup, filter, document, effectsFactory)
        {
        }

        public EffectModel Amount => GetEffect("Amount");
        public EffectModel Smoothness => GetEffect("Smoothness");
        public EffectModel Brightness => GetEffect("Brightness");
        public EffectModel Warmth => GetEffect("Warmth");
    }
}
