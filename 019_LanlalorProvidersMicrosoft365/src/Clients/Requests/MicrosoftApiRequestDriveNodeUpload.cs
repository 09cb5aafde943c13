/*
 * Request to send one byte range, described by its content-range header, from a stream to an
 * upload session URL.
 */
using System.Net.Http.Headers;

namespace Lanlalor.Providers.Microsoft365.Clients.Requests;

public class MicrosoftApiRequestDriveNodeUpload : MicrosoftApiRequestDriveData
{
  public required string NodeId { get; init; }
  public required Uri UploadUrl { get; init; }
  public required ContentRangeHeaderValue ContentRange { get; init; }
  public required Stream ContentStream { get; init; }
}
