/*
 * Writes a text dump of each request and response to the HTTP trace log when the logger allows
 * HTTP tracing; otherwise calls pass straight through. Each traced call gets a new GUID, which is
 * first logged with the URI and then used as the key of the dump. The dump holds the request line,
 * host, headers, content headers and body, then the response status line, headers and body.
 * Authorization values are masked. Bodies are written only for JSON or XML content; other bodies
 * show their declared length.
 */
using Lanlalor.Providers.Types;
using System.Net;
using System.Net.Http.Headers;

namespace Priverio.Providers.ProviderManager.HttpHandlers;

public class TraceHandler : DelegatingHandler
{
    private readonly ILogger _logger;

    private readonly HashSet<string> headersToProtect = new()
    {
        "Authorization"
    };

    private readonly HashSet<String> mimeTypesToLog = new()
    {
        "application/json",
        "application/xml"
    };

    public TraceHandler(ILogger logger)
    {
        _logger = logger;
    }

    protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
    {
        // Make sure to initialize the HTTP tracing instruments only when HTTP trace is enabled
        if (_logger.IsHttpTraceAllowed() == false)
        {
            return await base.SendAsync(request, cancellationToken);
        }

        var eventId = Guid.NewGuid();

        _logger.Trace(new CloudDriveContext(), $"Generate HTTP trace event {eventId} for {request.RequestUri!.AbsoluteUri}");

        HttpResponseMessage? response = null;

        try
        {
            response = await base.SendAsync(request, cancellationToken);
        }
        finally
        {
            // Runs in finally so a failed call is still traced; the response is then null and
            // shows as NO RESPONSE.
            await WriteTraceAsync(eventId, request, response);
        }

        return response;
    }

    private async Task WriteTraceAsync(Guid eventId, HttpRequestMessage request, HttpResponseMessage? response)
    {
        var trace = "";
        trace += await SerializeRequestAsync(request);
        // The request part and the response part are separated by a blank line.
        trace += "\n\n";
        trace += await SerializeResponseAsync(response);
        _logger.HttpTrace(eventId.ToString(), trace);
    }

    private async Task<string> SerializeRequestAsync(HttpRequestMessage request)
    {
        var trace = "";
        trace += request.Method.ToString().ToUpper() + " " + request.RequestUri!.AbsoluteUri + "\n";
        trace += "Host: " + request.RequestUri.Host + "\n";
        trace += LogHeaders(request.Headers);
        trace += LogHeaders(request.Content?.Headers);
        trace += "\n";
        trace += await LogContentAsync(request.Content);
        return trace;
    }

    private async Task<string> SerializeResponseAsync(HttpResponseMessage? response)
    {
        if (response == null)
        {
            return "NO RESPONSE\n";
        }

        var trace = "";
        // Produces a status line such as "HTTP/1.1 404 NotFound": the numeric code followed by the
        // enum name.
        trace += "HTTP/" + response.Version + " " + (int)response.StatusCode + " " + response.StatusCode + "\n";
        trace += LogHeaders(response.Headers);
        trace += LogHeaders(response.Content?.Headers);
        trace += "\n";
        trace += await LogContentAsync(response.Content);
        return trace;
    }

    private string LogHeaders(HttpHeaders? headers)
    {
        if (headers == null)
        {
            return "";
        }

        string result = "";

        foreach (KeyValuePair<string, IEnumerable<string>> header in headers)
        {
            string headerName = header.Key;
            // A header with several values has them joined with ";", so two Accept values become
            // "a;b". Masking then replaces the whole joined value.
            string headerValue = string.Join(";", (header.Value.ToArray()));
            if (headersToProtect.Contains(headerName))
            {
                headerValue = "*******";
            }
            result += headerName + ": " + headerValue + "\n";
        }

        return result;
    }

    private async Task<string> LogContentAsync(HttpContent content)
    {
        string trace = "";
        // A declared length of 0 means no body. An unknown (null) length is not 0, so it goes on
        // to the content-type check.
        if (content == null || content.Headers.ContentLength == 0)
        {
            trace += "NO BODY";
        }
        else
        {
            if (ContentTypeToLog(content.Headers.ContentType))
            {
                trace += await content.ReadAsStringAsync();

            }
            else
            {
                trace += $"BODY {content.Headers.ContentLength} bytes";
            }
        }
        return trace;
    }

    private bool ContentTypeToLog(MediaTypeHeaderValue? header)
    {
        if (header == null)
        {
            return false;
        }

        // Only the media type is compared, so parameters do not matter: "application/json;
        // charset=utf-8" is logged, while "text/plain" is not.
        return mimeTypesToLog.Contains(header.MediaType!);
    }
}
