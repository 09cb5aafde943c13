/*
 * Maps an upload progress value to the relative path string of the drive-view status icon: below
 * 100 gives the uploading icon, otherwise the up-to-date icon.
 */
namespace PRIVERIO.Client.WPF.Views
{
    using System;
    using System.Globalization;
    using System.Windows.Data;

    public class UploadStateIconConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string url = "/Resources/Images/DriveView/uptodate_icon.png";

            // The value must be a boxed int, or the cast throws; 100 or more counts as up to date.
            int uploadProgress = (int)value;

            if (uploadProgress < 100)
            {
                url = "/Resources/Images/DriveView/uploading_icon.png";
            }

            return url;

        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
