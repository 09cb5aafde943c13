/*
 * One request inside a batch: its id, HTTP method name and URL, plus the body and headers it
 * inherits.
 */
using System;

namespace BriteNex.Client.Batching;
public sealed record BatchRequestItem(
    string Id,
    string Method,
    string Url
) : BatchItem(Id), IEquatable<BatchRequestItem>
{
    public string Method { get; init; } = Method;
    public string Url { get; init; } = Url;
}
