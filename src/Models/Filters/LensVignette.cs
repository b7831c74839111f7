using Common.Filters.Interfaces;
using Common.Core.Interfaces;
using Common.Core.Interfaces.Filters;

namespace Luminar.Filters.Models.Filters
{
    public class LensVignette : FilterModel
    {
        public LensVignette(FiltersGroupModel preset, IFilterDTO filter, IImageDocument document, IEffectsFactory effectsFactory) : base(preset, filter, document, effectsFactory)
        {
        }
    }
}
