using Microsoft.Win32;

namespace Priverio.PlugIn.Helper.Factory
{
  using Priverio.PlugIn.Helper;
  using Priverio.PlugIn.Helper.Interfaces;

  /// <summary>
  /// Factory class to obtain the Connection to the plug-in interface.
  /// </summary>
  public static class ConnectionFactory
  {
    /// <summary>
    /// The shared connection is created once here and then reused; Startup has to be called on it
    /// before the config or the logger can be used.
    /// </summary>
    public static IConnection _instance;
    /// <summary>
    /// Provide an instance of the Connection helper
    /// </summary>
    /// <returns>Connection interface</returns>
    public static IConnection GetInstance()
    {
      // This check is not locked, so two threads calling at the same time can each create a
      // Connection.
      if (_instance == null)
      {
        _instance = new Connection();
      }
      return _instance;
    }
  }
}
