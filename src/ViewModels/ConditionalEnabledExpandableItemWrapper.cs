/*
 * A subclass of the enabled-state wrapper that adds no members and passes the wrapped item to it.
 */
using Luminar.Filters.Interfaces;

namespace Luminar.Filters.ViewModels
{
    public class ConditionalEnabledExpandableItemWrapper : ConditionalEnabledItemWrapper
    {
        public ConditionalEnabledExpandableItemWrapper(IFilterItem item) : base(item)
        {
        }
    }
}
