/*
 * Turns a RequestMessage into a BatchRequestItem and gives batch items fluent setters for headers
 * and body. The item takes the caller's integer id as a string, along with the method name and the
 * full request URI. Any HTTP content is deserialized into a JsonElement and stored as the body, so
 * it is embedded as JSON rather than as a string.
 */
using BriteNex.Client.Models;
using BriteNex.OpenApi.Common.Serialization;
using System;
using System.Text.Json;
using System.Threading.Tasks;

namespace BriteNex.Client.Batching;
internal static class BatchRequestExtensions
{
    public static T AddHeader<T>(this T item, string key, string value) where T : BatchItem
    {
        item.Headers[key] = value;
        return item;
    }

    public static async Task<BatchRequestItem> ToBatchRequestItemAsync(this RequestMessage request, int id)
    {
        var url = request.Message.RequestUri?.ToString();

        // A request without a URI has no URL for its batch item, so conversion stops here.
        if (url is null)
        {
            throw new InvalidOperationException("RequestUri is null");
        }

        var batchRequest = new BatchRequestItem(
            id.ToString(),
            request.Message.Method.ToString(),
            url);

        if (request.Message.Content is null)
        {
            return batchRequest;
        }

        var requestBody = await BifrostJsonSerializer.Deserialize<JsonElement>(request.Message.Content);

        return batchRequest.AddBody(requestBody);
    }

    private static T AddBody<T>(this T item, JsonElement value) where T : BatchItem
    {
        item.Body = value;
        return item;
    }
}
