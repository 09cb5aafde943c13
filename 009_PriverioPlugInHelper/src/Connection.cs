/*
 * Sets up the plug-in's configuration, logger and gRPC client for the current process. Startup
 * must run first: it keeps an injected registry helper or creates a default one, loads the default
 * config and applies registry overrides, builds the logger, applies any log level override, and
 * then writes startup details. GetConfig and GetLogger return null until Startup has run, and
 * GetGrpcClient and Shutdown rely on the logger it creates. Session values such as the log and
 * gRPC directories are read from a registry key built from this process's Windows session id.
 */
namespace Priverio.PlugIn.Helper
{
  using PRIVERIO.Generated.Config;
  using Priverio.Common.Config.Factory;
  using Priverio.Common.Config.Interfaces;
  using Priverio.Common.GrpcClients.Interfaces;
  using Priverio.Common.Helpers;
  using WELTERIA.PRIVERIO.RegistryHelper;
  using Priverio.Common.Logging.Enums;
  using Priverio.Common.Logging.Factory;
  using Priverio.Common.Logging.Interfaces;
  using Priverio.PlugIn.Helper.Interfaces;
  using System;

  /// <summary>
  /// Class to provide Logger and Registry helpers
  /// </summary>
  public class Connection : IConnection
  {
    /// <summary>
    /// Created by InitialiseLogging during Startup and null before it.
    /// </summary>
    private ILog _log;

    /// <summary>
    /// Either passed to the second constructor or created in Startup while still null.
    /// </summary>
    private IRegistryKeyHelper _registry;

    private ToolContext _toolContext;

    private IConfigService _configService = null;

    private IConfig _config = null;

    private string _sessionId;

    private int _pid;

    /// <summary>
    /// Parsed from the registry override and left as Undefined when no override applies;
    /// WriteStartupInfo uses it to decide whether to report the override.
    /// </summary>
    private LogLevel _overriddenlogLevel;

    /// <summary>
    /// Reads the session id and process id once, at construction; the tool context stays Undefined
    /// until Startup sets it.
    /// </summary>
    public Connection()
    {
      _toolContext = ToolContext.Undefined;
      _sessionId = System.Diagnostics.Process.GetCurrentProcess().SessionId.ToString();
      _pid = System.Diagnostics.Process.GetCurrentProcess().Id;
    }

    /// <summary>
    /// Startup uses this registry helper instead of building one over the Windows registry.
    /// </summary>
    public Connection(IRegistryKeyHelper registry) : this()
    {
      _registry = registry;
    }

    public IConfig GetConfig()
    {
      return _config;
    }

    public ILog GetLogger()
    {
      return _log;
    }

    /// <summary>
    /// Start the Logger and Registry helpers
    /// </summary>
    public void Startup(ToolContext toolContext)
    {
      _toolContext = toolContext;

      // The ?? keeps a helper supplied through the constructor, and a second Startup call keeps
      // the helper from the first.
      _registry = _registry ?? new RegistryKeyHelper(null, @"SOFTWARE\TelmeMex\Cloud Drive Mapper", "");

      // The config must be loaded before InitialiseLogging, which reads its LogLevel and may
      // overwrite it, and the logger must exist before the WriteDebug below.
      _config = LoadConfig();

      InitialiseLogging();

      _log.WriteDebug($"{_toolContext} starting up");

      WriteStartupInfo();
    }

    /// <summary>
    /// Log shutdown message
    /// </summary>
    public void Shutdown()
    {
      _log.WriteDebug($"{_toolContext} shutting down");
    }

    public ICoAuthLinkClient GetGrpcClient()
    {
      try
      {

        // The directory comes from this session's registry data, and GrpcFileHelper turns it into
        // a file path; an empty result means no file was found.
        string filePath = GrpcFileHelper.GetGrpcFilePath(_registry.GetStringValue(GetSessionDataRegKey(), "GrpcDirectoryPath"));

        if (string.IsNullOrEmpty(filePath))
        {
          _log.WriteDebug("gRPC file is not found. PRIVERIO is not running");
          return null;
        }

        // An empty address means the file exists but yielded no host address.
        var address = GrpcFileHelper.ReadHostAddressFromFile(filePath);

        if (string.IsNullOrEmpty(address))
        {
          _log.WriteError("gRPC file is corrupted");
          return null;
        }

        // Any exception from the lookup, the file read or Start is logged and null is returned; a
        // null client makes the path converters skip all changes.
        var client = new CoAuthLinkClient(_log);
        client.Start(address);

        return client;

      }
      catch (Exception ex)
      {
        _log.WriteError($"Exception while attempting to connect to CoAuthLink: {ex}");
      }

      return null;
    }

    private string GetSessionDataRegKey()
    {
      // For example, session id 2 gives SessionData\2.
      return @"SessionData\" + _sessionId;
    }

    private IConfig LoadConfig()
    {
      _configService = ConfigServiceFactory.GetInstance(_registry);
      var config = _configService.DefaultConfig();
      // Registry values overwrite the defaults in place on the same config object.
      _configService.LoadConfigRegistryOverride(config);

      return config;
    }

    private void InitialiseLogging()
    {
      var logDirectory = _registry.GetStringValue(GetSessionDataRegKey(), "LogDirectoryPath");
      // The logger first uses the config's level, so the override below can replace it.
      _log = LoggerFactory.GetLoggerInstance(logDirectory, _config.LogLevel, _toolContext, _sessionId, _pid);

      var overriddenLogLevel = GetLogLevelRegistryOverride();
      _overriddenlogLevel = _log.GetLogLevelFromText(overriddenLogLevel);

      // A parsed override is applied to both the logger and the config, so GetConfig reports the
      // level actually in effect.
      if (_overriddenlogLevel != LogLevel.Undefined)
      {
        _log.SetLogLevel(_overriddenlogLevel);
        _config.LogLevel = _overriddenlogLevel;
      }
    }

    private void WriteStartupInfo()
    {
      _log.WriteDebug($"Office application PID: {_pid}");
      _log.WriteDebug($"Windows session Id: {_sessionId}");

      if (_overriddenlogLevel != LogLevel.Undefined)
      {
        _log.WriteDebug($"Overridden LogLevel: {_overriddenlogLevel.ToString()}");
      }

      _log.WriteDebug($"Feature toggles: {_configService.PrintFeatureToggles(_config)}");
      _log.WriteTrace($"Non-default config values:\n{_configService.PrintNonDefaultValues(_config)}");
    }

    private string GetLogLevelRegistryOverride()
    {
      // OverriddenLogLevel wins over LogLevel, and both are read without a subkey, unlike the
      // session data; if both are empty, an empty string is passed on for parsing.
      var logLevel = _registry.GetStringValue("OverriddenLogLevel");
      if (!string.IsNullOrEmpty(logLevel))
      {
        return logLevel;
      }
      logLevel = _registry.GetStringValue("LogLevel");
      if (!string.IsNullOrEmpty(logLevel))
      {
        return logLevel;
      }
      return string.Empty;
    }
  }
}
