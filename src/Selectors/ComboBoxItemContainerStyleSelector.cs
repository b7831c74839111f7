/*
 * Chooses an item container style: DeletableStyle for DeletableMenuItem items and
 * NonDeletableStyle for any other item, including null. A style that was never assigned comes back
 * as null.
 */
using System.Windows;
using System.Windows.Controls;
using Common.UI.DataModels;

namespace Luminar.Filters.Selectors
{
    public class ComboBoxItemContainerStyleSelector : StyleSelector
    {
        public Style DeletableStyle { get; set; }
        public Style NonDeletableStyle { get; set; }

        public override Style SelectStyle(object item, DependencyObject container)
        {
            if (item is DeletableMenuItem)
            {
                return DeletableStyle;
            }

            return NonDeletableStyle;
        }
    }
}
