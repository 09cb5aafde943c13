using System.CodeDom.Compiler;
using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;
using BriteNex.Client.Enums;
using System.Text.Json.Serialization;

#nullable enable

namespace BriteNex.Client.Models;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class Supplier : IContract
{
    private Guid _id;
    private Guid _tenancyId;
    private string? _name;
    private string? _email;
    private string? _phone;
    private string? _companyName;
    private string? _taxRegistrationNumber;
    private string? _address;
    private SupplierStatus _status;
    private bool _priceIncludesTax;
    private bool _applyResellerTax;
    private int _countryId;
    private int? _defaultProductCountryOfOriginId;
    private Guid? _buyingTaxCategoryId;
    private Guid? _resellerTaxCategoryId;
    private Guid? _defaultProductCategoryId;
    private byte[] _concurrencyToken = [];

    /// <summary>Unique identifier for the supplier.</summary>
    [DefaultOrderProperty]
    [JsonInclude][Readonly]
    public virtual Guid Id
    {
        get => _id;
        private set { _id = value; ChangedProperties.Add("Id"); }
    }

    /// <summary>The tenancy this supplier belongs to.</summary>
    [JsonInclude][Readonly]
    public virtual Guid TenancyId
    {
        get => _tenancyId;
        private set { _tenancyId = value; ChangedProperties.Add("TenancyId"); }
    }

    /// <summary>The display name of the supplier (the person the company may deal with).</summary>
    [Nullable]
    public string? Name
    {
        get => _name;
        set { _name = value; ChangedProperties.Add("Name"); }
    }

    /// <summary>The email address of the supplier.</summary>
    [Nullable]
    public string? Email
    {
        get => _email;
        set { _email = value; ChangedProperties.Add("Email"); }
    }

    /// <summary>The phone number of the supplier.</summary>
    [Nullable]
    public string? Phone
    {
        get => _phone;
        set { _phone = value; ChangedProperties.Add("Phone"); }
    }

    /// <summary>The company name of the supplier.</summary>
    [Nullable]
    public string? CompanyName
    {
        get => _companyName;
        set { _companyName = value; ChangedProperties.Add("CompanyName"); }
    }

    /// <summary>The supplier&apos;s tax registration number (e.g. VAT reg no).</summary>
    [Nullable]
    public string? TaxRegistrationNumber
    {
        get => _taxRegistrationNumber;
        set { _taxRegistrationNumber = value; ChangedProperties.Add("TaxRegistrationNumber"); }
    }

    /// <summary>The free-text address of the supplier.</summary>
    [Nullable]
    public string? Address
    {
        get => _address;
        set { _address = value; ChangedProperties.Add("Address"); }
    }

    /// <summary>Whether the supplier is active, inactive or potential.</summary>
    public SupplierStatus Status
    {
        get => _status;
        set { _status = value; ChangedProperties.Add("Status"); }
    }

    /// <summary>Whether the supplier&apos;s list price already includes tax.</summary>
    public bool PriceIncludesTax
    {
        get => _priceIncludesTax;
        set { _priceIncludesTax = value; ChangedProperties.Add("PriceIncludesTax"); }
    }

    /// <summary>Whether supplier prices are considered to be shown before reseller tax is applied.</summary>
    public bool ApplyResellerTax
    {
        get => _applyResellerTax;
        set { _applyResellerTax = value; ChangedProperties.Add("ApplyResellerTax"); }
    }

    /// <summary>The country of the supplier. Used to determine what is permitted during this supplier&apos;s transactions e.g. delivery within the European Union.</summary>
    public int CountryId
    {
        get => _countryId;
        set { _countryId = value; ChangedProperties.Add("CountryId"); }
    }

    /// <summary>The default country of origin for the supplier&apos;s products. Can be overridden on a per-product basis.</summary>
    [Nullable]
    public int? DefaultProductCountryOfOriginId
    {
        get => _defaultProductCountryOfOriginId;
        set { _defaultProductCountryOfOriginId = value; ChangedProperties.Add("DefaultProductCountryOfOriginId"); }
    }

    /// <summary>The default tax category applied when buying from this supplier (can be overridden on a per product basis).</summary>
    [Nullable]
    public Guid? BuyingTaxCategoryId
    {
        get => _buyingTaxCategoryId;
        set { _buyingTaxCategoryId = value; ChangedProperties.Add("BuyingTaxCategoryId"); }
    }

    /// <summary>The tax category to apply to products bought from this supplier and re-sold during a transaction (goes towards Tax Control).</summary>
    [Nullable]
    public Guid? ResellerTaxCategoryId
    {
        get => _resellerTaxCategoryId;
        set { _resellerTaxCategoryId = value; ChangedProperties.Add("ResellerTaxCategoryId"); }
    }

    /// <summary>Categorisation of the supplier&apos;s products (can be overridden on a per product basis).</summary>
    [Nullable]
    public Guid? DefaultProductCategoryId
    {
        get => _defaultProductCategoryId;
        set { _defaultProductCategoryId = value; ChangedProperties.Add("DefaultProductCategoryId"); }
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
