namespace Priverio.Common.Helpers
{
  using System.IO;
  using System.Linq;

  /// <summary>
  /// The core announces its gRPC address in a file &lt;pid&gt;.grpc in the session's gRPC folder,
  /// the address on the first line.
  /// </summary>
  public static class GrpcFileHelper
  {
    /// <summary>
    /// The first .grpc file in the folder; empty when no folder is given, it does not exist or
    /// holds none (the core is not running).
    /// </summary>
    public static string GetGrpcFilePath(string grpcDirectoryPath)
    {
      if (string.IsNullOrEmpty(grpcDirectoryPath) || !Directory.Exists(grpcDirectoryPath))
      {
        return string.Empty;
      }

      return Directory.GetFiles(grpcDirectoryPath, "*.grpc").FirstOrDefault() ?? string.Empty;
    }

    /// <summary>
    /// The address on the file's first line; empty when there is none. FileShare.ReadWrite lets the
    /// file be read while the core still has it open.
    /// </summary>
    public static string ReadHostAddressFromFile(string grpcFilePath)
    {
      using (var reader = new StreamReader(new FileStream(grpcFilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
      {
        return reader.ReadLine() ?? string.Empty;
      }
    }
  }
}
