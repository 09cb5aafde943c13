using System.Linq;
using System.Windows;
using PRIVERIO.Client.Common.Enums;
using PRIVERIO.Client.DomainModel.Interfaces;
using PRIVERIO.Client.ViewModel.Languages;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using WELTERIA.PRIVERIO.RegistryHelper;
using Microsoft.Win32;

namespace PRIVERIO.Client.ViewModel;

/// <summary>
/// Represents the view model for the settings view.
/// </summary>
public partial class SettingsViewModel : ObservableObject
{
    private IApplication _application;
    private IProvider? _provider;

    /// <summary>
    /// Gets or sets the license key.
    /// </summary>
    [ObservableProperty] private string licenceKey;

    /// <summary>
    /// Gets or sets a value representing the PRIVERIO version.
    /// </summary>
    [ObservableProperty] private string priverioVersion;

    /// <summary>
    /// Gets or sets a value representing the core version.
    /// </summary>
    [ObservableProperty] private string coreVersion;

    /// <summary>
    /// Gets or sets a value representing the driver version.
    /// </summary>
    [ObservableProperty] private string driverVersion;

    /// <summary>
    /// Gets or sets a value representing the Installer version.
    /// </summary>
    [ObservableProperty] private string installerVersion;

    /// <summary>
    /// Gets or sets the text containing version information.
    /// </summary>
    [ObservableProperty] private string versionsText;

    /// <summary>
    /// Gets or sets the visibility state of the license error.
    /// </summary>
    [ObservableProperty] private Visibility licenceErrorVisibility;

    /// <summary>
    /// Gets or sets the visibility state of the sign-in button.
    /// </summary>
    [ObservableProperty] private Visibility signInButtonVisibility = Visibility.Collapsed;

    /// <summary>
    /// Gets or sets the visibility state of the sign-out button.
    /// </summary>
    [ObservableProperty] private Visibility signOutButtonVisibility;

    /// <summary>
    /// Gets or sets the visibility state of the account tab error.
    /// </summary>
    [ObservableProperty] private Visibility accountTabErrorVisibility = Visibility.Collapsed;

    /// <summary>
    /// Gets or sets the visibility state of the authentication error.
    /// </summary>
    [ObservableProperty] private Visibility authErrorVisibility = Visibility.Collapsed;

    /// <summary>
    /// Gets or sets the visibility state of the authentication view.
    /// </summary>
    [ObservableProperty] private Visibility authViewVisibility = Visibility.Collapsed;

    /// <summary>
    /// Gets or sets the visibility state of the account tab.
    /// </summary>
    [ObservableProperty] private Visibility accountTabVisibility;

    /// <summary>
    /// Gets or sets the visibility state of the about tab.
    /// </summary>
    [ObservableProperty] private Visibility aboutTabVisibility = Visibility.Hidden;

    /// <summary>
    /// Gets or sets the username.
    /// </summary>
    [ObservableProperty] private string userName;

    /// <summary>
    /// Gets or sets the text presented when the license expires shortly.
    /// </summary>
    [ObservableProperty] private string expiresTitle;

    /// <summary>
    /// Gets or sets the expiration date of the license or user.
    /// </summary>
    [ObservableProperty] private string expirationDateTitle;

    /// <summary>
    /// Gets or sets a value indicating whether the user can currently save the licence key.
    /// </summary>
    [ObservableProperty] private bool isSaveEnabled;

    /// <summary>
    /// Gets or sets the error text presented when the license key fails.
    /// </summary>
    [ObservableProperty] private string licenceErrorText = string.Empty;

    /// <summary>
    /// Gets the relay command to save the license key.
    /// </summary>
    public RelayCommand SaveLicenseKeyCommand { get; }

    /// <summary>
    /// Gets the relay command to sign out.
    /// </summary>
    public RelayCommand SignOutCommand { get; }

    /// <summary>
    /// Gets the relay command to sign in again.
    /// </summary>
    public RelayCommand SignInAgainCommand { get; }

    /// <summary>
    /// Initializes a new instance of the <see cref="SettingsViewModel"/> class.
    /// </summary>
    /// <param name="application">The application instance.</param>
    /// <param name="registryKeyHelper">The registry key helper instance.</param>
    public SettingsViewModel(IApplication application, IRegistryKeyHelper registryKeyHelper)
    {
        _application = application;
        licenceKey = "";

        SaveLicenseKeyCommand = new RelayCommand(() =>
        {
            SaveLicenceKey();
        });

        SignOutCommand = new RelayCommand(() =>
        {
            SignOut();
        });

        SignInAgainCommand = new RelayCommand(() =>
        {
            SignInAgain();
        });

        // Each version falls back to null when no registry helper is passed, and the versions text
        // then shows an empty value after its label.
        PriverioVersion = registryKeyHelper?.GetStringValue("Version", KeyLevel.LocalMachine, RegistryHive.LocalMachine);
        CoreVersion = registryKeyHelper?.GetStringValue("NativeClientVersion", KeyLevel.LocalMachine, RegistryHive.LocalMachine);
        DriverVersion = registryKeyHelper?.GetStringValue("DriverVersion", KeyLevel.LocalMachine, RegistryHive.LocalMachine);
        InstallerVersion = registryKeyHelper?.GetStringValue("InstallerVersion", KeyLevel.LocalMachine, RegistryHive.LocalMachine);
        // Built once at construction, so later changes to the individual version properties are
        // not reflected in this text.
        VersionsText = $"Core: {CoreVersion}\nDriver: {DriverVersion}\nInstaller: {InstallerVersion}";
        LicenceErrorVisibility = Visibility.Collapsed;
        
        // Licence and sign-in changes arrive only through these subscriptions. Nothing here
        // applies the trackers' current state, so the view keeps its initial visibilities until
        // the first event.
        _application.LicenceStateTracker.StateChanged += (s, e) =>
        {
            SetLicenseState(e);
        };
        
        _application.UserSignedInTracker.StateChanged += HandleUserSignIn;
    }

    /// <summary>
    /// Handles the user sign-in status to display correct view.
    /// </summary>
    /// <param name="sender">The sender object.</param>
    /// <param name="e">The sender info on status.</param>
    public void HandleUserSignIn(object? sender, UserSignedInState e)
    {
        // States other than SignedIn and NotInitialized leave every visibility and the user name
        // unchanged.
        if (e == UserSignedInState.SignedIn)
        {
            AccountTabErrorVisibility = Visibility.Collapsed;
            SignOutButtonVisibility = Visibility.Visible;
            SignInButtonVisibility = Visibility.Collapsed;
            // The account tab error was collapsed above without checking for a licence error, so a
            // pending licence error stops showing on the tab until the next licence state change.
            AuthErrorVisibility = Visibility.Collapsed;

            // Only the first provider is shown. With no user or no providers, the name becomes an
            // empty string.
            _provider = _application?.User?.Providers?.FirstOrDefault();
            UserName = _provider?.UserName ?? string.Empty;
        }
        else if (e == UserSignedInState.SignedOut)
        {
            // The auth error visibility is left unchanged here, unlike the signed-in branch, which
            // collapses it.
            AccountTabErrorVisibility = Visibility.Visible;
            UserName = Resource.Settings_SignInMessage;
            SignOutButtonVisibility = Visibility.Collapsed;
            SignInButtonVisibility = Visibility.Visible;
        }
    }

    /// <summary>
    /// Loads the application's licence key.
    /// </summary>
    public void LoadLicenceKey()
    {
        // Replaces whatever the user typed, and save enabling is compared against this value in
        // CheckLicenseSaveEnabled.
        LicenceKey = _application.LicenceText;
    }

    /// <summary>
    /// Saves the license key.
    /// </summary>
    public void SaveLicenceKey()
    {
        // Writes the field as it stands. The only check on it happens in CheckLicenseSaveEnabled,
        // which decides whether the save button is enabled.
        _application.LicenceText = LicenceKey;
    }
    
    /// <summary>
    /// Signs out the user from the application.
    /// </summary>
    public async void SignOut()
    {
        // Being async void, any exception thrown by UnloadUser cannot be observed by the command
        // and surfaces on the synchronization context.
        await _application.UnloadUser();
    }
    
    /// <summary>
    /// Signs in the user again.
    /// </summary>
    public async void SignInAgain()
    {
        await _application.ReloadUser();
    }

    /// <summary>
    /// Sets the visibility of the license text error view.
    /// </summary>
    /// <param name="state">The state of the licence.</param>
    public void SetLicenseState(LicenceState state)
    {
        // Expired and Invalid hide the auth view behind the licence error. Every other state,
        // including any added later, counts as a valid licence and shows the auth view.
        switch (state)
        {
            case LicenceState.Expired:
                LicenceErrorVisibility = Visibility.Visible;
                AuthViewVisibility = Visibility.Collapsed;
                LicenceErrorText = Resource.Settings_LicenseKeyExpired;
                break;
            case LicenceState.Invalid:
                LicenceErrorVisibility = Visibility.Visible;
                AuthViewVisibility = Visibility.Collapsed;
                LicenceErrorText = Resource.Notification_InvalidLicence_Message;
                break;
            default:
                LicenceErrorVisibility = Visibility.Collapsed;
                AuthViewVisibility = Visibility.Visible;
                LicenceErrorText = string.Empty;
                break;
        }
        // Must run after LicenceErrorVisibility is set, because it reads that value.
        UpdateAccountTabErrorVisibility();
    }

    /// <summary>
    /// Updates the visibility of the account tab error.
    /// </summary>
    private void UpdateAccountTabErrorVisibility()
    {
        // The tab error reflects both the licence error and the auth error, so clearing one leaves
        // the tab flagged while the other is visible.
        if (LicenceErrorVisibility == Visibility.Visible || AuthErrorVisibility == Visibility.Visible)
        {
            AccountTabErrorVisibility = Visibility.Visible;
        }
        else
        {
            AccountTabErrorVisibility = Visibility.Collapsed;
        }
    }

    /// <summary>
    /// Sets the visibility of the account error state.
    /// </summary>
    /// <param name="authenticationStatus">The state of the authentication.</param>
    public void SetAuthErrorState(AuthenticationState authenticationStatus)
    {
        if (authenticationStatus == AuthenticationState.Unauthenticated)
        {
            // The account tab error is not recomputed here. It only catches up on the next licence
            // state change.
            AuthErrorVisibility = Visibility.Visible;
        }
        else
        {
            AuthErrorVisibility = Visibility.Collapsed;
        }
    }
    
    /// <summary>
    /// Checks whether user can save the licence key.
    /// </summary>
    /// <param name="text">The text in the licence key field.</param>
    public void CheckLicenseSaveEnabled(string text)
    {
        // Enabled only for non-empty text that differs from the loaded key. For example, retyping
        // the saved key exactly disables the button.
        if (!string.IsNullOrEmpty(text) && text != LicenceKey)
        {
            IsSaveEnabled = true;
        }
        else
        {
            IsSaveEnabled = false;
        }
    }
}
