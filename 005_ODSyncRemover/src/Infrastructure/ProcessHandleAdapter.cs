/*
 * Exposes a System.Diagnostics.Process through IProcessHandle; disposing the adapter disposes the
 * wrapped process.
 */
using System.Diagnostics;
using ODSyncRemover.Interfaces;

namespace ODSyncRemover.Infrastructure;

internal sealed class ProcessHandleAdapter : IProcessHandle
{
    private readonly Process _process;

    public ProcessHandleAdapter(Process process) => _process = process;

    public string? TryGetMainModulePath()
    {
        // MainModule throws when the process has exited or cannot be inspected; both cases yield
        // null.
        try { return _process.MainModule?.FileName; }
        catch { return null; }
    }

    public bool WaitForExit(int milliseconds) => _process.WaitForExit(milliseconds);

    public void Dispose() => _process.Dispose();
}
