using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;
using BriteNex.Client.Enums;

namespace BriteNex.Client.Models
{
	using System = global::System;
	[System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
	public class ConfiguredComponent : BriteNex.OpenApi.Common.Interfaces.IContract
	{
		private Guid? _identity;
		[Nullable]
		public Guid? Identity { get => _identity; set { _identity = value; ChangedProperties.Add("Identity"); } }

		private Guid? _migration;
		[Nullable]
		public Guid? Migration { get => _migration; set { _migration = value; ChangedProperties.Add("Migration"); } }

		private Guid? _authentication;
		[Nullable]
		public Guid? Authentication { get => _authentication; set { _authentication = value; ChangedProperties.Add("Authentication"); } }

		private Guid? _priverio;
		[Nullable]
		public Guid? Priverio { get => _priverio; set { _priverio = value; ChangedProperties.Add("Priverio"); } }

		private byte[] _concurrencyToken = Array.Empty<byte>();
		public byte[] ConcurrencyToken { get => _concurrencyToken; set { _concurrencyToken = value; ChangedProperties.Add("ConcurrencyToken"); } }

		public Dictionary<string, object> DynamicProperties { get; set; } = new();
		[JsonIgnore]
		public Dictionary<string, string> ContractMetadata { get; set; } = new();
		[JsonIgnore]
		public HashSet<string> ChangedProperties { get; private set; } = new( StringComparer.OrdinalIgnoreCase );
	}

	[System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
	public class Configuration : BriteNex.OpenApi.Common.Interfaces.IContract
	{
		private Guid _id;
		[JsonInclude]
		[Readonly]
		public virtual Guid Id { get => _id; private set { _id = value; ChangedProperties.Add("Id"); } }

		private Guid? _applicationComponentId;
		[Nullable]
		public Guid? ApplicationComponentId { get => _applicationComponentId; set { _applicationComponentId = value; ChangedProperties.Add("ApplicationComponentId"); } }

		private DateTime? _createdTS;
		[Nullable]
		public DateTime? CreatedTS { get => _createdTS; set { _createdTS = value; ChangedProperties.Add("CreatedTS"); } }

		private DateTime? _modifiedTS;
		[Nullable]
		public DateTime? ModifiedTS { get => _modifiedTS; set { _modifiedTS = value; ChangedProperties.Add("ModifiedTS"); } }

		private BriteNex.Client.Enums.Components? _type;
		[Nullable]
		public BriteNex.Client.Enums.Components? Type { get => _type; set { _type = value; ChangedProperties.Add("Type"); } }

		private BriteNex.Client.Enums.ComponentConfigurationStatus _status;
		public BriteNex.Client.Enums.ComponentConfigurationStatus Status { get => _status; set { _status = value; ChangedProperties.Add("Status"); } }

		private string _version = String.Empty;
		public string Version { get => _version; set { _version = value; ChangedProperties.Add("Version"); } }

		private DateTime? _deletedTS;
		[Nullable]
		public DateTime? DeletedTS { get => _deletedTS; set { _deletedTS = value; ChangedProperties.Add("DeletedTS"); } }

		private byte[] _concurrencyToken = Array.Empty<byte>();
		public byte[] ConcurrencyToken { get => _concurrencyToken; set { _concurrencyToken = value; ChangedProperties.Add("ConcurrencyToken"); } }

		public Dictionary<string, object> DynamicProperties { get; set; } = new();
		[JsonIgnore]
		public Dictionary<string, string> ContractMetadata { get; set; } = new();
		[JsonIgnore]
		public HashSet<string> ChangedProperties { get; private set; } = new( StringComparer.OrdinalIgnoreCase );
	}

	[System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
	public class Application : BriteNex.OpenApi.Common.Interfaces.IContract
	{
		private Guid _id;
		[JsonInclude]
		[Readonly]
		public virtual Guid Id { get => _id; private set { _id = value; ChangedProperties.Add("Id"); } }

		private string _applicationType = String.Empty;
		public string ApplicationType { get => _applicationType; set { _applicationType = value; ChangedProperties.Add("ApplicationType"); } }

		private Guid _applicationTypeId;
		[RequiredInVersions]
		public Guid ApplicationTypeId { get => _applicationTypeId; set { _applicationTypeId = value; ChangedProperties.Add("ApplicationTypeId"); } }

		private string _name;
		[RequiredInVersions]
		public string Name { get => _name; set { _name = value; ChangedProperties.Add("Name"); } }

		private string _shortName;
		[RequiredInVersions]
		public string ShortName { get => _shortName; set { _shortName = value; ChangedProperties.Add("ShortName"); } }

		private string _description;
		[RequiredInVersions]
		public string Description { get => _description; set { _description = value; ChangedProperties.Add("Description"); } }

		private bool? _isPublic;
		[RequiredInVersions]
		[Nullable]
		public bool? IsPublic { get => _isPublic; set { _isPublic = value; ChangedProperties.Add("IsPublic"); } }

		private Guid _tenancyId;
		public Guid TenancyId { get => _tenancyId; set { _tenancyId = value; ChangedProperties.Add("TenancyId"); } }

		private BriteNex.Client.Enums.Components? _enabledComponents;
		[Nullable]
		public BriteNex.Client.Enums.Components? EnabledComponents { get => _enabledComponents; set { _enabledComponents = value; ChangedProperties.Add("EnabledComponents"); } }

		private ConfiguredComponent _components = new ConfiguredComponent();
		[IncludeInResponse]
		public ConfiguredComponent Components { get => _components; set { _components = value; ChangedProperties.Add("Components"); } }

		private Configuration[] _configurations = Array.Empty<Configuration>();
		[AllowExpand]
		[JsonInclude]
		[Readonly]
		public virtual Configuration[] Configurations { get => _configurations; private set { _configurations = value; ChangedProperties.Add("Configurations"); } }

		private int _configurationsCount;
		[JsonInclude]
		[Readonly]
		public virtual int ConfigurationsCount { get => _configurationsCount; private set { _configurationsCount = value; ChangedProperties.Add("ConfigurationsCount"); } }

		private byte[] _concurrencyToken = Array.Empty<byte>();
		public byte[] ConcurrencyToken { get => _concurrencyToken; set { _concurrencyToken = value; ChangedProperties.Add("ConcurrencyToken"); } }

		public Dictionary<string, object> DynamicProperties { get; set; } = new();
		[JsonIgnore]
		public Dictionary<string, string> ContractMetadata { get; set; } = new();
		[JsonIgnore]
		public HashSet<string> ChangedProperties { get; private set; } = new( StringComparer.OrdinalIgnoreCase );

		[JsonConstructor]
		internal Application()
		{
			_applicationTypeId = default( Guid );
			_name = String.Empty;
			_shortName = String.Empty;
			_description = String.Empty;
			_isPublic = false;
		}

		public Application( Guid applicationTypeId , String name , String shortName , String description , Boolean? isPublic )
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
	}
}
