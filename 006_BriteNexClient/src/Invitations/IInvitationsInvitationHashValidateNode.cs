#pragma warning disable CS1591

namespace BriteNex.Client.Invitations;

/// <summary>
/// Node for validating one invitation hash.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IInvitationsInvitationHashValidateNode
{
    /// <summary>
    /// Returns a binder whose only action is a POST with no body, so the hash in the path is the
    /// only input.
    /// </summary>
    IInvitationsInvitationHashValidateNodeRequestBinder Request();
}

/// <summary>
/// Sender for the validation POST; the typed result describes whether the invitation is valid.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IInvitationsInvitationHashValidateNodePostRequestSender : IRequestSender
{
    /// <summary>
    /// The options used for this request
    /// </summary>
    BriteNex.Client.Options.BifrostClientOptions Options { get; }

    /// <summary>
    /// The service provider available for this request
    /// </summary>
    global::System.IServiceProvider ServiceProvider { get; }

    /// <summary>Execute asynchronously and deserialize the response.</summary>
    /// <param name="cancellationToken">Token to cancel the request.</param>
    /// <returns>The deserialized response.</returns>
    new global::System.Threading.Tasks.Task<BriteNex.Client.Models.TenancyInvitationValidationResult> ExecuteAsync(global::System.Threading.CancellationToken cancellationToken = default);

    /// <summary>Execute asynchronously and return the raw response.</summary>
    /// <param name="cancellationToken">Token to cancel the request.</param>
    /// <returns>The raw HTTP response.</returns>
    new global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> ExecuteRawAsync(global::System.Threading.CancellationToken cancellationToken = default);
}

/// <summary>
/// Validation takes no query options, so the binder only exposes Post.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IInvitationsInvitationHashValidateNodeRequestBinder
{
    /// <summary>
    /// Builds a bodiless POST for the hash that was chosen through the indexer.
    /// </summary>
    IInvitationsInvitationHashValidateNodePostRequestSender Post();
}
