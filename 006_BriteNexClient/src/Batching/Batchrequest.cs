using System;
using System.Collections.Generic;
using System.Net.Http;

namespace BriteNex.Client.Batching;

/// <summary>
/// The body posted to the batch endpoint, holding one item per added request in the order they were
/// added.
/// </summary>
public sealed record BatchRequest(
    BatchRequestItem[] Requests
);

/// <summary>
/// Base class for batch requests and responses.
/// </summary>
public abstract record BatchItem(string Id)
{
    /// <summary>
    /// The ID of the batch item.
    /// </summary>
    public string Id { get; init; } = Id;

    /// <summary>
    /// The body of the batch item (serialized as a JSON object).
    /// </summary>
    public object? Body { get; internal set; }

    /// <summary>
    /// The headers of the batch item.
    /// </summary>
    public Dictionary<string, string> Headers { get; } = new(StringComparer.OrdinalIgnoreCase);
}
