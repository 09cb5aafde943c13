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
    /// Client SDK entity class for the Timezone contract.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class Timezone : IContract
    {
        /// <summary>
        /// Private backing field for the ID property.
        /// </summary>
        private int _id;

        /// <summary>
        /// Private backing field for the Name property.
        /// </summary>
        private string _name = string.Empty;

        /// <summary>
        /// Private backing field for the Offset property.
        /// </summary>
        private int _offset;

        /// <summary>
        /// Private backing field for the DstOffset property.
        /// </summary>
        private int _dstOffset;

        /// <summary>
        /// Private backing field for the Abbreviation property.
        /// </summary>
        private string _abbreviation = string.Empty;

        /// <summary>
        /// Private backing field for the DstAbbreviation property.
        /// </summary>
        private string _dstAbbreviation = string.Empty;

        /// <summary>
        /// Gets or sets the unique identifier for a Timezone instance.
        /// </summary>
        [DefaultOrderProperty]
        [JsonInclude]
        [Readonly]
        public virtual int Id
        {
            get => this._id;
            private set
            {
                this._id = value;
                ChangedProperties.Add(nameof(Id));
            }
        }

        /// <summary>
        /// The name of the Timezone.
        /// </summary>
        public string Name
        {
            get => this._name;
            set
            {
                this._name = value;
                ChangedProperties.Add(nameof(Name));
            }
        }

        /// <summary>
        /// The GMT offset of the Timezone.
        /// </summary>
        public int Offset
        {
            get => this._offset;
            set
            {
                this._offset = value;
                ChangedProperties.Add(nameof(Offset));
            }
        }

        /// <summary>
        /// The Daylight Savings offset of the Timezone.
        /// </summary>
        public int DstOffset
        {
            get => this._dstOffset;
            set
            {
                this._dstOffset = value;
                ChangedProperties.Add(nameof(DstOffset));
            }
        }

        /// <summary>
        /// The abbreviation of the Timezone.
        /// </summary>
        public string Abbreviation
        {
            get => this._abbreviation;
            set
            {
                this._abbreviation = value;
                ChangedProperties.Add(nameof(Abbreviation));
            }
        }

        /// <summary>
        /// The Daylight Savings abbreviation of the Timezone.
        /// </summary>
        public string DstAbbreviation
        {
            get => this._dstAbbreviation;
            set
            {
                this._dstAbbreviation = value;
                ChangedProperties.Add(nameof(DstAbbreviation));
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
