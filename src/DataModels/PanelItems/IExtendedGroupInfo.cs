using System.Collections.Generic;
using Luminar.Filters.Interfaces;
using Luminar.Filters.Models;
using Common.Core.Interfaces;

namespace Luminar.Filters.DataModels.PanelItems
{
    /// <summary>
    /// Represents a group containing items that have specific logics and thus will be presented in a
    /// different manner.
    /// </summary>
    public interface IExtendedGroupInfo : IGroupInfo
    {
        /// <summary>
        /// Items listed in the group; GenerateViews builds their views for a given model and
        /// document.
        /// </summary>
        List<IItemInfo> Items { get; }

        IEnumerable<IFilterView> GenerateViews(FiltersGroupModel model, IImageDocument document);
    }
}
