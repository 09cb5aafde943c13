/*
 * Runs a bundled runtime installer as a hidden child process and turns failure into an exception.
 * InstallRunTimeAsync gets the executable path from GetRuntimeInstaller, which reads the WPFPath
 * registry value, and starts the process with its output and error streams redirected. The two
 * event handlers log each non-empty output line at debug level and each non-empty error line at
 * error level. The wait is capped at 60 seconds, after which the process is killed before its exit
 * code is checked.
 */
using System.Diagnostics;
using System.IO;
using PRIVERIO.Client.CommonServices.Enums;
using PRIVERIO.Client.CommonServices.Interfaces;
using WELTERIA.PRIVERIO.Logger;
using WELTERIA.PRIVERIO.RegistryHelper;

namespace PRIVERIO.Client.WPF.Services;

/// <summary>
/// Service for installing runtime dependencies.
/// </summary>
public class RunTimeInstallerService : IRunTimeInstallerService
{
    private readonly ILog _logger;
    private readonly IRegistryKeyHelper _registryKeyHelper;

    public RunTimeInstallerService(ILog logger, IRegistryKeyHelper registryKeyHelper)
    {
        // Wraps the injected logger with the Install category and the RunTimeInstaller id for
        // entries from this service.
        _logger = new LogWithContext(logger, new LogContext { Category = "Install", Id = "RunTimeInstaller" });
        _registryKeyHelper = registryKeyHelper;
    }

    public async Task InstallRunTimeAsync(RuntimeType type)
    {
        // Only RuntimeType.WindowsAppRuntime maps to an installer; any other value throws
        // NotSupportedException before a process is started.
        string runtimePath = GetRuntimeInstaller(type);

        _logger.WriteDebug("RunTimeInstallerService will start '{0}'", null, nameof(InstallRunTimeAsync), runtimePath);

        var startInfo = new ProcessStartInfo
        {
            FileName = runtimePath,
            UseShellExecute = false,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
            RedirectStandardInput = true,
            CreateNoWindow = true
        };

        var installProcess = new Process
        {
            StartInfo = startInfo,
            EnableRaisingEvents = true
        };

        // The handlers are attached before BeginOutputReadLine and BeginErrorReadLine start the
        // asynchronous reads that raise them.
        installProcess.OutputDataReceived += Process_OutputDataReceived;
        installProcess.ErrorDataReceived += Process_ErrorDataReceived;

        installProcess.Start();
        installProcess.BeginOutputReadLine();
        installProcess.BeginErrorReadLine();

        var cts = new CancellationTokenSource();
        // On timeout the cancelled wait throws, the exception is swallowed, and the HasExited
        // check below decides what happens next.
        cts.CancelAfter(TimeSpan.FromSeconds(60));

        try
        {
            await installProcess.WaitForExitAsync(cts.Token);
        }
        catch (OperationCanceledException)
        {
        }

        if (!installProcess.HasExited)
        {
            // WaitForExit after Kill makes ExitCode readable, and a killed process exits nonzero,
            // so a timeout ends in the exception below.
            installProcess.Kill();
            installProcess.WaitForExit();
        }

        if (installProcess.ExitCode != 0)
        {
            throw new Exception($"RunTimeInstallerService process '{runtimePath}' exited with error code {installProcess.ExitCode}");
        }

        _logger.WriteDebug("RunTimeInstallerService process exited with zero");
    }

    private string GetRuntimeInstaller(RuntimeType type)
    {
        // Example: a WPFPath of C:\App\Client.exe gives
        // C:\App\Runtimes\WindowsAppRuntimeInstall-x64.exe. A null or empty value leaves the
        // relative folder Runtimes, which is resolved against the working directory.
        var wpfPath = _registryKeyHelper.GetStringValue("WPFPath") ?? string.Empty;

        string runtimeFolder;
        if (!string.IsNullOrEmpty(wpfPath))
        {
            string appFolder = Path.GetDirectoryName(wpfPath) ?? string.Empty;
            runtimeFolder = Path.Combine(appFolder, "Runtimes");
        }
        else
        {
            runtimeFolder = "Runtimes";
        }

        if (type == RuntimeType.WindowsAppRuntime)
        {
            return Path.Combine(runtimeFolder, "WindowsAppRuntimeInstall-x64.exe");
        }

        throw new NotSupportedException($"RuntimeType {type} is not supported.");
    }

    private void Process_ErrorDataReceived(object? sender, DataReceivedEventArgs e)
    {
        if (string.IsNullOrEmpty(e.Data))
        {
            return;
        }

        _logger.WriteError("ERROR: " + e.Data);
    }

    private void Process_OutputDataReceived(object? sender, DataReceivedEventArgs e)
    {
        if (string.IsNullOrEmpty(e.Data))
        {
            return;
        }

        _logger.WriteDebug("OUTPUT: " + e.Data);
    }
}
