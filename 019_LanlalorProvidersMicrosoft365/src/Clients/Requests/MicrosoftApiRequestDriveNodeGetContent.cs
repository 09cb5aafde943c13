/*
 * Request to read a node's content, with an optional version, byte range and expected tag, plus a
 * token for cancelling the read.
 */
using System.Net.Http.Headers;

namespace Lanlalor.Providers.Microsoft365.Clients.Requests;

public class MicrosoftApiRequestDriveNodeGetContent : MicrosoftApiRequestDriveData
{
  public required string NodeId { get; init; }
  public required string? VersionId { get; init; }
  public required RangeHeaderValue? Range { get; init; }
  public required string? ExpectedContentTag { get; init; }
  public required CancellationToken CancellationToken { get; init; }
}
