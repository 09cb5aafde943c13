/*
 * Record grouping the service name with the four file paths that a self-update plan carries.
 */
namespace PRIVERIO.Updater.Service.Models
{
    public sealed record SelfUpdatePlan(
        string ServiceName,
        string BootstrapExecutablePath,
        string StagedPayloadPath,
        string CurrentServiceExecutablePath,
        string StateFilePath
    );
}
