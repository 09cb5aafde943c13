using System.Net.Http;
using BriteNex.Client.Models;
using BriteNex.Client.Models.Requests;
using Microsoft.Extensions.DependencyInjection;

#nullable disable

namespace BriteNex.Client.Tenancies
{
    using System = global::System;
    [System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdPriverioLicensesLicenseIdNodeRequestBinder
    {

        /// <summary>
        /// Selects properties to be returned
        /// </summary>
        ITenanciesTenancyIdPriverioLicensesLicenseIdNodeRequestBinder Select(string select);

        /// <summary>
        /// Expands related entities inline
        /// </summary>
        ITenanciesTenancyIdPriverioLicensesLicenseIdNodeRequestBinder Expand(string expand);

        /// <summary>
        /// GET a license by its id.
        /// </summary>
        ITenanciesTenancyIdPriverioLicensesLicenseIdNodeGetRequestSender Get();

        /// <summary>
        /// PATCH an existing license.
        /// </summary>
        ITenanciesTenancyIdPriverioLicensesLicenseIdNodePatchRequestSender Patch(BriteNex.Client.Models.Requests.LicensesPatchRequest body);
    }
}
