using System.Diagnostics;

namespace ODSyncRemover.Interfaces;

/// <summary>
/// Finds and starts processes. Every handle returned must be disposed by the caller.
/// </summary>
internal interface IProcessRunner
{
    IReadOnlyList<IProcessHandle> GetProcessesByName(string name);
    IReadOnlyList<IProcessHandle> GetAllProcesses();
    IProcessHandle? Start(ProcessStartInfo startInfo);
}
