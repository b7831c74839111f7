/*
 * Declares a filter model with no named effect properties of its own. The constructor forwards its
 * arguments to FilterModel, so any effects are reached only through base members.
 */
using Common.Core.Interfaces.Filters;
using Common.Core.Interfaces;
using Common.Core.Services;
using Common.Filters.Interfaces;

namespace Luminar.Filters.Models.Filters
{
    public class DenoiseLaplacian : FilterModel
    {
        #region Container

        public DenoiseLaplacian(FiltersGroupModel filtersGroup, IFilterDTO filter, IImageDocument document, IEffectsFactory effectsFactory) :
            base(filtersGroup, filter, document, effectsFactory)
        {
        }

        #endregion
    }
}
