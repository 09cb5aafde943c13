using System;
using System.Net.Http;
using BriteNex.Client.Models;
using Microsoft.Extensions.DependencyInjection;

#nullable disable

namespace BriteNex.Client.Tenancies
{
    using System = global::System;
    [System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdPriverioLicensesLicenseIdUsersNodeRequestBinder
    {

        /// <summary>
        /// Specify a start date to retrieve results from.
        /// </summary>
        ITenanciesTenancyIdPriverioLicensesLicenseIdUsersNodeRequestBinder FromDate(System.DateTime fromDate);

        /// <summary>
        /// Selects properties to be returned
        /// </summary>
        ITenanciesTenancyIdPriverioLicensesLicenseIdUsersNodeRequestBinder Select(string select);

        /// <summary>
        /// Expands related entities inline
        /// </summary>
        ITenanciesTenancyIdPriverioLicensesLicenseIdUsersNodeRequestBinder Expand(string expand);

        /// <summary>
        /// Sorts the results, based on a property
        /// </summary>
        ITenanciesTenancyIdPriverioLicensesLicenseIdUsersNodeRequestBinder OrderBy(string orderBy);

        /// <summary>
        /// Returns only the first n results
        /// </summary>
        ITenanciesTenancyIdPriverioLicensesLicenseIdUsersNodeRequestBinder Top(int top);

        /// <summary>
        /// Skips the first n results
        /// </summary>
        ITenanciesTenancyIdPriverioLicensesLicenseIdUsersNodeRequestBinder Skip(int skip);

        /// <summary>
        /// Includes a count of the matching results
        /// </summary>
        ITenanciesTenancyIdPriverioLicensesLicenseIdUsersNodeRequestBinder Count(bool count);

        /// <summary>
        /// Gets the unique users for the specified license.
        /// </summary>
        ITenanciesTenancyIdPriverioLicensesLicenseIdUsersNodeGetRequestSender Get();
    }
}
