namespace BriteNex.Client.Enums;

/// <summary>How a PRIVERIO subscription will receive update notifications from third-party platforms</summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public enum PriverioSubscriptionType
{
    /// <summary>
    /// PlaceholderActive is 5 and is a value of its own, not Placeholder and Active combined.
    /// </summary>
    Active = 2,
    Placeholder = 1,
    Full = 3,
    PlaceholderActive = 5,
    Passive = 4,
}
