using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;

namespace BriteNex.Client.Models;
using System = global::System;

/// <summary>
/// Auto-generated C# class for IdxSynchronizationStatusResult.
/// </summary>
[System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class IdxSynchronizationStatusResult : IContract
{
  public string SyncName { get => _syncName; set { _syncName = value; ChangedProperties.Add(nameof(SyncName)); } }
  private string _syncName = string.Empty;
  public DateTime CreatedTime { get => _createdTime; set { _createdTime = value; ChangedProperties.Add(nameof(CreatedTime)); } }
  private DateTime _createdTime;
  public DateTime LastUpdatedTime { get => _lastUpdatedTime; set { _lastUpdatedTime = value; ChangedProperties.Add(nameof(LastUpdatedTime)); } }
  private DateTime _lastUpdatedTime;
  public string LogUrl { get => _logUrl; set { _logUrl = value; ChangedProperties.Add(nameof(LogUrl)); } }
  private string _logUrl = string.Empty;
  public IdxProcessResult[] Flows { get => _flows; set { _flows = value; ChangedProperties.Add(nameof(Flows)); } }
  private IdxProcessResult[] _flows = [];
  [System.Text.Json.Serialization.JsonInclude]
  [ReadonlyAttribute]
  public virtual string SyncId { get => _syncId; private set { _syncId = value; ChangedProperties.Add(nameof(SyncId)); } }
  private string _syncId = string.Empty;
  public Guid TenancyId { get => _tenancyId; set { _tenancyId = value; ChangedProperties.Add(nameof(TenancyId)); } }
  private Guid _tenancyId;
  public string TenancyName { get => _tenancyName; set { _tenancyName = value; ChangedProperties.Add(nameof(TenancyName)); } }
  private string _tenancyName = string.Empty;
  public string RuntimeStatus { get => _runtimeStatus; set { _runtimeStatus = value; ChangedProperties.Add(nameof(RuntimeStatus)); } }
  private string _runtimeStatus = string.Empty;
  public string Status { get => _status; set { _status = value; ChangedProperties.Add(nameof(Status)); } }
  private string _status = string.Empty;
  public string Terminate { get => _terminate; set { _terminate = value; ChangedProperties.Add(nameof(Terminate)); } }
  private string _terminate = string.Empty;
  public bool DebugLog { get => _debugLog; set { _debugLog = value; ChangedProperties.Add(nameof(DebugLog)); } }
  private bool _debugLog;
  public byte[] ConcurrencyToken { get => _concurrencyToken; set { _concurrencyToken = value; ChangedProperties.Add(nameof(ConcurrencyToken)); } }
  private byte[] _concurrencyToken = [];
  public Dictionary<string, object> DynamicProperties { get; set; } = new();
  [System.Text.Json.Serialization.JsonIgnore]
  public Dictionary<string, string> ContractMetadata { get; set; } = new();
  [System.Text.Json.Serialization.JsonIgnore]
  public HashSet<string> ChangedProperties { get; } = new(StringComparer.OrdinalIgnoreCase);


}
