/*
 * Shows a draggable sign-in dialog that asks for an email address. On load, the title shows
 * sign-in or re-authenticate depending on the view model's signed-out state. Clicking save or
 * pressing Enter in the username box runs the same validation. A valid email sets a positive
 * dialog result, starts sign-in through the view model and closes the window. An invalid or empty
 * one shows red error styling instead.
 */
using System.Windows;
using System.Windows.Input;

using PRIVERIO.Client.ViewModel;
using PRIVERIO.Client.ViewModel.Languages;
using PRIVERIO.Client.WPF.Services;

using KeyEventArgs = System.Windows.Input.KeyEventArgs;

namespace PRIVERIO.Client.WPF.Views;

/// <summary>
///     Interaction logic for SignInView.xaml
/// </summary>
public partial class SignInView
{
    private readonly SignInViewModel _viewModel;

    /// <summary>
    ///     Creates a new instance of the <see cref="SignInView" /> class
    /// </summary>
    /// <param name="vm">The ViewModel instance</param>
    public SignInView(SignInViewModel vm)
    {
        InitializeComponent();

        var icon = IconService.Instance.GetBitmapFrame("taskbar");
        if (icon != null)
        {
            Icon = icon;
        }
        _viewModel = vm;
        DataContext = vm;

        // The title and focus depend on the view model's state, so they are set once the window
        // has loaded, not in the constructor.
        Loaded += SignInView_Loaded;
    }

    /// <inheritdoc />
    private void SignInView_Loaded(object sender, RoutedEventArgs e)
    {
        Focus();

        if (_viewModel.IsSignedOut)
        {
            title.Text = Resource.Form_SignIn_Title;
        }
        else
        {
            title.Text = Resource.Form_AuthenticateTitle;
        }
        TbUsername.Focus();
    }

    /// <inheritdoc />
    private void BttnCancel_Click(object sender, RoutedEventArgs e)
    {
        // Cancel click
        DialogResult = false;
        Close();
    }

    /// <inheritdoc />
    private void BttnSave_Click(object sender, RoutedEventArgs e)
    {
        ValidateEmail();
    }

    /// <summary>
    ///     Base helper method used to validate if email is valid.
    /// </summary>
    private void ValidateEmail()
    {
        // The typed user name is validated and stored by the view model, and the dialog closes
        // only when this returns true.
        if (_viewModel.SetEmailIfValid(_viewModel.UserName))
        {
            // The dialog result tells the ShowDialog caller that sign-in was submitted, before the
            // sign-in call is made.
            DialogResult = true;
            _viewModel.SignInOrReauthenticate(_viewModel.IsSignedOut, _viewModel.Provider);
            Close();
        }
        else
        {
            // Invalid email
            var errorMessage = string.IsNullOrEmpty(TbUsername.Text)
                ? Resource.Common_Required
                : Resource.From_About_EmailInvalid;

            // An empty textbox gives the required-field message, and any other rejected text gives
            // the invalid-email message.
            UpdateStyles(errorMessage, "#B93D30", Visibility.Visible); // red
        }
    }

    /// <summary>
    ///     Base helper method used to toggle error styles.
    /// </summary>
    private void UpdateStyles(string errorMsg, string brushColor, Visibility visibility)
    {
        var brushConverter = new System.Windows.Media.BrushConverter();
        // BrushConverter parses the hex color string into a brush for the textbox border.
        TbUsername.BorderBrush = (System.Windows.Media.Brush)brushConverter.ConvertFrom(brushColor);
        ErrorIcon.Visibility = visibility;
        ErrorMsg.Text = errorMsg;
        ErrorMsg.Visibility = visibility;
    }

    private void Border_MouseDown(object sender, MouseButtonEventArgs e)
    {
        if (e.ChangedButton == MouseButton.Left)
        {
            // DragMove needs the left button held down, which is why the handler checks for it.
            DragMove();
        }
    }

    private void TbUsername_KeyUp(object sender, KeyEventArgs e)
    {
        if (e.Key != Key.Enter)
        {
            return;
        }
        // Marking Enter as handled stops it from going any further once validation has been
        // triggered here.
        e.Handled = true;
        ValidateEmail();
    }
}
