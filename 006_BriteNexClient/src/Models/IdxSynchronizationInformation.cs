using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;

namespace BriteNex.Client.Models;
using System = global::System;

/// <summary>
/// Auto-generated C# class for IdxSynchronizationInformation.
/// </summary>
[System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class IdxSynchronizationInformation : IContract
{
  public string SyncId { get => _syncId; set { _syncId = value; ChangedProperties.Add(nameof(SyncId)); } }
  private string _syncId = string.Empty;
  public string SyncName { get => _syncName; set { _syncName = value; ChangedProperties.Add(nameof(SyncName)); } }
  private string _syncName = string.Empty;
  public string TriggerType { get => _triggerType; set { _triggerType = value; ChangedProperties.Add(nameof(TriggerType)); } }
  private string _triggerType = string.Empty;
  public string LogUrl { get => _logUrl; set { _logUrl = value; ChangedProperties.Add(nameof(LogUrl)); } }
  private string _logUrl = string.Empty;
  public string StatusUrl { get => _statusUrl; set { _statusUrl = value; ChangedProperties.Add(nameof(StatusUrl)); } }
  private string _statusUrl = string.Empty;
  public string TerminateUrl { get => _terminateUrl; set { _terminateUrl = value; ChangedProperties.Add(nameof(TerminateUrl)); } }
  private string _terminateUrl = string.Empty;
  public string Status { get => _status; set { _status = value; ChangedProperties.Add(nameof(Status)); } }
  private string _status = string.Empty;
  [Nullable]
  public DateTime? QueuedTS { get => _queuedTS; set { _queuedTS = value; ChangedProperties.Add(nameof(QueuedTS)); } }
  private DateTime? _queuedTS;
  [Nullable]
  public DateTime? StartedTS { get => _startedTS; set { _startedTS = value; ChangedProperties.Add(nameof(StartedTS)); } }
  private DateTime? _startedTS;
  [Nullable]
  public DateTime? LastUpdatedTS { get => _lastUpdatedTS; set { _lastUpdatedTS = value; ChangedProperties.Add(nameof(LastUpdatedTS)); } }
  private DateTime? _lastUpdatedTS;
  [Nullable]
  public DateTime? CompletedTS { get => _completedTS; set { _completedTS = value; ChangedProperties.Add(nameof(CompletedTS)); } }
  private DateTime? _completedTS;
  public byte[] ConcurrencyToken { get => _concurrencyToken; set { _concurrencyToken = value; ChangedProperties.Add(nameof(ConcurrencyToken)); } }
  private byte[] _concurrencyToken = [];
  public Dictionary<string, object> DynamicProperties { get; set; } = new();
  [System.Text.Json.Serialization.JsonIgnore]
  public Dictionary<string, string> ContractMetadata { get; set; } = new();
  [System.Text.Json.Serialization.JsonIgnore]
  public HashSet<string> ChangedProperties { get; } = new(StringComparer.OrdinalIgnoreCase);


}
