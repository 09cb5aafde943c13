/*
 * Creates IProcessHandle wrappers for processes found by name, for all running processes, or for a
 * newly started one; each returned handle owns its Process and should be disposed.
 */
using System.Diagnostics;
using ODSyncRemover.Interfaces;

namespace ODSyncRemover.Infrastructure;

internal sealed class ProcessRunner : IProcessRunner
{
    public IReadOnlyList<IProcessHandle> GetProcessesByName(string name)
        => Process.GetProcessesByName(name).Select(p => (IProcessHandle)new ProcessHandleAdapter(p)).ToList();

    public IReadOnlyList<IProcessHandle> GetAllProcesses()
        => Process.GetProcesses().Select(p => (IProcessHandle)new ProcessHandleAdapter(p)).ToList();

    public IProcessHandle? Start(ProcessStartInfo startInfo)
    {
        var process = Process.Start(startInfo);
        // Process.Start can return null when no new process was started, and that null is passed
        // on.
        return process is null ? null : new ProcessHandleAdapter(process);
    }
}
