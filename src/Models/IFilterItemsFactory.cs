using System.Collections.Generic;
using Luminar.Filters.Interfaces;

namespace Luminar.Filters.Models
{
   /// <summary>
    ///     Создает набор виджетов со статическими данными
    ///     о фильтре.
    /// </summary>
    public interface IFilterItemsFactory
    {
        List<IFilterItem> GetFilterItems();
    }
}
