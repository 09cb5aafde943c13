using BriteNex.Client;
using BriteNex.Client.Models;
using BriteNex.Client.Options;
using BriteNex.Client.Extensions;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System;
using System.Net.Http.Headers;
using Microsoft.Extensions.DependencyInjection;
using BriteNex.Client.Models.Responses;

namespace BriteNex.Client.Admins;
using System = global::System;

/// <summary>
/// Auto-generated request sender.
/// </summary>
[System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class AdminsCloudVaultIdInvitationsNodeGetRequestSender : IAdminsCloudVaultIdInvitationsNodeGetRequestSender
{
    private InternalBifrostClient? _internalClient = null;
    
    /// <summary>
    /// Initializes a new instance of the <see cref="AdminsCloudVaultIdInvitationsNodeGetRequestSender"/> class.
    /// </summary>
    /// <param name="internalClient">The internal HTTP client.</param>
    /// <param name="request">The request message.</param>
    public AdminsCloudVaultIdInvitationsNodeGetRequestSender(InternalBifrostClient internalClient, RequestMessage request)
    {
        _internalClient = internalClient;
        Request = request;
        Options = _internalClient.Options;
        ServiceProvider = _internalClient.ServiceProvider;
    }
    
    private Func<RequestMessage, Task<AdminsTenancyInvitationsGetAllResponse>>? customGetAsync { get; set; }
    
    
    /// <inheritdoc/>
    public RequestMessage Request { get; }
    
    /// <inheritdoc/>
    public BifrostClientOptions Options { get; }
    
    /// <inheritdoc/>
    public IServiceProvider? ServiceProvider { get; }
    

    /// <inheritdoc/>
    public async Task<AdminsTenancyInvitationsGetAllResponse> ExecuteAsync(CancellationToken cancellationToken = default)
    {
        if (customGetAsync != null)
        {
            return await customGetAsync(Request);
        }
        
        return await _internalClient!.SendAsync<AdminsTenancyInvitationsGetAllResponse>(Request, cancellationToken);
    }

    /// <inheritdoc/>
    public async Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default)
    {
        return await _internalClient!.SendRawAsync(Request, cancellationToken);
    }
}
