/*
 * Maps an integer upload state to an image path for a one-way WPF binding: below 100 gives the
 * uploading icon, 100 or more the up-to-date icon.
 */
using PRIVERIO.Client.ViewModel.Languages;
using System.Globalization;
using System.Windows.Data;

namespace PRIVERIO.Client.WPF.Services
{
    public class UploadStateIconConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter,
        CultureInfo culture)
        {
            // The unboxing throws if the bound value is not a boxed int, for example null or a
            // long.
            int uploadState = (int)value;

            if (uploadState < 100)
                return "/Resources/Images/DriveView/uploading_icon_blue.png";

            return "/Resources/Images/DriveView/uptodate_icon.png";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
