/*
 * Checks how ResponseExceptionHandler turns HTTP responses and network failures into Lanlalor
 * exception types. It also checks which of those IsOfflineFallbackException treats as offline.
 * Response builds a message with a problem+json body for a given status. Each test passes it to
 * EnsureSuccessOrThrowAsync and checks the thrown type, status code, message or Retry-After delay.
 * The network test calls a closed loopback port, and the last theory creates exceptions through
 * LanlalorExceptionFactory.CreateFromResponse without any HTTP call.
 */
using System.Net;
using System.Net.Http.Headers;
using System.Net.Sockets;
using System.Text;
using Renrolor.Platform.Exceptions;
using Renrolor.Platform.Exceptions.Client;
using Renrolor.Platform.Exceptions.Client.BadRequest;
using Renrolor.Platform.Exceptions.Client.BadRequest.Configuration;
using Renrolor.Platform.Exceptions.Client.BadRequest.License;
using Renrolor.Platform.Exceptions.Client.BadRequest.Msal;
using Renrolor.Platform.Exceptions.Client.UnprocessableContent;
using Renrolor.Platform.Exceptions.Server;

namespace RenrolorPlatformExceptions.Tests;

public class ResponseExceptionHandlerTests
{
    /// <summary>
    /// A null json gives an empty body, as in the 429 and 504 cases, so those mappings must work
    /// from the status alone.
    /// </summary>
    private static HttpResponseMessage Response(HttpStatusCode status, string? json = null) => new(status)
    {
        Content = new StringContent(json ?? "", Encoding.UTF8, "application/problem+json")
    };

    [Fact]
    public async Task LicenceProblemOn400GivesLicenceException()
    {
        using var response = Response(HttpStatusCode.BadRequest,
            """{"type":"about:blank","title":"Bad Request","status":400,"detail":"The licence has expired.","errorCode":1291,"errorReason":"License_Expired"}""");

        var ex = await Assert.ThrowsAsync<LanlalorLicenseExpiredException>(() => ResponseExceptionHandler.EnsureSuccessOrThrowAsync(response));

        // The expired-licence type is also an invalid-licence exception, so catching the broader
        // type covers it.
        Assert.IsAssignableFrom<LanlalorInvalidLicenseException>(ex);
        Assert.Equal(400, ex.StatusCode);
        Assert.Equal("The licence has expired.", ex.Message);
        // Licence errors must not count as offline fallback.
        Assert.False(ex.IsOfflineFallbackException());
    }

    /// <summary>
    /// The errorCode is given as a number and as the string "1001", and both must map. Code 1291
    /// with an unknown or lowercase reason expects the general invalid-licence type. An unknown
    /// code or a non-JSON body falls back to LanlalorBadRequestException. The same 1291 under 422
    /// gives the general unprocessable type, so codes are read per status.
    /// </summary>
    [Theory]
    [InlineData(400, """{"errorCode":1291,"errorReason":"Something_Else"}""", typeof(LanlalorInvalidLicenseException))]
    [InlineData(400, """{"errorCode":1291,"errorReason":"tenancy_mismatch"}""", typeof(LanlalorInvalidLicenseException))]
    [InlineData(400, """{"errorCode":1292,"errorReason":"Multiple_Azure_Tenants_Found"}""", typeof(LanlalorMultipleAzureAdTenantsException))]
    [InlineData(400, """{"errorCode":1100,"errorReason":"MSAL_Token_Expired"}""", typeof(LanlalorTokenExpiredException))]
    [InlineData(400, """{"errorCode":"1001","detail":"off"}""", typeof(LanlalorFeatureDisabledException))]
    [InlineData(400, """{"errorCode":1999,"detail":"x"}""", typeof(LanlalorBadRequestException))]
    [InlineData(400, "not json", typeof(LanlalorBadRequestException))]
    [InlineData(422, """{"errorCode":1603,"detail":"locked"}""", typeof(LanlalorUserLockedException))]
    [InlineData(422, """{"errorCode":1291,"errorReason":"License_Expired"}""", typeof(LanlalorUnprocessableContentException))]
    [InlineData(401, """{"detail":"x"}""", typeof(LanlalorUnauthorizedException))]
    [InlineData(500, """{"detail":"boom"}""", typeof(LanlalorInternalServerErrorException))]
    [InlineData(504, null, typeof(LanlalorServiceUnavailableException))]
    public async Task StatusAndProblemMapToTheirExceptionType(int status, string? json, Type expected)
    {
        using var response = Response((HttpStatusCode)status, json);

        var ex = await Assert.ThrowsAnyAsync<LanlalorException>(() => ResponseExceptionHandler.EnsureSuccessOrThrowAsync(response));

        // This is an exact type match, so a more derived type would fail the row.
        Assert.Equal(expected, ex.GetType());
        Assert.Equal(status, ex.StatusCode);
    }

    [Fact]
    public async Task TooManyRequestsCarriesRetryAfterDelay()
    {
        using var response = Response(HttpStatusCode.TooManyRequests);
        // Retry-After is sent as a 30-second delta and must come back as a 30-second TimeSpan.
        response.Headers.RetryAfter = new RetryConditionHeaderValue(TimeSpan.FromSeconds(30));

        var ex = await Assert.ThrowsAsync<LanlalorTooManyRequestsException>(() => ResponseExceptionHandler.EnsureSuccessOrThrowAsync(response));

        Assert.Equal(TimeSpan.FromSeconds(30), ex.RetryAfter);
        Assert.Equal(429, ex.StatusCode);
    }

    [Fact]
    public async Task RefusedConnectionIsNetworkErrorAndOfflineFallback()
    {
        // A port that was just free and is now closed: the connection is refused on 127.0.0.1.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        // Starting and stopping a listener on port 0 frees a port the OS chose. Nothing listens
        // there afterwards, so the connect is refused.
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();

        // The timeout keeps the test bounded if the connect is not refused at once.
        using var client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        var ex = await Assert.ThrowsAsync<LanlalorNetworkException>(() =>
            ResponseExceptionHandler.ExecuteWithNetworkHandlingAsync(() => client.GetAsync($"http://127.0.0.1:{port}/")));

        // The original HttpRequestException stays reachable on the network exception.
        Assert.IsType<HttpRequestException>(ex.UnderlyingNetworkException);
        Assert.True(ex.IsOfflineFallbackException());
        // The check must still report offline through an AggregateException wrapper.
        Assert.True(new AggregateException(ex).IsOfflineFallbackException());
    }

    [Theory]
    [InlineData(503, true)]
    [InlineData(408, true)]
    [InlineData(500, false)]
    [InlineData(404, false)]
    public void OfflineFallbackFollowsStatusOfResponseExceptions(int status, bool offline)
    {
        // Only a status is given. 503 and 408 are expected to be offline, and 500 and 404 not.
        var ex = LanlalorExceptionFactory.CreateFromResponse(status);

        Assert.Equal(offline, ex.IsOfflineFallbackException());
        // Wrapped as the inner exception of another exception, the result must stay the same.
        Assert.Equal(offline, new InvalidOperationException("wrapped", ex).IsOfflineFallbackException());
    }
}
