namespace ODSyncRemover.Interfaces;

/// <summary>
/// The Cloud Files (cfapi) and kernel32 calls used to take a synced folder apart.
/// </summary>
internal interface ICloudFilesApi
{
    /// <summary>
    /// Returns the HRESULT of CfUnregisterSyncRoot; 0 is success.
    /// </summary>
    int UnregisterSyncRoot(string mountPoint);

    /// <summary>
    /// Removes an empty directory; on failure <paramref name="lastError"/> holds the Win32 error.
    /// </summary>
    bool RemoveDirectory(string path, out int lastError);

    /// <summary>
    /// Deletes the Cloud Filter reparse point of a file or directory; true also when it has none.
    /// </summary>
    bool ClearReparsePoint(string path);
}
