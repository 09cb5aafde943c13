/*
 * Holds cached items by string key and is serialized with Newtonsoft.Json through its private
 * fields. AddOrUpdate stamps each item with its dictionary key and the dictionary's default
 * lifetime before storing it. The OnDeserialized callback repeats that stamping for every loaded
 * entry, so items read back agree with their keys and with the stored lifetime.
 */
using Lanlalor.Providers.Common.Interfaces;
using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace Lanlalor.Providers.Common.Models;

public class CacheDictionary<TValue> : IEnumerable<TValue> where TValue : ICacheDictionaryItem
{
    [JsonProperty]
    private readonly Dictionary<string, TValue> _items;

    [JsonProperty]
    private readonly TimeSpan _defaultLifetime;

    public CacheDictionary(TimeSpan defaultLifetime)
    {
        _defaultLifetime = defaultLifetime;
        _items = new Dictionary<string, TValue>();
    }

    /// <summary>
    /// Json.NET uses this constructor when reading; _defaultLifetime is left at TimeSpan.Zero here
    /// and gets a value only if the serialized data supplies it.
    /// </summary>
    [JsonConstructor]
    private CacheDictionary()
    {
        _items = new Dictionary<string, TValue>();
    }

    public void AddOrUpdate(string key, TValue value)
    {
        value.Key = key;
        // Any lifetime the item already had is overwritten, so stored items carry the dictionary
        // default.
        value.SetLifetime(_defaultLifetime);

        _items[key] = value;
    }

    public bool ContainsKey(string key) => _items.ContainsKey(key);

    public bool TryGetValue(string key, out TValue value) => _items.TryGetValue(key, out value);

    public TValue GetValue(string key, TValue fallback = default)
    {
        if (_items.TryGetValue(key, out var value))
        {
            return value;
        }

        return fallback;
    }

    public bool Remove(string key) => _items.Remove(key);

    public ICollection<string> Keys => _items.Keys;

    public IEnumerator<TValue> GetEnumerator() => _items.Values.GetEnumerator();

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();

    [OnDeserialized]
    private void OnDeserialized(StreamingContext context)
    {
        // Ensure all items have proper key reference after deserialization
        foreach (var kvp in _items.ToList())
        {
            var item = kvp.Value;
            item.Key = kvp.Key;
            kvp.Value.SetLifetime(_defaultLifetime);
        }
    }
}
