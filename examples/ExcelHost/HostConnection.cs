using Microsoft.Win32;
using PRIVERIO.Generated.Config;
using Priverio.Common.Config.Factory;
using Priverio.Common.GrpcClients.Interfaces;
using Priverio.Common.Helpers;
using Priverio.Common.Logging.Enums;
using Priverio.Common.Logging.Factory;
using Priverio.Common.Logging.Interfaces;
using Priverio.PlugIn.Helper.Interfaces;
using RegistryStandIn;
using WELTERIA.PRIVERIO.RegistryHelper;

namespace ExcelHost;

/// <summary>
/// Connection.Startup opens the Windows registry, which Linux lacks, so this builds what it builds
/// (registry helper, config service with its HKLM overrides, logger) on a registry held in memory,
/// and finds the core as Connection.GetGrpcClient does: the session's GrpcDirectoryPath, the .grpc
/// file in it, a CoAuthLinkClient on the address it holds.
/// </summary>
public sealed class HostConnection : IConnection
{
    private const string ProductKey = @"SOFTWARE\WELTERIA Cloud\Cloud Drive Mapper";

    private readonly string _sessionId = System.Diagnostics.Process.GetCurrentProcess().SessionId.ToString();
    private readonly IRegistryKeyHelper _registry;
    private IConfig _config;
    private ILog _log;

    public HostConnection(string grpcDirectory, string logDirectory)
    {
        // The session's values the core writes under HKCU.
        var registry = new MemoryRegistry();
        registry.Values[(RegistryHive.CurrentUser, $@"{ProductKey}\{SessionDataKey}", "GrpcDirectoryPath")] = grpcDirectory;
        registry.Values[(RegistryHive.CurrentUser, $@"{ProductKey}\{SessionDataKey}", "LogDirectoryPath")] = logDirectory;
        _registry = new RegistryKeyHelper(null, registry);
    }

    private string SessionDataKey => @"SessionData\" + _sessionId;

    public void Startup(ToolContext toolContext)
    {
        var configService = ConfigServiceFactory.GetInstance(_registry);
        _config = configService.DefaultConfig();
        configService.LoadConfigRegistryOverride(_config);

        _log = LoggerFactory.GetLoggerInstance(_registry.GetStringValue(SessionDataKey, "LogDirectoryPath"), _config.LogLevel, toolContext, _sessionId, Environment.ProcessId);
        _log.WriteDebug($"{toolContext} starting up");
    }

    public void Shutdown() => _log.WriteDebug("shutting down");

    public IConfig GetConfig() => _config;

    public ILog GetLogger() => _log;

    public ICoAuthLinkClient GetGrpcClient()
    {
        string filePath = GrpcFileHelper.GetGrpcFilePath(_registry.GetStringValue(SessionDataKey, "GrpcDirectoryPath"));
        if (string.IsNullOrEmpty(filePath))
        {
            return null;
        }

        var client = new CoAuthLinkClient(_log);
        client.Start(GrpcFileHelper.ReadHostAddressFromFile(filePath));
        return client;
    }
}
