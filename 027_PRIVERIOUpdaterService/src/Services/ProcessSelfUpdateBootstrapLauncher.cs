/*
 * Starts the self-update bootstrap executable as a separate hidden process and reports its process
 * id. Launch checks that the bootstrap path is given and exists, then builds the command line with
 * BuildArguments. It runs the bootstrap from the bootstrap's own folder and does not wait for it.
 * Any start exception becomes a failed result.
 */
using PRIVERIO.Updater.Service.Contracts;
using PRIVERIO.Updater.Service.Models;
using System.Diagnostics;

namespace PRIVERIO.Updater.Service.Services;

public sealed class ProcessSelfUpdateBootstrapLauncher : ISelfUpdateBootstrapLauncher
{
    public SelfUpdateBootstrapLaunchResult Launch(SelfUpdatePlan plan)
    {
        if (string.IsNullOrWhiteSpace(plan.BootstrapExecutablePath))
        {
            return SelfUpdateBootstrapLaunchResult.Failed(
                "self-update-bootstrap-path-missing",
                "Self-update bootstrap executable path is required.");
        }

        if (!File.Exists(plan.BootstrapExecutablePath))
        {
            return SelfUpdateBootstrapLaunchResult.Failed(
                "self-update-bootstrap-missing",
                $"Self-update bootstrap executable '{plan.BootstrapExecutablePath}' does not exist.");
        }

        var arguments = BuildArguments(plan);
        // The working directory is the bootstrap's folder, falling back to the current directory
        // when the path has none.
        var startInfo = new ProcessStartInfo
        {
            FileName = plan.BootstrapExecutablePath,
            Arguments = arguments,
            UseShellExecute = false,
            CreateNoWindow = true,
            WorkingDirectory = Path.GetDirectoryName(plan.BootstrapExecutablePath) ?? Environment.CurrentDirectory
        };

        try
        {
            // The process is neither awaited nor disposed here; only its id goes back to the
            // caller.
            var process = Process.Start(startInfo);
            if (process is null)
            {
                return SelfUpdateBootstrapLaunchResult.Failed(
                    "self-update-bootstrap-start-null-process",
                    "Bootstrap process start returned null.");
            }

            return SelfUpdateBootstrapLaunchResult.Started(
                "self-update-bootstrap-started",
                "Self-update bootstrap handoff process started.",
                process.Id);
        }
        catch (Exception ex)
        {
            return SelfUpdateBootstrapLaunchResult.Failed(
                "self-update-bootstrap-start-failed",
                $"Failed to start self-update bootstrap process: {ex.Message}");
        }
    }

    internal static string BuildArguments(SelfUpdatePlan plan)
    {
        // Produces, for example, --mode self-update --service-name "Svc" --payload "…" --target
        // "…" --state-file "…" --hook-stop --hook-replace --hook-restart. The three hook flags are
        // always present.
        string[] args =
        [
            "--mode", "self-update",
            "--service-name", Quote(plan.ServiceName),
            "--payload", Quote(plan.StagedPayloadPath),
            "--target", Quote(plan.CurrentServiceExecutablePath),
            "--state-file", Quote(plan.StateFilePath),
            "--hook-stop",
            "--hook-replace",
            "--hook-restart"
        ];

        return string.Join(' ', args);
    }

    private static string Quote(string value)
    {
        // Embedded quotes are doubled and the whole value is wrapped in quotes, so a"b becomes
        // "a""b".
        var escaped = value.Replace("\"", "\"\"", StringComparison.Ordinal);
        return "\"" + escaped + "\"";
    }
}
