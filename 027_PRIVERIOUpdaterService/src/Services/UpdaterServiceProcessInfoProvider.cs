/*
 * Finds the running service's executable path, preferring Environment.ProcessPath and falling back
 * to the current process's main module, and returns null when neither yields a path.
 */
using PRIVERIO.Updater.Service.Contracts;

namespace PRIVERIO.Updater.Service.Services;

public sealed class UpdaterServiceProcessInfoProvider : IUpdaterServiceProcessInfoProvider
{
    public string? GetCurrentExecutablePath()
    {
        if (!string.IsNullOrWhiteSpace(Environment.ProcessPath))
        {
            return Environment.ProcessPath;
        }

        try
        {
            return System.Diagnostics.Process.GetCurrentProcess().MainModule?.FileName;
        }
        catch
        {
            return null;
        }
    }
}
