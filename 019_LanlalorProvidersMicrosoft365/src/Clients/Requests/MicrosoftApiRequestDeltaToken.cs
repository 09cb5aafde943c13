/*
 * Request for a delta token for a sync root; its response carries only that token.
 */
namespace Lanlalor.Providers.Microsoft365.Clients.Requests;

public class MicrosoftApiRequestDeltaToken : MicrosoftApiRequestDriveData
{
  public required string SyncRootId { get; init; }
}
