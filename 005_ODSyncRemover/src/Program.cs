using ODSyncRemover.Infrastructure;
using ODSyncRemover.Models;
using ODSyncRemover.Services;
using Welteria.ProxyDiscovery;
using WELTERIA.PRIVERIO.Logger;
using WELTERIA.PRIVERIO.RegistryHelper;

namespace ODSyncRemover;

/// <summary>
/// ODSyncRemover [--delete] [--disable-detection] [--log &lt;file&gt;]
/// Without --delete the run only reports what it would remove.
/// </summary>
internal static class Program
{
    private static async Task<int> Main(string[] args)
    {
        var options = new AppOptions(args.Contains("--disable-detection"), args.Contains("--delete"));
        int logIndex = Array.IndexOf(args, "--log");
        var context = new RunnerContext(logIndex >= 0 && logIndex + 1 < args.Length
            ? args[logIndex + 1]
            : Path.Combine(Path.GetTempPath(), "ODSyncRemover.log"));

        if (!OperatingSystem.IsWindows())
        {
            Console.Error.WriteLine("ODSyncRemover runs on Windows only (registry, DPAPI, Cloud Files API).");
            return 1;
        }

        var log = new Log();
        log.AddSink(new LogSinkFile(context.LogFilePath));
        Console.WriteLine($"ODSyncRemover ({(options.DoDelete ? "delete" : "read-only")}), log: {context.LogFilePath}");

        var paths = new AppPaths(Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Microsoft", "OneDrive", "settings", "Business1"));
        var fileSystem = new FileSystemAdapter();
        var registry = new RegistryAdapter();
        var processRunner = new ProcessRunner();
        var clock = new SystemClock();
        var delayer = new Delayer();

        using var sharePointClient = new SharePointHttpClient(new ProxyWrapper(), log);
        var runner = new Runner(
            options,
            paths,
            new AuthClient(new RegistryKeyHelper(log, new RegistryKeyOperations()), fileSystem, log),
            sharePointClient,
            registry,
            fileSystem,
            new IniScopeCleaner(fileSystem, clock, delayer, log),
            new PolicyFileService(fileSystem, paths, log),
            new OneDriveLocatorAdapter(registry, processRunner, fileSystem),
            new OneDriveController(processRunner, fileSystem, clock, delayer, log),
            new SiteProcessor(fileSystem, registry, new MountPointCleaner(fileSystem, new CloudFilesApi(log), log),
                new SyncEngineDatabase(log), paths, log),
            log);

        int exitCode;
        try
        {
            exitCode = await runner.RunAsync();
        }
        catch (Exception ex)
        {
            log.WriteError("ODSyncRemover failed: {0}", null, nameof(Main), ex.ToString());
            exitCode = 1;
        }

        log.Flush();
        log.Dispose();
        Console.WriteLine(exitCode == 0 ? "Done." : "Finished with errors; see the log.");
        return exitCode;
    }
}
