/*
 * Flattens an object graph into a string dictionary with colon-joined keys, reading public
 * instance properties by reflection on each value's runtime type. Nested class objects recurse
 * with the property path as a prefix, collection items get positional indexes, and other values
 * are stored through ToString. Null values add nothing, and TryAdd keeps the first value written
 * for a key.
 */
namespace PRIVERIO.Client.CommonServices.Helpers;

public static class ConfigurationHelper
{
    public static Dictionary<string, string> CreateConfiguration<TObject>(this TObject configObject, string rootKey = "")
    {
        var result = new Dictionary<string, string>();
        // A null configObject makes the GetType call in GetProperties throw. One dictionary is
        // filled through every recursion and then returned.
        return GetProperties<TObject>(configObject!, rootKey, result);
    }

    private static Dictionary<string, string> GetProperties<TObject>(object nestedObject, string key, Dictionary<string, string> dict)
    {
        var properties = nestedObject.GetType().GetProperties(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public);

        foreach (var prop in properties)
        {
            var value = prop.GetValue(nestedObject);
            // With rootKey "App", a property Port=80 on a nested Server object becomes
            // "App:Server:Port" = "80".
            var keyName = key + (String.IsNullOrEmpty(key) ? "" : ":") + prop.Name;

        
            // Strings are class types but also IEnumerable, so they skip this branch and the next
            // one and are stored whole by the last one.
            if (prop.PropertyType.IsClass && !(typeof(System.Collections.IEnumerable).IsAssignableFrom(prop.PropertyType)) && value is not null)
            {
                GetProperties<TObject>(value, keyName ?? "", dict);
            }
            else if (typeof(System.Collections.IEnumerable).IsAssignableFrom(prop.PropertyType) 
                     && prop.PropertyType != typeof(string)
                     && value != null)
            {
                int index = 0;
                var enumerator = ((System.Collections.IEnumerable)value).GetEnumerator();
                while (enumerator.MoveNext())
                {
                    var item = enumerator.Current;
                    if (item != null && item.GetType().IsClass && item.GetType() != typeof(string))
                    {
                        // index only advances for non-null items, so a list ["a", null, "b"] gives
                        // keys ending ":0" and ":1" with no gap.
                        GetProperties<TObject>(item, $"{keyName}:{index++}", dict);
                    }
                    else if (item != null)
                    {
                        dict.TryAdd($"{keyName}:{index++}", item.ToString()!);
                    }
                }
            }
            else if (value != null)
            {
                dict.TryAdd(keyName ?? "", value.ToString()!);
            }
        }
        return dict;
    }
}
