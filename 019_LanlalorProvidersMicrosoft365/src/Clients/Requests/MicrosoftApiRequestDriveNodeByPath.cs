/*
 * Request for a node found by a path relative to a parent id, optionally with details.
 */
namespace Lanlalor.Providers.Microsoft365.Clients.Requests;

public class MicrosoftApiRequestDriveNodeByPath : MicrosoftApiRequestDriveData
{
  public required string ParentId { get; init; }
  public required string NodePath { get; init; }
  public required bool IncludeDetails { get; init; }
}
