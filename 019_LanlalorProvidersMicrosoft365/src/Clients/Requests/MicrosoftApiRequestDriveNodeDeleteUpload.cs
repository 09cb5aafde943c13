namespace Lanlalor.Providers.Microsoft365.Clients.Requests;

public class MicrosoftApiRequestDriveNodeDeleteUpload : MicrosoftApiRequestDriveData
{
  /// <summary>
  /// Node id whose upload session is deleted.
  /// </summary>
  public required string NodeId { get; init; }

  /// <summary>
  /// Upload session URL from <see cref="MicrosoftApiRequestDriveNodeCreateUpload"/>.
  /// </summary>
  public required Uri UploadUrl { get; init; }
}
