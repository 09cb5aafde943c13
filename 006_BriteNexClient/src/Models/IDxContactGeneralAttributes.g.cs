using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Net.Http;
using BriteNex.OpenApi.Common.Interfaces;
using BriteNex.OpenApi.Common.Attributes;

namespace BriteNex.Client.Models
{
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class IDxContactGeneralAttributes : IContract
    {
        private string? _companyName;
        private string? _displayName;
        private MultiValueStringAttribute[]? _forwardingEmailAddresses = Array.Empty<MultiValueStringAttribute>();
        private string? _description;
        private Name? _legalName = new();
        private Note? _notes = new();
        private Picture? _photo = new();
        private Name? _preferredName = new();
        private string? _purpose;
        private Address? _workAddress = new();
        private MultiValueStringAttribute[]? _workEmailAddresses = Array.Empty<MultiValueStringAttribute>();
        private Telephone? _workTelephoneNumbers = new();
        private string? _jobTitle;
        private byte[]? _concurrencyToken = Array.Empty<byte>();

        [Nullable]
        public string? CompanyName
        {
            get => _companyName;
            set
            {
                _companyName = value;
                ChangedProperties.Add("CompanyName");
            }
        }

        [Nullable]
        public string? DisplayName
        {
            get => _displayName;
            set
            {
                _displayName = value;
                ChangedProperties.Add("DisplayName");
            }
        }

        public MultiValueStringAttribute[]? ForwardingEmailAddresses
        {
            get => _forwardingEmailAddresses;
            set
            {
                _forwardingEmailAddresses = value;
                ChangedProperties.Add("ForwardingEmailAddresses");
            }
        }

        [Nullable]
        public string? Description
        {
            get => _description;
            set
            {
                _description = value;
                ChangedProperties.Add("Description");
            }
        }

        public Name? LegalName
        {
            get => _legalName;
            set
            {
                _legalName = value;
                ChangedProperties.Add("LegalName");
            }
        }

        public Note? Notes
        {
            get => _notes;
            set
            {
                _notes = value;
                ChangedProperties.Add("Notes");
            }
        }

        public Picture? Photo
        {
            get => _photo;
            set
            {
                _photo = value;
                ChangedProperties.Add("Photo");
            }
        }

        public Name? PreferredName
        {
            get => _preferredName;
            set
            {
                _preferredName = value;
                ChangedProperties.Add("PreferredName");
            }
        }

        [Nullable]
        public string? Purpose
        {
            get => _purpose;
            set
            {
                _purpose = value;
                ChangedProperties.Add("Purpose");
            }
        }

        public Address? WorkAddress
        {
            get => _workAddress;
            set
            {
                _workAddress = value;
                ChangedProperties.Add("WorkAddress");
            }
        }

        public MultiValueStringAttribute[]? WorkEmailAddresses
        {
            get => _workEmailAddresses;
            set
            {
                _workEmailAddresses = value;
                ChangedProperties.Add("WorkEmailAddresses");
            }
        }

        public Telephone? WorkTelephoneNumbers
        {
            get => _workTelephoneNumbers;
            set
            {
                _workTelephoneNumbers = value;
                ChangedProperties.Add("WorkTelephoneNumbers");
            }
        }

        [Nullable]
        public string? JobTitle
        {
            get => _jobTitle;
            set
            {
                _jobTitle = value;
                ChangedProperties.Add("JobTitle");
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
