/*
 * Finds SharePoint Online sites through the SharePoint search REST endpoint and decides which of
 * them to show by reading each site's drives. GetSPOSitesRoot and GetSPOSitesSubSite build a
 * search query whose shape depends on the configured hierarchy type, and both pass it to
 * GetSPOSitesByQuery. HydrateQueryItem turns one result row into a SharePointQueryItem, which
 * ExcludeSiteByType can then filter. GetSiteDrives returns null for locked, forbidden or missing
 * sites, and CheckRemoteLinkSiteEligibility and ShouldShowSiteNode build their decisions on that
 * null and on a one-row sub-site probe. Both methods record what they learn in the shared site
 * state cache, keyed by the site's UniqueId, so later calls can skip the HTTP work.
 */
using System.Net;
using Lanlalor.Providers.Common.Interfaces;
using Lanlalor.Providers.Microsoft365.Enums;
using Lanlalor.Providers.Microsoft365.Models;
using Lanlalor.Providers.Microsoft365.Models.MSGraph;
using Lanlalor.Providers.Microsoft365.Models.SharePointOnline;
using Lanlalor.Providers.Types;
using Lanlalor.Providers.Types.Enums;
using Lanlalor.Providers.Types.Exceptions;
using Newtonsoft.Json;

namespace Lanlalor.Providers.Microsoft365.Helpers
{
    /// <summary>
    ///     Class which handles the retrieval and transforming of SharePoint Online sites.
    /// </summary>
    public class SPOSiteHelper
    {
        private readonly CloudDriveContext _cloudDriveContext;
        private readonly ILogger _logger;
        /// <summary>
        /// Passed to every SendAsync call in this class, for both search queries and drive lookups.
        /// </summary>
        private readonly TimeSpan _httpCacheLifetime;
        /// <summary>
        /// Holds per-site state keyed by InternalSharePointSite.UniqueId.
        /// CheckRemoteLinkSiteEligibility and ShouldShowSiteNode write to it, and only
        /// ShouldShowSiteNode reads from it.
        /// </summary>
        private readonly IMultiItemCacheWrapper<SPOSiteState> _siteStateCache;
        /// <summary>
        /// Chooses the search query shape (direct children versus all descendants). It also decides
        /// whether a site with no drives can still be kept because it has sub-sites.
        /// </summary>
        private readonly DynamicSPOHierarchyTypes _hierarchyType;
        /// <summary>
        /// Optional extra search property. When it is null or empty, it is neither requested from
        /// search nor read from result rows.
        /// </summary>
        private readonly string _customSiteNameAttribute;
        protected CommonProviderExceptionHelper _commonProviderExceptionHelper;

        /// <summary>
        ///     Constructor for the SPOSiteHelper
        /// </summary>
        /// <param name="cloudDriveContext"></param>
        /// <param name="logger"></param>
        /// <param name="httpCacheLifetime"></param>
        /// <param name="siteStateCache"></param>
        /// <param name="hierarchyType"></param>
        /// <param name="customSiteNameAttribute"></param>
        public SPOSiteHelper(CloudDriveContext cloudDriveContext, ILogger logger, TimeSpan httpCacheLifetime,
            IMultiItemCacheWrapper<SPOSiteState> siteStateCache, DynamicSPOHierarchyTypes hierarchyType,
            string customSiteNameAttribute, CancellationTokenSource shutdownCancellationTokenSource)
        {
            _cloudDriveContext = cloudDriveContext;
            _logger = logger;
            _httpCacheLifetime = httpCacheLifetime;
            _siteStateCache = siteStateCache;
            _hierarchyType = hierarchyType;
            _customSiteNameAttribute = customSiteNameAttribute;
            // The helper shares this instance's context, logger and shutdown token source. It
            // provides the HTTP failure checks and the shutdown check used in ShouldShowSiteNode.
            _commonProviderExceptionHelper = new CommonProviderExceptionHelper(_cloudDriveContext, logger,
                shutdownCancellationTokenSource);
        }

        /// <summary>
        ///     Excludes a site by type
        /// </summary>
        /// <param name="spoQueryItem"></param>
        /// <returns></returns>
        public bool ExcludeSiteByType(SharePointQueryItem spoQueryItem)
        {
            // A null or empty URL counts as excluded. So does any URL containing
            // "-my.sharepoint.", which is the same host part that GetSPOSitesRoot filters out of
            // its query.
            if (string.IsNullOrEmpty(spoQueryItem.Url) || spoQueryItem.Url.Contains("-my.sharepoint."))
                return true;
            // Template comparisons ignore case, so "spspers" and "App" also match. A missing
            // template never causes exclusion by itself.
            if (!string.IsNullOrEmpty(spoQueryItem.WebTemplate) &&
                spoQueryItem.WebTemplate.Equals("SPSPERS", StringComparison.InvariantCultureIgnoreCase))
                return true;
            if (!string.IsNullOrEmpty(spoQueryItem.WebTemplate) &&
                spoQueryItem.WebTemplate.Equals("APP", StringComparison.InvariantCultureIgnoreCase)) return true;
            // String == is an ordinal comparison, so only this exact lowercase, hyphenated form
            // matches.
            if (spoQueryItem.WebId == "00000000-0000-0000-0000-000000000000") return true;
            return false;
        }

        /// <summary>
        ///     Determines if there are results retrieved
        /// </summary>
        /// <param name="searchResults"></param>
        /// <returns></returns>
        public bool HasSites(SharePointSearchResult searchResults)
        {
            // If any level of the result is null, the method returns false instead of throwing.
            // Once Table is present, its Rows collection is read without a null check.
            return searchResults?.PrimaryQueryResult?.RelevantResults?.Table != null &&
                   searchResults.PrimaryQueryResult.RelevantResults.Table.Rows.Count > 0;
        }

        /// <summary>
        ///     Retrieves the drives of a site
        /// </summary>
        /// <param name="sharePointClient"></param>
        /// <param name="spoSite"></param>
        /// <returns></returns>
        public async Task<SharePointSite> GetSiteDrives(HttpClientWrapper sharePointClient,
            InternalSharePointSite spoSite)
        {
            // Get all the drives if it has the necessary data
            var spoUrlHelper = new SPOUrlHelper(spoSite.WebUrl);
            // The request asks only for drive ids, so the deserialized SharePointSite carries just
            // its Drives list. For SiteId S the path is the site path with host plus
            // "/_api/v2.0/sites/S?$expand=drives($select=id)&$select=drives".
            var drivesRequestMessage = new HttpRequestMessage(HttpMethod.Get,
                spoUrlHelper.GetSitePathFromSiteUrlWithHost() + "/_api/v2.0/sites/" + spoSite.SiteId +
                "?$expand=drives($select=id)&$select=drives");
            var allDrives = await sharePointClient.SendAsync(HttpTelemetryCategory.Provider, drivesRequestMessage,
                _httpCacheLifetime, null, spoSite.SiteId);
            // The four listed statuses are passed to the failure check along with the response.
            // Each of them is then turned into a null result by the checks below, and callers read
            // null as "skip this site".
            await _commonProviderExceptionHelper.ThrowIfHttpFailed(allDrives, new List<HttpStatusCode>
            {
                HttpStatusCode.Locked, // -> Locked 
                HttpStatusCode.Forbidden, // -> Access denied 
                HttpStatusCode.NotFound, // -> Not found
                HttpStatusCode.Found // -> Site MFA authentication 
            });
            // Found and Locked share one branch and log the same "locked" message.
            if (allDrives.StatusCode == HttpStatusCode.Locked || allDrives.StatusCode == HttpStatusCode.Found)
            {
                _logger?.Info(_cloudDriveContext, "The site is locked, skipping {0}", nameof(GetSiteDrives),
                    spoSite.WebUrl);
                return null;
            }

            if (allDrives.StatusCode == HttpStatusCode.Forbidden)
            {
                _logger?.Info(_cloudDriveContext, "The access to the drives is forbidden, skipping {0}",
                    nameof(GetSiteDrives), spoSite.WebUrl);
                return null;
            }

            if (allDrives.StatusCode == HttpStatusCode.NotFound)
            {
                _logger?.Info(_cloudDriveContext, "The drives have not been found, skipping {0}", nameof(GetSiteDrives),
                    spoSite.WebUrl);
                return null;
            }

            // Only a response with some other status reaches deserialization.
            return JsonConvert.DeserializeObject<SharePointSite>(await allDrives.Content.ReadAsStringAsync());
        }

        /// <summary>
        ///     Hydrates the query item
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public SharePointQueryItem HydrateQueryItem(SharePointSearchResultRow row)
        {
            var spoQueryItem = new SharePointQueryItem();
            // Keys are matched case-insensitively, so "path" and "Path" both set Url. Unknown keys
            // are ignored, and when a key repeats, the last cell wins.
            foreach (var searchProperty in row.Cells)
            {
                if (searchProperty.Key.Equals("Title", StringComparison.InvariantCultureIgnoreCase))
                    spoQueryItem.Title = searchProperty.Value;
                if (searchProperty.Key.Equals("Path", StringComparison.InvariantCultureIgnoreCase))
                    spoQueryItem.Url = searchProperty.Value;
                if (searchProperty.Key.Equals("ParentLink", StringComparison.InvariantCultureIgnoreCase))
                    spoQueryItem.ParentLink = searchProperty.Value;
                if (searchProperty.Key.Equals("webTemplate", StringComparison.InvariantCultureIgnoreCase))
                    spoQueryItem.WebTemplate = searchProperty.Value;
                if (searchProperty.Key.Equals("SiteId", StringComparison.InvariantCultureIgnoreCase))
                    spoQueryItem.SiteId = searchProperty.Value;
                if (searchProperty.Key.Equals("WebId", StringComparison.InvariantCultureIgnoreCase))
                    spoQueryItem.WebId = searchProperty.Value;
                if (searchProperty.Key.Equals("contentclass", StringComparison.InvariantCultureIgnoreCase))
                    spoQueryItem.ContentClass = searchProperty.Value;
                if (searchProperty.Key.Equals("GroupId", StringComparison.InvariantCultureIgnoreCase))
                    spoQueryItem.GroupId = searchProperty.Value;
                if (searchProperty.Key.Equals("IAMCDMLockedState", StringComparison.InvariantCultureIgnoreCase))
                    spoQueryItem.LockedState = searchProperty.Value;

                // This check runs separately from the fixed keys. A custom attribute named, for
                // example, "Title" fills both Title and CustomSiteName from the same cell.
                if (!string.IsNullOrEmpty(_customSiteNameAttribute) &&
                    searchProperty.Key.Equals(_customSiteNameAttribute, StringComparison.InvariantCultureIgnoreCase))
                    spoQueryItem.CustomSiteName = searchProperty.Value;
            }

            _logger?.Debug(_cloudDriveContext,
                "Site retrieved from SPOSearch: {0}", nameof(HydrateQueryItem),
                spoQueryItem.Url);
            return spoQueryItem;
        }

        /// <summary>
        ///     Gets a set of SPO sites
        /// </summary>
        /// <param name="sharePointClient"></param>
        /// <param name="rowLimit"></param>
        /// <param name="startRow"></param>
        /// <returns></returns>
        public async Task<SharePointSearchResult> GetSPOSitesRoot(HttpClientWrapper sharePointClient, int rowLimit,
            int startRow)
        {
            // Stays null when the hierarchy type is neither Hierarchy nor Flat. In that case the
            // error is only logged, and the null term is still sent on to GetSPOSitesByQuery.
            string queryTerm = null!;
            // Explode the url of the SharePoint Online provider ie. yourtenant.sharepoint.com
            var adminUrl = SPOQueryHelper.EscapeODataStringLiteral(
                Uri.UnescapeDataString(sharePointClient.BaseAddress.ToString()
                    .Replace(".sharepoint.", "-my.sharepoint.")));
            if (_hierarchyType == DynamicSPOHierarchyTypes.Hierarchy)
                queryTerm = @"((contentclass:""STS_Site"" OR contentclass:""STS_Web"") AND NOT Path:""" + adminUrl +
                            @"*"" AND NOT ParentLink:*)";
            else if (_hierarchyType == DynamicSPOHierarchyTypes.Flat)
                queryTerm = @"((contentclass:""STS_Site"" OR contentclass:""STS_Web"") AND NOT Path:""" + adminUrl +
                            @"*"")";
            else
                _logger.Error(_cloudDriveContext, "Invalid hierarchy type {0} configured for dynamic SPO sites.",
                    nameof(GetSPOSitesRoot),
                    _hierarchyType);

            return await GetSPOSitesByQuery(sharePointClient, rowLimit, startRow, queryTerm);
        }

        /// <summary>
        ///     Gets a set of SPO sites
        /// </summary>
        /// <param name="sharePointClient"></param>
        /// <param name="rowLimit"></param>
        /// <param name="startRow"></param>
        /// <param name="baseAddress"></param>
        /// <returns></returns>
        public async Task<SharePointSearchResult> GetSPOSitesSubSite(HttpClientWrapper sharePointClient, int rowLimit,
            int startRow, string baseAddress)
        {
            // Stays null for an unknown hierarchy type, as in GetSPOSitesRoot.
            string queryTerm = null!;
            // The address is unescaped before it is escaped as an OData literal, so
            // percent-encoded characters go into the query in their plain form.
            var escapedBaseAddress = SPOQueryHelper.EscapeODataStringLiteral(Uri.UnescapeDataString(baseAddress));
            // Hierarchy matches sites whose ParentLink equals the address, which gives direct
            // children only. Flat matches every Path under the address plus "/", which gives all
            // descendants. For example, base ".../sites/a" matches both ".../sites/a/b" and
            // ".../sites/a/b/c".
            if (_hierarchyType == DynamicSPOHierarchyTypes.Hierarchy)
                queryTerm = @"((contentclass:""STS_Site"" OR contentclass:""STS_Web"") AND ParentLink:""" +
                            escapedBaseAddress + @""")";
            else if (_hierarchyType == DynamicSPOHierarchyTypes.Flat)
                queryTerm = @"((contentclass:""STS_Site"" OR contentclass:""STS_Web"") AND Path:""" +
                            escapedBaseAddress + @"/*"")";
            else
                _logger.Error(_cloudDriveContext, "Invalid hierarchy type {0} configured for dynamic SPO sites.",
                    nameof(GetSPOSitesSubSite),
                    _hierarchyType);

            return await GetSPOSitesByQuery(sharePointClient, rowLimit, startRow, queryTerm);
        }


        /// <summary>
        ///     Gets a set of SPO sites based on a query
        /// </summary>
        /// <param name="sharePointClient"></param>
        /// <param name="rowLimit"></param>
        /// <param name="startRow"></param>
        /// <param name="queryText"></param>
        /// <returns></returns>
        private async Task<SharePointSearchResult> GetSPOSitesByQuery(HttpClientWrapper sharePointClient, int rowLimit,
            int startRow, string queryText)
        {
            _logger.Debug(_cloudDriveContext,
                "The hierarchy type is set to {0} for dynamic sharepoint sites starting row {1}",
                nameof(GetSPOSitesByQuery),
                _hierarchyType, startRow);
            // This fixed set of managed properties is returned for each row. The custom attribute
            // is appended only when no entry matches it case-insensitively, so "title" is not
            // added twice, while "SiteCode" is added as ",SiteCode".
            var selectProperties = "Id,Title,Url,Path,ParentLink,webtemplate,GroupId,ListId,IAMCDMLockedState";
            if (!string.IsNullOrEmpty(_customSiteNameAttribute))
                if (!selectProperties.Split(',').Any(x =>
                        x.Equals(_customSiteNameAttribute, StringComparison.InvariantCultureIgnoreCase)))
                    selectProperties += "," + _customSiteNameAttribute;

            // queryText is placed between single quotes as given, since its literal parts were
            // already escaped by the callers. rowLimit and startRow page through the results; for
            // example, rowlimit=1&startRow=0 is the single-row probe used for sub-site checks.
            var queryString =
                $"/_api/search/query?querytext='{queryText}'&Properties='EnableMultiGeoSearch:true,EnableDynamicGroups:true,ClientType:PRIVERIO'&trimduplicates=false&rowlimit={rowLimit}&startRow={startRow}&selectproperties='{selectProperties}'&sourceid='8413cd39-2156-4e00-b54d-11efd9abdb89'";
            _logger?.Debug(_cloudDriveContext, "The search query is about to run to collect sharepoint sites: {0}",
                nameof(GetSPOSitesByQuery),
                queryString);
            var sharepointSearchRequest = new HttpRequestMessage(HttpMethod.Get, queryString);
            // The finally block disposes the request whether sending, the failure check or
            // deserialization throws.
            try
            {
                sharepointSearchRequest.Headers.Add("DataServiceVersion", "3.0");
                var sharepointResponse = await sharePointClient.SendAsync(HttpTelemetryCategory.Provider,
                    sharepointSearchRequest, _httpCacheLifetime);
                // Called without a list of statuses, unlike in GetSiteDrives.
                await _commonProviderExceptionHelper.ThrowIfHttpFailed(sharepointResponse);
                var queryResults =
                    JsonConvert.DeserializeObject<SharePointSearchResult>(
                        await sharepointResponse.Content.ReadAsStringAsync());
                // TotalRows falls back to 0 when any part of the result is null, so this log call
                // does not throw on an empty response.
                _logger?.Debug(_cloudDriveContext, "Retrieved {0} rows starting from {1} of {2}",
                    nameof(GetSPOSitesByQuery), rowLimit, startRow, queryResults?.PrimaryQueryResult?.RelevantResults?.TotalRows ?? 0);

                // This can be null if the body deserializes to null; HasSites accepts that.
                return queryResults;
            }
            finally
            {
                sharepointSearchRequest?.Dispose();
            }
        }

        /// <summary>
        ///     Checks whether a remote link should be shown
        /// </summary>
        /// <param name="sharePointClient"></param>
        /// <param name="spoSite"></param>
        /// <returns></returns>
        public async Task<bool> CheckRemoteLinkSiteEligibility(HttpClientWrapper sharePointClient,
            InternalSharePointSite spoSite)
        {
            SharePointSite siteDrives;
            siteDrives = await GetSiteDrives(sharePointClient, spoSite);
            // && binds tighter than ||, so the condition reads "no drive result at all, or (no
            // drives and Flat)". A locked site (null result) is rejected under any hierarchy type.
            // An existing site with zero drives is rejected here only under Flat; under Hierarchy
            // it goes on to the sub-site probe.
            if (siteDrives == null || (siteDrives.Drives == null || !siteDrives.Drives.Any()) &&
                _hierarchyType == DynamicSPOHierarchyTypes.Flat)
            {
                // Records whether the drive result was null and whether any drives exist, so
                // ShouldShowSiteNode can later reuse this from the cache.
                await _siteStateCache.AddOrUpdateItem(spoSite.UniqueId,
                    new SPOSiteState(spoSite.SiteId, siteDrives == null, siteDrives?.Drives?.Any() ?? false));
                _logger?.Error(_cloudDriveContext,
                    "Drive '{0}' is skipping because HasDocLib: {1} or Locked: {2}",
                    nameof(CheckRemoteLinkSiteEligibility), spoSite.UniqueId,
                    siteDrives?.Drives?.Any() ?? false, siteDrives == null);
                return false;
            }

            // Reached only with a non-null drive result, so siteDrives.Drives can be read below
            // without checking siteDrives for null.
            if (_hierarchyType == DynamicSPOHierarchyTypes.Hierarchy)
            {
                if (siteDrives.Drives == null || !siteDrives.Drives.Any())
                {
                    // A one-row search under the site's URL is enough to tell whether any sub-site
                    // exists.
                    var hasSubSites =
                        HasSites(await GetSPOSitesSubSite(sharePointClient, 1, 0, spoSite.WebUrl));
                    if (!hasSubSites)
                    {
                        // Stores the site with drive libraries absent and sub-sites set to false.
                        // ShouldShowSiteNode then refreshes this entry only once it has expired.
                        await _siteStateCache.AddOrUpdateItem(spoSite.UniqueId,
                            new SPOSiteState(spoSite.SiteId, siteDrives == null,
                                siteDrives.Drives != null && siteDrives.Drives.Any(), false));
                        _logger?.Error(_cloudDriveContext,
                            "Drive '{0}' is skipping because although it has no doclibs and not locked and there is also no sites",
                            nameof(CheckRemoteLinkSiteEligibility), spoSite.UniqueId);
                        return false;
                    }
                }
            }

            // Eligible here are Flat sites with drives, and Hierarchy sites with drives or at
            // least one sub-site.
            return true;
        }


        /// <summary>
        ///     Determines if a child site should be shown in the SPO Folder view or sites in the root of the SPO Provider
        /// </summary>
        /// <param name="sharePointClient"></param>
        /// <param name="spoSite"></param>
        /// <param name="spoSitesOptimisationEnabled"></param>
        /// <returns></returns>
        public async Task<bool> ShouldShowSiteNode(HttpClientWrapper sharePointClient, InternalSharePointSite spoSite,
            bool spoSitesOptimisationEnabled)
        {
            // Runs before the try block, so a shutdown request is not logged by the catch handlers
            // below.
            _commonProviderExceptionHelper.ThrowIfShutdownRequested();
            
            // Skip -public.sharepoint.com sites as they are deprecated and can cause issues
            if (spoSite.WebUrl.Contains("-public.sharepoint.com"))
            {
                // The substring test is case-sensitive and applies whether or not optimisation is
                // enabled.
                _logger.Warning(_cloudDriveContext, "Skipping site {0} as it contains \"-public.sharepoint.com\", which is deprecated and no longer supported by Microsoft", nameof(ShouldShowSiteNode),
                    spoSite.WebUrl);
                return false;
            }
            
            try
            {
                // If the optimisations are not enabled, see if we can retrieve the drives attached
                // This is more expensive but useful for when sites are restricted and return odd/no results
                if (!spoSitesOptimisationEnabled)
                {
                    // Without optimisation the cache is neither read nor written. Every call makes
                    // a drive request, and the site is shown only when at least one drive comes
                    // back.
                    _logger.Debug(_cloudDriveContext,
                        "Getting drives for site {0} without optimisation", nameof(ShouldShowSiteNode),
                        spoSite.WebUrl);
                    var siteDrives = await GetSiteDrives(sharePointClient, spoSite);
                    if (siteDrives == null)
                        return false;
                    if (siteDrives.Drives == null || !siteDrives.Drives.Any())
                    {
                        _logger.Info(_cloudDriveContext,
                            "Skipping site {0} as it has no available document libraries", nameof(ShouldShowSiteNode),
                            spoSite.WebUrl);
                        return false;
                    }

                    return true;
                }

                // Record whether this site has doclibs or subsites already so we dont need to look it up
                // Remember the check can be quite expensive
                var spoSiteCacheSite = _siteStateCache.TryGetItem<SPOSiteState>(spoSite.UniqueId, out var cacheSite);
                // When the site is not in the cache, no request is made and the method falls
                // through to the final return true.
                if (spoSiteCacheSite)
                {
                    _logger.Debug(_cloudDriveContext,
                        "Site '{0}'({1}) has been found in the cache with expired: {2}, locked state: '{3}' and hasDocLib: {4} and hasSubSites: {5}",
                        nameof(ShouldShowSiteNode), spoSite.UniqueId, spoSite.Name, cacheSite.IsExpired,
                        cacheSite.IsLocked, cacheSite.HasDocLibs, cacheSite.HasSubSites);
                    // A cached locked state is trusted until the entry expires.
                    if (cacheSite.IsLocked && !cacheSite.IsExpired) return false;
                    // A refresh happens when the entry has expired or when either flag was never
                    // filled in.
                    if (cacheSite.IsExpired || cacheSite.HasDocLibs == null || cacheSite.HasSubSites == null)
                    {
                        bool? hasSubSites = null;
                        // Sub-sites are probed only under Hierarchy; under Flat the flag stays
                        // null and is stored that way.
                        if (_hierarchyType == DynamicSPOHierarchyTypes.Hierarchy)
                            hasSubSites =
                                HasSites(await GetSPOSitesSubSite(sharePointClient, 1, 0, spoSite.WebUrl));
                        var siteDrives = await GetSiteDrives(sharePointClient, spoSite);
                        // The fresh state replaces the old entry before the decision is made, so a
                        // locked or empty result is remembered for the next call.
                        await _siteStateCache.AddOrUpdateItem(spoSite.UniqueId,
                            new SPOSiteState(spoSite.SiteId, siteDrives == null,
                                siteDrives?.Drives?.Any() ?? false,
                                hasSubSites), false);
                        if (siteDrives == null)
                            return false;
                        // The site is shown when it has drives or, under Hierarchy, at least one
                        // sub-site.
                        if ((siteDrives.Drives != null && siteDrives.Drives.Any()) || hasSubSites == true)
                        {
                            // The flag is set on the entry read earlier, and then this site's
                            // cache entry is removed. The next call therefore finds nothing cached
                            // and returns true without any request.
                            cacheSite.HasDocLibs = true;
                            await _siteStateCache.TryRemoveItem(spoSite.UniqueId);
                            return true;
                        }
                    }


                    // Reached both with an unexpired entry and after a refresh that found neither
                    // drives nor sub-sites. In both cases the decision uses the HasDocLibs value
                    // read from the cache at the start, not the state just stored.
                    if (cacheSite.HasDocLibs != true) return false;
                }
            }
            catch (ProviderException providerException)
            {
                // The more specific ProviderException is caught first so that its error code is
                // logged. Both handlers rethrow, so the caller still receives the original
                // exception.
                _logger.Warning(_cloudDriveContext, "Unable to get the drives for site {0} with provider exception {1}",
                    nameof(ShouldShowSiteNode),
                    spoSite.WebUrl, providerException.Error.Error.ToString());
                throw;
            }
            catch (Exception exception)
            {
                _logger.Warning(_cloudDriveContext, "Unable to get the drives for site {0} with exception {1}",
                    nameof(ShouldShowSiteNode),
                    spoSite.WebUrl, exception.Message);
                throw;
            }
            // Reached when optimisation is on and either the site is not in the cache or its
            // cached entry has HasDocLibs set to true.
            return true;
        }
    }
}
