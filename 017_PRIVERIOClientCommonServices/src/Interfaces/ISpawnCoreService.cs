using System.Threading.Tasks;

namespace PRIVERIO.Client.CommonServices.Interfaces
{
    /// <summary>
    /// Starts and stops the core process and reports its exit code and gRPC host.
    /// </summary>
    public interface ISpawnCoreService
    {
        /// <summary>
        /// The argument is the exit code of the core process.
        /// </summary>
        event EventHandler<int> OnCoreExit;
        event EventHandler<string> OnGrpcHostDetected;
        event EventHandler OnDevelopmentMode;

        Task Start();

        Task Stop();

        bool IsRunning();
        bool IsDevelopmentMode();

        /// <summary>
        /// Try to get processId, startTime, and program data path of the running PRIVERIO.Core,
        /// or null if not running.
        /// </summary>
        /// <returns></returns>
        CoreProcessInfo TryGetPriverioCoreHostInfo();
    }
}
