/*
 * Turns drive, error, conflict, upload and pause state from the application and its providers into
 * bindable properties for the shell's status panel, error list and upload popups. The constructor
 * wires the application's sign-in, licence, database and core trackers to handlers that set the
 * view mode and the flags that IsNormalState combines. After sign-in, each provider's
 * DrivesInitialised event leads to InitDrivesEvents, which subscribes to every new drive's
 * conflict, error, mount and activity feeds. Each such event rebuilds Drives, recomputes Errors,
 * reapplies the filter and refreshes the status panel on the UI thread. Retry, move and resolve
 * actions call the drive or the provider, then mark the error resolved and rebuild the lists,
 * while a ten-second timer counts down a pause and signals resume through MenuService when it runs
 * out.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Timers;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using PRIVERIO.Client.CommonServices.Interfaces;
using PRIVERIO.Client.CommonServices.Models;
using PRIVERIO.Client.Common;
using PRIVERIO.Client.Common.Enums;
using PRIVERIO.Client.DomainModel.CustomEventArgs;
using PRIVERIO.Client.DomainModel.Helpers;
using PRIVERIO.Client.DomainModel.Interfaces;
using PRIVERIO.Client.Notification.Interfaces;
using PRIVERIO.Client.OperationalStatus.Interfaces;
using PRIVERIO.Client.ViewModel.Entities;
using PRIVERIO.Client.ViewModel.Helpers;
using PRIVERIO.Client.ViewModel.Languages;
using PRIVERIO.Client.WPF.Controllers;
using PRIVERIO.Client.WPF.Services.Interfaces;
using PRIVERIO.Client.WPF.Views;
using PRIVERIO.Link;
using Lanlalor.Priverio.Ui;
using WELTERIA.PRIVERIO.Logger;
using Microsoft.Win32;
using PRIVERIO.Client.WPF.ViewModels;
using PRIVERIO.Client.CommonServices.Enums;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using ErrorCode = Lanlalor.Priverio.Ui.FileSystemReply.Types.ErrorCode;
using LogLevel = Lanlalor.Priverio.Ui.LogLevel;
using Timer = System.Timers.Timer;

namespace PRIVERIO.Client.ViewModel
{
    public partial class ShellMenuViewModel : ObservableObject, IAuthenticator
    {
        /// <summary>
        /// Sentinel first entry in the filter options; while SelectedDriveFilter equals it,
        /// FilterDrives applies only the text filter and ignores drive letters.
        /// </summary>
        private const string DefaultFilteringOption = "All";

        private IApplication _application;
        private ApplicationStateViewModel _applicationStateVM;
        private ILog _log;
        private IPriverioLink _link;
        /// <summary>
        /// Built in the constructor from the link and the UI-category log; both ResolveConflict
        /// overloads and UserConfirmationRequired delegate to it.
        /// </summary>
        private ResolveConflictsController _resolveConflictsController;

        private readonly IPriverioNotificationService _priverioNotificationService;
        private readonly IOperationStatusService _operationStatusService;

        [ObservableProperty]
        private bool isDisconnected;

        [ObservableProperty]
        private bool isMigratingDatabase;

        /// <summary>
        /// Reset to false when a new upload is first seen and when CloseUploadStateView runs.
        /// </summary>
        public bool uploadStateViewClosed;
        /// <summary>
        /// Number of uploads started since the last CloseUploadStateView, used as the progress
        /// denominator; for example 4 started with 1 still in _uploadingFiles gives "3 of 4" and
        /// 75%.
        /// </summary>
        private long totalUploadings;

        private bool _isUploadVisibilityWaiting = false;
        private bool _isCloseUploadVisibilityWaiting = false;
        private IPolicyService _policyService;

        [ObservableProperty]
        private bool isUploadMinimalShowHover;

        [ObservableProperty]
        private bool isInvalidLicence;

        [ObservableProperty]
        private bool isLicenceExpired;

        [ObservableProperty]
        private bool isExitDisabled;

        [ObservableProperty]
        private string authErrorStateText;

        [ObservableProperty]
        private System.Windows.Input.ICommand signInAgainCommand;

        [ObservableProperty]
        private bool isInvalidConfig;
        private bool _showErrorPanel = false;
        /// <summary>
        /// First provider of the signed-in user, or null when there is no application or user, or
        /// the user has no providers; drive lookups, retries and moves in this class go through
        /// this one provider.
        /// </summary>
        public IProvider Provider => _application?.User?.Providers.FirstOrDefault();
        /// <summary>
        /// True only when none of the five blocking flags is set; it has no backing field, so the
        /// partial change handlers and the ViewMode setter raise its change notification
        /// explicitly.
        /// </summary>
        public bool IsNormalState => !IsSuspended && !IsDisconnected && !IsInvalidLicence && !IsInvalidConfig && !IsLicenceExpired;
        /// <summary>
        /// Used as the email in the auth error banner when Provider has no CurrentUsername.
        /// </summary>
        public string MsalUsername = string.Empty;

        [ObservableProperty]
        private Visibility authErrorStateVisibility = Visibility.Collapsed;

        public bool ShowErrorPanel
        {
            get
            {
                return _showErrorPanel;
            }
            set
            {
                SetProperty(ref _showErrorPanel, value);
            }
        }

        [ObservableProperty]
        private bool isErrorListEmpty = true;

        /// <summary>
        /// The flag is stored on the application, not here, so OnAllDrivesMounted and
        /// OnSomeDrivesMounted raise a change for it when the application's value may have moved
        /// underneath the view.
        /// </summary>
        public bool IsLoading
        {
            get
            {
                return _application.IsLoading;
            }
            set => SetLoadingProperty(value);
        }

        /// <summary>
        /// Copies the application's flag into a local so SetProperty can compare it with the new
        /// value, then writes the result back; the application remains the only store of the state.
        /// </summary>
        private void SetLoadingProperty(bool value) {
            bool field = _application.IsLoading;
            SetProperty(ref field, value);
            _application.IsLoading = field;
        }

        private ShellViewModeEnum _viewMode;

        /// <summary>
        /// Each mode maps to a fixed combination of IsLoading, IsSignedOut and IsSuspended; only
        /// Loading_Suspended also raises SuspendedState. The getter is read by HandleUserSignIn to
        /// learn the previous mode.
        /// </summary>
        private ShellViewModeEnum ViewMode
        {
            get
            {
                return _viewMode;
            }
            set
            {
                switch (value) {
                    case ShellViewModeEnum.Loaded:
                        IsLoading = false;
                        IsSuspended = false;
                        IsSignedOut = false;
                        break;

                    case ShellViewModeEnum.Loading:
                        IsLoading = true;
                        IsSignedOut = false;
                        IsSuspended = false;
                        break;

                    case ShellViewModeEnum.Loading_SignedOut:
                        IsLoading = true;
                        IsSignedOut = true;
                        IsSuspended = false;
                        break;

                    // Suspended clears loading so the suspended view is shown instead of the
                    // loading screen.
                    case ShellViewModeEnum.Loading_Suspended:
                        IsLoading = false;
                        IsSignedOut = false;
                        IsSuspended = true;
                        OnSuspendedSate();
                        break;
                }
                // Stored after the flags, then IsNormalState is raised because IsSuspended has no
                // change handler of its own that would do it.
                _viewMode = value;
                OnPropertyChanged(nameof(IsNormalState));
            }
        }

        private string _issuesText = string.Empty;

        public string IssuesText
        {
            get
            {
                return _issuesText;
            }
            set
            {
                SetProperty(ref _issuesText, value);
            }
        }

        private string _viewActivityText = string.Empty;

        public string ViewActivityText
        {
            get
            {
                return _viewActivityText;
            }
            set
            {
                SetProperty(ref _viewActivityText, value);
            }
        }

        [ObservableProperty]
        private bool isSignedOut;

        [ObservableProperty]
        private bool isSuspended;

        /// <summary>
        /// Used only when the pause countdown ends, to signal resume; it is separate from
        /// _menuService injected in the constructor, and while it is null no resume is signalled.
        /// </summary>
        public IMenuService MenuService { get; set; }

        /// <summary>
        /// Node ids of uploads seen as Started or Underway and not yet Finished or Aborted; its
        /// count selects the uploading state and feeds the progress values.
        /// </summary>
        private List<string> _uploadingFiles = new List<string>();

        [ObservableProperty]
        private string appStatusText = Resource.AppStatus_DrivesUpToDate;

        [ObservableProperty]
        private string appStatusWarningText = string.Empty;

        [ObservableProperty]
        private string appOrphanErrorText = string.Empty;

        [ObservableProperty]
        private string appOrphanConflictText = string.Empty;

        [ObservableProperty]
        private bool isRetryAllVisible;

        [ObservableProperty]
        private bool isRetryAllSpinVisible;

        [ObservableProperty]
        private string appStatusIcon = "/Resources/Images/DriveView/uptodate_icon.png";

        [ObservableProperty]
        private SolidColorBrush appStatusBackground = ExtensionMethods.ToSolidColorBrush("#E5F2F8");

        [ObservableProperty]
        private Visibility appStatusButtonVisibility = Visibility.Collapsed;

        [ObservableProperty]
        private Visibility appStatusWarningVisibility = Visibility.Collapsed;

        [ObservableProperty]
        private Visibility appStatusErrorVisibility;

        [ObservableProperty]
        private Visibility appStatusPanelVisibility;

        [ObservableProperty]
        private Visibility uploadProgressTextTextVisibility;

        [ObservableProperty]
        private Visibility appStatusOrphanErrorVisibility;

        [ObservableProperty]
        private Visibility appStatusOrphanConflictVisibility;

        [ObservableProperty]
        private UploadVisibilityMinimalViewModel uploadVisibilityMinimalViewModel;

        [ObservableProperty]
        private UploadVisibilityFullViewModel uploadVisibilityFullViewModel;

        [ObservableProperty]
        private NotificationViewModel notificationViewModel;

        /// <summary>
        /// Activity, error and timer callbacks can arrive off the UI thread, so the update is
        /// marshalled with a synchronous Invoke and the caller waits until the bound properties are
        /// set.
        /// </summary>
        private void UpdateAppStatusPanel()
        {
            if (System.Windows.Application.Current != null)
            {
                System.Windows.Application.Current.Dispatcher.Invoke(() => UpdateAppStatusPanelView());
            }
            else
            {
                // For UI Tests which cannot use the WPF dispatcher invoke because of other threads
                UpdateAppStatusPanelView();
            }
        }

        /// <summary>
        /// Chooses one state in priority order: paused, then issues, then uploading, then up to
        /// date. All secondary visibilities are reset first so nothing from the previous state
        /// stays on screen.
        /// </summary>
        private void UpdateAppStatusPanelView()
        {
            AppStatusWarningVisibility = Visibility.Collapsed;
            AppStatusButtonVisibility = Visibility.Collapsed;
            AppStatusOrphanConflictVisibility = Visibility.Collapsed;
            AppStatusOrphanErrorVisibility = Visibility.Collapsed;
            AppStatusErrorVisibility = Visibility.Visible;
            // A pause takes precedence even when errors or uploads exist; any positive remaining
            // time counts as paused.
            if (_remainingPauseTime.TotalSeconds > 0)
            {
                SetPausedState();
            }
            else if (Errors.Count > 0)
            {
                AppStatusButtonVisibility = Visibility.Visible;
                SetIssuesState();
                // Uploads in progress still show their popup while issues are listed, but the
                // status text stays about the issues.
                if (_uploadingFiles.Count > 0)
                {
                    // Minimal policy raises the popup directly; under any other policy
                    // ShowUploadStateView decides, and it only acts for Full.
                    if (_policyService?.UIPolicy.PolicyData.Data.UploadVisibility == UploadVisibility.Minimal)
                    {
                        OnShowUploadVisibilityPopup();
                    }
                    else
                    {
                        ShowUploadStateView();
                    }
                }
            }
            else if (_uploadingFiles.Count > 0)
            {
                SetUploadingState();
                if (_policyService?.UIPolicy.PolicyData.Data.UploadVisibility == UploadVisibility.Minimal)
                {                    
                    OnShowUploadVisibilityPopup();
                }
                else
                {
                    ShowUploadStateView();
                }
            }
            else
            {
                SetUpToDateState();
            }
        }

        /// <summary>
        /// Splits Errors into conflicts and everything else. For example 3 entries with 2 conflicts
        /// show the plural conflicts warning with 2 and the singular error text for the remaining
        /// 1.
        /// </summary>
        private void SetIssuesState()
        {
            // Conflicts are shown in the warning row, the rest in the main error row.
            int conflictsCount = Errors.Where(
                x => x.ErrorType == DriveErrorType.Conflict
            ).ToList().Count;
            int errorsCount = Errors.Count - conflictsCount;
            if (conflictsCount > 0)
            {
                AppStatusWarningVisibility = Visibility.Visible;
                AppStatusWarningText = conflictsCount > 1 ? string.Format(Resource.AppStatus_ConflictsCount, conflictsCount) : Resource.AppStatus_1Conflict;
            }
            else
            {
                AppStatusWarningVisibility = Visibility.Collapsed;
            }
            if (errorsCount > 0)
            {
                AppStatusErrorVisibility = Visibility.Visible;
                AppStatusText = errorsCount > 1 ? string.Format(Resource.AppStatus_ErrorsCount, errorsCount) : Resource.AppStatus_1Error;
            }
            else
            {
                AppStatusErrorVisibility = Visibility.Collapsed;
            }

            AppStatusButtonVisibility = Visibility.Visible;
            AppStatusIcon = "/Resources/Images/DriveView/error_icon.png";
            AppStatusBackground = ExtensionMethods.ToSolidColorBrush("#FDEDEB");
        }

        /// <summary>
        /// Shows the progress text and raises the popup only under the Full upload visibility
        /// policy; with no policy service it does nothing.
        /// </summary>
        private void ShowUploadStateView()
        {
            if (_policyService == null) return;

            if (_policyService?.UIPolicy.PolicyData.Data.UploadVisibility == UploadVisibility.Full)
            {
                UploadProgressTextTextVisibility = Visibility.Visible;
                OnShowUploadVisibilityPopup();
            }
        }

        /// <summary>
        /// Writes the final progress before totalUploadings is reset, so 5 finished uploads display
        /// "5 of 5" at 100%, and the next batch then counts from zero.
        /// </summary>
        private async void CloseUploadStateView()
        {
            ProgressValue = 100;
            ProgressText = string.Format(Resource.UploadingProgress, (totalUploadings - _uploadingFiles.Count), totalUploadings);
            UploadProgressTextTextVisibility = Visibility.Collapsed;
            uploadStateViewClosed = false;
            totalUploadings = 0;
        }

        private void SetUploadingState()
        {
            // Singular text for one upload, the formatted count otherwise.
            AppStatusText = _uploadingFiles.Count > 1
                ? string.Format(Resource.AppStatus_Uploading, _uploadingFiles.Count)
                : Resource.AppStatus_Uploading1File;
            AppStatusIcon = "/Resources/Images/DriveView/uploading_icon.png";
            AppStatusBackground = ExtensionMethods.ToSolidColorBrush("#F5EEF8");

            SetUploadProgressState();
        }

        private void SetUploadProgressState()
        {
            // The zero check avoids dividing by zero before any upload is counted; for example 4
            // total with 1 remaining gives (3 * 100) / 4 = 75.
            ProgressValue = totalUploadings > 0 ? (int)((totalUploadings - _uploadingFiles.Count) * 100 / totalUploadings) : 0;
            ProgressText = string.Format(Resource.UploadingProgress, (totalUploadings - _uploadingFiles.Count), totalUploadings);            
        }

        private int progressValue;
        public int ProgressValue
        {
            get
            {
                return progressValue;
            }
            set
            {
                SetProperty(ref progressValue, value);
            }
        }
        private string progressText;
        public string ProgressText
        {
            get
            {
                return progressText;
            }
            set
            {
                SetProperty(ref progressText, value);
            }
        }

        /// <summary>
        /// Reads and writes the same backing field as the generated AppStatusBackground property.
        /// </summary>
        public SolidColorBrush AppStatusBackground1
        {
            get
            {
                return appStatusBackground;
            }
            set
            {
                appStatusBackground = value;
            }
        }

        public bool FeatureEnableNewLicense { get; set; }

        private void SetUpToDateState()
        {
            AppStatusText = Resource.AppStatus_DrivesUpToDate;
            AppStatusIcon = "/Resources/Images/DriveView/uptodate_icon.png";
            AppStatusBackground = ExtensionMethods.ToSolidColorBrush("#E5F2F8");
        }

        /// <summary>
        /// Sets the paused visuals; the status text itself comes from SetTimerText, called by
        /// StartPauseCountdown and each tick.
        /// </summary>
        private void SetPausedState()
        {
            AppStatusBackground = ExtensionMethods.ToSolidColorBrush("#E5F2F8");
            AppStatusIcon = "/Resources/Images/DriveView/pause_icon.png";
            StartPauseCountdown();
        }

        /// <summary>
        /// Fires every 10 seconds while a pause is counting down; _remainingPauseTime at zero or
        /// below means not paused.
        /// </summary>
        Timer _timer = new Timer(10000);
        TimeSpan _remainingPauseTime = TimeSpan.FromSeconds(0);

        /// <summary>
        /// Returns early while a countdown is running, so the repeated panel refreshes during a
        /// pause do not stack timers; otherwise a fresh timer is created and the text is set at
        /// once rather than after the first tick.
        /// </summary>
        private void StartPauseCountdown()
        {
            if (_timer.Enabled)
            {
                return;
            }

            _timer = new Timer(10000);

            SetTimerText(_remainingPauseTime);

            _timer.Elapsed += OnTimerElapsed;
            _timer.Start();
        }

        /// <summary>
        /// Runs on a timer thread and subtracts 10 seconds per tick. A 25-second pause leaves 15,
        /// then 5, then -5, at which point the timer stops.
        /// </summary>
        private void OnTimerElapsed(object sender, ElapsedEventArgs e)
        {
            _remainingPauseTime = _remainingPauseTime.Subtract(System.TimeSpan.FromSeconds(10));

            if (_remainingPauseTime.TotalSeconds <= 0)
            {
                // Stopping before the refresh matters: with remaining time at or below zero,
                // UpdateAppStatusPanelView moves on to issues, uploads or up to date instead of
                // re-entering the paused state.
                _timer.Stop();
                UpdateAppStatusPanel();
                MenuService?.ResumeCalled();

                // The handler is removed because StartPauseCountdown attaches it to a new timer
                // the next time a pause starts.
                _timer.Elapsed -= OnTimerElapsed;
            }
            else
            {
                SetTimerText(_remainingPauseTime);
            }
        }

        /// <summary>
        /// Uses the Hours and Minutes components, so seconds are dropped. For example 2 h 5 m uses
        /// the hours text with 2 and 5, 1 h 30 m uses the one-hour text with 30, and 50 s shows 0
        /// minutes.
        /// </summary>
        private void SetTimerText(TimeSpan remainingTime)
        {
            if (remainingTime.TotalSeconds <= 0)
            {
                return;
            }
            if (remainingTime.Hours > 1)
            {
                AppStatusText = string.Format(Resource.AppStatus_PauseHours, remainingTime.Hours, remainingTime.Minutes);
            }
            else if (remainingTime.Hours == 1)
            {
                AppStatusText = string.Format(Resource.AppStatus_Pause1Hour, remainingTime.Minutes);
            }
            else
            {
                AppStatusText = string.Format(Resource.AppStatus_PauseMinutes, remainingTime.Minutes);
            }
        }

        /// <summary>
        /// Raised whenever the panel is in the uploading or issue state with uploads in progress
        /// and the policy allows the popup.
        /// </summary>
        public event EventHandler ShowUploadVisibilityPopupEventHandler;

        private void OnShowUploadVisibilityPopup()
        {
            ShowUploadVisibilityPopupEventHandler?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raised from ActivityFeed_ActivityRaised after the last tracked upload ends.
        /// </summary>
        public event EventHandler CloseUploadVisibilityPopupEventHandler;

        private void OnCloseUploadVisibilityPopup()
        {
            CloseUploadVisibilityPopupEventHandler?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Replaced as a whole by UpdateUI; OnDrivesChanged then derives IsLoading and IsSignedOut
        /// from it.
        /// </summary>
        [ObservableProperty]
        private List<DriveInfoUI> drives = new List<DriveInfoUI>();

        /// <summary>
        /// Kept sorted by ErrorType descending by GetErrors; it is also the list GetErrors reads
        /// from and prunes while building its replacement.
        /// </summary>
        [ObservableProperty]
        private List<DriveErrorUI> errors = new List<DriveErrorUI>();

        private DriveInfoUI _selectedDrive;

        public DriveInfoUI SelectedDrive
        {
            get
            {
                return _selectedDrive;
            }
            set
            {
                SetProperty(ref _selectedDrive, value);
            }
        }

        [ObservableProperty]
        private List<string> filteringOptions = new List<string>();

        [ObservableProperty]
        private List<DriveErrorUI> filteredErrors = new List<DriveErrorUI>();

        [ObservableProperty]
        private string selectedDriveFilter = DefaultFilteringOption;

        [ObservableProperty]
        private string filterText = string.Empty;

        public static PriverioDriveType DriveType { get; private set; }

        private IMenuService _menuService;

        /// <summary>
        /// Raised each time ViewMode is set to Loading_Suspended.
        /// </summary>
        public event EventHandler SuspendedState;

        private void OnSuspendedSate()
        {
            SuspendedState?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Subscribes to the application trackers and notification sources, builds the child view
        /// models and the sign-in command, and registers for authentication messages. The exit
        /// button starts disabled unless the database is already Ready.
        /// </summary>
        public ShellMenuViewModel(
            IApplication application, ApplicationStateViewModel applicationState,
            IPolicyService policyService, ILog log, IPriverioLink link, 
            IPriverioNotificationService priverioNotificationService, IOperationStatusService operationalStatusService,
            IMenuService menuService = null)
        {
            _application = application;
            _applicationStateVM = applicationState;
            _application.UserSignedInTracker.StateChanged += this.HandleUserSignIn;
            _application.LicenceStateTracker.StateChanged += (s, e) => this.SetLicencedState(e);

            // The database tracker takes a single delegate that returns a Task instead of exposing
            // an event.
            _application.DatabaseStateTracker.SetStateChangedDelegate(HandleDatabaseStateChange);
            _application.CoreStateTracker.StateChanged += CoreStateTracker_StateChanged;
            _policyService = policyService;
            // Wraps the given log so that entries from this class carry the UI category; the child
            // view models below receive the unwrapped log.
            _log = new LogWithContext(log, new LogContext { Category = "UI" });
            _link = link;
            _menuService = menuService;
            _resolveConflictsController = new ResolveConflictsController(_link, _log);
            _priverioNotificationService = priverioNotificationService;
            _operationStatusService = operationalStatusService;

            _application.EndpointAdded += HandleApplicationEndpointAdded;

            UploadVisibilityMinimalViewModel = new UploadVisibilityMinimalViewModel(policyService, application.Core.GrpcRouter, this, log);
            UploadVisibilityFullViewModel = new UploadVisibilityFullViewModel(policyService, application, this, log);
            NotificationViewModel = new NotificationViewModel(policyService, _log, System.Windows.Application.Current, 5 * 1000);
            //This disables the exit button until we know the database is in a ready state.
            IsExitDisabled = _application.DatabaseStateTracker.State != DatabaseState.Ready;

            // Without a provider, or when signed out, the whole user is reloaded; otherwise the
            // provider is marked Authenticating before its authentication is reset, so bound views
            // reflect the attempt while it runs.
            SignInAgainCommand = new RelayCommand(async () =>
            {
                if (Provider == null || _application.UserSignedInTracker.State == UserSignedInState.SignedOut)
                {
                    // go through full login process
                    await _application.ReloadUser();
                    _log.WriteError("SignInAgainCommand: Signed Out or Provider is null");
                }
                else
                {
                    Provider.AuthenticationStateTracker.State = AuthenticationState.Authenticating;
                    await Provider.ResetAuthenticationAndReauthenticate();
                }
            });

            // The messenger holds this instance weakly. An Unauthenticated status shows the banner
            // with the user's email when drives exist, or the signed-out loading screen when none
            // do, and then broadcasts the auth-error app state. Any other status clears the banner
            // and broadcasts signed in only if the application state already reports
            // Authenticated.
            WeakReferenceMessenger.Default.Register<AuthErrorMessage>(this, (r, m) => {
                if (m.AuthenticationStatus == AuthenticationState.Unauthenticated) {
                    if (Drives.Count > 0)
                    {
                        // Falls back to MsalUsername when the provider is null or has no current
                        // username.
                        string email = string.IsNullOrEmpty(Provider?.CurrentUsername) ? MsalUsername : Provider?.CurrentUsername;
                        AuthErrorStateText = string.Format(Languages.Resource.AuthErrorMessage, email);
                        AuthErrorStateVisibility = Visibility.Visible;
                    }
                    else
                    {
                        IsLoading = true;
                        IsSignedOut = true;
                    }
                    WeakReferenceMessenger.Default.Send(new AuthErrorAppStateMessage());
                } else if (_applicationStateVM.AuthenticationStatus == AuthenticationState.Authenticated) {
                    AuthErrorStateVisibility = Visibility.Collapsed;
                    IsLoading = false;
                    IsSignedOut = false;
                    WeakReferenceMessenger.Default.Send(new SignedInAppStateMessage());
                }
            });

            // The operation status service decides when toast notifications are switched on or
            // off.
            _operationStatusService.HasNotificationsEnabled += OnOperationStatusServiceNotificationsEnabled;
            _operationStatusService.HasNotificationsDisabled += OnOperationStatusServiceNotificationsDisabled;
           
        }

        private void OnOperationStatusServiceNotificationsDisabled(object sender, EventArgs e)
        {
            _priverioNotificationService.DisableNotifications();
        }

        /// <summary>
        /// Reads the notification app id from the first provider's startup policy, using an empty
        /// string when the setting is missing; without any provider policy it only logs and leaves
        /// notifications off.
        /// </summary>
        private void OnOperationStatusServiceNotificationsEnabled(object sender, EventArgs e)
        {
            ProviderPolicy firstProviderPolicy = _policyService?.StartupPolicy?.Providers?.FirstOrDefault();
            if (firstProviderPolicy != null)
            {
                string welteriaNotifyAppId = firstProviderPolicy?.ProviderSettings?.Data?.WELTERIANotifyWNSAppId ?? string.Empty;
                _priverioNotificationService.EnableNotifications(welteriaNotifyAppId);
            }
            else
            {
                _log.WriteDebug($"{nameof(OnOperationStatusServiceNotificationsEnabled)} received, but unable to start notification system as no providers available to aquire {nameof(Lanlalor.Priverio.User.ProviderSettings.Types.V1.Data.WELTERIANotifyWNSAppId)}");
            }
        }

        /// <summary>
        /// Endpoints are registered with the notification service only when subscriptions are
        /// enabled for them.
        /// </summary>
        private void HandleApplicationEndpointAdded(object sender, EndpointAddedEventArgs e)
        {
            if (e.SubscriptionsEnabled)
            {
                _priverioNotificationService.AddEndpointItem(e.Endpoint, e.NotificationEventHubUrl, e.StartupActiveDeltaPeriod, e.StartupFallbackDeltaPeriod, e.StartupNotificationPeriod, e.TenancyId, e.ApplicationId);
            }
        }

        /// <summary>
        /// A starting core refreshes the selected log level in the menu; an unplanned exit or a
        /// timeout switches notifications off.
        /// </summary>
        private void CoreStateTracker_StateChanged(object sender, CoreState e)
        {
            if (e == CoreState.Starting)
            {
                _menuService.SetSelectedLogLevel();
            }

            if (e == CoreState.UnplannedExit || e == CoreState.TimedOut)
            {
                _priverioNotificationService.DisableNotifications();
            }
        }

        /// <summary>
        /// Enables the menu's exit button only when the database is Ready and disables it for every
        /// other state. The change is posted with BeginInvoke and the returned task is already
        /// complete, so callers do not wait for the UI update.
        /// </summary>
        private Task HandleDatabaseStateChange(object s, DatabaseState e)
        {
            if (e == DatabaseState.Ready)
            {
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    _log.WriteDebug("Enable exit button as database is now ready.");
                    _menuService.IsExitDisabled = false;
                }));
            }
            else
            {
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    _log.WriteDebug("Disable exit button as database not ready.");
                    _menuService.IsExitDisabled = true;
                }));
            }

            return Task.FromResult(true);
        }

        /// <summary>
        /// A provider that reports LoginRequired is re-authenticated in place; every other case,
        /// including no provider, reloads the whole user.
        /// </summary>
        public async Task Reauthenticate()
        {
            if (Provider?.SessionStateTracker?.State == SessionState.LoginRequired)
            {
                await Provider.ResetAuthenticationAndReauthenticate();
            }
            else
            {
                await this._application.ReloadUser();
            }
        }

        /// <summary>
        /// SignedIn subscribes to each provider's drive and mapping events and chooses Loaded or
        /// Loading by database state. SignedOut shows the signed-out loading mode. Suspended
        /// removes the same subscriptions, marks drives unmounted and re-enables exit.
        /// </summary>
        private void HandleUserSignIn(object sender, UserSignedInState e)
        {
            if (e == UserSignedInState.SignedIn)
            {
                foreach (var provider in _application.User.Providers)
                {
                    provider.DrivesInitialised += OnProviderDrivesInitialised;
                    provider.ProviderMappingStateTracker.StateChanged += OnProviderMappingStateTrackerStateChanged;
                }

                // ViewMode still holds the previous mode here; a user coming out of suspension
                // keeps exit enabled until the database handler decides.
                if (ViewMode != ShellViewModeEnum.Loading_Suspended)
                {
                    Application.Current.Dispatcher?.BeginInvoke(new Action(() =>
                    {
                        _log.WriteDebug("Disabling exit button until while possibly migrations take place and until database is ready.");
                        _menuService.IsExitDisabled = true;
                    }));
                }

                // The database may already be Ready, in which case the database handler may not
                // fire again, so the mode is chosen from the current state.
                if (_application.DatabaseStateTracker.State == DatabaseState.Ready)
                {
                    ViewMode = ShellViewModeEnum.Loaded;
                }
                else
                {
                    ViewMode = ShellViewModeEnum.Loading;
                }

                AuthErrorStateVisibility = Visibility.Collapsed;
            }
            else if (e == UserSignedInState.SignedOut)
            {
                ViewMode = ShellViewModeEnum.Loading_SignedOut;
            }
            else if (e == UserSignedInState.Suspended)
            {
                // Mirrors the subscriptions made on sign-in so that a later sign-in does not
                // attach the handlers twice.
                foreach (var provider in _application.User.Providers)
                {
                    provider.DrivesInitialised -= OnProviderDrivesInitialised;
                    provider.ProviderMappingStateTracker.StateChanged -= OnProviderMappingStateTrackerStateChanged;
                }

                _menuService.SetDrivesMountedState(false);
                ViewMode = ShellViewModeEnum.Loading_Suspended;


                if (System.Windows.Application.Current.Dispatcher != null)
                {
                    Application.Current.Dispatcher?.BeginInvoke(new Action(() =>
                    {
                        _log.WriteDebug("Enabling exit button as we're in a suspended state, but the database may have not been started yet.");
                        _menuService.IsExitDisabled = false;
                    }));
                }
            }
        }

        private void OnProviderDrivesInitialised(object sender, EventArgs e)
        {
            InitDrivesEvents();
        }

        /// <summary>
        /// IsLoading stays true while any provider is still mapping; events that arrive after the
        /// user is gone are ignored.
        /// </summary>
        private void OnProviderMappingStateTrackerStateChanged(object o, ProviderMappingState e)
        {
            if (_application.User == null)
            {
                return;
            }

            IsLoading = _application.User.Providers.Any(a => a.ProviderMappingStateTracker.State == ProviderMappingState.Mapping);
        }

        /// <summary>
        /// Subscribes only to drives not yet flagged AreEventsSubscribed whose letter is not
        /// already in Drives. Each lambda captures its drive so the handler knows the source, and
        /// the flag stops a later DrivesInitialised from attaching the handlers again.
        /// </summary>
        public void InitDrivesEvents()
        {
            if (Provider == null)
            {
                return;
            }

            if (Provider.Drives != null)
            {
                foreach (var drive in Provider?.Drives.Where(x => x.AreEventsSubscribed == false))
                {
                    if (this.Drives?.Find(x => x.DriveLetter == drive.Mapping.DriveLetter) == null)
                    {
                        drive.ConflictFeed.ConflictRaised += (s,e) => ConflictFeed_ConflictRaised(drive, e);
                        drive.ErrorMap.ErrorRaised += (s, e) => ErrorMap_ErrorUpdated(drive, e);
                        drive.ErrorMap.ErrorResolved += (s, e) => ErrorMap_ErrorUpdated(drive, e);
                        // The mount handler reads Provider when the event fires, not when it was
                        // subscribed.
                        drive.MountStateTracker.StateChanged += (s, e) => HandleDriveMountingResult(Provider);
                        drive.ActivityFeed.ActivityRaised += (s, e) => ActivityFeed_ActivityRaised(drive, e);
                        drive.AreEventsSubscribed = true;
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the whole display list from the provider's drives. A conflict is attached only
        /// to the converted drive whose letter matches driveWithError, and the issue count is told
        /// to increase.
        /// </summary>
        private void UpdateDrivesList(IProvider provider, IDrive? driveWithError = null, ConflictData? conflictData = null)
        {
            if(provider == null)
            {
                return;
            }

            List<DriveInfoUI> newDrives = new List<DriveInfoUI>();
            foreach (var drive in provider.Drives)
            {
                var convertedDrive = ConvertDriveToDriveInfo(drive);
                if (conflictData != null)
                {
                    if (drive.Mapping.DriveLetter == driveWithError?.Mapping.DriveLetter)
                    {
                        convertedDrive.AddConflict((ConflictData)conflictData);
                        WeakReferenceMessenger.Default.Send(new IssuesCountChangedMessage(true));
                    }
                }
                newDrives.Add(convertedDrive);
            }
            UpdateUI(newDrives);
        }

        /// <summary>
        /// The drive letter and the file name both come from e.Context; Guid.Parse throws a
        /// FormatException when e.Id is not a GUID. GetErrors appends the new entry to the rebuilt
        /// list.
        /// </summary>
        public void AddDriveAlreadyInUseError(ErrorDetails e)
        {
            DriveErrorUI? newError = new DriveErrorUI()
            {
                ErrorType = DriveErrorType.DriveInUseNonPRIVERIO,
                DriveLetter = e.Context,
                ErrorID = Guid.Parse(e.Id),
                FileName = e.Context
            };

            Errors = GetErrors(newError);
            UpdateAppStatusPanel();
        }

        public void AddOutOfDriveLettersError(ErrorDetails e)
        {
            DriveErrorUI? newError = new DriveErrorUI()
            {
                ErrorType = DriveErrorType.OutOfDriveLetters,
                DriveLetter = e.Context,
                ErrorID = Guid.Parse(e.Id),
                FileName = e.Context
            };

            Errors = GetErrors(newError);
            UpdateAppStatusPanel();
        }

        /// <summary>
        /// The order matters: activity history is copied while Drives still holds the old list,
        /// GetErrors then reads the new Drives, and the filter and panel use the new Errors.
        /// </summary>
        private void UpdateUI(List<DriveInfoUI> newDrives)
        {
            CopyActivityListToNewDrives(newDrives);
            Drives = newDrives;
            Errors = GetErrors();
            filteringOptions = GetFilteringOptions();
            FilterDrives(FilterText);
            UpdateAppStatusPanel();
        }

        /// <summary>
        /// Recomputes errors without rebuilding drives; the panel is refreshed only when a WPF
        /// application exists.
        /// </summary>
        private void UpdateUIOnOrphanedError(bool newOrphanedError = false)
        {
            Errors = GetErrors();
            if (newOrphanedError)
            {
                WeakReferenceMessenger.Default.Send(new IssuesCountChangedMessage(true));
            }
            filteringOptions = GetFilteringOptions();
            FilterDrives(FilterText);
            if (System.Windows.Application.Current != null)
            {
                UpdateAppStatusPanel();
            }
        }

        /// <summary>
        /// Nothing to show when no errors were recorded before the UI was ready.
        /// </summary>
        public void CheckForEarlyErrorsAndUpdateUI()
        {
            if (Errors.Count == 0)
            {
                return;
            }

            UpdateUIOnOrphanedError();
        }

        /// <summary>
        /// ConvertDriveToDriveInfo creates new objects, so the activity history of each old drive
        /// is carried to the new drive with the same letter; the same list instance is then shared
        /// by both.
        /// </summary>
        private void CopyActivityListToNewDrives(List<DriveInfoUI> newDrives)
        {
            foreach (DriveInfoUI drive in Drives)
            {
                if (drive.ActivityHistoryList.Count > 0)
                {
                    DriveInfoUI? matchingDrive = newDrives.Where(x => x.DriveLetter == drive.DriveLetter).FirstOrDefault();
                    if (matchingDrive != null)
                    {
                        matchingDrive.ActivityHistoryList = drive.ActivityHistoryList;
                    }
                }
            }
        }

        /// <summary>
        /// Collects each drive's non-forbidden errors, drops mapping errors that no longer apply,
        /// carries over unresolved conflicts and mapping errors that the drives no longer hold, and
        /// appends outsideError. OrderByDescending is stable, so entries with the same ErrorType
        /// keep their insertion order.
        /// </summary>
        private List<DriveErrorUI> GetErrors(DriveErrorUI outsideError = null)
        {
            List<DriveErrorUI> newErrorsAndConflicts = new List<DriveErrorUI>();

            void AddErrosToErrorList(IEnumerable<DriveErrorUI> errors, ICollection<DriveErrorUI> errorsList)
            {
                foreach (DriveErrorUI error in errors)
                {
                    if (!error.IsForbidden) errorsList.Add(error);
                }
            }

            foreach (DriveInfoUI drive in Drives)
            {

                // Matches a mapping error to a drive whose id equals its ErrorID once the drive
                // has no mapping error and is not mounting; when nothing matches, mappingError is
                // null and Remove simply returns false.
                var mappingError = this.errors?.Where(x => x.ErrorID == drive.Id && (x.ErrorType == DriveErrorType.DriveInUseNonPRIVERIO || x.errorType == DriveErrorType.OutOfDriveLetters) && !drive.HasMappingError && !drive.IsMounting).FirstOrDefault();
                // this.errors is the list Errors returns, so removing the entry here keeps the
                // carry-over loop below from restoring it.
                this.errors.Remove(mappingError);

                AddErrosToErrorList(drive.Errors, newErrorsAndConflicts);
            }

            // Copy any Conflicts that are not in the Drives list
            // Because they have been removed when the Drive is disconnected
            foreach (DriveErrorUI oldConflict in Errors.Where(x => x.ErrorType == DriveErrorType.Conflict || x.ErrorType == DriveErrorType.DriveInUseNonPRIVERIO || x.ErrorType == DriveErrorType.OutOfDriveLetters))
            {
                // Dedupes by ErrorID against what the drives already reported, and skips entries
                // RemoveConflict has marked resolved.
                if (!newErrorsAndConflicts.Any(x => x.ErrorID == oldConflict.ErrorID) && !oldConflict.IsResolved)
                {
                    newErrorsAndConflicts.Add(oldConflict);
                    // drives is the newly assigned list when called from UpdateUI, so the
                    // carried-over entry is re-attached to the matching new drive.
                    DriveInfoUI? currentDrive = drives.Where(x => x.DriveLetter == oldConflict.DriveLetter).FirstOrDefault();
                    currentDrive?.AddError(oldConflict);
                }
            }

            if (outsideError != null)
            {
                newErrorsAndConflicts.Add(outsideError);
            }

            return newErrorsAndConflicts.OrderByDescending(x => (int)x.ErrorType).ToList();
        }

        private static DriveInfoUI ConvertDriveToDriveInfo(IDrive drive)
        {
            return DriveFunctionHelper.ConvertIDriveToDriveInfoUI(drive);
        }

        /// <summary>
        /// Raised and resolved errors both go through a full rebuild of the drive list; without
        /// conflict data the drive argument only reaches UpdateDrivesList.
        /// </summary>
        private void ErrorMap_ErrorUpdated(IDrive drive, ErrorData e)
        {
            UpdateDrivesList(Provider, drive);
        }

        private void ConflictFeed_ConflictRaised(IDrive drive, ConflictData conflictData)
        {
            UpdateDrivesList(Provider, drive, conflictData);
        }

        private void HandleDriveMountingResult(IProvider provider)
        {
            UpdateDrivesList(provider);
        }

        /// <summary>
        /// Records the activity on the matching drive on the UI thread and tracks uploads by node
        /// id; without a WPF application the activity is not added and only its date is set.
        /// SingleOrDefault throws if two drives share a letter.
        /// </summary>
        private void ActivityFeed_ActivityRaised(IDrive drive, ActivityData activity)
        {
            DriveInfoUI? driveUI = Drives.Where(x => x.DriveLetter == drive.Mapping.DriveLetter).SingleOrDefault();

            ActivityHistory activityHistory = new ActivityHistory
            {
                Type = activity.Activity,
                State = activity.State,
                NodeId = activity.NodeId,
                FilePath = activity.FilePath,
                BytesTotal = activity.BytesTotal,
                BytesTransferred = activity.BytesTransferred
            };

            if (Application.Current != null)
            {
                Application.Current.Dispatcher.Invoke(() =>
                {
                    driveUI?.AddActivity(activityHistory);
                });
            }
            else
            {
                activityHistory.Date = DateTime.Now.AddSeconds(-1);
            }

            if (activity.Activity == ActivityType.Uploading)
            {
                // A node already tracked leaves only on Finished or Aborted; repeated Underway
                // events for it change nothing, so each upload is counted once.
                if (_uploadingFiles.Any(x => x == activity.NodeId))
                {
                    if ((activity.State == ActivityState.Finished) || (activity.State == ActivityState.Aborted))
                    {
                        _uploadingFiles.Remove(activity.NodeId);
                        // When the last upload ends and the upload-visibility feature is off, the
                        // progress is finalised and the popup is told to close.
                        if (_uploadingFiles.Count == 0 && !MainView.FeatureEnableUploadVisibility)
                        {
                            CloseUploadStateView();

                            OnCloseUploadVisibilityPopup();
                        }
                    }
                }
                else if (activity.State == ActivityState.Underway || activity.State == ActivityState.Started)
                {
                    // A new upload joins the set and the total, so the progress denominator grows
                    // within a batch.
                    _uploadingFiles.Add(activity.NodeId);
                    uploadStateViewClosed = false;
                    totalUploadings++;
                }
                UpdateAppStatusPanel();

                // Under Minimal policy the progress is recomputed here too, since the panel only
                // recomputes it in the uploading state.
                if(_policyService?.UIPolicy.PolicyData.Data.UploadVisibility == UploadVisibility.Minimal)
                {
                    SetUploadProgressState();
                }
            }
        }

        /// <summary>
        /// CanRetry is cleared while the request is made and restored afterwards. The request goes
        /// to the drive with the error's letter or, when none matches, to the provider; a null
        /// error sends an empty id.
        /// </summary>
        public void RetryForError(DriveErrorUI? error)
        {
            if (error != null)
            {
                error.CanRetry = false;
            }

            var drive = Provider?.Drives.Where(x => x.Mapping.DriveLetter == error?.DriveLetter).SingleOrDefault();
            if (drive != null)
            {
                drive?.RequestErrorResolution(error?.LocalId.ToString() ?? "");
            } else
            {
                // error raised from provider
                Provider?.RequestErrorResolution(error?.LocalId.ToString() ?? "");
            }
            if (error != null)
            {
                error.CanRetry = true;
            }
        }

        /// <summary>
        /// Retries every sync error in the current filtered list in parallel on pool threads,
        /// showing the spinner until all requests return.
        /// </summary>
        public async Task RetryAll()
        {
            IsRetryAllSpinVisible = true;
            await Task.WhenAll(filteredErrors.Where(e => e.IsSyncError).Select(error => Task.Run(() =>
            {
                RetryForError(error);
            })));
            IsRetryAllSpinVisible = false;
        }

        /// <summary>
        /// A null drive lets RequestErrorMoveAndSetState route the move to the provider.
        /// </summary>
        public async Task<ErrorCode> MoveError(DriveErrorUI error, string filePath)
        {
            var drive = Provider?.Drives.Where(x => x.Mapping.DriveLetter == error?.DriveLetter).SingleOrDefault();
            return await RequestErrorMoveAndSetState(error, drive, filePath);
        }

        /// <summary>
        /// A null error reports Success without any request. Success removes the error through
        /// RemoveConflict, and every other code, not only AlreadyExists and AccessDenied, turns the
        /// entry into a MoveError.
        /// </summary>
        public async Task<ErrorCode> RequestErrorMoveAndSetState(DriveErrorUI error, IDrive driveWithError, string filePath)
        {
            if (error == null)
            {
                return ErrorCode.Success;
            }

            ErrorCode errorCode;
            if (driveWithError == null && Provider != null)
            {
                errorCode = await Provider.RequestErrorMove(error.LocalId?.ToString() ?? "", filePath);
            }
            else
            {
                errorCode = await (driveWithError?.RequestErrorMove(error.LocalId?.ToString() ?? "", filePath));
            }

            switch (errorCode)
            {
                case ErrorCode.AlreadyExists:
                    error.ErrorType = DriveErrorType.MoveError;
                    break;
                case ErrorCode.Success:
                    RemoveConflict(error);
                    break;
                case ErrorCode.AccessDenied:
                    error.ErrorType = DriveErrorType.MoveError;
                    break;
                default:
                    error.ErrorType = DriveErrorType.MoveError;
                    break;
            }

            return errorCode;
        }

        /// <summary>
        /// The conflict is removed from the lists whatever result the controller returns; the
        /// result is only logged and passed back.
        /// </summary>
        public async Task<ErrorCode> ResolveConflict(DriveErrorUI conflict, ConflictResolutionType resolutionType)
        {
            ErrorCode result = await _resolveConflictsController.ResolveConflictingItem(conflict, resolutionType);
            
            RemoveConflict(conflict);
            _log.WriteInfo($"Conflict: {conflict.ErrorID} was resolved with result: {result}");
            return result;
        }

        /// <summary>
        /// Same as the overload above, with a target path passed to the controller for the rename.
        /// </summary>
        public async Task<ErrorCode> ResolveConflict(DriveErrorUI conflict, ConflictResolutionType resolutionType, string renamePath)
        {
            ErrorCode result = await _resolveConflictsController.ResolveConflictingItem(conflict, resolutionType, renamePath);

            RemoveConflict(conflict);
            _log.WriteInfo($"Conflict: {conflict.ErrorID} was resolved with result: {result}");
            return result;
        }

        public bool UserConfirmationRequired(DriveErrorUI conflict, ConflictResolutionType resolutionType)
        {
            return _resolveConflictsController.UserConfirmationRequired(conflict, resolutionType);
        }

        /// <summary>
        /// Marks the error resolved, strips resolved errors from the existing drive objects and
        /// rebuilds the lists from them rather than from the provider; IsResolved also stops
        /// GetErrors from carrying it over. The message tells listeners the issue count went down.
        /// </summary>
        public void RemoveConflict(DriveErrorUI error)
        {
            error.IsResolved = true;

            List<DriveInfoUI> newDrives = RemoveResolvedErrors();

            UpdateUI(newDrives);
            WeakReferenceMessenger.Default.Send(new IssuesCountChangedMessage(false));
        }

        private List<DriveInfoUI> RemoveResolvedErrors()
        {
            foreach (DriveInfoUI drive in Drives)
            {
                // ToList takes a snapshot so removing errors does not change the collection being
                // enumerated.
                var resolvedErrors = drive.Errors.ToList().Where(x => x.IsResolved);
                foreach (DriveErrorUI resolvedError in resolvedErrors)
                {
                    drive.RemoveError(resolvedError);
                }   
            }
            return Drives.ToList();
        }

        /// <summary>
        /// "All" first, then each drive letter in Drives order.
        /// </summary>
        private List<string> GetFilteringOptions()
        {
            List<string> options = new List<string> { DefaultFilteringOption };
            foreach(var drive in Drives)
            {
                options.Add(drive.DriveLetter);
            }
            return options;
        }

        public void FilterDrives(string? filterText = null)
        {
            // An empty search term matches everything, an empty path never matches a non-empty
            // term, and otherwise the match is a case-insensitive substring test; for example
            // "report" matches "D:\Docs\Report.txt".
            Func<string, string, bool> filterFunction = (textToSearch, searchTerm) =>
                !string.IsNullOrEmpty(searchTerm) ? !string.IsNullOrEmpty(textToSearch) ? textToSearch.ToUpperInvariant().Contains(searchTerm.ToUpperInvariant()) : false : true;

            // A drive filter keeps only errors with exactly that drive letter before the text
            // filter is applied.
            if (SelectedDriveFilter != DefaultFilteringOption)
            {
                var drivesToFilterBy = new List<DriveErrorUI>();

                foreach (DriveErrorUI errorConflict in Errors)
                {
                    if (errorConflict.DriveLetter == SelectedDriveFilter)
                    {
                        drivesToFilterBy.Add(errorConflict);
                    }
                }

                if (!string.IsNullOrEmpty(filterText))
                {
                    FilteredErrors = drivesToFilterBy.Where(x => filterFunction.Invoke(x.FilterPath, filterText)).ToList();
                }
                else
                {
                    FilteredErrors = drivesToFilterBy;
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(filterText))
                {
                    FilteredErrors = Errors.Where(x => filterFunction.Invoke(x.FilterPath, filterText)).ToList();
                }
                else
                {
                    FilteredErrors = Errors;
                }
            }
        }

        internal Action<string> OnShowErrorPopup;

        /// <summary>
        /// Disconnected and invalid licence exclude each other. Each handler clears the other flag
        /// only when its own becomes true, so clearing it cannot trigger a loop.
        /// </summary>
        partial void OnIsDisconnectedChanged(bool value)
        {
            if (value)
            {
                // when off internet / disconnected, don't let the invalid license message take priority.
                IsInvalidLicence = false;
            }

            OnPropertyChanged(nameof(IsNormalState));
        }

        partial void OnIsInvalidLicenceChanged(bool value)
        {
            if (value)
            {
                // when has invalid license, don't report it like we're disconnected
                IsDisconnected = false;
            }

            OnPropertyChanged(nameof(IsNormalState));
        }

        partial void OnIsLicenceExpiredChanged(bool value)
        {
            if (value)
            {
                // when has invalid license, don't report it like we're disconnected
                IsDisconnected = false;
            }

            OnPropertyChanged(nameof(IsNormalState));
        }

        /// <summary>
        /// Every state other than Connected counts as disconnected; NotStarted also clears loading
        /// so the disconnected view is shown instead of the spinner.
        /// </summary>
        public void SetConnectionState(ConnectionState connectionStatus)
        {
            IsDisconnected = (connectionStatus != ConnectionState.Connected);
            if (connectionStatus == ConnectionState.NotStarted) {
                IsLoading = false;
            }

            if (UploadVisibilityFullViewModel != null)
            {
                UploadVisibilityFullViewModel.ShowConnectionIssue = IsDisconnected;
            }
        }

        /// <summary>
        /// Invalid and Expired clear loading so their messages are visible; Validated clears both
        /// flags, and any other state changes nothing.
        /// </summary>
        public void SetLicencedState(LicenceState licensed)
        {
            switch (licensed)
            {
                case LicenceState.Invalid:
                    {
                        IsLoading = false;
                        IsInvalidLicence = true;
                        break;
                    }
                case LicenceState.Expired:
                    {
                        IsLoading = false;
                        IsLicenceExpired = true;
                        break;
                    }
                case LicenceState.Validated:
                    {
                        IsInvalidLicence = false;
                        IsLicenceExpired = false;
                        break;
                    }
            }
        }

        /// <summary>
        /// An invalid config overrides the other blocking states and the loading screen.
        /// </summary>
        partial void OnIsInvalidConfigChanged(bool value)
        {
            if (value)
            {
                // when in an invalid config state, clear these
                IsDisconnected = false;
                IsInvalidLicence = false;
                IsLicenceExpired = false;
                IsLoading = false;
            }

            OnPropertyChanged(nameof(IsNormalState));
        }

        public void SetInvalidState()
        {
            IsLoading = false;
            IsInvalidConfig = true;
        }

        /// <summary>
        /// Zero stops a running countdown at once. A positive value replaces the remaining time,
        /// and the refresh enters the paused state and starts the timer if it is not already
        /// running; for example 3600 shows the one-hour text with 0 minutes.
        /// </summary>
        public void SetPausedState(uint pauseTime)
        {
            if (pauseTime == 0)
            {
                _timer?.Stop();
            }

            _remainingPauseTime = TimeSpan.FromSeconds(pauseTime);
            UpdateAppStatusPanel();
        }

        /// <summary>
        /// Raised because IsLoading reads the application's flag, which may have changed without
        /// this view model.
        /// </summary>
        public void OnAllDrivesMounted()
        {
            OnPropertyChanged(nameof(IsLoading));
        }

        public void OnSomeDrivesMounted()
        {
            OnPropertyChanged(nameof(IsLoading));
        }

        internal void ResetFilter()
        {
            SelectedDriveFilter = DefaultFilteringOption;
        }

        /// <summary>
        /// The status panel is hidden while signed out.
        /// </summary>
        partial void OnIsSignedOutChanged(bool value)
        {
            AppStatusPanelVisibility = value ? Visibility.Collapsed : Visibility.Visible;
        }

        /// <summary>
        /// Shows the loading screen while there are no drives and takes the signed-out flag from
        /// the application state view model.
        /// </summary>
        partial void OnDrivesChanged(List<DriveInfoUI> value){
            IsLoading = drives.Count <= 0;
            IsSignedOut = this._applicationStateVM.UserSignedIn == UserSignedInState.SignedOut;
        }

        /// <summary>
        /// Retry All appears only with two or more visible sync errors; a single one is retried
        /// from its own row.
        /// </summary>
        partial void OnFilteredErrorsChanged(List<DriveErrorUI> value){
            IsErrorListEmpty = value.Count == 0;
            IsRetryAllVisible = value.Count(error => error.IsSyncError) > 1;
        }

        /// <summary>
        /// Opens the log-level window with the current level and the link it uses to apply a
        /// change.
        /// </summary>
        public void OpenChangeLogLevelView(LogLevel selectedLogLevel)
        {
            new ChangeLogLevelView(selectedLogLevel, _link).Show();
        }

        public void UpdateSelectedLogLevel()
        {
            _menuService.SetSelectedLogLevel();
        }
    }
}
