namespace BriteNex.Client.Enums;

/// <summary>The functional age band the user&#x27;s is classified as</summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public enum AgeBandType
{
    /// <summary>
    /// Bands run from Infant at 1 to SeniorAdult at 7.
    /// </summary>
    SeniorAdult = 7,
    Toddler = 2,
    MiddleAgeAdult = 6,
    Infant = 1,
    Teen = 4,
    Adult = 5,
    Child = 3,
}
