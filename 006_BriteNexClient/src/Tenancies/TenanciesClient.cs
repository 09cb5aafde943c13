/*
 * Declares the interfaces of a fluent client for a tenancy resource and its security questions. A
 * node or binder is reached first, one of its methods picks an HTTP verb and returns a sender, and
 * the sender runs the call. The tenancy binder can be chained through Select and Expand before a
 * verb is chosen, and each Patch variant takes its request body at that point. Every sender offers
 * a typed result and the raw HttpResponseMessage, and exposes the options and service provider it
 * carries. Security questions are read through the node's own binder, while setting one goes
 * through the Set child node.
 */
using BriteNex.Client.Models;
using BriteNex.Client.Models.Requests;
using BriteNex.Client.Models.Responses;
using BriteNex.Client.Options;

namespace BriteNex.Client.Tenancies
{
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdNodeGetRequestSenderV1 : IRequestSender
    {
        BifrostClientOptions Options { get; }
        IServiceProvider ServiceProvider { get; }
        /// <summary>
        /// ExecuteAsync yields the response as a Tenancy model, while ExecuteRawAsync yields the
        /// HttpResponseMessage itself for callers that need the status or headers; both take an
        /// optional token that defaults to none.
        /// </summary>
        Task<BriteNex.Client.Models.Tenancy> ExecuteAsync(CancellationToken cancellationToken = default);
        Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default);
    }

    /// <summary>
    /// Has the same members as the V1 sender, so the version is chosen only by which binder method
    /// is called, GetV1 or GetV2.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdNodeGetRequestSenderV2 : IRequestSender
    {
        BifrostClientOptions Options { get; }
        IServiceProvider ServiceProvider { get; }
        Task<BriteNex.Client.Models.Tenancy> ExecuteAsync(CancellationToken cancellationToken = default);
        Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdNodePatchRequestSenderV1 : IRequestSender
    {
        BifrostClientOptions Options { get; }
        IServiceProvider ServiceProvider { get; }
        Task<BriteNex.Client.Models.Tenancy> ExecuteAsync(CancellationToken cancellationToken = default);
        Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdNodePatchRequestSenderV2 : IRequestSender
    {
        BifrostClientOptions Options { get; }
        IServiceProvider ServiceProvider { get; }
        Task<BriteNex.Client.Models.Tenancy> ExecuteAsync(CancellationToken cancellationToken = default);
        Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default);
    }

    /// <summary>
    /// Matches the versioned Patch senders member for member and is the type returned by the
    /// unversioned Patch method.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdNodePatchRequestSender : IRequestSender
    {
        BifrostClientOptions Options { get; }
        IServiceProvider ServiceProvider { get; }
        Task<BriteNex.Client.Models.Tenancy> ExecuteAsync(CancellationToken cancellationToken = default);
        Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdNodeRequestBinder
    {
        /// <summary>
        /// Select and Expand return the binder itself, so calls chain, as in
        /// Select("a").Expand("b").Get(); the interface does not say whether a repeated call
        /// replaces or adds to an earlier value.
        /// </summary>
        ITenanciesTenancyIdNodeRequestBinder Select(string select);
        ITenanciesTenancyIdNodeRequestBinder Expand(string expand);
        ITenanciesTenancyIdNodeGetRequestSender Get();
        /// <summary>
        /// The TenanciesPatchRequest body is supplied when the verb is picked, so it is fixed
        /// before the sender exists and ExecuteAsync takes only a cancellation token.
        /// </summary>
        ITenanciesTenancyIdNodePatchRequestSender Patch(TenanciesPatchRequest body);
        ITenanciesTenancyIdNodeGetRequestSenderV1 GetV1();
        ITenanciesTenancyIdNodePatchRequestSenderV1 PatchV1(TenanciesPatchRequest body);
        ITenanciesTenancyIdNodeGetRequestSenderV2 GetV2();
        ITenanciesTenancyIdNodePatchRequestSenderV2 PatchV2(TenanciesPatchRequest body);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdSecurityQuestionsNodeGetRequestSender : IRequestSender
    {
        BifrostClientOptions Options { get; }
        IServiceProvider ServiceProvider { get; }
        /// <summary>
        /// The read returns a SecurityQuestionsGetResponse from the Responses namespace rather than
        /// a single SecurityQuestion model.
        /// </summary>
        Task<BriteNex.Client.Models.Responses.SecurityQuestionsGetResponse> ExecuteAsync(CancellationToken cancellationToken = default);
        Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdSecurityQuestionsNodeRequestBinder
    {
        ITenanciesTenancyIdSecurityQuestionsNodeGetRequestSender Get();
    }

    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdSecurityQuestionsSetNodeRequestBinder
    {
        /// <summary>
        /// Post takes the SecurityQuestion to send, and its sender's ExecuteAsync returns a
        /// SecurityQuestion as well.
        /// </summary>
        ITenanciesTenancyIdSecurityQuestionsSetNodePostRequestSender Post(SecurityQuestion body);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdSecurityQuestionsSetNodePostRequestSender : IRequestSender
    {
        BifrostClientOptions Options { get; }
        IServiceProvider ServiceProvider { get; }
        Task<BriteNex.Client.Models.SecurityQuestion> ExecuteAsync(CancellationToken cancellationToken = default);
        Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdSecurityQuestionsSetNode
    {
        ITenanciesTenancyIdSecurityQuestionsSetNodeRequestBinder Request();
    }

    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdSecurityQuestionsNode
    {
        /// <summary>
        /// Set is a property that leads to a child node, while Request is a method that gives this
        /// node's binder, which offers only Get; posting therefore goes through
        /// Set.Request().Post(body).
        /// </summary>
        ITenanciesTenancyIdSecurityQuestionsSetNode Set { get; }
        ITenanciesTenancyIdSecurityQuestionsNodeRequestBinder Request();
    }
}
