/*
 * Shows the full upload-state window for a ShellMenuViewModel, choosing one of two layouts through
 * MainView.FeatureEnableUploadVisibility. With the flag on, the window appears in the taskbar and
 * keeps UploadVisibilityFullViewModel.Minimised in step with its window state. On close it saves
 * its Top and Left there, so the next instance opens in the same place. With the flag off, the
 * progress bar gets the shell view model as its DataContext. The start position comes from the
 * saved place if one exists, otherwise from the configured UploadVisibilityWindowPosition.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media.Animation;
using PRIVERIO.Client.CommonServices.Enums;
using PRIVERIO.Client.ViewModel;
using WELTERIA.PRIVERIO.Logger;

namespace PRIVERIO.Client.WPF.Views
{
    public partial class UploadFullStateView : Window
    {
        private readonly ShellMenuViewModel _shellMenuViewModel;

        public UploadFullStateView(ShellMenuViewModel shellMenuViewModel)
        {
            _shellMenuViewModel = shellMenuViewModel;
            DataContext = shellMenuViewModel;
            InitializeComponent();  
            
            if (MainView.FeatureEnableUploadVisibility)
            {
                this.fullUploadVisibilityRefactorFalseStack.Visibility = Visibility.Collapsed;
                this.fullUploadVisibilityRefactorTrueStack.Visibility = Visibility.Visible;
                ShowInTaskbar = true; //Full State of UploadState should show as window in taskbar
                // Height must be fixed before SetWindowStartupLocation runs, because the
                // BottomRight placement subtracts it.
                Height = 191;

                // A minimised state left by an earlier instance is restored on opening.
                if (_shellMenuViewModel.UploadVisibilityFullViewModel.Minimised)
                {
                    this.WindowState = WindowState.Minimized;
                }

                this.StateChanged += (sender, args) =>
                {
                    // Each state change is written back, so Minimised always holds the window's
                    // latest state for the next instance.
                    _shellMenuViewModel.UploadVisibilityFullViewModel.Minimised = WindowState == WindowState.Minimized;
                };
            }
            else
            {
                this.uploadProgressBar.DataContext = shellMenuViewModel;
            }         
            // This is called last so that the Height set above is the one used for placement.
            SetWindowStartupLocation();
        }

        protected override void OnClosed(EventArgs e)
        {
            if (MainView.FeatureEnableUploadVisibility)
            {
                // Setting IsPositionSet makes every later instance reuse these coordinates instead
                // of the configured position.
                _shellMenuViewModel.UploadVisibilityFullViewModel.IsPositionSet = true;
                _shellMenuViewModel.UploadVisibilityFullViewModel.Top = Top;
                _shellMenuViewModel.UploadVisibilityFullViewModel.Left = Left;
            }

            base.OnClosed(e);
        }

        private void exitButton_Click(object sender, RoutedEventArgs e)
        {
            // Only the exit button marks the view as closed by the user; other ways of closing
            // leave uploadStateViewClosed untouched.
            _shellMenuViewModel.uploadStateViewClosed = true;
            this.Close();
        }

        private void Border_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
                this.DragMove();
        }

        private void MinimiseButton_Click(object sender, RoutedEventArgs e)
        {
            this.WindowState = WindowState.Minimized;
        }

        private void SetWindowStartupLocation()
        {
            Focus();

            // Once a place has been saved, it always wins over UploadVisibilityWindowPosition.
            if (_shellMenuViewModel.UploadVisibilityFullViewModel.IsPositionSet)
            {
                // Is set from last time.

                WindowStartupLocation = WindowStartupLocation.Manual;

                Top = _shellMenuViewModel.UploadVisibilityFullViewModel.Top;
                Left = _shellMenuViewModel.UploadVisibilityFullViewModel.Left;
            }
            else
            {
                double screenWidth = System.Windows.SystemParameters.WorkArea.Width;
                double screenHeight = System.Windows.SystemParameters.WorkArea.Height;

                switch (_shellMenuViewModel.UploadVisibilityFullViewModel.UploadVisibilityWindowPosition)
                {
                    case UploadVisibilityWindowPosition.Center:
                        WindowStartupLocation = WindowStartupLocation.CenterScreen;
                        break;
                    case UploadVisibilityWindowPosition.TopRight:
                        WindowStartupLocation = WindowStartupLocation.Manual;

                        // This keeps a 21-unit right margin; for example, a work area 1920 wide
                        // and a Width of 400 give Left = 1920 - 400 - 21 = 1499.
                        Left = screenWidth - this.Width - 21;
                        Top = 10;
                        break;
                    case UploadVisibilityWindowPosition.BottomRight:
                        WindowStartupLocation = WindowStartupLocation.Manual;

                        Left = screenWidth - this.Width - 21;
                        // This keeps a 10-unit bottom margin; for example, a work area 1040 high
                        // and a Height of 191 give Top = 1040 - 191 - 10 = 839.
                        Top = screenHeight - this.Height - 10;
                        break;
                    // An unknown position value falls back to centring, the same as Center.
                    default:
                        WindowStartupLocation = WindowStartupLocation.CenterScreen;
                        break;
                }
            }
        }

        /// <summary>
        /// Nothing happens if the main window is not a MainView.
        /// </summary>
        private void ViewIssues_Clicked(object sender, RoutedEventArgs e)
        {
            (Application.Current.MainWindow as MainView)?.ShowIssuesView();
        }
    }
}
