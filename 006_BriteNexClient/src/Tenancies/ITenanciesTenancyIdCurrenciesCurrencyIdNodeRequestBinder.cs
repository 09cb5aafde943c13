using System.Net.Http;
using BriteNex.Client.Models;
using BriteNex.Client.Models.Requests;
using Microsoft.Extensions.DependencyInjection;

#nullable disable

namespace BriteNex.Client.Tenancies
{
    using System = global::System;
    [System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdCurrenciesCurrencyIdNodeRequestBinder
    {

        /// <summary>
        /// Selects properties to be returned
        /// </summary>
        ITenanciesTenancyIdCurrenciesCurrencyIdNodeRequestBinder Select(string select);

        /// <summary>
        /// Expands related entities inline
        /// </summary>
        ITenanciesTenancyIdCurrenciesCurrencyIdNodeRequestBinder Expand(string expand);

        /// <summary>
        /// GET a currency by its id.
        /// </summary>
        ITenanciesTenancyIdCurrenciesCurrencyIdNodeGetRequestSender Get();

        /// <summary>
        /// PATCH an existing currency.
        /// </summary>
        ITenanciesTenancyIdCurrenciesCurrencyIdNodePatchRequestSender Patch(BriteNex.Client.Models.Requests.TenancyCurrenciesPatchRequest body);

        /// <summary>
        /// DELETE a tenancy currency by its id.
        /// </summary>
        ITenanciesTenancyIdCurrenciesCurrencyIdNodeDeleteRequestSender Delete();
    }
}
