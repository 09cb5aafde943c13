/*
 * Collects query options for one route through chained setters and turns them into a request
 * sender for GET, PATCH or DELETE. Each setter stores its value in a field and returns the same
 * binder, so a second call to the same setter overwrites the first. Get, Patch and Delete read
 * those fields when they are called. Each passes a name-to-value dictionary to BuildQueryParams,
 * appends the result to the route, builds a RequestMessage with CreateRequest and wraps it in the
 * matching sender. Nothing is reset afterwards, so one binder can build several requests from the
 * same options.
 */
namespace BriteNex.Client.Tenancies
{
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdGcrsGcrIdVersionsGcrVersionIdNodeRequestBinder : BriteNex.Client.Tenancies.ITenanciesTenancyIdGcrsGcrIdVersionsGcrVersionIdNodeRequestBinder
    {
        private global::BriteNex.Client.InternalBifrostClient _internalClient;
        
        /// <summary>
        /// Path received from the node; the query string is appended to it by plain string
        /// concatenation.
        /// </summary>
        private string _route;
        
        private string _select;
        
        private string _expand;
        
        private string _orderBy;
        
        /// <summary>
        /// Nullable, so an option that was never set stays null and differs from an explicit 0 or
        /// false. A plain int would turn "not set" into 0.
        /// </summary>
        private global::System.Nullable<int> _top;
        
        private global::System.Nullable<int> _skip;
        
        private global::System.Nullable<bool> _count;
        
        public TenanciesTenancyIdGcrsGcrIdVersionsGcrVersionIdNodeRequestBinder(global::BriteNex.Client.InternalBifrostClient internalClient, string route)
        {
            this._internalClient = internalClient;
            this._route = route;
        }
        
        public BriteNex.Client.Tenancies.ITenanciesTenancyIdGcrsGcrIdVersionsGcrVersionIdNodeRequestBinder Select(string select)
        {
            this._select = select;
            return this;
        }
        
        public BriteNex.Client.Tenancies.ITenanciesTenancyIdGcrsGcrIdVersionsGcrVersionIdNodeRequestBinder Expand(string expand)
        {
            this._expand = expand;
            return this;
        }
        
        public BriteNex.Client.Tenancies.ITenanciesTenancyIdGcrsGcrIdVersionsGcrVersionIdNodeRequestBinder OrderBy(string orderBy)
        {
            this._orderBy = orderBy;
            return this;
        }
        
        /// <summary>
        /// Example: Top(10).Top(20) leaves _top at 20, and Get later places 20 under "$top".
        /// </summary>
        public BriteNex.Client.Tenancies.ITenanciesTenancyIdGcrsGcrIdVersionsGcrVersionIdNodeRequestBinder Top(int top)
        {
            this._top = new global::System.Nullable<int>(top);
            return this;
        }
        
        public BriteNex.Client.Tenancies.ITenanciesTenancyIdGcrsGcrIdVersionsGcrVersionIdNodeRequestBinder Skip(int skip)
        {
            this._skip = new global::System.Nullable<int>(skip);
            return this;
        }
        
        public BriteNex.Client.Tenancies.ITenanciesTenancyIdGcrsGcrIdVersionsGcrVersionIdNodeRequestBinder Count(bool count)
        {
            this._count = new global::System.Nullable<bool>(count);
            return this;
        }
        
        public BriteNex.Client.Tenancies.ITenanciesTenancyIdGcrsGcrIdVersionsGcrVersionIdNodeGetRequestSender Get()
        {
            // Every GET option goes into the dictionary whether it was set or not; unset ones
            // carry null into BuildQueryParams.
            string queryParams = string.Empty;
            queryParams = global::BriteNex.Client.InternalBifrostClient.BuildQueryParams(new global::System.Collections.Generic.Dictionary<string, object>
            {
                { "$select", this._select },
                { "$expand", this._expand },
                { "$orderBy", this._orderBy },
                { "$top", this._top },
                { "$skip", this._skip },
                { "$count", this._count },
            });
            // GET carries no body, so the body and content type arguments are both null.
            global::BriteNex.Client.Models.RequestMessage request = global::BriteNex.Client.InternalBifrostClient.CreateRequest(global::System.Net.Http.HttpMethod.Get, this._route + queryParams, "1", false, null, null, false, false, null);
            return new BriteNex.Client.Tenancies.TenanciesTenancyIdGcrsGcrIdVersionsGcrVersionIdNodeGetRequestSender(this._internalClient, request);
        }
        
        public BriteNex.Client.Tenancies.ITenanciesTenancyIdGcrsGcrIdVersionsGcrVersionIdNodePatchRequestSender Patch(BriteNex.Client.Models.Requests.GcrVersionsPatchRequest body)
        {
            string queryParams = string.Empty;
            // PATCH sends only $select and $expand. Values set through OrderBy, Top, Skip or Count
            // stay in the binder but are left out of this request.
            queryParams = global::BriteNex.Client.InternalBifrostClient.BuildQueryParams(new global::System.Collections.Generic.Dictionary<string, object>
            {
                { "$select", this._select },
                { "$expand", this._expand },
            });
            // The body object and the "application/json" content type are handed to CreateRequest
            // together with the route and query string.
            global::BriteNex.Client.Models.RequestMessage request = global::BriteNex.Client.InternalBifrostClient.CreateRequest(global::System.Net.Http.HttpMethod.Patch, this._route + queryParams, "1", false, body, "application/json", false, false, null);
            return new BriteNex.Client.Tenancies.TenanciesTenancyIdGcrsGcrIdVersionsGcrVersionIdNodePatchRequestSender(this._internalClient, request);
        }
        
        public BriteNex.Client.Tenancies.ITenanciesTenancyIdGcrsGcrIdVersionsGcrVersionIdNodeDeleteRequestSender Delete()
        {
            string queryParams = string.Empty;
            // The dictionary is empty, so none of the binder's stored options affect a DELETE
            // request.
            queryParams = global::BriteNex.Client.InternalBifrostClient.BuildQueryParams(new global::System.Collections.Generic.Dictionary<string, object>
            {
            });
            global::BriteNex.Client.Models.RequestMessage request = global::BriteNex.Client.InternalBifrostClient.CreateRequest(global::System.Net.Http.HttpMethod.Delete, this._route + queryParams, "1", false, null, null, false, false, null);
            return new BriteNex.Client.Tenancies.TenanciesTenancyIdGcrsGcrIdVersionsGcrVersionIdNodeDeleteRequestSender(this._internalClient, request);
        }
    }
}
