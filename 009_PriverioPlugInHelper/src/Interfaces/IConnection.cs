namespace Priverio.PlugIn.Helper.Interfaces
{
  using PRIVERIO.Generated.Config;
  using Priverio.Common.GrpcClients.Interfaces;
  using Priverio.Common.Logging.Enums;
  using Priverio.Common.Logging.Interfaces;

  /// <summary>
  /// Plugin interface to provide way to start and stop logging.
  /// </summary>
  public interface IConnection
  {
    /// <summary>
    /// Start the Logger and Registry helpers
    /// </summary>
    void Startup(ToolContext toolContext);

    /// <summary>
    /// Stop the logger
    /// </summary>
    void Shutdown();

    /// <summary>
    /// Null until Startup has run.
    /// </summary>
    IConfig GetConfig();

    ILog GetLogger();

    /// <summary>
    /// Null when the mapping service is not running or cannot be reached.
    /// </summary>
    ICoAuthLinkClient GetGrpcClient();
  }
}
