using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;

namespace BriteNex.Client.Models;
using System = global::System;

/// <summary>
/// Auto-generated C# class for Schema.
/// </summary>
[System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class Schema : IContract
{
  [System.Text.Json.Serialization.JsonInclude]
  [ReadonlyAttribute]
  public virtual System.Guid Id { get => _id; private set { _id = value; ChangedProperties.Add(nameof(Id)); } }
  private System.Guid _id;
  [Nullable]
  public Enums.IDxType? ObjectType { get => _objectType; set { _objectType = value; ChangedProperties.Add(nameof(ObjectType)); } }
  private global::System.Nullable<Enums.IDxType> _objectType;
  public string AttributeName { get => _attributeName; set { _attributeName = value; ChangedProperties.Add(nameof(AttributeName)); } }
  private string _attributeName = string.Empty;
  public Enums.AttributeType AttributeType { get => _attributeType; set { _attributeType = value; ChangedProperties.Add(nameof(AttributeType)); } }
  private Enums.AttributeType _attributeType;
  public bool IsDefault { get => _isDefault; set { _isDefault = value; ChangedProperties.Add(nameof(IsDefault)); } }
  private bool _isDefault;
  public Enums.DataType DataType { get => _dataType; set { _dataType = value; ChangedProperties.Add(nameof(DataType)); } }
  private Enums.DataType _dataType;
  [Nullable]
  public int? DataTypeLength { get => _dataTypeLength; set { _dataTypeLength = value; ChangedProperties.Add(nameof(DataTypeLength)); } }
  private global::System.Nullable<int> _dataTypeLength;
  public bool IsUnique { get => _isUnique; set { _isUnique = value; ChangedProperties.Add(nameof(IsUnique)); } }
  private bool _isUnique;
  [AllowExpand]
  public SchemaNamespace Namespace { get => _namespace; set { _namespace = value; ChangedProperties.Add(nameof(Namespace)); } }
  private SchemaNamespace _namespace = new();
  public string Validation { get => _validation; set { _validation = value; ChangedProperties.Add(nameof(Validation)); } }
  private string _validation = string.Empty;
  public bool UseInRules { get => _useInRules; set { _useInRules = value; ChangedProperties.Add(nameof(UseInRules)); } }
  private bool _useInRules;
  public byte[] ConcurrencyToken { get => _concurrencyToken; set { _concurrencyToken = value; ChangedProperties.Add(nameof(ConcurrencyToken)); } }
  private byte[] _concurrencyToken = [];
  public Dictionary<string, object> DynamicProperties { get; set; } = new();
  [System.Text.Json.Serialization.JsonIgnore]
  public Dictionary<string, string> ContractMetadata { get; set; } = new();
  [System.Text.Json.Serialization.JsonIgnore]
  public HashSet<string> ChangedProperties { get; } = new(StringComparer.OrdinalIgnoreCase);


}
