/*
 * Mirrors the wait, timed wait, set and dispose calls of an event wait handle.
 */
using System;

namespace PRIVERIO.Client.DomainModel.Models
{
    public interface IWaitHandle
    {
        bool WaitOne();
        bool WaitOne(TimeSpan timeout);
        void Set();
        void Dispose();
    }
}
