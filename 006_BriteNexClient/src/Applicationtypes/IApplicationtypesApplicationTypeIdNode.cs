namespace BriteNex.Client.Applicationtypes;

/// <summary>
/// Node representing the /ApplicationTypes/{ApplicationTypeId} endpoint.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IApplicationtypesApplicationTypeIdNode
{
    /// <summary>
    /// Configures and creates a request.
    /// </summary>
    IApplicationtypesApplicationTypeIdNodeRequestBinder Request();
}
