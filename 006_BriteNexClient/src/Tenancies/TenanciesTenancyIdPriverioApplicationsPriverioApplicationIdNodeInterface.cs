namespace BriteNex.Client.Tenancies;
using System = global::System;
using System;
using global::System.Net.Http;
using global::System.Threading;
using global::System.Threading.Tasks;
using global::System.CodeDom.Compiler;
using global::System.Net.Http.Headers;
using global::System.Text.Json;
using global::System.Text.Json.Nodes;
using BriteNex.Client.Options;
using BriteNex.Client.Models;
using Renrolor.Platform.Exceptions;
using FluentValidation;
using Microsoft.Extensions.Options;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.DependencyInjection;
using BriteNex.Client.Models.Responses;
[GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdNode
{
    ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsNode Configurations
    {
        get;
    }
    ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsNode MappingGroups
    {
        get;
    }
    ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdNotificationChannelsNode NotificationChannels
    {
        get;
    }
    ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdOperationalLevelNode OperationalLevel
    {
        get;
    }
    ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdSubscriptionsNode Subscriptions
    {
        get;
    }
    ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdNodeRequestBinder Request();
}

[GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdNodeGetRequestSender : IRequestSender
{
    BriteNex.Client.Options.BifrostClientOptions Options
    {
        get;
    }
    global::System.IServiceProvider ServiceProvider
    {
        get;
    }
    Task<PriverioApplication> ExecuteAsync(CancellationToken cancellationToken = default);
    Task<System.Net.Http.HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default);
}

[GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdNodePatchRequestSender : IRequestSender
{
    BriteNex.Client.Options.BifrostClientOptions Options
    {
        get;
    }
    global::System.IServiceProvider ServiceProvider
    {
        get;
    }
    Task<PriverioApplication> ExecuteAsync(CancellationToken cancellationToken = default);
    Task<System.Net.Http.HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default);
}

[GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdNodeRequestBinder
{
    ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdNodeRequestBinder Select(string select);
    ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdNodeRequestBinder Expand(string expand);
    ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdNodeGetRequestSender Get();
    ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdNodePatchRequestSender Patch(BriteNex.Client.Models.Requests.PriverioApplicationsPatchRequest body);
}
