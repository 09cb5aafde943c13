/*
 * Wraps an optional single-slot SemaphoreSlim as a lock, created either by the constructor flag or
 * by a later Initialize call; until then WaitOne reports false and Release does nothing.
 */
using Lanlalor.Providers.Common.Interfaces;
using Lanlalor.Providers.Types;

namespace Lanlalor.Providers.Common.Helpers
{
    public class CacheMutex : ICacheMutex
    {
        private SemaphoreSlim? _semaphore;

        public CacheMutex(bool initialise = false)
        {
            _semaphore = null;
            if (initialise)
            {
                Initialize();
            }
        }

        public void Initialize()
        {
            _semaphore = new SemaphoreSlim(1, 1); // count capacity and lock amount as 1
        }

        public void Release()
        {
            _semaphore?.Release();
        }

        public bool WaitOne(TimeSpan timeout)
        {
            try
            {
                // A true result means the caller holds the slot and must call Release; false
                // covers a timeout, a semaphore not yet created, or a disposed one.
                return _semaphore?.Wait(timeout) ?? false;
            }
            catch(ObjectDisposedException)
            {
                return false;
            }
            catch(Exception)
            {
                return false; // don't crash drive based on this, just return unknown. 
            }
        }
    }
}
