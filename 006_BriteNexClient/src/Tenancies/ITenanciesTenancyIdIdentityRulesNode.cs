/*
 * Collection node for rules in a tenancy's identity area, with Request for the collection and an
 * int indexer for one rule.
 */
namespace BriteNex.Client.Tenancies
{
    using global::System.Net.Http;
    using BriteNex.Client.Models;
    using BriteNex.Client.Models.Responses;
    using BriteNex.Client.Options;
    using global::BriteNex.Client.Tenancies;

    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdIdentityRulesNode
    {
        ITenanciesTenancyIdIdentityRulesNodeRequestBinder Request();

        /// <summary>
        /// Rules are keyed by int.
        /// </summary>
        ITenanciesTenancyIdIdentityRulesRuleIdNode this[int RuleId] { get; }
    }
}
