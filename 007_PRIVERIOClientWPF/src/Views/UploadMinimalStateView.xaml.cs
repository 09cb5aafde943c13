/*
 * Shows the compact upload-state window for a ShellMenuViewModel. Once loaded, the window is
 * placed at the bottom-right of the work area, and it can be dragged by its border.
 * MainView.FeatureEnableUploadVisibility swaps in the alternate layout with a height of 112.
 * Hovering over that layout is reported to the view model through IsUploadMinimalShowHover.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Animation;
using PRIVERIO.Client.ViewModel;
using WELTERIA.PRIVERIO.Logger;
using Microsoft.Win32;

namespace PRIVERIO.Client.WPF.Views
{
    public partial class UploadMinimalStateView : Window
    {
        private ShellMenuViewModel _shellMenuViewModel;

        public UploadMinimalStateView(ShellMenuViewModel shellMenuViewModel)
        {
            InitializeComponent();
            if (MainView.FeatureEnableUploadVisibility)
            {
                this.minimumUploadVisibilityRefactorFalseStack.Visibility = Visibility.Collapsed;
                this.minimumUploadVisibilityRefactorTrueStack.Visibility = Visibility.Visible;
                // The height is set in the constructor so that Window_Loaded places the window
                // using it.
                this.Height = 112;
            }

            _shellMenuViewModel = shellMenuViewModel;
            DataContext = shellMenuViewModel;
        }

        private void exitButton_Click(object sender, RoutedEventArgs e)
        {
            // Only the exit button marks the view as closed by the user.
            _shellMenuViewModel.uploadStateViewClosed = true;
            this.Close();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            double screenWidth = System.Windows.SystemParameters.WorkArea.Width;
            double screenHeight = System.Windows.SystemParameters.WorkArea.Height;
            // The margins match the full view's BottomRight case; the position is recomputed on
            // every load and never taken from a saved place.
            this.Left = screenWidth - this.Width - 21;
            this.Top = screenHeight - this.Height - 10;
        }

        private void Border_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
                this.DragMove();
        }

        private void minimumUploadVisibilityRefactorTrueStack_IsMouseDirectlyOverChanged(object sender, MouseEventArgs e)
        {
            // IsMouseOver, unlike the event's directly-over state, stays true while the pointer is
            // over child elements, so moving between children does not clear the hover.
            _shellMenuViewModel.IsUploadMinimalShowHover = this.minimumUploadVisibilityRefactorTrueStack.IsMouseOver;
        }

        private void ViewIssues_Clicked(object sender, RoutedEventArgs e)
        {
            (Application.Current.MainWindow as MainView)?.ShowIssuesView();
        }
    }
}
