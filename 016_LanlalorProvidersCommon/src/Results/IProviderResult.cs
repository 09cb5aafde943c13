/*
 * Declares a provider result that carries an optional ProviderException set through SetException.
 */
using Lanlalor.Providers.Types.Exceptions;

namespace Lanlalor.Providers.Common.Results
{
    public interface IProviderResult
    {
        ProviderException? Exception { get; }

        void SetException(ProviderException ex);
    }
}
