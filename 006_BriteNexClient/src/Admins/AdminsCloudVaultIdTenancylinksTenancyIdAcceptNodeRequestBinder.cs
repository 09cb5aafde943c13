using BriteNex.Client;
using BriteNex.Client.Models;
using BriteNex.Client.Options;

using System.Net.Http;
using System.Net.Http.Headers;
using Microsoft.Extensions.DependencyInjection;
using System.Collections.Generic;

namespace BriteNex.Client.Admins;
using System = global::System;

/// <summary>
/// Auto-generated request binder.
/// </summary>
[System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class AdminsCloudVaultIdTenancylinksTenancyIdAcceptNodeRequestBinder: IAdminsCloudVaultIdTenancylinksTenancyIdAcceptNodeRequestBinder
{
    private InternalBifrostClient? _internalClient = null;
    private string _route;
        /// <summary>
        /// Initializes a new instance of the <see cref="AdminsCloudVaultIdTenancylinksTenancyIdAcceptNodeRequestBinder"/> class.
        /// </summary>
        public AdminsCloudVaultIdTenancylinksTenancyIdAcceptNodeRequestBinder(InternalBifrostClient internalClient, string route)
        {
            _internalClient = internalClient;
            _route = route;
        }

        
        /// <inheritdoc cref="IAdminsCloudVaultIdTenancylinksTenancyIdAcceptNodePostRequestSender.Post" />
        public IAdminsCloudVaultIdTenancylinksTenancyIdAcceptNodePostRequestSender Post()
        {
            var queryParams = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
            {});
            
            var requestUrl = _route + queryParams;
            var request = InternalBifrostClient.CreateRequest(HttpMethod.Post, requestUrl, "1", false);
            
            return new AdminsCloudVaultIdTenancylinksTenancyIdAcceptNodePostRequestSender(_internalClient!, request);
        }
}
