/*
 * Result of a content read, holding the stream with the content.
 */
namespace Lanlalor.Providers.Microsoft365.Clients.Responses;

public class MicrosoftApiResponseDriveNodeGetContent
{
  public required Stream ContentStream { get; init; }
}
