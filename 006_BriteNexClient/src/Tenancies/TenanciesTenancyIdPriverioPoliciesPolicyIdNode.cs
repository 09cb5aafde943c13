#pragma warning disable CS0108
using System.CodeDom.Compiler;
using BriteNex.Client.Models;
using BriteNex.Client.Models.Requests;
using BriteNex.Client.Models.Responses;
using BriteNex.Client.Tenancies;

namespace BriteNex.Client.Tenancies
{
    /// <summary>Class TenanciesTenancyIdPriverioPoliciesPolicyIdNode.</summary>
    [GeneratedCodeAttribute("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdPriverioPoliciesPolicyIdNode : global::BriteNex.Client.Models.RequestNode, ITenanciesTenancyIdPriverioPoliciesPolicyIdNode
    {
        private readonly global::BriteNex.Client.InternalBifrostClient _internalClient;
        public TenanciesTenancyIdPriverioPoliciesPolicyIdNode(RequestNode? parent, Guid policyId, InternalBifrostClient internalClient) : base(parent, "policy-id", policyId)
        {
            _internalClient = internalClient;
        }

        /// <summary>Method Request</summary>
        public global::BriteNex.Client.Tenancies.ITenanciesTenancyIdPriverioPoliciesPolicyIdNodeRequestBinder Request()
            => new global::BriteNex.Client.Tenancies.TenanciesTenancyIdPriverioPoliciesPolicyIdNodeRequestBinder(_internalClient, GetPath());
    }

}
