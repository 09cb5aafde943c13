using System.Net.Http;
using BriteNex.Client.Models;
using BriteNex.Client.Models.Requests;
using Microsoft.Extensions.DependencyInjection;

#nullable disable

namespace BriteNex.Client.Tenancies
{
    using System = global::System;
    [System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdPriverioPoliciesPolicyIdNodeRequestBinder
    {

        /// <summary>
        /// Selects properties to be returned
        /// </summary>
        ITenanciesTenancyIdPriverioPoliciesPolicyIdNodeRequestBinder Select(string select);

        /// <summary>
        /// Expands related entities inline
        /// </summary>
        ITenanciesTenancyIdPriverioPoliciesPolicyIdNodeRequestBinder Expand(string expand);

        /// <summary>
        /// GET an existing priverio policy.
        /// </summary>
        ITenanciesTenancyIdPriverioPoliciesPolicyIdNodeGetRequestSender Get();

        /// <summary>
        /// PATCH an existing priverio policy.
        /// </summary>
        ITenanciesTenancyIdPriverioPoliciesPolicyIdNodePatchRequestSender Patch(BriteNex.Client.Models.Requests.PriverioPoliciesPatchRequest body);

        /// <summary>
        /// DELETE an existing priverio policy.
        /// </summary>
        ITenanciesTenancyIdPriverioPoliciesPolicyIdNodeDeleteRequestSender Delete();
    }
}
