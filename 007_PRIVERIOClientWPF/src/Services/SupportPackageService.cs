/*
 * Builds a diagnostic support package as a zip file. Create scans for artifacts and shows a dialog
 * listing their sizes. It then runs WriteSupportPackage, which copies logs, and the database when
 * signed in, into a temporary staging folder, then writes that folder, the config file, any chosen
 * caches and dumps, and the policy JSON into the zip. Each step is a SupportPackageTask run in
 * list order, and progress events come from CalculateStageProgress, which weights the two stages
 * by byte size. The scan result, the staging path and the token source are shared by Create, the
 * step methods and Cancel, and each new run replaces them.
 */
using System.IO;

using PRIVERIO.Client.Common.Helpers;
using PRIVERIO.Client.Common.Interfaces;
using PRIVERIO.Client.WPF.Services.Interfaces;
using PRIVERIO.Client.WPF.Services.Models;
using PRIVERIO.Client.WPF.Services.Options;
using WELTERIA.PRIVERIO.Logger;
using Microsoft.Extensions.Options;
using System.Threading;

namespace PRIVERIO.Client.WPF.Services;

/// <summary>
/// Reports its work only through its events, so a progress UI must subscribe to follow a run;
/// Create also throws when the dialog is dismissed or a step fails.
/// </summary>
public class SupportPackageService : ISupportPackageService
{
    private readonly IApplicationPaths _applicationPaths;
    private readonly ILog _log;
    private readonly ISupportPackageUiService _uiService;
    private readonly ISupportPackageArtifactScanService _supportPackageArtifactScanService;
    private readonly IProcessService _processService;

    private string _configPath;
    /// <summary>
    /// Set by CreateStagingFolder during the pre-zip stage and read by the copy steps, the staging
    /// zip step and the finally block that deletes the folder.
    /// </summary>
    private string _stagingDirPath;

    // This will be set when the support package is created
    private ArtifactCollectionResult? _artifactCollectionResult;

    /// <summary>
    /// Raised before each enabled task runs, carrying the overall percent and the step name.
    /// </summary>
    public event EventHandler<SupportPackageProgress> ProgressChanged;
    public event EventHandler Completed;
    public event EventHandler Cancelled;
    public event EventHandler<Exception?> Failed;

    /// <summary>
    /// Replaced on every Create call and stays null until the first one, which is why Cancel checks
    /// it for null.
    /// </summary>
    private CancellationTokenSource _cancellationTokenSource;

    public SupportPackageService(
        IOptions<SupportPackageServiceOptions> options,
        IApplicationPaths applicationPaths,
        ILog log, 
        ISupportPackageArtifactScanService supportPackageArtifactScanService,
        ISupportPackageUiService uiService,
        IProcessService processService)
    {
        _configPath = options.Value.ConfigPath;
        _applicationPaths = applicationPaths;
        _supportPackageArtifactScanService = supportPackageArtifactScanService;
        _uiService = uiService;
        _processService = processService;
        // Wraps the injected logger so that every entry from this service carries the UI category.
        _log = new LogWithContext(log, new LogContext { Category = "UI" });
    }

    public async Task Create(SupportPackageOptions options)
    {
        // The scan runs before the dialog so it can show how large each optional artifact group
        // is.
        _artifactCollectionResult = _supportPackageArtifactScanService.Scan();

        // A null list counts as 0 bytes. For the cache size, the shared cache total is used
        // whenever SharedCacheFiles is non-null, and the content cache total only when it is null.
        var askOptions = new ShowSupportPackageDialogOptions
        {
            DefaultSupportPackagePath = options.DefaultSupportPackagePath,
            IsSignedIn = options.IsSignedIn,
            ShowCacheFilesOption = options.ShowCacheOption,
            PriverioDumpFilesSize = _artifactCollectionResult?.PriverioDumpFiles?.Sum(f => f.Length) ?? 0,
            ThirdPartyDumpFilesSize = _artifactCollectionResult?.ThirdPartyDumpFiles?.Sum(f => f.Length) ?? 0,
            CacheFilesSize = _artifactCollectionResult?.SharedCacheFiles?.Sum(f => f.Length) ??
                             _artifactCollectionResult?.ContentCacheFiles?.Sum(f => f.Length) ?? 0,
            RuntimeLogFilesSize = _artifactCollectionResult?.RuntimeLogFiles?.Sum(f => f.Length) ?? 0,
            SharedLogFilesSize = _artifactCollectionResult?.SharedLogFiles?.Sum(f => f.Length) ?? 0,
            DatabaseFilesSize = _artifactCollectionResult?.DatabaseFiles?.Sum(f => f.Length) ?? 0
        };


        var result = _uiService.ShowCreate(askOptions);

        // Dismissing the dialog ends Create with an exception before any progress UI is shown or
        // any file is touched.
        if (!result.Success)
        {
            throw new Exception("Support package creation was cancelled by the user");
        }

        // The progress UI receives this service itself; the token source that Cancel uses is only
        // created on the next line.
        _uiService.ShowProgress(this);

        _cancellationTokenSource = new CancellationTokenSource();

        // The sizes gathered for the dialog are passed on as weights for the stage ratios. Any
        // failure or cancellation inside is rethrown here, so the folder below is opened only
        // after a completed run.
        await WriteSupportPackage(
            new WriteSupportPackageOptions()
            {
                SupportPackagePath = result.OutputPath,
                IsSignedIn = options.IsSignedIn,
                StartupPolicyJson = options.StartupPolicyJson,
                MappingGroupsJson = options.MappingGroupJson,
                IncludeCacheFiles = result.IncludesCacheFiles,
                IncludePriverioDumpFiles = result.IncludesPriverioDumpFiles,
                IncludeThirdPartyDumpFiles = result.IncludesThirdPartyDumpFiles,

                // Top level artifact sizes (weights)
                SharedLogFilesSize = askOptions.SharedLogFilesSize,
                CacheFilesSize = askOptions.CacheFilesSize,
                PriverioDumpFilesSize = askOptions.PriverioDumpFilesSize,
                RuntimeLogFilesSize = askOptions.RuntimeLogFilesSize,
                ThirdPartyDumpFilesSize = askOptions.ThirdPartyDumpFilesSize,
                DatabaseFilesSize = askOptions.DatabaseFilesSize
            },
            _cancellationTokenSource.Token);


        // Opens the folder that holds the new package; nothing is opened when the path has no
        // directory part.
        var outputPath = Path.GetDirectoryName(result.OutputPath);

        if (!string.IsNullOrWhiteSpace(outputPath))
        {
            _processService.Start("explorer.exe", outputPath);
        }

    }

    /// <summary>
    /// Runs the pre-zip tasks and then the zip tasks, reporting progress before each one. It raises
    /// Completed on success, raises Failed and rethrows on any exception, and always removes the
    /// staging folder.
    /// </summary>
    private async Task WriteSupportPackage(WriteSupportPackageOptions options, CancellationToken cancellationToken)
    {
        try
        {
            // Any path containing ".." is rejected before anything is deleted or created.
            if (options.SupportPackagePath.Contains(".."))
            {
                throw new ArgumentException("Invalid file path");
            }

            // Calculate total size to determine stage percentages
            long preZipStageSize =
                options.RuntimeLogFilesSize +
                options.SharedLogFilesSize;

            // The database bytes are counted only when signed in, which matches the Copy DB task
            // being enabled only in that case.
            if (options.IsSignedIn)
            {
                preZipStageSize += options.DatabaseFilesSize;
            }

            // The zip stage starts from the pre-zip size because the staged logs and database are
            // written into the zip again through the staging directory.
            long zipStageSize = preZipStageSize;

            if (options.IncludePriverioDumpFiles)
            {
                zipStageSize += options.PriverioDumpFilesSize;
            }

            if (options.IncludeThirdPartyDumpFiles)
            {
                zipStageSize += options.ThirdPartyDumpFilesSize;
            }

            if (options.IsSignedIn && options.IncludeCacheFiles)
            {
                zipStageSize += options.CacheFilesSize;
            }

            // Pre-zip bytes are counted twice, once for copying and once for zipping. For example,
            // 100 bytes of runtime logs and 100 of shared logs, not signed in, plus 600 bytes of
            // PRIVERIO dumps give preZip 200, zip 800 and total 1000.
            double totalSize = preZipStageSize + zipStageSize;

            // The two ratios always sum to 1; in the example above they are 0.2 and 0.8.
            double preZipStageRatio = preZipStageSize / totalSize;
            double zipStageRatio = zipStageSize / totalSize;

            // --- prepare pre-zip stage and compute progress ---
            var preZipStageTasks = new List<SupportPackageTask>
            {
                new("Step: Delete existing file", () =>
                {
                    DeleteExistingFile(options);
                }, isEnabled: true, weight: 1),

                new("Step: Create staging folder", () =>
                {
                    CreateStagingFolder();
                }, isEnabled: true, weight: 1),

                new("Step: Copy logs", () =>
                {
                    return CopyLogs();
                }, isEnabled: true, weight: 1),

                new("Step: Copy installer logs", () =>
                {
                    return CopyInstallerLogs();
                }, isEnabled: true, weight: 1),

                new("Step: Copy DB", () =>
                {
                    return CopyDb();
                }, isEnabled: options.IsSignedIn, weight: 1)
            };

            // Only enabled tasks add weight, so the signed-out case has a weight of 4 rather than
            // 5.
            int preZipStageWeight = preZipStageTasks
                .Where(t => t.IsEnabled)
                .Sum(t => t.Weight);

            int preZipStageProgress = 0;

            foreach (var task in preZipStageTasks.Where(t => t.IsEnabled))
            {
                // Cancellation is checked only between tasks; the pre-zip actions themselves get
                // no token.
                cancellationToken.ThrowIfCancellationRequested();

                int percent = CalculateStageProgress(
                    previousStageRatio: 0,
                    currentStageRatio: preZipStageRatio,
                    currentStageProgress: preZipStageProgress,
                    currentStageWeight: preZipStageWeight);

                // The percent is reported before the action runs, so it reflects the tasks already
                // finished. In the example, the third pre-zip task reports 0 + 0.2 × 2/4 × 100 =
                // 10.
                ReportProgress(percent, task.Name);

                await task.Action();
                // Passing the token lets a cancel requested during a step surface here as an
                // OperationCanceledException.
                await Task.Delay(10, cancellationToken);

                preZipStageProgress += task.Weight;
            }


            // --- create support package and run zip stage + compute progress ---
            using var zip = new ZipFileWriter(options.SupportPackagePath);

            // Chooses which dump files get their own zip tasks, according to the dialog's choices.
            var dumps = GetSelectedDumps(options);

            // Entries are written in this order: staging contents, config, caches, one task per
            // dump, policies, and then the two closing steps. The closing steps have weight 0, so
            // they report the full stage share without adding progress.
            var zipStageTasks = new List<SupportPackageTask>
                {
                    // --- add directories / files ---
                    new("Step: Adding staging directory", () =>
                    {
                        return WriteStagingDirectory(zip, cancellationToken);
                    }, isEnabled: true, weight: 1),

                    new("Step: Adding config", () =>
                    {
                        return WriteConfig(zip, cancellationToken);
                    }, isEnabled: true, weight: 1),

                    new("Step: Adding content cache", () =>
                    {
                        return WriteContentCache(zip, cancellationToken);
                    }, isEnabled: options.IsSignedIn && options.IncludeCacheFiles, weight: 1),

                    new("Step: Adding shared cache", () =>
                    {
                        return WriteSharedCache(zip, cancellationToken);
                    }, isEnabled: options.IsSignedIn && options.IncludeCacheFiles, weight: 1)
                }
                .Concat(PreGenerateDumpfileTasks(zip, dumps, cancellationToken))
                .Concat(
                [
                    // --- add text files ---
                    new("Step: Adding policies", () =>
                    {
                        return WritePolicies(zip, options, cancellationToken);
                    }, isEnabled: options.IsSignedIn, weight: 1),


                    new("Step: Finalising support package", () =>
                    {
                        FinalisePackage();
                    }, isEnabled: true, weight: 0),

                    new("Step: Support package created", async () =>
                    {
                        // Allow short operations (e.g. reports) time to report more information after completing
                        await Task.Delay(TimeSpan.FromSeconds(2));
                    }, isEnabled: true, weight: 0)
                ]);

            // In the example, the staging, config and two dump tasks give a weight of 4. The
            // policy task is disabled when signed out, and the zero-weight steps add nothing.
            int zipStageWeight = zipStageTasks
                .Where(t => t.IsEnabled)
                .Sum(t => t.Weight);

            int zipStageProgress = 0;

            foreach (var task in zipStageTasks.Where(t => t.IsEnabled))
            {
                cancellationToken.ThrowIfCancellationRequested();

                // The first zip task reports exactly the pre-zip share, 20 in the example, and the
                // zero-weight closing steps report 20 + 0.8 × 4/4 × 100 = 100.
                int percent = CalculateStageProgress(
                    previousStageRatio: preZipStageRatio,
                    currentStageRatio: zipStageRatio,
                    currentStageProgress: zipStageProgress,
                    currentStageWeight: zipStageWeight);

                ReportProgress(percent, task.Name);

                await task.Action();
                await Task.Delay(10, cancellationToken);

                zipStageProgress += task.Weight;
            }

            // Raised only after every enabled task has finished. The zip writer is disposed when
            // the try block ends, after this event.
            Completed?.Invoke(this, EventArgs.Empty);
        }
        catch (OperationCanceledException ex)
        {
            // A cancellation is reported through Failed, the same as an error, and is then
            // rethrown to Create.
            _log.WriteDebug($"Support package creation was canceled, {ex.Message}");
            Failed?.Invoke(this, ex);
            throw;
        }
        catch (Exception ex)
        {
            _log.WriteDebug($"Support package creation failed, {ex.Message}");
            Failed?.Invoke(this, ex);
            throw;
        }
        finally
        {
            // Runs on success, failure and cancellation alike. If the staging folder was never
            // created, the path is null and Directory.Exists returns false, so nothing is deleted.
            if (Directory.Exists(_stagingDirPath))
            {
                Directory.Delete(_stagingDirPath, true);
            }
        }
    }

    /// <summary>
    /// Does nothing before the first Create call or once cancellation has already been requested.
    /// </summary>
    public void Cancel()
    {
        if (_cancellationTokenSource != null && !_cancellationTokenSource.IsCancellationRequested)
        {
            _cancellationTokenSource.Cancel();
        }
    }

    private void ReportProgress(int percent, string message)
    {
        ProgressChanged?.Invoke(this, new SupportPackageProgress { Percent = percent, Message = message });
    }

    /// <summary>
    /// PRIVERIO dumps come first and third-party dumps second. A missing list adds nothing.
    /// </summary>
    private List<FileInfo> GetSelectedDumps(WriteSupportPackageOptions options)
    {
        var selectedDumps = new List<FileInfo>();

        if (options.IncludePriverioDumpFiles)
        {
            selectedDumps.AddRange(_artifactCollectionResult?.PriverioDumpFiles ?? Array.Empty<FileInfo>());
        }
        if (options.IncludeThirdPartyDumpFiles)
        {
            selectedDumps.AddRange(_artifactCollectionResult?.ThirdPartyDumpFiles ?? Array.Empty<FileInfo>());
        }

        return selectedDumps;
    }

    /// <summary>
    /// Removes a package left at the target path so that the zip is written into a new file.
    /// </summary>
    private void DeleteExistingFile(WriteSupportPackageOptions options)
    {
        if (File.Exists(options.SupportPackagePath))
        {
            _log.WriteTrace("Support package file {0} already exists - attempting to delete it", null, nameof(DeleteExistingFile), options.SupportPackagePath);
            File.Delete(options.SupportPackagePath);
        }
    }

    private void CreateStagingFolder()
    {
        // Each run gets its own new folder under the temp path, and its path is kept for the later
        // steps and the cleanup.
        _stagingDirPath = FileSystemHelper.CreateNewUniqueFolder(Path.Combine(FileSystemHelper.GetTempFolderPath(), "TelmeMexTemp"));
    }

    private async Task CopyLogs()
    {
        // Logs, InstallerLogs and DB become top-level folders in the zip, because the staging
        // directory is added at the zip root.
        await FileSystemHelper.CopyDirectoryAsync(_applicationPaths.LogDirectoryPath, Path.Combine(_stagingDirPath, "Logs"), _log);
    }

    private async Task CopyInstallerLogs()
    {
        await FileSystemHelper.CopyDirectoryAsync(_applicationPaths.SharedLogDirectoryPath, Path.Combine(_stagingDirPath, "InstallerLogs"), _log);
    }

    private async Task CopyDb()
    {
        await FileSystemHelper.CopyDirectoryAsync(_applicationPaths.UserDatabaseDirectoryPath, Path.Combine(_stagingDirPath, "DB"), _log);
    }


    private async Task WriteStagingDirectory(ZipFileWriter zip, CancellationToken cancellationToken = default)
    {
        // The empty entry prefix places the staging folder's contents at the root of the zip.
        await zip.AddDirectoryAsync(_stagingDirPath, "", cancellationToken);
    }

    private async Task WriteConfig(ZipFileWriter zip, CancellationToken cancellationToken = default)
    {
        // The config file is stored under Config with its original file name.
        await zip.AddFileAsync(_configPath, Path.Combine("Config", Path.GetFileName(_configPath)), cancellationToken);
    }

    private async Task WriteContentCache(ZipFileWriter zip, CancellationToken cancellationToken = default)
    {
        await zip.AddDirectoryAsync(_applicationPaths.UserContentCacheDirectoryPath, "ContentCache", cancellationToken);
    }

    private async Task WriteSharedCache(
        ZipFileWriter zip,
        CancellationToken cancellationToken = default
    )
    {
        // The step is skipped when no shared cache path is configured, although the task still
        // counts toward progress weight.
        if (!string.IsNullOrEmpty(_applicationPaths.UserSharedCacheDirectoryPath))
        {
            await zip.AddDirectoryAsync(
                _applicationPaths.UserSharedCacheDirectoryPath,
                "SharedCache",
                cancellationToken
            );
        }
    }

    private async Task WritePolicies(
        ZipFileWriter zip,
        WriteSupportPackageOptions options,
        CancellationToken cancellationToken = default
    )
    {
        // The policy JSON strings are written directly as zip entries, with no file on disk
        // involved.
        await zip.AddEntryAsync("Policies/StartupPolicy.json", options.StartupPolicyJson, cancellationToken);
        await zip.AddEntryAsync("Policies/MappingGroup.json", options.MappingGroupsJson, cancellationToken);
    }

    private IEnumerable<SupportPackageTask> PreGenerateDumpfileTasks(ZipFileWriter zip, List<FileInfo> dumps, CancellationToken cancellationToken = default)
    {
        // Each dump becomes its own task with weight 1, stored as DumpFiles/<name>, so a package
        // with more dumps advances in smaller steps.
        return dumps.Select(dump => new SupportPackageTask($"Step: Adding dump file {dump.Name}", () => zip.AddFileAsync(dump.FullName, Path.Combine("DumpFiles", dump.Name), cancellationToken), isEnabled: true, weight: 1));
    }

    private void FinalisePackage()
    {
        _log.WriteDebug("Support package created");
    }

    /// <summary>
    /// Calculates the overall percentage of the current stage generating a support package.
    /// </summary>
    /// <param name="previousStageRatio">
    /// The proportion (0-1) of completed previous stages.
    /// </param>
    /// <param name="currentStageRatio">
    /// The proportion (0-1) of the current stage compared to the whole workload.
    /// </param>
    /// <param name="currentStageProgress">
    /// The amount of work now completed in the current stage.
    /// </param>
    /// <param name="currentStageWeight">
    /// The total amount of work in the current stage.
    /// </param>
    private static int CalculateStageProgress(double previousStageRatio, double currentStageRatio, int currentStageProgress, int currentStageWeight)
    {
        // Scales the share of the stage already done by the stage's ratio and adds the share of
        // earlier stages. For example, with a previous ratio of 0.2, a current ratio of 0.8 and 1
        // of 3 weight units done, the result is 20 + 0.8 × 0.333 × 100 ≈ 46.67.
        double currentStageRelativePercent = (double)currentStageProgress / (double)currentStageWeight;

        // The cast truncates toward zero, so 46.67 is reported as 46.
        return (int)((previousStageRatio * 100) + (currentStageRatio * currentStageRelativePercent * 100));
    }
}
