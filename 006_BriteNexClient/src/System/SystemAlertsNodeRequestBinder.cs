/*
 * Turns the alerts route into a GET request with no query parameters and hands it to a sender,
 * which carries it out.
 */
namespace BriteNex.Client.System
{
    /// <summary>
    /// Default implementation of the fluent request binder.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class SystemAlertsNodeRequestBinder : ISystemAlertsNodeRequestBinder
    {
        private readonly InternalBifrostClient internalClient;
        private readonly string route;

        /// <summary />
        public SystemAlertsNodeRequestBinder(InternalBifrostClient internalClient, string route)
        {
            this.internalClient = internalClient;
            this.route = route;
        }
        /// <summary>
        /// Sets the request method to `GET`.
        /// </summary>
        public ISystemAlertsNodeGetRequestSender Get()
        {
            var queryString = string.Empty;
            // The dictionary is empty because this endpoint binds no query options; the result is
            // appended to the route as it is, with no separator added here.
            queryString = InternalBifrostClient.BuildQueryParams(new() 
{ });
            var request = InternalBifrostClient.CreateRequest(global::System.Net.Http.HttpMethod.Get, route + queryString, "1", false, null, null);
            // Each call builds a new request and a new sender, so one binder can produce several
            // independent senders.
            return new SystemAlertsNodeGetRequestSender(internalClient, request);
        }
    }
}
