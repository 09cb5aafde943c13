/*
 * Turns the security-questions route into a GET request with no query options and returns a new
 * sender that holds it.
 */
namespace BriteNex.Client.Tenancies
{
    /// <summary>
    /// Default implementation of the fluent request binder.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdSecurityQuestionsNodeRequestBinder : ITenanciesTenancyIdSecurityQuestionsNodeRequestBinder
    {
        private readonly InternalBifrostClient internalClient;
        private readonly string route;

        /// <summary />
        public TenanciesTenancyIdSecurityQuestionsNodeRequestBinder(InternalBifrostClient internalClient, string route)
        {
            this.internalClient = internalClient;
            this.route = route;
        }
        /// <summary>
        /// Sets the request method to `GET`.
        /// </summary>
        public ITenanciesTenancyIdSecurityQuestionsNodeGetRequestSender Get()
        {
            var queryString = string.Empty;
            // No options are bound for this endpoint, so the dictionary is empty; whatever
            // BuildQueryParams returns is appended to the route with no separator added here.
            queryString = InternalBifrostClient.BuildQueryParams(new() 
{ });
            var request = InternalBifrostClient.CreateRequest(global::System.Net.Http.HttpMethod.Get, route + queryString, "1", false, null, null);
            // Each Get call makes a fresh request and sender, so the binder can be reused.
            return new TenanciesTenancyIdSecurityQuestionsNodeGetRequestSender(internalClient, request);
        }
    }
}
