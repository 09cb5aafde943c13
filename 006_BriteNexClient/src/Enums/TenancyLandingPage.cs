namespace BriteNex.Client.Enums;

/// <summary>The product the tenancy will land in by default when first launched</summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public enum TenancyLandingPage
{
    /// <summary>
    /// Lobby is 1, PRIVERIO 2 and ISA 3.
    /// </summary>
    ISA = 3,
    PRIVERIO = 2,
    Lobby = 1,
}
