using System.Net.Http;
using BriteNex.Client.Models;
using BriteNex.Client.Models.Responses;
using System.Collections.Generic;

namespace BriteNex.Client.Tenancies
{
    using System = global::System;
    [System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypePendingExportNodeRequestBinder : ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypePendingExportNodeRequestBinder 
    {
        private readonly InternalBifrostClient _client;
        private readonly string _route;
        private string _attributes;
        private string _select;
        private string _filter;
        private string _expand;
        private string _orderBy;
        private int? _top;
        private int? _skip;
        private bool? _count;
        
        public TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypePendingExportNodeRequestBinder(InternalBifrostClient internalClient, string route)
        {
            _client = internalClient;
            _route = route;
        }
        
        public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypePendingExportNodeRequestBinder Attributes(string attributes)
        {
            _attributes = attributes;
            return this;
        }
        public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypePendingExportNodeRequestBinder Select(string select)
        {
            _select = select;
            return this;
        }
        public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypePendingExportNodeRequestBinder Filter(string filter)
        {
            _filter = filter;
            return this;
        }
        public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypePendingExportNodeRequestBinder Expand(string expand)
        {
            _expand = expand;
            return this;
        }
        public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypePendingExportNodeRequestBinder OrderBy(string orderBy)
        {
            _orderBy = orderBy;
            return this;
        }
        public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypePendingExportNodeRequestBinder Top(int top)
        {
            _top = top;
            return this;
        }
        public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypePendingExportNodeRequestBinder Skip(int skip)
        {
            _skip = skip;
            return this;
        }
        public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypePendingExportNodeRequestBinder Count(bool count)
        {
            _count = count;
            return this;
        }


        public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypePendingExportNodeGetRequestSender Get()
        {
            var queryParams = string.Empty;
            
            queryParams = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
            {
                { "attributes", _attributes },
                { "$select", _select },
                { "$filter", _filter },
                { "$expand", _expand },
                { "$orderBy", _orderBy },
                { "$top", _top },
                { "$skip", _skip },
                { "$count", _count }
            });
            
            var request = InternalBifrostClient.CreateRequest(HttpMethod.Get, _route + queryParams, "1", false, null, null, false, false, null);
            return new TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypePendingExportNodeGetRequestSender(_client, request);
        }
        

    }
}
