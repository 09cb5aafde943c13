/*
 * Describes a cancellable background watch over one registry key, polled at an interval. The watch
 * keeps a starting value and a latest value, and it reports changes through an event whose
 * argument type is fixed by TArg.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace PRIVERIO.Client.CommonServices.Interfaces
{
    public interface IBackgroundRegistryWatchEnvelope<TArg> where TArg : EventArgs
    {
        string RegKeyToWatch { get; }
        string InitialValue { get; }
        string NewValue { get; set; }
        TimeSpan PollingIntervalTimespan { get; }
        bool IsRunning { get; }
        event EventHandler RunStoppedHandler;
        event EventHandler<TArg> RegKeyChangedHandler;
        Task Run(CancellationToken cancellationToken);
        bool BreakOnFirstChange { get; } 
    }
}
