using Newtonsoft.Json;

namespace Priverio.Common.Helpers;

public class JsonHelper
{
    /// <summary>
    /// Reads a JSON file into T; a null path or one that climbs with "../" or "..\" is refused.
    /// </summary>
    public static T ReadExternalJsonFile<T>(string file)
    {
        if (file == null || file.Contains("../") || file.Contains("..\\"))
        {
            throw new ArgumentException("Invalid file path");
        }

        string json = File.ReadAllText(file);
        return JsonConvert.DeserializeObject<T>(json);
    }
}
