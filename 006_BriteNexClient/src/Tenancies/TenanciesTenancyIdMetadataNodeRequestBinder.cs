/*
 * Builds the anonymous-access GET request for a tenancy's metadata and returns a sender for it; no
 * query options can be bound.
 */
namespace BriteNex.Client.Tenancies
{
    /// <summary>
    /// Default implementation of the fluent request binder.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdMetadataNodeRequestBinder : ITenanciesTenancyIdMetadataNodeRequestBinder
    {
        private readonly InternalBifrostClient internalClient;
        private readonly string route;

        /// <summary />
        public TenanciesTenancyIdMetadataNodeRequestBinder(InternalBifrostClient internalClient, string route)
        {
            this.internalClient = internalClient;
            this.route = route;
        }
        /// <summary>
        /// Sets the request method to `GET`. This request allows anonymous authentication.
        /// </summary>
        public ITenanciesTenancyIdMetadataNodeGetRequestSender Get()
        {
            var queryString = string.Empty;
            queryString = InternalBifrostClient.BuildQueryParams(new() 
{ });
            // Unlike the other binders' CreateRequest calls, this one passes three trailing
            // arguments (true, true and "Jwks"). Per the summary above, this request allows
            // anonymous authentication, so keep these arguments when editing the call.
            var request = InternalBifrostClient.CreateRequest(global::System.Net.Http.HttpMethod.Get, route + queryString, "1", false, null, null, true, true, "Jwks");
            return new TenanciesTenancyIdMetadataNodeGetRequestSender(internalClient, request);
        }
    }
}
