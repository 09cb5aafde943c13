/*
 * Request for changes under a sync root, starting from a delta token such as one returned by an
 * earlier delta call.
 */
using Lanlalor.Providers.Microsoft365.Models.MSGraph;

namespace Lanlalor.Providers.Microsoft365.Clients.Requests;

public class MicrosoftApiRequestDelta : MicrosoftApiRequestDriveData
{
  public required string SyncRootId { get; init; }

  /// <summary>
  /// Delta token.
  /// </summary>
  public required string DeltaToken { get; init; }
}
