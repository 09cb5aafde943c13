namespace BriteNex.Client.Applicationtypes;

/// <summary>
/// Request binder for the /ApplicationTypes endpoint.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IApplicationtypesNodeRequestBinder
{
    /// <summary>
    /// Sets the $select query parameter.
    /// </summary>
    /// <param name="select">The select value.</param>
    IApplicationtypesNodeRequestBinder Select(string select);
    /// <summary>
    /// Sets the $expand query parameter.
    /// </summary>
    /// <param name="expand">The expand value.</param>
    IApplicationtypesNodeRequestBinder Expand(string expand);
    /// <summary>
    /// Sets the $orderby query parameter.
    /// </summary>
    /// <param name="orderBy">The orderBy value.</param>
    IApplicationtypesNodeRequestBinder OrderBy(string orderBy);
    /// <summary>
    /// Sets the $top query parameter.
    /// </summary>
    /// <param name="top">The top value.</param>
    IApplicationtypesNodeRequestBinder Top(int top);
    /// <summary>
    /// Sets the $skip query parameter.
    /// </summary>
    /// <param name="skip">The skip value.</param>
    IApplicationtypesNodeRequestBinder Skip(int skip);
    /// <summary>
    /// Sets the $count query parameter.
    /// </summary>
    /// <param name="count">The count value.</param>
    IApplicationtypesNodeRequestBinder Count(bool count);
    /// <summary>
    /// Creates a GET request.
    /// </summary>
    /// <returns>The request sender.</returns>
    IApplicationtypesNodeGetRequestSender Get();
}
