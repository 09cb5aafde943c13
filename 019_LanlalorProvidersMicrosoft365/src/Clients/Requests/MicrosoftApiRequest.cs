/*
 * Common base for the request types: drive context, endpoint type and the resource ids each call
 * carries.
 */
using Lanlalor.Providers.Types;

namespace Lanlalor.Providers.Microsoft365.Clients.Requests;

public class MicrosoftApiRequest
{
  public required CloudDriveContext CloudDriveContext { get; init; }
  public required Type EndpointType { get; init; }
  public required string CloudResourceId { get; init; }
  public required string? BifrostDriveId { get; init; }
}
