using Common.Core.Interfaces;
using Common.Core.Interfaces.Filters;
using Common.Filters.Interfaces;

namespace Luminar.Filters.Models.Filters
{
    public class Microstructure : FilterModel
    {
        public Microstructure(FiltersGroupModel preset, IFilterDTO filter, IImageDocument document, IEffectsFactory effectsFactory) : base(preset, filter, document, effectsFactory)
        {
        }

        public EffectModel Amount => GetEffect("Amount");
        public EffectModel Softness => GetEffect("Softness");
    }
}
