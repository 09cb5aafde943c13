/*
 * Picks the drive-view status icon for a multi-binding: a progress value below 100 gives the
 * uploading icon, and 100 or more gives the up-to-date icon, returned as a BitmapImage.
 */
namespace PRIVERIO.Client.WPF.Views
{
    using System;
    using System.Globalization;
    using System.Windows.Data;
    using System.Windows.Media.Imaging;

    public class MyImageConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Only the first bound value is read, and it must be a boxed int, or the cast throws.
            int uploadProgress = (int)values[0]; // first passed value

            var url = new Uri("/Resources/Images/DriveView/uptodate_icon.png", UriKind.Relative);

            if (uploadProgress < 100)
            {
                url = new Uri("/Resources/Images/DriveView/uploading_icon.png", UriKind.Relative);
            }

            return new BitmapImage(url);

        }

        /// <summary>
        /// Only one-way bindings are supported.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
