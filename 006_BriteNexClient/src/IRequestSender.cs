using System;
using BriteNex.Client.Extensions;
using BriteNex.Client.Models;

namespace BriteNex.Client;

/// <summary>
/// SetConsumerSignature is a default interface method, so generated senders only need to expose
/// Request.
/// </summary>
public interface IRequestSender
{
    RequestMessage Request { get; }

    /// <summary>
    /// Sets the consumer signature for this request.
    /// </summary>
    /// <param name="consumerSignature">The consumer signature</param>
    void SetConsumerSignature(string consumerSignature)
    {
        // Rejects an empty signature up front rather than sending a request with a blank value.
        if (string.IsNullOrEmpty(consumerSignature))
        {
            throw new ArgumentException("Consumer signature cannot be null or empty", nameof(consumerSignature));
        }

        Request.Message.SetConsumerSignature(consumerSignature);
    }
}
