using System.CodeDom.Compiler;
using BriteNex.OpenApi.Common.Interfaces;
using BriteNex.OpenApi.Common.Attributes;
using BriteNex.Client.Enums;

namespace BriteNex.Client.Models;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class IdentityConfiguration : IContract
{
    private global::System.Guid _id;
    private global::System.Guid? _applicationComponentId;
    private global::System.DateTime? _creationTS;
    private global::System.DateTime? _modifiedTS;
    private global::BriteNex.Client.Enums.Component? _type;
    private string _version = string.Empty;
    private global::System.DateTime? _deletedTS;
    private global::BriteNex.Client.Enums.ComponentConfigurationStatus _status;
    private byte[] _concurrencyToken = [];

    /// <summary>
    /// Gets or sets the Id.
    /// </summary>
    [global::System.Text.Json.Serialization.JsonInclude]
    [global::BriteNex.OpenApi.Common.Attributes.ReadonlyAttribute]
    public virtual global::System.Guid Id
    {
        get => _id;
        private set
        {
            _id = value;
            ChangedProperties.Add("Id");
        }
    }

    /// <summary>
    /// Gets or sets the ApplicationComponentId.
    /// </summary>
    [global::BriteNex.OpenApi.Common.Attributes.NullableAttribute]
    public global::System.Guid? ApplicationComponentId
    {
        get => _applicationComponentId;
        set
        {
            _applicationComponentId = value;
            ChangedProperties.Add("ApplicationComponentId");
        }
    }

    /// <summary>
    /// Gets or sets the CreationTS.
    /// </summary>
    [global::BriteNex.OpenApi.Common.Attributes.NullableAttribute]
    public global::System.DateTime? CreationTS
    {
        get => _creationTS;
        set
        {
            _creationTS = value;
            ChangedProperties.Add("CreationTS");
        }
    }

    /// <summary>
    /// Gets or sets the ModifiedTS.
    /// </summary>
    [global::BriteNex.OpenApi.Common.Attributes.NullableAttribute]
    public global::System.DateTime? ModifiedTS
    {
        get => _modifiedTS;
        set
        {
            _modifiedTS = value;
            ChangedProperties.Add("ModifiedTS");
        }
    }

    /// <summary>
    /// Gets or sets the Type.
    /// </summary>
    [global::BriteNex.OpenApi.Common.Attributes.NullableAttribute]
    public global::BriteNex.Client.Enums.Component? Type
    {
        get => _type;
        set
        {
            _type = value;
            ChangedProperties.Add("Type");
        }
    }

    /// <summary>
    /// Gets or sets the Version.
    /// </summary>
    public string Version
    {
        get => _version;
        set
        {
            _version = value;
            ChangedProperties.Add("Version");
        }
    }

    /// <summary>
    /// Gets or sets the DeletedTS.
    /// </summary>
    [global::BriteNex.OpenApi.Common.Attributes.NullableAttribute]
    public global::System.DateTime? DeletedTS
    {
        get => _deletedTS;
        set
        {
            _deletedTS = value;
            ChangedProperties.Add("DeletedTS");
        }
    }

    /// <summary>
    /// Gets or sets the Status.
    /// </summary>
    public global::BriteNex.Client.Enums.ComponentConfigurationStatus Status
    {
        get => _status;
        set
        {
            _status = value;
            ChangedProperties.Add("Status");
        }
    }

    /// <summary>
    /// Gets or sets the ConcurrencyToken.
    /// </summary>
    public byte[] ConcurrencyToken
    {
        get => _concurrencyToken;
        set
        {
            _concurrencyToken = value;
            ChangedProperties.Add("ConcurrencyToken");
        }
    }

    /// <summary>
    /// Gets or sets the DynamicProperties.
    /// </summary>
    public global::System.Collections.Generic.Dictionary<string, object> DynamicProperties { get; set; } = [];

    /// <summary>
    /// Gets or sets the ContractMetadata.
    /// </summary>
    [global::System.Text.Json.Serialization.JsonIgnore]
    public global::System.Collections.Generic.Dictionary<string, string> ContractMetadata { get; set; } = [];

    /// <summary>
    /// Gets the ChangedProperties.
    /// </summary>
    [global::System.Text.Json.Serialization.JsonIgnore]
    public global::System.Collections.Generic.HashSet<string> ChangedProperties { get; } = new(global::System.StringComparer.OrdinalIgnoreCase);
}
