namespace BriteNex.Client.Tenancies;
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.CodeDom.Compiler;
using System.Net.Http.Headers;
using System.Text.Json;
using System.Text.Json.Nodes;
using BriteNex.Client.Options;
using BriteNex.Client.Models;
using Renrolor.Security.Http;
using Renrolor.Security.Http.Interceptors;
using BriteNex.Client.Validators;
using Renrolor.Platform.Exceptions;
using FluentValidation;
using Microsoft.Extensions.Options;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.DependencyInjection;
using BriteNex.Client.Models.Binders;
using BriteNex.Client.Models.Responses;
using BriteNex.Client.Serializers;
[GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdSubscriptionsPriverioResourceTypePriverioResourceIdNode
{
    ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdSubscriptionsPriverioResourceTypePriverioResourceIdPriverioSubscriptionIdNode
        this [System.Guid PriverioSubscriptionId]
    {
        get;
    }
    ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdSubscriptionsPriverioResourceTypePriverioResourceIdNodeRequestBinder
        Request();
}

[GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdSubscriptionsPriverioResourceTypePriverioResourceIdNodeGetRequestSender : IRequestSender
{
    BriteNex.Client.Options.BifrostClientOptions Options
    {
        get;
    }
    global::System.IServiceProvider ServiceProvider
    {
        get;
    }
    Task<PriverioSubscriptionsGetResponse> ExecuteAsync(CancellationToken cancellationToken = default);
    Task<System.Net.Http.HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default);
}
