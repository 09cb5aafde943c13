/*
 * Turns an integer upload state into localized text for a one-way WPF binding: below 100 reads as
 * saving, 100 and above as saved.
 */
using PRIVERIO.Client.ViewModel.Languages;
using System.Globalization;
using System.Windows.Data;

namespace PRIVERIO.Client.WPF.Services
{
    public class UploadStateTextConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter,
            CultureInfo culture)
        {
            // The unboxing throws unless the value is a boxed int.
            int uploadState = (int)value;

            if (uploadState < 100)
                return Resource.UploadState_Saving;

            return Resource.UploadState_Saved;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
