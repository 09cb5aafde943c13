namespace BriteNex.Client.Enums;

/// <summary>The type of educational institute for the documented education</summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public enum EducationType
{
    /// <summary>
    /// School is 1 and College is 5.
    /// </summary>
    College = 5,
    IndustrySpecific = 3,
    School = 1,
    University = 2,
    ExtraCurriculum = 4,
}
