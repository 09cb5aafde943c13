namespace BriteNex.Client.Enums;

/// <summary>The type of resource in the FQA: urn:telmemex:{type}:id:{resourceid}</summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public enum ResourceTypes
{
    /// <summary>
    /// Tenancies is 1, Entities 2, Admins 3 and Organizations 4.
    /// </summary>
    Entities = 2,
    Admins = 3,
    Organizations = 4,
    Tenancies = 1,
}
