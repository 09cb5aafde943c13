/*
 * Collects the direct children of one SharePoint folder as Node objects by posting paged list-data
 * requests through a caller-supplied request handler. RetrieveData must run to completion before
 * GetNodes is called; both methods share the children list and the running flag under one lock.
 * When more than one page is expected, two tasks read the folder at the same time, one sorted
 * ascending from the start and one sorted descending from the end, and their results are merged
 * and de-duplicated by Id. A failed HTTP response stops the work and is handed back to the caller
 * instead of the nodes.
 */
using Lanlalor.Providers.Common.Extensions;
using Lanlalor.Providers.Common.Helpers;
using Lanlalor.Providers.Microsoft365.Enums;
using Lanlalor.Providers.Microsoft365.Models.SharePointOnline;
using Lanlalor.Providers.Types;
using Lanlalor.Providers.Types.Enums;
using Lanlalor.Providers.Types.Exceptions;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace Lanlalor.Providers.Microsoft365.Helpers;

public class SPOGetChildrenHelper
{
    /// <summary>
    /// Builds the single request body that every page call reuses. Its view asks only for a fixed
    /// set of fields, orders rows by FileLeafRef and pages with a row limit of itemsPerPage.
    /// </summary>
    public SPOGetChildrenHelper(ILogger? logger, CloudDriveContext? cloudDriveContext, Func<string,SharepointRenderListDataAsStream,Task<HttpResponseMessage>> requestHandler,
        string docLibPath, DriveRemoteIdConversion remoteIdConversion, 
        int itemsPerPage, string initialPageRequestUri, SharePointGetChildrenParent parentInfo, int totalChildObjects, CancellationTokenSource shutdownCancellationTokenSource)
    {
        children = new List<Node>();
        ignoredNodes = new List<string>();
        _log = logger;
        _cloudDriveContext = cloudDriveContext;
        _requestHandler = requestHandler;
        _remoteIdConversion = remoteIdConversion;
        _docLibPath = docLibPath;
        _initialPageRequestUri = initialPageRequestUri;
        _parentInfo = parentInfo;
        _totalChildObjects = totalChildObjects;
        _itemsPerPage = itemsPerPage;
        _cancellationTokenSource = shutdownCancellationTokenSource;
        
        _request = new SharepointRenderListDataAsStream
        {
            parameters = new SharepointRenderListDataAsStreamParameters
            {
                AddRequiredFields = false,
                RenderOptions = 8194,
                ViewXml = $"<View><ViewFields><FieldRef Name=\"ID\"/><FieldRef Name=\"ContentVersion\"/><FieldRef Name=\"FileRef\" /><FieldRef Name=\"FileDirRef\" /><FieldRef Name=\"_UIVersionString\" /><FieldRef Name=\"File_x0020_Size\" /><FieldRef Name=\"Created\" /><FieldRef Name=\"FSObjType\" /><FieldRef Name=\"Modified\" /></ViewFields><Query><OrderBy><FieldRef Name=\"FileLeafRef\"/></OrderBy></Query><RowLimit Paged=\"TRUE\">{itemsPerPage}</RowLimit></View>"
            }
        };
    }

    /// <summary>
    /// Convenience overload that wraps the client's PostAsJsonAsync as the request handler,
    /// serialising the body with a DefaultContractResolver.
    /// </summary>
    public SPOGetChildrenHelper(ILogger? logger, CloudDriveContext? cloudDriveContext, HttpClientWrapper spoClient,
        string docLibPath, DriveRemoteIdConversion remoteIdConversion, 
        int itemsPerPage, string initialPageRequestUri, SharePointGetChildrenParent parentInfo, int totalChildObjects, CancellationTokenSource shutdownCancellationTokenSource) : 
        this(logger,cloudDriveContext,(url,body) => spoClient.PostAsJsonAsync(HttpTelemetryCategory.MicrosoftFileOperation,url,body, default(TimeSpan), null, null, true, new JsonSerializerSettings { ContractResolver = new DefaultContractResolver() }),
            docLibPath, remoteIdConversion, itemsPerPage, initialPageRequestUri, parentInfo, totalChildObjects, shutdownCancellationTokenSource)
    {
        
    }

    /// <summary>
    /// Returns the collected children only when no collection is running; otherwise it throws. The
    /// list reflects whatever RetrieveData has gathered so far.
    /// </summary>
    public List<Node>? GetNodes()
    {
        lock (_lockObj)
        {
            if (isRunning)
            {
                _log?.Debug(_cloudDriveContext,"The data collection is in progress, you should finalise the process before getting the nodes", nameof(GetNodes));
                throw new Exception(
                    "The data collection is in progress, you should finalise the process before getting the nodes");
            }

            _log?.Trace(_cloudDriveContext,"Returning {0} nodes as children for {1} parent", nameof(GetNodes),children?.Count(),_parentInfo.ParentGraphId);
            return children;
        }
    }

    /// <summary>
    /// Runs the collection once, guarded by the running flag. It returns the first failed SPO
    /// response, or null when every page succeeded and the children are ready for GetNodes.
    /// </summary>
    public async Task<HttpResponseMessage?> RetrieveData()
    {
        lock (_lockObj)
        {
            if (isRunning)
            {
                _log?.Debug(_cloudDriveContext,"Data collection process has already been started", nameof(RetrieveData));
                throw new Exception("Data collection process has already been started");
            }
            
            // Setting the flag inside the lock makes a second concurrent call throw instead of
            // filling the same list twice.
            isRunning = true;
        }
        
        // we have to call the client multiple time, since the result is paginated, and we want to avoid greater than 5000 items per page
        HttpResponseMessage? shourCircuitErrorResponse = null;

        // A count of zero sends no request, and a count that fits in one page sends one ascending
        // request.
        if (_totalChildObjects == 0)
            _log?.Trace(_cloudDriveContext,"Skipping as there are 0 pages requested for {0}", nameof(RetrieveData), _parentInfo.ParentGraphId);
        else if (_totalChildObjects <= _itemsPerPage)
        {
            _log?.Trace(_cloudDriveContext,"Running a single page for children for {0}", nameof(RetrieveData), _parentInfo.ParentGraphId);
            shourCircuitErrorResponse = await RetrieveDataFromSPO(1, SPOStreamResultDirectionTypes.ASC);
        }
        else
        {
            // Integer division here is a ceiling. For example, 25 objects at 10 per page gives (25
            // + 9) / 10 = 3 pages, so the ascending task reads 2 pages and the descending task
            // reads 1.
            var remainder = _totalChildObjects + _itemsPerPage - 1;
            var pages = (double)(remainder / _itemsPerPage);
            _log?.Trace(_cloudDriveContext,"There are {0} pages based on {1} total objects and {2} items per page",nameof(RetrieveData), pages, _totalChildObjects, _itemsPerPage);

            // paralise the requests for SPO in ASC and DESC order
            Task<HttpResponseMessage>[] tasks = [
                RetrieveDataFromSPO((int)Math.Ceiling(pages/2),SPOStreamResultDirectionTypes.ASC),
                RetrieveDataFromSPO((int)Math.Floor(pages/2),SPOStreamResultDirectionTypes.DESC)
            ];
            
            // Both directions may return the same items where their ranges overlap; those
            // duplicates are removed after the tasks finish.
            var tasksResults = await Task.WhenAll(tasks);
            shourCircuitErrorResponse = tasksResults.FirstOrDefault(x => x != null);
        }

        // fail fast for errors from SPO
        if(shourCircuitErrorResponse != null)
            return shourCircuitErrorResponse;
        
        // figure the safe first replay, since we are running multiple threads/task, the response that is the same Unique Id to be remove from the collection
        lock (_lockObj)
        {
            // Keeps the first node for each Id, so items returned by both the ascending and
            // descending reads appear only once.
            if (children?.Any() == true)
                children = children.GroupBy(x => x.Id).Select(x => x.First()).ToList();

            isRunning = false;
        }

        return null;
    }
    private async Task<HttpResponseMessage?> RetrieveDataFromSPO(int pages, SPOStreamResultDirectionTypes direction)
    {
        // The first page is addressed by the parent's folder path and the sort direction. Later
        // pages use the NextHref that SharePoint returns, appended to the same base URI.
        var nextPageUrl = $"{_initialPageRequestUri}?RootFolder={_parentInfo.ParentPathUri.LocalPath.SPOSafePath()}&SortField=FileLeafRef&SortDir={direction}";

        _log?.Trace(_cloudDriveContext,"Running the request in {0} order for parent {1} on url {1}", nameof(RetrieveDataFromSPO), direction.ToString(), _parentInfo.ParentGraphId, nextPageUrl);
        
        // Reads at most the given number of pages; the loop ends early only on a failed response
        // or a shutdown exception.
        for (var i = 0; i < pages; i++)
        {
            // determine if the shutdown need to stop further SPO Requests to SharePoint Online
            ThrowIfShutdownRequested();
            
            // call SPO for the resultset for the batch child operations
            var responseMsg = await _requestHandler(nextPageUrl,_request);
        
            // fail fast if the response was not 200 - the caller will handle the retry
            if (!responseMsg.IsSuccessStatusCode)
            {
                // The non-success response goes back unread so the caller can decide on a retry.
                return responseMsg;
            }

            // parse the response and map them to the well define object
            var searchResults = JsonConvert.DeserializeObject<SharePointItemStream>(await responseMsg.Content.ReadAsStringAsync());
            
            //  to remove versions for the same Unique Id, since only the latest version is required in a query/children fetch
            // alos to add to the artifact object list
            lock (_lockObj)
            {
                // Rows are grouped by UniqueId and the last row of each group is kept. OneNote
                // items are recorded in ignoredNodes, and so are items whose parent is already
                // recorded there. A child is only caught this way when its parent was processed
                // earlier, possibly by the other task, since the list is shared under this lock.
                // The final Where drops every node whose Id is listed, including the item just
                // recorded.
                var newNodes = searchResults.Row.GroupBy(x => x.UniqueId).Select(x => x.Last())
                    .Select(x =>
                    {
                        // OneNote items are ignored. Any object whose parent is ignored is also ignored,
                        // otherwise the OneNote page children would remain and surface as documents.
                        if (x.HTML_x0020_File_x0020_Type?.ToLower()?.Contains("onenote") == true ||
                            (x.ParentUniqueId != null && ignoredNodes.Contains(_remoteIdConversion.EncodeDriveItemId(x.ParentUniqueId))))
                        {
                            var driveItemId = _remoteIdConversion.EncodeDriveItemId(x.UniqueId);
                            ignoredNodes.Add(driveItemId);
                        }

                        return x.ToNode(_docLibPath, '/', _parentInfo.ParentGraphId, _remoteIdConversion);
                    })
                    .Where(x => !ignoredNodes.Contains(x.Id)).ToList();
                
                _log?.Trace(_cloudDriveContext,"Adding {0} nodes from the result for {1}",nameof(RetrieveDataFromSPO), newNodes?.Count(), _parentInfo.ParentGraphId);
                children?.AddRange(newNodes);
            }
            
            // proceed with amending the next page url, when the response holds one
            if(!string.IsNullOrEmpty(searchResults.NextHref))
                nextPageUrl = _initialPageRequestUri + searchResults.NextHref;
        }
        return null;
    }

    private void ThrowIfShutdownRequested()
    {
        // Checked before each page request, so a shutdown stops further SharePoint calls but does
        // not abort a request already in flight.
        if (_cancellationTokenSource.IsCancellationRequested)
        {
            _log?.Debug(_cloudDriveContext,"Cancellation of the SPO Get Children triggered", nameof(ThrowIfShutdownRequested));
            throw new ProviderException(ProviderError.OperationCancelled);
        }
    }
    
    private readonly ILogger? _log;
    private readonly CloudDriveContext? _cloudDriveContext;
    private readonly DriveRemoteIdConversion _remoteIdConversion;
    private readonly SharepointRenderListDataAsStream _request;
    /// <summary>
    /// This list is written by both direction tasks, so every change to it happens under _lockObj.
    /// </summary>
    private List<Node>? children;
    private readonly Func<string,SharepointRenderListDataAsStream,Task<HttpResponseMessage>> _requestHandler;
    private readonly string _docLibPath;
    private readonly string _initialPageRequestUri;
    private readonly SharePointGetChildrenParent _parentInfo;
    private readonly int _totalChildObjects;
    private readonly int _itemsPerPage;
    private readonly CancellationTokenSource _cancellationTokenSource;
    /// <summary>
    /// Holds the encoded drive item ids that were excluded. It is shared across pages and
    /// directions, so later rows can be matched against parents seen earlier.
    /// </summary>
    private List<string> ignoredNodes;
    private bool isRunning;
    /// <summary>
    /// Guards children, ignoredNodes and isRunning.
    /// </summary>
    private object _lockObj = new();
}
