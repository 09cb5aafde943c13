using System.CodeDom.Compiler;
using System.Text.Json.Serialization;
using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;

namespace BriteNex.Client.Models
{
	/// <summary>
	/// Challenge status and lock information
	/// </summary>
	[GeneratedCode("bifrost-generator", "1.0.0")]
	public class ChallengeVerification : IContract
	{
		private bool _isLocked;
		private DateTime? _lockedUntil;
		private int? _lockedReason;
		private DateTime? _codeGenerationLockUntil;

		/// <summary>
		/// Whether the challenge is currently locked
		/// </summary>
		public bool IsLocked
		{
			get => _isLocked;
			set
			{
				_isLocked = value;
				ChangedProperties.Add("IsLocked");
			}
		}
	
		/// <summary>
		/// Timestamp until which the lock is in effect
		/// </summary>
		[Nullable]
		public DateTime? LockedUntil
		{
			get => _lockedUntil;
			set
			{
				_lockedUntil = value;
				ChangedProperties.Add("LockedUntil");
			}
		}
	
		/// <summary>
		/// Reason code indicating why the challenge is locked
		/// </summary>
		[Nullable]
		public int? LockedReason
		{
			get => _lockedReason;
			set
			{
				_lockedReason = value;
				ChangedProperties.Add("LockedReason");
			}
		}
	
		/// <summary>
		/// Timestamp until which code generation is locked (optional)
		/// </summary>
		[Nullable]
		public DateTime? CodeGenerationLockUntil
		{
			get => _codeGenerationLockUntil;
			set
			{
				_codeGenerationLockUntil = value;
				ChangedProperties.Add("CodeGenerationLockUntil");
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
