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
    /// Client SDK entity class for the InShopApplication contract.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class InShopApplication : IContract
    {
        /// <summary>
        /// Private backing field for the ID property.
        /// </summary>
        private Guid _id;

        /// <summary>
        /// Private backing field for the ApplicationType property.
        /// </summary>
        private string? _applicationType;

        /// <summary>
        /// Private backing field for the ApplicationTypeId property.
        /// </summary>
        private Guid _applicationTypeId;

        /// <summary>
        /// Private backing field for the Name property.
        /// </summary>
        private string _name = string.Empty;

        /// <summary>
        /// Private backing field for the ShortName property.
        /// </summary>
        private string _shortName = string.Empty;

        /// <summary>
        /// Private backing field for the Description property.
        /// </summary>
        private string? _description;

        /// <summary>
        /// Private backing field for the IsPublic property.
        /// </summary>
        private bool? _isPublic;

        /// <summary>
        /// Private backing field for the SellingPriceIncludesTax property.
        /// </summary>
        private bool? _sellingPriceIncludesTax;

        /// <summary>
        /// Private backing field for the EnabledComponents property.
        /// </summary>
        private Components? _enabledComponents;

        /// <summary>
        /// Private backing field for the Components property.
        /// </summary>
        private ConfiguredComponents _components = new();

        /// <summary>
        /// Private backing field for the ComponentProperties property.
        /// </summary>
        private ComponentProperties _componentProperties;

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
        /// For deserialisation
        /// </summary>
        [JsonConstructor]
        internal InShopApplication()
        {
        }

        /// <summary>
        /// Creates an in shop application with its required values.
        /// </summary>
        /// <param name="name">The name of the in shop application.</param>
        /// <param name="shortName">The short name of the in shop application.</param>
        public InShopApplication(string name, string shortName)
        {
            _name = name;
            ChangedProperties.Add("Name");
            _shortName = shortName;
            ChangedProperties.Add("ShortName");
        }

        /// <summary>
        /// Gets or sets the unique identifier for an InShopApplication instance.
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
        /// The type of the in shop application. e.g. igm.
        /// </summary>
        [Nullable]
        public string? ApplicationType
        {
            get => this._applicationType;
            set
            {
                this._applicationType = value;
                ChangedProperties.Add(nameof(ApplicationType));
            }
        }

        /// <summary>
        /// Unique identifier for the type of the in shop application.
        /// </summary>
        public Guid ApplicationTypeId
        {
            get => this._applicationTypeId;
            set
            {
                this._applicationTypeId = value;
                ChangedProperties.Add(nameof(ApplicationTypeId));
            }
        }

        /// <summary>
        /// The name of the in shop application.
        /// </summary>
        [RequiredInVersions()]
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
        /// The short name of the in shop application.
        /// </summary>
        [RequiredInVersions()]
        public string ShortName
        {
            get => this._shortName;
            set
            {
                this._shortName = value;
                ChangedProperties.Add(nameof(ShortName));
            }
        }

        /// <summary>
        /// The description of the in shop application.
        /// </summary>
        [Nullable]
        public string? Description
        {
            get => this._description;
            set
            {
                this._description = value;
                ChangedProperties.Add(nameof(Description));
            }
        }

        /// <summary>
        /// If the in shop application is public.
        /// </summary>
        [Nullable]
        public bool? IsPublic
        {
            get => this._isPublic;
            set
            {
                this._isPublic = value;
                ChangedProperties.Add(nameof(IsPublic));
            }
        }

        /// <summary>
        /// If the selling price includes tax for this application.
        /// </summary>
        [Nullable]
        public bool? SellingPriceIncludesTax
        {
            get => this._sellingPriceIncludesTax;
            set
            {
                this._sellingPriceIncludesTax = value;
                ChangedProperties.Add(nameof(SellingPriceIncludesTax));
            }
        }

        /// <summary>
        /// The optional enabled components for this in shop application.
        /// </summary>
        [Nullable]
        public Components? EnabledComponents
        {
            get => this._enabledComponents;
            set
            {
                this._enabledComponents = value;
                ChangedProperties.Add(nameof(EnabledComponents));
            }
        }

        /// <summary>
        /// The configured components of the in shop application.
        /// </summary>
        [IncludeInResponse]
        public ConfiguredComponents Components
        {
            get => this._components;
            set
            {
                this._components = value;
                ChangedProperties.Add(nameof(Components));
            }
        }

        /// <summary>
        /// The component properties of the in shop application.
        /// </summary>
        public ComponentProperties ComponentProperties
        {
            get => this._componentProperties;
            set
            {
                this._componentProperties = value;
                ChangedProperties.Add(nameof(ComponentProperties));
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
