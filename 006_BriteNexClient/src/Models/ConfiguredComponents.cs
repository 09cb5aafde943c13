// This file is generated. Do not modify.
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using BriteNex.Client.Enums;
using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;

namespace BriteNex.Client.Models
{
    using System = global::System;
    /// <summary>
    /// Represents a collection of configured components tied to an in-shop application.
    /// Each identifier corresponds to a specific functional module, such as identity management,
    /// data migration, authentication, or Common Data Model.
    /// </summary>
    /// <remarks>
    /// This class is used as a nested object within larger contracts that require configurations for components.
    /// </remarks>
    [System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class ConfiguredComponents : IContract
    {
        /// <summary>
        /// Private backing field for the associated IdAM ID property.
        /// </summary>
        private Guid? _identity;

        /// <summary>
        /// Private backing field for the associated DaM ID property.
        /// </summary>
        private Guid? _migration;

        /// <summary>
        /// Private backing field for the associated AuM ID property.
        /// </summary>
        private Guid? _authentication;

        /// <summary>
        /// Private backing field for the associated PRIVERIO ID property.
        /// </summary>
        private Guid? _priverio;

        /// <summary>
        /// A dictionary used to store additional dynamic properties.
        /// This field allows for flexible customization by adding key-value pairs at runtime.
        /// </summary>
        public Dictionary<string, object> DynamicProperties { get; set; } = new();

        /// <summary>
        /// Stores contract-level metadata.
        /// </summary>
        [JsonIgnore]
        public Dictionary<string, string> ContractMetadata { get; set; } = new();

        /// <summary>
        /// Gets the set of properties that have been explicitly set on this instance.
        /// </summary>
        [JsonIgnore]
        public HashSet<string> ChangedProperties { get; } = new(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Gets or sets the unique identifier of the configured IdAM component, or null if not configured.
        /// </summary>
        [Nullable]
        public Guid? Identity
        {
            get => _identity;
            set
            {
                _identity = value;
                ChangedProperties.Add(nameof(Identity));
            }
        }

        /// <summary>
        /// Gets or sets the unique identifier of the configured DaM component, or null if not configured.
        /// </summary>
        [Nullable]
        public Guid? Migration
        {
            get => _migration;
            set
            {
                _migration = value;
                ChangedProperties.Add(nameof(Migration));
            }
        }

        /// <summary>
        /// Gets or sets the unique identifier of the configured AuM component, or null if not configured.
        /// </summary>
        [Nullable]
        public Guid? Authentication
        {
            get => _authentication;
            set
            {
                _authentication = value;
                ChangedProperties.Add(nameof(Authentication));
            }
        }

        /// <summary>
        /// Gets or sets the unique identifier of the configured PRIVERIO component, or null if not configured.
        /// </summary>
        [Nullable]
        public Guid? Priverio
        {
            get => _priverio;
            set
            {
                _priverio = value;
                ChangedProperties.Add(nameof(Priverio));
            }
        }

        /// <summary>
        /// Private backing field for the ConcurrencyToken property.
        /// </summary>
        private byte[] _concurrencyToken = Array.Empty<byte>();

        /// <summary>
        /// Row version in binary data.
        /// </summary>
        public byte[] ConcurrencyToken
        {
            get => _concurrencyToken;
            set
            {
                _concurrencyToken = value;
                ChangedProperties.Add(nameof(ConcurrencyToken));
            }
        }
    }
}
