/*
 * Wraps a provider call's data with an optional exception; success means only that no exception is
 * set, so a result with default Data still counts as successful.
 */
using Lanlalor.Providers.Types.Exceptions;

namespace Lanlalor.Providers.Common.Results;

public class ProviderResult<T> : IProviderResult
{
    public T Data { get; private set; }

    public ProviderException Exception { get; private set; }

    public bool IsSuccess => Exception == null;

    public bool IsFaulted => Exception != null;

    public ProviderResult()
    { }

    public ProviderResult(T data)
    {
        Data = data;
    }

    public void SetException(ProviderException ex)
    {
        Exception = ex;
    }
}
