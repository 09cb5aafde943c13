#pragma warning disable CS0108
using System.CodeDom.Compiler;
using System.Net.Http;
using BriteNex.Client.Models;
using BriteNex.Client.Models.Requests;
using BriteNex.Client.Models.Responses;
using BriteNex.Client.Options;
using BriteNex.Client.Tenancies;

namespace BriteNex.Client.Tenancies
{
    /// <summary>Request binder for TenanciesTenancyIdPriverioLicensesValidate</summary>
    [GeneratedCodeAttribute("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdPriverioLicensesValidateNodeRequestBinder : ITenanciesTenancyIdPriverioLicensesValidateNodeRequestBinder
    {
        private readonly global::BriteNex.Client.InternalBifrostClient _internalClient;
        private readonly string _route;

        /// <summary>Constructor</summary>
        public TenanciesTenancyIdPriverioLicensesValidateNodeRequestBinder(InternalBifrostClient internalClient, string route)
        {
            _internalClient = internalClient;
            _route = route;
        }

        /// <summary>Method Post</summary>
        public global::BriteNex.Client.Tenancies.ITenanciesTenancyIdPriverioLicensesValidateNodePostRequestSender Post(
            global::BriteNex.Client.Models.PriverioClientTelemetry body
        )
        {

            var _queryString = string.Empty;
            _queryString = global::BriteNex.Client.InternalBifrostClient.BuildQueryParams(
                new global::System.Collections.Generic.Dictionary<string, object?>
                {
                }
            );
            var _request = global::BriteNex.Client.InternalBifrostClient.CreateRequest(
                global::System.Net.Http.HttpMethod.Post,
                _route + _queryString,
                "1",
                false,
                body,
                "application/json",
                false,
                true,
                "Jwks"
            );

            return new global::BriteNex.Client.Tenancies.TenanciesTenancyIdPriverioLicensesValidateNodePostRequestSender(_internalClient, _request);
        }

    }

}
