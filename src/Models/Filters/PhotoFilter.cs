/*
 * Exposes a photo filter's Amount, Hue, Saturation and PreserveLuminosity settings as effect
 * models; every read calls GetEffect with the property's own name as the key, and
 * PreserveLuminosity is an effect model too.
 */
using Common.Core.Interfaces;
using Common.Core.Interfaces.Filters;
using Common.Filters.Interfaces;

namespace Luminar.Filters.Models.Filters
{
    public class PhotoFilter : FilterModel
    {
        public PhotoFilter(FiltersGroupModel filtersGroup, IFilterDTO filter, IImageDocument document, IEffectsFactory effectsFactory) : base(filtersGroup, filter, document, effectsFactory)
        {
        }

        public EffectModel Amount => GetEffect("Amount");
        public EffectModel Hue => GetEffect("Hue");
        public EffectModel Saturation => GetEffect("Saturation");
        public EffectModel PreserveLuminosity => GetEffect("PreserveLuminosity");
    }
}
