/*
 * Wraps a provider so that each operation first gets a scheduler slot, then runs, and any failure
 * is turned into a ProviderException that carries the operation context. Authentication and
 * connection failures are also reported back to the provider before the rethrow, and a slot that
 * was obtained is always returned.
 */
using Priverio.Providers.ProviderManager.Caching;
using Lanlalor.Providers.Types;
using Lanlalor.Providers.Common.Interfaces;
using Lanlalor.Providers.Common.Results;
using Lanlalor.Providers.Types.Exceptions;

namespace Lanlalor.Priverio.Providers;

public class ManagedProvider
{
    private readonly IProvider _instance;
    private readonly ILogger _log;
    private readonly IProviderManagerScheduler _scheduler;

    public string ApplicationId => _instance.ApplicationId;
    public IProvider Provider => _instance;

    public ManagedProvider(IProvider provider, ILogger logger, IProviderManagerScheduler scheduler)
    {
        _instance = provider;
        _log = logger;
        _scheduler = scheduler;
    }

    /// <summary>
    /// Returns whatever the action returns; every path that lacks an action result throws instead.
    /// </summary>
    public async Task<T> ExecuteProviderTask<T>(Func<IProvider, Task<T>> action, CloudDriveContext cloudDriveContext, ProviderOperationContext operationContext) where T : IProviderResult, new()
    {
        var commitResult = default(T);
        ProviderManagerTaskSlot? taskSlot = null;

        try
        {
            // If waiting for a slot throws, taskSlot stays null and the failure is wrapped and
            // rethrown like an action failure.
            taskSlot = await _scheduler.WaitSlotForTask(_instance, cloudDriveContext, operationContext);
            commitResult = await action(_instance);
        }
        catch (Exception e)
        {
            // The inner exception is preferred, so a wrapper around the real cause is unwrapped by
            // one level.
            var providerException =
                new ProviderException(e.InnerException ?? e , operationContext);

            _log?.Warning(cloudDriveContext, "Caught exception '{0}': {1} / {2} / {3}", nameof(ExecuteProviderTask), (e.InnerException ?? e).GetType().Name, providerException.Error.Error, providerException.Error.ErrorContext, providerException.OperationContext);
            
            _log?.Trace(cloudDriveContext, "Caught exception stack trace: {0}", nameof(ExecuteProviderTask), e.StackTrace);

            if (providerException.Error.Error == ProviderError.AuthenticationFailed)
            {
                //
                // Indicate authentication error so that provider may request authentication the next time it is required
                //
                _instance.IndicateAuthenticationFailure();
            }
            else if(providerException.Error.Error == ProviderError.ConnectionFailed)
            {
                //
                // Indicate network error
                //
                _instance.IndicateNetworkError();
            }

            throw providerException;
        }
        finally
        {
            // The guard ensures FinishTask is only called for a slot that was actually granted.
            if (taskSlot is not null)
                _scheduler.FinishTask(taskSlot);
        }

        return commitResult!;
    }
}
