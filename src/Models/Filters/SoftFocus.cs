/*
 * Exposes a soft-focus filter's SoftFocusType, Amount and Brightness settings as effect models;
 * each read calls GetEffect with the property name as the key, including the type setting.
 */
using Common.Filters.Interfaces;
using Common.Core.Interfaces;
using Common.Core.Interfaces.Filters;

namespace Luminar.Filters.Models.Filters
{
    public class SoftFocus : FilterModel
    {
        public SoftFocus(FiltersGroupModel filtersGroup, IFilterDTO filter, IImageDocument document, IEffectsFactory effectsFactory) : base(filtersGroup, filter, document, effectsFactory)
        {
        }

        public EffectModel SoftFocusType => GetEffect("SoftFocusType");
        public EffectModel Amount => GetEffect("Amount");
        public EffectModel Brightness => GetEffect("Brightness");
    }
}
