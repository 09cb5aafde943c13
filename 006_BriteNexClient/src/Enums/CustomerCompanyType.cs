namespace BriteNex.Client.Enums;

/// <summary>
/// The type of the customer is: Company or Individual (multiple customer contacts)
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public enum CustomerCompanyType
{
    /// <summary>
    /// Company is 2 and Individual is 1.
    /// </summary>
    Company = 2,
    Individual = 1,
}
