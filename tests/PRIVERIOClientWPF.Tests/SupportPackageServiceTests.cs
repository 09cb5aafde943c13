/*
 * Runs the support package job end to end against a throwaway folder tree. Build wires the service
 * to the real artifact scanners, with every path under the temp root, plus a registry reader that
 * names the dump folder, a dialog that answers with a fixed choice, and a launcher that only
 * records calls. Each test writes input files with Write and calls Create once. It then checks
 * what the dialog was offered, what the zip holds, which events fired and whether Explorer was
 * asked to open. The root lives for one test instance and is removed by Dispose.
 */
using System.IO.Compression;
using Microsoft.Extensions.Options;
using Microsoft.Win32;
using PRIVERIO.Client.Common.Interfaces;
using PRIVERIO.Client.WPF.Services;
using PRIVERIO.Client.WPF.Services.Interfaces;
using PRIVERIO.Client.WPF.Services.Models;
using PRIVERIO.Client.WPF.Services.Options;
using WELTERIA.PRIVERIO.Logger;
using WELTERIA.PRIVERIO.RegistryHelper;

namespace PRIVERIOClientWPF.Tests;

/// <summary>
/// The support package job as DiagnosticService starts it: SupportPackageService with the real
/// artifact scanners over a temp folder tree. The dialog, Explorer, the folder layout and the
/// Windows Error Reporting registry keys are the machine's side and are given here.
/// </summary>
public sealed class SupportPackageServiceTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance for each test, so each test gets its own uniquely named folder.
    /// Every file the service touches, the zip included, sits under it so Dispose can remove
    /// everything.
    /// </summary>
    private readonly string _root = Directory.CreateTempSubdirectory("wpf-support-").FullName;

    /// <summary>
    /// Maps each folder the scanners read (logs, shared logs, dumps, database, cache) to a fixed
    /// subfolder of the root. The init and registry-write members do nothing and report success.
    /// </summary>
    private sealed class Paths(string root) : IApplicationPaths
    {
        public Guid ExternalUserId => Guid.Empty;
        public string BaseDataDirectoryPath => root;
        public string CrashDumpDirectoryPath => Path.Combine(root, "dumps");
        public string LogDirectoryPath => Path.Combine(root, "logs");
        public string SharedLogDirectoryPath => Path.Combine(root, "sharedlogs");
        public string SharedCacheDirectoryPath => string.Empty;
        public string AuthCachePath => string.Empty;
        public string BifrostCachePath => string.Empty;
        public string UserDataDirectoryPath => root;
        public string UserDatabaseDirectoryPath => Path.Combine(root, "db");
        public string UserContentCacheDirectoryPath => Path.Combine(root, "cache");
        public string UserCoAuthDirectoryPath => string.Empty;
        public string UserGrpcDirectoryPath => string.Empty;
        public string UserVDIRootDirectoryPath => string.Empty;
        public string UserSharedCacheDirectoryPath => string.Empty;
        public string UserProviderCacheDirectoryPath => string.Empty;
        public string AccessibleAuthData => string.Empty;
        public bool BasePathIsFromRegistry => false;
        public bool CacheBasePathIsFromRegistry => false;
        public void InitBasePaths() { }
        public void InitUserScopedPaths(Guid externalId) { }
        public bool WriteSessionDirectoryPathsToRegistry() => true;
        public bool ClearSessionDirectoryPathsFromRegistry() => true;
    }

    /// <summary>HKLM\...\Windows Error Reporting\LocalDumps with one app key pointing at the dump folder.</summary>
    private sealed class WerRegistry(string dumpFolder) : IRegistryKeyOperations
    {
        private const string LocalDumps = @"SOFTWARE\Microsoft\Windows\Windows Error Reporting\LocalDumps";

        /// <summary>
        /// Answers only for the local machine hive and this exact key path, listing one application
        /// subkey. The == comparison is case-sensitive, so any other casing or hive gets no
        /// subkeys.
        /// </summary>
        public string[] GetSubKeyNames(RegistryHive registryHive, string keyPath) =>
            registryHive == RegistryHive.LocalMachine && keyPath == LocalDumps ? ["PRIVERIO.Client.UI.exe"] : [];

        /// <summary>
        /// Gives the dump folder only for the DumpFolder value of that one subkey, whichever hive
        /// is asked; every other lookup returns null.
        /// </summary>
        public object? RetrieveRegValue(RegistryHive registryHive, string keyPath, string valueName) =>
            keyPath == LocalDumps + @"\PRIVERIO.Client.UI.exe" && valueName == "DumpFolder" ? dumpFolder : null;
    }

    /// <summary>
    /// Records the options it was shown and returns a fixed choice: either accepted with the given
    /// output path and only the application's own dumps ticked, or declined.
    /// </summary>
    private sealed class Dialog(string outputPath, bool accept) : ISupportPackageUiService
    {
        public ShowSupportPackageDialogOptions Shown { get; private set; }

        public SupportPackageDialogResult ShowCreate(ShowSupportPackageDialogOptions options)
        {
            Shown = options;
            return accept
                ? new SupportPackageDialogResult { Success = true, OutputPath = outputPath, IncludesPriverioDumpFiles = true }
                : new SupportPackageDialogResult { Success = false };
        }

        /// <summary>
        /// Opens no progress window; the tests follow progress through the service's events
        /// instead.
        /// </summary>
        public void ShowProgress(ISupportPackageService supportPackageService) { }
    }

    private sealed class Processes : IProcessService
    {
        /// <summary>
        /// Keeps each launch request in order, so a test can check whether Explorer was asked to
        /// open and with what argument.
        /// </summary>
        public List<(string File, string Arguments)> Started { get; } = [];
        public void Start(string fileName, string arguments) => Started.Add((fileName, arguments));
    }

    /// <summary>
    /// Creates any missing parent folders first, then writes the text and returns the full path.
    /// </summary>
    private string Write(string relativePath, string text)
    {
        var path = Path.Combine(_root, relativePath);
        Directory.CreateDirectory(Path.GetDirectoryName(path)!);
        File.WriteAllText(path, text);
        return path;
    }

    private (SupportPackageService Service, Dialog Dialog, Processes Processes) Build(string outputPath, bool accept)
    {
        ILog log = new Log();
        var paths = new Paths(_root);
        // The registry answer and Paths both point at the same dumps subfolder under the root.
        var registry = new RegistryKeyHelper(log, new WerRegistry(Path.Combine(_root, "dumps")));
        var scanner = new SupportPackageArtifactScanService(
            new DumpFileScannerService(log, registry),
            new CacheScannerService(paths),
            new LogFileScannerService(paths),
            new UserDatabaseFileScannerService(paths));
        var dialog = new Dialog(outputPath, accept);
        var processes = new Processes();
        // The config file is rewritten on every Build and its path reaches the service through
        // options. Its text is what the first test expects back under Config/ in the zip.
        var config = Write("install/config.json", "{\"LogLevel\":\"Info\"}");
        var service = new SupportPackageService(
            Options.Create(new SupportPackageServiceOptions { ConfigPath = config }),
            paths, log, scanner, dialog, processes);
        return (service, dialog, processes);
    }

    [Fact]
    public async Task Create_ZipsTheLogFolderWithDatabaseConfigPoliciesAndChosenDumps_ThenOpensItsFolder()
    {
        // One log sits in a subfolder, which the zip must keep as Logs/core/.
        Write("logs/PRIVERIO_UI_20250101T000000_1.log", "ui log line");
        Write("logs/core/PRIVERIO_Core.log", "core log line");
        Write("sharedlogs/install.log", "installer log line");
        Write("db/user.db", "database");
        // Both dumps share the folder named in the registry. The sizes asserted below show the
        // scan counts them separately, and only the first kind is ticked in the dialog.
        Write("dumps/PRIVERIO.Client.UI.exe.42.dmp", "priverio dump");
        Write("dumps/explorer.exe.7.dmp", "third-party dump");
        var output = Path.Combine(_root, "out", "package.zip");
        // The output folder must exist here; the write-failure test below leaves it out on
        // purpose.
        Directory.CreateDirectory(Path.GetDirectoryName(output)!);
        var (service, dialog, processes) = Build(output, accept: true);
        var completed = false;
        var progress = new List<int>();
        service.Completed += (_, _) => completed = true;
        service.ProgressChanged += (_, p) => progress.Add(p.Percent);

        await service.Create(new SupportPackageOptions
        {
            DefaultSupportPackagePath = output,
            IsSignedIn = true,
            StartupPolicyJson = "{\"startup\":1}",
            MappingGroupJson = "{\"mapping\":2}",
        });

        // The dialog was offered the sizes the scanners found.
        Assert.Equal("ui log line".Length + "core log line".Length, dialog.Shown.RuntimeLogFilesSize);
        Assert.Equal("installer log line".Length, dialog.Shown.SharedLogFilesSize);
        Assert.Equal("priverio dump".Length, dialog.Shown.PriverioDumpFilesSize);
        Assert.Equal("third-party dump".Length, dialog.Shown.ThirdPartyDumpFilesSize);

        using var zip = ZipFile.OpenRead(output);
        // GetEntry returns null for a missing entry, so the ! turns an absent entry into a
        // NullReferenceException that fails the test. Entry names use forward slashes.
        string Read(string entry)
        {
            using var reader = new StreamReader(zip.GetEntry(entry)!.Open());
            return reader.ReadToEnd();
        }
        Assert.Equal("ui log line", Read("Logs/PRIVERIO_UI_20250101T000000_1.log"));
        Assert.Equal("core log line", Read("Logs/core/PRIVERIO_Core.log"));
        Assert.Equal("installer log line", Read("InstallerLogs/install.log"));
        Assert.Equal("database", Read("DB/user.db"));
        // The config file keeps its name but moves under Config/. The two policy strings from the
        // options become files under Policies/.
        Assert.Equal("{\"LogLevel\":\"Info\"}", Read("Config/config.json"));
        Assert.Equal("{\"startup\":1}", Read("Policies/StartupPolicy.json"));
        Assert.Equal("{\"mapping\":2}", Read("Policies/MappingGroup.json"));
        Assert.Equal("priverio dump", Read("DumpFiles/PRIVERIO.Client.UI.exe.42.dmp"));
        // Third-party dumps were not chosen in the dialog.
        Assert.DoesNotContain(zip.Entries, e => e.FullName.StartsWith("DumpFiles/explorer", StringComparison.Ordinal));

        Assert.True(completed);
        // A list equal to its own sorted copy means the reported percentages never went down.
        Assert.Equal(progress.OrderBy(p => p), progress);
        // List equality demands exactly one launch: Explorer, with the zip's folder as its
        // argument.
        Assert.Equal([("explorer.exe", Path.GetDirectoryName(output)!)], processes.Started);
    }

    [Fact]
    public async Task Create_WhenTheDialogIsDeclined_ThrowsAndWritesNothing()
    {
        Write("logs/ui.log", "line");
        var output = Path.Combine(_root, "package.zip");
        var (service, _, processes) = Build(output, accept: false);

        // xUnit's ThrowsAsync<T> requires the exact type, so the decline must surface as a plain
        // Exception, not a subclass.
        await Assert.ThrowsAsync<Exception>(() => service.Create(new SupportPackageOptions { DefaultSupportPackagePath = output }));

        Assert.False(File.Exists(output));
        Assert.Empty(processes.Started);
    }

    [Fact]
    public async Task Create_WhenThePackageCannotBeWritten_RaisesFailedForTheProgressDialog()
    {
        Write("logs/ui.log", "line");
        // no-such-folder is never created, so writing the zip fails with
        // DirectoryNotFoundException.
        var output = Path.Combine(_root, "no-such-folder", "package.zip");
        var (service, _, processes) = Build(output, accept: true);
        Exception? failed = null;
        service.Failed += (_, e) => failed = e;

        await Assert.ThrowsAsync<DirectoryNotFoundException>(() => service.Create(new SupportPackageOptions { DefaultSupportPackagePath = output }));

        // The same exception type also reaches the Failed handler, and Explorer is not started.
        Assert.IsType<DirectoryNotFoundException>(failed);
        Assert.Empty(processes.Started);
    }

    [Fact]
    public async Task Create_WhenTheChosenPathHasTwoDots_RaisesFailedForTheProgressDialog()
    {
        Write("logs/ui.log", "line");
        // A file name with two consecutive dots is rejected with ArgumentException, which is also
        // raised through Failed.
        var output = Path.Combine(_root, "package..zip");
        var (service, _, _) = Build(output, accept: true);
        Exception? failed = null;
        service.Failed += (_, e) => failed = e;

        await Assert.ThrowsAsync<ArgumentException>(() => service.Create(new SupportPackageOptions { DefaultSupportPackagePath = output }));

        Assert.IsType<ArgumentException>(failed);
    }

    /// <summary>
    /// Deletes the whole temp tree, the zip included. The zip reader in the first test is disposed
    /// by its using before this runs.
    /// </summary>
    public void Dispose() => Directory.Delete(_root, recursive: true);
}
