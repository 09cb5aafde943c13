/*
 * Slot gate with a cancellable, awaitable FillSlot and a matching ReleaseSlot.
 */
using Lanlalor.Providers.Types;


namespace Priverio.Providers.ProviderManager.HttpHandlers
{
    public interface IHttpRequestScheduler
    {
        ValueTask FillSlot(CancellationToken cancellationToken);
        void ReleaseSlot();
    }
}
