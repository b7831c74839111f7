using System;

namespace Luminar.Filters.Interfaces
{
    /// <summary>
    ///     Представляет виджет фильтра, применяющийся при редактировании изображения.
    /// </summary>
    public interface IEditFilterView : IFilterView
    {
        /// <summary>
        /// The bool argument tells whether the pointer is over the view.
        /// </summary>
        event EventHandler<bool> Hovered;

        bool IsActive { get; set; }

        bool IsHighlighted { get; set; }
    }
}
