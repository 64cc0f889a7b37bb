/*
 * Maps a bound value to Visibility in reverse. A true value collapses the element and any other
 * value shows it, but null collapses it.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace VALNEVIK.Huxley.RF.Framework
{
    public class BoolToVisibilityReverseConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return Visibility.Collapsed;
            }
            bool boolResult;
            // Parsing goes through ToString, so a bool true and the text "true" in any case both
            // count as true. Text that cannot be parsed leaves false and gives Visible.
            bool.TryParse(value.ToString(), out boolResult);

            return boolResult ? Visibility.Collapsed : Visibility.Visible;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
