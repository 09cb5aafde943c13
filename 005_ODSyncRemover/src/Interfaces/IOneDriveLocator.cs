namespace ODSyncRemover.Interfaces;

internal interface IOneDriveLocator
{
    /// <summary>
    /// The path of OneDrive.exe, or null when it cannot be found.
    /// </summary>
    string? GetOneDriveEnginePath();
}
