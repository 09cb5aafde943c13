using System.CodeDom.Compiler;
using System.Text.Json.Serialization;
using BriteNex.OpenApi.Common.Interfaces;

namespace Renrolor.Huginn.Client.Models.Requests;

/// <summary>
/// Body of POST /tenancies/{tenancyId}/priverio/provider/events: one telemetry event and the version of its schema.
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public class TelemetryEventsPostRequest : IContract
{
    private int _version;
    private TelemetryEventV1 _event = default!;
    private byte[] _concurrencyToken = Array.Empty<byte>();

    public TelemetryEventsPostRequest(int version, TelemetryEventV1 telemetryEvent)
    {
        Version = version;
        Event = telemetryEvent;
    }

    public Dictionary<string, object> DynamicProperties { get; set; } = new();

    [JsonIgnore]
    public Dictionary<string, string> ContractMetadata { get; set; } = new();

    [JsonIgnore]
    public HashSet<string> ChangedProperties { get; } = new(StringComparer.OrdinalIgnoreCase);

    public int Version
    {
        get => _version;
        set
        {
            _version = value;
            ChangedProperties.Add(nameof(Version));
        }
    }

    public TelemetryEventV1 Event
    {
        get => _event;
        set
        {
            _event = value;
            ChangedProperties.Add(nameof(Event));
        }
    }

    public byte[] ConcurrencyToken
    {
        get => _concurrencyToken;
        set
        {
            _concurrencyToken = value;
            ChangedProperties.Add(nameof(ConcurrencyToken));
        }
    }
}
