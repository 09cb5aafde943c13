#nullable enable
using BriteNex.Client.Enums;
using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;
using System;
using System.CodeDom.Compiler;
using System.Text.Json.Serialization;

namespace BriteNex.Client.Models
{
    using System = global::System;
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class License : IContract
    {
        private Guid _id;
        private string _name;
        private DateTime _expiryTS;
        private LicenseType _type = LicenseType.Trial;
        private int _maxUsers;
        private Guid _tenancyId;
        private bool _isEnabled = true;
        private string _licenseKey = string.Empty;
        private int _uniqueUserCount;
        private byte[] _concurrencyToken = Array.Empty<byte>();
        public System.Collections.Generic.Dictionary<string, object> DynamicProperties { get; set; } = new();
        [JsonIgnore]
        public System.Collections.Generic.Dictionary<string, string> ContractMetadata { get; set; } = new();
        [JsonIgnore]
        public System.Collections.Generic.HashSet<string> ChangedProperties { get; } = new(StringComparer.OrdinalIgnoreCase);
        [JsonConstructor]
        internal License()
        {
            _maxUsers = 0;
        }
        public License(int maxUsers)
        {
            this._maxUsers = maxUsers;
            this.ChangedProperties.Add("MaxUsers");
        }
        
        [JsonInclude]
        [Readonly]
        public virtual Guid Id
        {
            get
            {
                return _id;
            }
            private set
            {
                _id = value;
                this.ChangedProperties.Add("Id");
            }
        }
        
        [Nullable]
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
                this.ChangedProperties.Add("Name");
            }
        }

        public DateTime ExpiryTS
        {
            get
            {
                return _expiryTS;
            }
            set
            {
                _expiryTS = value;
                this.ChangedProperties.Add("ExpiryTS");
            }
        }

        public LicenseType Type
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
                this.ChangedProperties.Add("Type");
            }
        }

        [RequiredInVersions]
        public int MaxUsers
        {
            get
            {
                return _maxUsers;
            }
            set
            {
                _maxUsers = value;
                this.ChangedProperties.Add("MaxUsers");
            }
        }
        
        [JsonInclude]
        [Readonly]
        public virtual Guid TenancyId
        {
            get
            {
                return _tenancyId;
            }
            private set
            {
                _tenancyId = value;
                this.ChangedProperties.Add("TenancyId");
            }
        }

        public bool IsEnabled
        {
            get
            {
                return _isEnabled;
            }
            set
            {
                _isEnabled = value;
                this.ChangedProperties.Add("IsEnabled");
            }
        }
        
        [Alias("licenceKey")]
        [JsonInclude]
        [Readonly]
        public virtual string LicenseKey
        {
            get
            {
                return _licenseKey;
            }
            private set
            {
                _licenseKey = value;
                this.ChangedProperties.Add("LicenseKey");
            }
        }
        [JsonPropertyName("licenceKey")]
        [JsonInclude]
        public virtual string LicenceKey
        {
            get
            {
                return _licenseKey;
            }
            private set
            {
                _licenseKey = value;
                this.ChangedProperties.Add("LicenseKey");
            }
        }
        
        [JsonInclude]
        [Readonly]
        public virtual int UniqueUserCount
        {
            get
            {
                return _uniqueUserCount;
            }
            private set
            {
                _uniqueUserCount = value;
                this.ChangedProperties.Add("UniqueUserCount");
            }
        }

        public byte[] ConcurrencyToken
        {
            get
            {
                return _concurrencyToken;
            }
            set
            {
                _concurrencyToken = value;
                this.ChangedProperties.Add("ConcurrencyToken");
            }
        }
    }

    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class PriverioSession : IContract
    {
        private Guid _id;

        [JsonInclude]
        [Readonly]
        public virtual Guid Id
        {
            get
            {
                return _id;
            }
            private set
            {
                _id = value;
                this.ChangedProperties.Add("Id");
            }
        }
        private Guid _tenancyId;

        [JsonInclude]
        [Readonly]
        public virtual Guid TenancyId
        {
            get
            {
                return _tenancyId;
            }
            private set
            {
                _tenancyId = value;
                this.ChangedProperties.Add("TenancyId");
            }
        }
        private Guid _licenseId;

        [Alias("licenceId")]
        [JsonInclude]
        [Readonly]
        public virtual Guid LicenseId
        {
            get
            {
                return _licenseId;
            }
            private set
            {
                _licenseId = value;
                this.ChangedProperties.Add("LicenseId");
            }
        }
        [JsonPropertyName("licenceId")]
        [JsonInclude]
        public virtual Guid LicenceId
        {
            get
            {
                return _licenseId;
            }
            private set
            {
                _licenseId = value;
                this.ChangedProperties.Add("LicenseId");
            }
        }
        private DateTime _validationTS;

        [JsonInclude]
        [Readonly]
        public virtual DateTime ValidationTS
        {
            get
            {
                return _validationTS;
            }
            private set
            {
                _validationTS = value;
                this.ChangedProperties.Add("ValidationTS");
            }
        }
        private string _externalId;

        [JsonInclude]
        [Readonly]
        [Nullable]
        public virtual string ExternalId
        {
            get
            {
                return _externalId;
            }
            private set
            {
                _externalId = value;
                this.ChangedProperties.Add("ExternalId");
            }
        }
        private DateTime? _logoutTS;

        [JsonInclude]
        [Readonly]
        [Nullable]
        public virtual DateTime? LogoutTS
        {
            get
            {
                return _logoutTS;
            }
            private set
            {
                _logoutTS = value;
                this.ChangedProperties.Add("LogoutTS");
            }
        }

        public byte[] ConcurrencyToken
        {
            get
            {
                return _concurrencyToken;
            }
            set
            {
                _concurrencyToken = value;
                this.ChangedProperties.Add("ConcurrencyToken");
            }
        }
        private byte[] _concurrencyToken = Array.Empty<byte>();
        public System.Collections.Generic.Dictionary<string, object> DynamicProperties { get; set; } = new();
        [JsonIgnore]
        public System.Collections.Generic.Dictionary<string, string> ContractMetadata { get; set; } = new();
        [JsonIgnore]
        public System.Collections.Generic.HashSet<string> ChangedProperties { get; } = new(StringComparer.OrdinalIgnoreCase);
    }

    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class LicenseUser : IContract
    {
        private string _externalId = string.Empty;

        [JsonInclude]
        [Readonly]
        public virtual string ExternalId
        {
            get
            {
                return _externalId;
            }
            private set
            {
                _externalId = value;
                this.ChangedProperties.Add("ExternalId");
            }
        }

        public byte[] ConcurrencyToken
        {
            get
            {
                return _concurrencyToken;
            }
            set
            {
                _concurrencyToken = value;
                this.ChangedProperties.Add("ConcurrencyToken");
            }
        }
        private byte[] _concurrencyToken = Array.Empty<byte>();
        public System.Collections.Generic.Dictionary<string, object> DynamicProperties { get; set; } = new();
        [JsonIgnore]
        public System.Collections.Generic.Dictionary<string, string> ContractMetadata { get; set; } = new();
        [JsonIgnore]
        public System.Collections.Generic.HashSet<string> ChangedProperties { get; } = new(StringComparer.OrdinalIgnoreCase);
    }

    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class LicenseActiveUsers : IContract
    {
        private Guid _id;

        [JsonInclude]
        [Readonly]
        public virtual Guid Id
        {
            get
            {
                return _id;
            }
            private set
            {
                _id = value;
                this.ChangedProperties.Add("Id");
            }
        }
        private int _activeUserCount;

        [JsonInclude]
        [Readonly]
        public virtual int ActiveUserCount
        {
            get
            {
                return _activeUserCount;
            }
            private set
            {
                _activeUserCount = value;
                this.ChangedProperties.Add("ActiveUserCount");
            }
        }

        public byte[] ConcurrencyToken
        {
            get
            {
                return _concurrencyToken;
            }
            set
            {
                _concurrencyToken = value;
                this.ChangedProperties.Add("ConcurrencyToken");
            }
        }
        private byte[] _concurrencyToken = Array.Empty<byte>();
        public System.Collections.Generic.Dictionary<string, object> DynamicProperties { get; set; } = new();
        [JsonIgnore]
        public System.Collections.Generic.Dictionary<string, string> ContractMetadata { get; set; } = new();
        [JsonIgnore]
        public System.Collections.Generic.HashSet<string> ChangedProperties { get; } = new(StringComparer.OrdinalIgnoreCase);
    }

    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class LicenseUsage : IContract
    {
        private DateTime _validateTS;

        [JsonInclude]
        [Readonly]
        public virtual DateTime ValidateTS
        {
            get
            {
                return _validateTS;
            }
            private set
            {
                _validateTS = value;
                this.ChangedProperties.Add("ValidateTS");
            }
        }
        private int _activeUserCount;

        [JsonInclude]
        [Readonly]
        public virtual int ActiveUserCount
        {
            get
            {
                return _activeUserCount;
            }
            private set
            {
                _activeUserCount = value;
                this.ChangedProperties.Add("ActiveUserCount");
            }
        }

        public byte[] ConcurrencyToken
        {
            get
            {
                return _concurrencyToken;
            }
            set
            {
                _concurrencyToken = value;
                this.ChangedProperties.Add("ConcurrencyToken");
            }
        }
        private byte[] _concurrencyToken = Array.Empty<byte>();
        public System.Collections.Generic.Dictionary<string, object> DynamicProperties { get; set; } = new();
        [JsonIgnore]
        public System.Collections.Generic.Dictionary<string, string> ContractMetadata { get; set; } = new();
        [JsonIgnore]
        public System.Collections.Generic.HashSet<string> ChangedProperties { get; } = new(StringComparer.OrdinalIgnoreCase);
    }

    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class PriverioClientTelemetry : IContract
    {
        private string _priverioVersion;

        [Nullable]
        public string PriverioVersion
        {
            get
            {
                return _priverioVersion;
            }
            set
            {
                _priverioVersion = value;
                this.ChangedProperties.Add("PriverioVersion");
            }
        }
        private string _osVersion;

        [Nullable]
        public string OsVersion
        {
            get
            {
                return _osVersion;
            }
            set
            {
                _osVersion = value;
                this.ChangedProperties.Add("OsVersion");
            }
        }
        private string _osPlatform;

        [Nullable]
        public string OsPlatform
        {
            get
            {
                return _osPlatform;
            }
            set
            {
                _osPlatform = value;
                this.ChangedProperties.Add("OsPlatform");
            }
        }
        private string _hashedDeviceId;

        [Nullable]
        public string HashedDeviceId
        {
            get
            {
                return _hashedDeviceId;
            }
            set
            {
                _hashedDeviceId = value;
                this.ChangedProperties.Add("HashedDeviceId");
            }
        }
        private string _deviceId;

        [Nullable]
        public string DeviceId
        {
            get
            {
                return _deviceId;
            }
            set
            {
                _deviceId = value;
                this.ChangedProperties.Add("DeviceId");
            }
        }

        public byte[] ConcurrencyToken
        {
            get
            {
                return _concurrencyToken;
            }
            set
            {
                _concurrencyToken = value;
                this.ChangedProperties.Add("ConcurrencyToken");
            }
        }
        private byte[] _concurrencyToken = Array.Empty<byte>();
        public System.Collections.Generic.Dictionary<string, object> DynamicProperties { get; set; } = new();
        [JsonIgnore]
        public System.Collections.Generic.Dictionary<string, string> ContractMetadata { get; set; } = new();
        [JsonIgnore]
        public System.Collections.Generic.HashSet<string> ChangedProperties { get; } = new(StringComparer.OrdinalIgnoreCase);
    }

    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class LicenseValidationError : IContract
    {
        private int _errorCode;

        [JsonInclude]
        [Readonly]
        public virtual int ErrorCode
        {
            get
            {
                return _errorCode;
            }
            private set
            {
                _errorCode = value;
                this.ChangedProperties.Add("ErrorCode");
            }
        }
        private string _errorDescription = string.Empty;

        [JsonInclude]
        [Readonly]
        public virtual string ErrorDescription
        {
            get
            {
                return _errorDescription;
            }
            private set
            {
                _errorDescription = value;
                this.ChangedProperties.Add("ErrorDescription");
            }
        }

        public byte[] ConcurrencyToken
        {
            get
            {
                return _concurrencyToken;
            }
            set
            {
                _concurrencyToken = value;
                this.ChangedProperties.Add("ConcurrencyToken");
            }
        }
        private byte[] _concurrencyToken = Array.Empty<byte>();
        public System.Collections.Generic.Dictionary<string, object> DynamicProperties { get; set; } = new();
        [JsonIgnore]
        public System.Collections.Generic.Dictionary<string, string> ContractMetadata { get; set; } = new();
        [JsonIgnore]
        public System.Collections.Generic.HashSet<string> ChangedProperties { get; } = new(StringComparer.OrdinalIgnoreCase);
    }

    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class LicenseValidationResult : IContract
    {
        private bool _isValid;

        [JsonInclude]
        [Readonly]
        public virtual bool IsValid
        {
            get
            {
                return _isValid;
            }
            private set
            {
                _isValid = value;
                this.ChangedProperties.Add("IsValid");
            }
        }
        private DateTime? _expiryTS;

        [JsonInclude]
        [Readonly]
        [Nullable]
        public virtual DateTime? ExpiryTS
        {
            get
            {
                return _expiryTS;
            }
            private set
            {
                _expiryTS = value;
                this.ChangedProperties.Add("ExpiryTS");
            }
        }
        private LicenseValidationError[] _errors = Array.Empty<LicenseValidationError>();

        [JsonInclude]
        [Readonly]
        public virtual LicenseValidationError[] Errors
        {
            get
            {
                return _errors;
            }
            private set
            {
                _errors = value;
                this.ChangedProperties.Add("Errors");
            }
        }
        private Guid _sessionId;

        [JsonInclude]
        [Readonly]
        public virtual Guid SessionId
        {
            get
            {
                return _sessionId;
            }
            private set
            {
                _sessionId = value;
                this.ChangedProperties.Add("SessionId");
            }
        }

        public byte[] ConcurrencyToken
        {
            get
            {
                return _concurrencyToken;
            }
            set
            {
                _concurrencyToken = value;
                this.ChangedProperties.Add("ConcurrencyToken");
            }
        }
        private byte[] _concurrencyToken = Array.Empty<byte>();
        public System.Collections.Generic.Dictionary<string, object> DynamicProperties { get; set; } = new();
        [JsonIgnore]
        public System.Collections.Generic.Dictionary<string, string> ContractMetadata { get; set; } = new();
        [JsonIgnore]
        public System.Collections.Generic.HashSet<string> ChangedProperties { get; } = new(StringComparer.OrdinalIgnoreCase);
    }

    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class LicenseUsageWithAverage : IContract
    {
        private int _average;

        [JsonInclude]
        [Readonly]
        public virtual int Average
        {
            get
            {
                return _average;
            }
            private set
            {
                _average = value;
                this.ChangedProperties.Add("Average");
            }
        }
        private LicenseUsage[] _usage = Array.Empty<LicenseUsage>();

        [JsonInclude]
        [Readonly]
        public virtual LicenseUsage[] Usage
        {
            get
            {
                return _usage;
            }
            private set
            {
                _usage = value;
                this.ChangedProperties.Add("Usage");
            }
        }

        public byte[] ConcurrencyToken
        {
            get
            {
                return _concurrencyToken;
            }
            set
            {
                _concurrencyToken = value;
                this.ChangedProperties.Add("ConcurrencyToken");
            }
        }
        private byte[] _concurrencyToken = Array.Empty<byte>();
        public System.Collections.Generic.Dictionary<string, object> DynamicProperties { get; set; } = new();
        [JsonIgnore]
        public System.Collections.Generic.Dictionary<string, string> ContractMetadata { get; set; } = new();
        [JsonIgnore]
        public System.Collections.Generic.HashSet<string> ChangedProperties { get; } = new(StringComparer.OrdinalIgnoreCase);
    }

    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class PriverioSubscription : IContract
    {
        private Guid _id;
        private string _clientState;
        private string _remoteSubscriptionId;
        private DateTime? _remoteSubscriptionExpiryTS;
        private string _remoteUserObjectIdHash;
        private string _resourceId;
        private PriverioResourceType _resourceType;
        private string _channelId;
        private string _source;
        private DateTime? _expiryTS;
        private DateTime? _createdTS;
        private DateTime? _modifiedTS;
        private bool _callerIsPassiveSubscriber;
        private int _idealExpiryLowerBoundMinutes;
        private int _idealExpiryUpperBoundMinutes;
        private DateTime _idealRemoteExpiryTs;
        private PriverioSubscriptionType? _subscriptionType;
        private byte[] _concurrencyToken = Array.Empty<byte>();
        public System.Collections.Generic.Dictionary<string, object> DynamicProperties { get; set; } = new();
        [JsonIgnore]
        public System.Collections.Generic.Dictionary<string, string> ContractMetadata { get; set; } = new();
        [JsonIgnore]
        public System.Collections.Generic.HashSet<string> ChangedProperties { get; } = new(StringComparer.OrdinalIgnoreCase);
        [JsonConstructor]
        internal PriverioSubscription()
        {
            _resourceId = string.Empty;
            _resourceType = default(PriverioResourceType);
        }
        public PriverioSubscription(
            string resourceId,
            PriverioResourceType resourceType)
        {
            this._resourceId = resourceId;
            this.ChangedProperties.Add("ResourceId");
            this._resourceType = resourceType;
            this.ChangedProperties.Add("ResourceType");
        }
        
        public Guid Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
                this.ChangedProperties.Add("Id");
            }
        }
        
        [Nullable]
        public string ClientState
        {
            get
            {
                return _clientState;
            }
            set
            {
                _clientState = value;
                this.ChangedProperties.Add("ClientState");
            }
        }
        
        [Nullable]
        public string RemoteSubscriptionId
        {
            get
            {
                return _remoteSubscriptionId;
            }
            set
            {
                _remoteSubscriptionId = value;
                this.ChangedProperties.Add("RemoteSubscriptionId");
            }
        }
        
        [Nullable]
        public DateTime? RemoteSubscriptionExpiryTS
        {
            get
            {
                return _remoteSubscriptionExpiryTS;
            }
            set
            {
                _remoteSubscriptionExpiryTS = value;
                this.ChangedProperties.Add("RemoteSubscriptionExpiryTS");
            }
        }
        
        [Nullable]
        public string RemoteUserObjectIdHash
        {
            get
            {
                return _remoteUserObjectIdHash;
            }
            set
            {
                _remoteUserObjectIdHash = value;
                this.ChangedProperties.Add("RemoteUserObjectIdHash");
            }
        }
        
        [RequiredInVersions]
        public string ResourceId
        {
            get
            {
                return _resourceId;
            }
            set
            {
                _resourceId = value;
                this.ChangedProperties.Add("ResourceId");
            }
        }
        
        [RequiredInVersions]
        public PriverioResourceType ResourceType
        {
            get
            {
                return _resourceType;
            }
            set
            {
                _resourceType = value;
                this.ChangedProperties.Add("ResourceType");
            }
        }
        
        [Nullable]
        public string ChannelId
        {
            get
            {
                return _channelId;
            }
            set
            {
                _channelId = value;
                this.ChangedProperties.Add("ChannelId");
            }
        }
        
        [Nullable]
        public string Source
        {
            get
            {
                return _source;
            }
            set
            {
                _source = value;
                this.ChangedProperties.Add("Source");
            }
        }
        
        [Nullable]
        public DateTime? ExpiryTS
        {
            get
            {
                return _expiryTS;
            }
            set
            {
                _expiryTS = value;
                this.ChangedProperties.Add("ExpiryTS");
            }
        }
        
        [Nullable]
        public DateTime? CreatedTS
        {
            get
            {
                return _createdTS;
            }
            set
            {
                _createdTS = value;
                this.ChangedProperties.Add("CreatedTS");
            }
        }
        
        [Nullable]
        public DateTime? ModifiedTS
        {
            get
            {
                return _modifiedTS;
            }
            set
            {
                _modifiedTS = value;
                this.ChangedProperties.Add("ModifiedTS");
            }
        }

        public bool CallerIsPassiveSubscriber
        {
            get
            {
                return _callerIsPassiveSubscriber;
            }
            set
            {
                _callerIsPassiveSubscriber = value;
                this.ChangedProperties.Add("CallerIsPassiveSubscriber");
            }
        }
        
        [JsonInclude]
        [Readonly]
        public virtual int IdealExpiryLowerBoundMinutes
        {
            get
            {
                return _idealExpiryLowerBoundMinutes;
            }
            private set
            {
                _idealExpiryLowerBoundMinutes = value;
                this.ChangedProperties.Add("IdealExpiryLowerBoundMinutes");
            }
        }
        
        [JsonInclude]
        [Readonly]
        public virtual int IdealExpiryUpperBoundMinutes
        {
            get
            {
                return _idealExpiryUpperBoundMinutes;
            }
            private set
            {
                _idealExpiryUpperBoundMinutes = value;
                this.ChangedProperties.Add("IdealExpiryUpperBoundMinutes");
            }
        }
        
        [JsonInclude]
        [Readonly]
        public virtual DateTime IdealRemoteExpiryTs
        {
            get
            {
                return _idealRemoteExpiryTs;
            }
            private set
            {
                _idealRemoteExpiryTs = value;
                this.ChangedProperties.Add("IdealRemoteExpiryTs");
            }
        }
        
        [JsonInclude]
        [Readonly]
        [Nullable]
        public virtual PriverioSubscriptionType? SubscriptionType
        {
            get
            {
                return _subscriptionType;
            }
            private set
            {
                _subscriptionType = value;
                this.ChangedProperties.Add("SubscriptionType");
            }
        }

        public byte[] ConcurrencyToken
        {
            get
            {
                return _concurrencyToken;
            }
            set
            {
                _concurrencyToken = value;
                this.ChangedProperties.Add("ConcurrencyToken");
            }
        }
    }
}
