/*
 * Base for every request except the canary call, carrying a mapping-finished flag and the canary
 * function.
 */
namespace Lanlalor.Providers.Microsoft365.Clients.Requests;

public class MicrosoftApiRequestNonCanary : MicrosoftApiRequest
{
  public required bool MappingIsFinished { get; init; }
  public required Func<Task> CanaryFunc { get; init; }
}
