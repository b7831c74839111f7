using Common.Filters.Interfaces;
using Common.Filters.Interfaces;
using Common.Core.Interfaces;
using Common.Core.Interfaces.Filters;

namespace Luminar.Filters.Models.Filters
{
    public class StructureNew : FilterModel
    {
        public StructureNew(FiltersGroupModel preset, IFilterDTO filter, IImageDocument document, IEffectsFactory effectsFactory) : base(preset, filter, document, effectsFactory)
        {
        }
    }
}
