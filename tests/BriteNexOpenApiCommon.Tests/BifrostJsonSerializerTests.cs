/*
 * Checks how the client JSON options write IContract bodies. The accessor builds per-type,
 * per-version property metadata from attributes. The options combine it with each contract's
 * ChangedProperties record to decide which properties are written.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Helpers;
using BriteNex.OpenApi.Common.Interfaces;
using BriteNex.OpenApi.Common.Serialization;

namespace BriteNexOpenApiCommon.Tests;

public class BifrostJsonSerializerTests
{
    /// <summary>
    /// Each setter adds its property name to ChangedProperties, so only assigned properties count
    /// as changed.
    /// </summary>
    public class Widget : IContract
    {
        private string? _name;
        private string? _colour;
        private int _size;

        public Dictionary<string, object?> DynamicProperties { get; set; } = new();
        public byte[]? ConcurrencyToken { get; set; }

        [JsonIgnore]
        public Dictionary<string, string>? ContractMetadata { get; set; } = new();

        [JsonIgnore]
        public HashSet<string> ChangedProperties { get; } = new(StringComparer.OrdinalIgnoreCase);

        public string? Name { get => _name; set { _name = value; ChangedProperties.Add(nameof(Name)); } }

        [Version("2")]
        public string? Colour { get => _colour; set { _colour = value; ChangedProperties.Add(nameof(Colour)); } }

        /// <summary>
        /// Two WritePermission attributes on one property, to check that both are kept.
        /// </summary>
        [WritePermission("widgets.Update"), WritePermission("widgets.Admin")]
        public int Size { get => _size; set { _size = value; ChangedProperties.Add(nameof(Size)); } }
    }

    [Theory]
    [InlineData("1", """{"name":"bolt"}""")]
    [InlineData("2", """{"name":"bolt","colour":"red"}""")]
    [InlineData("9", """{"name":"bolt"}""")]
    public void ClientOptionsWriteOnlyChangedPropertiesOfTheContractVersion(string version, string expected)
    {
        var accessor = new ContractMetadataAccessor();
        var options = BifrostJsonSerializer.CreateOptions().SetClientOptions(accessor);
        // Metadata is built only after the accessor is attached to the options, and serialization
        // below still uses it.
        accessor.BuildMetadata(typeof(Widget).Assembly);

        // Declared as object so the serializer goes by the runtime type; Size is never set, so it
        // is absent from every expected output.
        object body = new Widget
        {
            ContractMetadata = new() { ["version"] = version },
            Name = "bolt",
            Colour = "red"
        };

        // Version 1 leaves out Colour, which carries Version("2"); version 9 gives the same output
        // as version 1.
        Assert.Equal(expected, JsonSerializer.Serialize(body, options));
    }

    [Fact]
    public void MetadataKeepsEveryWritePermissionOfAProperty()
    {
        var accessor = new ContractMetadataAccessor();
        accessor.BuildMetadata(typeof(Widget).Assembly);

        // Both permissions are kept, joined by a comma in declaration order.
        Assert.Equal("widgets.Update,widgets.Admin", accessor.Metadata[typeof(Widget)].Versions["1"].Properties["Size"].WritePermission);
    }
}
