/*
 * Starts the launcher and hands off to the UI. It reads the install folder and installer version
 * from the registry, then loads config.json, using defaults when the file cannot be read. It
 * builds the VDI helper and the application paths from that config, adds a timestamped file log,
 * and logs the startup details. Finally it passes the arguments to SingleInstallRunner. Any
 * exception along the way is logged and turned into RunSingleInstallException.
 */
using PRIVERIO.Client.Common.Enums;
using PRIVERIO.Client.Common.Helpers;
using PRIVERIO.Client.Common.Interfaces;
using PRIVERIO.Generated.Config;
using WELTERIA.PRIVERIO.Authentication.Helpers;
using WELTERIA.PRIVERIO.Logger;
using WELTERIA.PRIVERIO.RegistryHelper;
using System;
using System.Diagnostics;
using System.IO;

namespace PRIVERIO.Client.Launcher.Services
{
  public class ApplicationService
  {
    private readonly ILog _rootLog;
    private readonly ILog _log;
    private IRegistryKeyHelper _registryKeyHelper;
    private IVDIHelper _vdiHelper;
    private IApplicationPaths _applicationPaths;
    private string _configPath;
    private string _windowsSessionId;

    public ApplicationService()
    {
      // The session id is read once here and reused for the log file name and for
      // ApplicationPaths.
      _windowsSessionId = Process.GetCurrentProcess().SessionId.ToString();
      _rootLog = new Log();
      _log = new LogWithContext(_rootLog, new LogContext { Category = "MainThread" });
    }
    public ExitStatus Run(string[] args)
    {
      try
      {
        var exeVersion = Process.GetCurrentProcess().MainModule?.FileVersionInfo.FileVersion;
        var processId = Process.GetCurrentProcess().Id;
        // Every registry read in the launcher goes through this helper and its fixed key,
        // including WPFPath in SingleInstallRunner.
        _registryKeyHelper = new RegistryKeyHelper(null, "SOFTWARE\\WELTERIA Cloud\\Cloud Drive Mapper", "");

        // If Path is missing, this becomes an empty string, so the config path becomes plain
        // "config.json", relative to the working directory.
        var priverioHomeDir = _registryKeyHelper.GetStringValue("Path", registryHive: Microsoft.Win32.RegistryHive.LocalMachine) ?? string.Empty;
        // No hive is given here, unlike for Path. The value may be null and is then logged as
        // "unknown".
        var installerVersion = _registryKeyHelper.GetStringValue("InstallerVersion");
        // A _configPath that is already set is kept; otherwise the file is looked for in the
        // install folder.
        _configPath = string.IsNullOrEmpty(_configPath) ? Path.Combine(priverioHomeDir, "config.json") : _configPath;
        // Read config.json from _configPath as the UI does (007 ConfigService.InitConfig): a
        // missing or unreadable file falls back to the defaults. VDIMode from it steers VDIHelper
        // and so the base paths below.
        Config config;
        try
        {
          config = JsonHelper.ReadExternalJsonFile<Config>(_configPath) ?? new Config();
        }
        catch (Exception)
        {
          config = new Config();
        }
        _vdiHelper = new VDIHelper(config, PRIVERIO.Client.Common.Helpers.EnvironmentHelper.IsWindowsServer());
        _applicationPaths = new ApplicationPaths(_vdiHelper, _registryKeyHelper, _windowsSessionId);
        // InitBasePaths must run before LogDirectoryPath is read for the log file name below.
        _applicationPaths.InitBasePaths();
        // The UTC stamp plus session id keeps logs from concurrent sessions apart, e.g.
        // "PRIVERIO_Launcher_20260101T093000_2.log".
        string logFile = Path.Combine(
         _applicationPaths.LogDirectoryPath,
         $"PRIVERIO_Launcher_{DateTime.Now.ToUniversalTime().ToString("yyyyMMddTHHmmss")}_{_windowsSessionId}.log");
        _rootLog.AddSink(new LogSinkFile(logFile));

        // Elevation is only logged; it does not change what the launcher does.
        var isElevated = new ApplicationRunStateDetector(_log).GetRunState().IsElevated;

        _log.WriteInfo("PRIVERIO Installer version {0}", null, "Run", installerVersion ?? "unknown");
        _log.WriteInfo("Starting PRIVERIO Launcher version {0} [PID={1}]", null, "Run", exeVersion ?? "unknown", processId);
        _log.WriteInfo($"PRIVERIO UI user: {Environment.UserName} (elevated={isElevated})");
        _log.WriteInfo("VDI checks are " + (_vdiHelper.IsVDIEnabled ? "enabled" : "disabled") + " and OS: " + PRIVERIO.Client.Common.Helpers.EnvironmentHelper.GetOSVersion());

        var singleInstallRunner = new SingleInstallRunner(_log, _registryKeyHelper);

        // The runner's ExitStatus is returned unchanged, so it becomes the process exit code.
        return singleInstallRunner.Start(args);

      }
      catch (Exception ex)
      {
        // Only the message goes out at error level; the stack trace is written at trace level.
        _log.WriteError("PRIVERIO launcher error: {0}", null, "Run", ex.Message);
        _log.WriteTrace("PRIVERIO launcher error: {0}", null, "Run", ex.StackTrace?.ToString() ?? string.Empty);
        return ExitStatus.RunSingleInstallException;
      }
    }
  }
}
