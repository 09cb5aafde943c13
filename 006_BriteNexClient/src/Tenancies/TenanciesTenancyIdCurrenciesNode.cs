#pragma warning disable CS0108
using System.CodeDom.Compiler;
using BriteNex.Client.Models;
using BriteNex.Client.Models.Requests;
using BriteNex.Client.Models.Responses;
using BriteNex.Client.Tenancies;

namespace BriteNex.Client.Tenancies
{
    /// <summary>Class TenanciesTenancyIdCurrenciesNode.</summary>
    [GeneratedCodeAttribute("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdCurrenciesNode : global::BriteNex.Client.Models.RequestNode, ITenanciesTenancyIdCurrenciesNode
    {
        private readonly global::BriteNex.Client.InternalBifrostClient _internalClient;
        public TenanciesTenancyIdCurrenciesNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "currencies")
        {
            _internalClient = internalClient;
        }

        /// <summary>Indexer for CurrencyId</summary>
        public global::BriteNex.Client.Tenancies.ITenanciesTenancyIdCurrenciesCurrencyIdNode this[global::System.Guid CurrencyId]
            => new global::BriteNex.Client.Tenancies.TenanciesTenancyIdCurrenciesCurrencyIdNode(this, CurrencyId, _internalClient);

        /// <summary>Method Request</summary>
        public global::BriteNex.Client.Tenancies.ITenanciesTenancyIdCurrenciesNodeRequestBinder Request()
            => new global::BriteNex.Client.Tenancies.TenanciesTenancyIdCurrenciesNodeRequestBinder(_internalClient, GetPath());
    }

}
