using System.CodeDom.Compiler;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json;
using System.Text.Json.Serialization;
using BriteNex.OpenApi.Common;
using Renrolor.Huginn.Client;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;

namespace Renrolor.Huginn.Client.Tenancies
{
    /// <summary>Typed operations available at /tenancies/{tenancyId}.</summary>
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdNode
    {
        /// <summary>Navigate to the Priverio sub-path.</summary>
        ITenanciesTenancyIdPriverioNode Priverio { get; }
    }
}
