namespace BriteNex.Client.Enums;

/// <summary>
/// CustomerType the list of possible customer types: Individual, Business (one customer contact)
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public enum CustomerType
{
    /// <summary>
    /// Individual is 1 and Business is 2.
    /// </summary>
    Individual = 1,
    Business = 2,
}
