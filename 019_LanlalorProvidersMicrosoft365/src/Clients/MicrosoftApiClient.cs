/*
 * Wraps Microsoft Graph and SharePoint drive endpoints as typed request and response calls for a
 * sync provider. Each public method builds a URL and takes an HTTP client from the shared pool. It
 * sends the request through PerformHttpRequest with telemetry and, except for the canary, an
 * unauthorized callback, then deserializes the body into DriveItem-based responses. Most write
 * operations pass the response through ThrowIfConflict before ThrowIfHttpFailed, so name or state
 * clashes become ConflictException values carrying the clashing node. Failure handling depends on
 * the request's MappingIsFinished flag: before mapping, status codes map straight to provider
 * errors; after mapping, network and service errors run the request's canary to decide whether the
 * service is offline. Listing calls page through nextLink inside a cache session and drop packages
 * and their later-listed descendants.
 */
using Lanlalor.Providers.Microsoft365.Clients.Requests;
using Lanlalor.Providers.Microsoft365.Clients.Responses;
using Lanlalor.Providers.Microsoft365.Enums;
using Lanlalor.Providers.Microsoft365.Models;
using Lanlalor.Providers.Microsoft365.Models.MSGraph;
using Lanlalor.Providers.Types;
using Lanlalor.Providers.Types.Enums;
using Lanlalor.Providers.Types.Exceptions;
using Lanlalor.Providers.Types.Http;
using Newtonsoft.Json;
using System.Net;
using System.Net.Http.Headers;
using System.Runtime.CompilerServices;
using ILogger = Lanlalor.Providers.Types.ILogger;

namespace Lanlalor.Providers.Microsoft365.Clients;

/// <summary>
/// All per-call data travels in the request objects; the instance itself keeps only the logger, the
/// client pool and the OnUnauthorized hook.
/// </summary>
public class MicrosoftApiClient : IMicrosoftApiClient
{
    private readonly ILogger _logger;

    /// <summary>
    /// Hands out Graph and SharePoint clients and holds the authentication state;
    /// ThrowHttpFailedMapping reads its ProviderAuthState to classify 401 responses.
    /// </summary>
    private readonly MicrosoftHttpClientsPool _clientsPool;

    /// <summary>
    /// Invoked from UnauthorizedCallback only after mapping has finished. The constructor's default
    /// throws BadCredentials, so a caller that wants other handling must replace it; setting it to
    /// null makes that callback do nothing.
    /// </summary>
    public Action OnUnauthorized { get; set; }

    public MicrosoftApiClient(ILogger logger, IHttpClientFactory httpClientFactory)
    {
        _logger = logger;
        _clientsPool = new MicrosoftHttpClientsPool(logger, httpClientFactory);
        // Default behaviour treats a post-mapping 401 exactly like a pre-mapping one, by throwing
        // BadCredentials with no message.
        OnUnauthorized = () => throw new ProviderException(ProviderError.BadCredentials, (string)null);
    }

    /// <summary>
    /// These setters only forward to the pool, which is where the base URL, application id,
    /// shutdown state and authentication state are kept for every client it hands out.
    /// </summary>
    public void SetBaseUrl(Uri baseUrl) => _clientsPool.SetBaseUrl(baseUrl);
    public void SetApplicationId(string applicationId) => _clientsPool.SetApplicationId(applicationId);
    public void BeginShutdown() => _clientsPool.BeginShutdown();

    public void SetAuthenticationState(ProviderAuthState authState) => _clientsPool.SetAuthenticationState(authState);

    /// <summary>
    /// Connectivity probe against the signed-in user's drive. It always uses the Graph client, asks
    /// the builder not to retry, registers no unauthorized callback, and turns any non-success
    /// status into a plain ProviderException built from the response, without the mapping or canary
    /// logic of ThrowIfHttpFailed.
    /// </summary>
    public async Task CanaryOneDrive(MicrosoftApiRequestCanaryOneDrive request)
    {
        var name = nameof(CanaryOneDrive);
        var driveUrl = "v1.0/me/drive";

        var httpClient = _clientsPool.GetGraphClient(request.CloudDriveContext);
        var httpResponse = await PerformHttpRequest(httpClient, request.CloudDriveContext, name, () =>
            HttpClientWrapperRequestBuilder.Get(driveUrl)
                .WithTelemetry(new HttpTelemetryContext
                {
                    EndpointType = request.EndpointType.Name,
                    BifrostDriveId = request.BifrostDriveId,
                    TelemetryCategory = HttpTelemetryCategory.OneDriveInfo,
                    TelemetryCategoryResourceId = request.CloudResourceId
                })
                .WithAllowRetry(allowRetry: false));

        _logger.Debug(request.CloudDriveContext, "Attempted to run '{0}' endpoint, status code returned was {1}", nameof(CanaryOneDrive), name, httpResponse.StatusCode);
        ThrowIfHttpFailedCanary(httpResponse);
    }

    /// <summary>
    /// Reads the default drive's id, its root item (id and web URL) and its SharePoint ids in one
    /// Graph call, always through the Graph client. A root id that is missing or empty, including
    /// an empty body that Json.NET deserializes to null, becomes UnexpectedResponseType instead of
    /// a half-filled result.
    /// </summary>
    public async Task<MicrosoftApiResponseMe> GetMe(MicrosoftApiRequestMe request)
    {
        var name = "Me";
        // Expanding root inline returns the root item's id and web URL in the same response, so no
        // second request for the root is needed.
        var driveUrl = "v1.0/me/drive?$expand=root($select=id,weburl)&$select=sharepointIds,Id";

        var httpClient = _clientsPool.GetGraphClient(request.CloudDriveContext);
        var httpResponse = await PerformHttpRequest(httpClient, request.CloudDriveContext, name, () =>
            HttpClientWrapperRequestBuilder.Get(driveUrl)
                .WithTelemetry(new HttpTelemetryContext
                {
                    EndpointType = request.EndpointType.Name,
                    BifrostDriveId = request.BifrostDriveId,
                    TelemetryCategory = HttpTelemetryCategory.OneDriveInfo,
                    TelemetryCategoryResourceId = request.CloudResourceId
                })
                .WithCallbacks(new HttpClientCallbacks { OnUnauthorized = () => UnauthorizedCallback(request) }));

        // Failure is checked before the body is read, so an error payload is never parsed as a
        // Drive.
        await ThrowIfHttpFailed(request, httpResponse);
        var httpContent = await httpResponse.Content.ReadAsStringAsync();
        var driveInfo = JsonConvert.DeserializeObject<Drive>(httpContent);
        if (string.IsNullOrEmpty(driveInfo?.Root?.Id))
        {
            throw new ProviderException(ProviderError.UnexpectedResponseType, $"'{name}' endpoint response is empty");
        }

        return new MicrosoftApiResponseMe
        {
            OneDriveId = driveInfo.Id,
            OneDriveRootId = driveInfo.Root.Id,
            OneDriveRootWebUrl = driveInfo.Root.WebUrl,
            SharePointSiteId = driveInfo.SharePointIds.SiteId,
            SharePointListId = driveInfo.SharePointIds.ListId,
            SharePointWebId = driveInfo.SharePointIds.WebId,
            SharePointSiteUrl = driveInfo.SharePointIds.SiteUrl
        };
    }

    /// <summary>
    /// Lists changes under SyncRootId since DeltaToken, or from the start when no token is given,
    /// reads every page, then returns the filtered nodes together with the token for the next call.
    /// </summary>
    public async Task<MicrosoftApiResponseDelta> GetDelta(MicrosoftApiRequestDelta request)
    {
        var name = $"Delta({request.SyncRootId})";
        var deltaUrl = $"{request.DrivePath}/items/{request.SyncRootId}/delta" +
            "?$select=id,ctag,Name,Size,File,Folder,Package,Deleted,CreatedDateTime,LastModifiedDateTime,ParentReference,SharePointIds";

        // A null or empty token leaves the token parameter off the URL entirely.
        if (!string.IsNullOrEmpty(request.DeltaToken))
        {
            deltaUrl += $"&token={request.DeltaToken}";
        }

        var httpClient = GetHttpClient(request);
        var children = await GetChildrenOverPagination<DriveItem>(httpClient, request, name, url =>
        {
            // The paging loop passes an empty URL only on the first round; later rounds pass the
            // server's nextLink unchanged. So $top=999 is appended once, and the following pages
            // keep whatever paging state the server encoded in the link.
            if (string.IsNullOrEmpty(url))
            {
                url = deltaUrl + "&$top=999";
            }

            return HttpClientWrapperRequestBuilder.Get(url)
                .WithTelemetry(new HttpTelemetryContext
                {
                    EndpointType = request.EndpointType.Name,
                    BifrostDriveId = request.BifrostDriveId,
                    TelemetryCategory = HttpTelemetryCategory.SyncDelta,
                    TelemetryCategoryResourceId = request.CloudResourceId
                })
                .WithCallbacks(new HttpClientCallbacks { OnUnauthorized = () => UnauthorizedCallback(request) });
        });

        // Drops packages and anything whose parent was dropped earlier in the sequence. GroupBy
        // keeps one entry per id, the last one received, in order of first appearance. Because
        // Select and Where run lazily one element at a time, usedNodes already holds a parent's id
        // when its later children are checked. Example: package P, then file F with parent P, then
        // folder D with parent root gives only D. A child listed before its dropped parent is
        // kept.
        var usedNodes = new HashSet<string>();
        var deltaNodes = children.Value
            .GroupBy(x => x.Id)
            .Select(x => x.Last())
            .Select(x =>
            {
                if (x.Package is not null || usedNodes.Contains(x.ParentReference.Id))
                {
                    usedNodes.Add(x.Id);
                }

                return x.ToNode();
            })
            .Where(x => !usedNodes.Contains(x.Id))
            .ToList();

        // The next token is the text after 'token=' in the delta link; when the result carries no
        // delta link the token stays null.
        return new MicrosoftApiResponseDelta
        {
            DeltaToken = children.DeltaLink?.Split("token=")[1],
            DeltaNodes = deltaNodes
        };
    }

    /// <summary>
    /// Requests token=latest with $top=1, so the service answers with a delta link for the current
    /// state without the tree being listed. Only this single response is read; no nextLink is
    /// followed.
    /// </summary>
    public async Task<MicrosoftApiResponseDeltaToken> GetDeltaToken(MicrosoftApiRequestDeltaToken request)
    {
        var name = $"DeltaToken({request.SyncRootId})";
        var deltaUrl = $"{request.DrivePath}/items/{request.SyncRootId}/delta" +
            "?$select=id,ctag,Name,Size,File,Folder,Package,Deleted,CreatedDateTime,LastModifiedDateTime,ParentReference,SharePointIds" +
            "&token=latest&$top=1";

        var httpClient = GetHttpClient(request);
        var httpResponse = await PerformHttpRequest(httpClient, request.CloudDriveContext, name, () =>
            HttpClientWrapperRequestBuilder.Get(deltaUrl)
                .WithTelemetry(new HttpTelemetryContext
                {
                    EndpointType = request.EndpointType.Name,
                    BifrostDriveId = request.BifrostDriveId,
                    TelemetryCategory = HttpTelemetryCategory.SyncDelta,
                    TelemetryCategoryResourceId = request.CloudResourceId
                })
                .WithCallbacks(new HttpClientCallbacks { OnUnauthorized = () => UnauthorizedCallback(request) }));

        await ThrowIfHttpFailed(request, httpResponse);
        var httpContent = await httpResponse.Content.ReadAsStringAsync();
        // A null body or a missing delta link yields a null token rather than an error.
        var driveNodesInfo = JsonConvert.DeserializeObject<Children<DriveItem>>(httpContent);
        return new MicrosoftApiResponseDeltaToken
        {
            DeltaToken = driveNodesInfo?.DeltaLink?.Split("token=")[1]
        };
    }

    /// <summary>
    /// Lists the direct children of ParentId across all pages and applies the same package filter
    /// as GetDelta.
    /// </summary>
    public async Task<MicrosoftApiResponseChildren> GetChildren(MicrosoftApiRequestChildren request)
    {
        var name = $"{nameof(GetChildren)}({request.ParentId})";
        var childrenUrl = $"{request.DrivePath}/items/{request.ParentId}/children?" +
            "$select=id,ctag,Name,Size,File,Folder,Package,Deleted,CreatedDateTime,LastModifiedDateTime,ParentReference,SharePointIds";

        // IncludeDetails adds weburl and listitem to the $select list and expands the list item's
        // version string and checkout user lookup id; the '&' ends the $select list and starts
        // $expand.
        if (request.IncludeDetails)
        {
            childrenUrl += ",weburl,listitem&$expand=listitem($select=id;$expand=fields($select=_UIVersionString,CheckoutUserLookupId))";
        }

        var httpClient = GetHttpClient(request);
        var children = await GetChildrenOverPagination<DriveItem>(httpClient, request, name, url =>
        {
            if (string.IsNullOrEmpty(url))
            {
                url = childrenUrl + "&$top=999";
            }

            return HttpClientWrapperRequestBuilder.Get(url)
               .WithTelemetry(new HttpTelemetryContext
               {
                   EndpointType = request.EndpointType.Name,
                   BifrostDriveId = request.BifrostDriveId,
                   TelemetryCategory = HttpTelemetryCategory.SyncDownloadPlaceholders, // this categorise this API usage as both non-populated placeholders listing and folder listing
                   TelemetryCategoryResourceId = request.CloudResourceId
               })
               .WithCallbacks(new HttpClientCallbacks { OnUnauthorized = () => UnauthorizedCallback(request) });
        });

        // Same filtering as in GetDelta: packages and their later-listed descendants are removed,
        // and an id seen on several pages collapses to its last occurrence.
        var usedNodes = new HashSet<string>();
        var childrenNodes = children.Value
            .GroupBy(x => x.Id)
            .Select(x => x.Last())
            .Select(x =>
            {
                if (x.Package is not null || usedNodes.Contains(x.ParentReference.Id))
                {
                    usedNodes.Add(x.Id);
                }

                return x.ToNode();
            })
            .Where(x => !usedNodes.Contains(x.Id))
            .ToList();

        return new MicrosoftApiResponseChildren
        {
            Children = childrenNodes
        };
    }

    /// <summary>
    /// Fetches one item by id. A 404 or 410 is not an error here: a placeholder item is returned
    /// with the requested id, parent path 'root:', name '?' and a non-null Deleted marker.
    /// ThrowIfConflict relies on this to report a vanished item as a deleted node instead of an
    /// exception. All other failures go through ThrowIfHttpFailed.
    /// </summary>
    public async Task<MicrosoftApiResponseDriveNode> GetDriveNode(MicrosoftApiRequestDriveNode request)
    {
        var name = $"DriveNodeById({request.NodeId})";
        var nodeUrl = $"{request.DrivePath}/items/{request.NodeId}?" +
            "$select=id,ctag,Name,Size,File,Folder,Deleted,CreatedDateTime,LastModifiedDateTime,ParentReference,SharePointIds";

        if (request.IncludeDetails)
        {
            nodeUrl += ",weburl,listitem&$expand=listitem($select=id;$expand=fields($select=_UIVersionString,CheckoutUserLookupId))";
        }

        var httpClient = GetHttpClient(request);
        var httpResponse = await PerformHttpRequest(httpClient, request.CloudDriveContext, name, () =>
            HttpClientWrapperRequestBuilder.Get(nodeUrl)
                .WithTelemetry(new HttpTelemetryContext
                {
                    EndpointType = request.EndpointType.Name,
                    BifrostDriveId = request.BifrostDriveId,
                    TelemetryCategory = HttpTelemetryCategory.SyncDownloadPlaceholder,
                    TelemetryCategoryResourceId = request.CloudResourceId
                })
                .WithCallbacks(new HttpClientCallbacks { OnUnauthorized = () => UnauthorizedCallback(request) }));

        DriveItem driveItem;

        if (httpResponse.StatusCode is HttpStatusCode.NotFound or HttpStatusCode.Gone)
        {
            // Any non-null object fills Deleted; the marker carries no data of its own.
            driveItem = new DriveItem
            {
                Id = request.NodeId,
                ParentReference = new ParentReference { Path = "root:" },
                Name = "?",
                Deleted = new object()
            };
        }
        else
        {
            await ThrowIfHttpFailed(request, httpResponse);
            var httpContent = await httpResponse.Content.ReadAsStringAsync();
            driveItem = JsonConvert.DeserializeObject<DriveItem>(httpContent);
        }

        return ConvertDriveItemToResponse(driveItem);
    }

    /// <summary>
    /// Resolves a path relative to ParentId using the ':/path' addressing form. Each segment is
    /// escaped separately so slashes stay separators; for example 'a b/c#1' becomes 'a%20b/c%231'.
    /// Unlike GetDriveNode, a 404 here goes to ThrowIfHttpFailed and throws.
    /// </summary>
    public async Task<MicrosoftApiResponseDriveNode> GetDriveNodeByPath(MicrosoftApiRequestDriveNodeByPath request)
    {
        var name = $"DriveNodeByPath({request.NodePath} in {request.ParentId})";
        var nodeUrl = $"{request.DrivePath}/items/{request.ParentId}:/{string.Join("/", request.NodePath.Split('/').Select(Uri.EscapeDataString))}?" +
            "$select=id,ctag,Name,Size,File,Folder,Deleted,CreatedDateTime,LastModifiedDateTime,ParentReference,SharePointIds";

        if (request.IncludeDetails)
        {
            nodeUrl += ",weburl,listitem&$expand=listitem($select=id;$expand=fields($select=_UIVersionString,CheckoutUserLookupId))";
        }

        var httpClient = GetHttpClient(request);
        var httpResponse = await PerformHttpRequest(httpClient, request.CloudDriveContext, name, () =>
            HttpClientWrapperRequestBuilder.Get(nodeUrl)
                .WithTelemetry(new HttpTelemetryContext
                {
                    EndpointType = request.EndpointType.Name,
                    BifrostDriveId = request.BifrostDriveId,
                    TelemetryCategory = HttpTelemetryCategory.SyncDownloadPlaceholder,
                    TelemetryCategoryResourceId = request.CloudResourceId
                })
                .WithCallbacks(new HttpClientCallbacks { OnUnauthorized = () => UnauthorizedCallback(request) }));

        await ThrowIfHttpFailed(request, httpResponse);
        var httpContent = await httpResponse.Content.ReadAsStringAsync();
        var driveItem = JsonConvert.DeserializeObject<DriveItem>(httpContent);

        return ConvertDriveItemToResponse(driveItem);
    }

    /// <summary>
    /// Creates an empty item under ParentId; any NodeType other than File produces a folder. A 409
    /// or 403 is first examined by ThrowIfConflict, which looks up the item already holding the
    /// name and throws a ConflictException carrying it.
    /// </summary>
    public async Task<MicrosoftApiResponseDriveNode> AddDriveNode(MicrosoftApiRequestDriveNodeAdd request)
    {
        var name = $"{nameof(AddDriveNode)}({request.Name} in {request.ParentId})";
        var createUrl = $"{request.DrivePath}/items/{request.ParentId}/children";

        var httpClient = GetHttpClient(request);
        var httpResponse = await PerformHttpRequest(httpClient, request.CloudDriveContext, name, () =>
        {
            var requestObject = new CreateItemRequest();
            if (request.NodeType != NodeType.File)
            {
                requestObject.Name = request.Name;
                requestObject.Folder = new();
            }
            else
            {
                requestObject.Name = request.Name;
                requestObject.File = new();
            }

            return HttpClientWrapperRequestBuilder.PostAsJSON(createUrl, requestObject)
                .WithTelemetry(new HttpTelemetryContext
                {
                    EndpointType = request.EndpointType.Name,
                    BifrostDriveId = request.BifrostDriveId,
                    TelemetryCategory = HttpTelemetryCategory.SyncUploadPlaceholder,
                    TelemetryCategoryResourceId = request.CloudResourceId
                })
                .WithCallbacks(new HttpClientCallbacks { OnUnauthorized = () => UnauthorizedCallback(request) });
        });

        // ThrowIfConflict must see the failed response before ThrowIfHttpFailed throws for it; in
        // the other order every clash would surface as a plain HTTP error.
        await ThrowIfConflict(request, httpResponse, targetParentId: request.ParentId, targetName: request.Name);
        await ThrowIfHttpFailed(request, httpResponse);
        var httpContent = await httpResponse.Content.ReadAsStringAsync();
        var driveItem = JsonConvert.DeserializeObject<DriveItem>(httpContent);

        return ConvertDriveItemToResponse(driveItem);
    }

    /// <summary>
    /// Renames and reparents an item in one PATCH. OverwriteAllowed maps to conflictBehavior
    /// 'replace'; otherwise 'fail' is sent, so an existing item with the target name yields an
    /// error response instead of being replaced.
    /// </summary>
    public async Task<MicrosoftApiResponseDriveNode> MoveDriveNode(MicrosoftApiRequestDriveNodeMove request)
    {
        var name = $"{nameof(MoveDriveNode)}({request.NodeId})";
        var moveUrl = $"{request.DrivePath}/items/{request.NodeId}";

        var httpClient = GetHttpClient(request);
        var httpResponse = await PerformHttpRequest(httpClient, request.CloudDriveContext, name, () =>
        {
            var requestObject = new MoveItemRequest
            {
                Name = request.NewName,
                ConflictBehavior = request.OverwriteAllowed ? "replace" : "fail",
                ParentReference = new ParentReference
                {
                    Id = request.NewParentId
                }
            };

            return HttpClientWrapperRequestBuilder.PatchAsJSON(moveUrl, requestObject)
                .WithTelemetry(new HttpTelemetryContext
                {
                    EndpointType = request.EndpointType.Name,
                    BifrostDriveId = request.BifrostDriveId,
                    TelemetryCategory = HttpTelemetryCategory.SyncUploadPlaceholder,
                    TelemetryCategoryResourceId = request.CloudResourceId
                })
                .WithCallbacks(new HttpClientCallbacks { OnUnauthorized = () => UnauthorizedCallback(request) });
        });

        // Both clash kinds apply here. A 409 or 403 looks up the target name, and a match that is
        // the moved item itself is ignored. A 412, 404 or 410 instead fetches the item's latest
        // state by id.
        await ThrowIfConflict(request, httpResponse, remoteId: request.NodeId, targetParentId: request.NewParentId, targetName: request.NewName);
        await ThrowIfHttpFailed(request, httpResponse);
        var httpContent = await httpResponse.Content.ReadAsStringAsync();
        var driveItem = JsonConvert.DeserializeObject<DriveItem>(httpContent);

        return ConvertDriveItemToResponse(driveItem);
    }

    /// <summary>
    /// Deletes an item, optionally guarded by If-Match with ExpectedContentTag so the service can
    /// refuse the delete when the item has changed since that tag.
    /// </summary>
    public async Task DeleteDriveNode(MicrosoftApiRequestDriveNodeDelete request)
    {
        var name = $"{nameof(DeleteDriveNode)}({request.NodeId}, {request.ExpectedContentTag})";
        var deleteUrl = $"{request.DrivePath}/items/{request.NodeId}";

        var httpClient = GetHttpClient(request);
        var httpResponse = await PerformHttpRequest(httpClient, request.CloudDriveContext, name, () =>
        {
            var httpRequestMessage = new HttpRequestMessage(HttpMethod.Delete, deleteUrl);

            if (!string.IsNullOrEmpty(request.ExpectedContentTag))
            {
                // EntityTagHeaderValue requires a quoted tag, so ExpectedContentTag must already
                // include its quotes or the constructor throws FormatException; the same holds for
                // the other If-Match headers in this class.
                httpRequestMessage.Headers.IfMatch.Add(new EntityTagHeaderValue(request.ExpectedContentTag));
            }

            return HttpClientWrapperRequestBuilder.BasedOn(httpRequestMessage)
                .WithTelemetry(new HttpTelemetryContext
                {
                    EndpointType = request.EndpointType.Name,
                    BifrostDriveId = request.BifrostDriveId,
                    TelemetryCategory = HttpTelemetryCategory.SyncUploadPlaceholder,
                    TelemetryCategoryResourceId = request.CloudResourceId
                })
                .WithCallbacks(new HttpClientCallbacks { OnUnauthorized = () => UnauthorizedCallback(request) });
        });

        // A 412, 404 or 410 becomes a ConflictException with the current node; for 404 and 410
        // that node is GetDriveNode's deleted placeholder.
        await ThrowIfConflict(request, httpResponse, remoteId: request.NodeId);
        await ThrowIfHttpFailed(request, httpResponse);
    }

    /// <summary>
    /// Sets the item's created and last-modified timestamps through the fileSystemInfo facet. There
    /// is no conflict translation here, so every failure goes straight to ThrowIfHttpFailed.
    /// </summary>
    public async Task UpdateDriveNode(MicrosoftApiRequestUpdateDriveNode request)
    {
        var name = $"{nameof(UpdateDriveNode)}({request.NodeId})";
        var patchUrl = $"{request.DrivePath}/items/{request.NodeId}";

        var httpClient = GetHttpClient(request);
        var httpResponse = await PerformHttpRequest(httpClient, request.CloudDriveContext, name, () =>
        {
            var requestObject = new FileSystemInfoRequest();
            requestObject.FileSystemInfo = new FileSystemInfoFacet();
            requestObject.FileSystemInfo.CreatedDateTime = request.CreatedDateTime;
            requestObject.FileSystemInfo.LastModifiedDateTime = request.LastModifiedDateTime;

            return HttpClientWrapperRequestBuilder.PatchAsJSON(patchUrl, requestObject)
                .WithTelemetry(new HttpTelemetryContext
                {
                    EndpointType = request.EndpointType.Name,
                    BifrostDriveId = request.BifrostDriveId,
                    TelemetryCategory = HttpTelemetryCategory.SyncUpdateMetadata,
                    TelemetryCategoryResourceId = request.CloudResourceId
                })
                .WithCallbacks(new HttpClientCallbacks { OnUnauthorized = () => UnauthorizedCallback(request) });
        });

        await ThrowIfHttpFailed(request, httpResponse);
    }

    /// <summary>
    /// POSTs to the checkout action with no body; any non-success status goes to ThrowIfHttpFailed.
    /// </summary>
    public async Task CheckOutDriveNode(MicrosoftApiRequestDriveNodeCheckOut request)
    {
        var name = $"{nameof(CheckOutDriveNode)}({request.NodeId})";
        var url = $"{request.DrivePath}/items/{request.NodeId}/checkout";

        var httpClient = GetHttpClient(request);
        var httpResponse = await PerformHttpRequest(httpClient, request.CloudDriveContext, name, () =>
            HttpClientWrapperRequestBuilder.Post(url)
                .WithTelemetry(new HttpTelemetryContext
                {
                    EndpointType = request.EndpointType.Name,
                    BifrostDriveId = request.BifrostDriveId,
                    TelemetryCategory = HttpTelemetryCategory.SyncUpdateMetadata,
                    TelemetryCategoryResourceId = request.CloudResourceId
                })
                .WithCallbacks(new HttpClientCallbacks { OnUnauthorized = () => UnauthorizedCallback(request) }));

        await ThrowIfHttpFailed(request, httpResponse);
    }

    /// <summary>
    /// POSTs to the checkin action with no body. A 400 is double-checked below before it is
    /// reported.
    /// </summary>
    public async Task CheckInDriveNode(MicrosoftApiRequestDriveNodeCheckIn request)
    {
        var name = $"{nameof(CheckInDriveNode)}({request.NodeId})";
        var url = $"{request.DrivePath}/items/{request.NodeId}/checkin";

        var httpClient = GetHttpClient(request);
        var httpResponse = await PerformHttpRequest(httpClient, request.CloudDriveContext, name, () =>
            HttpClientWrapperRequestBuilder.Post(url)
                .WithTelemetry(new HttpTelemetryContext
                {
                    EndpointType = request.EndpointType.Name,
                    BifrostDriveId = request.BifrostDriveId,
                    TelemetryCategory = HttpTelemetryCategory.SyncUpdateMetadata,
                    TelemetryCategoryResourceId = request.CloudResourceId
                })
                .WithCallbacks(new HttpClientCallbacks { OnUnauthorized = () => UnauthorizedCallback(request) }));

        if (httpResponse.StatusCode is HttpStatusCode.BadRequest)
        {
            // SharePoint responds with 400 (BadRequest) which is less than ideal for any monitoring, alerting, etc.
            // So we are making an additional call to verify if indeed the node has any checkout.
            var driveNodeRequest = new MicrosoftApiRequestDriveNode
            {
                CloudDriveContext = request.CloudDriveContext,
                EndpointType = request.EndpointType,
                CloudResourceId = request.CloudResourceId,
                BifrostDriveId = request.BifrostDriveId,
                MappingIsFinished = request.MappingIsFinished,
                DrivePath = request.DrivePath,
                PrimaryHttpClientType = request.PrimaryHttpClientType,
                SharePointUrl = request.SharePointUrl,
                CanaryFunc = request.CanaryFunc,
                NodeId = request.NodeId,
                IncludeDetails = true,
                TreatNotFoundAsDeleted = false
            };

            // IncludeDetails is set so the listitem fields holding CheckoutUserLookupId are
            // expanded; without them CheckoutUserId would always be null and every 400 would be
            // swallowed. A failure of this lookup propagates instead of the original 400. If no
            // checkout user remains, the 400 is treated as success; otherwise it is reported.
            var driveNodeResponse = await GetDriveNode(driveNodeRequest);
            if (driveNodeResponse.CheckoutUserId is null)
            {
                return;
            }
        }

        await ThrowIfHttpFailed(request, httpResponse);
    }

    /// <summary>
    /// Downloads the item's current content, or one stored version when VersionId is set. The
    /// download can be limited to a byte range and guarded by If-Match.
    /// </summary>
    public async Task<MicrosoftApiResponseDriveNodeGetContent> GetDriveNodeContent(MicrosoftApiRequestDriveNodeGetContent request)
    {
        var name = $"{nameof(GetDriveNodeContent)}({request.NodeId}, {request.ExpectedContentTag}, {request.Range})";

        var contentUrl = string.IsNullOrEmpty(request.VersionId)
            ? $"{request.DrivePath}/items/{request.NodeId}/content"
            : $"{request.DrivePath}/items/{request.NodeId}/versions/{request.VersionId}/content";

        var httpClient = GetHttpClient(request);
        var httpResponse = await PerformHttpRequest(httpClient, request.CloudDriveContext, name, () =>
        {
            var httpRequestMessage = new HttpRequestMessage(HttpMethod.Get, contentUrl);

            if (!string.IsNullOrEmpty(request.ExpectedContentTag))
            {
                httpRequestMessage.Headers.IfMatch.Add(new EntityTagHeaderValue(request.ExpectedContentTag));
            }

            // A null Range asks for the whole content; a range of bytes=0-1023 asks for the first
            // 1024 bytes.
            httpRequestMessage.Headers.Range = request.Range;
            httpRequestMessage.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue("application/octet-stream"));

            return HttpClientWrapperRequestBuilder.BasedOn(httpRequestMessage)
                .WithTelemetry(new HttpTelemetryContext
                {
                    EndpointType = request.EndpointType.Name,
                    BifrostDriveId = request.BifrostDriveId,
                    TelemetryCategory = HttpTelemetryCategory.SyncDownloadContent,
                    TelemetryCategoryResourceId = request.CloudResourceId
                })
                .WithCallbacks(new HttpClientCallbacks { OnUnauthorized = () => UnauthorizedCallback(request) });
        });

        await ThrowIfHttpFailed(request, httpResponse);

        // The stream reads from the live response, so it belongs to the caller. The cancellation
        // token only applies to obtaining the stream here.
        var contentStream = await httpResponse.Content.ReadAsStreamAsync(request.CancellationToken);
        return new MicrosoftApiResponseDriveNodeGetContent
        {
            ContentStream = contentStream
        };
    }

    /// <summary>
    /// Replaces the whole content in one PUT and returns the updated item. A 412, 404 or 410
    /// becomes a ConflictException with the latest node state.
    /// </summary>
    public async Task<MicrosoftApiResponseDriveNode> SetDriveNodeContent(MicrosoftApiRequestDriveNodeSetContent request)
    {
        var name = $"{nameof(SetDriveNodeContent)}({request.NodeId}, {request.ExpectedContentTag})";

        var contentUrl = $"{request.DrivePath}/items/{request.NodeId}/content";

        var httpClient = GetHttpClient(request);
        var httpResponse = await PerformHttpRequest(httpClient, request.CloudDriveContext, name, () =>
        {
            var httpRequestMessage = new HttpRequestMessage(HttpMethod.Put, contentUrl);

            if (!string.IsNullOrEmpty(request.ExpectedContentTag))
            {
                httpRequestMessage.Headers.IfMatch.Add(new EntityTagHeaderValue(request.ExpectedContentTag));
            }

            // StreamContent reads request.ContentStream from its current position; nothing here
            // rewinds it.
            httpRequestMessage.Content = new StreamContent(request.ContentStream);
            httpRequestMessage.Content.Headers.ContentType = new MediaTypeWithQualityHeaderValue("application/octet-stream");

            return HttpClientWrapperRequestBuilder.BasedOn(httpRequestMessage)
                .WithTelemetry(new HttpTelemetryContext
                {
                    EndpointType = request.EndpointType.Name,
                    BifrostDriveId = request.BifrostDriveId,
                    TelemetryCategory = HttpTelemetryCategory.SyncUploadContent,
                    TelemetryCategoryResourceId = request.CloudResourceId
                })
                .WithCallbacks(new HttpClientCallbacks { OnUnauthorized = () => UnauthorizedCallback(request) });
        });

        await ThrowIfConflict(request, httpResponse, remoteId: request.NodeId);
        await ThrowIfHttpFailed(request, httpResponse);
        var httpContent = await httpResponse.Content.ReadAsStringAsync();
        var driveItem = JsonConvert.DeserializeObject<DriveItem>(httpContent);

        return ConvertDriveItemToResponse(driveItem);
    }

    /// <summary>
    /// Opens an upload session for an existing item. With DeferCommit the service keeps the
    /// uploaded bytes pending until CommitContentUpload posts to the session URL. The calls
    /// therefore run as CreateContentUpload, then ContentUpload per chunk, then
    /// CommitContentUpload, or DeleteContentUpload to abandon the session.
    /// </summary>
    public async Task<MicrosoftApiResponseDriveNodeCreateUpload> CreateContentUpload(MicrosoftApiRequestDriveNodeCreateUpload request)
    {
        var name = $"{nameof(CreateContentUpload)}({request.NodeId}, {request.ExpectedContentTag})";

        var contentUrl = $"{request.DrivePath}/items/{request.NodeId}/createUploadSession";

        var httpClient = GetHttpClient(request);
        var httpResponse = await PerformHttpRequest(httpClient, request.CloudDriveContext, name, () =>
        {
            var httpRequestMessage = new HttpRequestMessage(HttpMethod.Post, contentUrl);

            if (!string.IsNullOrEmpty(request.ExpectedContentTag))
            {
                httpRequestMessage.Headers.IfMatch.Add(new EntityTagHeaderValue(request.ExpectedContentTag));
            }

            var requestObject = new UploadSessionRequest
            {
                DeferCommit = true
            };

            return HttpClientWrapperRequestBuilder.BasedOn(httpRequestMessage)
                .WithContentAsJSON(requestObject)
                .WithTelemetry(new HttpTelemetryContext
                {
                    EndpointType = request.EndpointType.Name,
                    BifrostDriveId = request.BifrostDriveId,
                    TelemetryCategory = HttpTelemetryCategory.SyncUploadContent,
                    TelemetryCategoryResourceId = request.CloudResourceId
                })
                .WithCallbacks(new HttpClientCallbacks { OnUnauthorized = () => UnauthorizedCallback(request) });
        });

        await ThrowIfConflict(request, httpResponse, remoteId: request.NodeId);
        await ThrowIfHttpFailed(request, httpResponse);
        var httpContent = await httpResponse.Content.ReadAsStringAsync();
        var uploadSession = JsonConvert.DeserializeObject<UploadSession>(httpContent);

        // The session URL is absolute; the later session calls send to it as is, not as a path
        // under DrivePath.
        return new MicrosoftApiResponseDriveNodeCreateUpload
        {
            UploadUrl = new Uri(uploadSession.UploadUrl)
        };
    }

    /// <summary>
    /// Abandons an upload session by sending DELETE to its absolute URL; no conflict translation is
    /// done.
    /// </summary>
    public async Task DeleteContentUpload(MicrosoftApiRequestDriveNodeDeleteUpload request)
    {
        var name = $"{nameof(DeleteContentUpload)}({request.NodeId})";

        var sessionUrl = request.UploadUrl.AbsoluteUri;

        var httpClient = GetHttpClient(request);
        var httpResponse = await PerformHttpRequest(httpClient, request.CloudDriveContext, name, () =>
            HttpClientWrapperRequestBuilder.Delete(sessionUrl)
                .WithTelemetry(new HttpTelemetryContext
                {
                    EndpointType = request.EndpointType.Name,
                    BifrostDriveId = request.BifrostDriveId,
                    TelemetryCategory = HttpTelemetryCategory.SyncUploadContent,
                    TelemetryCategoryResourceId = request.CloudResourceId
                })
                .WithCallbacks(new HttpClientCallbacks { OnUnauthorized = () => UnauthorizedCallback(request) }));

        await ThrowIfHttpFailed(request, httpResponse);
    }

    /// <summary>
    /// An empty POST to the session URL finalizes the deferred upload and returns the resulting
    /// item; a 412, 404 or 410 is reported as a ConflictException.
    /// </summary>
    public async Task<MicrosoftApiResponseDriveNode> CommitContentUpload(MicrosoftApiRequestDriveNodeCommitUpload request)
    {
        var name = $"{nameof(CommitContentUpload)}({request.NodeId})";

        var sessionUrl = request.UploadUrl.AbsoluteUri;

        var httpClient = GetHttpClient(request);
        var httpResponse = await PerformHttpRequest(httpClient, request.CloudDriveContext, name, () =>
            HttpClientWrapperRequestBuilder.Post(sessionUrl)
                .WithTelemetry(new HttpTelemetryContext
                {
                    EndpointType = request.EndpointType.Name,
                    BifrostDriveId = request.BifrostDriveId,
                    TelemetryCategory = HttpTelemetryCategory.SyncUploadContent,
                    TelemetryCategoryResourceId = request.CloudResourceId
                })
                .WithCallbacks(new HttpClientCallbacks { OnUnauthorized = () => UnauthorizedCallback(request) }));

        await ThrowIfConflict(request, httpResponse, remoteId: request.NodeId);
        await ThrowIfHttpFailed(request, httpResponse);
        var httpContent = await httpResponse.Content.ReadAsStringAsync();
        var driveItem = JsonConvert.DeserializeObject<DriveItem>(httpContent);

        return ConvertDriveItemToResponse(driveItem);
    }

    /// <summary>
    /// Sends one chunk to the session URL with its Content-Range; for example, bytes
    /// 0-327679/1000000 covers the first 327,680 bytes of a 1,000,000-byte file.
    /// </summary>
    public async Task ContentUpload(MicrosoftApiRequestDriveNodeUpload request)
    {
        var name = $"{nameof(ContentUpload)}({request.NodeId}, {request.ContentRange})";

        var sessionUrl = request.UploadUrl.AbsoluteUri;

        var httpClient = GetHttpClient(request);
        var httpResponse = await PerformHttpRequest(httpClient, request.CloudDriveContext, name, () =>
        {
            var httpRequestMessage = new HttpRequestMessage(HttpMethod.Put, sessionUrl);
            httpRequestMessage.Content = new StreamContent(request.ContentStream);
            httpRequestMessage.Content.Headers.ContentType = new MediaTypeWithQualityHeaderValue("application/octet-stream");
            httpRequestMessage.Content.Headers.ContentRange = request.ContentRange;

            return HttpClientWrapperRequestBuilder.BasedOn(httpRequestMessage)
                .WithTelemetry(new HttpTelemetryContext
                {
                    EndpointType = request.EndpointType.Name,
                    BifrostDriveId = request.BifrostDriveId,
                    TelemetryCategory = HttpTelemetryCategory.SyncUploadContent,
                    TelemetryCategoryResourceId = request.CloudResourceId
                })
                .WithCallbacks(new HttpClientCallbacks { OnUnauthorized = () => UnauthorizedCallback(request) });
        });

        await ThrowIfConflict(request, httpResponse, remoteId: request.NodeId);
        await ThrowIfHttpFailed(request, httpResponse);
    }

    /// <summary>
    /// Runs when a request gets a 401. Before mapping has finished it always throws BadCredentials;
    /// afterwards it defers to OnUnauthorized.
    /// </summary>
    private void UnauthorizedCallback(MicrosoftApiRequestNonCanary request)
    {
        if (!request.MappingIsFinished)
        {
            throw new ProviderException(ProviderError.BadCredentials, (string)null);
        }

        OnUnauthorized?.Invoke();
    }

    /// <summary>
    /// Used only by the canary: any non-success status becomes a ProviderException built from the
    /// response, with no status-specific mapping and no further canary check.
    /// </summary>
    private void ThrowIfHttpFailedCanary(HttpResponseMessage httpResponse)
    {
        if (httpResponse.IsSuccessStatusCode == false)
        {
            throw new ProviderException(httpResponse);
        }
    }

    /// <summary>
    /// Returns on success or on a status listed in ignoredStatusCodes; otherwise it always throws.
    /// The pre-mapping path classifies by status code, and the post-mapping path may consult the
    /// canary first.
    /// </summary>
    private async Task ThrowIfHttpFailed(MicrosoftApiRequestNonCanary request, HttpResponseMessage httpResponse, List<HttpStatusCode>? ignoredStatusCodes = default)
    {
        if (httpResponse.IsSuccessStatusCode == true)
        {
            return;
        }

        if (ignoredStatusCodes?.Contains(httpResponse.StatusCode) == true)
        {
            _logger.Trace(request.CloudDriveContext, "HTTP response reports ignorable error code: {0}", nameof(ThrowIfHttpFailed), httpResponse.StatusCode);
            return;
        }

        if (!request.MappingIsFinished)
        {
            ThrowHttpFailedMapping(httpResponse);
        }
        else
        {
            await ThrowHttpFailedNotMapping(request, httpResponse);
        }
    }

    /// <summary>
    /// Used while MappingIsFinished is false. 500 becomes UnexpectedResponseType, and 423 Locked
    /// and 302 Found become NotFound. A 401 whose sent bearer the pool's auth state reports as
    /// valid becomes TokenInvalid. Every other case, including the remaining 401s, falls through to
    /// the generic ProviderException built from the response.
    /// </summary>
    private void ThrowHttpFailedMapping(HttpResponseMessage httpResponse)
    {
        switch (httpResponse.StatusCode)
        {
            case HttpStatusCode.InternalServerError:
                throw new ProviderException(ProviderError.UnexpectedResponseType, httpResponse);
            case HttpStatusCode.Locked:
            case HttpStatusCode.Found:
                throw new ProviderException(ProviderError.NotFound, httpResponse);
            case HttpStatusCode.Unauthorized:
                // The bearer comes from the request that produced this response; a missing request
                // or Authorization header gives null.
                var bearer = httpResponse.RequestMessage?.Headers?.Authorization?.Parameter;
                if (_clientsPool.ProviderAuthState.IsTokenValid(bearer))
                {
                    throw new ProviderException(ProviderError.TokenInvalid, "Authentication token is not valid or does not exist");
                }

                break;
        }

        throw new ProviderException(httpResponse);
    }

    /// <summary>
    /// Used after mapping. Only NetworkIsOffline and ServiceUnavailable trigger the canary, and
    /// only when the request carries one. A canary failing with the same error code turns the
    /// result into ServiceIsOffline. A different error, a successful canary or no canary all
    /// rethrow the original exception. Canary exceptions that are not ProviderException propagate
    /// in its place.
    /// </summary>
    private async Task ThrowHttpFailedNotMapping(MicrosoftApiRequestNonCanary request, HttpResponseMessage httpResponse)
    {
        var httpProviderException = new ProviderException(httpResponse);

        if ((httpProviderException.Error.Error is ProviderError.NetworkIsOffline or ProviderError.ServiceUnavailable) && request.CanaryFunc is not null)
        {
            _logger.Trace(request.CloudDriveContext, "HTTP response reports unknown error: {0} ({1}). Check canary to validate connectivity", nameof(ThrowHttpFailedNotMapping), httpResponse.StatusCode, httpProviderException.Error.Error);

            try
            {
                await request.CanaryFunc();
            }
            catch (ProviderException canaryException)
            {
                if (canaryException.Error.Error == httpProviderException.Error.Error)
                {
                    _logger.Trace(request.CloudDriveContext, "Canary failed with the same error {0} as the main operation, the endpoint is offline", nameof(ThrowHttpFailedNotMapping), canaryException.Error.Error);
                    throw new ProviderException(ProviderError.ServiceIsOffline, httpProviderException.Error.ErrorContext);
                }

                _logger.Trace(request.CloudDriveContext, "Canary failed with the different error {0} as the main operation. Report original error", nameof(ThrowHttpFailedNotMapping), canaryException.Error.Error);
            }
        }

        throw httpProviderException;
    }

    /// <summary>
    /// Turns selected failed responses into a ConflictException carrying the node that conflicts,
    /// or returns so the caller's ThrowIfHttpFailed handles the response. Successful responses
    /// never match either branch, so they return at once.
    /// </summary>
    protected async Task ThrowIfConflict(MicrosoftApiRequestDriveData request,
        HttpResponseMessage response,
        string remoteId = "",
        string targetParentId = "",
        string targetName = "")
    {
        // verify if new target node clashes with some other target node
        Node? checkAddedName = null;
        // Name-clash branch: both a target parent and a target name must be given, and the status
        // must be 409 or 403. For example, AddDriveNode passes these two but no remoteId.
        if (!string.IsNullOrEmpty(targetParentId) && !string.IsNullOrEmpty(targetName)
            && (response.StatusCode == HttpStatusCode.Conflict || response.StatusCode == HttpStatusCode.Forbidden))
        {
            _logger.Debug(request.CloudDriveContext, "Potential name clash ({0}) is detected therefore requesting conflicting node by path: parentId='{1}', name='{2}'", 
                nameof(ThrowIfConflict), response.StatusCode, targetParentId, targetName);

            var driveNodeByPathRequest = new MicrosoftApiRequestDriveNodeByPath
            {
                CloudDriveContext = request.CloudDriveContext,
                EndpointType = request.EndpointType,
                BifrostDriveId = request.BifrostDriveId,
                CloudResourceId = request.CloudResourceId,
                MappingIsFinished = request.MappingIsFinished,
                CanaryFunc = request.CanaryFunc,
                PrimaryHttpClientType = request.PrimaryHttpClientType,
                SharePointUrl = request.SharePointUrl,
                DrivePath = request.DrivePath,
                ParentId = targetParentId,
                NodePath = targetName,
                IncludeDetails = false
            };

            // A failed lookup is turned into null by ContinueWith, so an error while probing never
            // replaces the original response.
            checkAddedName = (await GetDriveNodeByPath(driveNodeByPathRequest).ContinueWith(t => t.IsCompletedSuccessfully ? t.Result : null, TaskScheduler.Default))?.Node;

            // Only a move supplies both remoteId and a target name; when the item holding the name
            // is the one being moved, no clash is reported.
            if (!string.IsNullOrEmpty(remoteId) && checkAddedName?.Id == remoteId)
            {
                _logger.Debug(request.CloudDriveContext, "Name clash can't be to node itself, ignore detected node for: id='{0}', parentId='{1}', name='{2}'", nameof(ThrowIfConflict), remoteId, targetParentId, targetName);
                return;
            }
        }
        else if (!string.IsNullOrEmpty(remoteId)
            && (response.StatusCode == HttpStatusCode.PreconditionFailed || response.StatusCode == HttpStatusCode.NotFound || response.StatusCode == HttpStatusCode.Gone))
        {
            // State-conflict branch: needs remoteId and a 412, 404 or 410. Because GetDriveNode
            // turns 404 and 410 into a deleted placeholder, a vanished item yields a deleted node
            // here, while a 412 yields the item's current state.
            _logger.Debug(request.CloudDriveContext, "State conflict ({0}) is detected therefore requesting latest node state by id: id='{1}'", nameof(ThrowIfConflict), response.StatusCode, remoteId);

            var driveNodeRequest = new MicrosoftApiRequestDriveNode
            {
                CloudDriveContext = request.CloudDriveContext,
                EndpointType = request.EndpointType,
                BifrostDriveId = request.BifrostDriveId,
                CloudResourceId = request.CloudResourceId,
                MappingIsFinished = request.MappingIsFinished,
                CanaryFunc = request.CanaryFunc,
                PrimaryHttpClientType = request.PrimaryHttpClientType,
                SharePointUrl = request.SharePointUrl,
                DrivePath = request.DrivePath,
                NodeId = remoteId,
                IncludeDetails = false,
                TreatNotFoundAsDeleted = true
            };

            checkAddedName = (await GetDriveNode(driveNodeRequest).ContinueWith(t => t.IsCompletedSuccessfully ? t.Result : null, TaskScheduler.Default))?.Node;
        }
        else
        {
            return;
        }

        // Nothing identified means no ConflictException; the caller's ThrowIfHttpFailed then
        // reports the response as an ordinary failure.
        if (checkAddedName is null)
        {
            _logger.Debug(request.CloudDriveContext, "Unable to identify conflicting DriveItem for: id='{0}', parentId='{1}', name='{2}'", nameof(ThrowIfConflict), remoteId, targetParentId, targetName);
            return;
        }

        _logger.Debug(request.CloudDriveContext, "Conflicting node is detected: id={0}, parentId={1}, path={2}, ctag={3}, deleted={4}", nameof(ThrowIfConflict), checkAddedName.Id, checkAddedName.ParentId, checkAddedName.Path, checkAddedName.ContentTag, checkAddedName.Deleted);
        // The exception carries both the original response and the node found, so callers can
        // reconcile against the remote state.
        throw new ConflictException(response, checkAddedName);
    }

    private HttpClientWrapper GetHttpClient(MicrosoftApiRequestDriveData request)
    {
        // Only the Graph client type uses the Graph client. Every other value goes to a
        // SharePoint client built for the request's SharePointUrl.
        return request.PrimaryHttpClientType switch
        {
            PrimaryHttpClientTypes.MSGraph => _clientsPool.GetGraphClient(request.CloudDriveContext),
            _ => _clientsPool.GetSharePointClient(request.CloudDriveContext, request.SharePointUrl)
        };
    }

    /// <summary>
    /// Builds the request inside the try, so errors from building and from sending are both logged:
    /// the exception type and message at debug level, the stack at trace level. The bare throw
    /// rethrows with the original stack. The caller defaults to the public method's name through
    /// CallerMemberName.
    /// </summary>
    private async Task<HttpResponseMessage> PerformHttpRequest(HttpClientWrapper httpClient, CloudDriveContext cloudDriveContext, string name, Func<HttpClientWrapperRequestBuilder> requestBuilderCtor, [CallerMemberName] string? caller = null)
    {
        try
        {
            return await requestBuilderCtor().SendAsync(httpClient);
        }
        catch (Exception ex)
        {
            _logger.Debug(cloudDriveContext, "Failed to send '{0}': '{1}' {2}", caller, name, (ex.InnerException ?? ex).GetType().Name, ex.Message);
            _logger.Trace(cloudDriveContext, "Trace stack for '{0}' failure: {1}", caller, name, ex.StackTrace);
            throw;
        }
    }

    /// <summary>
    /// Accumulates every page of a listing into one Children result. The first round passes an
    /// empty URL so requestBuilderCtor supplies the initial URL; later rounds pass the NextLink
    /// from the accumulated result. Each page goes through ThrowIfHttpFailed, so any failed page
    /// aborts the whole listing. With at most 999 items per page, 2,500 items take at least three
    /// requests.
    /// </summary>
    public async Task<Children<TItem>> GetChildrenOverPagination<TItem>(HttpClientWrapper httpClient, MicrosoftApiRequestNonCanary request, string name, Func<string?, HttpClientWrapperRequestBuilder> requestBuilderCtor, [CallerMemberName] string? caller = null)
    {
        var children = new Children<TItem>();

        var url = "";

        // each Graph API call we are making here is expensive (high cpu) and will often get repeated possibly multiple times unless we cache the response
        var cacheSession = httpClient.CreateCacheSession();
        // The cache session is completed in finally, so it ends even when a page fails or throws.
        try
        {
            do
            {
                // The lambda captures url, so each round builds its request from the value current
                // at that point.
                var httpResponse = await PerformHttpRequest(httpClient, request.CloudDriveContext, name, () => requestBuilderCtor(url), caller);

                await ThrowIfHttpFailed(request, httpResponse);
                var httpContent = await httpResponse.Content.ReadAsStringAsync();
                var checkChildren = JsonConvert.DeserializeObject<Children<TItem>>(httpContent);

                // Each page is folded into the accumulator by UpdateFrom, and the accumulator's
                // NextLink then drives the next round.
                children.UpdateFrom(checkChildren);
                // An empty or null NextLink ends the loop after this page.
                url = children.NextLink;

                _logger.Debug(request.CloudDriveContext, "Request '{0}' has total numbers of retrieved items till now: {1}.", caller, name, children.Value.Count);
            }
            while (!string.IsNullOrEmpty(children.NextLink));
        }
        finally
        {
            httpClient.CompleteCacheSession(cacheSession);
        }

        return children;
    }

    /// <summary>
    /// ChildCount is null for items without a folder facet, and CheckoutUserId is filled only when
    /// the listitem fields were expanded, that is, when the request had IncludeDetails set.
    /// </summary>
    private MicrosoftApiResponseDriveNode ConvertDriveItemToResponse(DriveItem driveItem)
    {
        return new MicrosoftApiResponseDriveNode
        {
            Node = driveItem.ToNode(),
            WebUrl = driveItem.WebUrl,
            ChildCount = driveItem.Folder?.ChildCount,
            CheckoutUserId = driveItem.ListItem?.Fields?.CheckoutUserLookupId
        };
    }
}
