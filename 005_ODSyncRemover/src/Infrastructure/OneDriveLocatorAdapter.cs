/*
 * Locates the OneDrive executable by trying sources in a fixed order and returning the first path
 * that exists on disk. It checks the main module of a running OneDrive process, then the App Paths
 * default value for OneDrive.exe. Next comes the OneDrive.exe beside the App Paths entry for
 * OneDrive.App.exe, then a list of standard install folders. Registry reads go through IRegistry
 * and turn exceptions into null, so an unreadable key just moves the search on; null is returned
 * when nothing is found.
 */
using ODSyncRemover.Interfaces;

namespace ODSyncRemover.Infrastructure;

internal sealed class OneDriveLocatorAdapter : IOneDriveLocator
{
    private readonly IRegistry _registry;
    private readonly IProcessRunner _processRunner;
    private readonly IFileSystem _fileSystem;

    public OneDriveLocatorAdapter(
        IRegistry registry,
        IProcessRunner processRunner,
        IFileSystem fileSystem)
    {
        _registry = registry;
        _processRunner = processRunner;
        _fileSystem = fileSystem;
    }

    public string? GetOneDriveEnginePath()
    {
        // Only the first process named OneDrive is inspected, and its path is null when its module
        // cannot be queried.
        var processPath = TryGetRunningOneDrivePath();
        if (!string.IsNullOrWhiteSpace(processPath) && _fileSystem.FileExists(processPath))
        {
            return processPath;
        }

        // App Paths entry for OneDrive.exe.
        var modern = ReadAppPath("OneDrive.exe");
        if (!string.IsNullOrWhiteSpace(modern) && _fileSystem.FileExists(modern))
        {
            return modern;
        }

        // App Paths entry for OneDrive.App.exe; OneDrive.exe is expected beside it.
        var app = ReadAppPath("OneDrive.App.exe");
        if (!string.IsNullOrWhiteSpace(app))
        {
            var dir = Path.GetDirectoryName(app);
            if (!string.IsNullOrWhiteSpace(dir))
            {
                var sibling = Path.Combine(dir, "OneDrive.exe");
                if (_fileSystem.FileExists(sibling))
                {
                    return sibling;
                }
            }
        }

        foreach (var candidate in KnownLocations())
        {
            if (_fileSystem.FileExists(candidate))
            {
                return candidate;
            }
        }

        return null;
    }

    private string? TryGetRunningOneDrivePath()
    {
        var process = _processRunner.GetProcessesByName("OneDrive").FirstOrDefault();
        return process?.TryGetMainModulePath();
    }

    private string? ReadAppPath(string exeName)
    {
        var subKey = $"Software\\Microsoft\\Windows\\CurrentVersion\\App Paths\\{exeName}";
        // Per-user registration is tried before machine-wide, then the 32-bit view; ?? falls
        // through only on null, so a key whose default value is missing or not a string moves to
        // the next location.
        return ReadCurrentUserDefault(subKey)
            ?? ReadLocalMachineDefault(subKey)
            ?? ReadLocalMachineDefault($"Software\\WOW6432Node\\Microsoft\\Windows\\CurrentVersion\\App Paths\\{exeName}");
    }

    private string? ReadCurrentUserDefault(string subKey)
    {
        try
        {
            using var key = _registry.OpenCurrentUser(subKey, writable: false);
            // GetValue(null) reads the key's unnamed default value, where App Paths stores the
            // executable path.
            return key?.GetValue(null) as string;
        }
        catch
        {
            return null;
        }
    }

    private string? ReadLocalMachineDefault(string subKey)
    {
        try
        {
            using var key = _registry.OpenLocalMachine(subKey, writable: false);
            return key?.GetValue(null) as string;
        }
        catch
        {
            return null;
        }
    }

    private static string[] KnownLocations()
    {
        var programFiles = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
        var programFilesX86 = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86);
        var local = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);

        // OneDrive.exe candidates are checked before OneDrive.App.exe ones, and an
        // OneDrive.App.exe found here is returned itself, not its sibling.
        return
        [
            Path.Combine(programFiles, "Microsoft OneDrive", "OneDrive.exe"),
            Path.Combine(programFilesX86, "Microsoft OneDrive", "OneDrive.exe"),
            Path.Combine(local, "Microsoft", "OneDrive", "OneDrive.exe"),
            Path.Combine(programFiles, "Microsoft OneDrive", "OneDrive.App.exe"),
            Path.Combine(programFilesX86, "Microsoft OneDrive", "OneDrive.App.exe"),
            Path.Combine(local, "Microsoft", "OneDrive", "OneDrive.App.exe"),
        ];
    }
}
