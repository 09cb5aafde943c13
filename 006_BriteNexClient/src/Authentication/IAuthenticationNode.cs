namespace BriteNex.Client.Authentication;

/// <summary>
/// Node representing the /Authentication endpoint.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IAuthenticationNode
{
    /// <summary>
    /// Navigates to the /Authentication/SecurityQuestions endpoint.
    /// </summary>
    IAuthenticationSecurityQuestionsNode SecurityQuestions { get; }

}
