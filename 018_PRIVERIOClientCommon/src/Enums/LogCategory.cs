/*
 * Log categories whose names, taken with nameof, become the Category text of log contexts.
 */
namespace PRIVERIO.Client.Common.Enums
{
  public enum LogCategory
  {
    MainThread,
    UI,
    Auth,
    AuthLegacy,
    Core,
    Headless,
    Bifrost,
    Networking,
    Providers,
    Mapping,
    User,
    Notification,
    Telemetry,
    Utils,
    Operational,
    Install,
    Config,
    Launcher,
    Link,
  }
}
