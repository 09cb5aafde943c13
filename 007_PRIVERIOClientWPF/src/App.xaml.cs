/*
 * Starts and stops the WPF client process. At startup it parses the command line, reads
 * configuration through a registry helper and sets up logging. It allows one instance per user, or
 * per user session when VDI is enabled, and refuses elevated runs unless the configuration allows
 * them. It then builds the services and view models, checks code signatures and shows the main
 * view. Unhandled exceptions go to handlers that log and end the process with FailFast. The
 * shutdown paths share the _isShutdownStarted flag so only the first one runs its cleanup, and
 * they end in Terminate.
 */
using System;
using System.Collections.Generic;
using System.CommandLine;
using WELTERIA.PRIVERIO.Logger;
using Welteria.ProxyDiscovery;
using Microsoft.Extensions.DependencyInjection;
using NETWORKLIST;
using PRIVERIO.Client.ViewModel;
using PRIVERIO.Client.WPF.Services;
using PRIVERIO.Client.WPF.Services.Interfaces;
using Resource = PRIVERIO.Client.ViewModel.Languages.Resource;
using PRIVERIO.Client.CommonServices.Implementations;
using PRIVERIO.Client.Common;
using PRIVERIO.Client.Common.PriverioLink;
using PRIVERIO.Client.Common.Enums;
using PRIVERIO.Client.Common.Helpers;
using PRIVERIO.Client.Common.UiHostLink;
using PRIVERIO.Client.Common.Interfaces;
using PRIVERIO.Client.CommonServices.Interfaces;
using PRIVERIO.Client.DomainModel.Helpers;
using PRIVERIO.Client.Notification.Interfaces;
using PRIVERIO.Client.OperationalStatus.Interfaces;
using PRIVERIO.Client.WPF.Views;
using PRIVERIO.Client.WPF.Theme;
using PRIVERIO.Client.WPF.Verification;
using PRIVERIO.Client.WPF.Verification.Implementation;
using PRIVERIO.Generated.Config;
using PRIVERIO.Link;
using WELTERIA.PRIVERIO.Authentication.Helpers;
using WELTERIA.PRIVERIO.RegistryHelper;
using Windows.System.Profile;
using System.Runtime.InteropServices;
using System.Linq;
using System.Windows;
using System.Threading;
using System.Threading.Tasks;
using System.IO;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace PRIVERIO.Client.WPF
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        #region Private Members

        /// <summary>
        /// Built by ConfigureServiceProvider.ConfigureServices partway through startup and stays
        /// null before that. Constructors that take it, and the later GetService calls, rely on
        /// being run after that point.
        /// </summary>
        private IServiceProvider _serviceProvider;
        /// <summary>
        /// Domain application object. The shutdown handlers check it for null because an exit can
        /// happen before it is built, and await its Stop before terminating.
        /// </summary>
        private DomainModel.Interfaces.IApplication _application;

        /// <summary>
        /// Starts as the session of the running process and is replaced by --session_id when given.
        /// The log file name, the application paths and, under VDI, the mutex name all read it, so
        /// argument parsing has to run before any of them.
        /// </summary>
        private string _windowsSessionId = Process.GetCurrentProcess().SessionId.ToString();
        /// <summary>
        /// Left empty unless --config is passed; OnStartup then falls back to config.json in the
        /// install directory.
        /// </summary>
        private string _configPath;
        /// <summary>
        /// Set from --verify-only. When true, startup checks only its own signature and exits with
        /// either OK or InvalidCertificate status, without showing any window.
        /// </summary>
        private bool _isVerifyOnly;
        /// <summary>
        /// Set by the suspend handler and cleared by the normal handler. The resume toast appears
        /// only when this is true, so a normal-level event with no earlier suspend shows nothing.
        /// </summary>
        private bool _isSuspended;
        /// <summary>
        /// Read and set under lock(this) by OnGlobalShutdown, OnMainWindowClose and OnExit. The
        /// first caller sets it and runs its cleanup; any later caller logs and returns.
        /// </summary>
        private bool _isShutdownStarted;

        private CommonServices.Interfaces.IConfigService _configService;
        private Common.Interfaces.IVDIHelper _vdiHelper;
        private Common.Interfaces.IApplicationPaths _applicationPaths;
        private WELTERIA.PRIVERIO.Logger.ILog _meLog;

        private DomainModel.Interfaces.IConnectivityHelper _connectivityHelper;
        private INetworkListManager _networkListManager;

        private IRegistryKeyHelper _registryKeyHelper;

        private IOperationStatusService _operationStatusService;
        private LogLevelRegistryService _logLevelRegistryService;
        /// <summary>
        /// Kept in a field for the life of the process so the named mutex stays owned while this
        /// instance runs.
        /// </summary>
        private Mutex _singleInstanceMutex;
        /// <summary>
        /// Created only when FeatureGlobalEventShutdown is on. Otherwise it stays null, which is
        /// why OnMainWindowClose checks it before calling Stop.
        /// </summary>
        private Common.Helpers.SystemEventMonitor _globalShutdownMonitor;
        /// <summary>
        /// Stays null if startup ends before theme watching begins, for example in verify-only
        /// mode, so both shutdown handlers check it before Dispose.
        /// </summary>
        private ThemeWatcher _themeWatcher;

        #endregion Private Members
        /// <summary>
        /// Constructor for App partial class. Sets Uncalled Exception handlers as early as possible and sets Networklist manager object
        /// </summary>
        public App() : base()
        {
            // Created in the constructor and handed to the connectivity helper during startup,
            // which registers and later unregisters with it.
            _networkListManager = new NetworkListManagerClass();
            // Override the exception handler to ensure that it's handled locally also
            _configPath = string.Empty;
            // CatchException routes exceptions on Windows Forms threads to the ThreadException
            // event instead of the default error dialog. Both events registered here end in
            // handlers that stop the process with FailFast.
            System.Windows.Forms.Application.SetUnhandledExceptionMode(System.Windows.Forms.UnhandledExceptionMode.CatchException);
            System.Windows.Forms.Application.ThreadException += (s, e) => FatalExceptionHandler(e.Exception);
            // The app domain event carries an object rather than an Exception, so it goes through
            // FatalExceptionObjectHandler, which converts it first.
            System.AppDomain.CurrentDomain.UnhandledException += (s, e) => FatalExceptionObjectHandler(e.ExceptionObject);
        }

        /// <summary>
        /// Native shell32 call that gives the process an explicit AppUserModelID. OnStartup calls
        /// it before any window or notification is created.
        /// </summary>
        [DllImport("shell32.dll", SetLastError = true)]
        static extern void SetCurrentProcessExplicitAppUserModelID([MarshalAs(UnmanagedType.LPWStr)] string AppID);

        /// <summary>
        /// App is starting up, method used for catering all the low levels tasks for startup such as argument parsing and configuration before launching MainWindow
        /// </summary>
        /// <param name="e">Instance containing the event data.</param>
        protected override async void OnStartup(StartupEventArgs e)
        {
            // Stays true until the main view has been constructed. An exception before then
            // reaches FatalExceptionHandler with showDialog true, so the user sees a message box
            // before the process ends. After that, exceptions are only logged.
            var isCriticalStop = true;
            try
            {
                base.OnStartup(e);

                SetCurrentProcessExplicitAppUserModelID("TelmeMex.CloudDriveMapper");

                // Must run first because it can replace _configPath and _windowsSessionId, which
                // later steps read. Parse errors and unsupported arguments end the process inside
                // the parser through Terminate.
                if (!OnArgsParsing(e))
                {
                    return;
                }

                // Get the version of the UI
                var uiVersion = Process.GetCurrentProcess().MainModule.FileVersionInfo.FileVersion;
                // The version and PID are used only for the startup log line below.
                var uiPid = Process.GetCurrentProcess().Id;

                // Set up the log file
                var log = new Log();

                // App's own messages go through this wrapper with the MainThread category, while
                // most services receive the unwrapped log.
                _meLog = new LogWithContext(log, new LogContext { Category = "MainThread" });

                // This one helper instance is passed to the config service, the paths, several
                // services and signature verification, so they all resolve values against the same
                // key path.
                _registryKeyHelper = new RegistryKeyHelper(
                    null,
                    "SOFTWARE\\WELTERIA Cloud\\Cloud Drive Mapper");

                // Check version of PRIVERIO app.
                var priverioAppVersion = _registryKeyHelper.GetStringValue("InstallerVersion", KeyLevel.LocalMachine) ?? "unknown";
                // Falls back to "unknown" when the InstallerVersion value is absent.
                _meLog.WriteInfo("PRIVERIO Installer version {0}", null, nameof(OnStartup), priverioAppVersion);
                _meLog.WriteInfo("Starting PRIVERIO UI version {0} [PID={1}]", null, nameof(OnStartup),
                    uiVersion ?? "unknown", uiPid);

                // Create a config for the current version if one does not exist
                _registryKeyHelper.CreateRegistryKey("", KeyLevel.LocalMachine);

                // PRIVERIO setup local variables
                string appDir = _registryKeyHelper.GetStringValue("Path", KeyLevel.LocalMachine) ?? string.Empty;
                // --config wins. Otherwise the file is config.json under the Path value from the
                // registry. If that value is missing, appDir is empty and Path.Combine returns
                // just "config.json", which resolves against the working directory.
                _configPath = string.IsNullOrEmpty(_configPath) ? Path.Combine(appDir, "config.json") : _configPath;

                // InitConfig has to load the file before Config is read on the next lines.
                _configService = new ConfigService(_registryKeyHelper);
                _configService.InitConfig(_configPath);

                var config = _configService.Config;

                // The VDI helper needs the loaded config, and the single-instance check below
                // needs the VDI helper, which fixes this order.
                _vdiHelper = new VDIHelper(config, EnvironmentHelper.IsWindowsServer());

                // Early check and stop if another instance of the same user is already running
                if (!InitialiseSingleInstanceCheck())
                {
                    // Terminate calls Environment.Exit, so a second instance stops here and none
                    // of the remaining startup runs.
                    Terminate((int)ExitStatus.MultipleInstances);
                }

                // The base paths depend on the VDI helper and the session id. The log directory
                // comes from them, so the file sink can only be attached after this call.
                _applicationPaths = new ApplicationPaths(_vdiHelper, _registryKeyHelper, _windowsSessionId);
                _applicationPaths.InitBasePaths();

                // Set various start-up variables if not set yet
                var file = System.IO.Path.Combine(_applicationPaths.LogDirectoryPath,
                    $"PRIVERIO_UI_{DateTime.Now.ToUniversalTime():yyyyMMddTHHmmss}_{_windowsSessionId}.log");
                log.AddSink(new LogSinkFile(file));
                var sinkErrorLog = new LogErrorsSink();
                // The error sink raises this event for error entries. The handler moves to a
                // worker task so the logging caller is not held up, then uses Dispatcher.Invoke
                // because OnErrorLogDetected touches MainWindow, which belongs to the UI thread.
                sinkErrorLog.ErrorLogDetected += (sender, text) =>
                {
                    // Log file detected error
                    Task.Run(() =>
                    {
                        // Errors are shown in the UI only when the development flag in config is
                        // on; otherwise the event is ignored.
                        if (config.DevelopmentAnyErrorToUi)
                        {
                            Current.Dispatcher.Invoke((Action)(() => { OnErrorLogDetected(text); }));
                        }
                    });
                };
                log.AddSink(sinkErrorLog);

                // Add a listener to the registry for changes to log level 
                var level = config.LogLevel;
                var runStateDetector = new ApplicationRunStateDetector(log);
                // The elevation result decides whether startup continues below, and it is also
                // passed to the service provider.
                var isElevated = runStateDetector.GetRunState().IsElevated;

                _meLog.WriteInfo($"PRIVERIO UI user: {Environment.UserName} (elevated={isElevated})");
                _meLog.WriteInfo("VDI checks are " +
                          (_vdiHelper.IsVDIEnabled ? "enabled" : "disabled") +
                          " and OS: " + EnvironmentHelper.GetOSVersion());
                // Starts from the level in config and polls the registry at the configured
                // interval, applying changes to the shared log.
                _logLevelRegistryService = new LogLevelRegistryService(log, _registryKeyHelper, level,
                    TimeSpan.FromSeconds(config.RegistryMonitorPollIntervalSecs));
                _logLevelRegistryService.Start();
                //Set Logger for implemented IconService
                IconService.Instance.SetLogService(log);
                // Created before the elevation check so it can show the elevation-prohibited
                // toast.
                var toastNotificationService = new ToastNotificationService(config, log);

                if (isElevated)
                {
                    // An elevated run continues only when DevelopmentAllowElevation is set.
                    // Otherwise the error is logged and flushed, a toast is shown and the process
                    // exits with ElevationProhibited.
                    if (!config.DevelopmentAllowElevation)
                    {
                        _meLog.WriteError("PRIVERIO cannot be run with administrative privileges. Exiting");
                        _meLog.Flush();
                        toastNotificationService.ShowToast(Resource.Notification_ElevationProhibited,
                            ToastNotificationType.ElevationProhibited);
                        Terminate((int)ExitStatus.ElevationProhibited);
                    }
                }
                // Only writes debug lines and swallows its own failures, so it cannot stop
                // startup.
                LogClientApiVersion();

                _meLog.WriteInfo("Feature toggles: {0}", null, nameof(OnStartup), _configService.PrintFeatureToggles());

                _meLog.WriteTrace("Non-default config values:\n{0}", null, nameof(OnStartup),
                    _configService.PrintNonDefaultValues());

                // All the relevant local variables to be initialised after the log has been started
                var uiHostLink = new UiHostLinkGrpc(new UiHostLinkListener(log));

                // One link instance is shared by the service provider, the menu service, the shell
                // menu view model and the domain application.
                var priverioLink = new PriverioLinkGrpc(new PriverioLinkListener(log));

                // Trace output from proxy discovery goes to App's own logger.
                var proxyWrapper = new ProxyWrapper(logger: v => _meLog?.WriteTrace(v));

                _connectivityHelper = new ConnectivityHelper(
                    log,
                    _networkListManager,
                    proxyWrapper);

                // Registers for network list events; OnExit unregisters.
                _connectivityHelper.RegisterNetworklistManager();

                // The device id is computed once here. It is a random GUID when no system id is
                // available, and an empty string when reading the id fails.
                var bifrostApiService = new BifrostApiService(log, config, _applicationPaths, _registryKeyHelper, proxyWrapper,
                    GetDeviceId());

                var licenceService = new LicenceService(bifrostApiService, _registryKeyHelper);

                var policyService = new PolicyService(
                    log,
                    config,
                    _applicationPaths,
                    _registryKeyHelper,
                    new EnvironmentVariableHelper(),
                    bifrostApiService);

                // Receives the instances built above, so those are shared with anything resolved
                // from it later: the dump scanner, the support package service, the operation
                // status service and the notification service.
                _serviceProvider = ConfigureServiceProvider.ConfigureServices(
                    _configPath,
                    log,
                    priverioLink,
                    bifrostApiService,
                    config,
                    _connectivityHelper,
                    _registryKeyHelper,
                    licenceService,
                    proxyWrapper,
                    _applicationPaths,
                    policyService,
                    isElevated);
                // GetService returns null when no scanner is registered, so the check is skipped
                // in that case.
                _serviceProvider.GetService<IDumpFileScannerService>()?.CheckSystemErrorServiceState();
                var registryUiHelper = new RegistryUiHelper();

                var spawnCoreService = new SpawnCoreService(
                    _configPath,
                    config,
                    _vdiHelper,
                    _applicationPaths,
                    log,
                    _registryKeyHelper,
                    _windowsSessionId,
                    _serviceProvider);

                var displayModeService = new DisplayModeService(log, registryUiHelper);

                var trayService = new TrayService(
                    uiHostLink,
                    displayModeService,
                    registryUiHelper, 
                    log,
                    !config.FeatureEnableHeadlessSysTray);

                var menuService = new MenuService(log, policyService, priverioLink);
                var diagnosticService = new DiagnosticService(
                    _configPath,
                    _applicationPaths,
                    log,
                    policyService,
                    _serviceProvider.GetRequiredService<ISupportPackageService>());

                // Set before the domain application and the view models are built from this policy
                // service.
                policyService.BrowserTitle = Resource.WebViewBrowserTitle;

                _application = new DomainModel.Models.Application(
                    config,
                    log,
                    _applicationPaths,
                    priverioLink,
                    uiHostLink,
                    spawnCoreService,
                    bifrostApiService,
                    policyService,
                    _connectivityHelper,
                    licenceService,
                    _serviceProvider,
                    proxyWrapper);
                // Resolved after the domain application is constructed; the shell menu and the
                // suspend and resume handlers below use it.
                _operationStatusService = _serviceProvider.GetRequiredService<IOperationStatusService>();

                var signInService = new SignInService(config, _application);
                var signInViewModel = new SignInViewModel(config, _application);

                var aboutViewModel = new AboutViewModel(_application, _registryKeyHelper,
                    Resource.Common_Version);

                var settingsViewModel = new SettingsViewModel(_application, _registryKeyHelper);
                
                var errorTrackerViewModel = new ErrorTrackerViewModel(_application);

                var applicationStateViewModel = new ApplicationStateViewModel(_application, _serviceProvider);

                var shellMenuViewModel = new ShellMenuViewModel(
                    _application,
                    applicationStateViewModel,
                    policyService,
                    log,
                    priverioLink,
                    _serviceProvider.GetRequiredService<IPriverioNotificationService>(),
                    _operationStatusService,
                    menuService);

                var activitiesViewModel = new ActivitiesViewModel(_application, config, _meLog);

                var verificationService = new SignatureVerificationService<A1C>(log,
                    new AssemblyService(log), _registryKeyHelper);

                // Verify-only still builds the services above, then exits through
                // OnMainWindowClose so that _application.Stop runs before Terminate.
                if (_isVerifyOnly)
                {
                    if (!verificationService.IsMySignatureValid())
                    {
                        _meLog.WriteInfo("Verification only flag is set and signature is NOT valid, exiting with error status.");
                        OnMainWindowClose((int)ExitStatus.InvalidCertificate, nameof(OnStartup));
                        return;
                    }
                    _meLog.WriteInfo("Verification only flag is set and signature is valid, exiting with OK status.");
                    OnMainWindowClose((int)ExitStatus.OK, nameof(OnStartup));
                    return;
                }

                // Theme watching starts only for normal runs, after verify-only mode has already
                // returned.
                _themeWatcher = new ThemeWatcher(log, displayModeService, trayService);
                _themeWatcher.StartThemeWatching();

                // A normal run needs both its own signature and the tools' signature to be valid.
                // If either fails, a toast is shown and the process exits with InvalidCertificate.
                if (!verificationService.IsMySignatureValid() || !verificationService.IsToolsSignatureValid())
                {
                    toastNotificationService.ShowToast(Resource.Notification_InvalidCertificate,
                        ToastNotificationType.InvalidCertificate);
                    OnMainWindowClose((int)ExitStatus.InvalidCertificate, nameof(OnStartup));
                    return;
                }

                // Start main view
                MainWindow = new MainView(
                    log,
                    config,
                    aboutViewModel,
                    signInService,
                    signInViewModel,
                    errorTrackerViewModel,
                    applicationStateViewModel,
                    shellMenuViewModel,
                    settingsViewModel,
                    activitiesViewModel,
                    policyService,
                    trayService,
                    menuService,
                    diagnosticService,
                    toastNotificationService,
                    exitCode => OnMainWindowClose(exitCode),
                    _serviceProvider);

                // Mark critical stop as false now, we have all items started and can handle exceptions independently
                isCriticalStop = false;
                // The first connectivity check runs only after the main view exists.
                _connectivityHelper.CheckCurrentConnectivity();

                if (config.FeatureGlobalEventShutdown)
                {
                    // Listens for a system event with this name. When it fires, OnGlobalShutdown
                    // stops the application and exits with OK.
                    _globalShutdownMonitor = new Common.Helpers.SystemEventMonitor(log, "InstantShutdownEvent");
                    _globalShutdownMonitor.OnEvent += OnGlobalShutdown;
                    _globalShutdownMonitor.Start();
                }

                // Marks the suspended state and shows a toast each time the operation level goes
                // to suspend.
                _operationStatusService.OperationLevelSuspend += (s, _) =>
                {
                    _isSuspended = true;
                    toastNotificationService.ShowToast(
                        Resource.Tray_Suspended_Title,
                        Resource.Tray_Suspended,
                        ToastNotificationType.Information);
                };

                // Shows the resume toast only when a suspend was seen before, then clears the flag
                // so a repeat event stays silent.
                _operationStatusService.OperationLevelNormal += (s, _) =>
                {
                    if (_isSuspended)
                    {
                        _isSuspended = false;
                        toastNotificationService.ShowToast(
                            Resource.Tray_Suspended_Resume_Title,
                            Resource.Tray_Suspended_Resume,
                            ToastNotificationType.Information);
                    }
                };
            }
            catch (Exception ex)
            {
                // Every startup failure ends the process here. The dialog is shown only if the
                // failure came before the main view was built.
                FatalExceptionHandler(ex, isCriticalStop);
            }
        }

        /// <summary>
        /// Fatal exception object handler, generally an unhandled exception which is around the app
        /// </summary>
        /// <param name="exceptionObject">Exception object</param>
        private void FatalExceptionObjectHandler(object exceptionObject)
        {
            try
            {
                // With a debugger attached, logging is skipped and the finally block ends the
                // process directly.
                if (!Debugger.IsAttached)
                {
                    var exception = exceptionObject as Exception;
                    if (exception == null)
                    {
                        // A thrown value that is not an Exception is wrapped so
                        // FatalExceptionHandler can log its text.
                        exception = new NotSupportedException("Exception of unrecognised type encountered " + exceptionObject.ToString());
                    }
                    FatalExceptionHandler(exception);
                }
            }
            finally
            {
                // Reached when a debugger is attached or the conversion above throws, since
                // FatalExceptionHandler otherwise ends the process itself.
                Environment.FailFast(exceptionObject.ToString());
            }
        }

        /// <summary>
        /// Fatal exception handler
        /// </summary>
        /// <param name="ex">Exception object</param>
        private void FatalExceptionHandler(Exception ex, bool showDialog = false)
        {
            // The finally block ensures FailFast runs even if logging or the message box throws.
            // The null-conditional calls cover failures that happen before the logger exists.
            try
            {
                _meLog?.WriteError("Fatal exception encountered: " + ex.ToString());
                _meLog?.Flush();
                if (showDialog)
                {
                    MessageBox.Show(ex.ToString(), "PRIVERIO Fatal Error", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            finally
            {
                // Report as an application failure
                Environment.FailFast(ex.ToString());
            }
        }

        /// <summary>
        /// Ends the process when the named system event fires. It uses the same lock guard as the
        /// other shutdown paths, so only the first request gets past it.
        /// </summary>
        private async void OnGlobalShutdown(object sender, EventArgs e)
        {
            // Thread safe check and set
            lock (this)
            {
                if (_isShutdownStarted)
                {
                    _meLog?.WriteDebug("Shutdown requested, but already started. Skipping new request.");
                    return;
                }
                _isShutdownStarted = true;
            }

            _meLog?.WriteInfo("Global shutdown event detected. Exit will be requested");

            if (_themeWatcher != null)
            {
                _themeWatcher.Dispose();
            }

            if (_application != null)
            {
                // Awaited so the application finishes stopping before Terminate calls
                // Environment.Exit.
                await _application.Stop();
            }

            Terminate((int)ExitStatus.OK);
        }

        /// <summary>
        /// Handler method to cater as requests to close/exit the app is initiated.
        /// Intercepts the close request and suppresses it until proceeding with the close preparation
        /// </summary>
        private async void OnMainWindowClose(int exitCode, [CallerMemberName] string caller = null)
        {
            // Thread safe check and set
            lock (this)
            {
                // If a shutdown is already in progress, this request is logged and dropped, and
                // its exit code is lost.
                if (_isShutdownStarted)
                {
                    _meLog?.WriteDebug("Shutdown requested, but already started. Skipping new request.");
                    return;
                }
                _isShutdownStarted = true;
            }

            _meLog?.WriteDebug($"Main window close requested with exit code ({exitCode}), by {caller}");

            if (_themeWatcher != null)
            {
                _themeWatcher.Dispose();
            }

            if (_application != null)
            {
                // Stop is awaited before the event monitor is stopped and the process terminates.
                await _application.Stop();
            }
            if (_globalShutdownMonitor != null)
            {
                _globalShutdownMonitor.Stop();
            }
            Terminate(exitCode);
        }

        /// <summary>
        /// This method is run at application exit.
        /// It de-registers with the Networklist manager
        /// </summary>
        protected override void OnExit(ExitEventArgs e)
        {
            // Runs its cleanup only when no other shutdown path has started; otherwise it returns
            // without unregistering from the network list manager.
            lock (this)
            {
                if (_isShutdownStarted)
                {
                    _meLog?.WriteDebug("Shutdown requested, but already started. Skipping new request.");
                    return;
                }
                _isShutdownStarted = true;
            }

            _connectivityHelper.UnRegisterforNetworklistManager();
            // Uses the exit code that WPF passes in with the shutdown.
            Terminate(e.ApplicationExitCode);
        }

        /// <summary>
        /// Terminate the app and provide passed exit status
        /// This is expected to be the gatekeeper for ending the UI application (called by _menuService.Exit and OnMainWindowExit)
        /// </summary>
        /// <param name="exitCode">Exit code to be used for terminating application</param>
        private void Terminate(int exitCode, [CallerMemberName] string caller = null)
        {
            // The caller name records which path asked to terminate.
            _meLog?.WriteDebug($"Terminate requested with exit code ({exitCode}), by:{caller}");

            // Log using different log levels based on successfully or failing
            if (exitCode == 0)
            {
                // Exit code 0 is logged as information and any other code as an error. The cast
                // prints the ExitStatus name next to the number.
                _meLog?.WriteInfo($"Stop UI with exit code {exitCode} ({(ExitStatus)exitCode})");
            }
            else
            {
                _meLog?.WriteError($"Stop UI with exit code {exitCode} ({(ExitStatus)exitCode})");
            }
            _meLog?.Flush();
            // The log is flushed and disposed before Environment.Exit, because the process ends on
            // the next call.
            _meLog?.Dispose();
            Environment.Exit(exitCode);
        }

        /// <summary>
        /// Parses command-line arguments
        /// </summary>
        /// <param name="e">Event arguments</param>
        /// <returns>If parsing is succesful</returns>
        private bool OnArgsParsing(StartupEventArgs e)
        {
            // WAP SERVER is not something we should use and is legacy from the WAP era
            // See discussion in https://docs.microsoft.com/en-us/windows/msix/non-store-developer-updates
            if (e.Args.Select((s) => s).Where((s) => s.Contains("----WindowsAppRuntimePushServer")).Count() > 0)
            {
                System.Console.Error.WriteLine("Cloud Drive Mapper UI does not support ----WindowsAppRuntimePushServer argument.");
                Terminate((int)ExitStatus.StartupError);
            }
            else if (e.Args.Select((s) => s).Where((s) => s.Contains("-ToastActivated") || s.Contains("-Embedding")).Count() > 0)
            {
                System.Console.Error.WriteLine("Cloud Drive Mapper UI does not support -ToastActivated or -Embedding arguments.");
                Terminate((int)ExitStatus.StartupError);
            }

            // --config
            var configOption = new Option<string>("--config")
            {
                Description = "The path of a custom config file"
            };

            // --session_id
            var windowsSessionIdOption = new Option<string>("--session_id")
            {
                Description = "Overridden session ID. If not set defaults to that of the current user"
            };

            // --verify-only
            var verifyOnlyOption = new Option<bool>("--verify-only")
            {
                Description = "Verify that this application is valid and allowed to run"
            };

            // The three options are registered on one root command; any other argument makes
            // parsing report an error.
            var rootCommand = new RootCommand("Cloud Drive Mapper user interface");
            rootCommand.Add(configOption);
            rootCommand.Add(windowsSessionIdOption);
            rootCommand.Add(verifyOnlyOption);
            // Attempt to parse options
            ParseResult result = rootCommand.Parse(e.Args, null);

            // On any parse error, all of the raw arguments are shown in a popup and the process
            // exits with StartupError, so the return below is never reached.
            if (result.Errors.Count > 0)
            {
                CustomPopUpView.Show("Invalid command line options:\n\n" + string.Join(" ", e.Args),
                    "Cloud Drive Mapper", PopUpButtonOptions.Ok);
                Terminate((int)ExitStatus.StartupError);
            }

            var configPath = result.GetValue(configOption);
            var sessionIdValue = result.GetValue(windowsSessionIdOption);
            // A null value means the option was absent, so the defaults set earlier stay in place.
            if (configPath != null)
            {
                _configPath = configPath;
            }
            if (sessionIdValue != null)
            {
                _windowsSessionId = sessionIdValue;
            }
            // False when --verify-only is absent.
            _isVerifyOnly = result.GetValue(verifyOnlyOption);
            return true;
        }

        /// <summary>
        /// Handle any errors detected in Log file
        /// </summary>
        /// <param name="text">Error text</param>
        private void OnErrorLogDetected(string text)
        {
            ((MainView)MainWindow).ShowCustomError(text);
        }

        /// <summary>
        /// Check for another instance with Named Mutex check
        /// </summary>
        /// <returns>true if no instance found and false if another instance found.</returns>
        private bool InitialiseSingleInstanceCheck()
        {
            // Check if another instance of this UI is running already
            // If another instance of PRIVERIO is operating, then leave this instance in silence (Running app instances will pop up Configuration window if a user requests)
            // Process Name is also same as Named Mutex identifier
            var mutexName = Application.ResourceAssembly.GetName().Name + "." + Environment.UserName;
            // Without VDI, all sessions of one user share a single mutex name and so allow only
            // one instance between them.
            if (_vdiHelper.IsVDIEnabled)
            {
                mutexName = mutexName + _windowsSessionId;
            }
            // The mutex is held in a field for the life of the process so that it stays owned. Its
            // name is the assembly name plus the user name, for example "PRIVERIO.Client.UI.alice".
            // When VDI is enabled the session id is appended as well, so each session of the same
            // user counts as its own instance.
            _singleInstanceMutex = new Mutex(true, mutexName, out var createdNew);
            // The mutex is requested with initial ownership. createdNew is false when a mutex with
            // this name already exists, which means another instance holds it.
            return createdNew;
        }

        /// <summary>
        /// Returns a Device ID that's required in some API responses to differentiate between devices.
        /// </summary>
        /// <returns>A string representing the device ID.</returns>
        private string GetDeviceId()
        {
            try
            {
                // Asks Windows for the device id that is scoped to this app's publisher.
                SystemIdentificationInfo systemIdInfo = SystemIdentification.GetSystemIdForPublisher();

                // With no source available, a new GUID is generated, so the id is different on
                // every launch.
                if (systemIdInfo.Source == SystemIdentificationSource.None)
                {
                    _meLog?.WriteDebug("System Id is not available to this client, fall back to generating a guid for this instance.");
                    return Guid.NewGuid().ToString();
                }
                else
                {
                    using var dataReader = global::Windows.Storage.Streams.DataReader.FromBuffer(systemIdInfo.Id);
                    byte[] bytes = new byte[systemIdInfo.Id.Length];
                    dataReader.ReadBytes(bytes);

                    // The raw bytes become uppercase hex without separators. For example, bytes
                    // 0x0A and 0xFF become "0A-FF" from BitConverter and then "0AFF".
                    return BitConverter.ToString(bytes).Replace("-", "");
                }
            }
            catch (Exception ex)
            {
                // Any failure while reading the system id is logged at debug level, and the method
                // then returns an empty string.
                _meLog?.WriteDebug("An error was thrown trying to get and parse the system Id, " + ex.Message);
            }

            return string.Empty;
        }

        /// <summary>
        /// Logs the client library and gateway api's version to the UI log.
        /// </summary>
        private void LogClientApiVersion()
        {
            try
            {
                var clientList = new List<Type>();
                clientList.Add(typeof(BriteNex.Client.IBifrostClient));
                clientList.Add(typeof(Renrolor.Huginn.Client.IHuginnClient));

                foreach (Type client in clientList) {
                    // A missing assembly throws, and the catch below handles it like any other
                    // error, so nothing further is logged.
                    var assembly = System.Reflection.Assembly.GetAssembly(client) ?? throw new InvalidOperationException($"Can't find assembly for '{client}'.");
                    _meLog?.WriteDebug($"Library '{assembly.GetName().Name}' version: {assembly.GetName().Version}");
                };
            }
            catch (Exception)
            {
                // Failures here only produce a debug message and never stop startup.
                _meLog?.WriteDebug("An unexpected error occurred while trying to get the assemblies versions");
                return;
            }
        }
    }
}
