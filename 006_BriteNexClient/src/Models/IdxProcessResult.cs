using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;

namespace BriteNex.Client.Models;
using System = global::System;

/// <summary>
/// Auto-generated C# class for IdxProcessResult.
/// </summary>
[System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class IdxProcessResult : IContract
{
  public Enums.IDxFlow Name { get => _name; set { _name = value; ChangedProperties.Add(nameof(Name)); } }
  private Enums.IDxFlow _name;
  public IdxProcessInputResult Input { get => _input; set { _input = value; ChangedProperties.Add(nameof(Input)); } }
  private IdxProcessInputResult _input = new();
  public string Status { get => _status; set { _status = value; ChangedProperties.Add(nameof(Status)); } }
  private string _status = string.Empty;
  public byte[] ConcurrencyToken { get => _concurrencyToken; set { _concurrencyToken = value; ChangedProperties.Add(nameof(ConcurrencyToken)); } }
  private byte[] _concurrencyToken = [];
  public Dictionary<string, object> DynamicProperties { get; set; } = new();
  [System.Text.Json.Serialization.JsonIgnore]
  public Dictionary<string, string> ContractMetadata { get; set; } = new();
  [System.Text.Json.Serialization.JsonIgnore]
  public HashSet<string> ChangedProperties { get; } = new(StringComparer.OrdinalIgnoreCase);


}
