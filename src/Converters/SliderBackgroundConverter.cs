/*
 * Turns a boxed double into true when it is zero or above, and into false when the value is null
 * or below zero.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Luminar.Filters.Converters
{
    public class SliderBackgroundConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value == null ? false : (double)value >= 0.0;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
