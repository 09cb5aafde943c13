using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;

namespace PRIVERIO.Client.WPF.Services
{
    /// <summary>
    /// Converts a boolean to one of two values of <typeparamref name="T"/>, and back.
    /// </summary>
    public class BooleanConverter<T> : IValueConverter
    {
        private readonly T _trueValue;
        private readonly T _falseValue;

        public BooleanConverter(T trueValue, T falseValue)
        {
            _trueValue = trueValue;
            _falseValue = falseValue;
        }

        /// <summary>
        /// Anything that is not a boolean true gives the false value.
        /// </summary>
        public virtual object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is bool boolValue && boolValue ? _trueValue : _falseValue;
        }

        /// <summary>
        /// True only for the true value.
        /// </summary>
        public virtual object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is T typedValue && EqualityComparer<T>.Default.Equals(typedValue, _trueValue);
        }
    }
}
