/*
 * Creates and deletes Microsoft Graph change-notification subscriptions on a drive's root, sending
 * each request through HttpClientWrapper under the subscription telemetry category. The public
 * drive methods delegate to private Subscribe and Unsubscribe. These catch exceptions raised while
 * sending or parsing, log them at debug and trace level with the CloudDriveContext, and return an
 * error response instead of throwing. A successful subscribe returns the subscription id, its
 * expiry as an ISO string and the raw JSON. A failed subscribe is classed by HTTP status, while a
 * failed unsubscribe is reported as persistent.
 */
using System.Net;
using System.Net.Http;
using Lanlalor.Providers.Microsoft365.Models.MSGraph;
using Lanlalor.Providers.Types;
using Lanlalor.Providers.Types.Enums;
using Newtonsoft.Json;

namespace Lanlalor.Providers.Microsoft365.Helpers;

public class SubscriptionHelper
{
    private readonly CloudDriveContext _cloudDriveContext;
    private readonly ILogger _logger;
    private readonly HttpClientWrapper _client;

    public SubscriptionHelper(CloudDriveContext cloudDriveContext, ILogger logger, HttpClientWrapper client)
    {
        _cloudDriveContext = cloudDriveContext;
        _logger = logger;
        _client = client;
    }

    public async Task<SubscribeResponse> SubscribeToDrive(string driveId, string webHookUrl, TimeSpan duration, string clientData)
    {
        // Watches "updated" changes on the drive root; driveId is also returned as the response's
        // ResourceId.
        return await Subscribe(driveId, $"drives/{driveId}/root", "updated", webHookUrl, duration, clientData);
    }

    public async Task<UnsubscribeResponse> UnsubscribeFromDrive(string driveId, string subscriptionId)
    {
        return await Unsubscribe(driveId, subscriptionId);
    }

    private async Task<SubscribeResponse> Subscribe(string resourceId, string resourcePath, string changeType, string webHookUrl, TimeSpan duration, string clientData)
    {
        var relativePath = $"v1.0/subscriptions";
        var requestMsg = new HttpRequestMessage(HttpMethod.Post, relativePath);

        HttpResponseMessage response;
        string jsonString;
        Subscription subscription;
        try
        {
            // The expiry is computed in UTC from the current time plus duration; a value the
            // service refuses comes back as a failed status and is classified by GetErrorStatus.
            var subscriptionRequest = new Models.MSGraph.SubscriptionRequest()
            {
                ClientState = clientData,
                ChangeType = changeType,
                Resource = resourcePath,
                NotificationUrl = webHookUrl,
                ExpirationDateTime = DateTimeOffset.UtcNow + duration
            };
            response = await _client.SendAsJsonAsync(HttpTelemetryCategory.Subscription, requestMsg, subscriptionRequest);

            // A non-success status becomes an HttpRequestException carrying its StatusCode, which
            // the first catch maps through GetErrorStatus.
            response.EnsureSuccessStatusCode();

            jsonString = await response.Content.ReadAsStringAsync();

            subscription = JsonConvert.DeserializeObject<Subscription>(jsonString);
        }
        catch (HttpRequestException httpEx)
        {
            _logger?.Debug(_cloudDriveContext, "Failed to send subscribe: '{0}' {1}", nameof(Subscribe), (httpEx.InnerException ?? httpEx).GetType().Name, httpEx.Message);
            _logger?.Trace(_cloudDriveContext, "Trace stack for subscribe failure: {0}", nameof(Subscribe), httpEx.StackTrace);

            // A failure with no response status, such as a connection error, has a null StatusCode
            // and is reported as persistent.
            return new SubscribeResponse()
            {
                State = SubscriptionState.Error,
                Error = GetErrorStatus(httpEx.StatusCode)
            };
        }
        catch (Exception ex)
        {
            // Any other failure, for example a JSON deserialization error, is reported as
            // persistent.
            _logger?.Debug(_cloudDriveContext, "Failed to send subscribe: '{0}' {1}", nameof(Subscribe), (ex.InnerException ?? ex).GetType().Name, ex.Message);
            _logger?.Trace(_cloudDriveContext, "Trace stack for subscribe failure: {0}", nameof(Subscribe), ex.StackTrace);

            return new SubscribeResponse()
            {
                State = SubscriptionState.Error,
                Error = SubscriptionError.Persistent
            };
        }

        _logger?.Debug(_cloudDriveContext, "Attempted to subscribe '{0}' / '{1}', status code returned was {2}. SubscriptionId={3}",
            nameof(Subscribe), resourceId, resourcePath, response.StatusCode, subscription.Id);

        // ExpiryTime uses the expiration returned by the service, not the one requested.
        return new SubscribeResponse()
        {
            ResourceId = resourceId,
            SubscriptionId = subscription.Id,
            State = SubscriptionState.Subscribed,
            ExpiryTime = DateTimeHelpers.DateTimeToISO(subscription.ExpirationDateTime),
            RawResponse = jsonString
        };
    }

    private async Task<UnsubscribeResponse> Unsubscribe(string resourceId, string subscriptionId)
    {
        var relativePath = $"v1.0/subscriptions/{subscriptionId}";
        var requestMsg = new HttpRequestMessage(HttpMethod.Delete, relativePath);

        HttpResponseMessage response;
        try
        {
            response = await _client.SendAsync(HttpTelemetryCategory.Subscription, requestMsg);

            // Unlike Subscribe, every failure here yields Persistent, whatever the status code.
            response.EnsureSuccessStatusCode();
        }
        catch (Exception ex)
        {
            _logger?.Debug(_cloudDriveContext, "Failed to send unsubscribe: '{0}' {1}", nameof(Unsubscribe), (ex.InnerException ?? ex).GetType().Name, ex.Message);
            _logger?.Trace(_cloudDriveContext, "Trace stack for unsubscribe failure: {0}", nameof(Unsubscribe), ex.StackTrace);

            return new UnsubscribeResponse()
            {
                State = SubscriptionState.Error,
                Error = SubscriptionError.Persistent,
            };
        }

        _logger?.Debug(_cloudDriveContext, "Attempted to unsubscribe '{0}', status code returned was {1}. SubscriptionId={2}",
            nameof(Unsubscribe), resourceId, response.StatusCode, subscriptionId);

        return new UnsubscribeResponse()
        {
            ResourceId = resourceId,
            SubscriptionId = subscriptionId,
            State = SubscriptionState.Unsubscribed,
        };
    }

    private static SubscriptionError GetErrorStatus(HttpStatusCode? statusCode)
    {
        // Examples: 400 maps to Persistent, 403 to Forbidden, and 404, 429 or 503 to Temporary.
        return statusCode switch
        {
            null => SubscriptionError.Persistent,
            HttpStatusCode.BadRequest => SubscriptionError.Persistent,
            HttpStatusCode.Forbidden => SubscriptionError.Forbidden,
            _ => SubscriptionError.Temporary
        };
    }
}
