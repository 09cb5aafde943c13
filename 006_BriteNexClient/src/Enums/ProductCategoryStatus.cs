namespace BriteNex.Client.Enums;

/// <summary>
/// The status of a product category.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public enum ProductCategoryStatus
{
    /// <summary>
    /// The product category is active and can be used in the catalog.
    /// </summary>
    Active = 1,
    /// <summary>
    /// The product category is deactivated and can not be used.
    /// </summary>
    Inactive = 2,
}
