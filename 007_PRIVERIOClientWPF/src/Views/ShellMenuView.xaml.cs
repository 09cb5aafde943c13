/*
 * Drives the tray-style popup window that lists drives and activity history and hosts the app
 * menu. The constructor binds the window to the shell view model, but gives the menu its own data
 * context taken from the menu service. It also hooks the window events so that the popup closes
 * when it loses focus. Click handlers move between the drive list and a single drive's detail by
 * switching panel visibility, and they pass sign-in, issues and about requests to the main window
 * or the sign-in service. The submenus for pause, log level and diagnostics each toggle their own
 * visibility along with an arrow image that points up while open.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;

using PRIVERIO.Client.ViewModel;
using PRIVERIO.Client.ViewModel.Entities;
using PRIVERIO.Client.WPF.Services;
using PRIVERIO.Client.WPF.Services.Interfaces;
using PRIVERIO.Generated.Config;

using Application = System.Windows.Application;
using Colors = System.Windows.Media.Colors;
using ComboBox = System.Windows.Controls.ComboBox;
using Control = System.Windows.Controls.Control;
using Cursors = System.Windows.Input.Cursors;
using Grid = System.Windows.Controls.Grid;
using Image = System.Windows.Controls.Image;
using Keys = System.Windows.Forms.Keys;
using MenuItem = System.Windows.Controls.MenuItem;
using MessageBox = System.Windows.MessageBox;
using Point = System.Windows.Point;
using UserControl = System.Windows.Controls.UserControl;

namespace PRIVERIO.Client.WPF.Views;

/// <summary>
/// This is the main UI for the application taskbar interface. Interaction logic for ShellMenuView.xaml
/// </summary>
public partial class ShellMenuView
{
    /// <summary>
    /// The view model is also the window's DataContext, so bindings and handlers share the same
    /// selected drive and log level.
    /// </summary>
    private ShellMenuViewModel _shellMenuViewModel;
    private IConfig _config;
    private SignInService _signInService;

    //Workaround for window closing issue
    private bool _closing = false;

    /// <summary>
    ///     Constructor.
    /// </summary>
    public ShellMenuView(ShellMenuViewModel shellMenuViewModel, IMenuService menuService, IConfig config, SignInService signInService)
    {
        InitializeComponent();

        // The window icon is set only when the icon service returns a frame, otherwise the default
        // icon is kept.
        var icon = IconService.Instance.GetBitmapFrame("taskbar");
        if (icon != null)
        {
            Icon = icon;
        }
        _shellMenuViewModel = shellMenuViewModel;
        _signInService = signInService;
        _config = config;
        DataContext = shellMenuViewModel;

        //initialises mass drive view events
        shellMenuViewModel.InitDrivesEvents();

        // This must be assigned before the menu's DataContext is read from MenuService on the next
        // statement.
        shellMenuViewModel.MenuService = menuService;

        priverioMenu.DataContext = shellMenuViewModel.MenuService;

        // Deactivated closes the popup and Closing sets _closing, which keeps the two handlers
        // from calling Close on a window that is already closing.
        Deactivated += ShellMenuView_Deactivated;
        Closing += ShellMenuView_Closing;
        Activated += ShellMenuView_Activated;
        ViewActivityMenuOption.Visibility = MainView.FeatureEnableActivityView
            ? Visibility.Visible
            : Visibility.Collapsed;

        // The development flag also stops the deactivation handler from closing the window, so the
        // popup stays open for debugging.
        if (_config.DevelopmentUiStayOnTop)
        {
            Topmost = true;
        }
    }

    private void ShellMenuView_Activated(object sender, EventArgs e)
    {
        // Runs on every activation, so errors raised while the popup was hidden show as soon as it
        // regains focus.
        _shellMenuViewModel.CheckForEarlyErrorsAndUpdateUI();
    }

    private void ShellMenuView_Deactivated(object sender, EventArgs e)
    {
        // Workaround handling mouse move issue when the parent Window is deactivated
        if (!WindowService.IsMouseOver<UploadFullStateView>(true)
            && !_config.DevelopmentUiStayOnTop
            && !_closing)
        {
            // WPF throws if Close is called during closing, so the _closing check comes first. The
            // popup also stays open while the mouse is over an upload state view.
            Close();
        }
    }

    private void ShellMenuView_Closing(object sender, EventArgs e)
    {
        _closing = true;
    }

    private void Window_Loaded(object sender, RoutedEventArgs e)
    {
        // This pins the popup to the bottom-right of the work area with a gap of a tenth of its
        // width. For example, a 1920 px wide area and a 400 px window give Left = 1920 - 440 =
        // 1480, which leaves 40 px on the right.
        Left = SystemParameters.WorkArea.Width - (ActualWidth * 1.1);
        // The bottom edge sits flush with the work area. For example, a 1040 px tall area and a
        // 600 px window give Top = 440.
        Top = SystemParameters.WorkArea.Height - ActualHeight;
    }

    /// <summary>
    ///     Gets the position of the mouse cursor, in pixels.
    /// </summary>
    /// <returns>
    ///     The position of the mouse cursor, in pixels.
    /// </returns>
    public Point GetMousePosition()
    {
        // WinForms gives screen coordinates, and they are copied into a WPF Point as they are,
        // with no DPI conversion.
        System.Drawing.Point point = System.Windows.Forms.Control.MousePosition;
        return new Point(point.X, point.Y);
    }

    private void ExplorerButton_Click(object sender, RoutedEventArgs e)
    {
        // The same handler serves buttons bound to drives and to activity history entries, and it
        // branches on the button's DataContext type.
        var btn = sender as System.Windows.Controls.Button;

        if (btn != null)
        {
            //If a drive entity object
            if (btn.DataContext is DriveInfoUI)
            {
                var driveInfo = btn.DataContext as DriveInfoUI;
                System.Diagnostics.Process.Start("explorer.exe", driveInfo?.DriveLetter + ":\"");
                return;
            }

            // If aactivity history entity object
            if (btn.DataContext is ActivityHistory)
            {
                var activityDataItem = btn.DataContext as ActivityHistory;


                // The button's content is replaced by a 20x20 spinner image, and this method does
                // not restore it.
                var spinIcon = new Image
                {
                    Source = new BitmapImage(new Uri("/Resources/Images/DriveView/spin_icon.png", UriKind.Relative))
                };
                spinIcon.Width = 20;
                spinIcon.Height = 20;
                
                btn.Content = spinIcon;
                // Explorer opens only when the file itself still exists. Otherwise the entry is
                // flagged with PathIsValid = false so its bindings can show the path as broken.
                if (File.Exists(activityDataItem.FilePath))
                {   
                    System.Diagnostics.Process.Start("explorer.exe", activityDataItem?.FileFolder ?? "");
                }
                else
                {
                    activityDataItem.PathIsValid = false;
                }
            }
        }
    }

    private void signInButton_Click(object sender, RoutedEventArgs e)
    {
        // The feature flag chooses the flow. When it is off, the main window shows its own sign-in
        // view. When it is on, the sign-in service runs with the current signed-out state and
        // provider.
        if (!_config.FeatureAuthFlowImplementations)
        {
            (Application.Current.MainWindow as MainView)?.ShowSignInView();
            return;
        }
        _signInService.SignInOrReauthenticate(_signInService.IsSignedOut, _signInService.Provider);
    }

    private void drivesList_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
    {
        var list = sender as System.Windows.Controls.ListView;

        var selectedItem = list.SelectedItem;
        if (selectedItem != null)
        {
            var drive = selectedItem as DriveInfoUI;

            if (drive != null)
            {
                // Drives in any of these error states cannot be opened in the detail view, so the
                // click does nothing.
                if (drive.IsForbidden || drive.HasMappingError || drive.IsDriveUnavailable || drive.HasDriveInUseError || drive.HasOutOfDriveLetters)
                {
                    return;
                }
                _shellMenuViewModel.SelectedDrive = drive;
                // These four visibility changes are the reverse of the ones in backButton_Click,
                // and the two must stay in step.
                driveStateView.Visibility = Visibility.Visible;
                loadedStatePanel.Visibility = Visibility.Hidden;
                activityTopPanel.Visibility = Visibility.Hidden;
                historyTopPanel.Visibility = Visibility.Visible;
            }
        }
    }

    private void backButton_Click(object sender, RoutedEventArgs e)
    {
        driveStateView.Visibility = Visibility.Hidden;
        loadedStatePanel.Visibility = Visibility.Visible;
        activityTopPanel.Visibility = Visibility.Visible;
        historyTopPanel.Visibility = Visibility.Hidden;

        //deselect the currently selected drive when navigating back to the loaded state panel
        if (drivesList.SelectedItem != null)
        {
            // The mouse-up handler reads SelectedItem rather than the item under the cursor. A
            // selection left in place would reopen the previous drive on a later click.
            drivesList.SelectedItem = null;
        }
    }

    private void viewIssuesButton_Click(object sender, RoutedEventArgs e)
    {
        (Application.Current.MainWindow as MainView)?.ShowIssuesView();
    }

    private void licenceButton_Click(object sender, RoutedEventArgs e)
    {
        (Application.Current.MainWindow as MainView)?.ShowAboutView();
    }
    


    private void driveIssuesButton_Click(object sender, RoutedEventArgs e)
    {
        (Application.Current.MainWindow as MainView)?.ShowIssuesView();
    }

    private void Grid_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        var grid = sender as Grid;
        if (grid == null)
        {
            return;
        }
        // The list moves to the top only when the grid's Visibility is Hidden. When it is Visible
        // or Collapsed, the list is pushed 60 px down.
        activityHistoryList.Margin = grid.Visibility == Visibility.Hidden  ? new Thickness(0, 0, 0, 0) : new Thickness(0, 60, 0, 0);
    }

    private void pauseMenuButton_Click(object sender, RoutedEventArgs e)
    {
        // The arrow image shows the state: the up arrow means the menu is open and the plain arrow
        // means it is closed.
        if (pauseMenu.Visibility == Visibility.Hidden)
        {
            pauseMenu.Visibility = Visibility.Visible;
            string imagePath = "pack://application:,,,/Resources/Images/Menu/menu_arrowup_icon.png";
            pauseMenuArrow.Source = new ImageSourceConverter().ConvertFromString(imagePath) as ImageSource;
        }
        else
        {
            pauseMenu.Visibility = Visibility.Hidden;
            string imagePath = "pack://application:,,,/Resources/Images/Menu/menu_arrow_icon.png";
            pauseMenuArrow.Source = new ImageSourceConverter().ConvertFromString(imagePath) as ImageSource;
        }
    }

    private void HidePauseMenu_Click(object sender, RoutedEventArgs e)
    {
        if (pauseMenu.Visibility == Visibility.Visible)
        {
            pauseMenu.Visibility = Visibility.Hidden;
        }
    }

    private void changeLogLevelMenuButton_Click(object sender, RoutedEventArgs e)
    {
        // The selected level is refreshed from the view model before the menu opens, so the check
        // mark matches the current level.
        _shellMenuViewModel.UpdateSelectedLogLevel();

        // The trace level option is shown only when Control is the only modifier held at the
        // moment of the click.
        if (System.Windows.Forms.Control.ModifierKeys == Keys.Control)
        {
            traceLogLevelMenu.Visibility = Visibility.Visible;
        }
        else
        {
            traceLogLevelMenu.Visibility = Visibility.Hidden;
        }
        if (changeLogLevelMenu.Visibility == Visibility.Hidden)
        {
            changeLogLevelMenu.Visibility = Visibility.Visible;
            string imagePath = "pack://application:,,,/Resources/Images/Menu/menu_arrowup_icon.png";
            changeLogMenuArrow.Source = new ImageSourceConverter().ConvertFromString(imagePath) as ImageSource;
        }
        else
        {
            changeLogLevelMenu.Visibility = Visibility.Hidden;
            string imagePath = "pack://application:,,,/Resources/Images/Menu/menu_arrow_icon.png";
            changeLogMenuArrow.Source = new ImageSourceConverter().ConvertFromString(imagePath) as ImageSource;
        }
    }

    /// <summary>
    /// Hides the Change Log Level Menu and resets its visual state.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The routed event data.</param>
    private void HideChangeLevelMenu_Click(object sender, RoutedEventArgs e)
    {
        if (changeLogLevelMenu.Visibility == Visibility.Visible)
        {
            changeLogLevelMenu.Visibility = Visibility.Hidden;
            string imagePath = "pack://application:,,,/Resources/Images/Menu/menu_arrow_icon.png";
            changeLogMenuArrow.Source = new ImageSourceConverter().ConvertFromString(imagePath) as ImageSource;
        }
        // The level is refreshed even if the menu was already hidden, which drops any selection
        // that was not applied.
        _shellMenuViewModel.UpdateSelectedLogLevel();
    }

    /// <summary>
    /// Hides the Diagnostics Logs Menu and resets its visual state.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The routed event data.</param>
    private void HideDiagnosticsMenu_Click(object sender, RoutedEventArgs e)
    {
        if (diagnosticsMenu.Visibility == Visibility.Visible)
        {
            diagnosticsMenu.Visibility = Visibility.Hidden;
            string imagePath = "pack://application:,,,/Resources/Images/Menu/menu_arrow_icon.png";
            diagnosticsMenuArrow.Source = new ImageSourceConverter().ConvertFromString(imagePath) as ImageSource;
        }
    }
    private void diagnosticsMenuButton_Click(object sender, RoutedEventArgs e)
    {
        if (diagnosticsMenu.Visibility == Visibility.Hidden)
        {
            diagnosticsMenu.Visibility = Visibility.Visible;
            string imagePath = "pack://application:,,,/Resources/Images/Menu/menu_arrowup_icon.png";
            diagnosticsMenuArrow.Source = new ImageSourceConverter().ConvertFromString(imagePath) as ImageSource;
        }
        else
        {
            diagnosticsMenu.Visibility = Visibility.Hidden;
            string imagePath = "pack://application:,,,/Resources/Images/Menu/menu_arrow_icon.png";
            diagnosticsMenuArrow.Source = new ImageSourceConverter().ConvertFromString(imagePath) as ImageSource;
        }
    }

    private void menuButton_Checked(object sender, RoutedEventArgs e)
    {
        // The diagnostics entry is shown only when Control alone is held as the main menu is
        // checked. Otherwise it is collapsed and takes no space.
        if (System.Windows.Forms.Control.ModifierKeys == Keys.Control)
        {
            diagnosticsMenuButton.Visibility = Visibility.Visible;
        }
        else
        {
            diagnosticsMenuButton.Visibility = Visibility.Collapsed;
        }
    }

    private void priverioMenu_Closed(object sender, EventArgs e)
    {
        // Collapsing the pause and diagnostics submenus and resetting their arrows here means the
        // menu opens with both closed next time.
        diagnosticsMenu.Visibility = Visibility.Hidden;
        pauseMenu.Visibility = Visibility.Hidden;
        string arrowImagePath = "pack://application:,,,/Resources/Images/Menu/menu_arrow_icon.png";
        diagnosticsMenuArrow.Source = new ImageSourceConverter().ConvertFromString(arrowImagePath) as ImageSource;
        pauseMenuArrow.Source = new ImageSourceConverter().ConvertFromString(arrowImagePath) as ImageSource;
    }
}
