/*
 * Shows a notification window bound to the given view model and, once loaded, places it near the
 * bottom-right corner of the screen's work area.
 */
using PRIVERIO.Client.WPF.ViewModels;

using System.Windows;

namespace PRIVERIO.Client.WPF.Views
{
    /// <summary>
    /// Interaction logic for NotificationModal.xaml
    /// </summary>
    public partial class NotificationModal : Window
    {
        public NotificationModal( NotificationViewModel viewModel)
        {
            DataContext = viewModel;
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            var availableScreenWidth = SystemParameters.WorkArea.Width;
            var availableScreenHeight = SystemParameters.WorkArea.Height;
            // For a 1920-wide work area and a 400-wide window, Left is 1920 - 400 - 21 = 1499.
            Left = availableScreenWidth - Width - 21;
            Top = availableScreenHeight - Height - 10;
        }
    }
}
