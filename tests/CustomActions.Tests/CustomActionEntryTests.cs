/*
 * Drives installer custom actions through their static entries with a session handle string, then
 * checks the return code, the session properties the action set and the text it wrote to the
 * session log. Each test instance gets a fresh handle and temp folder. The constructor registers
 * an MsiSession under that handle and points MsiLogFileLocation at a file in the folder, which
 * LogText reads back. The driver cleanup tests call CleanupFirstTimeInstalls directly with
 * DriverCommands, which records every command line and answers sc.exe queries without running
 * anything.
 */
using CustomActions;
using CustomActions.Actions;
using CustomActions.CDMV2;
using CustomActions.LicenseKey;
using CustomActions.Logging;
using CustomActions.TelmeMexFsp;

namespace CustomActionsTests;

/// <summary>
/// Calls the custom actions' static entries the way msiexec does, with a handle string; the
/// stand-in session keeps that install's properties and writes its log into a temp folder.
/// </summary>
public sealed class CustomActionEntryTests : IDisposable
{
    /// <summary>
    /// A new handle per test instance keeps each test's session properties apart.
    /// </summary>
    private readonly string _handle = Guid.NewGuid().ToString("N");
    private readonly string _tempDir = Directory.CreateTempSubdirectory("ca-tests").FullName;
    private readonly MsiSession _install;

    public CustomActionEntryTests()
    {
        _install = new MsiSession(_handle);
        _install.SetProperty("MsiLogFileLocation", Path.Combine(_tempDir, "install.log"));
    }

    private string LogText => File.ReadAllText(_install.GetProperty("MsiLogFileLocation"));

    /// <summary>
    /// Removes the temp folder together with the log and any copied files.
    /// </summary>
    public void Dispose() => Directory.Delete(_tempDir, true);

    [Theory]
    [InlineData("", "1")]
    [InlineData("abc-123_def", "2")]
    [InlineData("abc123", "2")]
    public void ValidateLicenseKey_SetsResponseForRejectedKeys(string key, string expectedResponse)
    {
        _install.SetProperty("LICENSEKEY", key);

        // Rejected keys still return 0; the outcome shows only in LicenseValidationResponse: 1 for
        // the empty key, 2 for both non-empty ones here.
        var result = ValidateLicenseKeyHandler.ValidateLicenseKey(_handle);

        Assert.Equal(0, result);
        Assert.Equal(expectedResponse, _install.GetProperty("LicenseValidationResponse"));
    }

    [Fact]
    public void CopyLogFile_CopiesSessionLogToLogsFolder()
    {
        // The trailing separator is kept, and the expected logs path below appends to it directly.
        _install.SetProperty("CommonAppDataFolder", _tempDir + Path.DirectorySeparatorChar);
        _install.SetProperty("AI_BUILD_NAME", "Build_silent_msi");
        _install.SetProperty("INSTALL_MODE", "Install");

        var result = CopyLogFileHandler.Execute(_handle);

        Assert.Equal(0, result);
        // On non-Windows hosts backslashes are not separators, so this names a single folder
        // inside the temp folder.
        var logsDir = _tempDir + Path.DirectorySeparatorChar + @"TelmeMex\Cloud Drive Mapper\Logs";
        var copy = Assert.Single(Directory.GetFiles(logsDir));
        // The copy's name carries a timestamp of eight digits, a T and six digits.
        Assert.Matches(@"^PRIVERIO_MSI_Install_\d{8}T\d{6}\.log$", Path.GetFileName(copy));
        var copied = File.ReadAllText(copy);
        Assert.Contains("Copying log file from", copied);
        // Argument order matters: the session log must begin with the copied text, since logging
        // goes on after the copy.
        Assert.StartsWith(copied, LogText);
    }

    [Fact]
    public void CopyLogFile_UnknownBuildNameCopiesNothing()
    {
        _install.SetProperty("CommonAppDataFolder", _tempDir + Path.DirectorySeparatorChar);
        _install.SetProperty("AI_BUILD_NAME", "Build_silent");

        var result = CopyLogFileHandler.Execute(_handle);

        // An unrecognised AI_BUILD_NAME returns 1 and creates nothing: the temp folder still holds
        // only install.log.
        Assert.Equal(1, result);
        Assert.Single(Directory.GetFileSystemEntries(_tempDir));
        Assert.Contains("Unknown build name format: Build_silent", LogText);
    }

    [Theory]
    [InlineData(@"PROCESSPATH=/bin/echo|ignored;MSIXPATH=/opt/pkg dir\", 0, "[STDOUT] /opt/pkg dir")]
    [InlineData("AI_WNSAppPrereqHANDLER.EXE=/bin/false;MSIXPATH=/opt/pkg", 1, "exited with code: 1")]
    [InlineData("PROCESSPATH=/bin/true", 1, "MSIXPATH not provided")]
    public void WNSAppPrereqLauncher_StartsHandlerFromCustomActionData(string customActionData, int expected, string logged)
    {
        // In the first case /bin/echo runs and its stdout, the MSIXPATH value, is logged; the
        // second takes the process from the AI_WNSAppPrereqHANDLER.EXE key and logs its exit code
        // 1; the third returns 1 because MSIXPATH is missing.
        _install.SetProperty("CustomActionData", customActionData);

        var result = WNSAppPrereqLauncherHandler.Execute(_handle);

        Assert.Equal(expected, result);
        Assert.Contains(logged, LogText);
    }

    [Theory]
    [InlineData("2.8.1", 1, "running Cloud Drive Mapper 2.8.1")]
    [InlineData("", 0, "No unsupported V2 version detected.")]
    public void CheckV2UnsupportedVersions_FailsWhenVersionDetected(string detected, int expected, string logged)
    {
        // A non-empty detected version fails the action with 1 and names that version in the log;
        // an empty one passes with 0.
        _install.SetProperty("CDMV2_UNSUPPORTED_VERSION", detected);

        var result = CheckV2UnsupportedVersionsHandler.Execute(_handle);

        Assert.Equal(expected, result);
        Assert.Contains(logged, LogText);
    }

    [Fact]
    public void SetInstallerVersionProperty_VersionsPathWhenSideBySide()
    {
        _install.SetProperty("Version", "3.24.2");
        _install.SetProperty("APPDIR", @"C:\App\");
        _install.SetProperty("SXSENABLED", "1");

        var result = SetInstallerVersionPropertyHandler.Execute(_handle);

        Assert.Equal(0, result);
        Assert.Equal("3.24.2", _install.GetProperty("InstallerVersion"));
        // APPDIR's trailing backslash is not part of the expected path, which is APPDIR joined
        // with the version when SXSENABLED is 1.
        Assert.Equal(Path.Combine(@"C:\App", "3.24.2"), _install.GetProperty("InstallerVersionedPath"));
    }

    [Fact]
    public void CleanupFirstTimeInstalls_UnregistersTheDllMovedBackToAppPath()
    {
        // The first temp folder searched is LocalApplicationData\Temp, which is $XDG_DATA_HOME/Temp here.
        string previous = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
        // Points LocalApplicationData at the temp folder; the old value is restored in finally
        // because the variable is process-wide.
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", _tempDir);
        // A DLL left in a first-time-install temp folder, under the side-by-side subpath for
        // version 1.2.3.
        string tempDll = Path.Combine(_tempDir, "Temp", "TelmeMexFspTemp1", @"SxS\SxS.1.2.3", "TelmeMexFsp-x64.dll");
        Directory.CreateDirectory(Path.GetDirectoryName(tempDll));
        File.WriteAllText(tempDll, "");
        string appPath = Path.Combine(_tempDir, "App");
        var commands = new DriverCommands("1.2.3");

        try
        {
            Assert.Equal(0, TelmeMexFspDriverCleanupHandler.CleanupFirstTimeInstalls(_install, appPath, commands, new FileSystemWrapper()));
        }
        finally
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", previous);
        }

        // DriverCommands records the regsvr32 /u target only if that file exists at that moment,
        // so the DLL must already be under appPath when it is unregistered; the temp copy is still
        // there afterward.
        Assert.Equal(Path.Combine(appPath, @"SxS\SxS.1.2.3", "TelmeMexFsp-x64.dll"), commands.UnregisteredExisting);
        Assert.True(File.Exists(tempDll));
    }

    [Fact]
    public void CleanupFirstTimeInstalls_LeavesAStoppedDriverListedBetweenRunningOnes()
    {
        // sc.exe output in which the TelmeMexFsp driver is STOPPED and sits between two RUNNING
        // drivers, so each STATE line has to be read against its own SERVICE_NAME.
        string[] query =
        [
            "SERVICE_NAME: Wof", "        TYPE               : 2  FILE_SYSTEM_DRIVER", "        STATE              : 4  RUNNING",
            "SERVICE_NAME: TelmeMexFsp+1.2.3", "        TYPE               : 2  FILE_SYSTEM_DRIVER", "        STATE              : 1  STOPPED",
            "SERVICE_NAME: wcifs", "        TYPE               : 2  FILE_SYSTEM_DRIVER", "        STATE              : 4  RUNNING",
        ];
        var commands = new DriverCommands("1.2.3", query);

        TelmeMexFspDriverCleanupHandler.CleanupFirstTimeInstalls(_install, Path.Combine(_tempDir, "App"), commands, new FileSystemWrapper());

        // No stop command may be issued, since the only matching driver is already stopped.
        Assert.DoesNotContain(commands.Run, c => c.StartsWith("sc.exe stop"));
    }

    /// <summary>sc.exe reporting one running TelmeMexFsp driver unless a query is given; regsvr32's target is kept when it exists then.</summary>
    private sealed class DriverCommands(string version, string[] query = null) : IProcessExecutor
    {
        /// <summary>
        /// Set by a regsvr32 /u call whose first quoted argument names an existing file.
        /// </summary>
        public string UnregisteredExisting { get; private set; }

        /// <summary>
        /// Every command line passed in, in order.
        /// </summary>
        public List<string> Run { get; } = [];

        public string[] ExecuteCommandCaptureOutput(string command)
        {
            Run.Add(command);
            // Splitting on quotes puts the first quoted argument at index 1.
            if (command.StartsWith("regsvr32.exe /u") && File.Exists(command.Split('"')[1]))
            {
                UnregisteredExisting = command.Split('"')[1];
            }

            // Only sc.exe query commands get output: the given query lines, or one running
            // TelmeMexFsp driver of the given version; every other command gets none.
            return command.StartsWith("sc.exe query")
                ? query ?? [$"SERVICE_NAME: TelmeMexFsp+{version}", "        TYPE               : 2  FILE_SYSTEM_DRIVER", "        STATE              : 4  RUNNING"]
                : [];
        }

        /// <summary>
        /// The other process calls throw NotSupportedException with the command, so any use of them
        /// fails the test.
        /// </summary>
        public int ExecuteCommandReturnExitCode(string command) => throw new NotSupportedException(command);

        public int ExecuteProcess(string fileName, string arguments, out string stdout, out string stderr) => throw new NotSupportedException(fileName);
    }
}
