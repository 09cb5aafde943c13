namespace BriteNex.Client.Tenancies
{
    /// <summary>
    /// Default implementation of the fluent request binder.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdLanguagesNodeRequestBinder : ITenanciesTenancyIdLanguagesNodeRequestBinder
    {
        /// <summary>
        /// Holds the client that the binder passes on to every sender it creates, so all requests
        /// built from this binder share the same options and service provider.
        /// </summary>
        private readonly InternalBifrostClient internalClient;
        private readonly string route;
        /// <summary>
        /// Each query option stays null until its fluent setter is called. Calling a setter again
        /// replaces the earlier value instead of adding a second parameter.
        /// </summary>
        private string? _select;
        private string? _expand;
        private string? _filter;
        private string? _orderBy;
        /// <summary>
        /// The type is nullable so that an unset value can be told apart from an explicit 0.
        /// Calling Top(0) still binds a value.
        /// </summary>
        private int? _top;
        private int? _skip;
        /// <summary>
        /// Count(false) stores false, which is not the same as never calling Count. Only the null
        /// state means the option was not set.
        /// </summary>
        private bool? _count;

        /// <summary />
        public TenanciesTenancyIdLanguagesNodeRequestBinder(InternalBifrostClient internalClient, string route)
        {
            this.internalClient = internalClient;
            this.route = route;
        }

        /// <summary>
        /// Binds the `$select` query parameter to the request.
        /// </summary>
        public ITenanciesTenancyIdLanguagesNodeRequestBinder Select(string select)
        {
            this._select = select;
            return this;
        }

        /// <summary>
        /// Binds the `$expand` query parameter to the request.
        /// </summary>
        public ITenanciesTenancyIdLanguagesNodeRequestBinder Expand(string expand)
        {
            this._expand = expand;
            return this;
        }

        /// <summary>
        /// Binds the `$filter` query parameter to the request.
        /// </summary>
        public ITenanciesTenancyIdLanguagesNodeRequestBinder Filter(string filter)
        {
            this._filter = filter;
            return this;
        }

        /// <summary>
        /// Binds the `$orderBy` query parameter to the request.
        /// </summary>
        public ITenanciesTenancyIdLanguagesNodeRequestBinder OrderBy(string orderBy)
        {
            this._orderBy = orderBy;
            return this;
        }

        /// <summary>
        /// Binds the `$top` query parameter to the request.
        /// </summary>
        public ITenanciesTenancyIdLanguagesNodeRequestBinder Top(int top)
        {
            this._top = top;
            return this;
        }

        /// <summary>
        /// Binds the `$skip` query parameter to the request.
        /// </summary>
        public ITenanciesTenancyIdLanguagesNodeRequestBinder Skip(int skip)
        {
            this._skip = skip;
            return this;
        }

        /// <summary>
        /// Binds the `$count` query parameter to the request.
        /// </summary>
        public ITenanciesTenancyIdLanguagesNodeRequestBinder Count(bool count)
        {
            this._count = count;
            return this;
        }
        /// <summary>
        /// Sets the request method to `GET`.
        /// </summary>
        public ITenanciesTenancyIdLanguagesNodeGetRequestSender Get()
        {
            var queryString = string.Empty;
            // GET passes all seven options, including null ones. Skipping nulls, if it happens at
            // all, is the job of BuildQueryParams, not of this binder.
            queryString = InternalBifrostClient.BuildQueryParams(new() 
{ { "$select", _select }, { "$expand", _expand }, { "$filter", _filter }, { "$orderBy", _orderBy }, { "$top", _top }, { "$skip", _skip }, { "$count", _count } });
            // The query string is appended directly to the route, so route must not already
            // contain a query. The "1" and false arguments are the same for every non-metadata
            // request shown here.
            var request = InternalBifrostClient.CreateRequest(global::System.Net.Http.HttpMethod.Get, route + queryString, "1", false, null, null);
            return new TenanciesTenancyIdLanguagesNodeGetRequestSender(internalClient, request);
        }

        /// <summary>
        /// Sets the request method to `POST`.
        /// </summary>
        public ITenanciesTenancyIdLanguagesNodePostRequestSender Post(BriteNex.Client.Models.TenancyLanguage body)
        {
            var queryString = string.Empty;
            // POST passes only $select and $expand. Any filter, orderBy, top, skip or count set
            // earlier on this binder is silently left out of the request.
            queryString = InternalBifrostClient.BuildQueryParams(new() 
{ { "$select", _select }, { "$expand", _expand } });
            // The body is handed over together with the "application/json" content type. Only the
            // methods that take a body pass a non-null body.
            var request = InternalBifrostClient.CreateRequest(global::System.Net.Http.HttpMethod.Post, route + queryString, "1", false, body, "application/json");
            return new TenanciesTenancyIdLanguagesNodePostRequestSender(internalClient, request);
        }
    }
}
