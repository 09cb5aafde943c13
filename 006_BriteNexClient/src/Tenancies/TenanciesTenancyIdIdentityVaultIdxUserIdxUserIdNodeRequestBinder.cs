using BriteNex.Client.Models.Responses;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Net.Http;
using System.Text.Json;
using System.Text.Json.Serialization;
using BriteNex.Client.Models;

namespace BriteNex.Client.Tenancies
{
    /// <summary>
    /// Request binder for TenanciesTenancyIdIdentityVaultIdxUserIdxUserIdNodeRequestBinder
    /// </summary>
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdIdentityVaultIdxUserIdxUserIdNodeRequestBinder : ITenanciesTenancyIdIdentityVaultIdxUserIdxUserIdNodeRequestBinder
    {
        private readonly InternalBifrostClient _internalClient;
        private readonly string _route;
        private string _select;
        private string _expand;

        public TenanciesTenancyIdIdentityVaultIdxUserIdxUserIdNodeRequestBinder(
            InternalBifrostClient internalClient, string route)
        {
            _internalClient = internalClient;
            _route = route;
        }

        /// <summary>
        /// Sets the OData $select query parameter
        /// </summary>
        public ITenanciesTenancyIdIdentityVaultIdxUserIdxUserIdNodeRequestBinder Select(string select)
        {
            _select=select;
            return this;
        }

        /// <summary>
        /// Sets the OData $expand query parameter
        /// </summary>
        public ITenanciesTenancyIdIdentityVaultIdxUserIdxUserIdNodeRequestBinder Expand(string expand)
        {
            _expand=expand;
            return this;
        }

        /// <summary>
        /// Builds the GET request sender
        /// </summary>
        public ITenanciesTenancyIdIdentityVaultIdxUserIdxUserIdNodeGetRequestSender Get()
        {
            var queryString = string.Empty;
            queryString=InternalBifrostClient.BuildQueryParams(new Dictionary<string, object>
            {
                { "$select", _select },
                { "$expand", _expand }
            });
            var request = InternalBifrostClient.CreateRequest(HttpMethod.Get, _route + queryString, "1", 
                false, null, null, false, false, null);
            var action = new TenanciesTenancyIdIdentityVaultIdxUserIdxUserIdNodeGetRequestSender(_internalClient, request);
            return action;
        }
    }
}
