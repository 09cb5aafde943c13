/*
 * Declares the chained, typed request surface for a tenancy's authentication area, its application
 * configurations and its mapping groups. Navigation interfaces expose child nodes as properties
 * and Guid indexers, so a caller walks from a parent node down to the resource it wants and then
 * calls Request() to get a binder. Binder option methods return the binder type, so they chain,
 * and the chain ends with a verb method (Get, Post, Patch or Put) that yields a sender. Each
 * sender offers ExecuteAsync, which returns a typed model, and ExecuteRawAsync, which returns the
 * HttpResponseMessage itself. The order is fixed by the types: a sender is reached only through a
 * binder, and a binder only through a node's Request().
 */
namespace BriteNex.Client.Tenancies;

// Request Binder
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("bifrost-generator", "1.0.0")]
public partial interface ITenanciesTenancyIdAuthenticationApplicationsNodeRequestBinder
{
    /// <summary>
    /// Each option method returns this same binder interface, so options chain in any order before
    /// the final verb; for example Select(...).Top(10).Get() is typed binder, binder, then
    /// GetRequestSender.
    /// </summary>
    ITenanciesTenancyIdAuthenticationApplicationsNodeRequestBinder Select(string select);
    ITenanciesTenancyIdAuthenticationApplicationsNodeRequestBinder Filter(string filter);
    ITenanciesTenancyIdAuthenticationApplicationsNodeRequestBinder Expand(string expand);
    ITenanciesTenancyIdAuthenticationApplicationsNodeRequestBinder OrderBy(string orderBy);
    /// <summary>
    /// Top and Skip take plain ints and Count takes a bool; the signatures put no range on these
    /// values.
    /// </summary>
    ITenanciesTenancyIdAuthenticationApplicationsNodeRequestBinder Top(int top);
    ITenanciesTenancyIdAuthenticationApplicationsNodeRequestBinder Skip(int skip);
    ITenanciesTenancyIdAuthenticationApplicationsNodeRequestBinder Count(bool count);
    /// <summary>
    /// Get() ends the option chain and returns a sender, so every option must be set on the binder
    /// before this call.
    /// </summary>
    ITenanciesTenancyIdAuthenticationApplicationsNodeGetRequestSender Get();
    /// <summary>
    /// Post takes an AuthenticationApplication as its body; it is the only member of this binder
    /// that carries a model.
    /// </summary>
    ITenanciesTenancyIdAuthenticationApplicationsNodePostRequestSender Post(global::BriteNex.Client.Models.AuthenticationApplication body);
}

// Navigation/Children Request Builders
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public partial interface ITenanciesTenancyIdAuthenticationNode
{
    /// <summary>
    /// This node offers child navigation and no Request(), so a call must go on to Applications,
    /// Policies, Style or Vault before any binder can be reached.
    /// </summary>
    ITenanciesTenancyIdAuthenticationApplicationsNode Applications { get; }
    /// <summary>
    /// Policies leads to the collection node, whose Guid indexer then selects a single policy.
    /// </summary>
    ITenanciesTenancyIdAuthenticationPoliciesNode Policies { get; }
    ITenanciesTenancyIdAuthenticationStyleNode Style { get; }
    /// <summary>
    /// Vault is the entry to the per-user challenge and MFA paths, reached through IdxUser and a
    /// user Guid.
    /// </summary>
    ITenanciesTenancyIdAuthenticationVaultNode Vault { get; }

}
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public partial interface ITenanciesTenancyIdAuthenticationPoliciesAuthenticationPolicyIdNode
{
    /// <summary>
    /// This single-policy node is reached through the policies collection's Guid indexer, and
    /// Request() is its only way to a binder for Get or Patch.
    /// </summary>
    ITenanciesTenancyIdAuthenticationPoliciesAuthenticationPolicyIdNodeRequestBinder Request();
}
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public partial interface ITenanciesTenancyIdAuthenticationPoliciesAuthenticationPolicyIdNodeGetRequestSender : IRequestSender
{
    /// <summary>
    /// Senders carry the client options and service provider next to the execute methods, so code
    /// holding only a sender can still read options and resolve services.
    /// </summary>
    global::BriteNex.Client.Options.BifrostClientOptions Options { get; }
    global::System.IServiceProvider ServiceProvider { get; }
    /// <summary>
    /// The AuthenticationPolicy result is not marked nullable; under nullable reference types this
    /// is a compile-time annotation only, not a runtime guarantee.
    /// </summary>
    global::System.Threading.Tasks.Task<global::BriteNex.Client.Models.AuthenticationPolicy> ExecuteAsync(global::System.Threading.CancellationToken cancellationToken = default);
    /// <summary>
    /// ExecuteRawAsync hands back the HttpResponseMessage instead of a model, for callers that need
    /// the status or headers; HttpResponseMessage is IDisposable, so the caller that receives it
    /// should dispose it.
    /// </summary>
    global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> ExecuteRawAsync(global::System.Threading.CancellationToken cancellationToken = default);
}
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public partial interface ITenanciesTenancyIdAuthenticationPoliciesAuthenticationPolicyIdNodePatchRequestSender : IRequestSender
{
    /// <summary>
    /// The Patch sender has the same members as the Get sender; the two differ only in which binder
    /// method produced them.
    /// </summary>
    global::BriteNex.Client.Options.BifrostClientOptions Options { get; }
    global::System.IServiceProvider ServiceProvider { get; }
    /// <summary>
    /// Patch yields a full AuthenticationPolicy even though the body it was given is an
    /// AuthenticationPoliciesPatchRequest, so the request and response models differ.
    /// </summary>
    global::System.Threading.Tasks.Task<global::BriteNex.Client.Models.AuthenticationPolicy> ExecuteAsync(global::System.Threading.CancellationToken cancellationToken = default);
    global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> ExecuteRawAsync(global::System.Threading.CancellationToken cancellationToken = default);
}
// Request Binder
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public partial interface ITenanciesTenancyIdAuthenticationPoliciesAuthenticationPolicyIdNodeRequestBinder
{
    /// <summary>
    /// The single-policy binder has the same seven option methods as the collection binder, even
    /// though it targets one resource.
    /// </summary>
    ITenanciesTenancyIdAuthenticationPoliciesAuthenticationPolicyIdNodeRequestBinder Select(string select);
    ITenanciesTenancyIdAuthenticationPoliciesAuthenticationPolicyIdNodeRequestBinder Filter(string filter);
    ITenanciesTenancyIdAuthenticationPoliciesAuthenticationPolicyIdNodeRequestBinder Expand(string expand);
    ITenanciesTenancyIdAuthenticationPoliciesAuthenticationPolicyIdNodeRequestBinder OrderBy(string orderBy);
    ITenanciesTenancyIdAuthenticationPoliciesAuthenticationPolicyIdNodeRequestBinder Top(int top);
    ITenanciesTenancyIdAuthenticationPoliciesAuthenticationPolicyIdNodeRequestBinder Skip(int skip);
    ITenanciesTenancyIdAuthenticationPoliciesAuthenticationPolicyIdNodeRequestBinder Count(bool count);
    /// <summary>
    /// Get() needs no body and returns the sender whose ExecuteAsync yields one
    /// AuthenticationPolicy.
    /// </summary>
    ITenanciesTenancyIdAuthenticationPoliciesAuthenticationPolicyIdNodeGetRequestSender Get();
    /// <summary>
    /// Patch takes an AuthenticationPoliciesPatchRequest, not an AuthenticationPolicy, so a partial
    /// change is described by its own model type.
    /// </summary>
    ITenanciesTenancyIdAuthenticationPoliciesAuthenticationPolicyIdNodePatchRequestSender Patch(global::BriteNex.Client.Models.Requests.AuthenticationPoliciesPatchRequest body);
}

// Navigation/Children Request Builders
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public partial interface ITenanciesTenancyIdAuthenticationPoliciesNode
{
    /// <summary>
    /// The indexer takes the policy's Guid and returns that policy's node; any Guid value
    /// type-checks, since the signature does not restrict it.
    /// </summary>
    ITenanciesTenancyIdAuthenticationPoliciesAuthenticationPolicyIdNode this[global::System.Guid AuthenticationPolicyId] { get; }
    // Request Binder
    ITenanciesTenancyIdAuthenticationPoliciesNodeRequestBinder Request();
}
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public partial interface ITenanciesTenancyIdAuthenticationPoliciesNodeGetRequestSender : IRequestSender
{
    /// <summary>
    /// The list sender and the create sender share the Options and ServiceProvider members and
    /// differ only in their ExecuteAsync result type.
    /// </summary>
    global::BriteNex.Client.Options.BifrostClientOptions Options { get; }
    global::System.IServiceProvider ServiceProvider { get; }
    /// <summary>
    /// Listing returns the AuthenticationPoliciesGetAllResponse wrapper rather than
    /// AuthenticationPolicy items directly, so callers unwrap it to reach the policies.
    /// </summary>
    global::System.Threading.Tasks.Task<global::BriteNex.Client.Models.Responses.AuthenticationPoliciesGetAllResponse> ExecuteAsync(global::System.Threading.CancellationToken cancellationToken = default);
    global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> ExecuteRawAsync(global::System.Threading.CancellationToken cancellationToken = default);
}
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public partial interface ITenanciesTenancyIdAuthenticationPoliciesNodePostRequestSender : IRequestSender
{
    global::BriteNex.Client.Options.BifrostClientOptions Options { get; }
    global::System.IServiceProvider ServiceProvider { get; }
    /// <summary>
    /// Create returns an AuthenticationPolicy, the same model type that was posted.
    /// </summary>
    global::System.Threading.Tasks.Task<global::BriteNex.Client.Models.AuthenticationPolicy> ExecuteAsync(global::System.Threading.CancellationToken cancellationToken = default);
    global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> ExecuteRawAsync(global::System.Threading.CancellationToken cancellationToken = default);
}
// Request Binder
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public partial interface ITenanciesTenancyIdAuthenticationPoliciesNodeRequestBinder
{
    /// <summary>
    /// The collection binder is the one to use for the list call; its options are set here before
    /// Get().
    /// </summary>
    ITenanciesTenancyIdAuthenticationPoliciesNodeRequestBinder Select(string select);
    ITenanciesTenancyIdAuthenticationPoliciesNodeRequestBinder Filter(string filter);
    ITenanciesTenancyIdAuthenticationPoliciesNodeRequestBinder Expand(string expand);
    ITenanciesTenancyIdAuthenticationPoliciesNodeRequestBinder OrderBy(string orderBy);
    ITenanciesTenancyIdAuthenticationPoliciesNodeRequestBinder Top(int top);
    ITenanciesTenancyIdAuthenticationPoliciesNodeRequestBinder Skip(int skip);
    ITenanciesTenancyIdAuthenticationPoliciesNodeRequestBinder Count(bool count);
    ITenanciesTenancyIdAuthenticationPoliciesNodeGetRequestSender Get();
    /// <summary>
    /// Post sends and receives the same AuthenticationPolicy model, unlike Patch on a single
    /// policy.
    /// </summary>
    ITenanciesTenancyIdAuthenticationPoliciesNodePostRequestSender Post(global::BriteNex.Client.Models.AuthenticationPolicy body);
}

// Navigation/Children Request Builders
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public partial interface ITenanciesTenancyIdAuthenticationStyleNode
{
    // Request Binder
    ITenanciesTenancyIdAuthenticationStyleNodeRequestBinder Request();
}
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public partial interface ITenanciesTenancyIdAuthenticationStyleNodeGetRequestSender : IRequestSender
{
    /// <summary>
    /// The Style node has no Guid indexer, so one style object per tenancy is read and replaced
    /// through this node.
    /// </summary>
    global::BriteNex.Client.Options.BifrostClientOptions Options { get; }
    global::System.IServiceProvider ServiceProvider { get; }
    /// <summary>
    /// The style result is nullable, so a caller must check for null before using it, unlike the
    /// single-policy read.
    /// </summary>
    global::System.Threading.Tasks.Task<global::BriteNex.Client.Models.AuthenticationStyle?> ExecuteAsync(global::System.Threading.CancellationToken cancellationToken = default);
    global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> ExecuteRawAsync(global::System.Threading.CancellationToken cancellationToken = default);
}
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public partial interface ITenanciesTenancyIdAuthenticationStyleNodePutRequestSender : IRequestSender
{
    global::BriteNex.Client.Options.BifrostClientOptions Options { get; }
    global::System.IServiceProvider ServiceProvider { get; }
    /// <summary>
    /// Put also resolves to a nullable AuthenticationStyle, so a successful call can still hand
    /// back null to the caller.
    /// </summary>
    global::System.Threading.Tasks.Task<global::BriteNex.Client.Models.AuthenticationStyle?> ExecuteAsync(global::System.Threading.CancellationToken cancellationToken = default);
    global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> ExecuteRawAsync(global::System.Threading.CancellationToken cancellationToken = default);
}
// Request Binder
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public partial interface ITenanciesTenancyIdAuthenticationStyleNodeRequestBinder
{
    /// <summary>
    /// The style binder has no option methods, so Request() leads straight to Get() or Put().
    /// </summary>
    ITenanciesTenancyIdAuthenticationStyleNodeGetRequestSender Get();
    /// <summary>
    /// Put takes a whole AuthenticationStyle as its body rather than a partial-change model.
    /// </summary>
    ITenanciesTenancyIdAuthenticationStyleNodePutRequestSender Put(global::BriteNex.Client.Models.AuthenticationStyle body);
}

// Navigation/Children Request Builders
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public partial interface ITenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdChallengesEmailNode
{
    /// <summary>
    /// The Email node has both a child, Verify, and its own Request(); its Post takes no body,
    /// while Verify's Post needs an EmailChallengeVerification.
    /// </summary>
    ITenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdChallengesEmailVerifyNode Verify { get; }
    // Request Binder
    ITenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdChallengesEmailNodeRequestBinder Request();
}
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public partial interface ITenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdChallengesEmailNodePostRequestSender : IRequestSender
{
    global::BriteNex.Client.Options.BifrostClientOptions Options { get; }
    global::System.IServiceProvider ServiceProvider { get; }
    /// <summary>
    /// The challenge post resolves to a nullable ChallengeVerification, so null must be handled.
    /// </summary>
    global::System.Threading.Tasks.Task<global::BriteNex.Client.Models.ChallengeVerification?> ExecuteAsync(global::System.Threading.CancellationToken cancellationToken = default);
    global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> ExecuteRawAsync(global::System.Threading.CancellationToken cancellationToken = default);
}
// Request Binder
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public partial interface ITenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdChallengesEmailNodeRequestBinder
{
    /// <summary>
    /// Post() takes no body; on this path the user Guid given to the IdxUser indexer is the
    /// caller's input.
    /// </summary>
    ITenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdChallengesEmailNodePostRequestSender Post();
}

// Navigation/Children Request Builders
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public partial interface ITenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdChallengesEmailVerifyNode
{
    // Request Binder
    ITenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdChallengesEmailVerifyNodeRequestBinder Request();
}
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public partial interface ITenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdChallengesEmailVerifyNodePostRequestSender : IRequestSender
{
    global::BriteNex.Client.Options.BifrostClientOptions Options { get; }
    global::System.IServiceProvider ServiceProvider { get; }
    /// <summary>
    /// Verification resolves to a nullable ResponseMessage rather than a ChallengeVerification.
    /// </summary>
    global::System.Threading.Tasks.Task<global::BriteNex.Client.Models.ResponseMessage?> ExecuteAsync(global::System.Threading.CancellationToken cancellationToken = default);
    global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> ExecuteRawAsync(global::System.Threading.CancellationToken cancellationToken = default);
}
// Request Binder
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public partial interface ITenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdChallengesEmailVerifyNodeRequestBinder
{
    /// <summary>
    /// Verify's Post requires an EmailChallengeVerification body, which is how data reaches this
    /// step, unlike the bodyless Post on the Email node.
    /// </summary>
    ITenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdChallengesEmailVerifyNodePostRequestSender Post(global::BriteNex.Client.Models.EmailChallengeVerification body);
}

// Navigation/Children Request Builders
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public partial interface ITenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdChallengesNode
{
    /// <summary>
    /// The Challenges node declares only the Email child and no Request().
    /// </summary>
    ITenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdChallengesEmailNode Email { get; }

}
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public partial interface ITenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdMfaDisableNode
{
    // Request Binder
    ITenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdMfaDisableNodeRequestBinder Request();
}
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public partial interface ITenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdMfaDisableNodePostRequestSender : IRequestSender
{
    global::BriteNex.Client.Options.BifrostClientOptions Options { get; }
    global::System.IServiceProvider ServiceProvider { get; }
    /// <summary>
    /// Disabling MFA resolves to a nullable ResponseMessage, the same result type as enabling it.
    /// </summary>
    global::System.Threading.Tasks.Task<global::BriteNex.Client.Models.ResponseMessage?> ExecuteAsync(global::System.Threading.CancellationToken cancellationToken = default);
    global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> ExecuteRawAsync(global::System.Threading.CancellationToken cancellationToken = default);
}
// Request Binder
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public partial interface ITenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdMfaDisableNodeRequestBinder
{
    /// <summary>
    /// Post() carries no body; disable and enable differ only in the node used to reach them.
    /// </summary>
    ITenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdMfaDisableNodePostRequestSender Post();
}

// Navigation/Children Request Builders
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public partial interface ITenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdMfaEnableNode
{
    // Request Binder
    ITenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdMfaEnableNodeRequestBinder Request();
}
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public partial interface ITenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdMfaEnableNodePostRequestSender : IRequestSender
{
    global::BriteNex.Client.Options.BifrostClientOptions Options { get; }
    global::System.IServiceProvider ServiceProvider { get; }
    /// <summary>
    /// Like Disable, Enable yields a nullable ResponseMessage, so null must be handled.
    /// </summary>
    global::System.Threading.Tasks.Task<global::BriteNex.Client.Models.ResponseMessage?> ExecuteAsync(global::System.Threading.CancellationToken cancellationToken = default);
    global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> ExecuteRawAsync(global::System.Threading.CancellationToken cancellationToken = default);
}
// Request Binder
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public partial interface ITenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdMfaEnableNodeRequestBinder
{
    /// <summary>
    /// Post() carries no body; the target user comes from the Guid indexer above.
    /// </summary>
    ITenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdMfaEnableNodePostRequestSender Post();
}

// Navigation/Children Request Builders
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public partial interface ITenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdMfaNode
{
    /// <summary>
    /// The Mfa node holds only the Disable and Enable children, each with its own bodyless Post.
    /// </summary>
    ITenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdMfaDisableNode Disable { get; }
    ITenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdMfaEnableNode Enable { get; }

}

// Navigation/Children Request Builders
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public partial interface ITenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdNode
{
    /// <summary>
    /// The per-user node splits into Challenges and Mfa and has no Request() of its own.
    /// </summary>
    ITenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdChallengesNode Challenges { get; }
    ITenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdMfaNode Mfa { get; }

}

// Navigation/Children Request Builders
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public partial interface ITenanciesTenancyIdAuthenticationVaultIdxUserNode
{
    /// <summary>
    /// Indexer by the user's Guid; for example
    /// Vault.IdxUser[userId].Mfa.Enable.Request().Post().ExecuteAsync(ct) is typed as
    /// Task&lt;ResponseMessage?&gt;.
    /// </summary>
    ITenanciesTenancyIdAuthenticationVaultIdxUserIdxUserIdNode this[global::System.Guid IdxUserId] { get; }

}

// Navigation/Children Request Builders
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public partial interface ITenanciesTenancyIdAuthenticationVaultNode
{
    /// <summary>
    /// Vault reaches users only through IdxUser, which then needs a Guid.
    /// </summary>
    ITenanciesTenancyIdAuthenticationVaultIdxUserNode IdxUser { get; }

}
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public partial interface ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsPriverioConfigurationIdContentNode
{
    /// <summary>
    /// Request() is the only member of this content node, which is reached through the Content
    /// property of a configuration node.
    /// </summary>
    ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsPriverioConfigurationIdContentNodeRequestBinder Request();
}
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public partial interface ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsPriverioConfigurationIdContentNodeGetRequestSender : IRequestSender
{
    /// <summary>
    /// Same options and service provider pair as every other sender.
    /// </summary>
    global::BriteNex.Client.Options.BifrostClientOptions Options { get; }
    global::System.IServiceProvider ServiceProvider { get; }
    /// <summary>
    /// Configuration content is read as a nullable PriverioConfigurationContent, so callers must handle
    /// null.
    /// </summary>
    global::System.Threading.Tasks.Task<global::BriteNex.Client.Models.PriverioConfigurationContent?> ExecuteAsync(global::System.Threading.CancellationToken cancellationToken = default);
    /// <summary>
    /// Raw access to the content response, for callers that need more than the nullable model.
    /// </summary>
    global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> ExecuteRawAsync(global::System.Threading.CancellationToken cancellationToken = default);
}
// Request Binder
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public partial interface ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsPriverioConfigurationIdContentNodeRequestBinder
{
    /// <summary>
    /// The content binder offers only Select and Expand before Get(), with no Filter, OrderBy, Top,
    /// Skip or Count.
    /// </summary>
    ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsPriverioConfigurationIdContentNodeRequestBinder Select(string select);
    ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsPriverioConfigurationIdContentNodeRequestBinder Expand(string expand);
    /// <summary>
    /// Get() is the only verb here, so content is read through this node and not written.
    /// </summary>
    ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsPriverioConfigurationIdContentNodeGetRequestSender Get();
}

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public partial interface ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsPriverioConfigurationIdPublishNode
{
    // Request Binder
    ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsPriverioConfigurationIdPublishNodeRequestBinder Request();
}
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public partial interface ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsPriverioConfigurationIdPublishNodePostRequestSender : IRequestSender
{
    /// <summary>
    /// The Publish sender has no body; the configuration Guid from the indexer above picks what is
    /// published.
    /// </summary>
    global::BriteNex.Client.Options.BifrostClientOptions Options { get; }
    global::System.IServiceProvider ServiceProvider { get; }
    /// <summary>
    /// Publish yields a nullable PriverioConfiguration, not the content type.
    /// </summary>
    global::System.Threading.Tasks.Task<global::BriteNex.Client.Models.PriverioConfiguration?> ExecuteAsync(global::System.Threading.CancellationToken cancellationToken = default);
    /// <summary>
    /// Raw response for Publish, useful when the nullable model alone does not show the outcome.
    /// </summary>
    global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> ExecuteRawAsync(global::System.Threading.CancellationToken cancellationToken = default);
}
// Request Binder
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public partial interface ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsPriverioConfigurationIdPublishNodeRequestBinder
{
    /// <summary>
    /// Select and Expand can be set before the bodyless Post(), which shapes what the publish call
    /// returns.
    /// </summary>
    ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsPriverioConfigurationIdPublishNodeRequestBinder Select(string select);
    ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsPriverioConfigurationIdPublishNodeRequestBinder Expand(string expand);
    /// <summary>
    /// Post() takes no argument, so publishing needs no model from the caller.
    /// </summary>
    ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsPriverioConfigurationIdPublishNodePostRequestSender Post();
}

// Navigation/Children Request Builders
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public partial interface ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsPriverioConfigurationIdNode
{
    /// <summary>
    /// The single-configuration node has two children, Content and Publish, plus its own Request()
    /// for reading the configuration itself.
    /// </summary>
    ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsPriverioConfigurationIdContentNode Content { get; }
    ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsPriverioConfigurationIdPublishNode Publish { get; }
    /// <summary>
    /// Request() on this node leads to a Get-only binder, so the configuration record is read here
    /// while its content is read through Content.
    /// </summary>
    ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsPriverioConfigurationIdNodeRequestBinder Request();
}
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public partial interface ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsPriverioConfigurationIdNodeGetRequestSender : IRequestSender
{
    /// <summary>
    /// Members match the other senders; only the result type differs.
    /// </summary>
    global::BriteNex.Client.Options.BifrostClientOptions Options { get; }
    global::System.IServiceProvider ServiceProvider { get; }
    /// <summary>
    /// Reading one configuration returns a non-nullable PriverioConfiguration, while Publish and create
    /// return a nullable one.
    /// </summary>
    global::System.Threading.Tasks.Task<global::BriteNex.Client.Models.PriverioConfiguration> ExecuteAsync(global::System.Threading.CancellationToken cancellationToken = default);
    /// <summary>
    /// Raw counterpart of the single-configuration read.
    /// </summary>
    global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> ExecuteRawAsync(global::System.Threading.CancellationToken cancellationToken = default);
}
// Request Binder
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public partial interface ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsPriverioConfigurationIdNodeRequestBinder
{
    /// <summary>
    /// Like the content binder, only Select and Expand are offered here.
    /// </summary>
    ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsPriverioConfigurationIdNodeRequestBinder Select(string select);
    ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsPriverioConfigurationIdNodeRequestBinder Expand(string expand);
    /// <summary>
    /// Get() is the only verb on this binder; creating a configuration is done on the collection
    /// binder instead.
    /// </summary>
    ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsPriverioConfigurationIdNodeGetRequestSender Get();
}

// Navigation/Children Request Builders
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public partial interface ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsLiveContentNode
{
    // Request Binder
    ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsLiveContentNodeRequestBinder Request();
}
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public partial interface ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsLiveContentNodeGetRequestSender : IRequestSender
{
    /// <summary>
    /// Live content is reached from the Live node, not through the configuration Guid indexer.
    /// </summary>
    global::BriteNex.Client.Options.BifrostClientOptions Options { get; }
    global::System.IServiceProvider ServiceProvider { get; }
    /// <summary>
    /// Live content has the same nullable PriverioConfigurationContent result as per-id content, but it
    /// needs no configuration Guid.
    /// </summary>
    global::System.Threading.Tasks.Task<global::BriteNex.Client.Models.PriverioConfigurationContent?> ExecuteAsync(global::System.Threading.CancellationToken cancellationToken = default);
    /// <summary>
    /// Raw response for live content.
    /// </summary>
    global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> ExecuteRawAsync(global::System.Threading.CancellationToken cancellationToken = default);
}
// Request Binder
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public partial interface ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsLiveContentNodeRequestBinder
{
    /// <summary>
    /// The live content binder has no option methods at all, so the call is just Request().Get().
    /// </summary>
    ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsLiveContentNodeGetRequestSender Get();
}

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public partial interface ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsLiveNode
{
    /// <summary>
    /// The Live node offers only Content and no Request().
    /// </summary>
    ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsLiveContentNode Content { get; }

}

// Navigation/Children Request Builders
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public partial interface ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsNode
{
    /// <summary>
    /// Indexer by configuration Guid; for example
    /// configurations[id].Publish.Request().Post().ExecuteAsync(ct) is typed as Task of a nullable
    /// configuration.
    /// </summary>
    ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsPriverioConfigurationIdNode this[global::System.Guid PriverioConfigurationId] { get; }
    /// <summary>
    /// Live is a fixed child next to the indexer, so it needs no Guid.
    /// </summary>
    ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsLiveNode Live { get; }
    // Request Binder
    ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsNodeRequestBinder Request();
}
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public partial interface ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsNodeGetRequestSender : IRequestSender
{
    /// <summary>
    /// Same sender shape as the others on this collection.
    /// </summary>
    global::BriteNex.Client.Options.BifrostClientOptions Options { get; }
    global::System.IServiceProvider ServiceProvider { get; }
    /// <summary>
    /// Listing returns the PriverioConfigurationsGetAllResponse wrapper, which carries the paged
    /// results.
    /// </summary>
    global::System.Threading.Tasks.Task<global::BriteNex.Client.Models.Responses.PriverioConfigurationsGetAllResponse> ExecuteAsync(global::System.Threading.CancellationToken cancellationToken = default);
    /// <summary>
    /// Raw counterpart of the configurations list.
    /// </summary>
    global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> ExecuteRawAsync(global::System.Threading.CancellationToken cancellationToken = default);
}
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public partial interface ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsNodePostRequestSender : IRequestSender
{
    /// <summary>
    /// The create sender is produced by the collection binder's Post and carries the same options
    /// and service provider.
    /// </summary>
    global::BriteNex.Client.Options.BifrostClientOptions Options { get; }
    global::System.IServiceProvider ServiceProvider { get; }
    /// <summary>
    /// Create yields a nullable PriverioConfiguration, so callers must handle null.
    /// </summary>
    global::System.Threading.Tasks.Task<global::BriteNex.Client.Models.PriverioConfiguration?> ExecuteAsync(global::System.Threading.CancellationToken cancellationToken = default);
    /// <summary>
    /// Raw response for create, for callers that need the status or headers behind a null result.
    /// </summary>
    global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> ExecuteRawAsync(global::System.Threading.CancellationToken cancellationToken = default);
}
// Request Binder
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public partial interface ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsNodeRequestBinder
{
    /// <summary>
    /// The configurations collection binder has the full option set: Select, Filter, Expand,
    /// OrderBy, Top, Skip and Count.
    /// </summary>
    ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsNodeRequestBinder Select(string select);
    ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsNodeRequestBinder Filter(string filter);
    ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsNodeRequestBinder Expand(string expand);
    ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsNodeRequestBinder OrderBy(string orderBy);
    ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsNodeRequestBinder Top(int top);
    ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsNodeRequestBinder Skip(int skip);
    ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsNodeRequestBinder Count(bool count);
    /// <summary>
    /// Get() returns the list sender; options chained before it apply to that call.
    /// </summary>
    ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsNodeGetRequestSender Get();
    /// <summary>
    /// Create posts a PriverioConfigurationContent body but its result type is PriverioConfiguration, so the
    /// request and response models differ.
    /// </summary>
    ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsNodePostRequestSender Post(global::BriteNex.Client.Models.PriverioConfigurationContent body);
}

// Navigation/Children Request Builders
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public partial interface ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsLegacyNode
{
    // Request Binder
    ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsLegacyNodeRequestBinder Request();
}
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public partial interface ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsLegacyNodeGetRequestSender : IRequestSender
{
    /// <summary>
    /// The mapping-groups Legacy sender is the only sender for that node, reached through Get().
    /// </summary>
    global::BriteNex.Client.Options.BifrostClientOptions Options { get; }
    global::System.IServiceProvider ServiceProvider { get; }
    /// <summary>
    /// The result is the MappingGroupsLegacyGetAllResponse wrapper rather than a bare list.
    /// </summary>
    global::System.Threading.Tasks.Task<global::BriteNex.Client.Models.Responses.MappingGroupsLegacyGetAllResponse> ExecuteAsync(global::System.Threading.CancellationToken cancellationToken = default);
    global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> ExecuteRawAsync(global::System.Threading.CancellationToken cancellationToken = default);
}
// Request Binder
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public partial interface ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsLegacyNodeRequestBinder
{
    /// <summary>
    /// The full option set is available, but the binder's only verb is Get(), so this node is
    /// read-only here.
    /// </summary>
    ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsLegacyNodeRequestBinder Select(string select);
    ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsLegacyNodeRequestBinder Filter(string filter);
    ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsLegacyNodeRequestBinder Expand(string expand);
    ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsLegacyNodeRequestBinder OrderBy(string orderBy);
    ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsLegacyNodeRequestBinder Top(int top);
    ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsLegacyNodeRequestBinder Skip(int skip);
    ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsLegacyNodeRequestBinder Count(bool count);
    /// <summary>
    /// Get() ends the chain and returns the sender for the mapping-groups list.
    /// </summary>
    ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsLegacyNodeGetRequestSender Get();
}
