namespace BriteNex.Client.Tenancies;
using global::System.Net.Http;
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
public interface ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsLegacyNodeRequestBinder
{
    ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsLegacyNodeRequestBinder Filter(string filter);
    ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsLegacyNodeRequestBinder Select(string select);
    ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsLegacyNodeRequestBinder Expand(string expand);
    ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsLegacyNodeRequestBinder OrderBy(string orderBy);
    ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsLegacyNodeRequestBinder Top(int top);
    ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsLegacyNodeRequestBinder Skip(int skip);
    ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsLegacyNodeRequestBinder Count(bool count);
    ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsLegacyNodeGetRequestSender Get();
}
