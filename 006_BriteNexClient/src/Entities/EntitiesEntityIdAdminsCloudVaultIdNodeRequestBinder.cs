using BriteNex.Client.Models;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Net.Http;
using System.Text.Json;

namespace BriteNex.Client.Entities;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class EntitiesEntityIdAdminsCloudVaultIdNodeRequestBinder 
    : IEntitiesEntityIdAdminsCloudVaultIdNodeRequestBinder
{
    private InternalBifrostClient _internalClient;
    private string _route;

    public EntitiesEntityIdAdminsCloudVaultIdNodeRequestBinder(
        InternalBifrostClient internalClient, 
        string route)
    {
        _internalClient = internalClient;
        _route = route;
    }

    public IEntitiesEntityIdAdminsCloudVaultIdNodePatchRequestSender Patch(
        BriteNex.Client.Models.Requests.EntityAdminsPatchRequest body)
    {
        var queryParams = string.Empty;
        
            queryParams = InternalBifrostClient.BuildQueryParams(
                new Dictionary<string, object?>
                {
                }
            );
        

        var request = InternalBifrostClient.CreateRequest(
            HttpMethod.Patch,
            _route + queryParams,
            "1",
            false,
            body,
            "application/json");
        
        

        return new EntitiesEntityIdAdminsCloudVaultIdNodePatchRequestSender(
            _internalClient,
            request);
    }
}
