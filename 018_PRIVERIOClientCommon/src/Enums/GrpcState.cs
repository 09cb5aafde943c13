namespace PRIVERIO.Client.Common.Enums
{
  /// <summary>
  /// Possible state of Grpc connection
  /// </summary>
  public enum GrpcState
  {
    /// <summary>
    /// Connecting is 0, so an unset state reads as Connecting.
    /// </summary>
    Connecting,

    Connected,

    Ready,

    Disconnected
  }
}
