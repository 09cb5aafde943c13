using System;
using PRIVERIO.Client.CommonServices.CustomEventArgs;

namespace PRIVERIO.Client.CommonServices.Interfaces
{
    /// <summary>
    /// Interface for managing Registry Watch Service which is responsible for monitoring changes
    /// to the windows registry based on a list of <see cref="IBackgroundRegistryWatchEnvelope{RegKeyChangedEventArgs}"/>
    /// </summary>
    public interface IRegistryWatchService : IDisposable
    {
        /// <summary>
        /// Counts the watches that have been queued.
        /// </summary>
        int QueueCount { get; }
        bool IsWatching { get; }

        void Stop();

        void StartIfNeeded();

        /// <summary>
        /// breakOnCancel is passed in here, while the envelope exposes BreakOnFirstChange.
        /// </summary>
        void AddWatch(string keyToWatch, bool breakOnCancel = false);

        event EventHandler<RegKeyChangedEventArgs> RegistryKeyChangedEventHandler;
    }
}
