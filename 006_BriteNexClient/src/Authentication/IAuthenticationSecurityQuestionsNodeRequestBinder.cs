namespace BriteNex.Client.Authentication;

/// <summary>
/// Request binder for the /Authentication/SecurityQuestions endpoint.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IAuthenticationSecurityQuestionsNodeRequestBinder
{
    /// <summary>
    /// Creates a GET request.
    /// </summary>
    /// <returns>The request sender.</returns>
    IAuthenticationSecurityQuestionsNodeGetRequestSender Get();
}
