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
public class AdminsCloudVaultIdTenancylinksNodeRequestBinder: IAdminsCloudVaultIdTenancylinksNodeRequestBinder
{
    private InternalBifrostClient? _internalClient = null;
    private string _route;
        /// <summary>
        /// Initializes a new instance of the <see cref="AdminsCloudVaultIdTenancylinksNodeRequestBinder"/> class.
        /// </summary>
        public AdminsCloudVaultIdTenancylinksNodeRequestBinder(InternalBifrostClient internalClient, string route)
        {
            _internalClient = internalClient;
            _route = route;
        }

        private string? _select {get; set; }
        private string? _filter {get; set; }
        private string? _expand {get; set; }
        private string? _orderBy {get; set; }
        private int? _top {get; set; }
        private int? _skip {get; set; }
        private bool? _count {get; set; }
        
        /// <summary>
        /// Select properties
        /// </summary>
        /// <param name="select">OData select.</param>
        public IAdminsCloudVaultIdTenancylinksNodeRequestBinder Select(string select)
        {
            _select = select;
            return this;
        }
        /// <summary>
        /// Filter
        /// </summary>
        /// <param name="filter">OData filter.</param>
        public IAdminsCloudVaultIdTenancylinksNodeRequestBinder Filter(string filter)
        {
            _filter = filter;
            return this;
        }
        /// <summary>
        /// Expand related entities
        /// </summary>
        /// <param name="expand">OData expand.</param>
        public IAdminsCloudVaultIdTenancylinksNodeRequestBinder Expand(string expand)
        {
            _expand = expand;
            return this;
        }
        /// <summary>
        /// Order results
        /// </summary>
        /// <param name="orderBy">OData orderBy.</param>
        public IAdminsCloudVaultIdTenancylinksNodeRequestBinder OrderBy(string orderBy)
        {
            _orderBy = orderBy;
            return this;
        }
        /// <summary>
        /// Limit number of results
        /// </summary>
        /// <param name="top">OData top.</param>
        public IAdminsCloudVaultIdTenancylinksNodeRequestBinder Top(int top)
        {
            _top = top;
            return this;
        }
        /// <summary>
        /// Skip number of results
        /// </summary>
        /// <param name="skip">OData skip.</param>
        public IAdminsCloudVaultIdTenancylinksNodeRequestBinder Skip(int skip)
        {
            _skip = skip;
            return this;
        }
        /// <summary>
        /// Include count in response
        /// </summary>
        /// <param name="count">OData count.</param>
        public IAdminsCloudVaultIdTenancylinksNodeRequestBinder Count(bool count)
        {
            _count = count;
            return this;
        }
        /// <inheritdoc cref="IAdminsCloudVaultIdTenancylinksNodeGetRequestSender.Get" />
        public IAdminsCloudVaultIdTenancylinksNodeGetRequestSender Get()
        {
            var queryParams = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
            {{ "$select", _select },
            { "$filter", _filter },
            { "$expand", _expand },
            { "$orderBy", _orderBy },
            { "$top", _top },
            { "$skip", _skip },
            { "$count", _count },
            });
            
            var requestUrl = _route + queryParams;
            var request = InternalBifrostClient.CreateRequest(HttpMethod.Get, requestUrl, "1", false);
            
            return new AdminsCloudVaultIdTenancylinksNodeGetRequestSender(_internalClient!, request);
        }
}
