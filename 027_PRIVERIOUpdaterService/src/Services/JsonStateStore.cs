/*
 * Loads and saves updater state as indented JSON at a path fixed at construction. Read returns a
 * fresh UpdaterState when the file is missing, holds a JSON null, or fails to parse, so a corrupt
 * file resets state instead of throwing. Write creates the parent directory first, then replaces
 * the whole file contents.
 */
using System.Text.Json;
using PRIVERIO.Updater.Service.Contracts;
using PRIVERIO.Updater.Service.Models;
using PRIVERIO.Updater.Service.Options;

namespace PRIVERIO.Updater.Service.Services;

/// <summary>
/// Persists updater state as JSON at the configured state file path.
/// </summary>
public sealed class JsonStateStore : IStateStore
{
    private static readonly JsonSerializerOptions SerializerOptions = new()
    {
        WriteIndented = true
    };

    private readonly string _stateFilePath;

    public JsonStateStore(UpdaterOptions options)
    {
        _stateFilePath = options.StateFilePath;
    }

    public UpdaterState Read()
    {
        if (!File.Exists(_stateFilePath))
        {
            return new UpdaterState();
        }

        string raw = File.ReadAllText(_stateFilePath);
        try
        {
            UpdaterState? state = JsonSerializer.Deserialize<UpdaterState>(raw, SerializerOptions);
            return state ?? new UpdaterState();
        }
        catch (JsonException)
        {
            return new UpdaterState();
        }
    }

    public void Write(UpdaterState state)
    {
        string? directory = Path.GetDirectoryName(_stateFilePath);
        // GetDirectoryName gives an empty string for a bare file name, in which case no directory
        // is created.
        if (!string.IsNullOrWhiteSpace(directory))
        {
            Directory.CreateDirectory(directory);
        }

        string raw = JsonSerializer.Serialize(state, SerializerOptions);
        File.WriteAllText(_stateFilePath, raw);
    }
}
