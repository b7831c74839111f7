/*
 * Exposes the four tonal-range settings of an HDR tone layer filter, Highlights, Shadows, Whites
 * and Blacks, as effect models; each read calls GetEffect with the key equal to the property name.
 */
using Common.Filters.Interfaces;
using Common.Core.Interfaces;
using Common.Core.Interfaces.Filters;

namespace Luminar.Filters.Models.Filters
{
    public class HDRToneLayer : FilterModel
    {
        public HDRToneLayer(FiltersGroupModel filtersGroup, IFilterDTO filter, IImageDocument document, IEffectsFactory effectsFactory) : base(filtersGroup, filter, document, effectsFactory)
        {
        }

        public EffectModel Highlights => GetEffect("Highlights");
        public EffectModel Shadows => GetEffect("Shadows");
        public EffectModel Whites => GetEffect("Whites");
        public EffectModel Blacks => GetEffect("Blacks");
    }
}
