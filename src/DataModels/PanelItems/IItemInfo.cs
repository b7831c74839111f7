using Luminar.Filters.Interfaces;
using Luminar.Filters.Models;
using Common.Core.Interfaces;

namespace Luminar.Filters.DataModels.PanelItems
{
    /// <summary>
    /// Represents an item that need to present filter data.
    /// </summary>
    public interface IItemInfo
    {
        /// <summary>
        /// Builds the view for a single item of a parent group and the current image document.
        /// </summary>
        IFilterView CreateView(FiltersGroupModel parent, IImageDocument document);
    }
}
