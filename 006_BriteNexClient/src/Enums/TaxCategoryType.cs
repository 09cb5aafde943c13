namespace BriteNex.Client.Enums;

/// <summary>
/// Buyer or seller. Just describes where the tax is supposed to be collected and who is responsible.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public enum TaxCategoryType
{
    /// <summary>
    /// Buyer is 1 and Seller is 2.
    /// </summary>
    Buyer = 1,
    Seller = 2,
}
