namespace BriteNex.Client.Enums;

[global::System.Flags]
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public enum Components
{
    /// <summary>
    /// Same names and numbers as Component.
    /// </summary>
    InShop = 5,
    Identity = 1,
    Migrations = 2,
    Priverio = 4,
    Authentication = 3,
}
