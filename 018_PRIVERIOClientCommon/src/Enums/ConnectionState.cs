/*
 * Connection states; the zero default is Disconnected, so unset values read as disconnected.
 */
namespace PRIVERIO.Client.Common.Enums
{
  public enum ConnectionState
  {
    Disconnected,
    Connected,
    StartupOffline,
    Startup,
    OnlineNotSignedIn,
    NotStarted
  }
}
