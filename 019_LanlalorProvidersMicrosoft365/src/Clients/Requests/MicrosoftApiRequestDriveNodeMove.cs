/*
 * Request to move or rename a node to a new parent and name, stating whether an existing target
 * may be overwritten.
 */
using Lanlalor.Providers.Microsoft365.Models.MSGraph;

namespace Lanlalor.Providers.Microsoft365.Clients.Requests;

public class MicrosoftApiRequestDriveNodeMove : MicrosoftApiRequestDriveData
{
  public required string NodeId { get; init; }
  public required string NewParentId { get; init; }
  public required string NewName { get; init; }
  public required bool OverwriteAllowed { get; init; }
}
