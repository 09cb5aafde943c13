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
public interface ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdDrivesDriveIdRestoreNode
{
    ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdDrivesDriveIdRestoreNodeRequestBinder
        Request();
}

[GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdDrivesDriveIdRestoreNodePostRequestSender : IRequestSender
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
public interface ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdDrivesDriveIdRestoreNodeRequestBinder
{
    ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdDrivesDriveIdRestoreNodePostRequestSender
        Post();
}
