/*
 * Adds drive addressing to non-canary requests: the primary client type, the SharePoint URL and
 * the drive path.
 */
using Lanlalor.Providers.Microsoft365.Enums;

namespace Lanlalor.Providers.Microsoft365.Clients.Requests;

public class MicrosoftApiRequestDriveData : MicrosoftApiRequestNonCanary
{
  public required PrimaryHttpClientTypes PrimaryHttpClientType { get; init; }
  public required Uri SharePointUrl { get; init; }
  public required string DrivePath { get; init; }
}
