/*
 * Request to delete a node, with the content tag the node is expected to have.
 */
using Lanlalor.Providers.Microsoft365.Models.MSGraph;

namespace Lanlalor.Providers.Microsoft365.Clients.Requests;

public class MicrosoftApiRequestDriveNodeDelete : MicrosoftApiRequestDriveData
{
  public required string NodeId { get; init; }
  public required string ExpectedContentTag { get; init; }
}
