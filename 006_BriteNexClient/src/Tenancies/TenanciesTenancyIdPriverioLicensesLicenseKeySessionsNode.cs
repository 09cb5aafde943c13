#pragma warning disable CS0108
using System.CodeDom.Compiler;
using BriteNex.Client.Models;
using BriteNex.Client.Models.Requests;
using BriteNex.Client.Models.Responses;
using BriteNex.Client.Tenancies;

namespace BriteNex.Client.Tenancies
{
    /// <summary>Class TenanciesTenancyIdPriverioLicensesLicenseKeySessionsNode.</summary>
    [GeneratedCodeAttribute("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdPriverioLicensesLicenseKeySessionsNode : global::BriteNex.Client.Models.RequestNode, ITenanciesTenancyIdPriverioLicensesLicenseKeySessionsNode
    {
        private readonly global::BriteNex.Client.InternalBifrostClient _internalClient;
        public TenanciesTenancyIdPriverioLicensesLicenseKeySessionsNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "sessions")
        {
            _internalClient = internalClient;
        }

        /// <summary>Indexer for SessionId</summary>
        public global::BriteNex.Client.Tenancies.ITenanciesTenancyIdPriverioLicensesLicenseKeySessionsSessionIdNode this[global::System.Guid SessionId]
            => new global::BriteNex.Client.Tenancies.TenanciesTenancyIdPriverioLicensesLicenseKeySessionsSessionIdNode(this, SessionId, _internalClient);
    }

}
