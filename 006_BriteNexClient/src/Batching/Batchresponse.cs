/*
 * The set of per-item responses returned for one batch request.
 */
using System.Collections.Generic;

namespace BriteNex.Client.Batching;
public sealed record BatchResponse(
    IEnumerable<BatchResponseItem> Responses
);
