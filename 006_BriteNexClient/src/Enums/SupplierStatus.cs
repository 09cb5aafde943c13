namespace BriteNex.Client.Enums;

/// <summary>
/// The status of a supplier.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public enum SupplierStatus
{
    /// <summary>
    /// Active is 1 and Inactive is 2.
    /// </summary>
    Active = 1,
    Inactive = 2,
}
