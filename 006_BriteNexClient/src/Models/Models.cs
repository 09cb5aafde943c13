using System;
using System.Collections.Generic;
using System.Linq;
using BriteNex.Client.Enums;
using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;
using System.Text.Json.Serialization;
using System.CodeDom.Compiler;
namespace BriteNex.Client.Models;
/// Represents the IDX-Outbound process
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class IdxOutbound : IContract
{
    /// Uniquely identifies the synchronization
    [Nullable] public Guid? SyncId { get => _syncId; set { _syncId = value; ChangedProperties.Add(nameof(SyncId)); } }
    /// <summary>
    /// The field initialisers never go through the setters, so a fresh instance starts with an
    /// empty ChangedProperties set. Only explicit assignments, including those made while
    /// deserializing, record a name. Assigning null to SyncId still records it, so a null that was
    /// set can be told apart from one never touched.
    /// </summary>
    private Guid? _syncId;
    /// Enables debug logging, which will produce a lot more log output. The benefit is that this allows us to pin-point any potential issues in the process instead of just looking at the surface level.
    public bool DebugLog { get => _debugLog; set { _debugLog = value; ChangedProperties.Add(nameof(DebugLog)); } }
    /// <summary>
    /// Because this is a plain bool, false means both "not set" and "set to false". Only
    /// ChangedProperties records which of the two applies.
    /// </summary>
    private bool _debugLog = default!;
    /// The name of the synchronization instance.
    public string SyncName { get => _syncName; set { _syncName = value; ChangedProperties.Add(nameof(SyncName)); } }
    /// <summary>
    /// This starts as an empty string rather than null. An untouched SyncName reads as empty, but
    /// its name is not in ChangedProperties.
    /// </summary>
    private string _syncName = string.Empty;
    /// BreakSchrodinger's Box
    public bool OverrideDisablement { get => _overrideDisablement; set { _overrideDisablement = value; ChangedProperties.Add(nameof(OverrideDisablement)); } }
    /// <summary>
    /// Every assignment records the name, even one that writes the value already held. Setting
    /// false on a new instance still marks OverrideDisablement as changed.
    /// </summary>
    private bool _overrideDisablement = default!;
    /// Number of changed objects that is processed at a time.
    [Nullable] public int? BatchSize { get => _batchSize; set { _batchSize = value; ChangedProperties.Add(nameof(BatchSize)); } }
    /// <summary>
    /// When BatchSize is null and has been set, the null was given on purpose. When it is null and
    /// its name is absent from ChangedProperties, no value was supplied at all.
    /// </summary>
    private int? _batchSize;
    /// Number of references that is processed at a time. This only affects incremental synchronizations where referential relations are identified and processed before the changed objects.
    [Nullable] public int? ReferenceBatchSize { get => _referenceBatchSize; set { _referenceBatchSize = value; ChangedProperties.Add(nameof(ReferenceBatchSize)); } }
    /// <summary>
    /// This follows the same null rule as BatchSize. The two sizes are tracked on their own, so
    /// setting one never marks the other.
    /// </summary>
    private int? _referenceBatchSize;
    /// Instruction to the SynchronizationProvider on how handle attribute changes.
    [Nullable] public DeltaType? AttributeDeltaType { get => _attributeDeltaType; set { _attributeDeltaType = value; ChangedProperties.Add(nameof(AttributeDeltaType)); } }
    /// <summary>
    /// This is nullable here, unlike the non-nullable AttributeDeltaType on
    /// IdxProcessConfiguration. Leaving it null is distinct from choosing the enum's zero member.
    /// </summary>
    private DeltaType? _attributeDeltaType;
    /// When mapping attributes to the target-system: this instructs the SynchronizationProvider to give precedence of the data from an authority system (e.g. the PersonnelRole system) or if we should use authority from Cloud Vault instead.
    [Nullable] public AttributePrecedenceAuthorityType? AttributePrecedenceAuthority { get => _attributePrecedenceAuthority; set { _attributePrecedenceAuthority = value; ChangedProperties.Add(nameof(AttributePrecedenceAuthority)); } }
    /// <summary>
    /// This is nullable in this contract but non-nullable in the per-process configuration. An
    /// unset value here reads as null rather than as the enum's default member.
    /// </summary>
    private AttributePrecedenceAuthorityType? _attributePrecedenceAuthority;
    /// Comma separated list of application IDs that should be involved in the IDX process. Defined the context of namespace(s) in which to bundle data from (e.g. principle account public key on which the network integration is deployed).
    public Guid[] ApplicationIds { get => _applicationIds; set { _applicationIds = value; ChangedProperties.Add(nameof(ApplicationIds)); } }
    /// <summary>
    /// The array reference is stored as given, not copied. Changing elements of the array
    /// afterwards changes this contract's value without adding anything to ChangedProperties. The
    /// property is a Guid array, even though its summary describes a comma-separated list.
    /// </summary>
    private Guid[] _applicationIds = Array.Empty<Guid>();
    /// Based on the delta-type of the object: whether or not to include objects previously flagged as deleted.
    public bool IncludePreviouslyDeletedObjects { get => _includePreviouslyDeletedObjects; set { _includePreviouslyDeletedObjects = value; ChangedProperties.Add(nameof(IncludePreviouslyDeletedObjects)); } }
    /// <summary>
    /// As with the other bool flags, false only counts as supplied when the name is present in
    /// ChangedProperties.
    /// </summary>
    private bool _includePreviouslyDeletedObjects = default!;
    /// For reference processing: whether to ignore the last calculated reference hash and continue an un-processed incremental sync instead from beginning again to ensure all references are identified and resynchronized.
    public bool IgnoreReferenceHash { get => _ignoreReferenceHash; set { _ignoreReferenceHash = value; ChangedProperties.Add(nameof(IgnoreReferenceHash)); } }
    /// <summary>
    /// Reading this value never records anything. Only the setter adds "IgnoreReferenceHash" to the
    /// tracking set.
    /// </summary>
    private bool _ignoreReferenceHash = default!;
    /// Additional properties not defined in the schema
    public Dictionary<string, object> DynamicProperties { get; set; } = new();
    /// Metadata about the contract itself (schema version, etc.)
    [JsonIgnore] public Dictionary<string, string> ContractMetadata { get; set; } = new();
    /// Internal: tracks which properties were explicitly set
    [JsonIgnore] public HashSet<string> ChangedProperties { get; } = new(StringComparer.OrdinalIgnoreCase);
    /// <summary>
    /// ChangedProperties compares names with OrdinalIgnoreCase, so a lookup for "synCID" matches
    /// "SyncId". Because it is a set, assigning the same property repeatedly leaves a single entry.
    /// </summary>
    public byte[] ConcurrencyToken { get => _concurrencyToken; set { _concurrencyToken = value; ChangedProperties.Add(nameof(ConcurrencyToken)); } }
    /// <summary>
    /// The token starts as an empty array rather than null. Assigning it records ConcurrencyToken
    /// like any other schema property, but the bytes are kept by reference.
    /// </summary>
    private byte[] _concurrencyToken = Array.Empty<byte>();
}
/// Represents the IDx-Outbound user-reset-password contract
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class IDxUserResetPassword : IContract
{
    /// Used when the password mode is set to Stored, this allows for us to setup a specific password defined by a web-request.
    public string Password { get => _password; set { _password = value; ChangedProperties.Add(nameof(Password)); } }
    /// <summary>
    /// Password starts empty and is never validated here. An empty value that was assigned shows up
    /// in ChangedProperties, and one that was left untouched does not.
    /// </summary>
    private string _password = string.Empty;
    /// Additional properties not defined in the schema
    public Dictionary<string, object> DynamicProperties { get; set; } = new();
    /// Metadata about the contract itself (schema version, etc.)
    [JsonIgnore] public Dictionary<string, string> ContractMetadata { get; set; } = new();
    /// Internal: tracks which properties were explicitly set
    [JsonIgnore] public HashSet<string> ChangedProperties { get; } = new(StringComparer.OrdinalIgnoreCase);
    /// <summary>
    /// Only properties with backing fields are tracked. Changes to DynamicProperties or
    /// ContractMetadata never appear in ChangedProperties.
    /// </summary>
    public byte[] ConcurrencyToken { get => _concurrencyToken; set { _concurrencyToken = value; ChangedProperties.Add(nameof(ConcurrencyToken)); } }
    private byte[] _concurrencyToken = Array.Empty<byte>();
}
/// Represents the IDx-Outbound cloud-vault-ntlm-password-validation contract
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class PasswordValidation : IContract
{
    /// Server challenge issued during the NTLM type-2 handshake. Required for NTLM response calculation.
    public string Challenge { get => _challenge; set { _challenge = value; ChangedProperties.Add(nameof(Challenge)); } }
    /// <summary>
    /// Challenge and Response are independent strings with no link enforced between them. Setting
    /// one never clears or marks the other.
    /// </summary>
    private string _challenge = string.Empty;
    /// NTLM response bytes (Base 64 encoded byte-array) derived from the user's password hash and the server challenge. Used for NTLM password validation (depending on supported validation-types).
    public string Response { get => _response; set { _response = value; ChangedProperties.Add(nameof(Response)); } }
    /// <summary>
    /// This holds the text as given. Nothing here checks that it decodes as Base64.
    /// </summary>
    private string _response = string.Empty;
    /// Defines the username of the identity that is subject to password validation, meant as 'username' is matched with 'password' (Cloud Vault's AuthenticationProfileId property).
    public string Username { get => _username; set { _username = value; ChangedProperties.Add(nameof(Username)); } }
    private string _username = string.Empty;
    /// Defines the password of the identity that is subject to password validation, meant as 'password' is matched with 'username' (Cloud Vault's AuthenticationProfileId property).
    public string Password { get => _password; set { _password = value; ChangedProperties.Add(nameof(Password)); } }
    /// <summary>
    /// Password sits alongside Response. Which of the two applies depends on Type, and this
    /// contract does not enforce that choice.
    /// </summary>
    private string _password = string.Empty;
    /// Instructs of the type of challenge against Cloud Vault in terms of the type of username/password authentication challenges. This instructs for instance whether to use plain password validation with username and password (e.g. response field not populated) or NTLM authentication.
    public PasswordValidationType Type { get => _type; set { _type = value; ChangedProperties.Add(nameof(Type)); } }
    /// <summary>
    /// If Type is never assigned, it stays at the enum's zero member and is absent from
    /// ChangedProperties. Only the tracking set shows whether that value was chosen.
    /// </summary>
    private PasswordValidationType _type = default!;
    /// Additional properties not defined in the schema
    public Dictionary<string, object> DynamicProperties { get; set; } = new();
    /// Metadata about the contract itself (schema version, etc.)
    [JsonIgnore] public Dictionary<string, string> ContractMetadata { get; set; } = new();
    /// Internal: tracks which properties were explicitly set
    [JsonIgnore] public HashSet<string> ChangedProperties { get; } = new(StringComparer.OrdinalIgnoreCase);
    public byte[] ConcurrencyToken { get => _concurrencyToken; set { _concurrencyToken = value; ChangedProperties.Add(nameof(ConcurrencyToken)); } }
    private byte[] _concurrencyToken = Array.Empty<byte>();
}
/// Represents the IDx-Outbound cloud-vault-ntlm-password-validation contract
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class NtlmPasswordValidation : IContract
{
    /// Server challenge issued during the NTLM type-2 handshake. Required for NTLM response calculation.
    public string Challenge { get => _challenge; set { _challenge = value; ChangedProperties.Add(nameof(Challenge)); } }
    /// <summary>
    /// NtlmPasswordValidation has the same members, defaults and tracking behaviour as
    /// PasswordValidation. A change to one is not reflected in the other.
    /// </summary>
    private string _challenge = string.Empty;
    /// NTLM response bytes (Base 64 encoded byte-array) derived from the user's password hash and the server challenge. Used for NTLM password validation (depending on supported validation-types).
    public string Response { get => _response; set { _response = value; ChangedProperties.Add(nameof(Response)); } }
    private string _response = string.Empty;
    /// Defines the username of the identity that is subject to password validation, meant as 'username' is matched with 'password' (Cloud Vault's AuthenticationProfileId property).
    public string Username { get => _username; set { _username = value; ChangedProperties.Add(nameof(Username)); } }
    private string _username = string.Empty;
    /// Defines the password of the identity that is subject to password validation, meant as 'password' is matched with 'username' (Cloud Vault's AuthenticationProfileId property).
    public string Password { get => _password; set { _password = value; ChangedProperties.Add(nameof(Password)); } }
    private string _password = string.Empty;
    /// Instructs of the type of challenge against Cloud Vault in terms of the type of username/password authentication challenges. This instructs for instance whether to use plain password validation with username and password (e.g. response field not populated) or NTLM authentication.
    public PasswordValidationType Type { get => _type; set { _type = value; ChangedProperties.Add(nameof(Type)); } }
    /// <summary>
    /// As in PasswordValidation, a Type that was never assigned reads as the enum's zero member and
    /// is not recorded.
    /// </summary>
    private PasswordValidationType _type = default!;
    /// Additional properties not defined in the schema
    public Dictionary<string, object> DynamicProperties { get; set; } = new();
    /// Metadata about the contract itself (schema version, etc.)
    [JsonIgnore] public Dictionary<string, string> ContractMetadata { get; set; } = new();
    /// Internal: tracks which properties were explicitly set
    [JsonIgnore] public HashSet<string> ChangedProperties { get; } = new(StringComparer.OrdinalIgnoreCase);
    public byte[] ConcurrencyToken { get => _concurrencyToken; set { _concurrencyToken = value; ChangedProperties.Add(nameof(ConcurrencyToken)); } }
    private byte[] _concurrencyToken = Array.Empty<byte>();
}
/// Represents the IDx-Server auth-user contract
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class AutheticationUser : IContract
{
    /// Identifier for the Cloud Vault instance for which the identity belongs to
    public Guid CloudVaultId { get => _cloudVaultId; set { _cloudVaultId = value; ChangedProperties.Add(nameof(CloudVaultId)); } }
    /// <summary>
    /// Guid.Empty is what an untouched id reads as. Only ChangedProperties tells it apart from an
    /// id set to Guid.Empty.
    /// </summary>
    private Guid _cloudVaultId = default!;
    /// Unique identifier on which authentication profile to use, the authentication profile defines the name of the user this identity instance exposes
    public Guid AuthenticationProfileId { get => _authenticationProfileId; set { _authenticationProfileId = value; ChangedProperties.Add(nameof(AuthenticationProfileId)); } }
    /// <summary>
    /// This follows the same rule as CloudVaultId. The two ids are tracked separately.
    /// </summary>
    private Guid _authenticationProfileId = default!;
    /// Additional properties not defined in the schema
    public Dictionary<string, object> DynamicProperties { get; set; } = new();
    /// Metadata about the contract itself (schema version, etc.)
    [JsonIgnore] public Dictionary<string, string> ContractMetadata { get; set; } = new();
    /// Internal: tracks which properties were explicitly set
    [JsonIgnore] public HashSet<string> ChangedProperties { get; } = new(StringComparer.OrdinalIgnoreCase);
    public byte[] ConcurrencyToken { get => _concurrencyToken; set { _concurrencyToken = value; ChangedProperties.Add(nameof(ConcurrencyToken)); } }
    private byte[] _concurrencyToken = Array.Empty<byte>();
}
/// Represents the IDX-Outbound process configuration contracts
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class IdxProcessConfiguration : IContract
{
    /// Identifier for the Cloud Vault instance for which to run the IDX process for
    public Guid TenancyId { get => _tenancyId; set { _tenancyId = value; ChangedProperties.Add(nameof(TenancyId)); } }
    /// <summary>
    /// TenancyId and ApplicationId are non-nullable, so an unset value reads as Guid.Empty rather
    /// than null.
    /// </summary>
    private Guid _tenancyId = default!;
    /// Identifier for the network for which to run the IDX process for
    public Guid ApplicationId { get => _applicationId; set { _applicationId = value; ChangedProperties.Add(nameof(ApplicationId)); } }
    private Guid _applicationId = default!;
    /// The value that indicates of the last succcessful IDX process.
    public string ObjectDeltaValue { get => _objectDeltaValue; set { _objectDeltaValue = value; ChangedProperties.Add(nameof(ObjectDeltaValue)); } }
    /// <summary>
    /// This starts as an empty string. Whether that empty value was supplied on purpose can only be
    /// read from ChangedProperties.
    /// </summary>
    private string _objectDeltaValue = string.Empty;
    /// the types of source system (in-scope) to include in the IDX outbound process run
    public string[] SourceObjectTypes { get => _sourceObjectTypes; set { _sourceObjectTypes = value; ChangedProperties.Add(nameof(SourceObjectTypes)); } }
    /// <summary>
    /// The array is stored by reference. Editing its elements later is not recorded as a change.
    /// </summary>
    private string[] _sourceObjectTypes = Array.Empty<string>();
    /// Instructions the to attribute delta-type, this instructs the process on how to calculate attribute delta
    public DeltaType AttributeDeltaType { get => _attributeDeltaType; set { _attributeDeltaType = value; ChangedProperties.Add(nameof(AttributeDeltaType)); } }
    /// <summary>
    /// Unlike the nullable AttributeDeltaType on IdxOutbound, this is never null. An unset value is
    /// the enum's zero member.
    /// </summary>
    private DeltaType _attributeDeltaType = default!;
    /// Instructions the to object delta-type, this instructs the process on how to calculate delta
    public DeltaType ObjectDeltaType { get => _objectDeltaType; set { _objectDeltaType = value; ChangedProperties.Add(nameof(ObjectDeltaType)); } }
    /// <summary>
    /// ObjectDeltaType and AttributeDeltaType share the DeltaType enum but are stored and tracked
    /// separately.
    /// </summary>
    private DeltaType _objectDeltaType = default!;
    /// Enables debug logging, which will produce a lot more log output. The benefit is that this allows us to pin-point any potential issues in the process instead of just looking at the surface level.
    public bool DebugLog { get => _debugLog; set { _debugLog = value; ChangedProperties.Add(nameof(DebugLog)); } }
    private bool _debugLog = default!;
    /// Whether to include objects previously flagged as deleted
    public bool IncludePreviouslyDeletedObjects { get => _includePreviouslyDeletedObjects; set { _includePreviouslyDeletedObjects = value; ChangedProperties.Add(nameof(IncludePreviouslyDeletedObjects)); } }
    private bool _includePreviouslyDeletedObjects = default!;
    /// Instructs the IDX process to ignore process-refence log (SyncRefHash)
    public bool IgnoreReferenceHash { get => _ignoreReferenceHash; set { _ignoreReferenceHash = value; ChangedProperties.Add(nameof(IgnoreReferenceHash)); } }
    private bool _ignoreReferenceHash = default!;
    /// Defines on whom has authority in precedence when calculating values of attributes that have multiple authorities
    public AttributePrecedenceAuthorityType AttributePrecedenceAuthority { get => _attributePrecedenceAuthority; set { _attributePrecedenceAuthority = value; ChangedProperties.Add(nameof(AttributePrecedenceAuthority)); } }
    /// <summary>
    /// This is non-nullable here. An unset value reads as the enum's zero member, not null.
    /// </summary>
    private AttributePrecedenceAuthorityType _attributePrecedenceAuthority = default!;
    /// Number of objects to be process in any given batch
    [Nullable] public int? BatchSize { get => _batchSize; set { _batchSize = value; ChangedProperties.Add(nameof(BatchSize)); } }
    /// <summary>
    /// BatchSize and ReferenceBatchSize stay nullable even in this otherwise non-nullable
    /// configuration, so leaving them out is expressed as null.
    /// </summary>
    private int? _batchSize;
    /// Number of references that is processed at a time. This only affects incremental synchronizations where referential relations are identified and processed before the changed objects.
    [Nullable] public int? ReferenceBatchSize { get => _referenceBatchSize; set { _referenceBatchSize = value; ChangedProperties.Add(nameof(ReferenceBatchSize)); } }
    private int? _referenceBatchSize;
    /// Additional properties not defined in the schema
    public Dictionary<string, object> DynamicProperties { get; set; } = new();
    /// Metadata about the contract itself (schema version, etc.)
    [JsonIgnore] public Dictionary<string, string> ContractMetadata { get; set; } = new();
    /// Internal: tracks which properties were explicitly set
    [JsonIgnore] public HashSet<string> ChangedProperties { get; } = new(StringComparer.OrdinalIgnoreCase);
    public byte[] ConcurrencyToken { get => _concurrencyToken; set { _concurrencyToken = value; ChangedProperties.Add(nameof(ConcurrencyToken)); } }
    private byte[] _concurrencyToken = Array.Empty<byte>();
}
/// Represents the IDX-Outbound individual process instance
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class IdxProcessDefinition : IContract
{
    /// Named of the IDX process
    public IDxFlow Name { get => _name; set { _name = value; ChangedProperties.Add(nameof(Name)); } }
    /// <summary>
    /// An unset Name reads as the zero member of IDxFlow and is absent from ChangedProperties.
    /// </summary>
    private IDxFlow _name = default!;
    /// Individual IDX processes can take their own configuration aside from the top level configuration we define in the integration itself
    public IdxProcessConfiguration Input { get => _input; set { _input = value; ChangedProperties.Add(nameof(Input)); } }
    /// <summary>
    /// Input starts as a new, empty IdxProcessConfiguration, not null. Assigning properties on that
    /// nested object records them in the nested object's own ChangedProperties. It does not add
    /// "Input" to this object's set; only replacing the whole object does that.
    /// </summary>
    private IdxProcessConfiguration _input = new();
    /// Additional properties not defined in the schema
    public Dictionary<string, object> DynamicProperties { get; set; } = new();
    /// Metadata about the contract itself (schema version, etc.)
    [JsonIgnore] public Dictionary<string, string> ContractMetadata { get; set; } = new();
    /// Internal: tracks which properties were explicitly set
    [JsonIgnore] public HashSet<string> ChangedProperties { get; } = new(StringComparer.OrdinalIgnoreCase);
    public byte[] ConcurrencyToken { get => _concurrencyToken; set { _concurrencyToken = value; ChangedProperties.Add(nameof(ConcurrencyToken)); } }
    private byte[] _concurrencyToken = Array.Empty<byte>();
}
/// Represents the IDX-Outbound Synchronization instance
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class IdxQueueSynchronization : IContract
{
    /// Identifier of the synchronization taking place (Guid)
    [Nullable] public Guid? SyncId { get => _syncId; set { _syncId = value; ChangedProperties.Add(nameof(SyncId)); } }
    /// <summary>
    /// SyncId is nullable, and null is its starting value. Setting null explicitly records SyncId
    /// all the same.
    /// </summary>
    private Guid? _syncId;
    /// Friendly name of the synchronization
    [Nullable] public string SyncName { get => _syncName; set { _syncName = value; ChangedProperties.Add(nameof(SyncName)); } }
    /// <summary>
    /// Unlike IdxOutbound.SyncName, this field has no initialiser, so an untouched SyncName reads
    /// as null.
    /// </summary>
    private string _syncName;
    /// the IDX-Outbound processes to start
    public IdxProcessDefinition[] Processes { get => _processes; set { _processes = value; ChangedProperties.Add(nameof(Processes)); } }
    /// <summary>
    /// Processes starts as an empty array. Adding definitions means assigning a new array, since
    /// arrays have a fixed length, and that assignment records Processes. Changes made inside
    /// existing elements are tracked only in those elements.
    /// </summary>
    private IdxProcessDefinition[] _processes = Array.Empty<IdxProcessDefinition>();
    /// Additional properties not defined in the schema
    public Dictionary<string, object> DynamicProperties { get; set; } = new();
    /// Metadata about the contract itself (schema version, etc.)
    [JsonIgnore] public Dictionary<string, string> ContractMetadata { get; set; } = new();
    /// Internal: tracks which properties were explicitly set
    [JsonIgnore] public HashSet<string> ChangedProperties { get; } = new(StringComparer.OrdinalIgnoreCase);
    public byte[] ConcurrencyToken { get => _concurrencyToken; set { _concurrencyToken = value; ChangedProperties.Add(nameof(ConcurrencyToken)); } }
    private byte[] _concurrencyToken = Array.Empty<byte>();
}
/// Represents the IDx-Outbound synchronization result
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class IdxQueueSynchronizationResult : IContract
{
    /// Uniquely identifiers the started (or queued) synchronization instance
    public Guid SyncId { get => _syncId; set { _syncId = value; ChangedProperties.Add(nameof(SyncId)); } }
    /// <summary>
    /// The result's SyncId is non-nullable, so a result that never set it reads as Guid.Empty.
    /// </summary>
    private Guid _syncId = default!;
    /// Additional properties not defined in the schema
    public Dictionary<string, object> DynamicProperties { get; set; } = new();
    /// Metadata about the contract itself (schema version, etc.)
    [JsonIgnore] public Dictionary<string, string> ContractMetadata { get; set; } = new();
    /// Internal: tracks which properties were explicitly set
    [JsonIgnore] public HashSet<string> ChangedProperties { get; } = new(StringComparer.OrdinalIgnoreCase);
    public byte[] ConcurrencyToken { get => _concurrencyToken; set { _concurrencyToken = value; ChangedProperties.Add(nameof(ConcurrencyToken)); } }
    private byte[] _concurrencyToken = Array.Empty<byte>();
}
/// Represents the IDx-Outbound terminate individual process
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class TerminateIdxProcess : IContract
{
    /// The identifier of the Application associated with the process
    public Guid ApplicationId { get => _applicationId; set { _applicationId = value; ChangedProperties.Add(nameof(ApplicationId)); } }
    private Guid _applicationId = default!;
    /// The IDX process to terminate
    public IDxFlow Flow { get => _flow; set { _flow = value; ChangedProperties.Add(nameof(Flow)); } }
    /// <summary>
    /// A Flow left unset reads as the zero member of IDxFlow. Only ChangedProperties shows whether
    /// that value was chosen.
    /// </summary>
    private IDxFlow _flow = default!;
    /// Additional properties not defined in the schema
    public Dictionary<string, object> DynamicProperties { get; set; } = new();
    /// Metadata about the contract itself (schema version, etc.)
    [JsonIgnore] public Dictionary<string, string> ContractMetadata { get; set; } = new();
    /// Internal: tracks which properties were explicitly set
    [JsonIgnore] public HashSet<string> ChangedProperties { get; } = new(StringComparer.OrdinalIgnoreCase);
    public byte[] ConcurrencyToken { get => _concurrencyToken; set { _concurrencyToken = value; ChangedProperties.Add(nameof(ConcurrencyToken)); } }
    private byte[] _concurrencyToken = Array.Empty<byte>();
}
/// Represents the IDx-Outbound terminate synchronization instance
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class TerminateIdxSynchronization : IContract
{
    /// Reason for terminating the synchronization, this goes into the sync status message for what that's worth..
    public string Reason { get => _reason; set { _reason = value; ChangedProperties.Add(nameof(Reason)); } }
    /// <summary>
    /// Reason starts empty. An empty reason that was assigned counts as set.
    /// </summary>
    private string _reason = string.Empty;
    /// Allows for defining specific process to terminate in the running synchronization.
    public object Processes { get => _processes; set { _processes = value; ChangedProperties.Add(nameof(Processes)); } }
    /// <summary>
    /// Processes is typed as object and starts as a bare new object(), not null. Any value can be
    /// assigned, and nothing here checks its shape.
    /// </summary>
    private object _processes = new();
    /// Additional properties not defined in the schema
    public Dictionary<string, object> DynamicProperties { get; set; } = new();
    /// Metadata about the contract itself (schema version, etc.)
    [JsonIgnore] public Dictionary<string, string> ContractMetadata { get; set; } = new();
    /// Internal: tracks which properties were explicitly set
    [JsonIgnore] public HashSet<string> ChangedProperties { get; } = new(StringComparer.OrdinalIgnoreCase);
    public byte[] ConcurrencyToken { get => _concurrencyToken; set { _concurrencyToken = value; ChangedProperties.Add(nameof(ConcurrencyToken)); } }
    private byte[] _concurrencyToken = Array.Empty<byte>();
}
/// Represents the IDX-Outbound recalculate process configuration contracts
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class IdxProcessInputResult : IContract
{
    /// Identifier for the Cloud Vault instance for which to run the IDX process for
    public Guid TenancyId { get => _tenancyId; set { _tenancyId = value; ChangedProperties.Add(nameof(TenancyId)); } }
    /// <summary>
    /// These fields have no explicit initialisers. Their values still match the defaults used in
    /// IdxProcessConfiguration: Guid.Empty, the enums' zero member, false and null.
    /// </summary>
    private Guid _tenancyId;
    /// Identifier for the network for which to run the IDX process for
    public Guid ApplicationId { get => _applicationId; set { _applicationId = value; ChangedProperties.Add(nameof(ApplicationId)); } }
    /// <summary>
    /// The value reads as Guid.Empty until it is assigned.
    /// </summary>
    private Guid _applicationId;
    /// The value that indicates of the last succcessful IDX process.
    public string ObjectDeltaValue { get => _objectDeltaValue; set { _objectDeltaValue = value; ChangedProperties.Add(nameof(ObjectDeltaValue)); } }
    /// <summary>
    /// This property matches the one of the same name on IdxProcessConfiguration, but the two types
    /// share no base class. A value is only carried from one to the other when it is copied
    /// explicitly.
    /// </summary>
    private string _objectDeltaValue = string.Empty;
    /// Instructions the to object delta-type, this instructs the process on how to calculate delta
    public DeltaType ObjectDeltaType { get => _objectDeltaType; set { _objectDeltaType = value; ChangedProperties.Add(nameof(ObjectDeltaType)); } }
    /// <summary>
    /// ObjectDeltaType comes before SourceObjectTypes here, in a different order from
    /// IdxProcessConfiguration. Nothing in this file ties behaviour to member order.
    /// </summary>
    private DeltaType _objectDeltaType;
    /// the types of source system (in-scope) to include in the IDX outbound process run
    public string[] SourceObjectTypes { get => _sourceObjectTypes; set { _sourceObjectTypes = value; ChangedProperties.Add(nameof(SourceObjectTypes)); } }
    private string[] _sourceObjectTypes = Array.Empty<string>();
    /// Instructions the to attribute delta-type, this instructs the process on how to calculate attribute delta
    public DeltaType AttributeDeltaType { get => _attributeDeltaType; set { _attributeDeltaType = value; ChangedProperties.Add(nameof(AttributeDeltaType)); } }
    private DeltaType _attributeDeltaType;
    /// Enables debug logging, which will produce a lot more log output. The benefit is that this allows us to pin-point any potential issues in the process instead of just looking at the surface level.
    public bool DebugLog { get => _debugLog; set { _debugLog = value; ChangedProperties.Add(nameof(DebugLog)); } }
    /// <summary>
    /// This is a bool, so false is also the unset value. ChangedProperties is the only way to tell
    /// the two apart.
    /// </summary>
    private bool _debugLog;
    /// Whether to include objects previously flagged as deleted
    public bool IncludePreviouslyDeletedObjects { get => _includePreviouslyDeletedObjects; set { _includePreviouslyDeletedObjects = value; ChangedProperties.Add(nameof(IncludePreviouslyDeletedObjects)); } }
    private bool _includePreviouslyDeletedObjects;
    /// Instructs the IDX process to ignore process-refence log (SyncRefHash)
    public bool IgnoreReferenceHash { get => _ignoreReferenceHash; set { _ignoreReferenceHash = value; ChangedProperties.Add(nameof(IgnoreReferenceHash)); } }
    private bool _ignoreReferenceHash;
    /// Defines on whom has authority in precedence when calculating values of attributes that have multiple authorities
    public AttributePrecedenceAuthorityType AttributePrecedenceAuthority { get => _attributePrecedenceAuthority; set { _attributePrecedenceAuthority = value; ChangedProperties.Add(nameof(AttributePrecedenceAuthority)); } }
    private AttributePrecedenceAuthorityType _attributePrecedenceAuthority;
    /// Number of objects to be process in any given batch
    [Nullable] public int? BatchSize { get => _batchSize; set { _batchSize = value; ChangedProperties.Add(nameof(BatchSize)); } }
    /// <summary>
    /// BatchSize stays nullable here too. Null with no tracked name means no batch size was given.
    /// </summary>
    private int? _batchSize;
    /// Number of references that is processed at a time. This only affects incremental synchronizations where referential relations are identified and processed before the changed objects.
    [Nullable] public int? ReferenceBatchSize { get => _referenceBatchSize; set { _referenceBatchSize = value; ChangedProperties.Add(nameof(ReferenceBatchSize)); } }
    private int? _referenceBatchSize;
    /// Additional properties not defined in the schema
    public Dictionary<string, object> DynamicProperties { get; set; } = new();
    /// Metadata about the contract itself (schema version, etc.)
    [JsonIgnore] public Dictionary<string, string> ContractMetadata { get; set; } = new();
    /// Internal: tracks which properties were explicitly set
    [JsonIgnore] public HashSet<string> ChangedProperties { get; } = new(StringComparer.OrdinalIgnoreCase);
    /// <summary>
    /// Each contract keeps its own ConcurrencyToken. Copying the other properties between contracts
    /// does not copy the token.
    /// </summary>
    public byte[] ConcurrencyToken { get => _concurrencyToken; set { _concurrencyToken = value; ChangedProperties.Add(nameof(ConcurrencyToken)); } }
    private byte[] _concurrencyToken = Array.Empty<byte>();
}
