/*
 * Turns the queued requests into BatchRequestItem entries, each with its method, URL and JSON
 * body, wraps them in one BatchRequest and sends it through IInternalClient, reading the reply as
 * a ResponseMessage. AddRequest returns the binder so calls can be chained, and an empty binder
 * still sends a batch with no items.
 */
using System.Text.Json;
using BriteNex.OpenApi.Common.Serialization;
using Renrolor.Huginn.Client.Models;

namespace Renrolor.Huginn.Client.Batching;

/// <summary>
/// Collects requests and sends them together as one POST to the batch route.
/// </summary>
public class BatchRequestBinder
{
    private const string BatchRoutePattern = "/$batch";

    private readonly IInternalClient _internalClient;
    private readonly List<RequestMessage> _requests = new();

    public BatchRequestBinder(IInternalClient internalClient)
    {
        _internalClient = internalClient;
    }

    public BatchRequestBinder AddRequest(RequestMessage request)
    {
        // A request that does not allow batching is refused at once, before it joins the list.
        if (!request.AllowBatching)
        {
            throw new InvalidOperationException("Batching is disabled");
        }

        _requests.Add(request);

        return this;
    }

    /// <summary>
    /// Each item's ID is its position in the binder, from "0" upward.
    /// </summary>
    public async Task<ResponseMessage> ExecuteAsync(CancellationToken cancellationToken = default)
    {
        var items = new BatchRequestItem[_requests.Count];

        for (int i = 0; i < _requests.Count; i++)
        {
            var message = _requests[i].Message;
            // A request without a URI stops the whole execute before anything is sent.
            var url = message.RequestUri?.ToString() ?? throw new InvalidOperationException("RequestUri is null");

            // The content is read back as a JsonElement so the item holds the body as parsed JSON;
            // no content gives a null body.
            JsonElement? body = message.Content is null
                ? null
                : await BifrostJsonSerializer.Deserialize<JsonElement>(message.Content, cancellationToken);

            items[i] = new BatchRequestItem(i.ToString(), message.Method.ToString(), url, body);
        }

        var request = InternalHuginnClient.CreateRequest(HttpMethod.Post, BatchRoutePattern, string.Empty, true, new BatchRequest(items), "application/json");

        return await _internalClient.SendAsync<ResponseMessage>(request, cancellationToken);
    }
}
