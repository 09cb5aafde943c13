/*
 * Request that names the node to check out; beyond the drive fields it carries only the node id.
 */
using Lanlalor.Providers.Microsoft365.Models.MSGraph;

namespace Lanlalor.Providers.Microsoft365.Clients.Requests;

/// <summary>
/// https://learn.microsoft.com/en-us/graph/api/driveitem-checkout?view=graph-rest-1.0&tabs=http
/// </summary>
public class MicrosoftApiRequestDriveNodeCheckOut : MicrosoftApiRequestDriveData
{
  public required string NodeId { get; init; }
}
