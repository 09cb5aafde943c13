/*
 * Result of a delta call: the next delta token and the changed nodes.
 */
using Lanlalor.Providers.Types;

namespace Lanlalor.Providers.Microsoft365.Clients.Responses;

public class MicrosoftApiResponseDelta
{
      public required string DeltaToken { get; init; }
      
      public required List<Node> DeltaNodes { get; init; }
}
