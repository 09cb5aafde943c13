using BriteNex.Client.Models;
using BriteNex.Client.Models.Requests;
using BriteNex.Client.Models.Responses;
using System.Collections.Generic;
using System.Net.Http;
using System.Text.Json;
using System.Net.Http.Json;

namespace BriteNex.Client.Tenancies;

/// <summary>
/// RequestBinder for tenancies.By.TenancyId.Inshop.Support.Logs.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdInshopSupportLogsNodeRequestBinder : ITenanciesTenancyIdInshopSupportLogsNodeRequestBinder
{
    /// <summary>
    /// This binder has no query option fields, so requests carry no select or other settings.
    /// </summary>
    private readonly InternalBifrostClient _internalClient;
    private readonly string _route;

               

    /// <summary>
    /// Sets the backing fields to allow the GetAsync or PostAsync to invoke the internal code generated from the input provided here.
    /// </summary>
    public TenanciesTenancyIdInshopSupportLogsNodeRequestBinder(InternalBifrostClient internalClient, string route)
    {
        this._internalClient = internalClient;
        this._route = route;
    }
               


    

    /// <summary>
    /// Sends a POST request to the url provided by the current definition.
    /// </summary>
    public ITenanciesTenancyIdInshopSupportLogsNodePostRequestSender Post(SupportLogBatch body)
    {
        // The empty dictionary means no query parameters. The URL depends only on what
        // BuildQueryParams returns for no entries.
        var query = string.Empty;
        query = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
        {
        });
        

        // Only Post exists for logs. The batch is sent as the body with the "application/json"
        // content type.
        var _request = InternalBifrostClient.CreateRequest(
            HttpMethod.Post, 
            $"{this._route}{query}",
            "1", 
            false,
            body,
            "application/json",
            false,
            false,
            null);
        return new TenanciesTenancyIdInshopSupportLogsNodePostRequestSender(this._internalClient, _request);
    }
}
