/*
 * Builds filter views from a group, filter record, document, render manager and active layout,
 * with a Reset hook.
 */
using Common.Core.Interfaces;
using Common.Core.Interfaces.Filters;
using Luminar.Filters.Models;

namespace Luminar.Filters.Interfaces
{
    public interface IFiltersFactory
    {
        void Reset();

        IFilterView GetView(FiltersGroupModel parent, IFilterDTO filter, IImageDocument document, IRenderManager renderManager, ILayout activeLayout, System.Action<ILayout> layoutChanged);
    }
}
