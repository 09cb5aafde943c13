/*
 * Wraps an AutoResetEvent behind IWaitHandle, forwarding both waits, Set and Dispose unchanged.
 */
using System;
using System.Threading;
using PRIVERIO.Client.CommonServices.Interfaces;

namespace PRIVERIO.Client.DomainModel.Models
{
    public class AutoResetEventWaitHandle : IWaitHandle
    {
        private readonly AutoResetEvent _autoResetEvent;

        public AutoResetEventWaitHandle()
        {
            // Starts unsignalled, so a WaitOne before any Set blocks; each Set releases one waiter
            // and the event then resets itself.
            _autoResetEvent = new AutoResetEvent(false);
        }

        public bool WaitOne(TimeSpan timeout)
        {
            return _autoResetEvent.WaitOne(timeout);
        }

        public bool WaitOne()
        {
            return _autoResetEvent.WaitOne();
        }

        public void Set()
        {
            _autoResetEvent.Set();
        }

        public void Dispose()
        {
            _autoResetEvent.Dispose();
        }
    }
}
