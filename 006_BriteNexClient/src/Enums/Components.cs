namespace BriteNex.Client.Enums;

[global::System.Flags]
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public enum Components
{
    /// <summary>
    /// Same names as Component; each name is its own bit, so the values differ from Component's.
    /// </summary>
    InShop = 16,
    Identity = 1,
    Migrations = 2,
    Priverio = 4,
    Authentication = 8,
}
