using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Lanlalor.Providers.Types
{
    /// <summary>
    /// Node properties for a cloud node.
    /// 
    /// This is a simple "string: string" dictionary combined with a collection interface (IEnumerable) so you can foreach over the contents.
    /// </summary>
    public class ProviderProperties : IEnumerable<KeyValuePair<string, string>>
    {
        /// <summary>
        /// May be the caller's own dictionary (see the second constructor), so changes are visible
        /// both ways.
        /// </summary>
        readonly Dictionary<string, string> _providerProperties;

        /// <summary>
        /// Basic constructor
        /// </summary>
        public ProviderProperties()
        {
            _providerProperties = new Dictionary<string, string>();
        }

        /// <summary>
        /// Constructor based on a pre-existing dictionary
        /// </summary>
        /// <param name="input">A dictionary of string:string key/value pairs. DICTIONARIES MUST NOT CONTAIN NULL KEYS OR VALUES.</param>
        public ProviderProperties(Dictionary<string, string> input)
        {
            // Stores the given dictionary by reference, not a copy; a null input makes every later
            // call throw.
            _providerProperties = input;
        }

        /// <summary>
        /// Get all keys in this collection
        /// </summary>
        /// <returns>List of keys as strings</returns>
        public List<string> GetAllKeys()
        {
            return _providerProperties.Keys.ToList();
        }

        /// <summary>
        /// Get value based on key
        /// </summary>
        /// <param name="key">String key</param>
        /// <returns>Value associated with key as a string, or null if not present</returns>
        public string GetValue(string key)
        {
            // Returns null for a missing key; the key itself must not be null.
            return _providerProperties.GetValueOrDefault(key);
        }

        /// <summary>
        /// Add property to collection
        /// </summary>
        /// <param name="key">String key</param>
        /// <param name="value">Value associated with key</param>
        public void Add(string key, string value)
        {
            // Throws ArgumentException if the key is already present; it never overwrites.
            _providerProperties.Add(key, value);
        }

        /// <summary>
        /// Get a JSON-style representation of the collection
        /// </summary>
        /// <returns>String of quoted keys and values within braces</returns>
        public override string ToString()
        {
            // Keys and values are inserted as they are, with no escaping, so quotes or backslashes
            // in them give output that is not valid JSON.
            var entries = _providerProperties.Select(d =>
                string.Format("\"{0}\":\"{1}\"", d.Key, d.Value));
            return "{" + string.Join(",", entries) + "}";
        }

        /// <summary>
        /// Get collection enumerator for string, string KVP
        /// </summary>
        /// <returns>Enumerator over the key/value pairs</returns>
        public IEnumerator<KeyValuePair<string, string>> GetEnumerator()
        {
            return _providerProperties.GetEnumerator();
        }

        /// <summary>
        /// Get collection enumerator
        /// </summary>
        /// <returns>Enumerator over the key/value pairs</returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
