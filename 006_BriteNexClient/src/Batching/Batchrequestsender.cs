/*
 * Holds one prepared batch request message and sends it through the internal client. ExecuteAsync
 * returns the result deserialized into a BatchResponse, and ExecuteRawAsync returns the raw HTTP
 * response. Every call sends the same stored message.
 */
using BriteNex.Client.Models;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace BriteNex.Client.Batching;

public class BatchRequestSender : IRequestSender
{
    private IInternalClient _internalClient;

    public BatchRequestSender(IInternalClient internalClient, RequestMessage request)
    { 
        _internalClient = internalClient;
        Request = request;
    }

    public RequestMessage Request { get; }

    public async Task<BatchResponse> ExecuteAsync(CancellationToken cancellationToken = default)
    {
        return await _internalClient.SendAsync<BatchResponse>(Request, cancellationToken);
    }

    public async Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default)
    {
        return await _internalClient.SendRawAsync(Request, cancellationToken);
    }
}
