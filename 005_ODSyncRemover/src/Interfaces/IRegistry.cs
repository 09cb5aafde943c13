namespace ODSyncRemover.Interfaces;

/// <summary>
/// Opens keys of the current user's and the machine's registry; null when the key is missing.
/// </summary>
internal interface IRegistry
{
    IRegistryKey? OpenCurrentUser(string subKeyPath, bool writable);
    IRegistryKey? OpenLocalMachine(string subKeyPath, bool writable);
}

/// <summary>
/// One open registry key; disposing it closes the key.
/// </summary>
internal interface IRegistryKey : IDisposable
{
    string[] GetSubKeyNames();
    string[] GetValueNames();
    IRegistryKey? OpenSubKey(string name, bool writable);

    /// <summary>
    /// A null name reads the key's default value; a missing value gives null.
    /// </summary>
    object? GetValue(string? name);

    void DeleteSubKeyTree(string name);
    void DeleteValue(string name);
}
