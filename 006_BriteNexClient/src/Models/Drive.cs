using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using BriteNex.Client;
using BriteNex.Client.Enums;

namespace BriteNex.Client.Models
{
    using System = global::System;
    [GeneratedCodeAttribute("bifrost-generator", "1.0.0")]
    public class PriverioDynamicDriveSetting : IContract, IDynamicModel<PriverioDynamicDriveSettingData>
    {
        public Dictionary<string, object> DynamicProperties { get; set; } = new();

        [System.Text.Json.Serialization.JsonIgnore]
        public Dictionary<string, string> ContractMetadata { get; set; } = new();

        [System.Text.Json.Serialization.JsonIgnore]
        public HashSet<string> ChangedProperties { get; } = new(StringComparer.OrdinalIgnoreCase);

        [System.Text.Json.Serialization.JsonConstructor]
        internal PriverioDynamicDriveSetting()
        {
            _data = new PriverioDynamicDriveSettingData();
        }

        public PriverioDynamicDriveSetting(PriverioDynamicDriveSettingData data)
        {
            this._data = data;
            ChangedProperties.Add("Data");

        }

        private string _modelType = string.Empty;
        public string ModelType
        {
            get => _modelType;
            set
            {
                _modelType = value;
                ChangedProperties.Add("ModelType");
            }
        }

        [DynamicModelData]
        [RequiredInVersions]
        public PriverioDynamicDriveSettingData Data
        {
            get => _data;
            set
            {
                _data = value;
                ChangedProperties.Add("Data");
            }
        }

        private PriverioDynamicDriveSettingData _data;
        private byte[] _concurrencyToken = Array.Empty<byte>();
        public byte[] ConcurrencyToken
        {
            get => _concurrencyToken;
            set
            {
                _concurrencyToken = value;
                ChangedProperties.Add("ConcurrencyToken");
            }
        }
    }
}

namespace BriteNex.Client.Models
{
    using System = global::System;
    [GeneratedCodeAttribute("bifrost-generator", "1.0.0")]
    public class Drive : IContract
    {
        public Dictionary<string, object> DynamicProperties { get; set; } = new();

        [System.Text.Json.Serialization.JsonIgnore]
        public Dictionary<string, string> ContractMetadata { get; set; } = new();

        [System.Text.Json.Serialization.JsonIgnore]
        public HashSet<string> ChangedProperties { get; } = new(StringComparer.OrdinalIgnoreCase);

        [System.Text.Json.Serialization.JsonConstructor]
        internal Drive()
        {
            _label = string.Empty;
            _driveType = default;
            _driveSetting = new PriverioDynamicDriveSetting();
        }

        public Drive(string label, BriteNex.Client.Enums.DriveType driveType, PriverioDynamicDriveSetting driveSetting)
        {
            this._label = label;
            ChangedProperties.Add("Label");
            this._driveType = driveType;
            ChangedProperties.Add("DriveType");
            this._driveSetting = driveSetting;
            ChangedProperties.Add("DriveSetting");

        }

        private Guid _id;
        [System.Text.Json.Serialization.JsonInclude]
        [Readonly]
        public virtual Guid Id
        {
            get => _id;
            private set
            {
                _id = value;
                ChangedProperties.Add("Id");
            }
        }

        private Guid _mappingGroupId;
        [System.Text.Json.Serialization.JsonInclude]
        [Readonly]
        public virtual Guid MappingGroupId
        {
            get => _mappingGroupId;
            private set
            {
                _mappingGroupId = value;
                ChangedProperties.Add("MappingGroupId");
            }
        }

        private string _driveLetter;
        [Nullable]
        public string DriveLetter
        {
            get => _driveLetter;
            set
            {
                _driveLetter = value;
                ChangedProperties.Add("DriveLetter");
            }
        }

        private string _label;
        [RequiredInVersions]
        public string Label
        {
            get => _label;
            set
            {
                _label = value;
                ChangedProperties.Add("Label");
            }
        }

        private BriteNex.Client.Enums.DriveType _driveType;
        [DynamicModelDiscriminator]
        [RequiredInVersions]
        public BriteNex.Client.Enums.DriveType DriveType
        {
            get => _driveType;
            set
            {
                _driveType = value;
                ChangedProperties.Add("DriveType");
            }
        }

        private Guid? _cleanupPolicyId;
        [Nullable]
        public Guid? CleanupPolicyId
        {
            get => _cleanupPolicyId;
            set
            {
                _cleanupPolicyId = value;
                ChangedProperties.Add("CleanupPolicyId");
            }
        }

        private Guid? _bandwidthPolicyId;
        [Nullable]
        public Guid? BandwidthPolicyId
        {
            get => _bandwidthPolicyId;
            set
            {
                _bandwidthPolicyId = value;
                ChangedProperties.Add("BandwidthPolicyId");
            }
        }

        private Guid? _folderRedirectionPolicyId;
        [Nullable]
        public Guid? FolderRedirectionPolicyId
        {
            get => _folderRedirectionPolicyId;
            set
            {
                _folderRedirectionPolicyId = value;
                ChangedProperties.Add("FolderRedirectionPolicyId");
            }
        }

        private string _driveLetters;
        [Nullable]
        public string DriveLetters
        {
            get => _driveLetters;
            set
            {
                _driveLetters = value;
                ChangedProperties.Add("DriveLetters");
            }
        }

        private PriverioPolicy _cleanupPolicy;
        [AllowExpand]
        [System.Text.Json.Serialization.JsonInclude]
        [Readonly]
        [Nullable]
        public virtual PriverioPolicy CleanupPolicy
        {
            get => _cleanupPolicy;
            private set
            {
                _cleanupPolicy = value;
                ChangedProperties.Add("CleanupPolicy");
            }
        }

        private PriverioPolicy _bandwidthPolicy;
        [AllowExpand]
        [System.Text.Json.Serialization.JsonInclude]
        [Readonly]
        [Nullable]
        public virtual PriverioPolicy BandwidthPolicy
        {
            get => _bandwidthPolicy;
            private set
            {
                _bandwidthPolicy = value;
                ChangedProperties.Add("BandwidthPolicy");
            }
        }

        private PriverioPolicy _folderRedirectionPolicy;
        [AllowExpand]
        [Nullable]
        public PriverioPolicy FolderRedirectionPolicy
        {
            get => _folderRedirectionPolicy;
            set
            {
                _folderRedirectionPolicy = value;
                ChangedProperties.Add("FolderRedirectionPolicy");
            }
        }

        private string _value = string.Empty;
        [ExcludeFromResponse]
        [DynamicModelValue]
        public string Value
        {
            get => _value;
            set
            {
                _value = value;
                ChangedProperties.Add("Value");
            }
        }

        private PriverioDynamicDriveSetting _driveSetting;
        [AllowExpand]
        [IncludeInResponse]
        [RequiredInVersions]
        public PriverioDynamicDriveSetting DriveSetting
        {
            get => _driveSetting;
            set
            {
                _driveSetting = value;
                ChangedProperties.Add("DriveSetting");
            }
        }

        private byte[] _concurrencyToken = Array.Empty<byte>();
        public byte[] ConcurrencyToken
        {
            get => _concurrencyToken;
            set
            {
                _concurrencyToken = value;
                ChangedProperties.Add("ConcurrencyToken");
            }
        }
    }
}
