using BriteNex.Client.Models;
using BriteNex.Client.Models.Responses;
using System;
using System.CodeDom.Compiler;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;
namespace BriteNex.Client.Tenancies;
/// <summary>
/// A request sender for the TenanciesTenancyIdAdminsTenancyAdminIdNodeDeleteRequestSender
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdAdminsTenancyAdminIdNodeDeleteRequestSender : ITenanciesTenancyIdAdminsTenancyAdminIdNodeDeleteRequestSender, IRequestSender
{
    private readonly InternalBifrostClient internalClient;
    /// <summary>
    /// Initializes a new instance of the <see cref="TenanciesTenancyIdAdminsTenancyAdminIdNodeDeleteRequestSender"/> class.
    /// </summary>
    public TenanciesTenancyIdAdminsTenancyAdminIdNodeDeleteRequestSender(InternalBifrostClient internalClient, RequestMessage request)
    {
        this.internalClient = internalClient;
        Request = request;
        Options = this.internalClient.Options;
        ServiceProvider = this.internalClient.ServiceProvider;
    }

    /// <summary>
    /// Assigns a custom async function to be invoked when the request is executed. Useful for testing and mocking purposes.
    /// </summary>
    private Func<RequestMessage, Task<ResponseMessage>> customDeleteAsync { get; set; }

    /// <summary>
    /// Gets the request message to be sent.
    /// </summary>
    public RequestMessage Request { get; }

    /// <summary>
    /// Gets the options for the Bifrost client.
    /// </summary>
    public Options.BifrostClientOptions Options { get; }

    /// <summary>
    /// Gets the service provider for dependency injection.
    /// </summary>
    public IServiceProvider ServiceProvider { get; }
    /// <summary>
    /// Executes the request asynchronously.
    /// </summary>
    /// <returns>Returns <see cref="ResponseMessage"/>.</returns>
    public async Task<ResponseMessage> ExecuteAsync(CancellationToken cancellationToken = default)
    {
        if (customDeleteAsync is not null)
        {
            return await customDeleteAsync(Request);
        }
        return await internalClient.SendAsync<ResponseMessage>(Request, cancellationToken);
    }


    /// <summary>
    /// Executes the request asynchronously and returns the raw HTTP response message.
    /// </summary>
    /// <returns>Returns a <see cref="Task"/> of <see cref="HttpResponseMessage"/> which can be used to access the raw response details.</returns>
    public async Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default)
    {
        return await internalClient.SendRawAsync(Request, cancellationToken);
    }



}
