namespace Priverio.Common.GrpcClients.Interfaces
{
  /// <summary>
  /// The core's answers about the product's UNC paths (CoAuthLink service, coauth_link.proto).
  /// </summary>
  public interface ICoAuthLinkClient
  {
    bool IsPriverioUncPath(string path);

    /// <summary>
    /// The local path a product UNC path stands for.
    /// </summary>
    string GetSystemPathFromPriverioUncPath(string path);
  }
}
