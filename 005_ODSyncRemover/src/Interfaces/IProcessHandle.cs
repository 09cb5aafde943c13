namespace ODSyncRemover.Interfaces;

internal interface IProcessHandle : IDisposable
{
    /// <summary>
    /// The path of the process image, or null when it cannot be read.
    /// </summary>
    string? TryGetMainModulePath();

    bool WaitForExit(int milliseconds);
}
