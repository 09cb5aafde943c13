using System.CodeDom.Compiler;
using System.Text.Json.Serialization;
using BriteNex.OpenApi.Common.Interfaces;
using NullableAttribute = BriteNex.OpenApi.Common.Attributes.NullableAttribute;

namespace Renrolor.Huginn.Client.Models;
using Renrolor.Huginn.Client.Enums;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class TelemetryEventV1 : IContract
{
    private string _priverioVersion = string.Empty;
    private string _userMachineDiscriminator = string.Empty;
    private int _retryAfterInSeconds = default!;
    private string _categoryResourceId = string.Empty;
    private string _endpointType = string.Empty;
    private string _requestCategory = string.Empty;
    private string _backendService = string.Empty;
    private string _providerTenancyId = string.Empty;
    private string _method = string.Empty;
    private int _responseCode = default!;
    private string _requestType = string.Empty;
    private string _sessionId = string.Empty;
    private string _mappingGroupId = string.Empty;
    private int _retryAttempt = default!;
    private string _metadata = string.Empty;
    private string _tenancyId = string.Empty;
    private string _providerAppId = string.Empty;
    private TelemetrySource? _telemetrySource;
    private byte[] _concurrencyToken = Array.Empty<byte>();

    public Dictionary<string, object> DynamicProperties { get; set; } = new();

    [JsonIgnore]
    public Dictionary<string, string> ContractMetadata { get; set; } = new();

    [JsonIgnore]
    public HashSet<string> ChangedProperties { get; } = new(StringComparer.OrdinalIgnoreCase);

    public string PriverioVersion
    {
        get => _priverioVersion;
        set
        {
            _priverioVersion = value;
            ChangedProperties.Add(nameof(PriverioVersion));
        }
    }

    public string UserMachineDiscriminator
    {
        get => _userMachineDiscriminator;
        set
        {
            _userMachineDiscriminator = value;
            ChangedProperties.Add(nameof(UserMachineDiscriminator));
        }
    }

    public int RetryAfterInSeconds
    {
        get => _retryAfterInSeconds;
        set
        {
            _retryAfterInSeconds = value;
            ChangedProperties.Add(nameof(RetryAfterInSeconds));
        }
    }

    public string CategoryResourceId
    {
        get => _categoryResourceId;
        set
        {
            _categoryResourceId = value;
            ChangedProperties.Add(nameof(CategoryResourceId));
        }
    }

    public string EndpointType
    {
        get => _endpointType;
        set
        {
            _endpointType = value;
            ChangedProperties.Add(nameof(EndpointType));
        }
    }

    public string RequestCategory
    {
        get => _requestCategory;
        set
        {
            _requestCategory = value;
            ChangedProperties.Add(nameof(RequestCategory));
        }
    }

    public string BackendService
    {
        get => _backendService;
        set
        {
            _backendService = value;
            ChangedProperties.Add(nameof(BackendService));
        }
    }

    public string ProviderTenancyId
    {
        get => _providerTenancyId;
        set
        {
            _providerTenancyId = value;
            ChangedProperties.Add(nameof(ProviderTenancyId));
        }
    }

    public string Method
    {
        get => _method;
        set
        {
            _method = value;
            ChangedProperties.Add(nameof(Method));
        }
    }

    public int ResponseCode
    {
        get => _responseCode;
        set
        {
            _responseCode = value;
            ChangedProperties.Add(nameof(ResponseCode));
        }
    }

    public string RequestType
    {
        get => _requestType;
        set
        {
            _requestType = value;
            ChangedProperties.Add(nameof(RequestType));
        }
    }

    public string SessionId
    {
        get => _sessionId;
        set
        {
            _sessionId = value;
            ChangedProperties.Add(nameof(SessionId));
        }
    }

    public string MappingGroupId
    {
        get => _mappingGroupId;
        set
        {
            _mappingGroupId = value;
            ChangedProperties.Add(nameof(MappingGroupId));
        }
    }

    public int RetryAttempt
    {
        get => _retryAttempt;
        set
        {
            _retryAttempt = value;
            ChangedProperties.Add(nameof(RetryAttempt));
        }
    }

    public string Metadata
    {
        get => _metadata;
        set
        {
            _metadata = value;
            ChangedProperties.Add(nameof(Metadata));
        }
    }

    public string TenancyId
    {
        get => _tenancyId;
        set
        {
            _tenancyId = value;
            ChangedProperties.Add(nameof(TenancyId));
        }
    }

    public string ProviderAppId
    {
        get => _providerAppId;
        set
        {
            _providerAppId = value;
            ChangedProperties.Add(nameof(ProviderAppId));
        }
    }

    [Nullable]
    public TelemetrySource? TelemetrySource
    {
        get => _telemetrySource;
        set
        {
            _telemetrySource = value;
            ChangedProperties.Add(nameof(TelemetrySource));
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
