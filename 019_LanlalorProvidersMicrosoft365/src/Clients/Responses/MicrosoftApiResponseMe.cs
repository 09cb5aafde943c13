namespace Lanlalor.Providers.Microsoft365.Clients.Responses;

public class MicrosoftApiResponseMe
{
  /// <summary>
  /// Drive Id
  /// </summary>
  public required string OneDriveId { get; init; }

  /// <summary>
  /// Root directory GUID.
  /// </summary>
  public required string OneDriveRootId { get; init; }

  /// <summary>
  /// Root directory WebUrl
  /// </summary>
  public required string OneDriveRootWebUrl { get; init; }

  /// <summary>
  /// SharePoint site identifier
  /// </summary>
  public required string SharePointSiteId { get; init; }

  /// <summary>
  /// SharePoint site document library identifier.
  /// </summary>
  public required string SharePointListId { get; init; }

  /// <summary>
  /// Web identifier of the SharePoint site, stored next to SharePointSiteId and SharePointListId.
  /// </summary>
  public required string SharePointWebId { get; init; }

  /// <summary>
  /// Absolute URL of the SharePoint site.
  /// </summary>
  public required string SharePointSiteUrl { get; init; }
}
