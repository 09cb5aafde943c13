using System.Text.Json;

namespace Renrolor.Huginn.Client.Batching;

/// <summary>
/// The body posted to the batch endpoint, holding one item per added request in the order they were added.
/// </summary>
public sealed record BatchRequest(BatchRequestItem[] Requests);

/// <summary>
/// One sub-request of a batch, naming its own method and URL; Body is the sub-request's JSON content, if any.
/// </summary>
public sealed record BatchRequestItem(string Id, string Method, string Url, JsonElement? Body);
