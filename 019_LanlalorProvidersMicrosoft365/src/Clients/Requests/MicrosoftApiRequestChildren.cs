/*
 * Request to list a parent's children, with a flag for including details.
 */
namespace Lanlalor.Providers.Microsoft365.Clients.Requests;

public class MicrosoftApiRequestChildren : MicrosoftApiRequestDriveData
{
  public required string ParentId { get; init; }

  public required bool IncludeDetails { get; init; }
}
