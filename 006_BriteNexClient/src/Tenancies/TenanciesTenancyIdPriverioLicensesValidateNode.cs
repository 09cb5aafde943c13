#pragma warning disable CS0108
using System.CodeDom.Compiler;
using BriteNex.Client.Models;
using BriteNex.Client.Models.Requests;
using BriteNex.Client.Models.Responses;
using BriteNex.Client.Tenancies;

namespace BriteNex.Client.Tenancies
{
    /// <summary>Class TenanciesTenancyIdPriverioLicensesValidateNode.</summary>
    [GeneratedCodeAttribute("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdPriverioLicensesValidateNode : global::BriteNex.Client.Models.RequestNode, ITenanciesTenancyIdPriverioLicensesValidateNode
    {
        private readonly global::BriteNex.Client.InternalBifrostClient _internalClient;
        public TenanciesTenancyIdPriverioLicensesValidateNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "validate")
        {
            _internalClient = internalClient;
        }

        /// <summary>Method Request</summary>
        public global::BriteNex.Client.Tenancies.ITenanciesTenancyIdPriverioLicensesValidateNodeRequestBinder Request()
            => new global::BriteNex.Client.Tenancies.TenanciesTenancyIdPriverioLicensesValidateNodeRequestBinder(_internalClient, GetPath());
    }

}
