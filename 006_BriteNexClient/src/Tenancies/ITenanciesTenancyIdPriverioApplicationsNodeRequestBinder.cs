using System.Net.Http;
using BriteNex.Client.Models;
using Microsoft.Extensions.DependencyInjection;

#nullable disable

namespace BriteNex.Client.Tenancies
{
    using System = global::System;
    [System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdPriverioApplicationsNodeRequestBinder
    {

        /// <summary>
        /// Selects properties to be returned
        /// </summary>
        ITenanciesTenancyIdPriverioApplicationsNodeRequestBinder Select(string select);

        /// <summary>
        /// Filters the results, based on a boolean condition
        /// </summary>
        ITenanciesTenancyIdPriverioApplicationsNodeRequestBinder Filter(string filter);

        /// <summary>
        /// Expands related entities inline
        /// </summary>
        ITenanciesTenancyIdPriverioApplicationsNodeRequestBinder Expand(string expand);

        /// <summary>
        /// Sorts the results, based on a property
        /// </summary>
        ITenanciesTenancyIdPriverioApplicationsNodeRequestBinder OrderBy(string orderBy);

        /// <summary>
        /// Returns only the first n results
        /// </summary>
        ITenanciesTenancyIdPriverioApplicationsNodeRequestBinder Top(int top);

        /// <summary>
        /// Skips the first n results
        /// </summary>
        ITenanciesTenancyIdPriverioApplicationsNodeRequestBinder Skip(int skip);

        /// <summary>
        /// Includes a count of the matching results
        /// </summary>
        ITenanciesTenancyIdPriverioApplicationsNodeRequestBinder Count(bool count);

        /// <summary>
        /// GET all existing priverio applications.
        /// </summary>
        ITenanciesTenancyIdPriverioApplicationsNodeGetRequestSender Get();

        /// <summary>
        /// POST a new priverio application.
        /// </summary>
        ITenanciesTenancyIdPriverioApplicationsNodePostRequestSender Post(BriteNex.Client.Models.PriverioApplication body);
    }
}
