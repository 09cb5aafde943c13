/*
 * Runs the core executable named by the registry value "CorePath", or in development mode waits
 * for a core started elsewhere. Either way it then finds the gRPC host by polling "*.grpc" files,
 * each named after a process ID with the host on its first line, and raises the result through
 * OnGrpcHostDetected. Only the production path creates _coreProcess, logs its output and raises
 * OnCoreExit when it exits. Start calls Stop first, so a previously spawned process is killed
 * before a new one is made.
 */
using PRIVERIO.Client.Common.Helpers;
using PRIVERIO.Client.Common.Interfaces;
using PRIVERIO.Client.CommonServices.Interfaces;
using PRIVERIO.Generated.Config;
using WELTERIA.PRIVERIO.Logger;
using WELTERIA.PRIVERIO.RegistryHelper;
using Microsoft.Extensions.DependencyInjection;
using System.Diagnostics;
using IoPath = System.IO.Path;

namespace PRIVERIO.Client.CommonServices.Implementations;

/// <summary>
/// Service responsible for launching and managing the lifecycle of the PRIVERIO Core process.
/// Supports both development and production modes, handling process output,
/// configuration selection, and gRPC host detection.
/// </summary>
public class SpawnCoreService : ISpawnCoreService
{
 
    private readonly IVDIHelper _vdiHelper;
    private readonly IApplicationPaths _applicationPaths;
    private readonly ILog? _log;
    private readonly IConfig _config;
    private readonly IRegistryKeyHelper _registryKeyHelper;
    private readonly IConfigGeneratorService _configGeneratorService;
    private readonly string _sessionId;
    private readonly bool _developmentMode;
    private readonly string _configPath;
    private readonly string _coreExePath;
    /// <summary>
    /// Set only by the production branch of Start and cleared by Stop. It stays null in development
    /// mode, so IsRunning then reports false and Stop does nothing.
    /// </summary>
    private Process? _coreProcess;

    
    /// <summary>
    /// Constructs a new SpawnCoreService instance.
    /// </summary>
    /// <param name="configPath">Path to the configuration file.</param>
    /// <param name="config">Configuration object.</param>
    /// <param name="vdiHelper">Helper for VDI-related operations.</param>
    /// <param name="applicationPaths">Application paths helper.</param>
    /// <param name="log">Logger instance.</param>
    /// <param name="registryHelper">Registry access helper.</param>
    public SpawnCoreService(string configPath, IConfig config, IVDIHelper vdiHelper, IApplicationPaths applicationPaths, 
        ILog? log, IRegistryKeyHelper registryHelper, string sessionId, IServiceProvider serviceProvider)
    {
        _vdiHelper = vdiHelper;
        _applicationPaths = applicationPaths;
        _log = new LogWithContext(log, new LogContext() { Category = "Core", Id = "Runner" });
        _sessionId = sessionId;

        

        _developmentMode = config.DevelopmentMode;
        _config = config;
        
        _registryKeyHelper = registryHelper;

        _configPath = configPath;
        // Read once here, so a missing registry value leaves an empty executable path for every
        // later Start.
        _coreExePath = _registryKeyHelper.GetStringValue("CorePath") ?? string.Empty;
        
        // Resolved once, but its temp config path is read anew on every Start.
        _configGeneratorService = serviceProvider.GetRequiredService<IConfigGeneratorService>();
    }

    public event EventHandler<int>? OnCoreExit;
    public event EventHandler<string?>? OnGrpcHostDetected;
    public event EventHandler? OnDevelopmentMode;

    /// <summary>
    /// Starts the PRIVERIO Core service, using appropriate logic for development or production modes.
    /// </summary>
    public async Task Start()
    {
        // Kills any core this instance spawned earlier, so repeated Start calls replace the
        // process instead of adding one.
        await Stop();

        if (IsDevelopmentMode())
        {
            // Not awaited, so development startup does not wait for the write. With the User
            // target the variable is stored for the user rather than only in this process's
            // environment.
            Task.Run(() =>
            {
                Environment.SetEnvironmentVariable("EXTERNALUSERID", _applicationPaths.ExternalUserId.ToString(), EnvironmentVariableTarget.User);
            });
            OnDevelopmentMode?.Invoke(this, EventArgs.Empty);
            // No process is spawned in this mode, and the wait accepts any gRPC file rather than
            // one tied to a known PID.
            await SearchDevelopmentCore();
            return;
        }

        _coreProcess = new Process();
        // Without EnableRaisingEvents the Exited event, and so OnCoreExit, would never fire.
        _coreProcess.EnableRaisingEvents = true;
        _coreProcess.Exited += OnExit;
        _coreProcess.ErrorDataReceived += OnStdErr;
        _coreProcess.OutputDataReceived += OnStdOut;
        // The working directory is the executable's folder. ArgumentList passes each value as its
        // own argument, so paths with spaces need no manual quoting.
        _coreProcess.StartInfo = new ProcessStartInfo(_coreExePath)
        {
            WorkingDirectory = Directory.GetParent(_coreExePath)?.FullName,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
            UseShellExecute = false,
            ArgumentList = { "--user_data_path", _applicationPaths.UserDataDirectoryPath, "--log_path", _applicationPaths.LogDirectoryPath, "--session_id", _sessionId }
        };

        // The generated temp config is preferred over _configPath. If neither file exists, the
        // core starts without any --config argument.
        if (!string.IsNullOrEmpty(_configGeneratorService.GetTempConfigFilePath) && File.Exists(_configGeneratorService.GetTempConfigFilePath))
        {
            _coreProcess.StartInfo.ArgumentList.Add("--config");
            _coreProcess.StartInfo.ArgumentList.Add(_configGeneratorService.GetTempConfigFilePath);
        }
        // Else use the original config file if it exists
        else if (!string.IsNullOrEmpty(_configPath) && File.Exists(_configPath))
        {
            _coreProcess.StartInfo.ArgumentList.Add("--config");
            _coreProcess.StartInfo.ArgumentList.Add(_configPath);
        }
        

        if (_vdiHelper.IsVDIEnabled)
        {
            _coreProcess.StartInfo.ArgumentList.Add("--vdi");
            _coreProcess.StartInfo.ArgumentList.Add("--vdi_root_path");
            _coreProcess.StartInfo.ArgumentList.Add(_applicationPaths.UserVDIRootDirectoryPath);
        }

        if (!String.IsNullOrEmpty(_applicationPaths.UserSharedCacheDirectoryPath))
        {
            _coreProcess.StartInfo.ArgumentList.Add("--user_shared_cache_path");
            _coreProcess.StartInfo.ArgumentList.Add(_applicationPaths.UserSharedCacheDirectoryPath);
        }

        // BeginOutputReadLine and BeginErrorReadLine only work once the process has started with
        // redirection enabled, so this order is required.
        _coreProcess.Start();
        _coreProcess.BeginOutputReadLine();
        _coreProcess.BeginErrorReadLine();
        _ = _coreProcess.WaitForExitAsync();
        _log?.WriteDebug($"Core process '{_coreExePath}' started with PID: {_coreProcess.Id}");
        // The new PID names the one gRPC file this instance waits for.
        await SearchControlledCoreAsync(_coreProcess.Id);
    }

    /// <summary>
    /// Stops the running PRIVERIO Core process and cleans up resources.
    /// </summary>
    public async Task Stop()
    {
        if (_coreProcess == null)
        {
            return;
        }

        // Reads are cancelled after the kill, and WaitForExit blocks until the process is gone, so
        // the returned Task is already complete.
        _coreProcess.Kill();
        _coreProcess.CancelOutputRead();
        _coreProcess.CancelErrorRead();
        _coreProcess.WaitForExit();

        // Clearing the field makes IsRunning false and turns a second Stop into a no-op.
        _coreProcess = null;
    }

    /// <summary>
    /// Checks whether the PRIVERIO Core process is currently running.
    /// </summary>
    /// <returns>True if the core process is running; otherwise, false.</returns>
    public bool IsRunning()
    {
        if (_coreProcess == null)
        {
            return false;
        }
        return !_coreProcess.HasExited;
    }

    /// <summary>
    /// Determines if the service is running in development mode.
    /// </summary>
    /// <returns>True if in development mode; otherwise, false.</returns>
    public bool IsDevelopmentMode()
    {
        return _developmentMode;
    }

    /// <summary>
    /// Returns the first "*.grpc" file in whatever order GetFiles yields. With no such file it
    /// returns an empty host and Pid 0, and a file name that is not an integer makes Int32.Parse
    /// throw.
    /// </summary>
    public CoreProcessInfo TryGetPriverioCoreHostInfo()
    {
        var grpcDirectory = _applicationPaths.UserGrpcDirectoryPath;
        _log?.WriteDebug($"Try to get grpc file in path: {grpcDirectory}");

        var grpcFiles = Directory.GetFiles(grpcDirectory, "*.grpc");

        foreach (var grpcFile in grpcFiles)
        {
            _log?.WriteDebug($"Detected grpc file: {grpcFile}");
            var host = ReadHostFromFile(grpcFile);
            var pid = Int32.Parse(IoPath.GetFileNameWithoutExtension(grpcFile));
            _log?.WriteDebug($"Detected host (PID={pid}) from grpc file {host}");
            return new CoreProcessInfo() { GrpcHost = host, Pid = pid };
        }

        return new CoreProcessInfo() { GrpcHost = string.Empty, Pid = 0 };
    }

    private async Task SearchControlledCoreAsync(int processId)
    {
        UInt32 waitGrpcFileSecs = _config.SetupWaitRpcInfoTimeoutSecs;

        _log?.WriteDebug("Production mode detected");

        // A PID of 0 reports an empty host at once instead of waiting.
        if (processId == 0)
        {
            OnGrpcHostDetected?.Invoke(this, string.Empty);
            return;
        }

        var grpcFile = IoPath.Combine(_applicationPaths.UserGrpcDirectoryPath, processId + ".grpc");
        _log?.WriteDebug($"Expected grpc file: {grpcFile}");

        // With SetupWaitRpcInfoTimeoutSecs = 30 the limit is 30 seconds, passed along with a 100
        // ms interval, which allows about 300 checks.
        var grpcFileTimeout = TimeSpan.FromSeconds(waitGrpcFileSecs);
        var pollInterval = TimeSpan.FromMilliseconds(100);

        var host = await WaitingTask.ExecUntil<string>(() =>
        {
            // A file that exists but has an empty first line reads as empty and counts the same as
            // a missing file.
            return File.Exists(grpcFile) ? ReadHostFromFile(grpcFile) : string.Empty;
        }, host => host != string.Empty, grpcFileTimeout, pollInterval, CancellationToken.None);
        _log?.WriteDebug($"Detected host {host} from grpc file {grpcFile}");
        OnGrpcHostDetected?.Invoke(this, host);
    }

    private async Task SearchDevelopmentCore()
    {
        UInt32 waitGrpcFileSecs = _config.SetupWaitRpcInfoTimeoutSecs;

        _log?.WriteDebug("Development mode detected");
        var grpcDirectoryPath = _applicationPaths.UserGrpcDirectoryPath;
        _log?.WriteDebug($"Wait grpc file in path: {grpcDirectoryPath}");

        var grpcFileTimeout = TimeSpan.FromSeconds(waitGrpcFileSecs);
        var pollInterval = TimeSpan.FromMilliseconds(100);

        // Unlike the production wait, any PID is accepted, so the first gRPC file found with a
        // non-empty host is taken.
        var coreInfo = await WaitingTask.ExecUntil<CoreProcessInfo>(() =>
        {
            var grpcFiles = Directory.GetFiles(grpcDirectoryPath, "*.grpc");

            foreach (var grpcFile in grpcFiles)
            {
                _log?.WriteDebug($"Detected grpc file: {grpcFile}");
                var host = ReadHostFromFile(grpcFile);
                var pid = Int32.Parse(IoPath.GetFileNameWithoutExtension(grpcFile));
                return new CoreProcessInfo() { GrpcHost = host, Pid = pid };
            }

            return new CoreProcessInfo() { GrpcHost = string.Empty, Pid = 0 };
        }, processInfo => processInfo.GrpcHost != string.Empty, grpcFileTimeout, pollInterval, CancellationToken.None);

        _log?.WriteDebug($"Detected host (PID={coreInfo.Pid}) from grpc file {coreInfo.GrpcHost}");
        OnGrpcHostDetected?.Invoke(this, coreInfo.GrpcHost);
    }


    private string ReadHostFromFile(string grpcFile)
    {
        // FileShare.ReadWrite lets the file be opened while another process still holds it open
        // for writing.
        using (var reader = new StreamReader(new FileStream(grpcFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
        {
            // Only the first line is used. A null or empty line returns an empty string, which
            // both waits treat as not yet ready.
            var hostLine = reader.ReadLine();

            if (string.IsNullOrEmpty(hostLine))
            {
                return string.Empty;
            }

            return hostLine;
        }
    }




    private void OnExit(object? sender, EventArgs e)
    {
        // Reports -1 when _coreProcess is already null, for example if Stop cleared it before this
        // handler ran.
        OnCoreExit?.Invoke(this, _coreProcess != null ? _coreProcess.ExitCode : -1);
    }

    private void OnStdErr(object? sender, DataReceivedEventArgs e)
    {
        // Null or empty lines are skipped, including the null that marks the end of the stream.
        if (string.IsNullOrEmpty(e.Data))
        {
            return;
        }
        // Core stderr lines are logged as errors and stdout lines as info, both prefixed "CORE: ".
        _log?.WriteError("CORE: " + e.Data);
    }

    private void OnStdOut(object? sender, DataReceivedEventArgs e)
    {
        if (string.IsNullOrEmpty(e.Data))
        {
            return;
        }
        _log?.WriteInfo("CORE: " + e.Data);
    }
}
