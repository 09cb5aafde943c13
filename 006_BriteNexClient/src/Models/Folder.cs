using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;

namespace BriteNex.Client.Models;
using System = global::System;

/// <summary>
/// Auto-generated C# class for Folder.
/// </summary>
[System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class Folder : IContract
{
  public bool IsEnabled { get => _isEnabled; set { _isEnabled = value; ChangedProperties.Add(nameof(IsEnabled)); } }
  private bool _isEnabled;
  [Nullable]
  public string? FolderName { get => _folderName; set { _folderName = value; ChangedProperties.Add(nameof(FolderName)); } }
  private string? _folderName;
  public bool DirectlyToRoot { get => _directlyToRoot; set { _directlyToRoot = value; ChangedProperties.Add(nameof(DirectlyToRoot)); } }
  private bool _directlyToRoot;
  public byte[] ConcurrencyToken { get => _concurrencyToken; set { _concurrencyToken = value; ChangedProperties.Add(nameof(ConcurrencyToken)); } }
  private byte[] _concurrencyToken = [];
  public Dictionary<string, object> DynamicProperties { get; set; } = new();
  [System.Text.Json.Serialization.JsonIgnore]
  public Dictionary<string, string> ContractMetadata { get; set; } = new();
  [System.Text.Json.Serialization.JsonIgnore]
  public HashSet<string> ChangedProperties { get; } = new(StringComparer.OrdinalIgnoreCase);


}
