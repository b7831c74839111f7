using Common.Core.Interfaces;
using Common.Core.Interfaces.Filters;
using Common.Filters.Interfaces;

namespace Luminar.Filters.Models.Filters
{
    public class SoftGlow : FilterModel
    {
        public SoftGlow(FiltersGroupModel preset, IFilterDTO filter, IImageDocument document, IEffectsFactory effectsFactory) : base(preset, filter, document, effectsFactory)
        {
        }

        public EffectModel Amount => GetEffect("Amount");
        public EffectModel Smoothness => GetEffect("Brightness");
        public EffectModel Brightness => GetEffect("Smoothness");
        public EffectModel Warmth => GetEffect("Warmth");
    }
}
