/*
 * Resolves the install folder and driver location from MSI properties and HKLM registry values,
 * stops and deletes running TelmeMexFsp+ file-system driver services, finds TelmeMexFsp-a64.dll
 * through a chain of path fallbacks, unregisters it with regsvr32, and then moves the SxS,
 * DriverDev and Drivers items out of the install folder into a new numbered folder under the temp
 * path, one file at a time. Execute builds the real wrappers and hands them to ExecuteInternal,
 * which does all of this work in a fixed order and returns 0 or 1 as the MSI result. Some steps
 * call Registry, Directory and File directly rather than going through the injected wrappers.
 */
using System.Security.AccessControl;

namespace CustomActions.TelmeMexFsp;

public class TelmeMexFspMoveToTempArm64
{
    /// <summary>
    /// Entry point for the MSI. If CreateSession itself throws, session is still null, so nothing
    /// is logged and 1 is returned.
    /// </summary>
    public static int Execute(string msiHandle)
    {
        IMsiSession? session = null;
        try
        {
            session = MsiSessionFactory.CreateSession(msiHandle);

            var fileSystem = new FileSystemWrapper();
            var executor = new ProcessExecutor();
            var envHelper = new EnvironmentHelper();

            return ExecuteInternal(session, fileSystem, executor, envHelper);
        }
        catch (Exception ex)
        {
            session?.Log($"Unhandled exception: {ex.Message}", MsiSession.InstallMessage.ERROR);
            if (!string.IsNullOrEmpty(ex.StackTrace) && session != null)
                session.Log($"Stack trace: {ex.StackTrace}", MsiSession.InstallMessage.INFO);
            return 1;
        }
    }

    /// <summary>
    /// Returns 0 when there is nothing to move or every found item was processed. Returns 1 when
    /// the DLL cannot be found, regsvr32 fails, an item move throws, or any other exception
    /// escapes.
    /// </summary>
    public static int ExecuteInternal(
        IMsiSession session,
        IFileSystem fileSystem,
        IProcessExecutor executor,
        IEnvironmentHelper envHelper)
    {
        try
        {
            session.Log($"Starting Custom Action: {nameof(TelmeMexFspMoveToTempArm64)}", MsiSession.InstallMessage.INFO);

            // Source path (where the current install will move from).
            var appPath = session.GetProperty("CURRENT_INSTALL_PATH")?.TrimEnd('\\');
            // CURRENT_INSTALL_PATH wins and APPDIR is read only when it is empty or whitespace.
            // Trimming the trailing backslash keeps the later case-insensitive comparison with the
            // DLL-derived path exact; for example "C:\App\" becomes "C:\App".
            if (string.IsNullOrWhiteSpace(appPath))
            {
                appPath = session.GetProperty("APPDIR")?.TrimEnd('\\');
            }

            // Driver details.
            var currentWelteriaFspPath = session.GetProperty("CURRENT_IAMFSP_PATH")?.TrimEnd('\\');
            // A value of "0" is treated the same as a missing value by the registry fallback
            // below.
            var currentWelteriaFspVersion = session.GetProperty("CURRENT_IAMFSP_VERSION");
            var packageVersion = session.GetProperty("ProductVersion");

            // On arm64 the destination is created under the temp path returned by GetTempPath().
            var windowsTempPath = Path.GetTempPath().TrimEnd('\\');

            // With no source folder the action returns 0 before touching the registry, services or
            // files, so nothing to move counts as success.
            if (string.IsNullOrWhiteSpace(appPath))
            {
                session.Log("AppPath is null or empty, exiting with code 0.", MsiSession.InstallMessage.INFO);
                return 0;
            }

            // Fallback: if the driver version property is empty or "0", read DriverVersion
            // directly from HKLM.
            if (string.IsNullOrWhiteSpace(currentWelteriaFspVersion) || currentWelteriaFspVersion == "0")
            {
                // Registry errors are logged and swallowed. If the read fails, the version keeps
                // its old value, so "0" stays "0" and is later used as the glob prefix "SxS.0*".
                try
                {
                    using var driverRoot = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\TelmeMex\Cloud Drive Mapper");
                    var fbVersion = driverRoot?.GetValue("DriverVersion") as string;
                    if (!string.IsNullOrWhiteSpace(fbVersion))
                    {
                        currentWelteriaFspVersion = fbVersion;
                        session.Log($"Fallback: CURRENT_IAMFSP_VERSION obtained from HKLM DriverVersion = {fbVersion}", MsiSession.InstallMessage.INFO);
                    }
                    else
                    {
                        session.Log($"Fallback failed: HKLM DriverVersion not present or empty.", MsiSession.InstallMessage.INFO);
                    }
                }
                catch (Exception fbEx)
                {
                    session.Log($"Fallback registry read threw: {fbEx.Message}", MsiSession.InstallMessage.INFO);
                }
            }

            // Fallback 1: if CURRENT_IAMFSP_PATH didn't resolve, scan the Installs subtree
            // directly for any version key that has an WelteriaFspPath value.
            if (string.IsNullOrWhiteSpace(currentWelteriaFspPath))
            {
                // The first subkey that has a non-empty WelteriaFspPath is used. The order is
                // whatever GetSubKeyNames returns, not the highest version.
                try
                {
                    using var installsRoot = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\TelmeMex\Cloud Drive Mapper\Installs");
                    if (installsRoot != null)
                    {
                        foreach (var subKeyName in installsRoot.GetSubKeyNames())
                        {
                            using var versionKey = installsRoot.OpenSubKey(subKeyName);
                            var fbPath = versionKey?.GetValue("WelteriaFspPath") as string;
                            if (!string.IsNullOrWhiteSpace(fbPath))
                            {
                                currentWelteriaFspPath = fbPath.TrimEnd('\\');
                                session.Log($"CURRENT_IAMFSP_PATH from versioned registry key [{subKeyName}]: {currentWelteriaFspPath}", MsiSession.InstallMessage.INFO);
                                break;
                            }
                        }
                    }
                }
                catch (Exception fbEx)
                {
                    session.Log($"Versioned WelteriaFspPath registry scan threw: {fbEx.Message}", MsiSession.InstallMessage.INFO);
                }
            }

            // Fallback 1b: read the specific Installs\<packageVersion> key directly; when it
            // holds an WelteriaFspPath value, that path is used.
            if (!string.IsNullOrWhiteSpace(packageVersion))
            {
                // This runs even when an earlier step already found a path, so a value under
                // Installs\<ProductVersion> overrides both the property and the subtree scan. For
                // example, ProductVersion "5.1" reads Installs\5.1.
                try
                {
                    using var installKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(
                        @"SOFTWARE\TelmeMex\Cloud Drive Mapper\Installs\" + packageVersion);
                    var pkgPath = installKey?.GetValue("WelteriaFspPath") as string;
                    if (!string.IsNullOrWhiteSpace(pkgPath))
                    {
                        currentWelteriaFspPath = pkgPath.TrimEnd('\\');
                        session.Log($"WelteriaFspPath from Installs\\{packageVersion}: {currentWelteriaFspPath}", MsiSession.InstallMessage.INFO);
                    }
                }
                catch (Exception fbEx)
                {
                    session.Log($"Versioned WelteriaFspPath lookup for {packageVersion} threw: {fbEx.Message}", MsiSession.InstallMessage.INFO);
                }
            }

            // Stop any running TelmeMexFsp driver service before moving its payload, so that
            // files held open by the driver are released. Runs after the registry fallbacks above.
            StopRunningTelmeMexFspServices(session, executor);

            // The ARM64 build of the DLL. Every lookup below probes for this exact file name.
            var dllFileName = "TelmeMexFsp-a64.dll";

            // Prefer the version-specific path from the registry (CURRENT_IAMFSP_PATH). Fall back
            // to a SxS glob search if the property is missing.
            var sxsPath = Path.Combine(appPath, "SxS");

            // With a known driver path the DLL is expected directly inside it. Otherwise the path
            // is built from the version; for example, version 3.4 gives
            // C:\App\SxS\SxS.3.4\TelmeMexFsp-a64.dll. An empty version gives a "SxS.\" folder,
            // which leaves the later steps to find the file.
            var dllPath = !string.IsNullOrWhiteSpace(currentWelteriaFspPath)
                ? Path.Combine(currentWelteriaFspPath, dllFileName)
                : Path.Combine(appPath, @"SxS\SxS." + currentWelteriaFspVersion + @"\" + dllFileName);

            // If the versioned directory doesn't exist, glob SxS directories for one matching
            // the version and use the DLL that's actually there.
            if (!fileSystem.FileExists(dllPath) && !string.IsNullOrWhiteSpace(currentWelteriaFspVersion))
            {
                // The pattern "SxS.3.4*" also matches folders such as SxS.3.4.1. The first folder
                // in enumeration order that holds the DLL wins, and ?? keeps the previous path
                // when none does.
                dllPath = fileSystem.EnumerateDirectories(sxsPath, "SxS." + currentWelteriaFspVersion + "*")
                    .Select(dir => Path.Combine(dir, dllFileName))
                    .FirstOrDefault(fileSystem.FileExists)
                    ?? dllPath;
            }

            // Last-resort: accept any SxS.* directory containing the DLL.
            if (!fileSystem.FileExists(dllPath))
            {
                // Any SxS.* folder is accepted here, so when several hold the DLL the choice
                // depends on enumeration order.
                dllPath = fileSystem.EnumerateDirectories(sxsPath, "SxS.*")
                    .Select(dir => Path.Combine(dir, dllFileName))
                    .FirstOrDefault(fileSystem.FileExists)
                    ?? dllPath;
            }

            // Final fallback: use CURRENT_IAMFSP_NAME if available for an exact match.
            if (!fileSystem.FileExists(dllPath))
            {
                // CURRENT_IAMFSP_NAME is treated as a directory path. It is used only when the DLL
                // really exists inside it.
                var currentWelteriaFspName = session.GetProperty("CURRENT_IAMFSP_NAME")?.TrimEnd('\\');
                if (!string.IsNullOrWhiteSpace(currentWelteriaFspName))
                {
                    var dllPathFromName = Path.Combine(currentWelteriaFspName, dllFileName);
                    if (fileSystem.FileExists(dllPathFromName))
                    {
                        dllPath = dllPathFromName;
                    }
                }
            }

            // None of the fallbacks produced an existing file. Nothing has been unregistered or
            // moved at this point.
            if (!fileSystem.FileExists(dllPath))
            {
                session.Log($"DLL not found after fallbacks: {dllPath}. Cannot proceed without uninstalling the current driver.", MsiSession.InstallMessage.ERROR);
                return 1;
            }

            // Align appPath with the confirmed DLL location. Since dllPath is confirmed to
            // exist, <dllPath>\..\..\.. is taken as the actual appPath.
            var resolvedAppPathFromDll = Path.GetDirectoryName(Path.GetDirectoryName(Path.GetDirectoryName(dllPath)));
            // Three GetDirectoryName calls climb from the file to the install root.
            // C:\App\SxS\SxS.3.4\TelmeMexFsp-a64.dll becomes C:\App\SxS\SxS.3.4, then C:\App\SxS,
            // then C:\App. The result replaces appPath only if it exists and differs ignoring
            // case.
            if (!string.IsNullOrWhiteSpace(resolvedAppPathFromDll)
                && fileSystem.DirectoryExists(resolvedAppPathFromDll)
                && !string.Equals(appPath, resolvedAppPathFromDll, StringComparison.OrdinalIgnoreCase))
            {
                session.Log($"AppPath updated from DLL location: {appPath} → {resolvedAppPathFromDll}", MsiSession.InstallMessage.INFO);
                appPath = resolvedAppPathFromDll;
            }

            // Unregister the ARM64 DLL using the proper unregister flag
            var system64 = Environment.GetFolderPath(Environment.SpecialFolder.System); // typically C:\Windows\System32 on ARM64
            // A full path from the System special folder is used rather than resolving
            // regsvr32.exe through PATH.
            var regsvrPath = Path.Combine(system64, "regsvr32.exe");

            session.Log($"Unregister phase: DLL path = {dllPath}", MsiSession.InstallMessage.INFO);
            session.Log($"Unregister phase: regsvr32 path = {regsvrPath}", MsiSession.InstallMessage.INFO);

            // /u unregisters and /s suppresses dialogs. The quotes keep a path with spaces as one
            // argument. Output is captured separately from the exit code for the log.
            var unregisterExit = executor.ExecuteProcess(regsvrPath, $"/u /s \"{dllPath}\"", out string unregisterStdOut, out string unregisterStdErr);
            session.Log($"Unregister phase: regsvr32 exit code = {unregisterExit}", MsiSession.InstallMessage.INFO);

            // Optionally log output for diagnostics
            if (!string.IsNullOrEmpty(unregisterStdOut))
                session.Log($"regsvr32 stdout: {unregisterStdOut}", MsiSession.InstallMessage.INFO);
            if (!string.IsNullOrEmpty(unregisterStdErr))
                session.Log($"regsvr32 stderr: {unregisterStdErr}", MsiSession.InstallMessage.INFO);

            // A non-zero exit stops the action before any item is moved, so the install folder is
            // left as it was.
            if (unregisterExit != 0)
            {
                session.Log($"DLL unregistration failed (exit code {unregisterExit}).", MsiSession.InstallMessage.ERROR);
                return 1;
            }

            // Move listed items (Drivers, DriverDev, SxS)
            var itemsToMove = new List<string> { "SxS", "DriverDev", "Drivers" };

            // Preflight diagnostics: record existence and basic metadata for all candidate paths
            // before attempting any filtering or moves.
            try
            {
                // The preflight only logs; it does not affect which items are moved. Its
                // exceptions are caught so that logging problems never end the action.
                session.Log("Preflight: Evaluating expected source items prior to move.", MsiSession.InstallMessage.INFO);
                foreach (var item in itemsToMove)
                {
                    var candidatePath = Path.Combine(appPath, item);
                    // When the path is a directory, the file branch is skipped even if FileExists
                    // would also report true.
                    var exists = fileSystem.DirectoryExists(candidatePath);
                    var existsFile = fileSystem.FileExists(candidatePath);
                    if (exists)
                    {
                        // Count child entries (files/directories) one level deep to gauge content presence
                        int? childCount = null;
                        try
                        {
                            // Counts only top-level entries. If enumeration fails, the count stays
                            // null and is logged as N/A.
                            var entries = Directory.EnumerateFileSystemEntries(candidatePath);
                            childCount = entries.Count();
                        }
                        catch (Exception ceNum)
                        {
                            session.Log($"Preflight: Unable to enumerate children for '{candidatePath}': {ceNum.Message}", MsiSession.InstallMessage.INFO);
                        }
                        session.Log($"Preflight: EXISTS (Directory) Path='{candidatePath}' ChildEntries={(childCount.HasValue ? childCount.Value.ToString() : "N/A")}", MsiSession.InstallMessage.INFO);
                    }
                    else if (existsFile)
                    {
                        // -1 marks an unknown size and is printed as N/A.
                        long fileSize = -1;
                        try
                        {
                            var fi = new FileInfo(candidatePath);
                            fileSize = fi.Length;
                        }
                        catch (Exception fileSizeEx)
                        {
                            session.Log($"Preflight: Unable to determine size for file '{candidatePath}': {fileSizeEx.Message}", MsiSession.InstallMessage.INFO);
                        }
                        session.Log($"Preflight: EXISTS (File) Path='{candidatePath}' SizeBytes={(fileSize >= 0 ? fileSize.ToString() : "N/A")}", MsiSession.InstallMessage.INFO);
                    }
                    else
                    {
                        session.Log($"Preflight: NOT FOUND Path='{candidatePath}'", MsiSession.InstallMessage.INFO);
                    }
                }
                session.Log("Preflight: Completed evaluation of source items.", MsiSession.InstallMessage.INFO);
            }
            catch (Exception preflightEx)
            {
                session.Log($"Preflight: Caught exception (continuing): {preflightEx.Message}", MsiSession.InstallMessage.INFO);
            }

            // Validate & find which items actually exist in appPath
            var foundItems = new List<string>();
            // This is the real filter. Items that are neither a directory nor a file are skipped,
            // and the SxS, DriverDev, Drivers order is kept.
            foreach (var item in itemsToMove)
            {
                var fullPath = Path.Combine(appPath, item);
                if (fileSystem.DirectoryExists(fullPath) || fileSystem.FileExists(fullPath))
                {
                    foundItems.Add(item);
                }
                else
                {
                    session.Log($"Not found (ignoring): {fullPath}", MsiSession.InstallMessage.INFO);
                }
            }

            // Returns 0 without creating a temp folder when none of the items exist.
            if (foundItems.Count == 0)
            {
                session.Log("No specified folders found, exiting script.", MsiSession.InstallMessage.INFO);
                return 0;
            }

            // Create a unique temp folder in the temp path
            var baseTempPrefix = "TelmeMexFspTemp";
            // The first free name is taken, for example TelmeMexFspTemp0 and then
            // TelmeMexFspTemp1, so an earlier run's folder is never reused. Only directories of
            // that name are checked.
            var counter = 0;
            string destFolder;
            do
            {
                destFolder = Path.Combine(windowsTempPath, $"{baseTempPrefix}{counter}");
                counter++;
            }
            while (fileSystem.DirectoryExists(destFolder));

            // Created before any move, so the folder stays even if a later move fails.
            fileSystem.CreateDirectory(destFolder);
            session.Log($"Created destination folder: {destFolder}", MsiSession.InstallMessage.INFO);

            // Log parent directory ACL (before any move).
            var parentDirInfo = new DirectoryInfo(Path.Combine(appPath, "SxS")).Parent;
            // The parent of appPath\SxS is appPath itself. Rules are logged by SID, including
            // inherited ones. A null Parent makes the ! dereference throw, and that is caught and
            // logged like any other ACL read failure.
            try
            {
                var acl = parentDirInfo!.GetAccessControl();
                session.Log($"Parent directory: {parentDirInfo.FullName}", MsiSession.InstallMessage.INFO);
                foreach (FileSystemAccessRule rule in acl.GetAccessRules(true, true, typeof(System.Security.Principal.SecurityIdentifier)))
                {
                    session.Log($"PARENT ACL: {rule.IdentityReference} - {rule.FileSystemRights} - {rule.AccessControlType} - InheritanceFlags={rule.InheritanceFlags} - PropagationFlags={rule.PropagationFlags}", MsiSession.InstallMessage.INFO);
                }
            }
            catch (Exception aclEx)
            {
                session.Log($"Failed to read parent ACL: {aclEx.Message}", MsiSession.InstallMessage.INFO);
            }

            // Move each found item with per-item logging and early exit on failure.
            foreach (var item in foundItems)
            {
                // Source and destination share the item name, so appPath\SxS goes to
                // <destFolder>\SxS.
                var srcPath = Path.Combine(appPath, item);
                var dstPath = Path.Combine(destFolder, item);
                try
                {
                    // Remove any previous content at destination to avoid conflicts
                    if (fileSystem.DirectoryExists(dstPath))
                    {
                        // destFolder has just been created, so this is normally absent. If it is
                        // present, it is deleted so the file moves land in an empty tree.
                        fileSystem.DeleteDirectory(dstPath, recursive: true);
                    }

                    // Any source path containing ".." throws here. The catch below then logs
                    // diagnostics and returns 1, so later items are not moved.
                    if (srcPath.Contains(".."))
                    {
                        throw new ArgumentException("Invalid file path");
                    }

                    // Explicit file-by-file move so an individual locked file does not
                    // fail the entire tree, and each file appears in the MSI log.
                    var allFiles = Directory.GetFiles(srcPath, "*", SearchOption.AllDirectories);
                    // Only files are enumerated, so empty subdirectories are neither recreated at
                    // the destination nor removed from the source. Results are collected first and
                    // logged after the loop.
                    var results = new List<FileMoveResult>();
                    foreach (var file in allFiles)
                    {
                        // The relative path preserves the subtree. With srcPath C:\App\SxS and
                        // file C:\App\SxS\SxS.3.4\a.dll, rel is SxS.3.4\a.dll and the target is
                        // <destFolder>\SxS\SxS.3.4\a.dll.
                        var rel = Path.GetRelativePath(srcPath, file);
                        var target = Path.Combine(dstPath, rel);
                        var dir = Path.GetDirectoryName(target);
                        try
                        {
                            // Intermediate folders are created on demand. If creation fails, the
                            // failure is recorded and that file is skipped, and the loop
                            // continues.
                            if (!Directory.Exists(dir))
                            {
                                Directory.CreateDirectory(dir!);
                            }
                        }
                        catch (Exception createDirEx)
                        {
                            session.Log($"Error creating directory '{dir}': {createDirEx.Message}", MsiSession.InstallMessage.ERROR);
                            results.Add(new FileMoveResult { SourcePath = file, DestPath = target, Success = false, ErrorMessage = $"Failed to create destination directory: {createDirEx.Message}" });
                            continue;
                        }

                        try
                        {
                            // File.Move is called without overwrite, so an existing target throws.
                            // The exception is recorded as a failed result rather than rethrown.
                            File.Move(file, target);
                            results.Add(new FileMoveResult { SourcePath = file, DestPath = target, Success = true });
                        }
                        catch (Exception fileMoveEx)
                        {
                            results.Add(new FileMoveResult { SourcePath = file, DestPath = target, Success = false, ErrorMessage = $"{fileMoveEx.Message}" });
                        }
                    }

                    // Failed files are logged at ERROR level, but they do not change the return
                    // value. Only exceptions outside the per-file try blocks end the action with
                    // 1.
                    foreach (var result in results)
                    {
                        if (result.Success)
                        {
                            session.Log($"Moved: '{result.SourcePath}' => '{result.DestPath}'", MsiSession.InstallMessage.INFO);
                        }
                        else
                        {
                            session.Log($"FAILED to move: '{result.SourcePath}' => '{result.DestPath}': {result.ErrorMessage}", MsiSession.InstallMessage.ERROR);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Reached for exceptions from enumeration, directory deletion or the ".."
                    // check. Items already moved stay in the temp folder. If the attribute or ACL
                    // reads below throw, the outer catch logs that and still returns 1.
                    session.Log($"Failed to move {srcPath} to {dstPath}: {ex.Message}", MsiSession.InstallMessage.ERROR);
                    var attributes = File.GetAttributes(srcPath);
                    session.Log($"Source attributes: {attributes}", MsiSession.InstallMessage.INFO);
                    var acl = new DirectoryInfo(srcPath).GetAccessControl();
                    foreach (FileSystemAccessRule rule in acl.GetAccessRules(true, true, typeof(System.Security.Principal.SecurityIdentifier)))
                    {
                        session.Log($"ACL: {rule.IdentityReference} - {rule.FileSystemRights} - {rule.AccessControlType}", MsiSession.InstallMessage.INFO);
                    }
                    return 1;
                }
            }

            // Lists every found item, including items in which some individual files failed to
            // move.
            session.Log($"Final destination for moved items: {destFolder}", MsiSession.InstallMessage.INFO);
            session.Log($"Moved Items: {string.Join(", ", foundItems)}", MsiSession.InstallMessage.INFO);

            // 0 = success in MSI/WiX
            return 0;
        }
        catch (Exception ex)
        {
            // Log any unhandled exceptions
            session.Log($"Unhandled exception: {ex.Message}", MsiSession.InstallMessage.ERROR);
            return 1;
        }
    }

    /// <summary>
    /// Outcome of one file move. ErrorMessage is set only when Success is false.
    /// </summary>
    public class FileMoveResult
    {
        public string SourcePath { get; set; } = string.Empty;
        public string DestPath { get; set; } = string.Empty;
        public bool Success { get; set; }
        public string? ErrorMessage { get; set; }
    }

    // Query for running TelmeMexFsp driver services and stop and delete them so that
    // in-use handles inside SxS\SxS.XXXX are released before the move.
    private static void StopRunningTelmeMexFspServices(IMsiSession session, IProcessExecutor executor)
    {
        try
        {
            session.Log("Querying running TelmeMexFsp driver services.", MsiSession.InstallMessage.INFO);
            // Lists driver services in every state. The output lines are then parsed block by
            // block.
            var lines = executor.ExecuteCommandCaptureOutput("sc.exe query type= driver state= all");

            // Parse sc.exe query output. Each service block looks like:
            //   SERVICE_NAME: TelmeMexFsp+<version>
            //     DISPLAY_NAME: TelmeMexFsp+<version>
            //     TYPE               : FILE_SYSTEM_DRIVER
            //     STATE              : RUNNING
            // Only blocks with the TelmeMexFsp+ service name, a FILE_SYSTEM_DRIVER type and a
            // RUNNING state are stopped and deleted.
            string? currentName = null;
            // These flags describe the current block only. They are reset whenever a new
            // SERVICE_NAME line starts a block.
            var currentRunning = false;
            var currentIsDriver = false;

            foreach (var line in lines)
            {
                // A SERVICE_NAME line ends the previous block. That block is acted on first and
                // only then is the state reset.
                if (line.StartsWith("SERVICE_NAME:", StringComparison.OrdinalIgnoreCase))
                {
                    // Flush previous block first
                    if (currentName != null && currentRunning && currentIsDriver)
                    {
                        StopAndDeleteService(session, executor, currentName);
                    }

                    currentName = null;
                    currentRunning = false;
                    currentIsDriver = false;
                    // The match is case-sensitive. Blocks for other services keep a null name, so
                    // their TYPE and STATE lines are ignored.
                    if (line.Contains("TelmeMexFsp+"))
                    {
                        // The name is rebuilt from everything after the first '+', trimmed. For
                        // example "SERVICE_NAME: TelmeMexFsp+1.2" gives "TelmeMexFsp+1.2".
                        var idx = line.IndexOf('+');
                        // A line that ends in '+' yields no name, so that block is skipped.
                        if (idx != -1 && idx + 1 < line.Length)
                        {
                            currentName = "TelmeMexFsp+" + line.Substring(idx + 1).Trim();
                        }
                    }
                }

                if (currentName != null)
                {
                    // Upper-casing makes the keyword checks case-insensitive. Both words must be
                    // on the same line for a flag to be set.
                    var upper = line.ToUpperInvariant();
                    if (upper.Contains("STATE") && upper.Contains("RUNNING"))
                        currentRunning = true;

                    if (upper.Contains("TYPE") && upper.Contains("FILE_SYSTEM_DRIVER"))
                        currentIsDriver = true;
                }
            }

            // Flush the last block
            if (currentName != null && currentRunning && currentIsDriver)
            {
                // The last block has no following SERVICE_NAME line, so it is handled here.
                StopAndDeleteService(session, executor, currentName);
            }
        }
        catch (Exception ex)
        {
            // A failed query is only a warning. The action continues to the DLL lookup with any
            // services left running.
            session.Log($"Warning: could not query TelmeMexFsp driver services: {ex.Message}", MsiSession.InstallMessage.INFO);
        }
    }

    /// <summary>
    /// Stops and then deletes one service by its quoted name. Exit codes are logged but not
    /// checked, so a failed stop still leads to the delete and never ends the action.
    /// </summary>
    private static void StopAndDeleteService(IMsiSession session, IProcessExecutor executor, string serviceName)
    {
        try
        {
            session.Log($"Stopping driver service to release kernel namespace: {serviceName}", MsiSession.InstallMessage.INFO);
            var stopExit = executor.ExecuteCommandReturnExitCode($"sc.exe stop \"{serviceName}\"");
            session.Log($"sc.exe stop {serviceName}: exit {stopExit}", MsiSession.InstallMessage.INFO);

            var deleteExit = executor.ExecuteCommandReturnExitCode($"sc.exe delete \"{serviceName}\"");
            session.Log($"sc.exe delete {serviceName}: exit {deleteExit}", MsiSession.InstallMessage.INFO);
        }
        catch (Exception ex)
        {
            // Exceptions are swallowed here so that one service cannot stop the handling of the
            // remaining blocks.
            session.Log($"Warning: failed to stop/delete service {serviceName}: {ex.Message}", MsiSession.InstallMessage.INFO);
        }
    }
}
