using System.Threading.Tasks;
using PRIVERIO.Client.CommonServices.Enums;

namespace PRIVERIO.Client.CommonServices.Interfaces
{
    /// <summary>
    /// Interface for handling Runtime installation.
    /// </summary>
    public interface IRunTimeInstallerService
    {
        /// <summary>
        /// Install dotnet-runtime or app specific runtime, such as windows-app-runtime.
        /// </summary>
        Task InstallRunTimeAsync(RuntimeType type);
    }
}
