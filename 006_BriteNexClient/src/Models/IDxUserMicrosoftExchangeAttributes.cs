namespace BriteNex.Client.Models;

using System;
using global::System.Collections.Generic;
using global::System.Text.Json.Serialization;
using global::System.CodeDom.Compiler;
using BriteNex.OpenApi.Common.Interfaces;
using BriteNex.OpenApi.Common.Attributes;

[GeneratedCodeAttribute("bifrost-generator", "1.0.0")]
public class IDxUserMicrosoftExchangeAttributes : IContract
{
    private string? _extensionAttribute1 = null;
    private string? _extensionAttribute2 = null;
    private string? _extensionAttribute3 = null;
    private string? _extensionAttribute4 = null;
    private string? _extensionAttribute5 = null;
    private string? _extensionAttribute6 = null;
    private string? _extensionAttribute7 = null;
    private string? _extensionAttribute8 = null;
    private string? _extensionAttribute9 = null;
    private string? _extensionAttribute10 = null;
    private string? _extensionAttribute11 = null;
    private string? _extensionAttribute12 = null;
    private string? _extensionAttribute13 = null;
    private string? _extensionAttribute14 = null;
    private string? _extensionAttribute15 = null;
    private string? _mailNickName = null;
    private int? _msDSHABSeniorityIndex = null;
    private string? _msDSPhoneticDisplayName = null;
    private Guid? _msExchArchiveGUID = null;
    private string? _msExchArchiveName = null;
    private bool? _msExchArchiveStatus = null;
    private string? _msExchAssistantName = null;
    private MultiValueStringAttribute[] _msExchExtensionCustomAttribute1 = Array.Empty<MultiValueStringAttribute>();
    private MultiValueStringAttribute[] _msExchExtensionCustomAttribute2 = Array.Empty<MultiValueStringAttribute>();
    private MultiValueStringAttribute[] _msExchExtensionCustomAttribute3 = Array.Empty<MultiValueStringAttribute>();
    private MultiValueStringAttribute[] _msExchExtensionCustomAttribute4 = Array.Empty<MultiValueStringAttribute>();
    private MultiValueStringAttribute[] _msExchExtensionCustomAttribute5 = Array.Empty<MultiValueStringAttribute>();
    private int? _msExchAuditAdmin = null;
    private int? _msExchAuditDelegate = null;
    private int? _msExchAuditDelegateAdmin = null;
    private int? _msExchAuditOwner = null;
    private bool? _msExchBypassAudit = null;
    private DateTime? _msExchELCExpirySuspensionStart = null;
    private DateTime? _msExchELCExpirySuspensionEnd = null;
    private int? _msExchELCMailboxFlags = null;
    private bool? _msExchEnableModeration = null;
    private bool? _msExchHideFromAddressLists = null;
    private DateTime? _msExchLitigationHoldDate = null;
    private string? _litigationHoldDuration = null;
    private bool? _litigationHoldEnabled = null;
    private bool? _msExchMailboxAuditEnable = null;
    private int? _msExchMailboxAuditLogAgeLimit = null;
    private Guid? _msExchMailboxGuid = null;
    private int? _msExchModerationFlags = null;
    private int? _msExchRecipientDisplayType = null;
    private int? _msExchRecipientTypeDetails = null;
    private int? _msExchRemoteRecipientType = null;
    private bool? _allowExternalSenders = null;
    private int? _msExchResourceCapacity = null;
    private MultiValueStringAttribute[] _msExchResourceMetaData = Array.Empty<MultiValueStringAttribute>();
    private MultiValueStringAttribute[] _msExchResourceSearchProperties = Array.Empty<MultiValueStringAttribute>();
    private string? _msExchRetentionComment = null;
    private string? _msExchRetentionURL = null;
    private MultiValueStringAttribute[] _msExchSenderHintTranslations = Array.Empty<MultiValueStringAttribute>();
    private MultiValueStringAttribute[] _msExchUserHoldPolicies = Array.Empty<MultiValueStringAttribute>();
    private int? _msRTCSIPApplicationOptions = null;
    private string? _msRTCSIPDeploymentLocator = null;
    private string? _msRTCSIPLine = null;
    private int? _msRTCSIPOptionFlags = null;
    private string? _msRTCSIPOwnerUrn = null;
    private string? _msRTCSIPPrimaryUserAddress = null;
    private bool? _msRTCSIPUserEnabled = null;
    private MultiValueStringAttribute[] _proxyAddresses = Array.Empty<MultiValueStringAttribute>();
    private bool? _deliverAndRedirect = null;
    private string? _maxReceiveSize = null;
    private string? _maxSendSize = null;
    private string? _msExchTelephoneAssistant = null;
    private int? _msExchRecipLimit = null;
    private MultiValueGuidAttribute[] _msExchBypassModerationLink = Array.Empty<MultiValueGuidAttribute>();
    private MultiValueGuidAttribute[] _msExchDelegateListLink = Array.Empty<MultiValueGuidAttribute>();
    private MultiValueGuidAttribute[] _rejectedSenders = Array.Empty<MultiValueGuidAttribute>();
    private MultiValueGuidAttribute[] _publicDelegates = Array.Empty<MultiValueGuidAttribute>();
    private MultiValueGuidAttribute[] _msExchCoManagedByLink = Array.Empty<MultiValueGuidAttribute>();
    private MultiValueGuidAttribute[] _msExchModeratedByLink = Array.Empty<MultiValueGuidAttribute>();
    private MultiValueGuidAttribute[] _allowedSenders = Array.Empty<MultiValueGuidAttribute>();
    private Guid? _msExchLitigationHoldOwner = null;
    private byte[] _concurrencyToken = Array.Empty<byte>();
    
    [Nullable]
    public string? ExtensionAttribute1
    {
        get => _extensionAttribute1;
        set { _extensionAttribute1 = value; ChangedProperties.Add("ExtensionAttribute1"); }
    }
    
    [Nullable]
    public string? ExtensionAttribute2
    {
        get => _extensionAttribute2;
        set { _extensionAttribute2 = value; ChangedProperties.Add("ExtensionAttribute2"); }
    }
    
    [Nullable]
    public string? ExtensionAttribute3
    {
        get => _extensionAttribute3;
        set { _extensionAttribute3 = value; ChangedProperties.Add("ExtensionAttribute3"); }
    }
    
    [Nullable]
    public string? ExtensionAttribute4
    {
        get => _extensionAttribute4;
        set { _extensionAttribute4 = value; ChangedProperties.Add("ExtensionAttribute4"); }
    }
    
    [Nullable]
    public string? ExtensionAttribute5
    {
        get => _extensionAttribute5;
        set { _extensionAttribute5 = value; ChangedProperties.Add("ExtensionAttribute5"); }
    }
    
    [Nullable]
    public string? ExtensionAttribute6
    {
        get => _extensionAttribute6;
        set { _extensionAttribute6 = value; ChangedProperties.Add("ExtensionAttribute6"); }
    }
    
    [Nullable]
    public string? ExtensionAttribute7
    {
        get => _extensionAttribute7;
        set { _extensionAttribute7 = value; ChangedProperties.Add("ExtensionAttribute7"); }
    }
    
    [Nullable]
    public string? ExtensionAttribute8
    {
        get => _extensionAttribute8;
        set { _extensionAttribute8 = value; ChangedProperties.Add("ExtensionAttribute8"); }
    }
    
    [Nullable]
    public string? ExtensionAttribute9
    {
        get => _extensionAttribute9;
        set { _extensionAttribute9 = value; ChangedProperties.Add("ExtensionAttribute9"); }
    }
    
    [Nullable]
    public string? ExtensionAttribute10
    {
        get => _extensionAttribute10;
        set { _extensionAttribute10 = value; ChangedProperties.Add("ExtensionAttribute10"); }
    }
    
    [Nullable]
    public string? ExtensionAttribute11
    {
        get => _extensionAttribute11;
        set { _extensionAttribute11 = value; ChangedProperties.Add("ExtensionAttribute11"); }
    }
    
    [Nullable]
    public string? ExtensionAttribute12
    {
        get => _extensionAttribute12;
        set { _extensionAttribute12 = value; ChangedProperties.Add("ExtensionAttribute12"); }
    }
    
    [Nullable]
    public string? ExtensionAttribute13
    {
        get => _extensionAttribute13;
        set { _extensionAttribute13 = value; ChangedProperties.Add("ExtensionAttribute13"); }
    }
    
    [Nullable]
    public string? ExtensionAttribute14
    {
        get => _extensionAttribute14;
        set { _extensionAttribute14 = value; ChangedProperties.Add("ExtensionAttribute14"); }
    }
    
    [Nullable]
    public string? ExtensionAttribute15
    {
        get => _extensionAttribute15;
        set { _extensionAttribute15 = value; ChangedProperties.Add("ExtensionAttribute15"); }
    }
    
    [Nullable]
    public string? MailNickName
    {
        get => _mailNickName;
        set { _mailNickName = value; ChangedProperties.Add("MailNickName"); }
    }
    
    [Nullable]
    public int? MsDSHABSeniorityIndex
    {
        get => _msDSHABSeniorityIndex;
        set { _msDSHABSeniorityIndex = value; ChangedProperties.Add("MsDSHABSeniorityIndex"); }
    }
    
    [Nullable]
    public string? MsDSPhoneticDisplayName
    {
        get => _msDSPhoneticDisplayName;
        set { _msDSPhoneticDisplayName = value; ChangedProperties.Add("MsDSPhoneticDisplayName"); }
    }
    
    [Nullable]
    public Guid? MsExchArchiveGUID
    {
        get => _msExchArchiveGUID;
        set { _msExchArchiveGUID = value; ChangedProperties.Add("MsExchArchiveGUID"); }
    }
    
    [Nullable]
    public string? MsExchArchiveName
    {
        get => _msExchArchiveName;
        set { _msExchArchiveName = value; ChangedProperties.Add("MsExchArchiveName"); }
    }
    
    [Nullable]
    public bool? MsExchArchiveStatus
    {
        get => _msExchArchiveStatus;
        set { _msExchArchiveStatus = value; ChangedProperties.Add("MsExchArchiveStatus"); }
    }
    
    [Nullable]
    public string? MsExchAssistantName
    {
        get => _msExchAssistantName;
        set { _msExchAssistantName = value; ChangedProperties.Add("MsExchAssistantName"); }
    }
    
    public MultiValueStringAttribute[] MsExchExtensionCustomAttribute1
    {
        get => _msExchExtensionCustomAttribute1;
        set { _msExchExtensionCustomAttribute1 = value; ChangedProperties.Add("MsExchExtensionCustomAttribute1"); }
    }
    
    public MultiValueStringAttribute[] MsExchExtensionCustomAttribute2
    {
        get => _msExchExtensionCustomAttribute2;
        set { _msExchExtensionCustomAttribute2 = value; ChangedProperties.Add("MsExchExtensionCustomAttribute2"); }
    }
    
    public MultiValueStringAttribute[] MsExchExtensionCustomAttribute3
    {
        get => _msExchExtensionCustomAttribute3;
        set { _msExchExtensionCustomAttribute3 = value; ChangedProperties.Add("MsExchExtensionCustomAttribute3"); }
    }
    
    public MultiValueStringAttribute[] MsExchExtensionCustomAttribute4
    {
        get => _msExchExtensionCustomAttribute4;
        set { _msExchExtensionCustomAttribute4 = value; ChangedProperties.Add("MsExchExtensionCustomAttribute4"); }
    }
    
    public MultiValueStringAttribute[] MsExchExtensionCustomAttribute5
    {
        get => _msExchExtensionCustomAttribute5;
        set { _msExchExtensionCustomAttribute5 = value; ChangedProperties.Add("MsExchExtensionCustomAttribute5"); }
    }
    
    [Nullable]
    public int? MsExchAuditAdmin
    {
        get => _msExchAuditAdmin;
        set { _msExchAuditAdmin = value; ChangedProperties.Add("MsExchAuditAdmin"); }
    }
    
    [Nullable]
    public int? MsExchAuditDelegate
    {
        get => _msExchAuditDelegate;
        set { _msExchAuditDelegate = value; ChangedProperties.Add("MsExchAuditDelegate"); }
    }
    
    [Nullable]
    public int? MsExchAuditDelegateAdmin
    {
        get => _msExchAuditDelegateAdmin;
        set { _msExchAuditDelegateAdmin = value; ChangedProperties.Add("MsExchAuditDelegateAdmin"); }
    }
    
    [Nullable]
    public int? MsExchAuditOwner
    {
        get => _msExchAuditOwner;
        set { _msExchAuditOwner = value; ChangedProperties.Add("MsExchAuditOwner"); }
    }
    
    [Nullable]
    public bool? MsExchBypassAudit
    {
        get => _msExchBypassAudit;
        set { _msExchBypassAudit = value; ChangedProperties.Add("MsExchBypassAudit"); }
    }
    
    [Nullable]
    public DateTime? MsExchELCExpirySuspensionStart
    {
        get => _msExchELCExpirySuspensionStart;
        set { _msExchELCExpirySuspensionStart = value; ChangedProperties.Add("MsExchELCExpirySuspensionStart"); }
    }
    
    [Nullable]
    public DateTime? MsExchELCExpirySuspensionEnd
    {
        get => _msExchELCExpirySuspensionEnd;
        set { _msExchELCExpirySuspensionEnd = value; ChangedProperties.Add("MsExchELCExpirySuspensionEnd"); }
    }
    
    [Nullable]
    public int? MsExchELCMailboxFlags
    {
        get => _msExchELCMailboxFlags;
        set { _msExchELCMailboxFlags = value; ChangedProperties.Add("MsExchELCMailboxFlags"); }
    }
    
    [Nullable]
    public bool? MsExchEnableModeration
    {
        get => _msExchEnableModeration;
        set { _msExchEnableModeration = value; ChangedProperties.Add("MsExchEnableModeration"); }
    }
    
    [Nullable]
    public bool? MsExchHideFromAddressLists
    {
        get => _msExchHideFromAddressLists;
        set { _msExchHideFromAddressLists = value; ChangedProperties.Add("MsExchHideFromAddressLists"); }
    }
    
    [Nullable]
    public DateTime? MsExchLitigationHoldDate
    {
        get => _msExchLitigationHoldDate;
        set { _msExchLitigationHoldDate = value; ChangedProperties.Add("MsExchLitigationHoldDate"); }
    }
    
    [Nullable]
    public string? LitigationHoldDuration
    {
        get => _litigationHoldDuration;
        set { _litigationHoldDuration = value; ChangedProperties.Add("LitigationHoldDuration"); }
    }
    
    [Nullable]
    public bool? LitigationHoldEnabled
    {
        get => _litigationHoldEnabled;
        set { _litigationHoldEnabled = value; ChangedProperties.Add("LitigationHoldEnabled"); }
    }
    
    [Nullable]
    public bool? MsExchMailboxAuditEnable
    {
        get => _msExchMailboxAuditEnable;
        set { _msExchMailboxAuditEnable = value; ChangedProperties.Add("MsExchMailboxAuditEnable"); }
    }
    
    [Nullable]
    public int? MsExchMailboxAuditLogAgeLimit
    {
        get => _msExchMailboxAuditLogAgeLimit;
        set { _msExchMailboxAuditLogAgeLimit = value; ChangedProperties.Add("MsExchMailboxAuditLogAgeLimit"); }
    }
    
    [Nullable]
    public Guid? MsExchMailboxGuid
    {
        get => _msExchMailboxGuid;
        set { _msExchMailboxGuid = value; ChangedProperties.Add("MsExchMailboxGuid"); }
    }
    
    [Nullable]
    public int? MsExchModerationFlags
    {
        get => _msExchModerationFlags;
        set { _msExchModerationFlags = value; ChangedProperties.Add("MsExchModerationFlags"); }
    }
    
    [Nullable]
    public int? MsExchRecipientDisplayType
    {
        get => _msExchRecipientDisplayType;
        set { _msExchRecipientDisplayType = value; ChangedProperties.Add("MsExchRecipientDisplayType"); }
    }
    
    [Nullable]
    public int? MsExchRecipientTypeDetails
    {
        get => _msExchRecipientTypeDetails;
        set { _msExchRecipientTypeDetails = value; ChangedProperties.Add("MsExchRecipientTypeDetails"); }
    }
    
    [Nullable]
    public int? MsExchRemoteRecipientType
    {
        get => _msExchRemoteRecipientType;
        set { _msExchRemoteRecipientType = value; ChangedProperties.Add("MsExchRemoteRecipientType"); }
    }
    
    [Nullable]
    public bool? AllowExternalSenders
    {
        get => _allowExternalSenders;
        set { _allowExternalSenders = value; ChangedProperties.Add("AllowExternalSenders"); }
    }
    
    [Nullable]
    public int? MsExchResourceCapacity
    {
        get => _msExchResourceCapacity;
        set { _msExchResourceCapacity = value; ChangedProperties.Add("MsExchResourceCapacity"); }
    }
    
    public MultiValueStringAttribute[] MsExchResourceMetaData
    {
        get => _msExchResourceMetaData;
        set { _msExchResourceMetaData = value; ChangedProperties.Add("MsExchResourceMetaData"); }
    }
    
    public MultiValueStringAttribute[] MsExchResourceSearchProperties
    {
        get => _msExchResourceSearchProperties;
        set { _msExchResourceSearchProperties = value; ChangedProperties.Add("MsExchResourceSearchProperties"); }
    }
    
    [Nullable]
    public string? MsExchRetentionComment
    {
        get => _msExchRetentionComment;
        set { _msExchRetentionComment = value; ChangedProperties.Add("MsExchRetentionComment"); }
    }
    
    [Nullable]
    public string? MsExchRetentionURL
    {
        get => _msExchRetentionURL;
        set { _msExchRetentionURL = value; ChangedProperties.Add("MsExchRetentionURL"); }
    }
    
    public MultiValueStringAttribute[] MsExchSenderHintTranslations
    {
        get => _msExchSenderHintTranslations;
        set { _msExchSenderHintTranslations = value; ChangedProperties.Add("MsExchSenderHintTranslations"); }
    }
    
    public MultiValueStringAttribute[] MsExchUserHoldPolicies
    {
        get => _msExchUserHoldPolicies;
        set { _msExchUserHoldPolicies = value; ChangedProperties.Add("MsExchUserHoldPolicies"); }
    }
    
    [Nullable]
    public int? MsRTCSIPApplicationOptions
    {
        get => _msRTCSIPApplicationOptions;
        set { _msRTCSIPApplicationOptions = value; ChangedProperties.Add("MsRTCSIPApplicationOptions"); }
    }
    
    [Nullable]
    public string? MsRTCSIPDeploymentLocator
    {
        get => _msRTCSIPDeploymentLocator;
        set { _msRTCSIPDeploymentLocator = value; ChangedProperties.Add("MsRTCSIPDeploymentLocator"); }
    }
    
    [Nullable]
    public string? MsRTCSIPLine
    {
        get => _msRTCSIPLine;
        set { _msRTCSIPLine = value; ChangedProperties.Add("MsRTCSIPLine"); }
    }
    
    [Nullable]
    public int? MsRTCSIPOptionFlags
    {
        get => _msRTCSIPOptionFlags;
        set { _msRTCSIPOptionFlags = value; ChangedProperties.Add("MsRTCSIPOptionFlags"); }
    }
    
    [Nullable]
    public string? MsRTCSIPOwnerUrn
    {
        get => _msRTCSIPOwnerUrn;
        set { _msRTCSIPOwnerUrn = value; ChangedProperties.Add("MsRTCSIPOwnerUrn"); }
    }
    
    [Nullable]
    public string? MsRTCSIPPrimaryUserAddress
    {
        get => _msRTCSIPPrimaryUserAddress;
        set { _msRTCSIPPrimaryUserAddress = value; ChangedProperties.Add("MsRTCSIPPrimaryUserAddress"); }
    }
    
    [Nullable]
    public bool? MsRTCSIPUserEnabled
    {
        get => _msRTCSIPUserEnabled;
        set { _msRTCSIPUserEnabled = value; ChangedProperties.Add("MsRTCSIPUserEnabled"); }
    }
    
    public MultiValueStringAttribute[] ProxyAddresses
    {
        get => _proxyAddresses;
        set { _proxyAddresses = value; ChangedProperties.Add("ProxyAddresses"); }
    }
    
    [Nullable]
    public bool? DeliverAndRedirect
    {
        get => _deliverAndRedirect;
        set { _deliverAndRedirect = value; ChangedProperties.Add("DeliverAndRedirect"); }
    }
    
    [Nullable]
    public string? MaxReceiveSize
    {
        get => _maxReceiveSize;
        set { _maxReceiveSize = value; ChangedProperties.Add("MaxReceiveSize"); }
    }
    
    [Nullable]
    public string? MaxSendSize
    {
        get => _maxSendSize;
        set { _maxSendSize = value; ChangedProperties.Add("MaxSendSize"); }
    }
    
    [Nullable]
    public string? MsExchTelephoneAssistant
    {
        get => _msExchTelephoneAssistant;
        set { _msExchTelephoneAssistant = value; ChangedProperties.Add("MsExchTelephoneAssistant"); }
    }
    
    [Nullable]
    public int? MsExchRecipLimit
    {
        get => _msExchRecipLimit;
        set { _msExchRecipLimit = value; ChangedProperties.Add("MsExchRecipLimit"); }
    }
    
    public MultiValueGuidAttribute[] MsExchBypassModerationLink
    {
        get => _msExchBypassModerationLink;
        set { _msExchBypassModerationLink = value; ChangedProperties.Add("MsExchBypassModerationLink"); }
    }
    
    public MultiValueGuidAttribute[] MsExchDelegateListLink
    {
        get => _msExchDelegateListLink;
        set { _msExchDelegateListLink = value; ChangedProperties.Add("MsExchDelegateListLink"); }
    }
    
    public MultiValueGuidAttribute[] RejectedSenders
    {
        get => _rejectedSenders;
        set { _rejectedSenders = value; ChangedProperties.Add("RejectedSenders"); }
    }
    
    public MultiValueGuidAttribute[] PublicDelegates
    {
        get => _publicDelegates;
        set { _publicDelegates = value; ChangedProperties.Add("PublicDelegates"); }
    }
    
    public MultiValueGuidAttribute[] MsExchCoManagedByLink
    {
        get => _msExchCoManagedByLink;
        set { _msExchCoManagedByLink = value; ChangedProperties.Add("MsExchCoManagedByLink"); }
    }
    
    public MultiValueGuidAttribute[] MsExchModeratedByLink
    {
        get => _msExchModeratedByLink;
        set { _msExchModeratedByLink = value; ChangedProperties.Add("MsExchModeratedByLink"); }
    }
    
    public MultiValueGuidAttribute[] AllowedSenders
    {
        get => _allowedSenders;
        set { _allowedSenders = value; ChangedProperties.Add("AllowedSenders"); }
    }
    
    [Nullable]
    public Guid? MsExchLitigationHoldOwner
    {
        get => _msExchLitigationHoldOwner;
        set { _msExchLitigationHoldOwner = value; ChangedProperties.Add("MsExchLitigationHoldOwner"); }
    }
    
    public byte[] ConcurrencyToken
    {
        get => _concurrencyToken;
        set { _concurrencyToken = value; ChangedProperties.Add("ConcurrencyToken"); }
    }
    
    public Dictionary<string, object> DynamicProperties { get; set; } = new();
    
    [JsonIgnore]
    public Dictionary<string, string> ContractMetadata { get; set; } = new();

    [JsonIgnore]
    public HashSet<string> ChangedProperties { get; } = new(StringComparer.OrdinalIgnoreCase);
}
