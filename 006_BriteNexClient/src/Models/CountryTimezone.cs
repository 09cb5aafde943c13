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
    /// Client SDK entity class for the CountryTimezone contract.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class CountryTimezone : IContract
    {
        /// <summary>
        /// Private backing field for the ID property.
        /// </summary>
        private int _id;

        /// <summary>
        /// Private backing field for the CountryId property.
        /// </summary>
        private int _countryId;

        /// <summary>
        /// Private backing field for the TimezoneId property.
        /// </summary>
        private int _timezoneId;

        /// <summary>
        /// Private backing field for the Timezone property.
        /// </summary>
        private Timezone _timezone = new();

        /// <summary>
        /// Gets or sets the unique identifier for a CountryTimezone instance.
        /// </summary>
        [DefaultOrderProperty]
        public int Id
        {
            get => this._id;
            set
            {
                this._id = value;
                ChangedProperties.Add(nameof(Id));
            }
        }

        /// <summary>
        /// The ID of the Country the CountryTimezone belongs to.
        /// </summary>
        public int CountryId
        {
            get => this._countryId;
            set
            {
                this._countryId = value;
                ChangedProperties.Add(nameof(CountryId));
            }
        }

        /// <summary>
        /// The ID of the Timezone that the CountryTimezone belongs to.
        /// </summary>
        public int TimezoneId
        {
            get => this._timezoneId;
            set
            {
                this._timezoneId = value;
                ChangedProperties.Add(nameof(TimezoneId));
            }
        }

        /// <summary>
        /// The Timezone that the CountryTimezone belongs to.
        /// </summary>
        [AllowExpand]
        public Timezone Timezone
        {
            get => this._timezone;
            set
            {
                this._timezone = value;
                ChangedProperties.Add(nameof(Timezone));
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
    }
}
