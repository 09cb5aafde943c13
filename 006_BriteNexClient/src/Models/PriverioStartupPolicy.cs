using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;

namespace BriteNex.Client.Models
{
    /// <summary>
    /// The policies and providers needed at startup.
    /// </summary>
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class PriverioStartupPolicy : IContract
    {
        private PriverioPolicy _userInterface = new PriverioPolicy();
        private Guid _tenancyId;
        private PriverioPolicy _logging = new PriverioPolicy();
        private PriverioDynamicProvider[] _providers = Array.Empty<PriverioDynamicProvider>();
        private byte[] _concurrencyToken = Array.Empty<byte>();

        public Dictionary<string, object> DynamicProperties { get; set; } = new Dictionary<string, object>();

        [JsonIgnore]
        public Dictionary<string, string> ContractMetadata { get; set; } = new Dictionary<string, string>();

        [JsonIgnore]
        public HashSet<string> ChangedProperties { get; } = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Gets or sets the user interface policy.
        /// </summary>
        public PriverioPolicy UserInterface
        {
            get => _userInterface;

            set
            {
                _userInterface = value;
                ChangedProperties.Add("UserInterface");
            }
        }

        /// <summary>
        /// Gets or sets the tenancy id.
        /// </summary>
        public Guid TenancyId
        {
            get => _tenancyId;

            set
            {
                _tenancyId = value;
                ChangedProperties.Add("TenancyId");
            }
        }

        /// <summary>
        /// Gets or sets the logging policy.
        /// </summary>
        public PriverioPolicy Logging
        {
            get => _logging;

            set
            {
                _logging = value;
                ChangedProperties.Add("Logging");
            }
        }

        /// <summary>
        /// Gets or sets the providers.
        /// </summary>
        [DynamicModelData]
        public PriverioDynamicProvider[] Providers
        {
            get => _providers;

            set
            {
                _providers = value;
                ChangedProperties.Add("Providers");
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

        public PriverioStartupPolicy()
        {
        }
    }
}
