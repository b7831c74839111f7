using Common.Filters.Interfaces;
using Common.Core.Interfaces;
using Common.Core.Interfaces.Filters;

namespace Luminar.Filters.Models.Filters
{
    public class SaturationVibrance : FilterModel
    {
        public SaturationVibrance(FiltersGroupModel preset, IFilterDTO filter, IImageDocument document, IEffectsFactory effectsFactory) : base(preset, filter, document, effectsFactory)
        {
        }

        public EffectModel Saturation => GetEffect("Saturation");
        public EffectModel Vibrance => GetEffect("Vibrance");
    }
}
