using Lanlalor.Providers.Microsoft365.Clients.Requests;
using Lanlalor.Providers.Microsoft365.Clients.Responses;
using Lanlalor.Providers.Types;

namespace Lanlalor.Providers.Microsoft365.Clients;

/// <summary>
/// Drive operations against Microsoft Graph and SharePoint.
/// </summary>
public interface IMicrosoftApiClient
{
  /// <summary>
  /// Service access to-kens has expired and the client-app is no longer
  /// authorized to access the service.
  /// </summary>
  Action? OnUnauthorized { get; set; }

  /// <summary>
  /// Specify the base URL used for the client. Only the host-name is used to select a client.
  /// </summary>
  void SetBaseUrl(
    Uri baseUrl);

  /// <summary>
  /// Optional identifier for the application that uses us.
  /// </summary>
  void SetApplicationId(
    string applicationId);

  /// <summary>
  /// Add backend clients so the service can shut down gracefully.
  /// </summary>
  void BeginShutdown();

  /// <summary>
  /// Must be called before any drive request; no client can be created without auth state.
  /// </summary>
  void SetAuthenticationState(
    ProviderAuthState authState);

  /// <summary>
  /// Canary call against OneDrive.
  /// </summary>
  Task CanaryOneDrive(
    MicrosoftApiRequestCanaryOneDrive request);

  /// <summary>
  /// Returns the OneDrive and SharePoint identifiers of the signed-in user.
  /// </summary>
  Task<MicrosoftApiResponseMe> GetMe(
    MicrosoftApiRequestMe request);

  /// <summary>
  /// Returns changes since DeltaToken together with the next token.
  /// </summary>
  Task<MicrosoftApiResponseDelta> GetDelta(
    MicrosoftApiRequestDelta request);

  /// <summary>
  /// Returns a token to start delta sync from.
  /// </summary>
  Task<MicrosoftApiResponseDeltaToken> GetDeltaToken(
    MicrosoftApiRequestDeltaToken request);

  /// <summary>
  /// Lists the children of ParentId.
  /// </summary>
  Task<MicrosoftApiResponseChildren> GetChildren(
    MicrosoftApiRequestChildren request);

  /// <summary>
  /// Reads one node by its id.
  /// </summary>
  Task<MicrosoftApiResponseDriveNode> GetDriveNode(
    MicrosoftApiRequestDriveNode request);

  /// <summary>
  /// Reads one node by a path below ParentId.
  /// </summary>
  Task<MicrosoftApiResponseDriveNode> GetDriveNodeByPath(
    MicrosoftApiRequestDriveNodeByPath request);

  /// <summary>
  /// Creates a file or folder under ParentId.
  /// </summary>
  Task<MicrosoftApiResponseDriveNode> AddDriveNode(
    MicrosoftApiRequestDriveNodeAdd request);

  /// <summary>
  /// Moves and renames a node in one call.
  /// </summary>
  Task<MicrosoftApiResponseDriveNode> MoveDriveNode(
    MicrosoftApiRequestDriveNodeMove request);

  /// <summary>
  /// Deletes a node if its content tag matches.
  /// </summary>
  Task DeleteDriveNode(
    MicrosoftApiRequestDriveNodeDelete request);

  /// <summary>
  /// Sets the creation and modification times of a node.
  /// </summary>
  Task UpdateDriveNode(
    MicrosoftApiRequestUpdateDriveNode request);

  /// <summary>
  /// Checks a node out before editing.
  /// </summary>
  Task CheckOutDriveNode(
    MicrosoftApiRequestDriveNodeCheckOut request);

  /// <summary>
  /// Checks the node back in after editing.
  /// </summary>
  Task CheckInDriveNode(
    MicrosoftApiRequestDriveNodeCheckIn request);

  /// <summary>
  /// Returns the content stream, optionally for a range or a version.
  /// </summary>
  Task<MicrosoftApiResponseDriveNodeGetContent> GetDriveNodeContent(
    MicrosoftApiRequestDriveNodeGetContent request);

  /// <summary>
  /// Writes the whole content in one request.
  /// </summary>
  Task<MicrosoftApiResponseDriveNode> SetDriveNodeContent(
    MicrosoftApiRequestDriveNodeSetContent request);

  /// <summary>
  /// Opens an upload session; the returned URL is used by the calls below.
  /// </summary>
  Task<MicrosoftApiResponseDriveNodeCreateUpload> CreateContentUpload(
    MicrosoftApiRequestDriveNodeCreateUpload request);

  /// <summary>
  /// Cancels an upload session.
  /// </summary>
  Task DeleteContentUpload(
    MicrosoftApiRequestDriveNodeDeleteUpload request);

  /// <summary>
  /// Completes an upload session and returns the resulting node.
  /// </summary>
  Task<MicrosoftApiResponseDriveNode> CommitContentUpload(
    MicrosoftApiRequestDriveNodeCommitUpload request);

  /// <summary>
  /// Sends one chunk of an upload session.
  /// </summary>
  Task ContentUpload(
    MicrosoftApiRequestDriveNodeUpload request);
}
