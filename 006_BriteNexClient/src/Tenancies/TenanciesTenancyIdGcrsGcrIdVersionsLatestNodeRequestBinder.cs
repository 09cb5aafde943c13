/*
 * Builds GET requests for one route from optional query settings given through chained calls. Each
 * setter stores its value and returns the same binder. Get puts every field, set or not, into a
 * dictionary for BuildQueryParams, appends the result to the route, creates the RequestMessage and
 * wraps it in a GET sender.
 */
namespace BriteNex.Client.Tenancies
{
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdGcrsGcrIdVersionsLatestNodeRequestBinder : BriteNex.Client.Tenancies.ITenanciesTenancyIdGcrsGcrIdVersionsLatestNodeRequestBinder
    {
        private global::BriteNex.Client.InternalBifrostClient _internalClient;
        
        private string _route;
        
        /// <summary>
        /// Unlike the other options, this one is sent under the plain key "versionType", without a
        /// "$" prefix.
        /// </summary>
        private global::System.Nullable<BriteNex.Client.Enums.VersionType> _versionType;
        
        private string _select;
        
        private string _expand;
        
        private string _orderBy;
        
        /// <summary>
        /// Null means Top was never called; Top(0) stores 0, which Get passes on as a real value
        /// instead of null.
        /// </summary>
        private global::System.Nullable<int> _top;
        
        private global::System.Nullable<int> _skip;
        
        private global::System.Nullable<bool> _count;
        
        public TenanciesTenancyIdGcrsGcrIdVersionsLatestNodeRequestBinder(global::BriteNex.Client.InternalBifrostClient internalClient, string route)
        {
            this._internalClient = internalClient;
            this._route = route;
        }
        
        /// <summary>
        /// Wraps the enum in a Nullable so that Get can pass it alongside the other optional
        /// values, and an unset value stays distinct from any enum member.
        /// </summary>
        public BriteNex.Client.Tenancies.ITenanciesTenancyIdGcrsGcrIdVersionsLatestNodeRequestBinder VersionType(BriteNex.Client.Enums.VersionType versionType)
        {
            this._versionType = new global::System.Nullable<BriteNex.Client.Enums.VersionType>(versionType);
            return this;
        }
        
        public BriteNex.Client.Tenancies.ITenanciesTenancyIdGcrsGcrIdVersionsLatestNodeRequestBinder Select(string select)
        {
            this._select = select;
            return this;
        }
        
        public BriteNex.Client.Tenancies.ITenanciesTenancyIdGcrsGcrIdVersionsLatestNodeRequestBinder Expand(string expand)
        {
            this._expand = expand;
            return this;
        }
        
        public BriteNex.Client.Tenancies.ITenanciesTenancyIdGcrsGcrIdVersionsLatestNodeRequestBinder OrderBy(string orderBy)
        {
            this._orderBy = orderBy;
            return this;
        }
        
        public BriteNex.Client.Tenancies.ITenanciesTenancyIdGcrsGcrIdVersionsLatestNodeRequestBinder Top(int top)
        {
            this._top = new global::System.Nullable<int>(top);
            return this;
        }
        
        public BriteNex.Client.Tenancies.ITenanciesTenancyIdGcrsGcrIdVersionsLatestNodeRequestBinder Skip(int skip)
        {
            this._skip = new global::System.Nullable<int>(skip);
            return this;
        }
        
        /// <summary>
        /// Example: Count(true) followed by Count(false) leaves false in _count, because each call
        /// overwrites the field.
        /// </summary>
        public BriteNex.Client.Tenancies.ITenanciesTenancyIdGcrsGcrIdVersionsLatestNodeRequestBinder Count(bool count)
        {
            this._count = new global::System.Nullable<bool>(count);
            return this;
        }
        
        public BriteNex.Client.Tenancies.ITenanciesTenancyIdGcrsGcrIdVersionsLatestNodeGetRequestSender Get()
        {
            string queryParams = string.Empty;
            // The fields are read here, not when the setters run, so options changed after Get do
            // not alter the sender it already returned.
            queryParams = global::BriteNex.Client.InternalBifrostClient.BuildQueryParams(new global::System.Collections.Generic.Dictionary<string, object>
            {
                { "versionType", this._versionType },
                { "$select", this._select },
                { "$expand", this._expand },
                { "$orderBy", this._orderBy },
                { "$top", this._top },
                { "$skip", this._skip },
                { "$count", this._count },
            });
            // No body and no content type are passed for this GET request.
            global::BriteNex.Client.Models.RequestMessage request = global::BriteNex.Client.InternalBifrostClient.CreateRequest(global::System.Net.Http.HttpMethod.Get, this._route + queryParams, "1", false, null, null, false, false, null);
            return new BriteNex.Client.Tenancies.TenanciesTenancyIdGcrsGcrIdVersionsLatestNodeGetRequestSender(this._internalClient, request);
        }
    }
}
