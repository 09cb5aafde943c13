using System.Windows;
using System.Windows.Input;
using PRIVERIO.Client.WPF.Services;
using PRIVERIO.Client.ViewModel.Languages;
using Resource = PRIVERIO.Client.ViewModel.Languages.Resource;
namespace PRIVERIO.Client.WPF.Views
{
    /// <summary>
    /// Interaction logic for CustomPopUpView.xaml
    /// </summary>
    public partial class CustomPopUpView : Window
    {
        /// <summary>
        /// Result starts false, so closing through the exit button or any path other than the
        /// primary button reports false.
        /// </summary>
        public bool Result { get; private set; }

        public CustomPopUpView()
        {
            InitializeComponent();
        }

        public CustomPopUpView(string message, string title = "", PopUpButtonOptions buttonOptions = PopUpButtonOptions.OkCancel)
        {
            InitializeComponent();

            // A null or empty title falls back to the product name.
            titleText.Text = string.IsNullOrEmpty(title) ? Resource.Common_ProductName : title;
            Message.Text = message;
            if (buttonOptions == PopUpButtonOptions.OkCancel)
            {
                primaryButton.Content = Resource.Common_OK;
                secondaryButton.Content = Resource.Common_Cancel;
            }
            else if (buttonOptions == PopUpButtonOptions.Ok)
            {
                primaryButton.Content = Resource.Common_OK;
                // Ok hides the second button, leaving a single choice.
                secondaryButton.Visibility = Visibility.Collapsed;
            }
            else if (buttonOptions == PopUpButtonOptions.YesNo)
            {
                primaryButton.Content = Resource.Common_Yes;
                secondaryButton.Content = Resource.Common_No;
            }
        }

        /// <summary>
        /// Dispatcher.Invoke runs the dialog synchronously on the UI thread, so a caller on any
        /// thread blocks until the dialog closes and then gets its Result.
        /// </summary>
        public static bool Show(string message, string title = "", PopUpButtonOptions buttonOptions = PopUpButtonOptions.OkCancel)
        {
            var Return = false;
            Application.Current.Dispatcher.Invoke(() =>
            {
                var popup = new CustomPopUpView(message, title, buttonOptions);
                popup.ShowDialog();
                Return = popup.Result;
            });
            return Return;
        }

        private void exitButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Border_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if(e.ChangedButton == MouseButton.Left)
                DragMove();
        }

        private void primaryButton_Click(object sender, RoutedEventArgs e)
        {
            Result = true;
            Close();
        }

        private void secondaryButton_Click(object sender, RoutedEventArgs e)
        {
            Result = false;
            Close();
        }
    }
}

/// <summary>
/// Chooses the button captions: YesNo and OkCancel show two buttons, and Ok shows one. The
/// constructor's default is OkCancel.
/// </summary>
public enum PopUpButtonOptions
{
    YesNo,
    Ok,
    OkCancel
}
