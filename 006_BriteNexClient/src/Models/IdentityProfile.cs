using System.CodeDom.Compiler;
using BriteNex.OpenApi.Common.Interfaces;
using BriteNex.OpenApi.Common.Attributes;

namespace BriteNex.Client.Models;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class AuthenticationUsername : IContract
{
    private global::System.Guid _id;
    private string _userName = string.Empty;
    private string _domain = string.Empty;
    private global::BriteNex.Client.Enums.AuthUsernameType _authUsernameType;
    private byte[] _concurrencyToken = [];

    /// <summary>
    /// Gets or sets the Id.
    /// </summary>
    public global::System.Guid Id
    {
        get => _id;
        set
        {
            _id = value;
            ChangedProperties.Add("Id");
        }
    }

    /// <summary>
    /// Gets or sets the UserName.
    /// </summary>
    public string UserName
    {
        get => _userName;
        set
        {
            _userName = value;
            ChangedProperties.Add("UserName");
        }
    }

    /// <summary>
    /// Gets or sets the Domain.
    /// </summary>
    public string Domain
    {
        get => _domain;
        set
        {
            _domain = value;
            ChangedProperties.Add("Domain");
        }
    }

    /// <summary>
    /// Gets or sets the AuthUsernameType.
    /// </summary>
    public global::BriteNex.Client.Enums.AuthUsernameType AuthUsernameType
    {
        get => _authUsernameType;
        set
        {
            _authUsernameType = value;
            ChangedProperties.Add("AuthUsernameType");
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

[GeneratedCode("bifrost-generator", "1.0.0")]
public class RecoveryDetail : IContract
{
    private string _recoveryEmail = string.Empty;
    private string _recoveryPhoneNumber = string.Empty;
    private byte[] _concurrencyToken = [];

    /// <summary>
    /// Gets or sets the RecoveryEmail.
    /// </summary>
    public string RecoveryEmail
    {
        get => _recoveryEmail;
        set
        {
            _recoveryEmail = value;
            ChangedProperties.Add("RecoveryEmail");
        }
    }

    /// <summary>
    /// Gets or sets the RecoveryPhoneNumber.
    /// </summary>
    public string RecoveryPhoneNumber
    {
        get => _recoveryPhoneNumber;
        set
        {
            _recoveryPhoneNumber = value;
            ChangedProperties.Add("RecoveryPhoneNumber");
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

[GeneratedCode("bifrost-generator", "1.0.0")]
public class AuthenticationChallenge : IContract
{
    private int _id;
    private int _securityQuestionId;
    private global::BriteNex.Client.Models.SecurityQuestion _securityQuestion = new();
    private byte[] _concurrencyToken = [];

    /// <summary>
    /// Gets or sets the Id.
    /// </summary>
    [global::System.Text.Json.Serialization.JsonInclude]
    [global::BriteNex.OpenApi.Common.Attributes.ReadonlyAttribute]
    public virtual int Id
    {
        get => _id;
        private set
        {
            _id = value;
            ChangedProperties.Add("Id");
        }
    }

    /// <summary>
    /// Gets or sets the SecurityQuestionId.
    /// </summary>
    public int SecurityQuestionId
    {
        get => _securityQuestionId;
        set
        {
            _securityQuestionId = value;
            ChangedProperties.Add("SecurityQuestionId");
        }
    }

    /// <summary>
    /// Gets or sets the SecurityQuestion.
    /// </summary>
    [global::BriteNex.OpenApi.Common.Attributes.AllowExpandAttribute]
    [global::BriteNex.OpenApi.Common.Attributes.IncludeInResponseAttribute]
    public global::BriteNex.Client.Models.SecurityQuestion SecurityQuestion
    {
        get => _securityQuestion;
        set
        {
            _securityQuestion = value;
            ChangedProperties.Add("SecurityQuestion");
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

[GeneratedCode("bifrost-generator", "1.0.0")]
public class AuthenticationProfile : IContract
{
    private global::System.Guid _id;
    private global::BriteNex.Client.Models.AuthenticationUsername[] _authenticationUsernames = [];
    private string _securityStamp = string.Empty;
    private global::BriteNex.Client.Models.RecoveryDetail _recoveryDetail = new();
    private int _authenticationUsernamesCount;
    private global::BriteNex.Client.Models.AuthenticationChallenge[] _authenticationChallenges = [];
    private int _authenticationChallengesCount;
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
    /// Gets or sets the AuthenticationUsernames.
    /// </summary>
    [global::BriteNex.OpenApi.Common.Attributes.AllowExpandAttribute]
    public global::BriteNex.Client.Models.AuthenticationUsername[] AuthenticationUsernames
    {
        get => _authenticationUsernames;
        set
        {
            _authenticationUsernames = value;
            ChangedProperties.Add("AuthenticationUsernames");
        }
    }

    /// <summary>
    /// Gets or sets the SecurityStamp.
    /// </summary>
    public string SecurityStamp
    {
        get => _securityStamp;
        set
        {
            _securityStamp = value;
            ChangedProperties.Add("SecurityStamp");
        }
    }

    /// <summary>
    /// Gets or sets the RecoveryDetail.
    /// </summary>
    [global::BriteNex.OpenApi.Common.Attributes.IncludeInResponseAttribute]
    public global::BriteNex.Client.Models.RecoveryDetail RecoveryDetail
    {
        get => _recoveryDetail;
        set
        {
            _recoveryDetail = value;
            ChangedProperties.Add("RecoveryDetail");
        }
    }

    /// <summary>
    /// Gets or sets the AuthenticationUsernamesCount.
    /// </summary>
    [global::System.Text.Json.Serialization.JsonInclude]
    [global::BriteNex.OpenApi.Common.Attributes.ReadonlyAttribute]
    public virtual int AuthenticationUsernamesCount
    {
        get => _authenticationUsernamesCount;
        private set
        {
            _authenticationUsernamesCount = value;
            ChangedProperties.Add("AuthenticationUsernamesCount");
        }
    }

    /// <summary>
    /// Gets or sets the AuthenticationChallenges.
    /// </summary>
    [global::BriteNex.OpenApi.Common.Attributes.AllowExpandAttribute]
    public global::BriteNex.Client.Models.AuthenticationChallenge[] AuthenticationChallenges
    {
        get => _authenticationChallenges;
        set
        {
            _authenticationChallenges = value;
            ChangedProperties.Add("AuthenticationChallenges");
        }
    }

    /// <summary>
    /// Gets or sets the AuthenticationChallengesCount.
    /// </summary>
    [global::System.Text.Json.Serialization.JsonInclude]
    [global::BriteNex.OpenApi.Common.Attributes.ReadonlyAttribute]
    public virtual int AuthenticationChallengesCount
    {
        get => _authenticationChallengesCount;
        private set
        {
            _authenticationChallengesCount = value;
            ChangedProperties.Add("AuthenticationChallengesCount");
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

[GeneratedCode("bifrost-generator", "1.0.0")]
public class MultiValueAttribute : IContract
{
    private global::System.Nullable<global::BriteNex.Client.Enums.PendingMultiValueActionType> _pendingInboundAction;
    private string _value;
    private global::System.Nullable<global::System.DateTime> _lastImportUpdateTs;
    private global::System.Nullable<global::System.DateTime> _lastOutboundTs;
    private global::System.Nullable<global::System.DateTime> _lastOutboundUpdateTs;
    private global::System.Nullable<global::System.DateTime> _lanlaLorDeletedTs;
    private global::System.Nullable<global::BriteNex.Client.Enums.PendingMultiValueActionType> _pendingExportAction;
    private global::System.Guid _correlationId;
    private byte[] _concurrencyToken = [];

    /// <summary>
    /// Gets or sets the PendingInboundAction.
    /// </summary>
    [global::BriteNex.OpenApi.Common.Attributes.NullableAttribute]
    public global::System.Nullable<global::BriteNex.Client.Enums.PendingMultiValueActionType> PendingInboundAction
    {
        get => _pendingInboundAction;
        set
        {
            _pendingInboundAction = value;
            ChangedProperties.Add("PendingInboundAction");
        }
    }

    /// <summary>
    /// Gets or sets the Value.
    /// </summary>
    [global::BriteNex.OpenApi.Common.Attributes.NullableAttribute]
    public string Value
    {
        get => _value;
        set
        {
            _value = value;
            ChangedProperties.Add("Value");
        }
    }

    /// <summary>
    /// Gets or sets the LastImportUpdateTs.
    /// </summary>
    [global::BriteNex.OpenApi.Common.Attributes.NullableAttribute]
    public global::System.Nullable<global::System.DateTime> LastImportUpdateTs
    {
        get => _lastImportUpdateTs;
        set
        {
            _lastImportUpdateTs = value;
            ChangedProperties.Add("LastImportUpdateTs");
        }
    }

    /// <summary>
    /// Gets or sets the LastOutboundTs.
    /// </summary>
    [global::BriteNex.OpenApi.Common.Attributes.NullableAttribute]
    public global::System.Nullable<global::System.DateTime> LastOutboundTs
    {
        get => _lastOutboundTs;
        set
        {
            _lastOutboundTs = value;
            ChangedProperties.Add("LastOutboundTs");
        }
    }

    /// <summary>
    /// Gets or sets the LastOutboundUpdateTs.
    /// </summary>
    [global::BriteNex.OpenApi.Common.Attributes.NullableAttribute]
    public global::System.Nullable<global::System.DateTime> LastOutboundUpdateTs
    {
        get => _lastOutboundUpdateTs;
        set
        {
            _lastOutboundUpdateTs = value;
            ChangedProperties.Add("LastOutboundUpdateTs");
        }
    }

    /// <summary>
    /// Gets or sets the LANLALORDeletedTs.
    /// </summary>
    [global::BriteNex.OpenApi.Common.Attributes.NullableAttribute]
    public global::System.Nullable<global::System.DateTime> LANLALORDeletedTs
    {
        get => _lanlaLorDeletedTs;
        set
        {
            _lanlaLorDeletedTs = value;
            ChangedProperties.Add("LANLALORDeletedTs");
        }
    }

    /// <summary>
    /// Gets or sets the PendingExportAction.
    /// </summary>
    [global::BriteNex.OpenApi.Common.Attributes.NullableAttribute]
    public global::System.Nullable<global::BriteNex.Client.Enums.PendingMultiValueActionType> PendingExportAction
    {
        get => _pendingExportAction;
        set
        {
            _pendingExportAction = value;
            ChangedProperties.Add("PendingExportAction");
        }
    }

    /// <summary>
    /// Gets or sets the CorrelationId.
    /// </summary>
    public global::System.Guid CorrelationId
    {
        get => _correlationId;
        set
        {
            _correlationId = value;
            ChangedProperties.Add("CorrelationId");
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

[GeneratedCode("bifrost-generator", "1.0.0")]
public class RepositoryAttribute : IContract
{
    private global::System.Nullable<global::System.DateTime> _lastImportUpdateTs;
    private global::System.Nullable<global::System.DateTime> _lastOutboundUpdateTs;
    private string _value;
    private string _pendingInboundValue;
    private string _pendingExportValue;
    private string _attributeName = string.Empty;
    private global::BriteNex.Client.Models.MultiValueAttribute[] _values = [];
    private byte[] _concurrencyToken = [];

    /// <summary>
    /// Gets or sets the LastImportUpdateTs.
    /// </summary>
    [global::BriteNex.OpenApi.Common.Attributes.NullableAttribute]
    public global::System.Nullable<global::System.DateTime> LastImportUpdateTs
    {
        get => _lastImportUpdateTs;
        set
        {
            _lastImportUpdateTs = value;
            ChangedProperties.Add("LastImportUpdateTs");
        }
    }

    /// <summary>
    /// Gets or sets the LastOutboundUpdateTs.
    /// </summary>
    [global::BriteNex.OpenApi.Common.Attributes.NullableAttribute]
    public global::System.Nullable<global::System.DateTime> LastOutboundUpdateTs
    {
        get => _lastOutboundUpdateTs;
        set
        {
            _lastOutboundUpdateTs = value;
            ChangedProperties.Add("LastOutboundUpdateTs");
        }
    }

    /// <summary>
    /// Gets or sets the Value.
    /// </summary>
    [global::BriteNex.OpenApi.Common.Attributes.NullableAttribute]
    public string Value
    {
        get => _value;
        set
        {
            _value = value;
            ChangedProperties.Add("Value");
        }
    }

    /// <summary>
    /// Gets or sets the PendingInboundValue.
    /// </summary>
    [global::BriteNex.OpenApi.Common.Attributes.NullableAttribute]
    public string PendingInboundValue
    {
        get => _pendingInboundValue;
        set
        {
            _pendingInboundValue = value;
            ChangedProperties.Add("PendingInboundValue");
        }
    }

    /// <summary>
    /// Gets or sets the PendingExportValue.
    /// </summary>
    [global::BriteNex.OpenApi.Common.Attributes.NullableAttribute]
    public string PendingExportValue
    {
        get => _pendingExportValue;
        set
        {
            _pendingExportValue = value;
            ChangedProperties.Add("PendingExportValue");
        }
    }

    /// <summary>
    /// Gets or sets the AttributeName.
    /// </summary>
    public string AttributeName
    {
        get => _attributeName;
        set
        {
            _attributeName = value;
            ChangedProperties.Add("AttributeName");
        }
    }

    /// <summary>
    /// Gets or sets the Values.
    /// </summary>
    public global::BriteNex.Client.Models.MultiValueAttribute[] Values
    {
        get => _values;
        set
        {
            _values = value;
            ChangedProperties.Add("Values");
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
