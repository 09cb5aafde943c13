/*
 * Result of a single-node call: the node, plus an optional web URL, child count and checkout user
 * id.
 */
using Lanlalor.Providers.Types;

namespace Lanlalor.Providers.Microsoft365.Clients.Responses;

public class MicrosoftApiResponseDriveNode
{
  public required Node Node {get; init;}
  public required string? WebUrl {get; init;}
  public required int? ChildCount {get; init;}
  public required int? CheckoutUserId { get; init; }
}
