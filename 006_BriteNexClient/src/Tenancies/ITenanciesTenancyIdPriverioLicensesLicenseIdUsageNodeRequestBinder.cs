using System;
using System.Net.Http;
using BriteNex.Client.Models;
using Microsoft.Extensions.DependencyInjection;

#nullable disable

namespace BriteNex.Client.Tenancies
{
    using System = global::System;
    [System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdPriverioLicensesLicenseIdUsageNodeRequestBinder
    {

        /// <summary>
        /// Specify a start date to retrieve results from.
        /// </summary>
        ITenanciesTenancyIdPriverioLicensesLicenseIdUsageNodeRequestBinder FromDate(System.DateTime fromDate);

        /// <summary>
        /// Include the average usage for the other users with the same policy as this license.
        /// </summary>
        ITenanciesTenancyIdPriverioLicensesLicenseIdUsageNodeRequestBinder Average(bool average);

        /// <summary>
        /// Selects properties to be returned
        /// </summary>
        ITenanciesTenancyIdPriverioLicensesLicenseIdUsageNodeRequestBinder Select(string select);

        /// <summary>
        /// Expands related entities inline
        /// </summary>
        ITenanciesTenancyIdPriverioLicensesLicenseIdUsageNodeRequestBinder Expand(string expand);

        /// <summary>
        /// Gets the application usage from specified date for the specified license.
        /// </summary>
        ITenanciesTenancyIdPriverioLicensesLicenseIdUsageNodeGetRequestSender Get();
    }
}
