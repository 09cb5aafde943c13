using System.CodeDom.Compiler;
using BriteNex.Client.Models;
using BriteNex.Client.Models.Requests;
using BriteNex.Client.Options;

namespace BriteNex.Client.Tenancies;

/// <summary>
/// Request binder interface for configuring requests targeting 'applications/applicationId'.
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdApplicationsApplicationIdNodeRequestBinder
{
    /// <summary>
    /// Sets OData $select query option.
    /// </summary>
    ITenanciesTenancyIdApplicationsApplicationIdNodeRequestBinder Select(string select);

    /// <summary>
    /// Sets OData $expand query option.
    /// </summary>
    ITenanciesTenancyIdApplicationsApplicationIdNodeRequestBinder Expand(string expand);

    /// <summary>
    /// Sets OData $orderby query option.
    /// </summary>
    ITenanciesTenancyIdApplicationsApplicationIdNodeRequestBinder OrderBy(string orderBy);

    /// <summary>
    /// Sets OData $top query option.
    /// </summary>
    ITenanciesTenancyIdApplicationsApplicationIdNodeRequestBinder Top(int top);

    /// <summary>
    /// Sets OData $skip query option.
    /// </summary>
    ITenanciesTenancyIdApplicationsApplicationIdNodeRequestBinder Skip(int skip);

    /// <summary>
    /// Sets OData $count query option.
    /// </summary>
    ITenanciesTenancyIdApplicationsApplicationIdNodeRequestBinder Count(bool count);

    /// <summary>
    /// Prepares a GET request.
    /// </summary>
    ITenanciesTenancyIdApplicationsApplicationIdNodeGetRequestSender Get();

    /// <summary>
    /// Prepares a PATCH request.
    /// </summary>
    ITenanciesTenancyIdApplicationsApplicationIdNodePatchRequestSender Patch(ApplicationsPatchRequest body);
}
