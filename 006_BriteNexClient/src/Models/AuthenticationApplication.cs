using BriteNex.Client.Enums;
using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace BriteNex.Client.Models
{
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class AuthenticationApplication : IContract
    {
        #region - Fields -
        private Guid _id;
        private Guid _applicationTypeId = default!;
        private string _name = string.Empty;
        private string _shortName = string.Empty;
        private string _description = string.Empty;
        private bool? _isPublic = false;
        private Guid _tenancyId;
        private string _applicationType = string.Empty;
        private Components? _enabledComponents;
        private ConfiguredComponent _components = new ConfiguredComponent();
        private ComponentProperties? _componentProperties;
        private string? _connectionData;
        private Guid? _legacyConnectorGuid;
        private AuthenticationConfiguration[] _configurations = Array.Empty<AuthenticationConfiguration>();
        private Guid? _gcrId;
        private bool? _isHrdEnabled;
        private int _configurationsCount;
        private byte[] _concurrencyToken = Array.Empty<byte>();
        private Dictionary<string, object> _additionalData = new();
        #endregion

        #region - DynamicProperties -
        /// <summary>
        /// The contents of all extra and unknown properties in a provided payload
        /// </summary>
        public Dictionary<string, object> DynamicProperties
        {
            get
            {
                return _additionalData;
            }
            set
            {
                _additionalData = value;
            }
        }
        #endregion

        #region - ContractMetadata -
        /// <summary>
        /// Contract metadata to pass with the request()
        /// </summary>
        [JsonIgnore]
        public Dictionary<string, string> ContractMetadata { get; set; } = new();
        #endregion

        #region - ChangedProperties -
        /// <summary>
        /// Tracks which properties have been changed
        /// </summary>
        [JsonIgnore]
        public HashSet<string> ChangedProperties { get; } = new(StringComparer.OrdinalIgnoreCase);
        #endregion

        #region - Json Constructor -
        /// <summary>
        /// Constructor used by internal serialisation to maintain the state of incoming responses
        /// </summary>
        [JsonConstructor]
        internal AuthenticationApplication()
        {
            _applicationTypeId = Guid.Empty;
            _name = string.Empty;
            _shortName = string.Empty;
            _description = string.Empty;
            _isPublic = false;
        }
        #endregion

        #region - Constructor -
        /// <summary>
        /// Constructor used to maintain the state of new objects being sent to the service
        /// </summary>
        public AuthenticationApplication(Guid applicationTypeId, string name, string shortName, string description, bool? isPublic)
        {
            _applicationTypeId = applicationTypeId;
            ChangedProperties.Add("ApplicationTypeId");
            _name = name;
            ChangedProperties.Add("Name");
            _shortName = shortName;
            ChangedProperties.Add("ShortName");
            _description = description;
            ChangedProperties.Add("Description");
            _isPublic = isPublic;
            ChangedProperties.Add("IsPublic");
        }
        #endregion

        #region - Id -
        /// <summary>
        /// The unique Id of this Application
        /// </summary>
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
                ChangedProperties.Add("Id");
            }
        }
        #endregion

        #region - ApplicationType -
        /// <summary>
        /// The Type of this Application
        /// </summary>
        public string ApplicationType
        {
            get
            {
                return _applicationType;
            }
            set
            {
                _applicationType = value;
                ChangedProperties.Add("ApplicationType");
            }
        }
        #endregion

        #region - ApplicationTypeId -
        /// <summary>
        /// The type of application to represent
        /// </summary>
        [RequiredInVersions]
        public Guid ApplicationTypeId
        {
            get
            {
                return _applicationTypeId;
            }
            set
            {
                _applicationTypeId = value;
                ChangedProperties.Add("ApplicationTypeId");
            }
        }
        #endregion

        #region - Name -
        /// <summary>
        /// The unique name of this Application
        /// </summary>
        [RequiredInVersions]
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
                ChangedProperties.Add("Name");
            }
        }
        #endregion

        #region - ShortName -
        /// <summary>
        /// The simple name for this Application
        /// </summary>
        [RequiredInVersions]
        public string ShortName
        {
            get
            {
                return _shortName;
            }
            set
            {
                _shortName = value;
                ChangedProperties.Add("ShortName");
            }
        }
        #endregion

        #region - Description -
        /// <summary>
        /// A meaningful description of this Application
        /// </summary>
        [RequiredInVersions]
        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                _description = value;
                ChangedProperties.Add("Description");
            }
        }
        #endregion

        #region - IsPublic -
        /// <summary>
        /// Indicates whether this Application is public or not
        /// </summary>
        [RequiredInVersions]
        [Nullable]
        public bool? IsPublic
        {
            get
            {
                return _isPublic;
            }
            set
            {
                _isPublic = value;
                ChangedProperties.Add("IsPublic");
            }
        }
        #endregion

        #region - TenancyId -
        public Guid TenancyId
        {
            get
            {
                return _tenancyId;
            }
            set
            {
                _tenancyId = value;
                ChangedProperties.Add("TenancyId");
            }
        }
        #endregion

        #region - EnabledComponents -
        /// <summary>
        /// The enabled/allowed components of this Application
        /// </summary>
        [Nullable]
        public Components? EnabledComponents
        {
            get
            {
                return _enabledComponents;
            }
            set
            {
                _enabledComponents = value;
                ChangedProperties.Add("EnabledComponents");
            }
        }
        #endregion

        #region - Components -
        /// <summary>
        /// The list of Components that are enabled
        /// </summary>
        [IncludeInResponse]
        public ConfiguredComponent Components
        {
            get
            {
                return _components;
            }
            set
            {
                _components = value;
                ChangedProperties.Add("Components");
            }
        }
        #endregion

        #region - ComponentProperties -
        /// <summary>
        /// The properties of each component in this Application
        /// </summary>
        [Nullable]
        public ComponentProperties? ComponentProperties
        {
            get
            {
                return _componentProperties;
            }
            set
            {
                _componentProperties = value;
                ChangedProperties.Add("ComponentProperties");
            }
        }
        #endregion

        #region - ConnectionData -
        /// <summary>
        /// Any specific configuration data of this Application
        /// </summary>
        [Nullable]
        public string? ConnectionData
        {
            get
            {
                return _connectionData;
            }
            set
            {
                _connectionData = value;
                ChangedProperties.Add("ConnectionData");
            }
        }
        #endregion

        #region - LegacyConnectorGuid -
        [Nullable]
        public Guid? LegacyConnectorGuid
        {
            get
            {
                return _legacyConnectorGuid;
            }
            set
            {
                _legacyConnectorGuid = value;
                ChangedProperties.Add("LegacyConnectorGuid");
            }
        }
        #endregion

        #region - Configurations -
        /// <summary>
        /// The set of configurations resolvable from this application
        /// </summary>
        [AllowExpand]
        public AuthenticationConfiguration[] Configurations
        {
            get
            {
                return _configurations;
            }
            set
            {
                _configurations = value;
                ChangedProperties.Add("Configurations");
            }
        }
        #endregion

        #region - GcrId -
        [IncludeInResponse]
        [Nullable]
        public Guid? GcrId
        {
            get
            {
                return _gcrId;
            }
            set
            {
                _gcrId = value;
                ChangedProperties.Add("GcrId");
            }
        }
        #endregion

        #region - IsHrdEnabled -
        [IncludeInResponse]
        [Nullable]
        public bool? IsHrdEnabled
        {
            get
            {
                return _isHrdEnabled;
            }
            set
            {
                _isHrdEnabled = value;
                ChangedProperties.Add("IsHrdEnabled");
            }
        }
        #endregion

        #region - ConfigurationsCount -
        /// <summary>
        /// The number of configurations configured in this application
        /// </summary>
        [JsonInclude]
        [Readonly]
        public virtual int ConfigurationsCount
        {
            get
            {
                return _configurationsCount;
            }
            private set
            {
                _configurationsCount = value;
                ChangedProperties.Add("ConfigurationsCount");
            }
        }
        #endregion

        #region - ConcurrencyToken -
        /// <summary>
        /// A token representing the latest version of the object in persistent storage
        /// </summary>
        public byte[] ConcurrencyToken
        {
            get
            {
                return _concurrencyToken;
            }
            set
            {
                _concurrencyToken = value;
                ChangedProperties.Add("ConcurrencyToken");
            }
        }
        #endregion
    }
}
