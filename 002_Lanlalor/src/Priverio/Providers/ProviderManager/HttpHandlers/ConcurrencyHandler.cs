/*
 * Limits how many HTTP calls run at once: it takes a slot from the shared scheduler, passes the
 * request down the chain and returns the slot afterwards. The request is raced against a delay
 * that ends only on cancellation, so a cancelled token stops the wait at once.
 */
using Lanlalor.Providers.Types;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Priverio.Providers.ProviderManager.HttpHandlers;
public class ConcurrencyHandler : DelegatingHandler
{
    private readonly ILogger _logger;
    private readonly IHttpRequestScheduler _httpRequestScheduler;

    public ConcurrencyHandler(ILogger logger, IHttpRequestScheduler httpRequestScheduler)
    {
        _logger = logger;
        _httpRequestScheduler = httpRequestScheduler;
    }

    protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
    {
        await _httpRequestScheduler.FillSlot(cancellationToken);
        // The slot is taken before the try, so a FillSlot that fails or is cancelled never
        // releases a slot it did not get.
        try
        {
            var requestTask = base.SendAsync(request, cancellationToken);
            var completedTask = await Task.WhenAny(requestTask, Task.Delay(-1, cancellationToken));
            if (completedTask.IsFaulted && !completedTask.IsCanceled)
                throw completedTask.Exception!.InnerException ?? completedTask.Exception;
            if (completedTask.IsCanceled)
                throw new TaskCanceledException();
            return await requestTask;
        }
        finally
        {
            _httpRequestScheduler.ReleaseSlot();
        }
    }
}
