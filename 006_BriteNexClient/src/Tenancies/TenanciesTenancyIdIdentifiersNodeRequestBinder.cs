/*
 * Gathers query options for one route through chained setters and produces either a GET sender for
 * the collection or a POST sender carrying a TenancyIdentifier body. Each setter overwrites its
 * field and returns the same binder. Get passes every option, set or not, to BuildQueryParams and
 * appends the result to the route. Post passes an empty dictionary, so the stored options never
 * reach a POST request.
 */
namespace BriteNex.Client.Tenancies
{
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdIdentifiersNodeRequestBinder : BriteNex.Client.Tenancies.ITenanciesTenancyIdIdentifiersNodeRequestBinder
    {
        private global::BriteNex.Client.InternalBifrostClient _internalClient;
        
        /// <summary>
        /// Path received from the node; the query string is concatenated directly onto it.
        /// </summary>
        private string _route;
        
        private string _select;
        
        private string _expand;
        
        private string _orderBy;
        
        /// <summary>
        /// Nullable, so Get can pass null for an option that was never set instead of a misleading
        /// 0.
        /// </summary>
        private global::System.Nullable<int> _top;
        
        private global::System.Nullable<int> _skip;
        
        private global::System.Nullable<bool> _count;
        
        public TenanciesTenancyIdIdentifiersNodeRequestBinder(global::BriteNex.Client.InternalBifrostClient internalClient, string route)
        {
            this._internalClient = internalClient;
            this._route = route;
        }
        
        public BriteNex.Client.Tenancies.ITenanciesTenancyIdIdentifiersNodeRequestBinder Select(string select)
        {
            this._select = select;
            return this;
        }
        
        public BriteNex.Client.Tenancies.ITenanciesTenancyIdIdentifiersNodeRequestBinder Expand(string expand)
        {
            this._expand = expand;
            return this;
        }
        
        public BriteNex.Client.Tenancies.ITenanciesTenancyIdIdentifiersNodeRequestBinder OrderBy(string orderBy)
        {
            this._orderBy = orderBy;
            return this;
        }
        
        /// <summary>
        /// Example: Top(5).Skip(10) stores 5 and 10, and Get then sends them under "$top" and
        /// "$skip"; a later Top(8) replaces the 5.
        /// </summary>
        public BriteNex.Client.Tenancies.ITenanciesTenancyIdIdentifiersNodeRequestBinder Top(int top)
        {
            this._top = new global::System.Nullable<int>(top);
            return this;
        }
        
        public BriteNex.Client.Tenancies.ITenanciesTenancyIdIdentifiersNodeRequestBinder Skip(int skip)
        {
            this._skip = new global::System.Nullable<int>(skip);
            return this;
        }
        
        public BriteNex.Client.Tenancies.ITenanciesTenancyIdIdentifiersNodeRequestBinder Count(bool count)
        {
            this._count = new global::System.Nullable<bool>(count);
            return this;
        }
        
        public BriteNex.Client.Tenancies.ITenanciesTenancyIdIdentifiersNodeGetRequestSender Get()
        {
            string queryParams = string.Empty;
            // The fields are read when Get runs, so options set after this call do not affect the
            // sender it returns.
            queryParams = global::BriteNex.Client.InternalBifrostClient.BuildQueryParams(new global::System.Collections.Generic.Dictionary<string, object>
            {
                { "$select", this._select },
                { "$expand", this._expand },
                { "$orderBy", this._orderBy },
                { "$top", this._top },
                { "$skip", this._skip },
                { "$count", this._count },
            });
            // GET carries no body, so the body and content type arguments are null.
            global::BriteNex.Client.Models.RequestMessage request = global::BriteNex.Client.InternalBifrostClient.CreateRequest(global::System.Net.Http.HttpMethod.Get, this._route + queryParams, "1", false, null, null, false, false, null);
            return new BriteNex.Client.Tenancies.TenanciesTenancyIdIdentifiersNodeGetRequestSender(this._internalClient, request);
        }
        
        public BriteNex.Client.Tenancies.ITenanciesTenancyIdIdentifiersNodePostRequestSender Post(BriteNex.Client.Models.TenancyIdentifier body)
        {
            string queryParams = string.Empty;
            // The dictionary is empty, so values set through Select, Expand, OrderBy, Top, Skip or
            // Count are not sent with a POST.
            queryParams = global::BriteNex.Client.InternalBifrostClient.BuildQueryParams(new global::System.Collections.Generic.Dictionary<string, object>
            {
            });
            // The identifier object is passed as the body together with the "application/json"
            // content type.
            global::BriteNex.Client.Models.RequestMessage request = global::BriteNex.Client.InternalBifrostClient.CreateRequest(global::System.Net.Http.HttpMethod.Post, this._route + queryParams, "1", false, body, "application/json", false, false, null);
            return new BriteNex.Client.Tenancies.TenanciesTenancyIdIdentifiersNodePostRequestSender(this._internalClient, request);
        }
    }
}
