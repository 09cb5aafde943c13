namespace Priverio.PlugIn.Helper.Interfaces
{
  /// <summary>
  /// Helper to recognise and convert UNC PRIVERIO paths.
  /// </summary>
  public interface IUncPathConverterHelper
  {
    /// <summary>
    /// False when there is no gRPC client; the other members then must not be called.
    /// </summary>
    bool ShouldAdjustPaths();
    string EscapeBackslashes(string path);
    bool IsPriverioPath(string path);
    string GetSystemPathFromUncPath(string path);
  }
}
