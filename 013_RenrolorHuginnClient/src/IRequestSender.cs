using Renrolor.Huginn.Client.Models;

namespace Renrolor.Huginn.Client;

/// <summary>
/// Exposes the built request, so a sender's request can be added to a batch instead of being sent alone.
/// </summary>
public interface IRequestSender
{
    RequestMessage Request { get; }
}
