namespace BriteNex.Client.Tenancies;
using System.Net.Http;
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
