/*
 * Empty item that adds a separator to the filter panel.
 */
using Luminar.Filters.ViewModels.Base;

namespace Luminar.Filters.ViewModels
{
    public class FilterSeparatorViewModel : BaseFilterItem
    {
    }
}
