namespace BriteNex.Client.Entities;

/// <summary>
/// Request binder for the /Entities/{EntityId}/Admins endpoint.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IEntitiesEntityIdAdminsNodeRequestBinder
{
    /// <summary>
    /// Sets the $select query parameter.
    /// </summary>
    /// <param name="select">The select value.</param>
    IEntitiesEntityIdAdminsNodeRequestBinder Select(string select);
    /// <summary>
    /// Sets the $expand query parameter.
    /// </summary>
    /// <param name="expand">The expand value.</param>
    IEntitiesEntityIdAdminsNodeRequestBinder Expand(string expand);
    /// <summary>
    /// Sets the $orderby query parameter.
    /// </summary>
    /// <param name="orderBy">The orderBy value.</param>
    IEntitiesEntityIdAdminsNodeRequestBinder OrderBy(string orderBy);
    /// <summary>
    /// Sets the $top query parameter.
    /// </summary>
    /// <param name="top">The top value.</param>
    IEntitiesEntityIdAdminsNodeRequestBinder Top(int top);
    /// <summary>
    /// Sets the $skip query parameter.
    /// </summary>
    /// <param name="skip">The skip value.</param>
    IEntitiesEntityIdAdminsNodeRequestBinder Skip(int skip);
    /// <summary>
    /// Sets the $count query parameter.
    /// </summary>
    /// <param name="count">The count value.</param>
    IEntitiesEntityIdAdminsNodeRequestBinder Count(bool count);
    /// <summary>
    /// Creates a GET request.
    /// </summary>
    /// <returns>The request sender.</returns>
    IEntitiesEntityIdAdminsNodeGetRequestSender Get();
}
