using System.CodeDom.Compiler;
using System.Text.Json.Serialization;
using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;
using BriteNex.Client.Enums;

namespace BriteNex.Client.Models
{
	/// <summary>
	/// Represents a resource (device) within a notification channel
	/// </summary>
	[GeneratedCode("bifrost-generator", "1.0.0")]
	public class PriverioNotificationChannelResource : IContract
	{
		private string _source = string.Empty;
		private string _subject = string.Empty;
		private PriverioResourceType _resourceType;

		/// <summary>
		/// Source URI for push notifications
		/// </summary>
		public string Source
		{
			get => _source;
			set
			{
				_source = value;
				ChangedProperties.Add("Source");
			}
		}
	
		/// <summary>
		/// Subject identifier for the resource
		/// </summary>
		public string Subject
		{
			get => _subject;
			set
			{
				_subject = value;
				ChangedProperties.Add("Subject");
			}
		}
	
		/// <summary>
		/// Type of resource
		/// </summary>
		public PriverioResourceType ResourceType
		{
			get => _resourceType;
			set
			{
				_resourceType = value;
				ChangedProperties.Add("ResourceType");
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
