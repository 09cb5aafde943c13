using BriteNex.OpenApi.Common.Attributes;

namespace BriteNex.Client.Models;
using System = global::System;

/// <summary>
/// Auto-generated C# class for PasswordInnerError.
/// </summary>
[System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class PasswordInnerError
{
  public int ExceptionCode { get => _exceptionCode; set { _exceptionCode = value; ChangedProperties.Add(nameof(ExceptionCode)); } }
  private int _exceptionCode;
  public string Code { get => _code; set { _code = value; ChangedProperties.Add(nameof(Code)); } }
  private string _code = string.Empty;
  public string Message { get => _message; set { _message = value; ChangedProperties.Add(nameof(Message)); } }
  private string _message = string.Empty;
  public PasswordErrorData Data { get => _data; set { _data = value; ChangedProperties.Add(nameof(Data)); } }
  private PasswordErrorData _data = new();
  [System.Text.Json.Serialization.JsonIgnore]
  public HashSet<string> ChangedProperties { get; } = new(StringComparer.OrdinalIgnoreCase);


}
