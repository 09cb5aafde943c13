using Lanlalor.Providers.Types.Models;
using System.Threading;
using System.Threading.Tasks;

namespace Priverio.Providers.ProviderManager.HttpHandlers;
public class HttpRequestScheduler : IHttpRequestScheduler
{
    private readonly ResiliencySettings _resiliencySettings;
    private readonly SemaphoreSlim _semaphore;
    private readonly SemaphoreSlim _fillGate = new(1, 1);
    private readonly bool _isEnabled;
    public HttpRequestScheduler(ResiliencySettings resiliencySettings)
    {
        _resiliencySettings = resiliencySettings;
        // An APIMaxConcurrency of -1 turns limiting off. No semaphore is then created, and
        // FillSlot and ReleaseSlot return at once.
        _isEnabled = _resiliencySettings.APIMaxConcurrency != -1;
        if (_isEnabled)
        {
            // Initial and maximum counts are equal, so a release without a matching fill throws
            // instead of raising the limit.
            _semaphore = new SemaphoreSlim(resiliencySettings.APIMaxConcurrency, resiliencySettings.APIMaxConcurrency);
        }
    }

    public async ValueTask FillSlot(CancellationToken cancellationToken)
    {
        if (!_isEnabled)
            return;

        var pauseBeforeRequest = false;

        // Locking until all the available slots are filled.
        // This should help a bit in cases where the concurrency value is set to a low value and multiple threads are trying to acquire a slot in asynchronous manner.
        // In the Polly retry policy, the requests are sent asynchronously last. In some cases where the overall load is small the concurrency slots are not utilized efficiently.
        await _fillGate.WaitAsync(cancellationToken);
        try
        {
            // Apply a small pause if no slots were available
            pauseBeforeRequest = _semaphore.CurrentCount == 0;
            await _semaphore.WaitAsync(cancellationToken);
        }
        finally
        {
            _fillGate.Release();
        }

        // Wait for cooldown time
        if (pauseBeforeRequest)
        {
            try
            {
                await Task.Delay(_resiliencySettings.APIConcurrencyDelay, cancellationToken);
            }
            catch (OperationCanceledException)
            {
                // Callers release only after FillSlot returns, so the slot taken above is given
                // back here before rethrowing.
                _semaphore.Release();
                throw;
            }
        }
    }

    public void ReleaseSlot()
    {
        if (!_isEnabled)
            return;

        _semaphore.Release();
    }
}
