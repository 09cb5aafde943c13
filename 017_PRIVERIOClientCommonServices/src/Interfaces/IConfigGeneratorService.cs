/*
 * Exposes the path of a temporary config file, appends the cleanup policy to that file
 * asynchronously, and removes the file through CleanupConfig.
 */
using System.Threading.Tasks;

namespace PRIVERIO.Client.CommonServices.Interfaces
{
    public interface IConfigGeneratorService
    {
        /// <summary>
        /// Removes config file.
        /// </summary>
        public void CleanupConfig();
        public Task AppendCleanupPolicyToConfigAsync();
        public string GetTempConfigFilePath { get; }
    }
}
