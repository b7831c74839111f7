/*
 * Works out, for a multi-binding, whether a row is the last real item in an ItemsControl. It
 * returns true or false for a match and DependencyProperty.UnsetValue when the inputs do not fit.
 * The values are the ItemsControl, a ContentPresenter and an item count. The count comes from
 * GetCount. GetLastItem then walks back from the end past expandable filter entries, and the row's
 * item is compared with what it finds.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Common.Infrastructure.Logics.Loggers;
using Luminar.Filters.ViewModels;

namespace Luminar.Filters.Converters
{
    public class LastItemConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values != null)
            {
                // A count of 0 or below gives DependencyProperty.UnsetValue, so an empty list
                // never reaches the Items index.
                var count = GetCount(values[2]);
                if (values.Length == 3 && count > 0)
                {
                    // The row's item is two DataContext hops away: the presenter's DataContext is
                    // a Control, and that Control's DataContext is the item.
                    var item = ((values[1] as ContentPresenter)?.DataContext as Control)?.DataContext;
                    if (values[0] is ItemsControl itemsControl)
                    {
                        var lastItem = GetLastItem(itemsControl, count - 1);
                        return Equals(lastItem, item);
                    }
                }
            }

            return DependencyProperty.UnsetValue;
        }

        private static int GetCount(object value)
        {
            var count = 0;
            try
            {
                // A null value converts to 0. An InvalidCastException is logged, and the count
                // stays 0.
                count = System.Convert.ToInt32(value);
            }
            catch (InvalidCastException exception)
            {
                Log.Info(exception.Message);
            }

            return count;
        }

        private static object GetLastItem(ItemsControl itemsControl, int index)
        {
            var item = itemsControl.Items[index];
            if (item is ExpandableFilterItemViewModel || item is ConditionalEnabledExpandableItemWrapper)
            {
                // Expandable entries are skipped by recursing to the previous index. For items [A,
                // Expandable, Expandable], it steps from 2 to 1 to 0 and returns A. If every item
                // is expandable, it gives null.
                return index <= 0 ? null : GetLastItem(itemsControl, index - 1);
            }

            return item;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
