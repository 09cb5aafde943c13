using System.CodeDom.Compiler;
using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;
using System.Text.Json.Serialization;

#nullable enable

namespace BriteNex.Client.Models;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class SystemTranslation : IContract
{
    private Guid _id;
    private Guid _languageId;
    private string _value = string.Empty;
    private Guid? _variantOptionId;
    private Guid? _productCategoryId;
    private Guid? _unitOfMeasureId;
    private byte[] _concurrencyToken = [];

    /// <summary>Primary key.</summary>
    public Guid Id
    {
        get => _id;
        set { _id = value; ChangedProperties.Add("Id"); }
    }

    /// <summary>The language of this translation.</summary>
    public Guid LanguageId
    {
        get => _languageId;
        set { _languageId = value; ChangedProperties.Add("LanguageId"); }
    }

    /// <summary>The value of this translation.</summary>
    public string Value
    {
        get => _value;
        set { _value = value; ChangedProperties.Add("Value"); }
    }

    /// <summary>Value of translated column for VariantOptions.</summary>
    [Nullable]
    public Guid? VariantOptionId
    {
        get => _variantOptionId;
        set { _variantOptionId = value; ChangedProperties.Add("VariantOptionId"); }
    }

    /// <summary>Value of translated column for ProductCategory.</summary>
    [Nullable]
    public Guid? ProductCategoryId
    {
        get => _productCategoryId;
        set { _productCategoryId = value; ChangedProperties.Add("ProductCategoryId"); }
    }

    /// <summary>Value of translated column for UnitOfMeasure.</summary>
    [Nullable]
    public Guid? UnitOfMeasureId
    {
        get => _unitOfMeasureId;
        set { _unitOfMeasureId = value; ChangedProperties.Add("UnitOfMeasureId"); }
    }

    /// <summary>Used for record change detection.</summary>
    public byte[] ConcurrencyToken
    {
        get => _concurrencyToken;
        set { _concurrencyToken = value; ChangedProperties.Add("ConcurrencyToken"); }
    }
    public Dictionary<string, object> DynamicProperties { get; set; } = [];

    [JsonIgnore]
    public Dictionary<string, string> ContractMetadata { get; set; } = [];

    [JsonIgnore]
    public HashSet<string> ChangedProperties { get; } = new(StringComparer.OrdinalIgnoreCase);
}
