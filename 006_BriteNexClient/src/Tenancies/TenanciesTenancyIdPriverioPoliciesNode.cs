#pragma warning disable CS0108
using System.CodeDom.Compiler;
using BriteNex.Client.Models;
using BriteNex.Client.Models.Requests;
using BriteNex.Client.Models.Responses;
using BriteNex.Client.Tenancies;

namespace BriteNex.Client.Tenancies
{
    /// <summary>Class TenanciesTenancyIdPriverioPoliciesNode.</summary>
    [GeneratedCodeAttribute("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdPriverioPoliciesNode : global::BriteNex.Client.Models.RequestNode, ITenanciesTenancyIdPriverioPoliciesNode
    {
        private readonly global::BriteNex.Client.InternalBifrostClient _internalClient;
        public TenanciesTenancyIdPriverioPoliciesNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "policies")
        {
            _internalClient = internalClient;
        }

        /// <summary>Indexer for PolicyId</summary>
        public global::BriteNex.Client.Tenancies.ITenanciesTenancyIdPriverioPoliciesPolicyIdNode this[global::System.Guid PolicyId]
            => new global::BriteNex.Client.Tenancies.TenanciesTenancyIdPriverioPoliciesPolicyIdNode(this, PolicyId, _internalClient);

        /// <summary>Method Request</summary>
        public global::BriteNex.Client.Tenancies.ITenanciesTenancyIdPriverioPoliciesNodeRequestBinder Request()
            => new global::BriteNex.Client.Tenancies.TenanciesTenancyIdPriverioPoliciesNodeRequestBinder(_internalClient, GetPath());
    }

}
