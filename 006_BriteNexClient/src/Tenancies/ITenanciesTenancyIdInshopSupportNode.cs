/*
 * Declares a navigation step in the fluent client path whose only member leads on to the logs
 * node.
 */
using System.CodeDom.Compiler;
using BriteNex.Client.Models;
using BriteNex.Client.Options;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json;
using Microsoft.Extensions.Options;

#pragma warning disable CS8619, CS8620, CS0105

namespace BriteNex.Client.Tenancies;

/// <summary>
/// This interface has no Request(), so a request under this path can only be built after stepping
/// into Logs, whose binder offers just a POST.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdInshopSupportNode
{
    /// <summary>
    /// Gets the request's logs node
    /// </summary>
    /// <returns>The ITenanciesTenancyIdInshopSupportLogsNode</returns>
    ITenanciesTenancyIdInshopSupportLogsNode Logs { get; }

}
