/*
 * Wraps an exposure filter; its single property is named ExposureEffect rather than Exposure
 * because a C# member cannot share its enclosing class's name.
 */
using Common.Core.Interfaces;
using Common.Core.Interfaces.Filters;
using Common.Filters.Interfaces;

namespace Luminar.Filters.Models.Filters
{
    public class Exposure : FilterModel
    {
        public Exposure(FiltersGroupModel filtersGroup, IFilterDTO filter, IImageDocument document, IEffectsFactory effectsFactory) : base(filtersGroup, filter, document, effectsFactory)
        {
        }

        public EffectModel ExposureEffect => GetEffect("Exposure");
    }
}
