using System.CodeDom.Compiler;
using System.Text.Json.Serialization;
using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;
using BriteNex.Client.Models;

namespace BriteNex.Client.Models
{
	/// <summary>
	/// Notification delivery channel configuration
	/// </summary>
	[GeneratedCode("bifrost-generator", "1.0.0")]
	public class PriverioNotificationChannel : IContract
	{
		private string? _channelId;
		private bool _sendWnsConfirmation;
		private PriverioNotificationChannelResource[] _resources = [];

		/// <summary>
		/// Channel identifier assigned by the service
		/// </summary>
		[Nullable]
		public string? ChannelId
		{
			get => _channelId;
			set
			{
				_channelId = value;
				ChangedProperties.Add("ChannelId");
			}
		}
	
		/// <summary>
		/// Whether to send a confirmation notification when channel is created
		/// </summary>
		public bool SendWnsConfirmation
		{
			get => _sendWnsConfirmation;
			set
			{
				_sendWnsConfirmation = value;
				ChangedProperties.Add("SendWnsConfirmation");
			}
		}
	
		/// <summary>
		/// Resources to subscribe to in this channel
		/// </summary>
		public PriverioNotificationChannelResource[] Resources
		{
			get => _resources;
			set
			{
				_resources = value;
				ChangedProperties.Add("Resources");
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
