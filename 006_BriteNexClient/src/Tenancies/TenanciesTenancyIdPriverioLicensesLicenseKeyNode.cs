#pragma warning disable CS0108
using System.CodeDom.Compiler;
using BriteNex.Client.Models;
using BriteNex.Client.Models.Requests;
using BriteNex.Client.Models.Responses;
using BriteNex.Client.Tenancies;

namespace BriteNex.Client.Tenancies
{
    /// <summary>Class TenanciesTenancyIdPriverioLicensesLicenseKeyNode.</summary>
    [GeneratedCodeAttribute("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdPriverioLicensesLicenseKeyNode : global::BriteNex.Client.Models.RequestNode, ITenanciesTenancyIdPriverioLicensesLicenseKeyNode
    {
        private readonly global::BriteNex.Client.InternalBifrostClient _internalClient;
        public TenanciesTenancyIdPriverioLicensesLicenseKeyNode(RequestNode? parent, string licenseKey, InternalBifrostClient internalClient) : base(parent, "license-key", licenseKey)
        {
            _internalClient = internalClient;
        }

        /// <summary>Gets the Sessions</summary>
        public global::BriteNex.Client.Tenancies.ITenanciesTenancyIdPriverioLicensesLicenseKeySessionsNode Sessions => new global::BriteNex.Client.Tenancies.TenanciesTenancyIdPriverioLicensesLicenseKeySessionsNode(this, _internalClient);
    }

}
