/*
 * Result that holds only a delta token.
 */
namespace Lanlalor.Providers.Microsoft365.Clients.Responses;

public class MicrosoftApiResponseDeltaToken
{
  public required string DeltaToken { get; init; }
}
