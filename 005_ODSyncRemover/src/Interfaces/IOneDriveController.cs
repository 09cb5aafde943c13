namespace ODSyncRemover.Interfaces;

internal interface IOneDriveController
{
    /// <summary>
    /// Runs OneDrive.exe with one command-line argument, such as /shutdown.
    /// </summary>
    void ExecuteCommand(string argument, string oneDriveExe);

    /// <summary>
    /// Shuts OneDrive down and waits until it stays stopped; false when it did not within the timeout.
    /// </summary>
    Task<bool> WaitForStoppedAsync(string oneDriveExe, TimeSpan timeout);
}
