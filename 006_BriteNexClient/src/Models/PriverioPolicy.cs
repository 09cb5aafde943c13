using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using BriteNex.Client.Enums;
using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;

namespace BriteNex.Client.Models
{
    /// <summary>
    /// A policy.
    /// </summary>
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class PriverioPolicy : IContract
    {
        private Guid _id;
        private Guid _licenseId;
        private Guid _tenancyId;
        private PriverioPolicyType _type;
        private bool _isDefault;
        private string _name;
        private PriverioDynamicPolicy _policyData;
        private string _value = string.Empty;
        private byte[] _concurrencyToken = Array.Empty<byte>();

        public Dictionary<string, object> DynamicProperties { get; set; } = new Dictionary<string, object>();

        [JsonIgnore]
        public Dictionary<string, string> ContractMetadata { get; set; } = new Dictionary<string, string>();

        [JsonIgnore]
        public HashSet<string> ChangedProperties { get; } = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        [JsonConstructor]
        internal PriverioPolicy()
        {
            _licenseId = default;
            _type = default;
            _name = string.Empty;
            _policyData = new PriverioDynamicPolicy();
        }

        public PriverioPolicy(Guid licenseId, PriverioPolicyType type, string name, PriverioDynamicPolicy policyData)
        {
            _licenseId = licenseId;
            ChangedProperties.Add("LicenseId");
            _type = type;
            ChangedProperties.Add("Type");
            _name = name;
            ChangedProperties.Add("Name");
            _policyData = policyData;
            ChangedProperties.Add("PolicyData");
        }

        /// <summary>
        /// Gets the id.
        /// </summary>
        [JsonInclude]
        [Readonly]
        public virtual Guid Id
        {
            get => _id;

            private set
            {
                _id = value;
                ChangedProperties.Add("Id");
            }
        }

        /// <summary>
        /// Gets or sets the license id.
        /// </summary>
        [Alias("licenceId")]
        [RequiredInVersions(new string[] { })]
        public Guid LicenseId
        {
            get => _licenseId;

            set
            {
                _licenseId = value;
                ChangedProperties.Add("LicenseId");
            }
        }

        /// <summary>
        /// Gets or sets the license id under its alternative spelling.
        /// </summary>
        [JsonPropertyName("licenceId")]
        [JsonInclude]
        public Guid LicenceId
        {
            get => _licenseId;

            set
            {
                _licenseId = value;
                ChangedProperties.Add("LicenseId");
            }
        }

        /// <summary>
        /// Gets the tenancy id.
        /// </summary>
        [JsonInclude]
        [Readonly]
        public virtual Guid TenancyId
        {
            get => _tenancyId;

            private set
            {
                _tenancyId = value;
                ChangedProperties.Add("TenancyId");
            }
        }

        /// <summary>
        /// Gets or sets the policy type.
        /// </summary>
        [DynamicModelDiscriminator]
        [RequiredInVersions(new string[] { })]
        public PriverioPolicyType Type
        {
            get => _type;

            set
            {
                _type = value;
                ChangedProperties.Add("Type");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this is the default policy.
        /// </summary>
        public bool IsDefault
        {
            get => _isDefault;

            set
            {
                _isDefault = value;
                ChangedProperties.Add("IsDefault");
            }
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        [RequiredInVersions(new string[] { })]
        public string Name
        {
            get => _name;

            set
            {
                _name = value;
                ChangedProperties.Add("Name");
            }
        }

        /// <summary>
        /// Gets or sets the raw value.
        /// </summary>
        [ExcludeFromResponse]
        [DynamicModelValue]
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
        /// Gets or sets the policy data.
        /// </summary>
        [IncludeInResponse]
        [RequiredInVersions(new string[] { })]
        public PriverioDynamicPolicy PolicyData
        {
            get => _policyData;

            set
            {
                _policyData = value;
                ChangedProperties.Add("PolicyData");
            }
        }

        /// <summary>
        /// Gets or sets the concurrency token.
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
    }
}
