namespace BriteNex.Client.Enums;

/// <summary>The home indicator of the entity</summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public enum HomeIndicator
{
    /// <summary>
    /// Unknown is 6, the highest value.
    /// </summary>
    Unknown = 6,
    TelmeMex = 2,
    Home = 1,
    External = 5,
    Distributor = 3,
    Partner = 4,
}
