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
public class AdminsLookupNodeRequestBinder: IAdminsLookupNodeRequestBinder
{
    private InternalBifrostClient? _internalClient = null;
    private string _route;
        /// <summary>
        /// Initializes a new instance of the <see cref="AdminsLookupNodeRequestBinder"/> class.
        /// </summary>
        public AdminsLookupNodeRequestBinder(InternalBifrostClient internalClient, string route)
        {
            _internalClient = internalClient;
            _route = route;
        }

        private string? _user {get; set; }
        
        /// <summary>
        /// Search by email or phone number
        /// </summary>
        /// <param name="user">The value of the email or phone number to search by</param>
        public IAdminsLookupNodeRequestBinder User(string user)
        {
            _user = user;
            return this;
        }
        /// <inheritdoc cref="IAdminsLookupNodeGetRequestSender.Get" />
        public IAdminsLookupNodeGetRequestSender Get()
        {
            var queryParams = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
            {{ "user", _user }});

            var requestUrl = _route + queryParams;
            var request = InternalBifrostClient.CreateRequest(HttpMethod.Get, requestUrl, "1", false);
            
            return new AdminsLookupNodeGetRequestSender(_internalClient!, request);
        }
}
