using System.CodeDom.Compiler;
using BriteNex.Client.Models.Requests;

namespace BriteNex.Client.Tenancies;

[GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdIdentityRulesRuleIdNodeRequestBinder
{
  ITenanciesTenancyIdIdentityRulesRuleIdNodeRequestBinder Select(string select);
  ITenanciesTenancyIdIdentityRulesRuleIdNodeRequestBinder Expand(string expand);
  ITenanciesTenancyIdIdentityRulesRuleIdNodeGetRequestSender Get();
  ITenanciesTenancyIdIdentityRulesRuleIdNodePatchRequestSender Patch(RulesPatchRequest body);
}
