namespace BriteNex.Client.Applicationtypes;

/// <summary>
/// Node representing the /ApplicationTypes endpoint.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IApplicationtypesNode
{
    /// <summary>
    /// Navigates to the /ApplicationTypes/{ApplicationTypeId} endpoint.
    /// </summary>
    /// <param name="ApplicationTypeId">The ApplicationTypeId path parameter.</param>
    IApplicationtypesApplicationTypeIdNode this[global::System.Guid ApplicationTypeId] { get; }
    /// <summary>
    /// Configures and creates a request.
    /// </summary>
    IApplicationtypesNodeRequestBinder Request();
}
