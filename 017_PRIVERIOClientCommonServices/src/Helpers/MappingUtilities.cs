/*
 * Converts any object into a typed model by serialising it to JSON and reading it back. Both steps
 * use camelCase property names, omit nulls when writing, and read enums as camelCase strings or as
 * integers.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace PRIVERIO.Client.CommonServices.Helpers
{
    public static class MappingUtilities
    {
        public static T MapToModel<T>(object dynamicModel) where T : new()
        {
            // Only properties whose names match survive the round trip. A null input serialises to
            // JSON null, so for a reference type T the result is null despite the ! suppression.
            return JsonSerializer.Deserialize<T>(JsonSerializer.Serialize(dynamicModel, DefaultJsonOptions()), DefaultJsonOptions())!;
        }

        private static JsonSerializerOptions DefaultJsonOptions()
        {
            return new JsonSerializerOptions
            {
                PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
                DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull,
                Converters = { new JsonStringEnumConverter(JsonNamingPolicy.CamelCase, true) }
            };
        }
    }
}
