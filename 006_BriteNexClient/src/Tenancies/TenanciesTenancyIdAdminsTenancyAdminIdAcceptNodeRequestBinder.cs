using BriteNex.Client.Models;
using BriteNex.Client.Models.Responses;
using System.Buffers;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Net.Http;
using System.Text.Json;
namespace BriteNex.Client.Tenancies;
/// <summary>
/// A request binder for the TenanciesTenancyIdAdminsTenancyAdminIdAcceptNodeRequestBinder.
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdAdminsTenancyAdminIdAcceptNodeRequestBinder : ITenanciesTenancyIdAdminsTenancyAdminIdAcceptNodeRequestBinder
{
    private readonly InternalBifrostClient internalClient;
    private readonly string route;

    /// <summary>
    /// Initializes a new instance of the <see cref="TenanciesTenancyIdAdminsTenancyAdminIdAcceptNodeRequestBinder "/> class.
    /// </summary>    
    public TenanciesTenancyIdAdminsTenancyAdminIdAcceptNodeRequestBinder( InternalBifrostClient internalClient,  string route)
    {
        this.internalClient = internalClient;
        this.route = route;
    }


    /// <summary>
    /// Builds and configures an HTTP Post request.
    /// </summary>
    public ITenanciesTenancyIdAdminsTenancyAdminIdAcceptNodePostRequestSender Post()
    {
        string queryParams = string.Empty;
                queryParams = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
        {
        });
        var request = InternalBifrostClient.CreateRequest(HttpMethod.Post, route + queryParams, "1", false, null, null, false, false, null);
        return new TenanciesTenancyIdAdminsTenancyAdminIdAcceptNodePostRequestSender(internalClient, request);
    }


}
