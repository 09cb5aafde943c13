using System.Net.Http;
using BriteNex.Client.Models;
using Microsoft.Extensions.DependencyInjection;

#nullable disable

namespace BriteNex.Client.Tenancies
{
    using System = global::System;
    [System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdPriverioLicensesLicenseIdActiveUsersNodeRequestBinder
    {

        /// <summary>
        /// Selects properties to be returned
        /// </summary>
        ITenanciesTenancyIdPriverioLicensesLicenseIdActiveUsersNodeRequestBinder Select(string select);

        /// <summary>
        /// Expands related entities inline
        /// </summary>
        ITenanciesTenancyIdPriverioLicensesLicenseIdActiveUsersNodeRequestBinder Expand(string expand);

        /// <summary>
        /// Sorts the results, based on a property
        /// </summary>
        ITenanciesTenancyIdPriverioLicensesLicenseIdActiveUsersNodeRequestBinder OrderBy(string orderBy);

        /// <summary>
        /// Returns only the first n results
        /// </summary>
        ITenanciesTenancyIdPriverioLicensesLicenseIdActiveUsersNodeRequestBinder Top(int top);

        /// <summary>
        /// Skips the first n results
        /// </summary>
        ITenanciesTenancyIdPriverioLicensesLicenseIdActiveUsersNodeRequestBinder Skip(int skip);

        /// <summary>
        /// Includes a count of the matching results
        /// </summary>
        ITenanciesTenancyIdPriverioLicensesLicenseIdActiveUsersNodeRequestBinder Count(bool count);

        /// <summary>
        /// Gets the active users that have consumed licenses at any time in the last hour.
        /// </summary>
        ITenanciesTenancyIdPriverioLicensesLicenseIdActiveUsersNodeGetRequestSender Get();
    }
}
