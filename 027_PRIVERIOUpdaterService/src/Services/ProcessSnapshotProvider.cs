/*
 * Takes a snapshot of running processes with id, name, session and, where readable, executable
 * path. Every Process object is disposed after reading. Processes that exit or refuse access while
 * being read are left out.
 */
using System.Diagnostics;
using PRIVERIO.Updater.Service.Contracts;
using PRIVERIO.Updater.Service.Models;

namespace PRIVERIO.Updater.Service.Services;

[System.Runtime.Versioning.SupportedOSPlatform("windows")]
public sealed class ProcessSnapshotProvider : IProcessSnapshotProvider
{
    public IReadOnlyList<ProcessSnapshot> GetSnapshots()
    {
        var all = Process.GetProcesses();
        var result = new List<ProcessSnapshot>(all.Length);

        foreach (var process in all)
        {
            using (process)
            {
                string? executablePath;
                try
                {
                    executablePath = TryGetExecutablePath(process);
                    // Reading the name or session can throw if the process has exited, and such a
                    // process is skipped rather than added with partial data.
                    result.Add(new ProcessSnapshot(process.Id, process.ProcessName, process.SessionId, executablePath));
                }
                catch (Exception ex) when (ex is InvalidOperationException or System.ComponentModel.Win32Exception)
                {
                }
            }
        }

        return result;
    }

    private static string? TryGetExecutablePath(Process process)
    {
        try
        {
            // The path is null when the main module cannot be read, but the process is still
            // listed.
            return process.MainModule?.FileName;
        }
        catch (Exception ex) when (ex is InvalidOperationException or System.ComponentModel.Win32Exception)
        {
            return null;
        }
    }
}
