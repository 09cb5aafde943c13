using BriteNex.OpenApi.Common.Attributes;

namespace BriteNex.Client.Models;
using System = global::System;

/// <summary>
/// Auto-generated C# class for PasswordError.
/// </summary>
[System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class PasswordError
{
  public PasswordInnerError InnerError { get => _innerError; set { _innerError = value; ChangedProperties.Add(nameof(InnerError)); } }
  private PasswordInnerError _innerError = new();
  [System.Text.Json.Serialization.JsonIgnore]
  public HashSet<string> ChangedProperties { get; } = new(StringComparer.OrdinalIgnoreCase);


}
