using BriteNex.Client.Models;
using BriteNex.OpenApi.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace BriteNex.Client.Batching;

/// <summary>
/// Represents a binder for batch requests, providing a mechanism to create and send multiple requests
/// in a single batch operation. This class facilitates the addition of multiple <see cref="RequestMessage"/> instances
/// to a batch and provides a method to obtain a <see cref="BatchRequestSender"/> for executing the batch.
/// </summary>
/// <remarks>
/// The <see cref="BatchRequestBinder"/> class is designed to handle scenarios where multiple API calls
/// need to be sent together as a batch. It uses an internal HTTP client to send the batch request
/// and receive responses for all included items.
/// <para>
/// To use this class, instantiate it with an <see cref="IInternalClient"/>, add requests using the
/// <see cref="AddRequest"/> method, and then retrieve a batch sender using the <see cref="GetRequestSender"/> method.
/// The <see cref="BatchRequestSender"/> can then be used to execute the batch request asynchronously.
/// </para>
/// </remarks>
public class BatchRequestBinder
{
    private IInternalClient _internalClient;
    private const string BatchRoutePattern = "/$batch";

    private readonly List<RequestMessage> _requests;

    public BatchRequestBinder(IInternalClient internalClient)
    {
        _internalClient = internalClient;
        _requests = new List<RequestMessage>();
    }

    /// <summary>
    /// Requests that do not allow batching are rejected here instead of being silently sent alone.
    /// </summary>
    public BatchRequestBinder AddRequest(RequestMessage request)
    {
        if (!request.AllowBatching)
        {
            throw new InvalidOperationException("Batching is disabled");
        }

        _requests.Add(request);

        return this;
    }

    /// <summary>
    /// Each item's ID is its position in the binder, so IDs run from "0" upward without gaps and
    /// are unique within one batch.
    /// </summary>
    public async Task<BatchRequestSender> GetRequestSender()
    {
        var batchRequests = new List<BatchRequestItem>();

        // Items are converted one at a time in insertion order, so the IDs match the order of the
        // added requests.
        for (int i = 0; i < _requests.Count; i++)
        {
            var batchItem = await _requests[i].ToBatchRequestItemAsync(i);
            batchRequests.Add(batchItem);
        }

        // Every added request is wrapped in one POST to the batch route with a JSON body.
        var request = InternalBifrostClient.CreateRequest(
            HttpMethod.Post,
            BatchRoutePattern,
            string.Empty,
            true,
            new BatchRequest(batchRequests.ToArray()),
            "application/json",
            false,
            false);

        // The batch request is built once here; requests added to the binder afterwards are not
        // part of this sender.
        return new BatchRequestSender(_internalClient, request);
    }
}
