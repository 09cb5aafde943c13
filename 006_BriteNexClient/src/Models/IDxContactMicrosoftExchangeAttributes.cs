using BriteNex.OpenApi.Common.Interfaces;
using System;
using System.Collections.Generic;
using BriteNex.OpenApi.Common;
using BriteNex.OpenApi.Common.Attributes;
using System.CodeDom.Compiler;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace BriteNex.Client.Models
{
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class IDxContactMicrosoftExchangeAttributes : IContract
    {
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
        private string? _msExchAssistantName;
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
        private MultiValueStringAttribute[] _msExchSenderHintTranslations = Array.Empty<MultiValueStringAttribute>();
        private int? _msRTCSIPApplicationOptions;
        private string? _msRTCSIPDeploymentLocator;
        private string? _msRTCSIPLine;
        private int? _msRTCSIPOptionFlags;
        private string? _msExchTelephoneAssistant;
        private string? _msRTCSIPOwnerUrn;
        private string? _msRTCSIPPrimaryUserAddress;
        private bool? _msRTCSIPUserEnabled;
        private MultiValueStringAttribute[] _proxyAddresses = Array.Empty<MultiValueStringAttribute>();
        private MultiValueGuidAttribute[] _msExchBypassModerationLink = Array.Empty<MultiValueGuidAttribute>();
        private MultiValueGuidAttribute[] _msExchDelegateListLink = Array.Empty<MultiValueGuidAttribute>();
        private MultiValueGuidAttribute[] _rejectedSenders = Array.Empty<MultiValueGuidAttribute>();
        private MultiValueGuidAttribute[] _publicDelegates = Array.Empty<MultiValueGuidAttribute>();
        private MultiValueGuidAttribute[] _msExchCoManagedByLink = Array.Empty<MultiValueGuidAttribute>();
        private MultiValueGuidAttribute[] _msExchModeratedByLink = Array.Empty<MultiValueGuidAttribute>();
        private MultiValueGuidAttribute[] _allowedSenders = Array.Empty<MultiValueGuidAttribute>();
        private byte[] _concurrencyToken = Array.Empty<byte>();

        [Nullable]
        public string? ExtensionAttribute1
        {
            get => _extensionAttribute1;
            set { _extensionAttribute1 = value; ChangedProperties.Add(nameof(ExtensionAttribute1)); }
        }

        [Nullable]
        public string? ExtensionAttribute2
        {
            get => _extensionAttribute2;
            set { _extensionAttribute2 = value; ChangedProperties.Add(nameof(ExtensionAttribute2)); }
        }

        [Nullable]
        public string? ExtensionAttribute3
        {
            get => _extensionAttribute3;
            set { _extensionAttribute3 = value; ChangedProperties.Add(nameof(ExtensionAttribute3)); }
        }

        [Nullable]
        public string? ExtensionAttribute4
        {
            get => _extensionAttribute4;
            set { _extensionAttribute4 = value; ChangedProperties.Add(nameof(ExtensionAttribute4)); }
        }

        [Nullable]
        public string? ExtensionAttribute5
        {
            get => _extensionAttribute5;
            set { _extensionAttribute5 = value; ChangedProperties.Add(nameof(ExtensionAttribute5)); }
        }

        [Nullable]
        public string? ExtensionAttribute6
        {
            get => _extensionAttribute6;
            set { _extensionAttribute6 = value; ChangedProperties.Add(nameof(ExtensionAttribute6)); }
        }

        [Nullable]
        public string? ExtensionAttribute7
        {
            get => _extensionAttribute7;
            set { _extensionAttribute7 = value; ChangedProperties.Add(nameof(ExtensionAttribute7)); }
        }

        [Nullable]
        public string? ExtensionAttribute8
        {
            get => _extensionAttribute8;
            set { _extensionAttribute8 = value; ChangedProperties.Add(nameof(ExtensionAttribute8)); }
        }

        [Nullable]
        public string? ExtensionAttribute9
        {
            get => _extensionAttribute9;
            set { _extensionAttribute9 = value; ChangedProperties.Add(nameof(ExtensionAttribute9)); }
        }

        [Nullable]
        public string? ExtensionAttribute10
        {
            get => _extensionAttribute10;
            set { _extensionAttribute10 = value; ChangedProperties.Add(nameof(ExtensionAttribute10)); }
        }

        [Nullable]
        public string? ExtensionAttribute11
        {
            get => _extensionAttribute11;
            set { _extensionAttribute11 = value; ChangedProperties.Add(nameof(ExtensionAttribute11)); }
        }

        [Nullable]
        public string? ExtensionAttribute12
        {
            get => _extensionAttribute12;
            set { _extensionAttribute12 = value; ChangedProperties.Add(nameof(ExtensionAttribute12)); }
        }

        [Nullable]
        public string? ExtensionAttribute13
        {
            get => _extensionAttribute13;
            set { _extensionAttribute13 = value; ChangedProperties.Add(nameof(ExtensionAttribute13)); }
        }

        [Nullable]
        public string? ExtensionAttribute14
        {
            get => _extensionAttribute14;
            set { _extensionAttribute14 = value; ChangedProperties.Add(nameof(ExtensionAttribute14)); }
        }

        [Nullable]
        public string? ExtensionAttribute15
        {
            get => _extensionAttribute15;
            set { _extensionAttribute15 = value; ChangedProperties.Add(nameof(ExtensionAttribute15)); }
        }

        [Nullable]
        public string? MailNickName
        {
            get => _mailNickName;
            set { _mailNickName = value; ChangedProperties.Add(nameof(MailNickName)); }
        }

        [Nullable]
        public int? MsDSHABSeniorityIndex
        {
            get => _msDSHABSeniorityIndex;
            set { _msDSHABSeniorityIndex = value; ChangedProperties.Add(nameof(MsDSHABSeniorityIndex)); }
        }

        [Nullable]
        public string? MsDSPhoneticDisplayName
        {
            get => _msDSPhoneticDisplayName;
            set { _msDSPhoneticDisplayName = value; ChangedProperties.Add(nameof(MsDSPhoneticDisplayName)); }
        }

        [Nullable]
        public string? MsExchAssistantName
        {
            get => _msExchAssistantName;
            set { _msExchAssistantName = value; ChangedProperties.Add(nameof(MsExchAssistantName)); }
        }

        [Nullable]
        public bool? MsExchEnableModeration
        {
            get => _msExchEnableModeration;
            set { _msExchEnableModeration = value; ChangedProperties.Add(nameof(MsExchEnableModeration)); }
        }

        public MultiValueStringAttribute[] MsExchExtensionCustomAttribute1
        {
            get => _msExchExtensionCustomAttribute1;
            set { _msExchExtensionCustomAttribute1 = value; ChangedProperties.Add(nameof(MsExchExtensionCustomAttribute1)); }
        }

        public MultiValueStringAttribute[] MsExchExtensionCustomAttribute2
        {
            get => _msExchExtensionCustomAttribute2;
            set { _msExchExtensionCustomAttribute2 = value; ChangedProperties.Add(nameof(MsExchExtensionCustomAttribute2)); }
        }

        public MultiValueStringAttribute[] MsExchExtensionCustomAttribute3
        {
            get => _msExchExtensionCustomAttribute3;
            set { _msExchExtensionCustomAttribute3 = value; ChangedProperties.Add(nameof(MsExchExtensionCustomAttribute3)); }
        }

        public MultiValueStringAttribute[] MsExchExtensionCustomAttribute4
        {
            get => _msExchExtensionCustomAttribute4;
            set { _msExchExtensionCustomAttribute4 = value; ChangedProperties.Add(nameof(MsExchExtensionCustomAttribute4)); }
        }

        public MultiValueStringAttribute[] MsExchExtensionCustomAttribute5
        {
            get => _msExchExtensionCustomAttribute5;
            set { _msExchExtensionCustomAttribute5 = value; ChangedProperties.Add(nameof(MsExchExtensionCustomAttribute5)); }
        }

        [Nullable]
        public bool? MsExchHideFromAddressLists
        {
            get => _msExchHideFromAddressLists;
            set { _msExchHideFromAddressLists = value; ChangedProperties.Add(nameof(MsExchHideFromAddressLists)); }
        }

        [Nullable]
        public int? MsExchModerationFlags
        {
            get => _msExchModerationFlags;
            set { _msExchModerationFlags = value; ChangedProperties.Add(nameof(MsExchModerationFlags)); }
        }

        [Nullable]
        public int? MsExchRecipientDisplayType
        {
            get => _msExchRecipientDisplayType;
            set { _msExchRecipientDisplayType = value; ChangedProperties.Add(nameof(MsExchRecipientDisplayType)); }
        }

        [Nullable]
        public long? MsExchRecipientTypeDetails
        {
            get => _msExchRecipientTypeDetails;
            set { _msExchRecipientTypeDetails = value; ChangedProperties.Add(nameof(MsExchRecipientTypeDetails)); }
        }

        [Nullable]
        public bool? AllowExternalSenders
        {
            get => _allowExternalSenders;
            set { _allowExternalSenders = value; ChangedProperties.Add(nameof(AllowExternalSenders)); }
        }

        public MultiValueStringAttribute[] MsExchSenderHintTranslations
        {
            get => _msExchSenderHintTranslations;
            set { _msExchSenderHintTranslations = value; ChangedProperties.Add(nameof(MsExchSenderHintTranslations)); }
        }

        [Nullable]
        public int? MsRTCSIPApplicationOptions
        {
            get => _msRTCSIPApplicationOptions;
            set { _msRTCSIPApplicationOptions = value; ChangedProperties.Add(nameof(MsRTCSIPApplicationOptions)); }
        }

        [Nullable]
        public string? MsRTCSIPDeploymentLocator
        {
            get => _msRTCSIPDeploymentLocator;
            set { _msRTCSIPDeploymentLocator = value; ChangedProperties.Add(nameof(MsRTCSIPDeploymentLocator)); }
        }

        [Nullable]
        public string? MsRTCSIPLine
        {
            get => _msRTCSIPLine;
            set { _msRTCSIPLine = value; ChangedProperties.Add(nameof(MsRTCSIPLine)); }
        }

        [Nullable]
        public int? MsRTCSIPOptionFlags
        {
            get => _msRTCSIPOptionFlags;
            set { _msRTCSIPOptionFlags = value; ChangedProperties.Add(nameof(MsRTCSIPOptionFlags)); }
        }

        [Nullable]
        public string? MsExchTelephoneAssistant
        {
            get => _msExchTelephoneAssistant;
            set { _msExchTelephoneAssistant = value; ChangedProperties.Add(nameof(MsExchTelephoneAssistant)); }
        }

        [Nullable]
        public string? MsRTCSIPOwnerUrn
        {
            get => _msRTCSIPOwnerUrn;
            set { _msRTCSIPOwnerUrn = value; ChangedProperties.Add(nameof(MsRTCSIPOwnerUrn)); }
        }

        [Nullable]
        public string? MsRTCSIPPrimaryUserAddress
        {
            get => _msRTCSIPPrimaryUserAddress;
            set { _msRTCSIPPrimaryUserAddress = value; ChangedProperties.Add(nameof(MsRTCSIPPrimaryUserAddress)); }
        }

        [Nullable]
        public bool? MsRTCSIPUserEnabled
        {
            get => _msRTCSIPUserEnabled;
            set { _msRTCSIPUserEnabled = value; ChangedProperties.Add(nameof(MsRTCSIPUserEnabled)); }
        }

        public MultiValueStringAttribute[] ProxyAddresses
        {
            get => _proxyAddresses;
            set { _proxyAddresses = value; ChangedProperties.Add(nameof(ProxyAddresses)); }
        }

        public MultiValueGuidAttribute[] MsExchBypassModerationLink
        {
            get => _msExchBypassModerationLink;
            set { _msExchBypassModerationLink = value; ChangedProperties.Add(nameof(MsExchBypassModerationLink)); }
        }

        public MultiValueGuidAttribute[] MsExchDelegateListLink
        {
            get => _msExchDelegateListLink;
            set { _msExchDelegateListLink = value; ChangedProperties.Add(nameof(MsExchDelegateListLink)); }
        }

        public MultiValueGuidAttribute[] RejectedSenders
        {
            get => _rejectedSenders;
            set { _rejectedSenders = value; ChangedProperties.Add(nameof(RejectedSenders)); }
        }

        public MultiValueGuidAttribute[] PublicDelegates
        {
            get => _publicDelegates;
            set { _publicDelegates = value; ChangedProperties.Add(nameof(PublicDelegates)); }
        }

        public MultiValueGuidAttribute[] MsExchCoManagedByLink
        {
            get => _msExchCoManagedByLink;
            set { _msExchCoManagedByLink = value; ChangedProperties.Add(nameof(MsExchCoManagedByLink)); }
        }

        public MultiValueGuidAttribute[] MsExchModeratedByLink
        {
            get => _msExchModeratedByLink;
            set { _msExchModeratedByLink = value; ChangedProperties.Add(nameof(MsExchModeratedByLink)); }
        }

        public MultiValueGuidAttribute[] AllowedSenders
        {
            get => _allowedSenders;
            set { _allowedSenders = value; ChangedProperties.Add(nameof(AllowedSenders)); }
        }

        public byte[] ConcurrencyToken
        {
            get => _concurrencyToken;
            set { _concurrencyToken = value; ChangedProperties.Add(nameof(ConcurrencyToken)); }
        }

        public Dictionary<string, object?> DynamicProperties { get; set; } = new();

        [JsonIgnore]
        public Dictionary<string, string> ContractMetadata { get; set; } = new();

        [JsonIgnore]
        public HashSet<string> ChangedProperties { get; } = new(StringComparer.OrdinalIgnoreCase);
    }
}
