/*
 * Values that pick MSGraph or SharePoint as the primary client type of a drive request.
 */
namespace Lanlalor.Providers.Microsoft365.Enums;

public enum PrimaryHttpClientTypes
{
  MSGraph,
  SharePoint
}
