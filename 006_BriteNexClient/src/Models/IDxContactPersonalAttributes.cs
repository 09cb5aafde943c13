using BriteNex.OpenApi.Common.Interfaces;
using System;
using System.Collections.Generic;
using BriteNex.OpenApi.Common;
using BriteNex.Client.Enums;
using BriteNex.OpenApi.Common.Attributes;
using System.CodeDom.Compiler;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace BriteNex.Client.Models
{
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class IDxContactPersonalAttributes : IContract
    {
        private string? _aboutMe;
        private SocialIdentities _socialIdentities = new();
        private MultiValueStringAttribute[] _interests = Array.Empty<MultiValueStringAttribute>();
        private MultiValueStringAttribute[] _skills = Array.Empty<MultiValueStringAttribute>();
        private MultiValueStringAttribute[] _sites = Array.Empty<MultiValueStringAttribute>();
        private DateTime? _dateOfBirth;
        private AssociatedContact _emergencyContact = new();
        private GenderType? _gender;
        private Telephone _telephoneNumbers = new();
        private MultiValueStringAttribute[] _emailAddresses = Array.Empty<MultiValueStringAttribute>();
        private string? _socialIdentificationNumber;
        private AgeBandType? _ageBand;
        private Address _address = new();
        private Guid? _emergencyIDxContact;
        private byte[] _concurrencyToken = Array.Empty<byte>();

        [Nullable]
        public string? AboutMe
        {
            get => _aboutMe;
            set { _aboutMe = value; ChangedProperties.Add(nameof(AboutMe)); }
        }

        public SocialIdentities SocialIdentities
        {
            get => _socialIdentities;
            set { _socialIdentities = value; ChangedProperties.Add(nameof(SocialIdentities)); }
        }

        public MultiValueStringAttribute[] Interests
        {
            get => _interests;
            set { _interests = value; ChangedProperties.Add(nameof(Interests)); }
        }

        public MultiValueStringAttribute[] Skills
        {
            get => _skills;
            set { _skills = value; ChangedProperties.Add(nameof(Skills)); }
        }

        public MultiValueStringAttribute[] Sites
        {
            get => _sites;
            set { _sites = value; ChangedProperties.Add(nameof(Sites)); }
        }

        [Nullable]
        public DateTime? DateOfBirth
        {
            get => _dateOfBirth;
            set { _dateOfBirth = value; ChangedProperties.Add(nameof(DateOfBirth)); }
        }

        public AssociatedContact EmergencyContact
        {
            get => _emergencyContact;
            set { _emergencyContact = value; ChangedProperties.Add(nameof(EmergencyContact)); }
        }

        [Nullable]
        public GenderType? Gender
        {
            get => _gender;
            set { _gender = value; ChangedProperties.Add(nameof(Gender)); }
        }

        public Telephone TelephoneNumbers
        {
            get => _telephoneNumbers;
            set { _telephoneNumbers = value; ChangedProperties.Add(nameof(TelephoneNumbers)); }
        }

        public MultiValueStringAttribute[] EmailAddresses
        {
            get => _emailAddresses;
            set { _emailAddresses = value; ChangedProperties.Add(nameof(EmailAddresses)); }
        }

        [Nullable]
        public string? SocialIdentificationNumber
        {
            get => _socialIdentificationNumber;
            set { _socialIdentificationNumber = value; ChangedProperties.Add(nameof(SocialIdentificationNumber)); }
        }

        [Nullable]
        public AgeBandType? AgeBand
        {
            get => _ageBand;
            set { _ageBand = value; ChangedProperties.Add(nameof(AgeBand)); }
        }

        public Address Address
        {
            get => _address;
            set { _address = value; ChangedProperties.Add(nameof(Address)); }
        }

        [Nullable]
        public Guid? EmergencyIDxContact
        {
            get => _emergencyIDxContact;
            set { _emergencyIDxContact = value; ChangedProperties.Add(nameof(EmergencyIDxContact)); }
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
