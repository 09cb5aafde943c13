/*
 * Request to replace a node's content from a stream, with the content tag the node is expected to
 * have.
 */
using Lanlalor.Providers.Microsoft365.Models.MSGraph;

namespace Lanlalor.Providers.Microsoft365.Clients.Requests;

public class MicrosoftApiRequestDriveNodeSetContent : MicrosoftApiRequestDriveData
{
  public required string NodeId { get; init; }
  public required string ExpectedContentTag { get; init; }
  public required Stream ContentStream { get; init; }
}
