/*
 * Connects the application's view models and services to toast notifications, tray and menu state,
 * and dialog windows for the main window. The constructor subscribes handlers to error-tracker
 * collections, application-state property changes, the startup-policy event, toast activation and
 * messenger messages, and assigns the menu commands. OnInitialized hooks the shutdown service's
 * events to window visibility, closing and termination before calling Init with the window handle,
 * and OnClosed calls DeInit. Error and state handlers route through Notify, which picks the toast
 * call and text formatting by toast type. Each Show method closes the window held in
 * _currentOpenWindow before opening and storing a new one.
 */
using System;

using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;

using PRIVERIO.Client.Common;
using PRIVERIO.Client.Common.Enums;
using PRIVERIO.Client.DomainModel.Interfaces;
using PRIVERIO.Client.OperationalStatus.Interfaces;
using PRIVERIO.Client.ViewModel;
using PRIVERIO.Client.ViewModel.Helpers;
using PRIVERIO.Client.ViewModel.Languages;

using CommunityToolkit.Mvvm.Messaging;

using Microsoft.Extensions.DependencyInjection;
using Microsoft.Toolkit.Uwp.Notifications;
using Microsoft.Win32;

using WELTERIA.PRIVERIO.Logger;

using PRIVERIO.Client.WPF.Services;
using PRIVERIO.Client.WPF.Services.Interfaces;
using PRIVERIO.Generated.Config;
using Lanlalor.Priverio.Ui;
using WELTERIA.PRIVERIO.RegistryHelper;
using System.Windows.Interop;
using PRIVERIO.Client.CommonServices.Interfaces;
using Path=System.IO.Path;
using LogLevel = Lanlalor.Priverio.Ui.LogLevel;

namespace PRIVERIO.Client.WPF.Views
{
    public partial class MainView : System.Windows.Window
    {
        private readonly ILog _log;
        private readonly IConfig _config;
        private readonly AboutViewModel _aboutViewModel;
        private readonly SignInService _signInService;
        private readonly SignInViewModel _signInViewModel;
        private readonly ErrorTrackerViewModel _errorTrackerViewModel;
        private readonly ApplicationStateViewModel _applicationStateViewModel;
        private readonly ShellMenuViewModel _shellMenuViewModel;
        private readonly SettingsViewModel _settingsViewModel;
        private readonly ActivitiesViewModel _activitiesViewModel;
        private readonly IPolicyService _policyService;
        private readonly ITrayService _trayService;
        private readonly IMenuService _menuService;
        private readonly IToastNotificationService _toastNotificationService;
        private readonly IDiagnosticService _diagnosticService;
        private readonly IOperationStatusService  _operationStatusService;
        private readonly IShutdownService _shutdownService;
        
        /// <summary>
        /// Static, so other code can read it without an instance. Every MainView constructor
        /// overwrites it from config, and ShowActivityView reads it as a gate.
        /// </summary>
        public static bool FeatureEnableActivityView;
        /// <summary>
        /// Static copy of the config flag, overwritten by each MainView constructor.
        /// </summary>
        public static bool FeatureEnableUploadVisibility;
        
        /// <summary>
        /// The secondary window most recently opened by a Show method. It is null until the first
        /// one opens, and each Show method closes it before replacing it.
        /// </summary>
        private System.Windows.Window _currentOpenWindow;
        
        /// <summary>
        /// Set true only by RequestExit. While true, CoreStatus changes to ShutDownNormally or
        /// RequestedCoreRestart are ignored, so the core stopping after our own exit request does
        /// not start a second exit or a restart toast.
        /// </summary>
        private bool _shutdownRequested;
        /// <summary>
        /// Receives a process exit code. The codes used here are 0 for a normal close or exit, 1
        /// for a core restart or unplanned exit, and 5 when the installer is running.
        /// </summary>
        private Action<int> _terminateHandler;

        /// <summary>
        /// Takes its services from dependency injection. IShutdownService and
        /// IOperationStatusService are pulled from serviceProvider rather than passed directly.
        /// </summary>
        public MainView(
            ILog log,
            IConfig config,
            AboutViewModel aboutViewModel,
            SignInService signInService,
            SignInViewModel signInViewModel,
            ErrorTrackerViewModel errorTracker,
            ApplicationStateViewModel applicationStateViewModel,
            ShellMenuViewModel shellMenuViewModel,
            SettingsViewModel settingsViewModel,
            ActivitiesViewModel activitiesViewModel,
            IPolicyService policyService,
            ITrayService trayService,
            IMenuService menuService,
            IDiagnosticService diagnosticService,
            IToastNotificationService toastNotificationService,
            Action<int> terminateHandler,
            IServiceProvider serviceProvider)
        {
            // These two are assigned before InitializeComponent. WPF runs OnInitialized when the
            // XAML load inside InitializeComponent ends, and OnInitialized reads _shutdownService
            // at once. The early return at the installer check also needs _terminateHandler.
            _terminateHandler = terminateHandler;
            _shutdownService = serviceProvider.GetRequiredService<IShutdownService>();

            InitializeComponent();

            // Every message from this window is tagged with the "UI" category. The
            // shutdown-service handlers added in OnInitialized read _log only when their events
            // fire, which is after this assignment.
            _log = new LogWithContext(log, new LogContext { Category = "UI" });
            _config = config;
            _aboutViewModel = aboutViewModel;
            _signInService = signInService;
            _signInViewModel = signInViewModel;
            _shellMenuViewModel = shellMenuViewModel;
            _settingsViewModel = settingsViewModel;
            _activitiesViewModel = activitiesViewModel;
            _policyService = policyService;
            _trayService = trayService;
            _menuService = menuService;
            _diagnosticService = diagnosticService;
            // The static flags are copied from config here. The new-licence flag is pushed into
            // the shell menu view model instead of being kept on this class.
            FeatureEnableActivityView = config.FeatureEnableActivityView;
            _shellMenuViewModel.FeatureEnableNewLicense = config.FeatureEnableNewLicense;
            FeatureEnableUploadVisibility = config.FeatureEnableUploadVisibility;
            // Used only by the two diagnostic override handlers.
            _operationStatusService = serviceProvider.GetRequiredService<IOperationStatusService>();

            _toastNotificationService = toastNotificationService;

            //show notifications about developer mode
            if (_config.FeatureEnableHeadlessSysTray)
            {
                _toastNotificationService.ShowToastWithoutTimer(
                    Resource.Notification_HeadlessSysTrayEnabled,
                    ToastNotificationType.DevelopmentMode);
            }

            if (_config.FeatureEnableHeadlessStartup)
            {
                _toastNotificationService.ShowToastWithoutTimer(
                    Resource.Notification_HeadlessStartupEnabled,
                    ToastNotificationType.DevelopmentMode);
            }

            if (_config.FeatureEnableReactUi)
            {
                _toastNotificationService.ShowToastWithoutTimer(
                    Resource.Notification_ReactUiEnabled,
                    ToastNotificationType.DevelopmentMode);
            }

            // Waits only 1 ms for the installer mutex. If the installer holds it, a toast is shown
            // and the process is told to end with code 5. The return skips every subscription and
            // command below, so fields such as _errorTrackerViewModel and
            // _applicationStateViewModel stay unassigned.
            if (InstallerMutexHelper.IsInstallerRunning(TimeSpan.FromMilliseconds(1)))
            {
                _toastNotificationService.ShowToast(
                    Resource.Notification_InstallerRunning,
                    ToastNotificationType.InstallerRunning);
                _terminateHandler(5);
                return;
            }

            //wait till startup policy is loaded to show notifications
            _policyService.StartupPolicyLoaded += HandleStartupPolicyLoadedEvent;
            
            //Toast Activated
            ToastNotificationManagerCompat.OnActivated += HandleToastNotificationActions;

                        
            _errorTrackerViewModel = errorTracker;
            // Only added conflicts and added or removed error states raise toasts. The handlers
            // ignore other collection-change data.
            _errorTrackerViewModel.Conflicts.CollectionChanged += HandleConflict;
            _errorTrackerViewModel.ErrorStates.CollectionChanged += HandleErrorStateChanges;
            _errorTrackerViewModel.ErrorNotifications += HandleErrorNotifications;
            
            _applicationStateViewModel = applicationStateViewModel;
            // Every property change on the application state is fanned out by
            // HandleApplicationStatusUpdate to the tray, menu, settings and shell menu.
            _applicationStateViewModel.PropertyChanged += HandleApplicationStatusUpdate;

            _menuService.ExitCommand = new CommunityToolkit.Mvvm.Input.RelayCommand(ShowExitView);
            _menuService.SettingsCommand = new CommunityToolkit.Mvvm.Input.RelayCommand(ShowSettingsView);
            _menuService.IssuesViewCommand = new CommunityToolkit.Mvvm.Input.RelayCommand(ShowIssuesView);
            // This command can execute only while exit is not disabled in the shell menu.
            // RelayCommand evaluates the lambda whenever CanExecute is queried.
            _menuService.ActivityViewCommand = new CommunityToolkit.Mvvm.Input.RelayCommand(
                ShowActivityView, 
                () => !_shellMenuViewModel.IsExitDisabled);
            // The parameter is a whole number of hours, parsed as uint and converted to seconds.
            // For example, "2" gives 2 * 60 * 60 = 7200. Non-numeric or negative text fails
            // TryParse and does nothing. In an unchecked context, values above 1,193,046 hours
            // wrap around uint. Menu and shell-menu state change only after Pause has completed.
            _menuService.PauseCommand = new CommunityToolkit.Mvvm.Input.RelayCommand<string>(async x =>
            {
                var isSuccess = uint.TryParse(x, out var hours);
                if (isSuccess)
                {
                    var pauseTime = hours * 60 * 60;
                    await Pause(pauseTime);
                    _menuService.PauseCalled();
                    _shellMenuViewModel.SetPausedState(pauseTime);
                }
            });
            // The parameter is ignored. Resuming is a pause of zero seconds, followed by the same
            // menu and shell-menu updates as a pause.
            _menuService.ResumeCommand = new CommunityToolkit.Mvvm.Input.RelayCommand<string>(async x =>
            {
                await Pause(0);
                _menuService.ResumeCalled();
                _shellMenuViewModel.SetPausedState(0);
            });
            // The diagnostic and operational-override menu entries all map to handlers in this
            // class.
            _menuService.OnDiagnosticOpenLogs =
                new CommunityToolkit.Mvvm.Input.RelayCommand(DiagnosticOpenLogsFolder);
            _menuService.OnDiagnosticDeleteLogs =
                new CommunityToolkit.Mvvm.Input.RelayCommand(DiagnosticDeleteLogsFolder);
            _menuService.OnDiagnosticCopyPolicies =
                new CommunityToolkit.Mvvm.Input.RelayCommand(DiagnosticCopyPoliciesToClipboard);
            _menuService.OnDiagnosticCreateSupportPackage =
                new CommunityToolkit.Mvvm.Input.RelayCommand(DiagnosticCreateSupportPackage);
            _menuService.OnOperationalSuspendOverride =
                new CommunityToolkit.Mvvm.Input.RelayCommand(DiagnosticOverrideSuspend);
            _menuService.OnOperationalSuspendNormal =
                new CommunityToolkit.Mvvm.Input.RelayCommand(DiagnosticsOverrideNormal);
            // Maps "0" to "4" onto Error through Trace. For example, "3" gives Debug. Any larger
            // number falls back to Error, and non-numeric text does nothing.
            _menuService.OnChangeLogLevelCommand = new CommunityToolkit.Mvvm.Input.RelayCommand<string>(async x =>
            {
                var isSuccess = uint.TryParse(x, out var logLevel);
                if (isSuccess)
                {
                    LogLevel currentLogLevel = logLevel switch
                    {
                        4 => LogLevel.Trace,
                        3 => LogLevel.Debug,
                        2 => LogLevel.Info,
                        1 => LogLevel.Warning,
                        0 => LogLevel.Error,
                        _ => LogLevel.Error
                    };
                    _shellMenuViewModel.OpenChangeLogLevelView(currentLogLevel);
                }
            });
            
            // With the new UI enabled, the tray's open-menu callback is left unassigned, so
            // ShowShellMenu is never reached from the tray.
            if (!config.FeatureEnableReactUi)
            {
                _trayService.OnOpenMenu = ShowShellMenu;
            }
                       

            // The shell menu view model calls back into ShowAuthErrorView, passing the text to
            // display.
            _shellMenuViewModel.OnShowErrorPopup = ShowAuthErrorView;

            // Any close of the main window ends the process with code 0. This includes a close
            // requested through the shutdown service's Close event.
            this.Closed += (sender, e) =>
            {
                _terminateHandler(0);
            };
            _shutdownRequested = false;
            
            
            // Registered on WeakReferenceMessenger with this window as recipient. The username
            // shown prefers the provider's current username and falls back to MsalUsername when
            // that is null or empty. The toast carries the AuthRuntimeFailure type, so activating
            // it triggers reauthentication in HandleToastNotificationActions.
            WeakReferenceMessenger.Default.Register<AuthErrorAppStateMessage>(this, (r, m) =>
            {
                var email = string.IsNullOrEmpty(_shellMenuViewModel.Provider?.CurrentUsername) ? _shellMenuViewModel.MsalUsername : _shellMenuViewModel.Provider?.CurrentUsername;
                var message = string.Format(Resource.AuthErrorMessage, email);
                _menuService.SetSignedInState(UserSignedInState.SignedOut);

                _toastNotificationService.ShowActionToastWithoutTimer(
                    ToastNotificationType.AuthRuntimeFailure,
                    Resource.Notification_SignIn_Title,
                    message,
                    Resource.AuthErrorButton);                
            });
            // A sign-in message marks the menu as signed in and clears the settings view's auth
            // error state to Authenticated.
            WeakReferenceMessenger.Default.Register<SignedInAppStateMessage>(this, (r, m) =>
            {
                _menuService.SetSignedInState(UserSignedInState.SignedIn);
                _settingsViewModel.SetAuthErrorState(AuthenticationState.Authenticated);
            });
            // Applies the same three state changes as the InvalidConfig case in
            // HandleErrorNotifications, with no toast.
            WeakReferenceMessenger.Default.Register<SetInvalidConfigStateMessage>(this, (r, m) =>
            {
                _shellMenuViewModel.SetInvalidState();
                _trayService.SetMappingState(MappingState.NotFound);
                _menuService.SetMappingState(MappingState.NotFound);
            });
        }

        /// <summary>
        /// Creates the Win32 handle without showing the window and hands it to the shutdown
        /// service. All four event subscriptions are made before Init, so any event raised by Init
        /// already reaches these handlers.
        /// </summary>
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            
            // EnsureHandle creates the native window handle even while the window has never been
            // shown.
            var handle = new WindowInteropHelper(this).EnsureHandle();

            _shutdownService.ShowParentWindow += (s, e) =>
            {
                _log.WriteDebug("ShutdownService:ShowParentWindow event raised.");

                Visibility = Visibility.Visible;
            };

            _shutdownService.HideParentWindow += (s, m) =>
            {
                _log.WriteDebug("ShutdownService:HideParentWindow event raised.");

                this.Visibility = Visibility.Hidden;
            };

            // Close runs the normal window-close path: OnClosed calls DeInit, then the Closed
            // event ends the process with code 0.
            _shutdownService.Close += (s, o) =>
            {
                _log.WriteDebug("ShutdownService:Close event raised.");

                Close();
            };

            // Terminate ends the process directly without closing the window, so OnClosed and
            // DeInit do not run on this path.
            _shutdownService.Terminate += (s, o) =>
                {
                    _log.WriteDebug("ShutdownService:Terminate event raised.");

                    _terminateHandler(0);
                };

            _shutdownService.Init(handle);
        }

        /// <summary>
        /// De-register the shutdown service when the main view closes
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            // base.OnClosed is called after DeInit, so the Closed event subscribed in the
            // constructor fires once the shutdown service is de-registered.
            _shutdownService.DeInit();
            base.OnClosed(e);
        }

        /// <summary>
        /// Shows the confirmation toast after the copy call returns. An exception from the copy
        /// propagates and the toast is not shown.
        /// </summary>
        private void DiagnosticCopyPoliciesToClipboard()
        {
            _diagnosticService.CopyPoliciesToClipboard();
            _toastNotificationService.ShowToastWithoutTimer(
                Resource.Notification_PoliciesCopied,
                ToastNotificationType.PoliciesCopied);
        }
        
        private void DiagnosticOpenLogsFolder()
        {
            _diagnosticService.OpenLogsFolder();
        }

        /// <summary>
        /// Both the confirmation popup and the deletion run inside Task.Run. Logs are deleted only
        /// when the user confirms. Any exception in the task is rethrown by the await, then caught
        /// and logged.
        /// </summary>
        private async void DiagnosticDeleteLogsFolder()
        {
            try
            {
                await Task.Run(() =>
                {
                    bool startProcess = CustomPopUpView.Show(
                        Resource.AskUser_DeleteLogs,
                        "",
                        PopUpButtonOptions.OkCancel);

                    if (startProcess)
                    {
                        _diagnosticService.DeleteLogsFolder();
                    }
                });
            }
            catch (Exception e)
            {
                _log.WriteError($"Delete Logs Error: {e.Message}");
            }
        }

        private async void DiagnosticCreateSupportPackage()
        {
            try
            {
                // The Ctrl key state is read at the moment the command runs and is passed on as
                // the package flag.
                var isCtrlKeyPressed = (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control;

                // CreatePackage is async void and is not awaited, so its failures do not reach
                // this catch. CreatePackage logs and reports its own errors.
                CreatePackage(isCtrlKeyPressed);
            }
            catch (Exception e)
            {
                _log.WriteError($"Support Package Saving Error: {e.Message}");
            }
        }

        private void DiagnosticOverrideSuspend()
        {
            try
            {
                // The menu override status is set before the operational service is called. If the
                // service throws, the menu already shows the new status.
                _menuService.SetDiagnosticsOverrdeStatus(true);
                _operationStatusService.EnableOperationalLevelOverride();
            }
            catch (Exception e)
            {
                _log.WriteError($"Enable override operation level error: {e.Message}");
            }
        }

        private void DiagnosticsOverrideNormal()
        {
            try
            {
                _menuService.SetDiagnosticsOverrdeStatus(false);
                _operationStatusService.DisableOperationalLevelOverride();
            }
            catch (Exception e)
            {
                _log.WriteError($"Enable override operation level error: {e.Message}");
            }
        }

        /// <summary>
        /// Builds the zip on the current user's Desktop and reports the outcome through Notify.
        /// Success and failure both use a fresh ErrorDetails, which Notify routes to
        /// ShowToastWithoutTimer.
        /// </summary>
        private async void CreatePackage(bool ctrlModifierKeyHeld)
        {
            try
            {
                // We are saving the file to the user's Desktop
                var desktopFolder = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                // The file name uses a UTC timestamp with second precision, for example
                // priverio_20240131T142500_support_package.zip. Two packages made within the same
                // second get the same path.
                var utcNow = DateTime.Now.ToUniversalTime();
                var timeStamp = utcNow.ToString("yyyyMMddTHHmmss");
                var filename = $"priverio_{timeStamp}_support_package.zip";
                var zipFilePath = Path.Combine(desktopFolder, filename);

                // The flag is true only when the application state is SignedIn; every other
                // sign-in state gives false.
                var signInUsed = _applicationStateViewModel.UserSignedIn == UserSignedInState.SignedIn;
                await _diagnosticService.CreateSupportPackageAsZip(zipFilePath, signInUsed, ctrlModifierKeyHeld);

                Notify(
                    ToastNotificationType.SupportPackageSuccess,
                    Resource.Notification_SupportPackageSuccess,
                    new ErrorDetails());
            }
            catch (Exception e)
            {
                _log.WriteError($"Support Package Saving Error: {e.Message}");

                Notify(
                    ToastNotificationType.SupportPackageError,
                    Resource.Notification_SupportPackageError,
                    new ErrorDetails());
            }
        }

        /// <summary>
        /// Runs when items are added to the conflict collection. Removals and resets carry no
        /// NewItems and return at once. Content clash, name clash and upload-remote-deleted
        /// conflicts get an action toast of type FileError, which opens the issues view when
        /// activated. Any other conflict type gets a plain toast with SystemBasePath and no log
        /// entry.
        /// </summary>
        private void HandleConflict(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems == null)
            {
                return;
            }

            foreach (ConflictData item in e.NewItems)
            {
                //Handling Content Clash Conflict
                if (item.Conflict == SyncConflictType.ContentClash)
                {
                    _toastNotificationService.ShowActionToast(
                        ToastNotificationType.FileError,
                        Resource.IssueResolver_ContentClash_Title,
                        $"{Resource.IssueResolver_ContentClash_Message} {item.CloudBasePath}",
                        Resource.DriveView_ViewTitle);
                    _log.WriteInfo($"Notification shown for content clash conflict: {item.ConflictId}");
                }
                //Handling Name Clash Conflict
                else if (item.Conflict == SyncConflictType.NameClash)
                {
                    // The message depends on the local and remote node types: File/File,
                    // File/Directory and Directory/Directory each have their own text. Every other
                    // pairing, including Directory/File, falls through to the folder-file message.
                    var message = "";
                    if (item.LocalNodeType == NodeType.File 
                        && item.RemoteNodeType == NodeType.File)
                    {
                        message = Resource.IssueResolver_NameClash_Message_FileFile;
                    }
                    else if (item.LocalNodeType == NodeType.File
                             && item.RemoteNodeType == NodeType.Directory)
                    {
                        message = Resource.IssueResolver_NameClash_Message_FileFolder;
                    }
                    else if (item.LocalNodeType == NodeType.Directory
                             && item.RemoteNodeType == NodeType.Directory)
                    {
                        message = Resource.IssueResolver_NameClash_Message_FolderFolder;
                    }
                    else
                    {
                        message = Resource.IssueResolver_NameClash_Message_FolderFile;
                    }

                    _toastNotificationService.ShowActionToast(
                        ToastNotificationType.FileError,
                        Resource.IssueResolver_NameClash_Title,
                        $"{message} {item.CloudBasePath}",
                        Resource.DriveView_ViewTitle);
                    _log.WriteInfo($"Notification shown for name clash conflict: {item.ConflictId}");
                }
                //Handling Content Remote Deleted Conflict
                else if (item.Conflict == SyncConflictType.UploadRemoteDeleted)
                {
                    _toastNotificationService.ShowActionToast(
                        ToastNotificationType.FileError,
                        Resource.IssueResolver_ConflictRemoteTitle,
                        $"{Resource.IssueResolver_ConflictRemoteMessage} {item.CloudBasePath}",
                        Resource.DriveView_ViewTitle);
                    _log.WriteInfo($"Notification shown for upload remote deleted conflict: {item.ConflictId}");
                }
                else
                {
                    _toastNotificationService.ShowToast(
                        String.Format(Resource.Notification_FileConflict, item.SystemBasePath),
                        ToastNotificationType.FileError);
                }
            }
        }

        /// <summary>
        /// Toast arguments are compared with ToastNotificationType names, and unmatched arguments
        /// do nothing. The work runs through Dispatcher.Invoke because it opens dialogs.
        /// </summary>
        private void HandleToastNotificationActions(ToastNotificationActivatedEventArgsCompat e)
        {
            Application.Current.Dispatcher.Invoke(
                async () =>
                {
                    if (e.Argument == ToastNotificationType.InvalidLicense.ToString())
                    {
                        ShowAboutView();
                    }
                    else if (e.Argument == ToastNotificationType.BiFrostAuthFailure.ToString())
                    {
                        // With the flag off, the sign-in dialog opens. With it on, the provider is
                        // reset and asked to reauthenticate, and a null shell menu or provider
                        // skips the call.
                        if (!_config.FeatureAuthFlowImplementations)
                        {
                            ShowSignInView();
                        }
                        else
                        {
                            _shellMenuViewModel?.Provider?.ResetAuthenticationAndReauthenticate();
                        }
                    }
                    else if (e.Argument == ToastNotificationType.AuthRuntimeFailure.ToString())
                    {
                        _shellMenuViewModel?.Provider?.ResetAuthenticationAndReauthenticate();
                    }
                    else if (e.Argument == ToastNotificationType.SyncError.ToString()
                             || e.Argument == ToastNotificationType.FileError.ToString())
                    {
                        ShowIssuesView();
                    }
                });
        }

        /// <summary>
        /// A Replace change supplies both NewItems and OldItems, so both loops can run for one
        /// event.
        /// </summary>
        private void HandleErrorStateChanges(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (ErrorDetails error in e.NewItems)
                {
                    switch (error.Type)
                    {
                        case ErrorType.FileSyncError:
                            NotifySyncError(error);
                            break;
                        case ErrorType.LicenceServerUnreachable:
                            Notify(ToastNotificationType.BiFrostUnreachable, Resource.Notification_BiFrostUnreachable, error);
                            break;
                        //Handling Authentication (SignIn Needed) error
                        case ErrorType.ProviderAuthenticationFailure:
                            NotifySignInNeeded();
                            break;
                    }

                    //In the case that we can't load the user details we need to show a notification that BiFrost is not available
                    if (error.Id == "loadUserError" && error.Type == ErrorType.Unknown)
                    {
                        Notify(ToastNotificationType.BiFrostUnreachable, Resource.Notification_BiFrostUnreachable, error);
                    }
                }
            }

            // Only a removed FileSyncError counts as resolved. It raises a resolved toast and
            // removes one issue from both the tray and the menu.
            if (e.OldItems != null)
            {
                foreach (ErrorDetails error in e.OldItems)
                {
                    if (error.Type == ErrorType.FileSyncError)
                    {
                        Notify(ToastNotificationType.SyncErrorResolved, Resource.Notification_SyncErrorResolved, error);
                        _trayService.RemoveIssue();
                        _menuService.RemoveIssue();
                    }
                }
            }
        }

        /// <summary>
        /// Passes the tray, menu, log and toast services to the shared static helper, which does
        /// the handling.
        /// </summary>
        private void NotifySyncError(ErrorDetails newError)
        {
            Views.Functions.MainViewFunctions.NotifySyncError(newError, _trayService, _menuService, _log, _toastNotificationService);
        }

        /// <summary>
        /// Handles StartupPolicyLoaded callback when loading complete.
        /// Applies the notification policy and tells the user when policies
        /// were read from local files.
        /// </summary>
        private void HandleStartupPolicyLoadedEvent(object sender, EventArgs e)
        {   
           // Precondition: the event must be raised by the concrete PolicyService class, because
           // any other sender makes this cast throw InvalidCastException.
           var policyService = (PRIVERIO.Client.CommonServices.Implementations.PolicyService) sender;
           // The policy's notification setting is applied before the local-policy toast is
           // requested, so that toast is sent with the setting already in place.
           _toastNotificationService.DisableNotifications(policyService.NotificationsDisabled);
           if (policyService.PolicyFromLocalFiles)
           { 
                _toastNotificationService.ShowToast(
                    Resource.Notification_ReadingLocalPolicies,
                    ToastNotificationType.Information);
           }
           
        }


        /// <summary>
        /// Maps each error type raised through ErrorNotifications to a toast type and a resource
        /// text. A few cases also update mapping or drive state.
        /// </summary>
        private void HandleErrorNotifications(object sender, ErrorDetails e)
        {
            // Error types not listed here raise no toast. InvalidConfig only changes state and
            // shows no toast.
            switch (e.Type)
            {
                case ErrorType.DatabaseMigrationFailure:
                    Notify(ToastNotificationType.DatabaseError, Resource.Notification_DatabaseError, e);
                    break;
                // Besides the toast, a missing mapping group sets both the tray and the menu to
                // the NotFound mapping state.
                case ErrorType.MappingGroupNotFound:
                    Notify(ToastNotificationType.MappingError, Resource.Notification_MappingGroupNotFound, e);
                    _trayService.SetMappingState(MappingState.NotFound);
                    _menuService.SetMappingState(MappingState.NotFound);
                    break;
                case ErrorType.DatabaseRequiredHardMigration:
                    Notify(ToastNotificationType.DatabaseHardMigration, Resource.Notification_DatabaseHardMigration, e);
                    break;
                case ErrorType.DriveAlreadyUsedNonPRIVERIO:
                    Notify(ToastNotificationType.DriveMountingError, Resource.Notification_DriveLetterConsumed, e);
                    // The shell menu keeps the error so it can be listed. The log shows the drive
                    // from Context followed by a colon.
                    _shellMenuViewModel.AddDriveAlreadyInUseError(e);
                    _log.WriteError($"Drive is already in use({e.Context}:). Skipping this drive from the mapping process.");
                    break;
                case ErrorType.OutOfDriveLetters:
                    Notify(ToastNotificationType.DriveMountingError, Resource.Notification_OutOfLetters, e);
                    _shellMenuViewModel.AddOutOfDriveLettersError(e);
                    break;
                case ErrorType.InvalidConfig:
                    _shellMenuViewModel.SetInvalidState();
                    _trayService.SetMappingState(MappingState.NotFound);
                    _menuService.SetMappingState(MappingState.NotFound);
                    break;
                case ErrorType.DriveInvalidRemote:
                    Notify(ToastNotificationType.DriveMountingError, Resource.Notification_DriveInvalidRemote, e);
                    break;
                case ErrorType.DriveFileSystemMountFailure:
                    Notify(ToastNotificationType.DriveMountingError, Resource.Notification_DriveFileSystemMountFailure, e);
                    break;
                case ErrorType.DriveSlowNavigation:
                    Notify(ToastNotificationType.SlowNavigation, Resource.Notification_DriveSlowNavigation, e);
                    break;
                case ErrorType.BifrostConfigurationIssue:
                    Notify(ToastNotificationType.BiFrostConfigurationIssue, Resource.Notification_BifrostConfigurationIssue, e);
                    break;
                case ErrorType.LicenceUserCountExceeded:
                    Notify(ToastNotificationType.LicenceKeyUserCountExceeded, Resource.Notification_LicenceUserCountExceeded, e);
                    break;
                case ErrorType.FileSlowRead:
                    Notify(ToastNotificationType.SlowRead, Resource.Notification_SlowRead, e);
                    break;
                case ErrorType.Unknown:
                    Notify(ToastNotificationType.UnknownError, Resource.Notification_UnknownError, e);
                    break;
                case ErrorType.AdminMode:
                    Notify(ToastNotificationType.DriveMountingWarning, Resource.Notification_AdminMode, e);
                    break;
                case ErrorType.CoAuthWhilePaused:
                    Notify(ToastNotificationType.CoAuth, Resource.Notification_CoAuth_While_Paused, e);
                    break;
                case ErrorType.CoAuthDisabledAccountMismatch:
                    Notify(ToastNotificationType.CoAuthDisabled, Resource.Notification_CoAuth_Disabled_Account_Mismatch, e);
                    break;
                case ErrorType.CoAuthDisabledByAdmin:
                    Notify(ToastNotificationType.CoAuthDisabled, Resource.Notification_CoAuth_Disabled_By_Admin, e);
                    break;
                case ErrorType.CoAuthDisabledUrlNotDetected:
                    Notify(ToastNotificationType.CoAuthDisabled, Resource.Notification_CoAuth_Disabled_Url_Not_Detected, e);
                    break;
                case ErrorType.CoAuthDisabledOffline:
                    Notify(ToastNotificationType.CoAuthDisabled, Resource.Notification_CoAuth_Disabled_Offline, e);
                    break;
                
            }
        }

        /// <summary>
        /// The toast type decides the formatting. Four types show toastText unchanged.
        /// DriveMountingError fills the text's placeholder with everything before the first comma
        /// of Context, so "E,extra" gives "E". Support-package types use ShowToastWithoutTimer with
        /// Context filled in. All other types use ShowToast with Context filled in. A text without
        /// placeholders comes out unchanged from String.Format.
        /// </summary>
        private void Notify(ToastNotificationType toastNotificationType, string toastText, ErrorDetails e)
        {
            switch (toastNotificationType)
            {
                case ToastNotificationType.CoreUnplannedExit:
                case ToastNotificationType.LicenceKeyUserCountExceeded:
                case ToastNotificationType.BiFrostConfigurationIssue:
                case ToastNotificationType.BiFrostUnreachable:                
                    _toastNotificationService.ShowToast(toastText, toastNotificationType);
                    break;
                case ToastNotificationType.DriveMountingError:
                    // Precondition: Context must not be null for drive-mounting errors, because
                    // Split is called on it directly.
                    string driveLetter = e.Context.Split(",")[0];
                    _toastNotificationService.ShowToast(String.Format(toastText, driveLetter), toastNotificationType);
                    break;
                case ToastNotificationType.SupportPackageSuccess:
                case ToastNotificationType.SupportPackageError:
                    _toastNotificationService.ShowToastWithoutTimer(String.Format(toastText, e.Context), toastNotificationType);
                    break;
                default:
                    _toastNotificationService.ShowToast(String.Format(toastText, e.Context), toastNotificationType);
                    break;
            }
        }

        /// <summary>
        /// Uses the InvalidLicense toast type, so activating the toast opens the About view.
        /// </summary>
        private void NotifyInvalidLicence()
        {
            _toastNotificationService.ShowActionToast(
                ToastNotificationType.InvalidLicense,
                Resource.Notification_InvalidLicence_Title,
                Resource.Notification_InvalidLicence_Message,
                Resource.Notification_InvalidLicence_Button);
        }

        /// <summary>
        /// Uses the auth-failure toast type. Activation either opens the sign-in dialog or
        /// reauthenticates, depending on FeatureAuthFlowImplementations.
        /// </summary>
        private void NotifySignInNeeded()
        {
            _toastNotificationService.ShowActionToast(
                ToastNotificationType.BiFrostAuthFailure,
                Resource.Notification_SignIn_Title,
                Resource.Notification_SignIn_Message,
                Resource.Notification_SignIn_Button);
        }

        /// <summary>
        /// Dispatches on the changed property name. A null sender is ignored, and any other sender
        /// must be an ApplicationStateViewModel or the cast throws. Property names with no case do
        /// nothing.
        /// </summary>
        private void HandleApplicationStatusUpdate(object sender, PropertyChangedEventArgs e)
        {
            if (sender == null)
            {
                return;
            }
            var currentSender = (ApplicationStateViewModel)sender;
            ConnectionState tempConnectionState;
            switch (e.PropertyName)
            {
                case nameof(ApplicationStateViewModel.Licensed):
                    _trayService.SetLicenceState(currentSender.Licensed);
                    _menuService.SetLicenceState(currentSender.Licensed);
                    _settingsViewModel.SetLicenseState(currentSender.Licensed);

                    if (currentSender.Licensed == LicenceState.Invalid)
                    {
                        NotifyInvalidLicence();
                    }

                    // This runs on every Licensed change to Validated, so the development-mode
                    // toast can appear more than once.
                    if (currentSender.Licensed == LicenceState.Validated)
                    {
                        OnInitialStartup(currentSender.DevelopmentMode);
                    }

                    break;
                case nameof(ApplicationStateViewModel.Paused):
                    _trayService.SetPausedState(currentSender.Paused);
                    break;
                case nameof(ApplicationStateViewModel.Syncing):
                    _trayService.SetSyncingState(currentSender.Syncing);
                    break;
                case nameof(ApplicationStateViewModel.UserSignedIn):
                    _trayService.SetSignedInState(currentSender.UserSignedIn);
                    _menuService.SetSignedInState(currentSender.UserSignedIn);
                    break;
                case nameof(ApplicationStateViewModel.CoreStatus):
                    
                    // Traced cases: ShutDownNormally with no pending request calls RequestExit and
                    // ends with code 0. RequestedCoreRestart with no pending request shows a toast
                    // and ends with 1. UnplannedExit does the same whatever the flag. Once
                    // RequestExit has run, ShutDownNormally and RequestedCoreRestart do nothing.
                    var shutdown = currentSender.CoreStatus == CoreState.ShutDownNormally && !_shutdownRequested;
                    var restart = currentSender.CoreStatus == CoreState.RequestedCoreRestart && !_shutdownRequested;
                    if (shutdown)
                    {
                        _log.WriteInfo("Got shutdown request from Core directly");
                        RequestExit();
                    }
                    else if (restart
                             || currentSender.CoreStatus == CoreState.UnplannedExit)
                    {
                        Notify(ToastNotificationType.CoreUnplannedExit, Resource.Notification_CoreUnplannedExit, new ErrorDetails());
                        _terminateHandler?.Invoke(1);
                    }
                    break;
                case nameof(ApplicationStateViewModel.NetworkConnectionStatus):
                    // The offline toast is shown only for a real Disconnected state, not for
                    // OnlineNotSignedIn.
                    if (currentSender.NetworkConnectionStatus == ConnectionState.Disconnected)
                    {
                        Notify(ToastNotificationType.NoConnection, Resource.Notification_Offline, new ErrorDetails());
                    }

                    // The UI shows OnlineNotSignedIn as Disconnected. For example,
                    // OnlineNotSignedIn gives Disconnected in the shell menu, tray and menu, but
                    // raises no toast. Every other state passes through unchanged.
                    tempConnectionState = currentSender.NetworkConnectionStatus == ConnectionState.OnlineNotSignedIn
                        ? ConnectionState.Disconnected
                        : currentSender.NetworkConnectionStatus;
                    _shellMenuViewModel.SetConnectionState(tempConnectionState);
                    _trayService.SetConnectionState(tempConnectionState);
                    _menuService.SetConnectionState(tempConnectionState);
                    break;
                case nameof(ApplicationStateViewModel.AllDrivesMounted):
                    // False is also pushed to the tray and menu, but the shell-menu callback runs
                    // only when every drive is mounted.
                    _trayService.SetDrivesMountedState(currentSender.AllDrivesMounted);
                    _menuService.SetDrivesMountedState(currentSender.AllDrivesMounted);
                    if (currentSender.AllDrivesMounted)
                    {
                        _shellMenuViewModel.OnAllDrivesMounted();
                    }
                    break;
                case nameof(ApplicationStateViewModel.SomeDrivesMounted):
                    if (currentSender.SomeDrivesMounted)
                    {
                        _shellMenuViewModel.OnSomeDrivesMounted();
                    }
                    break;
                case nameof(ApplicationStateViewModel.AuthenticationStatus):
                    _trayService.SetAuthenticatedState(currentSender.AuthenticationStatus);
                    _menuService.SetAuthenticatedState(currentSender.AuthenticationStatus);
                    _settingsViewModel.SetAuthErrorState(currentSender.AuthenticationStatus);
                    // Besides updating the tray, menu and settings, the new authentication state
                    // is broadcast as an AuthErrorMessage to any messenger recipients.
                    WeakReferenceMessenger.Default.Send(new AuthErrorMessage(currentSender.AuthenticationStatus));
                    break;
            }
        }

        /// <summary>
        /// initial actions once the licence is valid
        /// </summary>
        private void OnInitialStartup(bool inDevelopmentMode)
        {
            if (inDevelopmentMode)
            {
                _toastNotificationService.ShowToast(
                    Resource.Notification_DevelopmentMode,
                    ToastNotificationType.DevelopmentMode);
            }
        }

        #region Show View
        /// <summary>
        /// If WindowService reports a SignInView already open, nothing happens. Otherwise the
        /// current window is closed and the sign-in dialog opens, with ShowDialog blocking until it
        /// closes.
        /// </summary>
        public void ShowSignInView()
        {
            if (WindowService.IsWindowOpen<SignInView>(true))
            {
                return;
            }

            _currentOpenWindow?.Close();

            _currentOpenWindow = new SignInView(_signInViewModel);
            _currentOpenWindow.ShowDialog();
        }

        /// <summary>
        /// Runs on the UI dispatcher so it can be called from the shell menu view model's callback.
        /// Because ShowDialog blocks, the settings view is set to Unauthenticated only after the
        /// auth error dialog closes.
        /// </summary>
        public void ShowAuthErrorView(string text)
        {
            Application.Current.Dispatcher.Invoke(() =>
            {
                if (WindowService.IsWindowOpen<AuthErrorView>(true))
                {
                    return;
                }

                _currentOpenWindow?.Close();

                _currentOpenWindow = new AuthErrorView(text, _shellMenuViewModel);
                _currentOpenWindow.ShowDialog();
                _settingsViewModel.SetAuthErrorState(AuthenticationState.Unauthenticated);
            });
        }

        public void ShowIssuesView()
        {
            if (WindowService.IsWindowOpen<IssueResolverView>(true))
            {
                return;
            }

            _currentOpenWindow?.Close();

            _currentOpenWindow = new IssueResolverView(_log, _shellMenuViewModel,_applicationStateViewModel);
            _currentOpenWindow.ShowDialog();
        }

        /// <summary>
        /// The feature flag is checked first. When it is off, the current window is left open and
        /// nothing is shown.
        /// </summary>
        public void ShowActivityView()
        {
            if (!FeatureEnableActivityView)
                return;
            if (WindowService.IsWindowOpen<ActivitiesView>(true))
            {
                return;
            }

            _currentOpenWindow?.Close();

            _currentOpenWindow = new ActivitiesView(_log, _activitiesViewModel, _policyService,_applicationStateViewModel);
            _currentOpenWindow.ShowDialog();
        }
        
        /// <summary>
        /// A duration of zero is how resuming is expressed, as used by ResumeCommand.
        /// </summary>
        private async Task Pause(uint durationInSeconds)
        {
            await _applicationStateViewModel.Pause(durationInSeconds);
        }

        /// <summary>
        /// Request Exit (Normal or via planned Shutdown for other reasons).
        /// </summary>
        private void RequestExit()
        {
            // The flag is set before the terminate handler runs, so a later CoreStatus of
            // ShutDownNormally or RequestedCoreRestart is ignored instead of starting a second
            // exit or a restart toast.
            _shutdownRequested = true;
            _terminateHandler?.Invoke(0);
        }

        public void ShowAboutView()
        {
            if (WindowService.IsWindowOpen<AboutView>(true))
            {
                return;
            }

            _currentOpenWindow?.Close();

            _currentOpenWindow = new AboutView(_log, _aboutViewModel, _policyService, _applicationStateViewModel);
            _currentOpenWindow.ShowDialog();
        }

        /// <summary>
        /// Wraps the text as Context, so the Notify default case formats it into the unknown-error
        /// text and shows it with ShowToast.
        /// </summary>
        public void ShowCustomError(string text)
        {
            Notify(ToastNotificationType.UnknownError, Resource.Notification_UnknownError, new ErrorDetails { Context = text });
        }
        
        public void ShowSettingsView()
        {
            if (WindowService.IsWindowOpen<SettingsView>(true))
            {
                return;
            }

            _currentOpenWindow?.Close();

            _currentOpenWindow = new SettingsView(_log, _settingsViewModel, _policyService, _config, _applicationStateViewModel, _signInService);
            _currentOpenWindow.ShowDialog();
        }

        /// <summary>
        /// Toggles the shell menu: if one is open it is closed, and nothing else happens. Unlike
        /// the other views, it opens with Show, so this method returns immediately. Activate brings
        /// it to the foreground, and any exception is only logged.
        /// </summary>
        private void ShowShellMenu()
        {
            // close window if it was open
            if (WindowService.IsWindowOpen<ShellMenuView>(true))
            {
                WindowService.CloseWindowIfOpen<ShellMenuView>();
                return;
            }

            try
            {
                _currentOpenWindow?.Close();
                ShellMenuView shellMenu = new ShellMenuView(_shellMenuViewModel, _menuService, _config, _signInService);
                shellMenu.Show();
                _currentOpenWindow = shellMenu;
                _currentOpenWindow.Activate();
            }
            catch (Exception e)
            {
                _log.WriteError($"{e.Message}");
            }
        }

        /// <summary>
        /// Only a dialog result of true disposes the tray and requests exit. A false or null
        /// result, such as closing the dialog, leaves the application running.
        /// </summary>
        private void ShowExitView()
        {
            if (WindowService.IsWindowOpen<ExitView>(true))
            {
                return;
            }

            _currentOpenWindow?.Close();

            _currentOpenWindow = new ExitView();
            if (_currentOpenWindow.ShowDialog() == true)
            {
                _trayService.DisposeTray();
                RequestExit();
            }
        }
        #endregion
    }
}
