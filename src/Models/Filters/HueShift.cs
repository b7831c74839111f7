using Common.Filters.Interfaces;
using Common.Core.Interfaces;
using Common.Core.Interfaces.Filters;

namespace Luminar.Filters.Models.Filters
{
    public class HueShift : FilterModel
    {
        public HueShift(FiltersGroupModel preset, IFilterDTO filter, IImageDocument document, IEffectsFactory effectsFactory) : base(preset, filter, document, effectsFactory)
        {
        }

        public EffectModel Hue => GetEffect("Hue");
    }
}
