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
    /// Client SDK entity class for the Image contract.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class Image : IContract
    {
        /// <summary>
        /// Private backing field for the ID property.
        /// </summary>
        private Guid _id;

        /// <summary>
        /// Private backing field for the TenancyId property.
        /// </summary>
        private Guid _tenancyId;

        /// <summary>
        /// Private backing field for the Name property.
        /// </summary>
        private string? _name;

        /// <summary>
        /// Private backing field for the Url property.
        /// </summary>
        private string? _url;

        /// <summary>
        /// Private backing field for the ThumbnailUrl property.
        /// </summary>
        private string? _thumbnailUrl;

        /// <summary>
        /// Private backing field for the Type property.
        /// </summary>
        private ImageType _type;

        /// <summary>
        /// Gets or sets the unique identifier for an Image instance.
        /// </summary>
        [DefaultOrderProperty]
        [JsonInclude]
        [Readonly]
        public virtual Guid Id
        {
            get => this._id;
            private set
            {
                this._id = value;
                ChangedProperties.Add(nameof(Id));
            }
        }

        /// <summary>
        /// The ID of the Tenancy that the Image belongs to.
        /// </summary>
        public Guid TenancyId
        {
            get => this._tenancyId;
            set
            {
                this._tenancyId = value;
                ChangedProperties.Add(nameof(TenancyId));
            }
        }

        /// <summary>
        /// The optional name of the Image.
        /// </summary>
        [Nullable]
        public string? Name
        {
            get => this._name;
            set
            {
                this._name = value;
                ChangedProperties.Add(nameof(Name));
            }
        }

        /// <summary>
        /// The URL of the Image.
        /// </summary>
        [Nullable]
        public string? Url
        {
            get => this._url;
            set
            {
                this._url = value;
                ChangedProperties.Add(nameof(Url));
            }
        }

        /// <summary>
        /// The thumbnail URL of the Image.
        /// </summary>
        [Nullable]
        public string? ThumbnailUrl
        {
            get => this._thumbnailUrl;
            set
            {
                this._thumbnailUrl = value;
                ChangedProperties.Add(nameof(ThumbnailUrl));
            }
        }

        /// <summary>
        /// The type of Image.
        /// </summary>
        public ImageType Type
        {
            get => this._type;
            set
            {
                this._type = value;
                ChangedProperties.Add(nameof(Type));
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
