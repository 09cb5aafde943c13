#pragma warning disable CS0108
using System.CodeDom.Compiler;
using BriteNex.Client.Models;
using BriteNex.Client.Models.Requests;
using BriteNex.Client.Models.Responses;
using BriteNex.Client.Tenancies;

namespace BriteNex.Client.Tenancies
{
    /// <summary>Class TenanciesTenancyIdPriverioLicensesLicenseKeySessionsSessionIdNode.</summary>
    [GeneratedCodeAttribute("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdPriverioLicensesLicenseKeySessionsSessionIdNode : global::BriteNex.Client.Models.RequestNode, ITenanciesTenancyIdPriverioLicensesLicenseKeySessionsSessionIdNode
    {
        private readonly global::BriteNex.Client.InternalBifrostClient _internalClient;
        public TenanciesTenancyIdPriverioLicensesLicenseKeySessionsSessionIdNode(RequestNode? parent, Guid sessionId, InternalBifrostClient internalClient) : base(parent, "session-id", sessionId)
        {
            _internalClient = internalClient;
        }

        /// <summary>Method Request</summary>
        public global::BriteNex.Client.Tenancies.ITenanciesTenancyIdPriverioLicensesLicenseKeySessionsSessionIdNodeRequestBinder Request()
            => new global::BriteNex.Client.Tenancies.TenanciesTenancyIdPriverioLicensesLicenseKeySessionsSessionIdNodeRequestBinder(_internalClient, GetPath());
    }

}
