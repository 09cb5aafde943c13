/*
 * Derives the tray menu's button visibilities from the licence, connection, sign-in and mapping
 * states it is given, plus startup policy and a diagnostics override flag. Every state setter
 * stores its value and calls SafeSeUiState, which reruns UpdateUiFromState on the WPF dispatcher
 * when an Application exists. That method then picks the off, suspended or default state. Pause
 * and Resume visibility are kept opposite by their change hooks, so callers set only one of them.
 * Issue counts arrive through WeakReferenceMessenger, and policy loaded at startup decides Exit
 * visibility and whether the operational override options may appear.
 */
using System.Windows;
using System.Windows.Input;
using Lanlalor.Priverio.Ui;
using WELTERIA.PRIVERIO.Logger;
using PRIVERIO.Client.CommonServices.Interfaces;
using PRIVERIO.Client.CommonServices.Implementations;
using PRIVERIO.Client.ViewModel.Entities;
using PRIVERIO.Client.Common.Enums;
using PRIVERIO.Client.ViewModel.Languages;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using PRIVERIO.Link;
using PRIVERIO.Client.WPF.Services.Interfaces;
using LogLevel = Lanlalor.Priverio.Ui.LogLevel;

namespace PRIVERIO.Client.WPF.Services;

public partial class MenuService : ObservableObject, IMenuService
{
    #region Private fields

    /// <summary>
    /// Raised or lowered by one per call to AddIssue or RemoveIssue; nothing here bounds it, so
    /// more removals than additions leave it negative.
    /// </summary>
    private int _issueCount;
    private IPriverioLink _link;

    /// <summary>
    /// Set from startup policy; when true it forces the override options hidden and makes
    /// SetDiagnosticsOverrdeStatus ignore its argument.
    /// </summary>
    private bool _disabledOperationalOverride;
    /// <summary>
    /// Last value accepted by SetDiagnosticsOverrdeStatus, read by CheckOverrideDiagnosticsStatus
    /// on each UI update.
    /// </summary>
    private bool _overrideEnabled;

    #endregion

    #region Observable properties
    [ObservableProperty] private bool isExitDisabled;
    [ObservableProperty] private string issuesText = Resource.Tray_OpenIssues;
    /// <summary>
    /// Pause and Resume both start collapsed; field initialisers skip the change hooks, so their
    /// pairing only takes hold on the first assignment.
    /// </summary>
    [ObservableProperty] private Visibility pauseButtonVisibility = Visibility.Collapsed;
    [ObservableProperty] private Visibility viewIssuesButtonVisibility = Visibility.Collapsed;
    [ObservableProperty] private Visibility viewActivityButtonVisibility = Visibility.Collapsed;
    [ObservableProperty] private Visibility resumeButtonVisibility = Visibility.Collapsed;
    [ObservableProperty] private Visibility exitButtonVisibility;
    [ObservableProperty] private Visibility diagnosticsOperationalOverrideVisibility;
    [ObservableProperty] private Visibility diagnosticsOperationalResumeButtonVisibility = Visibility.Collapsed;
    [ObservableProperty] private Visibility diagnosticsOperationalOptionsVisibility = Visibility.Collapsed;
    [ObservableProperty] private LogLevel logLevel;
    [ObservableProperty] private string activityText = Resource.Tray_OpenActivity;
    [ObservableProperty] private FontWeight issuesFont = FontWeights.Normal;
    #endregion

    #region Auido State private properties

    private LicenceState _licenceState;
    private MappingState _mappingState;
    private AuthenticationState _authenticationState;
    private bool _allDrivesMounted;
    /// <summary>
    /// Starting signed out and connected means that, until setters are called, UpdateUiFromState
    /// always lands in the off state whatever the licence value.
    /// </summary>
    private UserSignedInState _signedInState = UserSignedInState.SignedOut;
    private ConnectionState _connectionState = ConnectionState.Connected;

    #endregion

    #region Public properties

    public Func<uint, Task>? PauseAction { get; set; }

    #endregion

    #region ICommands

    public ICommand SettingsCommand { get; set; }

    public ICommand ExitCommand { get; set; }

    public ICommand IssuesViewCommand { get; set; }

    public ICommand ActivityViewCommand { get; set; }
    public ICommand PauseCommand { get; set; }
    public ICommand ResumeCommand { get; set; }
    public ICommand OnDiagnosticOpenLogs { get; set; }
    public ICommand OnDiagnosticDeleteLogs { get; set; }
    public ICommand OnDiagnosticCopyPolicies { get; set; }
    public ICommand OnDiagnosticCreateSupportPackage { get; set; }
    public ICommand OnChangeLogLevelCommand { get; set; }
    public ICommand OnResetLogLevelCommand { get; set; }
    public ICommand OnOperationalSuspendOverride { get; set; }
    public ICommand OnOperationalSuspendNormal { get; set; }
    #endregion

    public MenuService(ILog logService, IPolicyService policyService, IPriverioLink link)
    {
        _link = link;
        policyService.StartupPolicyLoaded += HandleStartupPolicyLoadedEvent;

        // A true message value counts one more issue and false one fewer; the weak registration
        // does not by itself keep this service alive.
        WeakReferenceMessenger.Default.Register<IssuesCountChangedMessage>(this, (r, m) =>
        {
            if (m is not null)
            {
                if (m.Value)
                {
                    AddIssue();
                }
                else
                {
                    RemoveIssue();
                }
            }
        });

        // Created with no can-execute condition, so the command is always enabled.
        OnResetLogLevelCommand = new RelayCommand(() =>
        {
            _link.OnResetLogLevel();
        });
    }
 
    #region Public methods
    public void AddIssue()
    {
        _issueCount++;
        SafeSeUiState();
    }



    public void RemoveIssue()
    {
        _issueCount--;
        SafeSeUiState();
    }



    /// <summary>
    /// Collapsing Pause makes the change hook show Resume, unless the user is suspended.
    /// </summary>
    public void PauseCalled()
    {
        PauseButtonVisibility = Visibility.Collapsed;
    }

    /// <summary>
    /// Showing Pause hides Resume through the same hook pairing.
    /// </summary>
    public void ResumeCalled()
    {
        PauseButtonVisibility = Visibility.Visible;
    }

    /// <summary>
    /// Reads the current level from the link so the bound log-level selection matches it.
    /// </summary>
    public void SetSelectedLogLevel()
    {
        LogLevel = _link.OnGetLogLevel();
    }

    public void SetSignedInState(UserSignedInState signedInState)
    {
        _signedInState = signedInState;
        SafeSeUiState();
    }



    public void SetLicenceState(LicenceState licenceState)
    {
        _licenceState = licenceState;
        SafeSeUiState();
    }



    public void SetConnectionState(ConnectionState connectionState)
    {
        _connectionState = connectionState;
        SafeSeUiState();
    }



    public void SetMappingState(MappingState mappingState)
    {
        _mappingState = mappingState;
        SafeSeUiState();
    }



    public void SetAuthenticatedState(AuthenticationState authenticationStatus)
    {
        _authenticationState = authenticationStatus;
        SafeSeUiState();
    }



    public void SetDrivesMountedState(bool allDrivesMounted)
    {
        _allDrivesMounted = allDrivesMounted;
        SafeSeUiState();
    }
    #endregion

    /// <summary>
    /// BeginInvoke queues the update, so it runs later on the UI thread and the bound properties
    /// are written only there; with no Application the update runs at once on the calling thread.
    /// </summary>
    private void SafeSeUiState()
    {
        if (Application.Current != null)
        {
            Application.Current.Dispatcher.BeginInvoke(() =>
            {
                UpdateUiFromState();
            });
        }
        else
        {
            UpdateUiFromState();
        }
    }

    private void UpdateUiFromState()
    {
        // Diagnostics options are refreshed before any early return, so they follow the suspended
        // state even while disconnected.
        CheckOverrideDiagnosticsStatus();
        if (_connectionState == ConnectionState.Disconnected)
        {
            SetOffState();
            return;
        }

        // A licence error wins over sign-in state; Warning, Validated and any other value fall
        // through to the sign-in checks. Example: Validated, SignedIn and Mapped gives the default
        // state, while Validated, SignedIn and any other mapping state gives off.
        switch (_licenceState)
        {
            case LicenceState.SystemError:
            case LicenceState.RevokedError:
            case LicenceState.Expired:
                {
                    SetOffState();
                    break;
                }
            case LicenceState.Warning:
            case LicenceState.Validated:
            default:
                {
                    // Suspension is checked first, so a suspended user gets neither Pause nor
                    // Resume.
                    if (_signedInState == UserSignedInState.Suspended)
                    {
                        SetSuspendedState();
                        break;
                    }

                    if (_signedInState == UserSignedInState.SignedIn && _mappingState == MappingState.Mapped)
                    {
                        SetDefaultState();
                        break;
                    }

                    SetOffState();
                    break;
                }
        }
    }



    /// <summary>
    /// Resume is not set directly: collapsing Pause makes its hook show Resume when not suspended.
    /// Traced from the default state, Pause becomes Collapsed, Resume becomes Visible, and Resume's
    /// hook sets Pause to Collapsed again, which is unchanged and so stops.
    /// </summary>
    private void SetOffState()
    {
        PauseButtonVisibility = Visibility.Collapsed;
        ViewIssuesButtonVisibility = Visibility.Collapsed;
    }



    /// <summary>
    /// The Pause hook sees the suspended state and keeps Resume collapsed instead of showing it.
    /// </summary>
    private void SetSuspendedState()
    {
        PauseButtonVisibility = Visibility.Collapsed;
        ResumeButtonVisibility = Visibility.Collapsed;
        ViewIssuesButtonVisibility = Visibility.Collapsed;
        ViewActivityButtonVisibility = Visibility.Collapsed;
    }



    /// <summary>
    /// Showing Pause collapses Resume through the hook; Activity visibility is left as it was.
    /// </summary>
    private void SetDefaultState()
    {
        PauseButtonVisibility = Visibility.Visible;
        ViewIssuesButtonVisibility = Visibility.Visible;
    }

    private void HandleStartupPolicyLoadedEvent(object? sender, EventArgs e)
    {
        // The sender must be the concrete PolicyService or the cast throws. No update is queued
        // here, so the override flag first affects the options at the next state change.
        var policy = (PolicyService)sender!;
        ExitButtonVisibility = policy.UserExitDisabled ? Visibility.Collapsed : Visibility.Visible;
        _disabledOperationalOverride = policy.DisableOperationalLevelOverride;
    }
    /// <summary>
    /// Policy disabling wins; otherwise the options show while an override is enabled, or else only
    /// while the user is suspended.
    /// </summary>
    private void CheckOverrideDiagnosticsStatus()
    {
        if (_disabledOperationalOverride)
        {
            DiagnosticsOperationalOptionsVisibility = Visibility.Collapsed;
            return;
        }

        if (_overrideEnabled)
        {
            DiagnosticsOperationalOptionsVisibility = Visibility.Visible;
        }
        else
        {
            DiagnosticsOperationalOptionsVisibility =
               _signedInState == UserSignedInState.Suspended ?
                    Visibility.Visible :
                    Visibility.Collapsed;
        }
    }
    /// <summary>
    /// The Override entry shows only while no override is active, and its hook shows the Resume
    /// entry in the opposite case. Example: true collapses Override and so makes Resume visible,
    /// while false does the reverse. When policy disables overrides, the argument is ignored and
    /// the flag is forced false.
    /// </summary>
    public void SetDiagnosticsOverrdeStatus(bool overrideEnabled)
    {
        if (_disabledOperationalOverride)
        {
            _overrideEnabled = false;
            DiagnosticsOperationalOverrideVisibility = Visibility.Collapsed;
            return;
        }

        _overrideEnabled = overrideEnabled;
        DiagnosticsOperationalOverrideVisibility = overrideEnabled ? Visibility.Collapsed : Visibility.Visible;
    }

    /// <summary>
    /// The generated setters call these hooks only when a value actually changes, so the two hooks
    /// calling each other stop after one round. While suspended, Resume is forced collapsed instead
    /// of mirrored.
    /// </summary>
    partial void OnPauseButtonVisibilityChanged(Visibility oldValue, Visibility newValue)
    {
        if (_signedInState == UserSignedInState.Suspended)
        {
            ResumeButtonVisibility = Visibility.Collapsed;
            return;
        }

        ResumeButtonVisibility = newValue == Visibility.Collapsed ? Visibility.Visible : Visibility.Collapsed;
    }

    /// <summary>
    /// Mirror of the Pause hook: a Resume change sets Pause to its opposite, or to collapsed while
    /// suspended.
    /// </summary>
    partial void OnResumeButtonVisibilityChanged(Visibility oldValue, Visibility newValue)
    {
        if (_signedInState == UserSignedInState.Suspended)
        {
            PauseButtonVisibility = Visibility.Collapsed;
            return;
        }

        PauseButtonVisibility = newValue == Visibility.Collapsed ? Visibility.Visible : Visibility.Collapsed;
    }

    /// <summary>
    /// Keeps the Resume entry the opposite of the Override entry.
    /// </summary>
    partial void OnDiagnosticsOperationalOverrideVisibilityChanged(Visibility oldValue, Visibility newValue)
    {
        DiagnosticsOperationalResumeButtonVisibility = newValue == Visibility.Collapsed ? Visibility.Visible : Visibility.Collapsed;
    }
}
