/*
 * Exposes a fog filter's FogType and Amount settings as effect models; each read calls GetEffect
 * with the key matching the property name.
 */
using Common.Core.Interfaces;
using Common.Core.Interfaces.Filters;
using Common.Filters.Interfaces;

namespace Luminar.Filters.Models.Filters
{
    public class Fog : FilterModel
    {
        public Fog(FiltersGroupModel filtersGroup, IFilterDTO filter, IImageDocument document, IEffectsFactory effectsFactory) : base(filtersGroup, filter, document, effectsFactory)
        {
        }

        public EffectModel FogType => GetEffect("FogType");
        public EffectModel Amount => GetEffect("Amount");
    }
}
