using System.Globalization;
using System.Windows.Data;

namespace PRIVERIO.Client.WPF.Services;

public class ProgressToTaskBarDoubleConverter : IValueConverter
{
    /// <summary>
    /// Example: 45 becomes 0.45. The value must be a boxed int, because any other type makes the
    /// cast throw.
    /// </summary>
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // convert value to 0..1 for taskbar progress. Incoming value is 0..100 for the percentage
        return (int)value / 100.0;
    }

    /// <summary>
    /// Binding must be one-way; writing back throws.
    /// </summary>
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
