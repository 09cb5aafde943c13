/*
 * Pairs a BifrostStatus with a result value; both are fixed at construction and read-only
 * afterwards.
 */
using PRIVERIO.Client.CommonServices.Enums;

namespace PRIVERIO.Client.CommonServices.Models;

public class BifrostResult<T>
{
    public T Result { get; }

    public BifrostStatus ResponseStatus { get; }

    public BifrostResult(BifrostStatus status, T result)
    {
        ResponseStatus = status;
        Result = result;
    }
}
