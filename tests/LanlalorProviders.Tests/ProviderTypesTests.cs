/*
 * Tests provider types against real HTTP traffic and hand-built responses. FileDownloader runs
 * against a local HttpListener that redirects the item URL to a storage URL and breaks the first
 * ranged response partway. ProviderException is built from responses to check how statuses map to
 * errors, and Logger is given a message that contains braces. GetFreePort finds a loopback port
 * for the listener.
 */
using System.Net;
using System.Net.Http.Headers;
using System.Net.Sockets;
using Lanlalor.Providers.Types;
using Lanlalor.Providers.Types.Exceptions;
using Lanlalor.Providers.Types.Models;
using Lanlalor.Providers.Types.Streams;
using Microsoft.Extensions.Caching.Memory;

namespace LanlalorProviders.Tests;

public class ProviderTypesTests
{
    [Fact]
    public async Task FileDownloader_ResumesChunkedDownloadFromWhereTheConnectionBroke()
    {
        // Three MiB of bytes cycling through 0 to 250; since 251 does not divide the chunk sizes,
        // a chunk written at the wrong offset changes the file.
        var content = Enumerable.Range(0, 3 * 1024 * 1024).Select(i => (byte)(i % 251)).ToArray();
        var port = GetFreePort();
        var prefix = $"http://127.0.0.1:{port}/";
        // Start offset of every ranged request the server receives.
        var rangeStarts = new List<long>();
        using var listener = new HttpListener();
        listener.Prefixes.Add(prefix);
        listener.Start();
        var server = Task.Run(async () =>
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = await listener.GetContextAsync(); } catch { return; }
                var response = context.Response;
                // Redirects are answered here; the client below has AllowAutoRedirect off, so
                // FileDownloader follows the 302 itself.
                if (context.Request.Url!.AbsolutePath == "/items/1/content")
                {
                    // The item URL redirects to the storage URL, as the service does.
                    response.StatusCode = (int)HttpStatusCode.Found;
                    response.RedirectLocation = prefix + "blob/1";
                    response.Close();
                    continue;
                }

                // Reads the start of the first range in the Range header; a range without a start
                // counts as 0.
                var start = RangeHeaderValue.Parse(context.Request.Headers["Range"]!).Ranges.First().From ?? 0;
                rangeStarts.Add(start);
                response.StatusCode = (int)HttpStatusCode.PartialContent;
                // The reply always runs from start to the last byte, e.g. bytes
                // 1048576-3145727/3145728 for a resume at one MiB.
                response.Headers["Content-Range"] = $"bytes {start}-{content.Length - 1}/{content.Length}";
                response.ContentLength64 = content.Length - start;
                if (rangeStarts.Count == 1)
                {
                    // First attempt: send one megabyte, then drop the connection.
                    await response.OutputStream.WriteAsync(content.AsMemory(0, 1024 * 1024));
                    await response.OutputStream.FlushAsync();
                    // The pause lets the client receive the first megabyte before the abort resets
                    // the connection.
                    await Task.Delay(200);
                    response.Abort();
                    continue;
                }
                // Later attempts send the rest from the requested offset and close normally.
                await response.OutputStream.WriteAsync(content.AsMemory((int)start));
                response.Close();
            }
        });

        var destination = Path.Combine(Path.GetTempPath(), $"prov-download-{Guid.NewGuid():N}.bin");
        try
        {
            var settings = new ResiliencySettings();
            settings.Initialise(3, TimeSpan.Zero, TimeSpan.Zero, 1, 1, TimeSpan.FromSeconds(30), -1, TimeSpan.Zero);
            var downloader = new FileDownloader(ProviderCommonTests.CreateLogger(), settings);
            // Automatic redirects are off in this handler.
            using var httpClient = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false });
            var wrapper = new HttpClientWrapper(httpClient, new MemoryCache(new MemoryCacheOptions()), CancellationToken.None);
            var progress = new List<long>();

            // The expected length and a quoted tag are passed with the URL, and progress.Add
            // records each reported byte count.
            var result = await downloader.Download(new CloudDriveContext { ApplicationId = "app-1", RootUrl = prefix },
                wrapper, prefix + "items/1/content", destination, "\"ctag-1\"", content.Length, progress.Add)
                .WaitAsync(TimeSpan.FromSeconds(60));

            Assert.Equal(ProviderError.Success, result.Error);
            Assert.Equal(content, File.ReadAllBytes(destination));
            // Exactly two ranged requests: the first from 0, and the resume from an offset between
            // 1 and one MiB, depending on how much arrived before the abort.
            Assert.Equal(2, rangeStarts.Count);
            Assert.Equal(0, rangeStarts[0]);
            Assert.InRange(rangeStarts[1], 1, 1024 * 1024);
            // The last progress report equals the full length.
            Assert.Equal(content.Length, progress.Last());
        }
        finally
        {
            listener.Stop();
            await server;
            File.Delete(destination);
        }
    }

    [Theory]
    [InlineData(HttpStatusCode.TooManyRequests, ProviderError.Retry, 7)]
    [InlineData(HttpStatusCode.NotFound, ProviderError.NotFound, 0)]
    [InlineData(HttpStatusCode.Unauthorized, ProviderError.AuthenticationFailed, 0)]
    public void ProviderException_MapsHttpStatusToProviderError(HttpStatusCode status, ProviderError expected, int retrySeconds)
    {
        var response = new HttpResponseMessage(status)
        {
            RequestMessage = new HttpRequestMessage(HttpMethod.Get, "https://graph.example/v1.0/me/drive"),
            Content = new StringContent("{\"error\":{\"code\":\"x\"}}"),
        };
        // Retry-After is 7 seconds in every case, yet only the 429 case maps it to
        // RetryIntervalSecs; the others report 0.
        response.Headers.RetryAfter = new RetryConditionHeaderValue(TimeSpan.FromSeconds(7));

        var exception = new ProviderException(response);

        Assert.Equal(expected, exception.Error.Error);
        Assert.Equal(retrySeconds, exception.Error.RetryIntervalSecs);
        // The status is appended by its enum name, e.g. HTTP_STATUS=NotFound.
        Assert.Contains("HTTP_STATUS=" + status, exception.Error.ErrorContext);
        // Wrapping keeps the mapped error for the caller.
        Assert.Equal(expected, new ProviderException(exception).Error.Error);
    }

    [Fact]
    public void Logger_MessageWithoutFormatArgsIsPassedOnAsItIs()
    {
        var lines = new List<string>();
        var logger = new Logger((_, _, source, message) => lines.Add($"{source}: {message}"), () => false, (_, _) => { });

        // The message contains braces but no format arguments are given, so it must reach the
        // output as it is rather than through string.Format, which would reject {draft}.
        logger.Debug(null, $"Attempt to delete non-empty folder with id 1 ({"{draft}"})", "Delete");
        // This call must also produce a line, giving two in total.
        logger.Trace(null, "Deleting {0}", "report.docx");

        Assert.Equal("Delete: Attempt to delete non-empty folder with id 1 ({draft})", lines[0]);
        Assert.Equal(2, lines.Count);
    }

    /// <summary>
    /// Binding port 0 lets the OS assign a free loopback port; the probe is released so
    /// HttpListener can take it.
    /// </summary>
    private static int GetFreePort()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        var port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }
}
