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
    public class IDxResourceGeneralAttributes : IContract
    {
        private MultiValueStringAttribute[]? _emailAddresses = Array.Empty<MultiValueStringAttribute>();
        private string? _companyName;
        private string? _department;
        private string? _description;
        private string? _displayName;
        private string? _name;
        private Picture? _photo = new();
        private Note? _notes = new();
        private MultiValueStringAttribute[]? _forwardingEmailAddresses = Array.Empty<MultiValueStringAttribute>();
        private Telephone? _telephoneNumbers = new();
        private Address? _address = new();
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
        public string? Department
        {
            get => _department;
            set
            {
                _department = value;
                ChangedProperties.Add("Department");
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

        public MultiValueStringAttribute[]? EmailAddresses
        {
            get => _emailAddresses;
            set
            {
                _emailAddresses = value;
                ChangedProperties.Add("EmailAddresses");
            }
        }

        [Nullable]
        public string? Name
        {
            get => _name;
            set
            {
                _name = value;
                ChangedProperties.Add("Name");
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

        public Note? Notes
        {
            get => _notes;
            set
            {
                _notes = value;
                ChangedProperties.Add("Notes");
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

        public Telephone? TelephoneNumbers
        {
            get => _telephoneNumbers;
            set
            {
                _telephoneNumbers = value;
                ChangedProperties.Add("TelephoneNumbers");
            }
        }

        public Address? Address
        {
            get => _address;
            set
            {
                _address = value;
                ChangedProperties.Add("Address");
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
