using PRIVERIO.Generated.Config;
using Priverio.Common.GrpcClients.Interfaces;

namespace Priverio.PlugIn.Helper.Implementation
{
  using Priverio.PlugIn.Helper.Interfaces;

  /// <summary>
  /// Passes path checks and conversions to the gRPC client. IsPriverioPath and GetSystemPathFromUncPath
  /// require a non-null client, so ShouldAdjustPaths has to be checked before them.
  /// </summary>
  public class UncPathConverterHelper : IUncPathConverterHelper
  {
    private readonly PRIVERIO.Generated.Config.IConfig _config;
    private readonly ICoAuthLinkClient _client;

    public UncPathConverterHelper(IConfig config, ICoAuthLinkClient client)
    {
      _config = config;
      _client = client;
    }

    public bool ShouldAdjustPaths()
    {
      return _client != null;
    }

    /// <summary>
    /// Field code text holds doubled backslashes, so paths are escaped before they are matched. For
    /// example, \\srv\a becomes \\\\srv\\a.
    /// </summary>
    public string EscapeBackslashes(string path)
    {
      return path.Replace(@"\", @"\\");
    }
    
    public bool IsPriverioPath(string path)
    {
      return _client.IsPriverioUncPath(path);
    }

    public string GetSystemPathFromUncPath(string path)
    {
      return _client.GetSystemPathFromPriverioUncPath(path);
    }
  }
}
