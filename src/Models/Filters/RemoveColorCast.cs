using Common.Filters.Interfaces;
using Common.Core.Interfaces;
using Common.Core.Interfaces.Filters;

namespace Luminar.Filters.Models.Filters
{
    public class RemoveColorCast : FilterModel
    {
        public RemoveColorCast(FiltersGroupModel preset, IFilterDTO filter, IImageDocument document, IEffectsFactory effectsFactory) : base(preset, filter, document, effectsFactory)
        {
        }

        public EffectModel RemovalMethod => GetEffect("RemovalMethod");
        public EffectModel Amount => GetEffect("Amount");
        public EffectModel Color => GetEffect("Color");
    }
}
