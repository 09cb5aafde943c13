/*
 * Holds a managed provider together with the operation context and ProviderError status of one
 * operation. All three values are set once in the constructor and are only read afterwards.
 */
using Lanlalor.Priverio.Providers;
using Lanlalor.Providers.Types;

namespace Priverio.Providers.ProviderManager.Models;

public class ManagedProviderOperation
{
    public ManagedProvider Provider { get; }
    public ProviderOperationContext Context { get; }
    public ProviderError Status { get; }

    public ManagedProviderOperation(ManagedProvider provider, ProviderOperationContext context, ProviderError status)
    {
        (Provider, Context, Status) = (provider, context, status);
    }
}
