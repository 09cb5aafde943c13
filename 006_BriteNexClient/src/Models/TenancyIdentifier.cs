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
	public class TenancyIdentifier : BriteNex.OpenApi.Common.Interfaces.IContract
	{
		private Guid _id;
		[JsonInclude]
		[Readonly]
		public virtual Guid Id { get => _id; private set { _id = value; ChangedProperties.Add("Id"); } }

		private Guid _tenancyId;
		[JsonInclude]
		[Readonly]
		public virtual Guid TenancyId { get => _tenancyId; private set { _tenancyId = value; ChangedProperties.Add("TenancyId"); } }

		private string _fQDN;
		[RequiredInVersions]
		public string FQDN { get => _fQDN; set { _fQDN = value; ChangedProperties.Add("FQDN"); } }

		private bool _isEnabled;
		[RequiredInVersions]
		public bool IsEnabled { get => _isEnabled; set { _isEnabled = value; ChangedProperties.Add("IsEnabled"); } }

		private DateTime? _deletedTS;
		[JsonInclude]
		[Readonly]
		[Nullable]
		public virtual DateTime? DeletedTS { get => _deletedTS; private set { _deletedTS = value; ChangedProperties.Add("DeletedTS"); } }

		private byte[] _concurrencyToken = Array.Empty<byte>();
		public byte[] ConcurrencyToken { get => _concurrencyToken; set { _concurrencyToken = value; ChangedProperties.Add("ConcurrencyToken"); } }

		public Dictionary<string, object> DynamicProperties { get; set; } = new();
		[JsonIgnore]
		public Dictionary<string, string> ContractMetadata { get; set; } = new();
		[JsonIgnore]
		public HashSet<string> ChangedProperties { get; private set; } = new( StringComparer.OrdinalIgnoreCase );

		[JsonConstructor]
		internal TenancyIdentifier()
		{
			_fQDN = String.Empty;
			_isEnabled = default( bool );
		}

		public TenancyIdentifier( String fQDN , Boolean isEnabled )
		{
			_fQDN = fQDN;
			ChangedProperties.Add("FQDN");
			_isEnabled = isEnabled;
			ChangedProperties.Add("IsEnabled");
		}
	}
}
