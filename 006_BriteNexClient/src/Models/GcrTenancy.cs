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
	public class GcrTenancy : BriteNex.OpenApi.Common.Interfaces.IContract
	{
		private Guid _id;
		public Guid Id { get => _id; set { _id = value; ChangedProperties.Add("Id"); } }

		private Guid _tenancyId;
		[JsonInclude]
		[Readonly]
		public virtual Guid TenancyId { get => _tenancyId; private set { _tenancyId = value; ChangedProperties.Add("TenancyId"); } }

		private Guid _gcrId;
		[JsonInclude]
		[Readonly]
		public virtual Guid GcrId { get => _gcrId; private set { _gcrId = value; ChangedProperties.Add("GcrId"); } }

		private DateTime? _deletedTS;
		[JsonInclude]
		[Readonly]
		[Nullable]
		public virtual DateTime? DeletedTS { get => _deletedTS; private set { _deletedTS = value; ChangedProperties.Add("DeletedTS"); } }

		private DateTime _createdTS;
		[JsonInclude]
		[Readonly]
		public virtual DateTime CreatedTS { get => _createdTS; private set { _createdTS = value; ChangedProperties.Add("CreatedTS"); } }

		private byte[] _concurrencyToken = Array.Empty<byte>();
		public byte[] ConcurrencyToken { get => _concurrencyToken; set { _concurrencyToken = value; ChangedProperties.Add("ConcurrencyToken"); } }

		public Dictionary<string, object> DynamicProperties { get; set; } = new();
		[JsonIgnore]
		public Dictionary<string, string> ContractMetadata { get; set; } = new();
		[JsonIgnore]
		public HashSet<string> ChangedProperties { get; private set; } = new( StringComparer.OrdinalIgnoreCase );
	}
}
