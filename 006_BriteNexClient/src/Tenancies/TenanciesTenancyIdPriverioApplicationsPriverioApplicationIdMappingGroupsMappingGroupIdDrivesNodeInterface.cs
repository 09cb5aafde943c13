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
public interface ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdDrivesNode
{
    ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdDrivesDriveIdNode this[System.Guid DriveId]
    {
        get;
    }
    ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdDrivesNodeRequestBinder Request();
}

[GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdDrivesNodeGetRequestSender : IRequestSender
{
    BriteNex.Client.Options.BifrostClientOptions Options
    {
        get;
    }
    global::System.IServiceProvider ServiceProvider
    {
        get;
    }
    Task<DrivesGetAllResponse> ExecuteAsync(CancellationToken cancellationToken = default);
    Task<System.Net.Http.HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default);
}

[GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdDrivesNodePostRequestSender : IRequestSender
{
    BriteNex.Client.Options.BifrostClientOptions Options
    {
        get;
    }
    global::System.IServiceProvider ServiceProvider
    {
        get;
    }
    Task<Drive> ExecuteAsync(CancellationToken cancellationToken = default);
    Task<System.Net.Http.HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default);
}

[GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdDrivesNodeRequestBinder
{
    ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdDrivesNodeRequestBinder Filter
    (string filter);
    ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdDrivesNodeRequestBinder Select
    (string select);
    ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdDrivesNodeRequestBinder Expand
    (string expand);
    ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdDrivesNodeRequestBinder OrderBy
    (string orderBy);
    ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdDrivesNodeRequestBinder Top(int top);
    ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdDrivesNodeRequestBinder Skip(int skip);
    ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdDrivesNodeRequestBinder Count
    (bool count);
    ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdDrivesNodePostRequestSender
        Post(BriteNex.Client.Models.Drive body);
    ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdDrivesNodeGetRequestSender Get();
}
