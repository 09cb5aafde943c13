using BriteNex.OpenApi.Common.Constants;
using System.Text.Json.Serialization;

namespace BriteNex.OpenApi.Common.Interfaces
{
    /// <summary>
    /// Provides common contract metadata definitions.
    /// </summary>
    public interface IContract
    {
        /// <summary>
        /// Gets or sets the dynamic properties associated with the contract.
        /// </summary>
        [JsonExtensionData]
        Dictionary<string, object?> DynamicProperties { get; set; }

        /// <summary>
        /// Gets or sets the concurrency token, if the contract supports optimistic concurrency.
        /// </summary>
        byte[]? ConcurrencyToken { get; set; }

        /// <summary>
        /// Contract metadata providing information about versions, HTTP methods, and other metadata.
        /// </summary>
        [JsonIgnore]
        public Dictionary<string, string>? ContractMetadata { get; set; }

        /// <summary>
        /// Collection of changed properties, if any, for partial updates.
        /// </summary>
        [JsonIgnore]
        public HashSet<string> ChangedProperties { get; }
    }

    /// <summary>
    /// ModelType names what kind of model Data holds.
    /// </summary>
    public interface IDynamicModel<T> where T : class
    {
        string? ModelType { get; set; }
        T? Data { get; set; }
    }
}
