using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;

namespace BriteNex.Client.Models;
using System = global::System;

/// <summary>
/// Auto-generated C# class for IdxSynchronizationInformationResult.
/// </summary>
[System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class IdxSynchronizationInformationResult : IContract
{
  public IdxSynchronizationInformation[] Values { get => _values; set { _values = value; ChangedProperties.Add(nameof(Values)); } }
  private IdxSynchronizationInformation[] _values = [];
  public byte[] ConcurrencyToken { get => _concurrencyToken; set { _concurrencyToken = value; ChangedProperties.Add(nameof(ConcurrencyToken)); } }
  private byte[] _concurrencyToken = [];
  public Dictionary<string, object> DynamicProperties { get; set; } = new();
  [System.Text.Json.Serialization.JsonIgnore]
  public Dictionary<string, string> ContractMetadata { get; set; } = new();
  [System.Text.Json.Serialization.JsonIgnore]
  public HashSet<string> ChangedProperties { get; } = new(StringComparer.OrdinalIgnoreCase);


}
