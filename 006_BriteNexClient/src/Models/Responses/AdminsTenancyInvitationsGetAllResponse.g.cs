#nullable enable
#pragma warning disable CS8618

using System;
using System.Text.Json.Serialization;

using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;

using SDKTenancyInvitation = BriteNex.Client.Models.TenancyInvitation;

namespace BriteNex.Client.Models.Responses
{
    /// <summary>
    /// Response wrapper for GetAll operations.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("bifrost-generator", "1.0.0")]
    public class AdminsTenancyInvitationsGetAllResponse : ICollectionResponse<SDKTenancyInvitation>
    {
        private string? _nextLink = default!;
        private int? _totalCount = default!;
        private SDKTenancyInvitation[] _value = global::System.Array.Empty<SDKTenancyInvitation>();

        /// <summary>
        /// URL for the next page of results.
        /// </summary>
        [Alias(@"@odata.nextLink")]
        [Nullable]
        public string? NextLink
        {
            get => _nextLink;
            set
            {
                _nextLink = value;
                ChangedProperties.Add("NextLink");
            }
        }

        /// <summary>
        /// URL for the next page of results.
        /// </summary>
        [JsonPropertyName("@odata.nextLink")]
        [JsonInclude]
        public string? OdatanextLink
        {
            get => _nextLink;
            set
            {
                _nextLink = value;
                ChangedProperties.Add("NextLink");
            }
        }

        /// <summary>
        /// Total number of records (if available).
        /// </summary>
        [Alias(@"@odata.count")]
        [Nullable]
        public int? TotalCount
        {
            get => _totalCount;
            set
            {
                _totalCount = value;
                ChangedProperties.Add("TotalCount");
            }
        }

        /// <summary>
        /// Total number of records (if available).
        /// </summary>
        [JsonPropertyName("@odata.count")]
        [JsonInclude]
        public int? Odatacount
        {
            get => _totalCount;
            set
            {
                _totalCount = value;
                ChangedProperties.Add("TotalCount");
            }
        }
        /// <summary>
        /// Returns a page of records matching the request.
        /// </summary>
        public SDKTenancyInvitation[] Value
        {
            get => _value;
            set
            {
                _value = value;
                ChangedProperties.Add("Value");
            }
        }

        /// <summary>
        /// Gets the set of properties that were set during deserialization or assignment.
        /// </summary>
        [JsonIgnore]
        public global::System.Collections.Generic.HashSet<string> ChangedProperties { get; } = new(global::System.StringComparer.OrdinalIgnoreCase);
    }
}
