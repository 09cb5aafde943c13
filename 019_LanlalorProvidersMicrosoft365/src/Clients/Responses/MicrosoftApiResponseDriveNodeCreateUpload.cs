/*
 * Result of opening an upload session: the URL that the later upload, commit and delete requests
 * take.
 */
namespace Lanlalor.Providers.Microsoft365.Clients.Responses;

public class MicrosoftApiResponseDriveNodeCreateUpload
{
  public required Uri UploadUrl { get; init; }
}
