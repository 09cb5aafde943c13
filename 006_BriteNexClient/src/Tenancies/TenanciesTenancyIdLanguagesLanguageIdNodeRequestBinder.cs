/*
 * Builds GET, PATCH and DELETE requests for one tenancy language from the route handed in by its
 * node. Select and Expand store their values in fields and return the same binder for chaining.
 * Get and Patch read those fields at the moment they are called, so the options must be set first.
 * Delete builds its query from an empty set and ignores both.
 */
namespace BriteNex.Client.Tenancies
{
    /// <summary>
    /// Default implementation of the fluent request binder.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdLanguagesLanguageIdNodeRequestBinder : ITenanciesTenancyIdLanguagesLanguageIdNodeRequestBinder
    {
        private readonly InternalBifrostClient internalClient;
        private readonly string route;
        /// <summary>
        /// Stays null until Select is called; a later call replaces the earlier value rather than
        /// combining with it.
        /// </summary>
        private string? _select;
        private string? _expand;

        /// <summary />
        public TenanciesTenancyIdLanguagesLanguageIdNodeRequestBinder(InternalBifrostClient internalClient, string route)
        {
            this.internalClient = internalClient;
            this.route = route;
        }

        /// <summary>
        /// Binds the `$select` query parameter to the request.
        /// </summary>
        public ITenanciesTenancyIdLanguagesLanguageIdNodeRequestBinder Select(string select)
        {
            this._select = select;
            return this;
        }

        /// <summary>
        /// Binds the `$expand` query parameter to the request.
        /// </summary>
        public ITenanciesTenancyIdLanguagesLanguageIdNodeRequestBinder Expand(string expand)
        {
            this._expand = expand;
            return this;
        }
        /// <summary>
        /// Sets the request method to `GET`.
        /// </summary>
        public ITenanciesTenancyIdLanguagesLanguageIdNodeGetRequestSender Get()
        {
            var queryString = string.Empty;
            // Both entries are passed even while still null, so BuildQueryParams decides whether
            // an unset option appears in the query.
            queryString = InternalBifrostClient.BuildQueryParams(new() 
{ { "$select", _select }, { "$expand", _expand } });
            var request = InternalBifrostClient.CreateRequest(global::System.Net.Http.HttpMethod.Get, route + queryString, "1", false, null, null);
            // Get, Patch and Delete leave the binder unchanged, so calling more than one of them
            // yields separate requests that share the same bound options.
            return new TenanciesTenancyIdLanguagesLanguageIdNodeGetRequestSender(internalClient, request);
        }

        /// <summary>
        /// Sets the request method to `PATCH`.
        /// </summary>
        public ITenanciesTenancyIdLanguagesLanguageIdNodePatchRequestSender Patch(BriteNex.Client.Models.Requests.TenancyLanguagesPatchRequest body)
        {
            var queryString = string.Empty;
            queryString = InternalBifrostClient.BuildQueryParams(new() 
{ { "$select", _select }, { "$expand", _expand } });
            // Unlike Get, this passes the body object with an application/json content type; the
            // query options bound on the binder still apply.
            var request = InternalBifrostClient.CreateRequest(global::System.Net.Http.HttpMethod.Patch, route + queryString, "1", false, body, "application/json");
            return new TenanciesTenancyIdLanguagesLanguageIdNodePatchRequestSender(internalClient, request);
        }

        /// <summary>
        /// Sets the request method to `DELETE`.
        /// </summary>
        public ITenanciesTenancyIdLanguagesLanguageIdNodeDeleteRequestSender Delete()
        {
            var queryString = string.Empty;
            // Any $select or $expand bound earlier is dropped here because the dictionary is
            // empty.
            queryString = InternalBifrostClient.BuildQueryParams(new() 
{ });
            var request = InternalBifrostClient.CreateRequest(global::System.Net.Http.HttpMethod.Delete, route + queryString, "1", false, null, null);
            return new TenanciesTenancyIdLanguagesLanguageIdNodeDeleteRequestSender(internalClient, request);
        }
    }
}
