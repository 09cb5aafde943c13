namespace BriteNex.Client.Authentication;

/// <summary>
/// Node representing the /Authentication/SecurityQuestions endpoint.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IAuthenticationSecurityQuestionsNode
{
    /// <summary>
    /// Configures and creates a request.
    /// </summary>
    IAuthenticationSecurityQuestionsNodeRequestBinder Request();
}
