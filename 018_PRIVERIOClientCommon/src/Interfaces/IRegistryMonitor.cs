/*
 * Declares a startable, stoppable, disposable watcher that raises RegChanged as a plain
 * EventHandler.
 */
using System;

namespace PRIVERIO.Client.Common.Interfaces
{
    public interface IRegistryMonitor : IDisposable
    {
        event EventHandler RegChanged;
        void Start();
        void Stop();
    }
}
