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
	public class TenancyDomain : BriteNex.OpenApi.Common.Interfaces.IContract
	{
		private Guid _id;
		[JsonInclude]
		[Readonly]
		public virtual Guid Id { get => _id; private set { _id = value; ChangedProperties.Add("Id"); } }

		private string _name;
		[RequiredInVersions]
		public string Name { get => _name; set { _name = value; ChangedProperties.Add("Name"); } }

		private BriteNex.Client.Enums.DomainStatus _status;
		public BriteNex.Client.Enums.DomainStatus Status { get => _status; set { _status = value; ChangedProperties.Add("Status"); } }

		private DateTime? _lastCheckedTS;
		[JsonInclude]
		[Readonly]
		[Nullable]
		public virtual DateTime? LastCheckedTS { get => _lastCheckedTS; private set { _lastCheckedTS = value; ChangedProperties.Add("LastCheckedTS"); } }

		private DateTime? _deletedTS;
		[JsonInclude]
		[Readonly]
		[Nullable]
		public virtual DateTime? DeletedTS { get => _deletedTS; private set { _deletedTS = value; ChangedProperties.Add("DeletedTS"); } }

		private Guid _tenancyId;
		[RequiredInVersions]
		public Guid TenancyId { get => _tenancyId; set { _tenancyId = value; ChangedProperties.Add("TenancyId"); } }

		private string _verificationToken = String.Empty;
		[JsonInclude]
		[Readonly]
		public virtual string VerificationToken { get => _verificationToken; private set { _verificationToken = value; ChangedProperties.Add("VerificationToken"); } }

		private byte[] _concurrencyToken = Array.Empty<byte>();
		public byte[] ConcurrencyToken { get => _concurrencyToken; set { _concurrencyToken = value; ChangedProperties.Add("ConcurrencyToken"); } }

		public Dictionary<string, object> DynamicProperties { get; set; } = new();
		[JsonIgnore]
		public Dictionary<string, string> ContractMetadata { get; set; } = new();
		[JsonIgnore]
		public HashSet<string> ChangedProperties { get; private set; } = new( StringComparer.OrdinalIgnoreCase );

		[JsonConstructor]
		internal TenancyDomain()
		{
			_name = String.Empty;
			_status = default( BriteNex.Client.Enums.DomainStatus );
			_tenancyId = default( Guid );
		}

		public TenancyDomain( String name , Guid tenancyId )
		{
			_name = name;
			ChangedProperties.Add("Name");
			_tenancyId = tenancyId;
			ChangedProperties.Add("TenancyId");
		}
	}
}
