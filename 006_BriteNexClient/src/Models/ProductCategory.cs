using System.CodeDom.Compiler;
using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;
using BriteNex.Client.Enums;
using System.Text.Json.Serialization;

#nullable enable

namespace BriteNex.Client.Models;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class ProductCategory : IContract
{
    private Guid _id;
    private Guid _tenancyId;
    private string? _name;
    private string? _description;
    private ProductCategoryStatus _status;
    private InSuiteTenancy _tenancy = new();
    private Guid _taxCategoryId;
    private Guid? _parentCategoryId;
    private Guid? _imageId;
    private SystemTranslation[] _translations = [];
    private byte[] _concurrencyToken = [];

    /// <summary>Unique identifier for this product category.</summary>
    [DefaultOrderProperty]
    [JsonInclude][Readonly]
    public virtual Guid Id
    {
        get => _id;
        private set { _id = value; ChangedProperties.Add("Id"); }
    }

    /// <summary>The tenancy this category belongs to.</summary>
    [JsonInclude][Readonly]
    public virtual Guid TenancyId
    {
        get => _tenancyId;
        private set { _tenancyId = value; ChangedProperties.Add("TenancyId"); }
    }

    /// <summary>The name of the category.</summary>
    [Translatable]
    [Nullable]
    public string? Name
    {
        get => _name;
        set { _name = value; ChangedProperties.Add("Name"); }
    }

    /// <summary>The description of the category.</summary>
    [Translatable]
    [Nullable]
    public string? Description
    {
        get => _description;
        set { _description = value; ChangedProperties.Add("Description"); }
    }

    /// <summary>The status of the category.</summary>
    public ProductCategoryStatus Status
    {
        get => _status;
        set { _status = value; ChangedProperties.Add("Status"); }
    }

    /// <summary>Available when expanded.</summary>
    public InSuiteTenancy Tenancy
    {
        get => _tenancy;
        set { _tenancy = value; ChangedProperties.Add("Tenancy"); }
    }

    /// <summary>The tax category for products within this category.</summary>
    public Guid TaxCategoryId
    {
        get => _taxCategoryId;
        set { _taxCategoryId = value; ChangedProperties.Add("TaxCategoryId"); }
    }

    /// <summary>The immediate parent category that this category descends from.</summary>
    [Nullable]
    public Guid? ParentCategoryId
    {
        get => _parentCategoryId;
        set { _parentCategoryId = value; ChangedProperties.Add("ParentCategoryId"); }
    }

    /// <summary>The image for this category.</summary>
    [Nullable]
    public Guid? ImageId
    {
        get => _imageId;
        set { _imageId = value; ChangedProperties.Add("ImageId"); }
    }

    /// <summary>Available when expanded.</summary>
    public SystemTranslation[] Translations
    {
        get => _translations;
        set { _translations = value; ChangedProperties.Add("Translations"); }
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
