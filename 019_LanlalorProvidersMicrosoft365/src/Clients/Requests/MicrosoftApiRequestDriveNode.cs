/*
 * Request for one node by id, with flags for including details and for treating a missing node as
 * deleted.
 */
using Lanlalor.Providers.Microsoft365.Models.MSGraph;

namespace Lanlalor.Providers.Microsoft365.Clients.Requests;

public class MicrosoftApiRequestDriveNode : MicrosoftApiRequestDriveData
{
  public required string NodeId { get; init; }
  public required bool IncludeDetails { get; init; }
  public required bool TreatNotFoundAsDeleted { get; init; }
}
