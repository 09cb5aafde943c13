using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Net.Http;
using BriteNex.OpenApi.Common.Interfaces;
using BriteNex.OpenApi.Common.Attributes;

namespace BriteNex.Client.Models
{
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class IDxContactMicrosoftAttributes : IContract
    {
        private bool? _aDSyncEnabled;
        private string? _commonName;
        private string? _distinguishedName;
        private string? _domainName;
        private MultiValueApplicationAttribute[]? _objectGuids = Array.Empty<MultiValueApplicationAttribute>();
        private MultiValueStringAttribute[]? _objectSIDs = Array.Empty<MultiValueStringAttribute>();
        private string? _info;
        private string? _samAccountName;
        private string? _wwwHomePage;
        private byte[]? _concurrencyToken = Array.Empty<byte>();

        [Nullable]
        public bool? ADSyncEnabled
        {
            get => _aDSyncEnabled;
            set
            {
                _aDSyncEnabled = value;
                ChangedProperties.Add("ADSyncEnabled");
            }
        }

        [Nullable]
        public string? CommonName
        {
            get => _commonName;
            set
            {
                _commonName = value;
                ChangedProperties.Add("CommonName");
            }
        }

        [Nullable]
        public string? DistinguishedName
        {
            get => _distinguishedName;
            set
            {
                _distinguishedName = value;
                ChangedProperties.Add("DistinguishedName");
            }
        }

        [Nullable]
        public string? DomainName
        {
            get => _domainName;
            set
            {
                _domainName = value;
                ChangedProperties.Add("DomainName");
            }
        }

        public MultiValueApplicationAttribute[]? ObjectGuids
        {
            get => _objectGuids;
            set
            {
                _objectGuids = value;
                ChangedProperties.Add("ObjectGuids");
            }
        }

        public MultiValueStringAttribute[]? ObjectSIDs
        {
            get => _objectSIDs;
            set
            {
                _objectSIDs = value;
                ChangedProperties.Add("ObjectSIDs");
            }
        }

        [Nullable]
        public string? Info
        {
            get => _info;
            set
            {
                _info = value;
                ChangedProperties.Add("Info");
            }
        }

        [Nullable]
        public string? SamAccountName
        {
            get => _samAccountName;
            set
            {
                _samAccountName = value;
                ChangedProperties.Add("SamAccountName");
            }
        }

        [Nullable]
        public string? WwwHomePage
        {
            get => _wwwHomePage;
            set
            {
                _wwwHomePage = value;
                ChangedProperties.Add("WwwHomePage");
            }
        }

        public byte[]? ConcurrencyToken
        {
            get => _concurrencyToken;
            set
            {
                _concurrencyToken = value;
                ChangedProperties.Add("ConcurrencyToken");
            }
        }

        public Dictionary<string, object?> DynamicProperties { get; set; } = new();

        [JsonIgnore]
        public Dictionary<string, string> ContractMetadata { get; set; } = new();

        [JsonIgnore]
        public HashSet<string> ChangedProperties { get; } = new(StringComparer.OrdinalIgnoreCase);
    }
}
