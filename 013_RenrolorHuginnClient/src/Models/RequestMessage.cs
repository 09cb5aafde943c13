/*
 * Pairs an HTTP request with a batching flag, and carries a response status code.
 */
namespace Renrolor.Huginn.Client.Models;

public sealed record RequestMessage(HttpRequestMessage Message, bool AllowBatching);

public sealed record ResponseMessage(System.Net.HttpStatusCode StatusCode)
{
}
