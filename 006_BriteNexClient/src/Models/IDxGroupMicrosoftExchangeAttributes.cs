using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;
using BriteNex.OpenApi.Common;
using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;
using System.CodeDom.Compiler;
using BriteNex.Client.Models;

namespace BriteNex.Client.Models;

/// <summary>
/// MicrosoftExchange attributes section for the IdmGroup object type.
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public class IDxGroupMicrosoftExchangeAttributes : global::BriteNex.OpenApi.Common.Interfaces.IContract {
    /// <summary>
    /// Exchange extension attribute 1.
    /// </summary>
    [Nullable]
    public string? ExtensionAttribute1 { get => _extensionAttribute1; set { _extensionAttribute1 = value; ChangedProperties.Add("ExtensionAttribute1"); } }
    /// <summary>
    /// Exchange extension attribute 2.
    /// </summary>
    [Nullable]
    public string? ExtensionAttribute2 { get => _extensionAttribute2; set { _extensionAttribute2 = value; ChangedProperties.Add("ExtensionAttribute2"); } }
    /// <summary>
    /// Exchange extension attribute 3.
    /// </summary>
    [Nullable]
    public string? ExtensionAttribute3 { get => _extensionAttribute3; set { _extensionAttribute3 = value; ChangedProperties.Add("ExtensionAttribute3"); } }
    /// <summary>
    /// Exchange extension attribute 4.
    /// </summary>
    [Nullable]
    public string? ExtensionAttribute4 { get => _extensionAttribute4; set { _extensionAttribute4 = value; ChangedProperties.Add("ExtensionAttribute4"); } }
    /// <summary>
    /// Exchange extension attribute 5.
    /// </summary>
    [Nullable]
    public string? ExtensionAttribute5 { get => _extensionAttribute5; set { _extensionAttribute5 = value; ChangedProperties.Add("ExtensionAttribute5"); } }
    /// <summary>
    /// Exchange extension attribute 6.
    /// </summary>
    [Nullable]
    public string? ExtensionAttribute6 { get => _extensionAttribute6; set { _extensionAttribute6 = value; ChangedProperties.Add("ExtensionAttribute6"); } }
    /// <summary>
    /// Exchange extension attribute 7.
    /// </summary>
    [Nullable]
    public string? ExtensionAttribute7 { get => _extensionAttribute7; set { _extensionAttribute7 = value; ChangedProperties.Add("ExtensionAttribute7"); } }
    /// <summary>
    /// Exchange extension attribute 8.
    /// </summary>
    [Nullable]
    public string? ExtensionAttribute8 { get => _extensionAttribute8; set { _extensionAttribute8 = value; ChangedProperties.Add("ExtensionAttribute8"); } }
    /// <summary>
    /// Exchange extension attribute 9.
    /// </summary>
    [Nullable]
    public string? ExtensionAttribute9 { get => _extensionAttribute9; set { _extensionAttribute9 = value; ChangedProperties.Add("ExtensionAttribute9"); } }
    /// <summary>
    /// Exchange extension attribute 10.
    /// </summary>
    [Nullable]
    public string? ExtensionAttribute10 { get => _extensionAttribute10; set { _extensionAttribute10 = value; ChangedProperties.Add("ExtensionAttribute10"); } }
    /// <summary>
    /// Exchange extension attribute 11.
    /// </summary>
    [Nullable]
    public string? ExtensionAttribute11 { get => _extensionAttribute11; set { _extensionAttribute11 = value; ChangedProperties.Add("ExtensionAttribute11"); } }
    /// <summary>
    /// Exchange extension attribute 12.
    /// </summary>
    [Nullable]
    public string? ExtensionAttribute12 { get => _extensionAttribute12; set { _extensionAttribute12 = value; ChangedProperties.Add("ExtensionAttribute12"); } }
    /// <summary>
    /// Exchange extension attribute 13.
    /// </summary>
    [Nullable]
    public string? ExtensionAttribute13 { get => _extensionAttribute13; set { _extensionAttribute13 = value; ChangedProperties.Add("ExtensionAttribute13"); } }
    /// <summary>
    /// Exchange extension attribute 14.
    /// </summary>
    [Nullable]
    public string? ExtensionAttribute14 { get => _extensionAttribute14; set { _extensionAttribute14 = value; ChangedProperties.Add("ExtensionAttribute14"); } }
    /// <summary>
    /// Exchange extension attribute 15.
    /// </summary>
    [Nullable]
    public string? ExtensionAttribute15 { get => _extensionAttribute15; set { _extensionAttribute15 = value; ChangedProperties.Add("ExtensionAttribute15"); } }
    /// <summary>
    /// Distribution group mail nickname.
    /// </summary>
    [Nullable]
    public string? MailNickName { get => _mailNickName; set { _mailNickName = value; ChangedProperties.Add("MailNickName"); } }
    /// <summary>
    /// Seniority index within the address book hierarchy.
    /// </summary>
    [Nullable]
    public int? MsDSHABSeniorityIndex { get => _msDSHABSeniorityIndex; set { _msDSHABSeniorityIndex = value; ChangedProperties.Add("MsDSHABSeniorityIndex"); } }
    /// <summary>
    /// Phonetic display name for the group.
    /// </summary>
    [Nullable]
    public string? MsDSPhoneticDisplayName { get => _msDSPhoneticDisplayName; set { _msDSPhoneticDisplayName = value; ChangedProperties.Add("MsDSPhoneticDisplayName"); } }
    /// <summary>
    /// Maximum message size the group can receive.
    /// </summary>
    [Nullable]
    public string? MaxReceiveSize { get => _maxReceiveSize; set { _maxReceiveSize = value; ChangedProperties.Add("MaxReceiveSize"); } }
    /// <summary>
    /// Maximum message size the group can send.
    /// </summary>
    [Nullable]
    public string? MaxSendSize { get => _maxSendSize; set { _maxSendSize = value; ChangedProperties.Add("MaxSendSize"); } }
    /// <summary>
    /// Whether moderation is enabled for this group.
    /// </summary>
    [Nullable]
    public bool? MsExchEnableModeration { get => _msExchEnableModeration; set { _msExchEnableModeration = value; ChangedProperties.Add("MsExchEnableModeration"); } }
    /// <summary>
    /// Custom extension attribute 1 for Exchange.
    /// </summary>
    public global::BriteNex.Client.Models.MultiValueStringAttribute[] MsExchExtensionCustomAttribute1 { get => _msExchExtensionCustomAttribute1; set { _msExchExtensionCustomAttribute1 = value; ChangedProperties.Add("MsExchExtensionCustomAttribute1"); } }
    /// <summary>
    /// Custom extension attribute 2 for Exchange.
    /// </summary>
    public global::BriteNex.Client.Models.MultiValueStringAttribute[] MsExchExtensionCustomAttribute2 { get => _msExchExtensionCustomAttribute2; set { _msExchExtensionCustomAttribute2 = value; ChangedProperties.Add("MsExchExtensionCustomAttribute2"); } }
    /// <summary>
    /// Custom extension attribute 3 for Exchange.
    /// </summary>
    public global::BriteNex.Client.Models.MultiValueStringAttribute[] MsExchExtensionCustomAttribute3 { get => _msExchExtensionCustomAttribute3; set { _msExchExtensionCustomAttribute3 = value; ChangedProperties.Add("MsExchExtensionCustomAttribute3"); } }
    /// <summary>
    /// Custom extension attribute 4 for Exchange.
    /// </summary>
    public global::BriteNex.Client.Models.MultiValueStringAttribute[] MsExchExtensionCustomAttribute4 { get => _msExchExtensionCustomAttribute4; set { _msExchExtensionCustomAttribute4 = value; ChangedProperties.Add("MsExchExtensionCustomAttribute4"); } }
    /// <summary>
    /// Custom extension attribute 5 for Exchange.
    /// </summary>
    public global::BriteNex.Client.Models.MultiValueStringAttribute[] MsExchExtensionCustomAttribute5 { get => _msExchExtensionCustomAttribute5; set { _msExchExtensionCustomAttribute5 = value; ChangedProperties.Add("MsExchExtensionCustomAttribute5"); } }
    /// <summary>
    /// Whether the group is hidden from address lists.
    /// </summary>
    [Nullable]
    public bool? MsExchHideFromAddressLists { get => _msExchHideFromAddressLists; set { _msExchHideFromAddressLists = value; ChangedProperties.Add("MsExchHideFromAddressLists"); } }
    /// <summary>
    /// Moderation flags bitmask.
    /// </summary>
    [Nullable]
    public int? MsExchModerationFlags { get => _msExchModerationFlags; set { _msExchModerationFlags = value; ChangedProperties.Add("MsExchModerationFlags"); } }
    /// <summary>
    /// Recipient type for display in address lists.
    /// </summary>
    [Nullable]
    public int? MsExchRecipientDisplayType { get => _msExchRecipientDisplayType; set { _msExchRecipientDisplayType = value; ChangedProperties.Add("MsExchRecipientDisplayType"); } }
    /// <summary>
    /// Recipient type details.
    /// </summary>
    [Nullable]
    public long? MsExchRecipientTypeDetails { get => _msExchRecipientTypeDetails; set { _msExchRecipientTypeDetails = value; ChangedProperties.Add("MsExchRecipientTypeDetails"); } }
    /// <summary>
    /// Whether external senders are allowed.
    /// </summary>
    [Nullable]
    public bool? AllowExternalSenders { get => _allowExternalSenders; set { _allowExternalSenders = value; ChangedProperties.Add("AllowExternalSenders"); } }
    /// <summary>
    /// Retention comment for the group.
    /// </summary>
    [Nullable]
    public string? MsExchRetentionComment { get => _msExchRetentionComment; set { _msExchRetentionComment = value; ChangedProperties.Add("MsExchRetentionComment"); } }
    /// <summary>
    /// Retention URL for the group.
    /// </summary>
    [Nullable]
    public string? MsExchRetentionURL { get => _msExchRetentionURL; set { _msExchRetentionURL = value; ChangedProperties.Add("MsExchRetentionURL"); } }
    /// <summary>
    /// Sender hint translations for when sending on behalf.
    /// </summary>
    public global::BriteNex.Client.Models.MultiValueStringAttribute[] MsExchSenderHintTranslations { get => _msExchSenderHintTranslations; set { _msExchSenderHintTranslations = value; ChangedProperties.Add("MsExchSenderHintTranslations"); } }
    /// <summary>
    /// Email proxy addresses for the group.
    /// </summary>
    public global::BriteNex.Client.Models.MultiValueStringAttribute[] ProxyAddresses { get => _proxyAddresses; set { _proxyAddresses = value; ChangedProperties.Add("ProxyAddresses"); } }
    /// <summary>
    /// Senders rejected from sending to the group.
    /// </summary>
    public global::BriteNex.Client.Models.MultiValueGuidAttribute[] RejectedSenders { get => _rejectedSenders; set { _rejectedSenders = value; ChangedProperties.Add("RejectedSenders"); } }
    /// <summary>
    /// Users authorized to send on behalf of the group.
    /// </summary>
    public global::BriteNex.Client.Models.MultiValueGuidAttribute[] PublicDelegates { get => _publicDelegates; set { _publicDelegates = value; ChangedProperties.Add("PublicDelegates"); } }
    /// <summary>
    /// Users or groups that co-manage this group.
    /// </summary>
    public global::BriteNex.Client.Models.MultiValueGuidAttribute[] MsExchCoManagedByLink { get => _msExchCoManagedByLink; set { _msExchCoManagedByLink = value; ChangedProperties.Add("MsExchCoManagedByLink"); } }
    /// <summary>
    /// Users or groups that moderate this group.
    /// </summary>
    public global::BriteNex.Client.Models.MultiValueGuidAttribute[] MsExchModeratedByLink { get => _msExchModeratedByLink; set { _msExchModeratedByLink = value; ChangedProperties.Add("MsExchModeratedByLink"); } }
    /// <summary>
    /// Senders allowed to send to this group.
    /// </summary>
    public global::BriteNex.Client.Models.MultiValueGuidAttribute[] AllowedSenders { get => _allowedSenders; set { _allowedSenders = value; ChangedProperties.Add("AllowedSenders"); } }
    /// <summary>
    /// Whether the group is an organizational group.
    /// </summary>
    [Nullable]
    public bool? MsOrgIsOrganizational { get => _msOrgIsOrganizational; set { _msOrgIsOrganizational = value; ChangedProperties.Add("MsOrgIsOrganizational"); } }
    /// <summary>
    /// Whether auto-reply is sent to the original sender.
    /// </summary>
    [Nullable]
    public bool? OofReplyToOriginator { get => _oofReplyToOriginator; set { _oofReplyToOriginator = value; ChangedProperties.Add("OofReplyToOriginator"); } }
    /// <summary>
    /// Whether delivery reports go to the group owner.
    /// </summary>
    [Nullable]
    public bool? ReportToOwner { get => _reportToOwner; set { _reportToOwner = value; ChangedProperties.Add("ReportToOwner"); } }
    /// <summary>
    /// Whether delivery reports go to the original sender.
    /// </summary>
    [Nullable]
    public bool? ReportToOriginator { get => _reportToOriginator; set { _reportToOriginator = value; ChangedProperties.Add("ReportToOriginator"); } }
    /// <summary>
    /// Dynamic distribution group membership rule (LDAP filter).
    /// </summary>
    [Nullable]
    public string? MembershipRuleSyntax { get => _membershipRuleSyntax; set { _membershipRuleSyntax = value; ChangedProperties.Add("MembershipRuleSyntax"); } }
    /// <summary>
    /// Group join approval restriction.
    /// </summary>
    [Nullable]
    public int? MsExchGroupJoinRestriction { get => _msExchGroupJoinRestriction; set { _msExchGroupJoinRestriction = value; ChangedProperties.Add("MsExchGroupJoinRestriction"); } }
    /// <summary>
    /// Group depart approval restriction.
    /// </summary>
    [Nullable]
    public int? MsExchGroupDepartRestriction { get => _msExchGroupDepartRestriction; set { _msExchGroupDepartRestriction = value; ChangedProperties.Add("MsExchGroupDepartRestriction"); } }
    /// <summary>
    /// Whether BCC is blocked when sending to the group.
    /// </summary>
    [Nullable]
    public bool? BccBlocked { get => _bccBlocked; set { _bccBlocked = value; ChangedProperties.Add("BccBlocked"); } }
    /// <summary>
    /// Whether the group should ignore the naming policy.
    /// </summary>
    [Nullable]
    public bool? IgnoreNamingPolicy { get => _ignoreNamingPolicy; set { _ignoreNamingPolicy = value; ChangedProperties.Add("IgnoreNamingPolicy"); } }
    /// <summary>
    /// Whether the group is a room list (for conference room resources).
    /// </summary>
    [Nullable]
    public bool? RoomList { get => _roomList; set { _roomList = value; ChangedProperties.Add("RoomList"); } }
    /// <summary>
    /// Only direct members receive messages sent to the group.
    /// </summary>
    [Nullable]
    public bool? DirectMembershipOnly { get => _directMembershipOnly; set { _directMembershipOnly = value; ChangedProperties.Add("DirectMembershipOnly"); } }
    /// <summary>
    /// Group membership hidden from non-members.
    /// </summary>
    [Nullable]
    public bool? HiddenGroupMembership { get => _hiddenGroupMembership; set { _hiddenGroupMembership = value; ChangedProperties.Add("HiddenGroupMembership"); } }
    /// <summary>
    /// Whether the group is hidden from Outlook clients.
    /// </summary>
    [Nullable]
    public bool? HideFromOutlookClients { get => _hideFromOutlookClients; set { _hideFromOutlookClients = value; ChangedProperties.Add("HideFromOutlookClients"); } }
    /// <summary>
    /// Concurrency control token.  System populated -- not modifiable in apply statements.
    /// </summary>
    public byte[] ConcurrencyToken { get => _concurrencyToken; set { _concurrencyToken = value; ChangedProperties.Add("ConcurrencyToken"); } }
    public Dictionary<string, object?> DynamicProperties { get; set; } = new();

    private string? _extensionAttribute1;
    private string? _extensionAttribute2;
    private string? _extensionAttribute3;
    private string? _extensionAttribute4;
    private string? _extensionAttribute5;
    private string? _extensionAttribute6;
    private string? _extensionAttribute7;
    private string? _extensionAttribute8;
    private string? _extensionAttribute9;
    private string? _extensionAttribute10;
    private string? _extensionAttribute11;
    private string? _extensionAttribute12;
    private string? _extensionAttribute13;
    private string? _extensionAttribute14;
    private string? _extensionAttribute15;
    private string? _mailNickName;
    private int? _msDSHABSeniorityIndex;
    private string? _msDSPhoneticDisplayName;
    private string? _maxReceiveSize;
    private string? _maxSendSize;
    private bool? _msExchEnableModeration;
    private MultiValueStringAttribute[] _msExchExtensionCustomAttribute1 = Array.Empty<MultiValueStringAttribute>();
    private MultiValueStringAttribute[] _msExchExtensionCustomAttribute2 = Array.Empty<MultiValueStringAttribute>();
    private MultiValueStringAttribute[] _msExchExtensionCustomAttribute3 = Array.Empty<MultiValueStringAttribute>();
    private MultiValueStringAttribute[] _msExchExtensionCustomAttribute4 = Array.Empty<MultiValueStringAttribute>();
    private MultiValueStringAttribute[] _msExchExtensionCustomAttribute5 = Array.Empty<MultiValueStringAttribute>();
    private bool? _msExchHideFromAddressLists;
    private int? _msExchModerationFlags;
    private int? _msExchRecipientDisplayType;
    private long? _msExchRecipientTypeDetails;
    private bool? _allowExternalSenders;
    private string? _msExchRetentionComment;
    private string? _msExchRetentionURL;
    private MultiValueStringAttribute[] _msExchSenderHintTranslations = Array.Empty<MultiValueStringAttribute>();
    private MultiValueStringAttribute[] _proxyAddresses = Array.Empty<MultiValueStringAttribute>();
    private MultiValueGuidAttribute[] _rejectedSenders = Array.Empty<MultiValueGuidAttribute>();
    private MultiValueGuidAttribute[] _publicDelegates = Array.Empty<MultiValueGuidAttribute>();
    private MultiValueGuidAttribute[] _msExchCoManagedByLink = Array.Empty<MultiValueGuidAttribute>();
    private MultiValueGuidAttribute[] _msExchModeratedByLink = Array.Empty<MultiValueGuidAttribute>();
    private MultiValueGuidAttribute[] _allowedSenders = Array.Empty<MultiValueGuidAttribute>();
    private bool? _msOrgIsOrganizational;
    private bool? _oofReplyToOriginator;
    private bool? _reportToOwner;
    private bool? _reportToOriginator;
    private string? _membershipRuleSyntax;
    private int? _msExchGroupJoinRestriction;
    private int? _msExchGroupDepartRestriction;
    private bool? _bccBlocked;
    private bool? _ignoreNamingPolicy;
    private bool? _roomList;
    private bool? _directMembershipOnly;
    private bool? _hiddenGroupMembership;
    private bool? _hideFromOutlookClients;
    private byte[] _concurrencyToken = Array.Empty<byte>();
    [JsonIgnore]
    public Dictionary<string, string> ContractMetadata { get; set; } = new();
    [JsonIgnore]
    public HashSet<string> ChangedProperties { get; } = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
}
