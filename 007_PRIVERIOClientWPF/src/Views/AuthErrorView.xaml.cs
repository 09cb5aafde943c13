/*
 * Shows an authentication error message in a borderless dialog with the taskbar icon. The user can
 * either close it or retry sign-in through the supplied authenticator.
 */
using System.Windows;
using System.Windows.Input;
using PRIVERIO.Client.DomainModel.Interfaces;
using PRIVERIO.Client.WPF.Services;

namespace PRIVERIO.Client.WPF.Views
{
    /// <summary>
    /// Interaction logic for AuthErrorView.xaml
    /// </summary>
    public partial class AuthErrorView : Window
    {
        private readonly IAuthenticator _authenticator;
        public AuthErrorView(string text, IAuthenticator authenticator)
        {
            InitializeComponent();
            var taskBarIcon = IconService.Instance.GetBitmapFrame("taskbar");
            if (taskBarIcon is not null)
                Icon = taskBarIcon;
            
            ErrorMessageTB.Text = text;
            _authenticator = authenticator;
        }

        private void tryAgainButton_Click(object sender, RoutedEventArgs e)
        {
            // The dialog closes before Reauthenticate is called, so it is already off screen while
            // the retry runs.
            Close();
            _authenticator.Reauthenticate();
        }

        private void exitButton_Click(object sender, RoutedEventArgs e)
        {
            // Exit only closes; no retry is started.
            Close();
        }

        private void Border_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if(e.ChangedButton == MouseButton.Left)
                DragMove();
        }
    }
}
