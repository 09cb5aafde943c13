/*
 * Builds the POST request for the security-questions set route from a SecurityQuestion body and
 * returns a sender for it.
 */
namespace BriteNex.Client.Tenancies
{
    /// <summary>
    /// Default implementation of the fluent request binder.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdSecurityQuestionsSetNodeRequestBinder : ITenanciesTenancyIdSecurityQuestionsSetNodeRequestBinder
    {
        private readonly InternalBifrostClient internalClient;
        private readonly string route;

        /// <summary />
        public TenanciesTenancyIdSecurityQuestionsSetNodeRequestBinder(InternalBifrostClient internalClient, string route)
        {
            this.internalClient = internalClient;
            this.route = route;
        }
        /// <summary>
        /// Sets the request method to `POST`.
        /// </summary>
        public ITenanciesTenancyIdSecurityQuestionsSetNodePostRequestSender Post(BriteNex.Client.Models.SecurityQuestion body)
        {
            var queryString = string.Empty;
            // No query options exist for this endpoint, so an empty set is passed, and the result
            // is appended to the route with no separator added here.
            queryString = InternalBifrostClient.BuildQueryParams(new() 
{ });
            // The body object is handed over with an application/json content type; this binder
            // keeps no reference to it afterwards.
            var request = InternalBifrostClient.CreateRequest(global::System.Net.Http.HttpMethod.Post, route + queryString, "1", false, body, "application/json");
            return new TenanciesTenancyIdSecurityQuestionsSetNodePostRequestSender(internalClient, request);
        }
    }
}
