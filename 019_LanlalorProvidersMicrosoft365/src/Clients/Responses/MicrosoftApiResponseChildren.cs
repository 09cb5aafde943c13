/*
 * Result of a children listing, holding the child nodes.
 */
using Lanlalor.Providers.Types;

namespace Lanlalor.Providers.Microsoft365.Clients.Responses;

public class MicrosoftApiResponseChildren
{
  public required List<Node> Children { get; init; }
}
