/*
 * Keeps the Windows tray icon and its tooltip in step with the client's connection, licence,
 * sign-in, authentication, mapping, pause, sync, issue and drive-mount state. Each public setter
 * stores one value and calls UpdateUiState, which runs UpdateUiFromState on the WPF dispatcher
 * when an application exists. UpdateUiFromState then picks one look by a fixed priority. Static
 * looks go through SetIcon under the static lock. Working states start a background thread that
 * cycles animation frames until _isActive is cleared. Every icon change is also sent to the UI
 * host link as a ChangeTrayIconRequest, and DisposeTray stops later static changes.
 */
using PRIVERIO.Client.Common.Enums;
using PRIVERIO.Client.CommonServices.Interfaces;
using PRIVERIO.Client.ViewModel.Entities;
using PRIVERIO.Client.ViewModel.Languages;
using PRIVERIO.Client.WPF.Services.Interfaces;
using PRIVERIO.Link;
using CommunityToolkit.Mvvm.Messaging;
using Lanlalor.Priverio.Rpc.UiHost;
using WELTERIA.PRIVERIO.Logger;
using WELTERIA.PRIVERIO.RegistryHelper;
using Microsoft.Toolkit.Uwp.Notifications;
using System.Drawing;
using System.Globalization;
using System.Windows;
using System.Windows.Threading;
using Application = System.Windows.Application;

namespace PRIVERIO.Client.WPF.Services
{
    public class TrayService : ITrayService
    {
        public int IssueCount => _issueCount;

        /// <summary>
        /// True while the animation thread should keep cycling frames; ActiveIcon sets it, and
        /// SetIcon and DisposeTray clear it, all outside the lock.
        /// </summary>
        private bool _isActive;
        /// <summary>
        /// Theme last used to draw the icon; it starts as null, so the constructor's first
        /// comparison differs from any non-null theme and draws.
        /// </summary>
        private DisplayMode? _currentTheme;
        private int _issueCount;
        /// <summary>
        /// Static, so one lock is shared by every TrayService instance; it orders _shuttingDown
        /// against SetIcon so no static icon is set once DisposeTray has taken it.
        /// </summary>
        private static object _lock = new object();

        public TrayService(
            IUiHostLink uiHostLink,
            IDisplayModeService displayModeService,
            IRegistryUiHelper registryUiHelper,
            ILog log,
            bool shouldDisplay)
        {
            _uiHostLink = uiHostLink;
            _displayModeService = displayModeService;
            _registryUiHelper = registryUiHelper;
            _log = new LogWithContext(log, new LogContext { Category = "UI" });
            _shouldDisplay = shouldDisplay;

            // The notify icon must exist before the next call, because drawing writes to
            // _notifyIcon.
            CreateNotifyInstance();
            
            // Runs before the state fields below are assigned, so this first draw sees the
            // Connected and Inactive initializers and the enums' default values for the rest.
            SetContextDisplayMode(); 

            // With the licence validating and the user signed out, the next redraw shows the
            // animated validating icon unless the connection is down.
            _licenceState = LicenceState.Validating;
            _signedInState = UserSignedInState.SignedOut;
            _pausedState = PausedState.Active;
            _authenticationState = AuthenticationState.Authenticating;
            _allDrivesMounted = false;

            // A true value means an issue appeared and false that one cleared; each message moves
            // the count by one and redraws. The weak registration does not by itself keep this
            // service alive.
            WeakReferenceMessenger.Default.Register<IssuesCountChangedMessage>(this, (r, m) =>
            {
                if (m is not null)
                {
                    if (m.Value)
                        AddIssue();
                    else
                        RemoveIssue();
                }
            });
        }

        /// <summary>
        /// Callback for the pause action. The callback's input argument is the number of seconds to pause for.
        /// </summary>
        public Func<uint, Task> OnPause { get; set; }
        /// <summary>
        /// Callback for the signin action.
        /// </summary>
        public Action OnSignIn { get; set; }
        /// <summary>
        /// Callback for the signout action.
        /// </summary>
        public Action OnSignOut { get; set; }
        /// <summary>
        /// Callback for the about action.
        /// </summary>
        public Action OnAbout { get; set; }
        /// <summary>
        /// Callback for the exit action.
        /// </summary>
        public Action OnExit { get; set; }
        /// <summary>
        /// Callback for a left mouse button double click action
        /// </summary>
        public Action OnDoubleClick { get; set; }
        /// <summary>
        /// Callback for a left mouse button single click action
        /// </summary>
        public Action OnOpenMenu { get; set; }
        /// <summary>
        /// Callback for the issues action.
        /// </summary>
        public Action OnOpenIssuesView { get; set; }
        /// <summary>
        /// Callback for the open logs action.
        /// </summary>
        public Action OnDiagnosticOpenLogs { get; set; }
        /// <summary>
        /// Callback for the copy policies action.
        /// </summary>
        public Action OnDiagnosticCopyPolicies { get; set; }
        /// <summary>
        /// Callback for the create support package action.
        /// </summary>
        public Action<bool> OnDiagnosticCreateSupportPackage { get; set; }

        public PausedState PausedState => _pausedState;
        public SyncingState SyncingState => _syncingState;
        public UserSignedInState UserSignedInState => _signedInState;
        public LicenceState LicenceState => _licenceState;
        public MappingState MappingState => _mappingState;
        public ConnectionState ConnectionState => _connectionState;
        public AuthenticationState AuthenticationState => _authenticationState;
        public System.Windows.Forms.NotifyIcon NotifyIcon => _notifyIcon;


        private readonly IUiHostLink _uiHostLink;
        private readonly IDisplayModeService _displayModeService;
        private readonly IRegistryUiHelper _registryUiHelper;
        private readonly ILog _log;
        private readonly bool _shouldDisplay;

        /// <summary>
        /// Not syncing and connected at start, so neither the syncing nor the offline look shows
        /// until a setter says otherwise.
        /// </summary>
        private SyncingState _syncingState = SyncingState.Inactive;
        private PausedState _pausedState;
        private UserSignedInState _signedInState;
        private LicenceState _licenceState;
        private ConnectionState _connectionState = ConnectionState.Connected;
        private MappingState _mappingState;
        private AuthenticationState _authenticationState;
        /// <summary>
        /// False until SetDrivesMountedState(true), so an otherwise ready client keeps the
        /// mounting-drives animation until then.
        /// </summary>
        private bool _allDrivesMounted;
        /// <summary>
        /// Set once under the lock by DisposeTray and never cleared; SetIcon returns early while it
        /// is true.
        /// </summary>
        private bool _shuttingDown;
        /// <summary>
        /// The current animation thread; while it is alive ActiveIcon reuses it instead of starting
        /// another.
        /// </summary>
        private Thread? _activeIconThread;
        private System.Windows.Forms.NotifyIcon? _notifyIcon;

        /// <summary>
        /// Clearing _isActive stops the animation loop; taking the lock means a SetIcon already
        /// running finishes first and any later one returns early.
        /// </summary>
        public void DisposeTray()
        {
            _isActive = false;
            lock (_lock)
            {
                _shuttingDown = true;
            }

            // The icon and the NotifyIcon are disposed only when an icon is set.
            if (_notifyIcon?.Icon != null)
            {
                _notifyIcon.Icon.Dispose();
                _notifyIcon.Dispose();
            }
        }

        private void CreateNotifyInstance()
        {
            // The tray starts with the inactive icon, and its visibility comes from the
            // constructor flag.
            _notifyIcon = new System.Windows.Forms.NotifyIcon();
            _notifyIcon.Icon = GetIcon("tray_inactive");
            _notifyIcon.Text = Resource.App_Name;
            _notifyIcon.Visible = _shouldDisplay;
            // MouseClick does not check the button, so any click opens the menu, as does the host
            // link's show request below.
            _notifyIcon.MouseClick += (s, e) => OnOpenMenu?.Invoke();

            _uiHostLink.SetOnShow(() => OnOpenMenu?.Invoke());

            // Each message the registry helper returns in Item2 is written to the debug log.
            var registryResult = _registryUiHelper.SetNotifyIconToPromoted("PRIVERIO.Client.UI.exe");
            foreach (var log in registryResult.Item2)
                _log.WriteDebug(log);
        }

        /// <summary>
        /// Redraws only when the Windows theme differs from the one last drawn, since GetIcon picks
        /// themed images. The redraw runs directly on the caller's thread, not through the
        /// dispatcher.
        /// </summary>
        public void SetContextDisplayMode()
        {
            if (!_currentTheme.Equals(_displayModeService.WindowsTheme))
            {
                UpdateUiFromState();

                _currentTheme = _displayModeService.WindowsTheme;
            }
        }

        private System.Drawing.Icon GetIcon(string iconName)
        {
             return IconService.Instance.GetThemedIcon(iconName, _displayModeService.WindowsTheme);
        }

        /// <summary>
        /// Each setter below stores one value and redraws through UpdateUiState; setting the same
        /// value again still redraws.
        /// </summary>
        public void SetPausedState(PausedState pauseState)
        {
            _pausedState = pauseState;

            UpdateUiState();
        }

        public void SetSyncingState(SyncingState syncingState)
        {
            _syncingState = syncingState;

            UpdateUiState();
        }

        public void SetSignedInState(UserSignedInState signedInState)
        {
            _signedInState = signedInState;

            UpdateUiState();
        }

        public void SetLicenceState(LicenceState licenceState)
        {
            _licenceState = licenceState;

            UpdateUiState();
        }

        public void SetConnectionState(ConnectionState connectionState)
        {
            _connectionState = connectionState;

            UpdateUiState();
        }

        public void SetMappingState(MappingState mappingState)
        {
            _mappingState = mappingState;

            UpdateUiState();
        }

        public void SetAuthenticatedState(AuthenticationState authenticationStatus)
        {
            _authenticationState = authenticationStatus;

            UpdateUiState();
        }

        public void SetDrivesMountedState(bool allDrivesMounted)
        {
            _allDrivesMounted = allDrivesMounted;

            UpdateUiState();
        }

        public void AddIssue()
        {
            _issueCount++;

            UpdateUiState();
        }

        /// <summary>
        /// There is no lower bound: more removals than additions make the count negative, which
        /// UpdateUiFromState treats like zero.
        /// </summary>
        public void RemoveIssue()
        {
            _issueCount--;

            UpdateUiState();
        }

        /// <summary>
        /// With a WPF application the redraw is queued with BeginInvoke and runs later on the UI
        /// thread, so setters return before the icon changes. Without one it runs at once on the
        /// calling thread.
        /// </summary>
        private void UpdateUiState()
        {
            if (Application.Current == null)
            {
                UpdateUiFromState();
            }
            else
            {
#pragma warning disable VSTHRD001 // Avoid legacy thread switching APIs
                Application.Current.Dispatcher.BeginInvoke(() =>
                {
                    UpdateUiFromState();
                });
#pragma warning restore VSTHRD001 // Avoid legacy thread switching APIs

            }
        }

        /// <summary>
        /// Awaits the OnPause callback; if none is assigned, invoking the null delegate throws
        /// NullReferenceException.
        /// </summary>
        private async Task TriggerPause(uint durationSeconds)
        {
            await OnPause(durationSeconds);
        }

        private static System.Windows.Forms.ToolStripMenuItem CreateLanguageItem(string languageName, string languageCode)
        {
            var englishItem = new System.Windows.Forms.ToolStripMenuItem();
            englishItem.Text = languageName;
            englishItem.Click += new EventHandler((sender, e) =>
            {
                // Changes CurrentUICulture only for the thread raising Click; an unknown
                // languageCode makes the CultureInfo constructor throw CultureNotFoundException at
                // click time.
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(languageCode);
            });

            return englishItem;
        }

        /// <summary>
        /// Shows a static icon. Clearing _isActive ends any running animation, which would
        /// otherwise overwrite this icon on its next frame.
        /// </summary>
        private void SetIcon(System.Drawing.Icon icon, string text, string iconName)
        {
            lock (_lock)
            {
                if (_shuttingDown)
                    return;

                _isActive = false;
                _notifyIcon.Icon = icon;
                // The tooltip is the product name alone for empty text; otherwise it is the
                // product name, a colon and a space, then the text.
                _notifyIcon.Text = string.IsNullOrEmpty(text) ? Resource.Common_ProductName : Resource.Common_ProductName + ": " + text;
                var request = new ChangeTrayIconRequest
                {
                    Icon = iconName,
                    Tooltip = _notifyIcon.Text
                };

                // The same icon name and the final tooltip go to the UI host link.
                _uiHostLink.OnTrayChange(request);
            }
        }

        /// <summary>
        /// Shows an animated icon for working states. The tooltip changes at once, and if an
        /// animation thread is alive only the text changes while its frames carry on.
        /// </summary>
        private void ActiveIcon(string statusString)
        {
            if (!string.IsNullOrEmpty(statusString))
            {
                _notifyIcon.Text = Resource.Common_ProductName + ": " + statusString;
            }
            if (_activeIconThread?.IsAlive == true)
            {
                return;
            }
            _activeIconThread = new Thread(() =>
            {
                // Nine frames run from 2 up to 6 and back to 2. Index 8 is followed by index 0, so
                // frame 2 shows twice in a row at the wrap.
                var iconNames = new List<string>
                {
                    "tray_frame_2",
                    "tray_frame_3",
                    "tray_frame_4",
                    "tray_frame_5",
                    "tray_frame_6",
                    "tray_frame_5",
                    "tray_frame_4",
                    "tray_frame_3",
                    "tray_frame_2"
                };

                // Frames are loaded once per thread with the theme current at its start, so a
                // theme change does not reach a running animation.
                var icons = new List<Icon>()
                {
                    GetIcon(iconNames[0]),
                    GetIcon(iconNames[1]),
                    GetIcon(iconNames[2]),
                    GetIcon(iconNames[3]),
                    GetIcon(iconNames[4]),
                    GetIcon(iconNames[5]),
                    GetIcon(iconNames[6]),
                    GetIcon(iconNames[7]),
                    GetIcon(iconNames[8])
                };

                var index = 0;
                while (_isActive)
                {
                    // An exception in one step is swallowed, and the loop goes on while _isActive
                    // holds.
                    try
                    {
                        // Each step sets the icon and sends the frame name and current tooltip to
                        // the host link. The index wraps from 9 to 0, so with 400 ms per frame a
                        // full cycle takes 3.6 s.
                        _notifyIcon.Icon = icons[index];

                        _uiHostLink.OnTrayChange(new ChangeTrayIconRequest
                        {
                            Icon = iconNames[index],
                            Tooltip = _notifyIcon.Text
                        });

                        index++;

                        if (index == 9)
                            index = 0;

                        // Skipping the sleep once _isActive is cleared lets the loop end without
                        // one more pause.
                        if (_isActive)
                            Thread.Sleep(400);
                    }
                    catch
                    {
                    }
                }
            });
            // _isActive must be true before Start, or the new thread's first while check could see
            // false and end at once.
            _isActive = true;
            // The thread runs in a single-threaded apartment and, as a default foreground thread,
            // can keep the process alive until _isActive is cleared.
            _activeIconThread.SetApartmentState(ApartmentState.STA);
            _activeIconThread.Start();
        }

        private void SetErrorState(string text)
        {
            SetIcon(GetIcon("tray_error"), text, "tray_error");
        }

        /// <summary>
        /// Picks singular or plural text: 1 gives "1" followed by Tray_Issue, 3 gives "3" followed
        /// by Tray_Issues, and zero or less changes nothing.
        /// </summary>
        private void SetIssuesState(int errorCount)
        {
            if (errorCount == 1)
            {
                SetIcon(GetIcon("tray_error"), errorCount + Resource.Tray_Issue, "tray_error");
            }
            else if (errorCount > 1)
            {
                SetIcon(GetIcon("tray_error"), errorCount + Resource.Tray_Issues, "tray_error");
            }
        }

        private void SetOfflineState()
        {
            SetIcon(GetIcon("tray_paused"), Resource.Tray_CannotConnectToCloud, "tray_paused");
        }

        private void SetSuspendedState()
        {
            SetIcon(GetIcon("tray_paused"), Resource.Tray_Suspended, "tray_paused");
        }

        private void SetSignedOutState()
        {
            SetIcon(GetIcon("tray_unauth"), Resource.Tray_SignInClick, "tray_unauth");
        }

        /// <summary>
        /// Same icon and text as the signed-out look.
        /// </summary>
        private void SetUnauthenticatedState()
        {
            SetIcon(GetIcon("tray_unauth"), Resource.Tray_SignInClick, "tray_unauth");
        }

        private void SetDefaultState()
        {
            // Empty text leaves the tooltip as the product name alone.
            SetIcon(GetIcon("tray_inactive"), "", "tray_inactive");
        }

        private void SetPausedState()
        {
            SetIcon(GetIcon("tray_paused"), Resource.Tray_Paused, "tray_paused");
        }

        private void SetSyncingState()
        {
            SetIcon(GetIcon("tray_syncing"), Resource.Tray_Syncing, "tray_syncing");
        }

        /// <summary>
        /// Picks one look, and the first match wins: disconnected, licence state, suspended,
        /// signing in, signed out, unauthenticated, missing mapping, paused, syncing, issues,
        /// unmounted drives, otherwise the default. For example, a signed-in user with a licence
        /// value outside the four cases, paused and 2 issues sees the paused icon, and the issues
        /// show only after resuming.
        /// </summary>
        private void UpdateUiFromState()
        {
            if (_connectionState == ConnectionState.Disconnected)
            {
                SetOfflineState();
                return;
            }

            // Validating, Invalid, Expired and Unknown each end here; any other licence value
            // falls through to the sign-in checks below.
            switch (_licenceState)
            {
                case LicenceState.Validating:
                    // While the licence is validating, a sign-in in progress shows the signing-in
                    // animation instead.
                    if (_signedInState == UserSignedInState.SigningIn)
                    {
                        ActiveIcon(Resource.Tray_SigningIn);
                        return;
                    }

                    ActiveIcon(Resource.Tray_ValidatingLicence);
                    return;
                case LicenceState.Invalid:
                    // Invalid and unknown licences show as errors only once signed in; otherwise
                    // the sign-in prompt shows.
                    if (_signedInState == UserSignedInState.SignedIn)
                    {
                        SetErrorState(Resource.Tray_LicenceInvalid);
                        return;
                    }

                    SetUnauthenticatedState();
                    return;
                case LicenceState.Expired:
                    // An expired licence shows an error whatever the sign-in state.
                    SetErrorState(Resource.Tray_LicenceExpired);
                    return;
                case LicenceState.Unknown:
                    if (_signedInState == UserSignedInState.SignedIn)
                    {
                        SetErrorState(Resource.Tray_LicenceFailedUnknown);
                        return;
                    }

                    SetUnauthenticatedState();
                    return;
            }

            if (_signedInState == UserSignedInState.Suspended)
            {
                SetSuspendedState();
                return;
            }

            if (_signedInState == UserSignedInState.SigningIn)
            {
                ActiveIcon(Resource.Tray_SigningIn);
                return;
            }

            if (_signedInState == UserSignedInState.SignedOut)
            {
                SetSignedOutState();
                return;
            }

            if (_authenticationState == AuthenticationState.Unauthenticated)
            {
                SetUnauthenticatedState();
                return;
            }

            if (_mappingState == MappingState.NotFound)
            {
                SetErrorState(Resource.Tray_MappingError);
                return;
            }

            if (_pausedState == PausedState.Paused)
            {
                SetPausedState();
                return;
            }

            if (_syncingState == SyncingState.Syncing)
            {
                SetSyncingState();
                return;
            }

            // Reached only when no higher-priority state applies.
            if (_issueCount > 0)
            {
                SetIssuesState(_issueCount);
                return;
            }

            // While not all drives are mounted, the mounting animation shows in place of the
            // default look.
            if (!_allDrivesMounted)
            {
                ActiveIcon(Resource.Tray_MountingDrives);
                return;
            }

            SetDefaultState();
        }                
    }
}
