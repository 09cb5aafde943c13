namespace Lanlalor.Providers.Microsoft365.Clients.Requests;

public class MicrosoftApiRequestDriveNodeCommitUpload : MicrosoftApiRequestDriveData
{
  /// <summary>
  /// Node id whose upload session is committed.
  /// </summary>
  public required string NodeId { get; init; }

  /// <summary>
  /// Upload session URL from <see cref="MicrosoftApiRequestDriveNodeCreateUpload"/>.
  /// </summary>
  public required Uri UploadUrl { get; init; }
}
