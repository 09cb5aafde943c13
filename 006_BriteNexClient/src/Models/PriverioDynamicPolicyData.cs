using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;

namespace BriteNex.Client.Models;
using System = global::System;

[System.Text.Json.Serialization.JsonPolymorphic]
[System.Text.Json.Serialization.JsonDerivedType(typeof(PriverioBandwidthPolicy), "Bandwidth")]
[System.Text.Json.Serialization.JsonDerivedType(typeof(PriverioCleanupPolicy), "Cleanup")]
[System.Text.Json.Serialization.JsonDerivedType(typeof(PriverioFolderRedirectionPolicy), "FolderRedirection")]
[System.Text.Json.Serialization.JsonDerivedType(typeof(PriverioLoggingPolicy), "Logging")]
[System.Text.Json.Serialization.JsonDerivedType(typeof(PriverioUserInterfacePolicy), "UserInterface")]
[System.Text.Json.Serialization.JsonDerivedType(typeof(PriverioTelemetryPolicy), "Telemetry")]
[System.Text.Json.Serialization.JsonDerivedType(typeof(PriverioDriveCollaborationPolicy), "DriveCollaboration")]
/// <summary>
/// Auto-generated C# class for PriverioDynamicPolicyData.
/// </summary>
[System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class PriverioDynamicPolicyData : IContract
{
  public byte[] ConcurrencyToken { get => _concurrencyToken; set { _concurrencyToken = value; ChangedProperties.Add(nameof(ConcurrencyToken)); } }
  private byte[] _concurrencyToken = [];
  public Dictionary<string, object> DynamicProperties { get; set; } = new();
  [System.Text.Json.Serialization.JsonIgnore]
  public Dictionary<string, string> ContractMetadata { get; set; } = new();
  [System.Text.Json.Serialization.JsonIgnore]
  public HashSet<string> ChangedProperties { get; } = new(StringComparer.OrdinalIgnoreCase);

  public T As<T>() where T : PriverioDynamicPolicyData
  {
    if (this is T casted)
      return casted;

    throw new InvalidCastException();
  }


}
