// Stand-in for the core's registry and database stores behind InterfaceLink's OnStoreData /
// OnRetrieveData (e.g. 010's User keeps "ExternalUserId" there between runs) and for the provider
// settings 002's ProviderManager reads and writes: both stores are kept in one JSON file,
// PriverioCore.data.json in the --user_data_path folder, so values outlive the process.
using System.Text.Json;
using Lanlalor.Priverio.Ui;

namespace PriverioCore;

public sealed class CoreDataStore
{
    private readonly object _lock = new();
    private readonly string _file;
    private readonly Dictionary<string, string> _values;

    public CoreDataStore(string file)
    {
        _file = file;
        _values = File.Exists(file)
            ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file)) ?? new()
            : new();
    }

    /// <summary>
    /// Null for a name never stored.
    /// </summary>
    public string? Retrieve(DataStore store, string name)
    {
        lock (_lock)
        {
            return _values.GetValueOrDefault(Key(store, name));
        }
    }

    public void Store(DataStore store, string name, string value)
    {
        lock (_lock)
        {
            _values[Key(store, name)] = value;
            File.WriteAllText(_file, JsonSerializer.Serialize(_values));
        }
    }

    private static string Key(DataStore store, string name) => $"{store}/{name}";
}
