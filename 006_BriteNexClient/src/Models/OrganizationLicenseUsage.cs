using System.CodeDom.Compiler;
using System.Text.Json.Serialization;
using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;

namespace BriteNex.Client.Models
{
	/// <summary>
	/// Current license usage for an organization
	/// </summary>
	[GeneratedCode("bifrost-generator", "1.0.0")]
	public class OrganizationLicenseUsage : IContract
	{
		private int _maxUserCount;
		private int _activeUserCount;
		private int _uniqueUserCount;
		private int _licenseCount;

		[JsonInclude]
		[Readonly]
		public virtual int MaxUserCount
		{
			get => _maxUserCount;
			private set
			{
				_maxUserCount = value;
				ChangedProperties.Add("MaxUserCount");
			}
		}
	
		[JsonInclude]
		[Readonly]
		public virtual int ActiveUserCount
		{
			get => _activeUserCount;
			private set
			{
				_activeUserCount = value;
				ChangedProperties.Add("ActiveUserCount");
			}
		}
	
		[JsonInclude]
		[Readonly]
		public virtual int UniqueUserCount
		{
			get => _uniqueUserCount;
			private set
			{
				_uniqueUserCount = value;
				ChangedProperties.Add("UniqueUserCount");
			}
		}
	
		[JsonInclude]
		[Readonly]
		public virtual int LicenseCount
		{
			get => _licenseCount;
			private set
			{
				_licenseCount = value;
				ChangedProperties.Add("LicenseCount");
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
