using PRIVERIO.Client.CommonServices.CustomEventArgs;
using PRIVERIO.Client.CommonServices.Interfaces;
using PRIVERIO.Client.CommonServices.Enums;
using PRIVERIO.Client.Notification.Options;
using WELTERIA.PRIVERIO.Logger;
using WELTERIA.PRIVERIO.RegistryHelper;
using Microsoft.Extensions.Options;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace PRIVERIO.Client.WPF.Services
{
    /// <summary>
    /// Executes the PRIVERIO.Client.NotificationProcess process to control
    /// App installation/registration for WNS (Windows Push Notification Service) push notifications.
    /// </summary>
    public sealed partial class WnsNotifyClientWrapper : INotifyClientWrapper
    {
        /// <summary>
        /// Event notification of a push message
        /// </summary>
        public event EventHandler<PriverioPushNotificationReceivedEventArgs>? PushNotificationReceived;

        /// <summary>
        /// Event notification of a push notification start message
        /// </summary>
        public event EventHandler<PriverioPushNotificationStartReceivedEventArgs>? PushNotificationStartReceived;

        /// <summary>
        /// Event notification of a push message broker process persistent error
        /// </summary>
        public event EventHandler? ProcessPersistentError;

        /// <summary>
        /// Event notification of a push message broker process temporary error
        /// </summary>
        public event EventHandler? ProcessTemporaryError;

        private readonly object _lockObject = new();

        private readonly ILog _logger;
        private readonly IRegistryKeyHelper _registryKeyHelper;
        private readonly IRunTimeInstallerService _runTimeInstallerService;
        private readonly WnsNotifyClientWrapperOptions _options;
        private Task? _processTask;
        private CancellationTokenSource? _cancellationTokenSource;
        private Process? _pushNotificationProcess;
        private bool _runTimeInstalled;

        /// <summary>
        /// Method to get a device channel URI.
        /// </summary>
        public string ChannelUri { get; private set; } = string.Empty;

        public WnsNotifyClientWrapper(
            ILog logger,
            IRegistryKeyHelper registryKeyHelper,
            IRunTimeInstallerService runTimeInstallerService,
            IOptions<WnsNotifyClientWrapperOptions> options)
        {
            _registryKeyHelper = registryKeyHelper;
            _runTimeInstallerService = runTimeInstallerService;
            _logger = new LogWithContext(logger, new LogContext { Category = "Notification", Id = "NotifyWNS" });
            _options = options.Value;
        }

        /// <summary>
        /// Registers package with App Id
        /// </summary>
        /// <param name="welteRiaNotifyAppId">The notify app id</param>
        public bool RegisterAppToPushNotifications(string welteRiaNotifyAppId)
        {
            try
            {
                // Build 19041 is the lowest Windows build accepted here; older builds throw, and
                // the outer catch logs the error and rethrows it.
                if (Environment.OSVersion.Version.Build < 19041)
                    throw new NotSupportedException("OS version does not support WNS");

                // Currently the PRIVERIO.Client.NotificationProcess process doesn't work in a elevated state, so WNS not available then
                if (_options.IsRunStateElevated)
                    throw new NotSupportedException("Running in an elevated state does not support WNS");

                lock (_lockObject)
                {
                    // NotificationProcess process is exited but in a time-out loop
                    if (_processTask != null && !_processTask.IsCompleted)
                    {
                        _logger.WriteDebug("Start of PushNotification when previous instance still running");
                        ExitProcessEventLoop();
                        return false;
                    }

                    // Stored under the lock so the next registration can see whether this run has
                    // finished.
                    _processTask = StartProcess(welteRiaNotifyAppId);
                }
            }
            catch (Exception e)
            {
                _logger.WriteError("PushNotification process start failed: " + e.Message);
                throw;
            }

            return true;
        }

        /// <summary>
        /// Unregisters package with App Id
        /// </summary>
        public void UnregisterAppFromPushNotifications()
        {
            lock (_lockObject)
            {
                ExitProcessEventLoop();
            }
        }

        private async Task StartProcess(string welteRiaNotifyAppId)
        {
            try
            {
                if (!_runTimeInstalled)
                {
                    // Set before the await, so the runtime install is attempted only once per
                    // instance, even if that attempt fails.
                    _runTimeInstalled = true;
                    await _runTimeInstallerService.InstallRunTimeAsync(RuntimeType.WindowsAppRuntime);
                }

                var wpfPath = _registryKeyHelper.GetStringValue("WPFPath", KeyLevel.LocalMachine) ?? string.Empty;

                string notificationPath;
                if (!string.IsNullOrEmpty(wpfPath)) 
                {
                    // The helper is expected in the Notifications folder beside the installed WPF
                    // executable.
                    notificationPath = Path.Combine(Path.GetDirectoryName(wpfPath) ?? string.Empty, "Notifications\\PRIVERIO.Client.NotificationProcess.exe");
                }

                else // Without an installed WPF path the relative path is used
                {
                    notificationPath = "Notifications\\PRIVERIO.Client.NotificationProcess.exe";
                }
                

                var psi = new ProcessStartInfo
                {
                    FileName = notificationPath,
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                    RedirectStandardInput = true,
                    CreateNoWindow = true,
                };
                if (welteRiaNotifyAppId != null)
                    psi.ArgumentList.Add(welteRiaNotifyAppId);

                // Created before the process starts, so the Exited handler and
                // ExitProcessEventLoop can cancel the wait loop.
                _cancellationTokenSource = new CancellationTokenSource();
                _pushNotificationProcess = new Process
                {
                    StartInfo = psi,
                    EnableRaisingEvents = true,
                };

                _pushNotificationProcess.Exited += Process_Exited;
                _pushNotificationProcess.OutputDataReceived += Process_OutputDataReceived;
                _pushNotificationProcess.ErrorDataReceived += Process_ErrorDataReceived;

                // Start the PRIVERIO.Client.NotificationProcess process
                _pushNotificationProcess.Start();
                // Both streams are read asynchronously, so that neither pipe fills up and blocks
                // the helper process.
                _pushNotificationProcess.BeginOutputReadLine();
                _pushNotificationProcess.BeginErrorReadLine();

                // Wait for the PRIVERIO.Client.NotificationProcess process exit, or a force exit action via cancellation token
                await RunProcessEventLoop();

                // Do a final check for PRIVERIO.Client.NotificationProcess process exit
                // Already signalled PRIVERIO.Client.NotificationProcess process to exit, so not interested in result
                _pushNotificationProcess.WaitForExit(TimeSpan.FromSeconds(10));

                // If still running the signal the PRIVERIO.Client.NotificationProcess process to exit failed so forcfully kill it
                if (!_pushNotificationProcess.HasExited)
                {
                    _pushNotificationProcess.Kill();
                    _pushNotificationProcess.WaitForExit();
                }

                // Read only after the process has surely exited, because ExitCode throws while the
                // process is still running.
                if (_pushNotificationProcess.ExitCode != 0)
                    _logger.WriteError($"PushNotification process exited with error code {_pushNotificationProcess.ExitCode}");
                else
                    _logger.WriteDebug("PushNotification process exited with zero");

                // Checks the exit code to see if the process failed or not. Message also reported from
                // PRIVERIO.Client.NotificationProcess process but extra precautions.
                switch (_pushNotificationProcess.ExitCode)
                {
                    // A clean exit is treated as a timeout, so subscribers can restart
                    // registration.
                    case 0:
                        // NotificationProcess process signalled to exit by timeout without any issues, so try again
                        OnTemporaryError();
                        break;
                    case 1000:
                    case 1001:
                    case 1002:
                    case 1003:
                    // The listed codes and any other nonzero code all count as persistent errors.
                    default:
                        // NotificationProcess process signalled issue with installation, will not recover without a reboot
                        OnPersistentError();
                        break;
                }
            }
            catch (Exception e)
            {
                _logger.WriteError("Exception in StartProcess: " + e.Message);
                OnPersistentError();
            }
            finally
            {
                // Runs on every path; the handlers are detached before Dispose, and clearing the
                // fields lets a later registration start.
                if (_pushNotificationProcess != null)
                {
                    _pushNotificationProcess.Exited -= Process_Exited;
                    _pushNotificationProcess.OutputDataReceived -= Process_OutputDataReceived;
                    _pushNotificationProcess.ErrorDataReceived -= Process_ErrorDataReceived;
                    _pushNotificationProcess.Dispose();
                }
                _pushNotificationProcess = null;
                _cancellationTokenSource = null;
            }
        }

        private async Task RunProcessEventLoop()
        {
            // Waits until the PRIVERIO.Client.NotificationProcess process exits or an exit is signalled via the cancellation token

            try
            {
                // Task.Delay with -1 waits forever until cancellation, so the loop wakes only when
                // the process exits or a stop is requested.
                while (_pushNotificationProcess is { HasExited: false } &&
                       _cancellationTokenSource is { IsCancellationRequested: false })
                {
                    await Task.Delay(-1, _cancellationTokenSource.Token);
                }
            }
            catch (OperationCanceledException)
            {
                _logger.WriteTrace("PushNotification process loop is exited");
            }
            catch (Exception e)
            {
                _logger.WriteDebug("PushNotification process loop error: " + e.Message);
            }
        }

        private void ExitProcessEventLoop()
        {
            try
            {
                // Sends the STOP line on standard input so the helper can exit by itself; the
                // token is cancelled afterwards, even if the helper has already exited.
                if (_pushNotificationProcess is { HasExited: false })
                {
                    // Not clean to have a process hard wired to read. But not going to start PRIVERIO.Client.NotificationProcess process
                    // just to signal, running PRIVERIO.Client.NotificationProcess process exit anyway. Could change channel "process std:in" in
                    // original code but that's beyond the scope of this for now.
                    _pushNotificationProcess.StandardInput.WriteLine("STOP");
                }

                _cancellationTokenSource?.Cancel();
            }
            catch (Exception e)
            {
                _logger.WriteError("Error sending STOP message to process " + e.Message);
            }
        }

        private void Process_Exited(object? sender, EventArgs e)
        {
            // Wakes RunProcessEventLoop as soon as the helper exits.
            _cancellationTokenSource?.Cancel();
        }

        private void Process_OutputDataReceived(object? sender, DataReceivedEventArgs e)
        {
            // An empty or null line, which also comes when the stream closes, is ignored.
            if (string.IsNullOrEmpty(e.Data))
                return;

            ParseMessage(e.Data!);
        }

        private void Process_ErrorDataReceived(object? sender, DataReceivedEventArgs e)
        {
            if (!string.IsNullOrEmpty(e.Data) && _logger != null)
                _logger.WriteError("ERROR: " + e.Data);
        }

        private void ParseMessage(string message)
        {
            // Because "std:out" in the PRIVERIO.Client.NotificationProcess process the parent pipes all std.tout - which includes debug messages
            // this code relies on the PRIVERIO.Client.NotificationProcess process keeping protocol command name in upper case with nothing else written to std:out

            var regexMatch = ProcessMessageParseRegex().Match(message);
            // Messages look like NAME:HEX; the match takes the leading upper-case name, and the
            // hex payload starts one character after it.
            var messageType = regexMatch.Value;
            // A line with no upper-case name breaks the protocol, so the helper is told to stop.
            if (string.IsNullOrEmpty(messageType))
            {
                // Only string messages are generated by std:out, so received not correctly encoded messages 
                _logger.WriteError("PushNotification process unknown message received: '" + message + "'. Force exit");
                ExitProcessEventLoop();
                return;
            }

            // A line whose rest is missing or not valid hex is not a protocol message, so it is
            // logged and ignored; this runs on the output reader's thread.
            byte[] payload;
            try
            {
                payload = Convert.FromHexString(message[(messageType.Length + 1)..]);
            }
            catch (Exception e) when (e is FormatException or ArgumentOutOfRangeException)
            {
                _logger.WriteDebug("PushNotification process non-protocol output ignored: '" + message + "'");
                return;
            }

            // Unknown names that still match the pattern are decoded and then ignored.
            switch (messageType)
            {
                case "STARTUP":
                    // Is a string
                    PushNotificationStartReceived?.Invoke(this, new PriverioPushNotificationStartReceivedEventArgs(Encoding.UTF8.GetString(payload)));
                    break;
                case "NOTIFICATION":
                    // Is a binary (TOAST payload xml in UTF-8)
                    PushNotificationReceived?.Invoke(this, new PriverioPushNotificationReceivedEventArgs(payload));
                    break;
                case "INFO":
                    // Is a string
                    _logger.WriteDebug("INFO: " + Encoding.UTF8.GetString(payload));
                    break;
            }
        }

        private void OnTemporaryError()
        {
            ProcessTemporaryError?.Invoke(this, EventArgs.Empty);
        }

        private void OnPersistentError()
        {
            ProcessPersistentError?.Invoke(this, EventArgs.Empty);
        }

        [GeneratedRegex(@"^([A-Z]+)")]
        private static partial Regex ProcessMessageParseRegex();
    }
}
