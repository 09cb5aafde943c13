#nullable enable
#pragma warning disable CS8618

using System;
using System.Text.Json.Serialization;



using SDKAlert = BriteNex.Client.Models.Alert;

namespace BriteNex.Client.Models.Responses
{
    /// <summary>
    /// Response wrapper for GetAll operations.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("bifrost-generator", "1.0.0")]
    public class AlertsGetAllResponse
    {
        private SDKAlert[] _value = global::System.Array.Empty<SDKAlert>();

        /// <summary>
        /// Returns a page of records matching the request.
        /// </summary>
        public SDKAlert[] Value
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
