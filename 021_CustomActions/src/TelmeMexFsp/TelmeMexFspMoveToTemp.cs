namespace CustomActions.TelmeMexFsp;

public class TelmeMexFspMoveToTemp
{
    /// <summary>
    /// Entry point called by Windows Installer with the session handle. It builds the real
    /// file-system, process and environment helpers and hands them to ExecuteInternal, which can
    /// also take substitutes. Any exception is logged and turned into 1, so the installer sees a
    /// failed action rather than an unhandled crash.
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
            // If the session could not be created, session is still null and nothing is logged;
            // the action still returns 1.
            session?.Log($"Unhandled exception: {ex.Message}", MsiSession.InstallMessage.ERROR);
            if (!string.IsNullOrEmpty(ex.StackTrace) && session != null)
                session.Log($"Stack trace: {ex.StackTrace}", MsiSession.InstallMessage.INFO);
            return 1;
        }
    }

    /// <summary>
    /// Finds the installed x64 driver DLL, stops and deletes the matching running driver services,
    /// unregisters the DLL, then moves the SxS, DriverDev and Drivers items out of the install
    /// folder into a new folder under the Windows Temp directory. Returns 0 on success or when
    /// there is nothing to do, and 1 on any failure.
    /// </summary>
    public static int ExecuteInternal(
        IMsiSession session,
        IFileSystem fileSystem,
        IProcessExecutor executor,
        IEnvironmentHelper envHelper)
    {
        try
        {
            session.Log($"Starting Custom Action: {nameof(TelmeMexFspMoveToTemp)}", MsiSession.InstallMessage.INFO);

            // Source path (where the current install will move from).
            var appPath = session.GetProperty("CURRENT_INSTALL_PATH")?.TrimEnd('\\');
            if (string.IsNullOrWhiteSpace(appPath))
            {
                // APPDIR is used only when CURRENT_INSTALL_PATH is empty or whitespace. Both
                // values have trailing backslashes trimmed so later Path.Combine and string
                // comparisons see one form.
                appPath = session.GetProperty("APPDIR")?.TrimEnd('\\');
            }

            // Driver details.
            var currentWelteriaFspPath = session.GetProperty("CURRENT_IAMFSP_PATH")?.TrimEnd('\\');
            var currentWelteriaFspVersion = session.GetProperty("CURRENT_IAMFSP_VERSION");
            var packageVersion = session.GetProperty("ProductVersion");

            var windowsTempPath = Path.Combine(envHelper.GetFolderPath(Environment.SpecialFolder.Windows), "Temp").TrimEnd('\\');

            // When there is no install path there is nothing to move, so this counts as success
            // rather than failure.
            if (string.IsNullOrWhiteSpace(appPath))
            {
                session.Log("AppPath is null or empty, exiting with code 0.", MsiSession.InstallMessage.INFO);
                return 0;
            }

            // Fallback: if the driver version property is empty or "0", read DriverVersion
            // directly from HKLM.
            if (string.IsNullOrWhiteSpace(currentWelteriaFspVersion) || currentWelteriaFspVersion == "0")
            {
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

            // Stop running driver services so that their file handles are released before
            // the driver folders are moved.
            StopRunningTelmeMexFspServices(session, executor);

            var dllFileName = "TelmeMexFsp-x64.dll";

            // Prefer the version-specific path from the registry (CURRENT_IAMFSP_PATH). Fall back
            // to a SxS glob search if the property is missing.
            var sxsPath = Path.Combine(appPath, "SxS");

            // With no driver path, an empty version gives a folder named "SxS." with nothing after
            // it; the glob searches below then take over.
            var dllPath = !string.IsNullOrWhiteSpace(currentWelteriaFspPath)
                ? Path.Combine(currentWelteriaFspPath, dllFileName)
                : Path.Combine(appPath, @"SxS\SxS." + currentWelteriaFspVersion + @"\" + dllFileName);

            // If the versioned directory doesn't exist, glob SxS directories for one matching
            // the version and use the DLL that's actually there.
            if (!fileSystem.FileExists(dllPath) && !string.IsNullOrWhiteSpace(currentWelteriaFspVersion))
            {
                dllPath = fileSystem.EnumerateDirectories(sxsPath, "SxS." + currentWelteriaFspVersion + "*")
                    .Select(dir => Path.Combine(dir, dllFileName))
                    .FirstOrDefault(fileSystem.FileExists)
                    ?? dllPath;
            }

            // Last-resort: accept any SxS.* directory containing the DLL.
            if (!fileSystem.FileExists(dllPath))
            {
                dllPath = fileSystem.EnumerateDirectories(sxsPath, "SxS.*")
                    .Select(dir => Path.Combine(dir, dllFileName))
                    .FirstOrDefault(fileSystem.FileExists)
                    ?? dllPath;
            }

            // Final fallback: use CURRENT_IAMFSP_NAME if available for an exact match.
            if (!fileSystem.FileExists(dllPath))
            {
                var currentWelteriaFspName = session.GetProperty("CURRENT_IAMFSP_NAME")?.TrimEnd('\\');
                if (!string.IsNullOrWhiteSpace(currentWelteriaFspName))
                {
                    // CURRENT_IAMFSP_NAME is treated as a folder path, and the DLL file name is
                    // appended to it.
                    var dllPathFromName = Path.Combine(currentWelteriaFspName, dllFileName);
                    if (fileSystem.FileExists(dllPathFromName))
                    {
                        dllPath = dllPathFromName;
                    }
                }
            }

            if (!fileSystem.FileExists(dllPath))
            {
                // Nothing has been unregistered or moved yet; only services may already have been
                // stopped and deleted.
                session.Log($"DLL not found after fallbacks: {dllPath}. Cannot proceed without uninstalling the current driver.", MsiSession.InstallMessage.ERROR);
                return 1;
            }

            // Align appPath with the confirmed DLL location. Since dllPath is confirmed to
            // exist, <dllPath>\..\..\.. is taken as the actual appPath.
            var resolvedAppPathFromDll = Path.GetDirectoryName(Path.GetDirectoryName(Path.GetDirectoryName(dllPath)));
            // The replacement is made only when the folder exists and differs from the current
            // value. The comparison ignores case because Windows paths do too.
            if (!string.IsNullOrWhiteSpace(resolvedAppPathFromDll)
                && fileSystem.DirectoryExists(resolvedAppPathFromDll)
                && !string.Equals(appPath, resolvedAppPathFromDll, StringComparison.OrdinalIgnoreCase))
            {
                session.Log($"AppPath updated from DLL location: {appPath} → {resolvedAppPathFromDll}", MsiSession.InstallMessage.INFO);
                appPath = resolvedAppPathFromDll;
            }

            // Unregister the DLL
            var unregisterCommand = $"regsvr32.exe /u /s \"{dllPath}\"";
            // Any non-zero regsvr32 exit stops the action before anything is moved.
            var unregisterExitCode = executor.ExecuteCommandReturnExitCode(unregisterCommand);
            if (unregisterExitCode != 0)
            {
                session.Log($"DLL unregistration failed with exit code {unregisterExitCode}.", MsiSession.InstallMessage.ERROR);
                return 1;
            }

            // Move listed items (Drivers, DriverDev, SxS)
            var itemsToMove = new List<string> { "SxS", "DriverDev", "Drivers" };

            // Validate & find which items actually exist in appPath
            var foundItems = new List<string>();
            foreach (var item in itemsToMove)
            {
                var fullPath = Path.Combine(appPath, item);
                // Files count as found here, but MoveDirectory is still called for them below.
                if (fileSystem.DirectoryExists(fullPath) || fileSystem.FileExists(fullPath))
                {
                    foundItems.Add(item);
                }
                else
                {
                    session.Log($"Not found (ignoring): {fullPath}", MsiSession.InstallMessage.INFO);
                }
            }

            if (foundItems.Count == 0)
            {
                session.Log("No specified folders found, exiting script.", MsiSession.InstallMessage.INFO);
                return 0;
            }

            // Create a unique temp folder in {WindowsTemp}
            var baseTempPrefix = "TelmeMexFspTemp";
            var counter = 0;
            string destFolder;
            // Picks the first free name, for example TelmeMexFspTemp0 then TelmeMexFspTemp1, so
            // the contents of an earlier run are never overwritten. Only existing directories are
            // checked, not files of the same name.
            do
            {
                destFolder = Path.Combine(windowsTempPath, $"{baseTempPrefix}{counter}");
                counter++;
            }
            while (fileSystem.DirectoryExists(destFolder));

            fileSystem.CreateDirectory(destFolder);
            session.Log($"Created destination folder: {destFolder}", MsiSession.InstallMessage.INFO);

            // Move each found item with per-item logging and early exit on failure.
            foreach (var item in foundItems)
            {
                var srcPath = Path.Combine(appPath, item);
                var dstPath = Path.Combine(destFolder, item);
                try
                {
                    // Remove any previous content at destination to avoid conflicts
                    if (fileSystem.DirectoryExists(dstPath))
                    {
                        // The destination folder is brand new, so this only triggers if something
                        // appeared inside it during the run.
                        fileSystem.DeleteDirectory(dstPath, recursive: true);
                    }

                    fileSystem.MoveDirectory(srcPath, dstPath);

                    session.Log($"Successfully moved: {srcPath} to {dstPath}", MsiSession.InstallMessage.INFO);

                    // Post-move verification
                    if (fileSystem.DirectoryExists(srcPath))
                    {
                        session.Log($"Move operation incomplete: Source directory still exists at {srcPath}.", MsiSession.InstallMessage.ERROR);
                        return 1;
                    }
                }
                catch (Exception ex)
                {
                    session.Log($"Failed to move {srcPath} to {dstPath}: {ex.Message}", MsiSession.InstallMessage.ERROR);
                    return 1;
                }
            }

            session.Log($"Final destination for moved items: {destFolder}", MsiSession.InstallMessage.INFO);
            session.Log($"Moved Items: {string.Join(", ", foundItems)}", MsiSession.InstallMessage.INFO);

            // 0 = success in MSI/WiX
            return 0;
        }
        catch (Exception ex)
        {
            session.Log($"Unhandled exception: {ex.Message}", MsiSession.InstallMessage.ERROR);
            return 1;
        }
    }

    // Query for running TelmeMexFsp driver services and stop and delete them so that
    // in-use handles inside SxS\SxS.XXXX are released before the move.
    private static void StopRunningTelmeMexFspServices(IMsiSession session, IProcessExecutor executor)
    {
        try
        {
            session.Log("Querying running TelmeMexFsp driver services.", MsiSession.InstallMessage.INFO);
            var lines = executor.ExecuteCommandCaptureOutput("sc.exe query type= driver state= all");

            // Parse sc.exe query output. Each service block looks like:
            //   SERVICE_NAME: TelmeMexFsp+<version>
            //     DISPLAY_NAME: TelmeMexFsp+<version>
            //     TYPE               : FILE_SYSTEM_DRIVER
            //     STATE              : RUNNING
            // Only blocks with the TelmeMexFsp+ service name, a FILE_SYSTEM_DRIVER type and a
            // RUNNING state are stopped and deleted.
            string? currentName = null;
            var currentRunning = false;
            var currentIsDriver = false;

            foreach (var line in lines)
            {
                // A new SERVICE_NAME line closes the previous block. That block is acted on first,
                // and only then are its flags reset.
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

                    // The name is rebuilt from everything after the first '+', trimmed. For
                    // example "SERVICE_NAME: TelmeMexFsp+1.2" gives "TelmeMexFsp+1.2". A line that
                    // ends in '+' yields no name, so the block is skipped.
                    if (line.Contains("TelmeMexFsp+"))
                    {
                        var idx = line.IndexOf('+');
                        if (idx != -1 && idx + 1 < line.Length)
                        {
                            currentName = "TelmeMexFsp+" + line.Substring(idx + 1).Trim();
                        }
                    }
                }

                // State and type are tracked only inside a matching block. The matches are loose
                // substring checks, so a DISPLAY_NAME line containing those words would also set
                // the flags.
                if (currentName != null)
                {
                    if (line.Contains("STATE", StringComparison.OrdinalIgnoreCase) &&
                        line.Contains("RUNNING", StringComparison.OrdinalIgnoreCase))
                    {
                        currentRunning = true;
                    }

                    if (line.Contains("TYPE", StringComparison.OrdinalIgnoreCase) &&
                        line.Contains("FILE_SYSTEM_DRIVER", StringComparison.OrdinalIgnoreCase))
                    {
                        currentIsDriver = true;
                    }
                }
            }

            // Flush the last block
            if (currentName != null && currentRunning && currentIsDriver)
            {
                StopAndDeleteService(session, executor, currentName);
            }
        }
        catch (Exception ex)
        {
            session.Log($"Warning: could not query TelmeMexFsp driver services: {ex.Message}", MsiSession.InstallMessage.INFO);
        }
    }

    /// <summary>
    /// Stop and delete exit codes are only logged. A failed stop still goes on to delete, and
    /// neither result affects the caller.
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
            session.Log($"Warning: failed to stop/delete service {serviceName}: {ex.Message}", MsiSession.InstallMessage.INFO);
        }
    }
}
