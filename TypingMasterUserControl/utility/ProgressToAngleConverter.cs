/*
 * Turns a ProgressBar value into a sweep angle for a one-way multi-binding: the angle is 359.999 ×
 * value ÷ (Maximum − Minimum).
 */
using System;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Data;

namespace TypingMasterUserControl.utility
{
    public class ProgressToAngleConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            double value = (double)values[0];
            ProgressBar source = values[1] as ProgressBar;
            const double maxAngle = 359.999;
            // The value is not offset by Minimum. With Minimum 0, Maximum 100 and value 25, this
            // gives 89.99975.
            return maxAngle * (value / (source.Maximum - source.Minimum));
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
