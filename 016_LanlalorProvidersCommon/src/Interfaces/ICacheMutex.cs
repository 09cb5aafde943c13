/*
 * Declares a lock: Initialize, a timed WaitOne that reports success, and Release.
 */
using System;

namespace Lanlalor.Providers.Common.Interfaces
{
    public interface ICacheMutex
    {
        void Initialize();
        bool WaitOne(TimeSpan timeout);
        void Release();
    }
}
