/*
 * Request to set a node's created and last-modified timestamps, either of which may be null.
 */
using Lanlalor.Providers.Microsoft365.Models.MSGraph;

namespace Lanlalor.Providers.Microsoft365.Clients.Requests;

public class MicrosoftApiRequestUpdateDriveNode : MicrosoftApiRequestDriveData
{
  public required string NodeId { get; init; }
  public required DateTimeOffset? CreatedDateTime { get; init; }
  public required DateTimeOffset? LastModifiedDateTime { get; init; }
}
