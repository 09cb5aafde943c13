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
    /// Request binder for TenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdAuthenticationProfilesAuthProfileIdAuthenticationChallengesSetNodeRequestBinder
    /// </summary>
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdAuthenticationProfilesAuthProfileIdAuthenticationChallengesSetNodeRequestBinder : ITenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdAuthenticationProfilesAuthProfileIdAuthenticationChallengesSetNodeRequestBinder
    {
        private readonly InternalBifrostClient _internalClient;
        private readonly string _route;
        private string _expand;
        private string _select;
        private string _filter;
        private string _orderBy;
        private int? _top;
        private int? _skip;
        private bool? _count;

        public TenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdAuthenticationProfilesAuthProfileIdAuthenticationChallengesSetNodeRequestBinder(
            InternalBifrostClient internalClient, string route)
        {
            _internalClient = internalClient;
            _route = route;
        }

        /// <summary>
        /// Sets the OData $expand query parameter
        /// </summary>
        public ITenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdAuthenticationProfilesAuthProfileIdAuthenticationChallengesSetNodeRequestBinder Expand(string expand)
        {
            _expand=expand;
            return this;
        }

        /// <summary>
        /// Sets the OData $select query parameter
        /// </summary>
        public ITenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdAuthenticationProfilesAuthProfileIdAuthenticationChallengesSetNodeRequestBinder Select(string select)
        {
            _select=select;
            return this;
        }

        /// <summary>
        /// Sets the OData $filter query parameter
        /// </summary>
        public ITenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdAuthenticationProfilesAuthProfileIdAuthenticationChallengesSetNodeRequestBinder Filter(string filter)
        {
            _filter=filter;
            return this;
        }

        /// <summary>
        /// Sets the OData $orderBy query parameter
        /// </summary>
        public ITenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdAuthenticationProfilesAuthProfileIdAuthenticationChallengesSetNodeRequestBinder OrderBy(string orderBy)
        {
            _orderBy=orderBy;
            return this;
        }

        /// <summary>
        /// Sets the OData $top query parameter
        /// </summary>
        public ITenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdAuthenticationProfilesAuthProfileIdAuthenticationChallengesSetNodeRequestBinder Top(int top)
        {
            _top=top;
            return this;
        }

        /// <summary>
        /// Sets the OData $skip query parameter
        /// </summary>
        public ITenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdAuthenticationProfilesAuthProfileIdAuthenticationChallengesSetNodeRequestBinder Skip(int skip)
        {
            _skip=skip;
            return this;
        }

        /// <summary>
        /// Sets the OData $count query parameter
        /// </summary>
        public ITenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdAuthenticationProfilesAuthProfileIdAuthenticationChallengesSetNodeRequestBinder Count(bool count)
        {
            _count=count;
            return this;
        }

        /// <summary>
        /// Builds the POST request sender
        /// </summary>
        public ITenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdAuthenticationProfilesAuthProfileIdAuthenticationChallengesSetNodePostRequestSender Post(BriteNex.Client.Models.CreateAuthenticationChallenge body)
        {
            var queryString = string.Empty;
            queryString=InternalBifrostClient.BuildQueryParams(new Dictionary<string, object>
            {
                { "$expand", _expand },
                { "$select", _select },
                { "$filter", _filter },
                { "$orderBy", _orderBy },
                { "$top", _top },
                { "$skip", _skip },
                { "$count", _count }
            });
            var request = InternalBifrostClient.CreateRequest(HttpMethod.Post, _route + queryString, "1", 
                false, body, "application/json", false, false, null);
            var action = new TenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdAuthenticationProfilesAuthProfileIdAuthenticationChallengesSetNodePostRequestSender(_internalClient, request);
            return action;
        }
    }
}
