/*
 * One item's response: its id and HTTP status, plus the body and headers it inherits.
 */
using System;
using System.Text.Json;

namespace BriteNex.Client.Batching;

public record BatchResponseItem(string Id, int Status)
    : BatchItem(Id), IEquatable<BatchResponseItem>
{
    public int Status { get; init; } = Status;
}
