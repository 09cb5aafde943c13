/*
 * Declares a capture service that takes an execution session Guid through Initialize and then
 * accepts HAR entries asynchronously.
 */
using BriteNex.Client.Har.Models;
using System;
using System.Threading.Tasks;

namespace BriteNex.Client.Har
{
    using System = global::System;
    /// <summary>
    /// Interface for HAR file capture service
    /// </summary>
    public interface IHarFileCaptureService
    {
        void Initialize(Guid executionSessionId);
        /// <summary>
        /// The cancellation token defaults to none when omitted.
        /// </summary>
        Task AddEntryAsync(HarEntry entry, System.Threading.CancellationToken cancellationToken = default);
    }
}
