/*
 * Sends the PATCH that updates one rule. The call can be made in typed or raw form.
 */
namespace BriteNex.Client.Tenancies
{
    using System;
    using global::System.Net.Http;
    using global::System.Threading;
    using global::System.Threading.Tasks;
    using BriteNex.Client.Models;
    using BriteNex.Client.Models.Responses;
    using BriteNex.Client.Options;

    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdIdentityRulesRuleIdNodePatchRequestSender : IRequestSender
    {
        BifrostClientOptions Options { get; }
        global::System.IServiceProvider ServiceProvider { get; }
        /// <summary>
        /// Returns a Rule, like the single-rule Get sender.
        /// </summary>
        Task<Rule> ExecuteAsync(CancellationToken cancellationToken = default);
        /// <summary>
        /// Returns the HttpResponseMessage without conversion.
        /// </summary>
        Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default);
    }
}
