/*
 * Builds the GET request for one route, with versionType as its only query option. VersionType
 * stores the enum in a nullable field and returns the same binder so calls can chain. Get reads
 * that field, passes it under the key "versionType" to BuildQueryParams, appends the result to the
 * route and wraps the new RequestMessage in a GET sender.
 */
namespace BriteNex.Client.Tenancies
{
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdGcrsGcrIdVersionsVersionContentNodeRequestBinder : BriteNex.Client.Tenancies.ITenanciesTenancyIdGcrsGcrIdVersionsVersionContentNodeRequestBinder
    {
        private global::BriteNex.Client.InternalBifrostClient _internalClient;
        
        private string _route;
        
        /// <summary>
        /// Stays null until VersionType is called, so an unset option differs from every enum
        /// member, including the default one.
        /// </summary>
        private global::System.Nullable<BriteNex.Client.Enums.VersionType> _versionType;
        
        public TenanciesTenancyIdGcrsGcrIdVersionsVersionContentNodeRequestBinder(global::BriteNex.Client.InternalBifrostClient internalClient, string route)
        {
            this._internalClient = internalClient;
            this._route = route;
        }
        
        public BriteNex.Client.Tenancies.ITenanciesTenancyIdGcrsGcrIdVersionsVersionContentNodeRequestBinder VersionType(BriteNex.Client.Enums.VersionType versionType)
        {
            this._versionType = new global::System.Nullable<BriteNex.Client.Enums.VersionType>(versionType);
            return this;
        }
        
        public BriteNex.Client.Tenancies.ITenanciesTenancyIdGcrsGcrIdVersionsVersionContentNodeGetRequestSender Get()
        {
            string queryParams = string.Empty;
            queryParams = global::BriteNex.Client.InternalBifrostClient.BuildQueryParams(new global::System.Collections.Generic.Dictionary<string, object>
            {
                { "versionType", this._versionType },
            });
            // Each Get call builds a new RequestMessage and sender from the field's current value.
            // Calling VersionType again later changes only requests built after that call.
            global::BriteNex.Client.Models.RequestMessage request = global::BriteNex.Client.InternalBifrostClient.CreateRequest(global::System.Net.Http.HttpMethod.Get, this._route + queryParams, "1", false, null, null, false, false, null);
            return new BriteNex.Client.Tenancies.TenanciesTenancyIdGcrsGcrIdVersionsVersionContentNodeGetRequestSender(this._internalClient, request);
        }
    }
}
