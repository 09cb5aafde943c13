using System.CodeDom.Compiler;
using System.Text.Json.Serialization;
using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;
using BriteNex.Client.Enums;

namespace BriteNex.Client.Models
{
	/// <summary>
	/// AuthenticationConfiguration
	/// </summary>
	[GeneratedCode("bifrost-generator", "1.0.0")]
	public class AuthenticationConfiguration : IContract
	{
		private Guid _id;
		private Guid? _applicationComponentId;
		private DateTime? _creationTS;
		private DateTime? _modifiedTS;
		private Component? _type;
		private string _version = string.Empty;
		private DateTime? _deletedTS;
		private ComponentConfigurationStatus _status;

		[JsonInclude]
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
	
		[Nullable]
		public Guid? ApplicationComponentId
		{
			get => _applicationComponentId;
			set
			{
				_applicationComponentId = value;
				ChangedProperties.Add("ApplicationComponentId");
			}
		}
	
		[Nullable]
		public DateTime? CreationTS
		{
			get => _creationTS;
			set
			{
				_creationTS = value;
				ChangedProperties.Add("CreationTS");
			}
		}
	
		[Nullable]
		public DateTime? ModifiedTS
		{
			get => _modifiedTS;
			set
			{
				_modifiedTS = value;
				ChangedProperties.Add("ModifiedTS");
			}
		}
	
		[Nullable]
		public Component? Type
		{
			get => _type;
			set
			{
				_type = value;
				ChangedProperties.Add("Type");
			}
		}
	
		public string Version
		{
			get => _version;
			set
			{
				_version = value;
				ChangedProperties.Add("Version");
			}
		}
	
		[Nullable]
		public DateTime? DeletedTS
		{
			get => _deletedTS;
			set
			{
				_deletedTS = value;
				ChangedProperties.Add("DeletedTS");
			}
		}
	
		public ComponentConfigurationStatus Status
		{
			get => _status;
			set
			{
				_status = value;
				ChangedProperties.Add("Status");
			}
		}

		public byte[] ConcurrencyToken
		{
			get => _concurrencyToken;
			set
			{
				_concurrencyToken = value;
				ChangedProperties.Add("ConcurrencyToken");
			}
		}
		
		private byte[] _concurrencyToken = [];

		public Dictionary<string, object> DynamicProperties { get; set; } = new();

		[JsonIgnore] public Dictionary<string, string> ContractMetadata { get; set; } = new();

		[JsonIgnore] public HashSet<string> ChangedProperties { get; } = new(StringComparer.OrdinalIgnoreCase);
	}
}
