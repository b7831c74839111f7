/*
 * Exposes a filter view's type and highlightable data, and lets callers raise its filter-selected
 * notification.
 */
using Common.Core.Interfaces;
using Common.Core.Interfaces.Filters;
using Common.Infrastructure.Enums;
using Luminar.DAM.Infrastructure.ViewModels;
using Luminar.Filters.Models;

namespace Luminar.Filters.Interfaces
{
    public interface IFilterView
    {
        FilterType FilterType { get; }

        void RaiseFilterSelected();

        IHighlightable Data { get; }
    }
}
