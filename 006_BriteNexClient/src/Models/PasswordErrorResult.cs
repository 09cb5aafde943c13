using BriteNex.OpenApi.Common.Attributes;

namespace BriteNex.Client.Models;
using System = global::System;

/// <summary>
/// Auto-generated C# class for PasswordErrorResult.
/// </summary>
[System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class PasswordErrorResult
{
  public PasswordError Error { get => _error; set { _error = value; ChangedProperties.Add(nameof(Error)); } }
  private PasswordError _error = new();
  [System.Text.Json.Serialization.JsonIgnore]
  public HashSet<string> ChangedProperties { get; } = new(StringComparer.OrdinalIgnoreCase);


}
