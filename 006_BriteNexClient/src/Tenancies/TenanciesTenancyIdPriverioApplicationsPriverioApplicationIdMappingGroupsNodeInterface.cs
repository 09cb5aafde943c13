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
public interface ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsNode
{
    ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdNode this [System.Guid MappingGroupId]
    {
        get;
    }
    ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsLegacyNode Legacy
    {
        get;
    }
    ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsNodeRequestBinder Request();
}

[GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsNodeGetRequestSender : IRequestSender
{
    BriteNex.Client.Options.BifrostClientOptions Options
    {
        get;
    }
    global::System.IServiceProvider ServiceProvider
    {
        get;
    }
    Task<MappingGroupsGetAllResponse> ExecuteAsync(CancellationToken cancellationToken = default);
    Task<System.Net.Http.HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default);
}

[GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsNodePostRequestSender : IRequestSender
{
    BriteNex.Client.Options.BifrostClientOptions Options
    {
        get;
    }
    global::System.IServiceProvider ServiceProvider
    {
        get;
    }
    Task<MappingGroup> ExecuteAsync(CancellationToken cancellationToken = default);
    Task<System.Net.Http.HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default);
}

[GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsNodeRequestBinder
{
    ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsNodeRequestBinder Select(string select);
    ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsNodeRequestBinder Expand(string expand);
    ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsNodeRequestBinder Filter(string filter);
    ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsNodeRequestBinder OrderBy(string orderBy);
    ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsNodeRequestBinder Top(int top);
    ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsNodeRequestBinder Skip(int skip);
    ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsNodeRequestBinder Count(bool count);
    ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsNodePostRequestSender
        Post(BriteNex.Client.Models.MappingGroup body);
    ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsNodeGetRequestSender Get();
}
