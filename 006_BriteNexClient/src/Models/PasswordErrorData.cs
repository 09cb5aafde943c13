using BriteNex.OpenApi.Common.Attributes;

namespace BriteNex.Client.Models;
using System = global::System;

/// <summary>
/// Auto-generated C# class for PasswordErrorData.
/// </summary>
[System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class PasswordErrorData
{
  [Nullable]
  public Guid? AuthProfileId { get => _authProfileId; set { _authProfileId = value; ChangedProperties.Add(nameof(AuthProfileId)); } }
  private Guid? _authProfileId;
  [Nullable]
  public Guid? CloudVaultId { get => _cloudVaultId; set { _cloudVaultId = value; ChangedProperties.Add(nameof(CloudVaultId)); } }
  private Guid? _cloudVaultId;
  [Nullable]
  public bool? IsLocked { get => _isLocked; set { _isLocked = value; ChangedProperties.Add(nameof(IsLocked)); } }
  private bool? _isLocked;
  [Nullable]
  public DateTime? LockedUntil { get => _lockedUntil; set { _lockedUntil = value; ChangedProperties.Add(nameof(LockedUntil)); } }
  private DateTime? _lockedUntil;
  [Nullable]
  public Enums.LockReasonType? LockReason { get => _lockReason; set { _lockReason = value; ChangedProperties.Add(nameof(LockReason)); } }
  private global::System.Nullable<Enums.LockReasonType> _lockReason;
  [Nullable]
  public bool? FallbackToUI { get => _fallbackToUI; set { _fallbackToUI = value; ChangedProperties.Add(nameof(FallbackToUI)); } }
  private bool? _fallbackToUI;
  [Nullable]
  public int? NumberOfInvalidLogins { get => _numberOfInvalidLogins; set { _numberOfInvalidLogins = value; ChangedProperties.Add(nameof(NumberOfInvalidLogins)); } }
  private int? _numberOfInvalidLogins;
  [System.Text.Json.Serialization.JsonIgnore]
  public HashSet<string> ChangedProperties { get; } = new(StringComparer.OrdinalIgnoreCase);


}
