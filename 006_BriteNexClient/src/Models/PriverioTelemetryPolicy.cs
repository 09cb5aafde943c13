using System.CodeDom.Compiler;
using System.Text.Json.Serialization;
using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;

namespace BriteNex.Client.Models
{
    /// <summary>
    /// Telemetry policy data.
    /// </summary>
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class PriverioTelemetryPolicy : PriverioDynamicPolicyData, IContract
    {
        private string _telemetryUrl = string.Empty;
        private bool _isTelemetryEnabled = true;
        private int _batchSize = 500;
        private int _reportingPeriod = 300;

        /// <summary>
        /// Gets the telemetry url.
        /// </summary>
        [JsonInclude]
        [Readonly]
        public virtual string TelemetryUrl
        {
            get => _telemetryUrl;

            private set
            {
                _telemetryUrl = value;
                ChangedProperties.Add("TelemetryUrl");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether telemetry is enabled.
        /// </summary>
        public bool IsTelemetryEnabled
        {
            get => _isTelemetryEnabled;

            set
            {
                _isTelemetryEnabled = value;
                ChangedProperties.Add("IsTelemetryEnabled");
            }
        }

        /// <summary>
        /// Gets or sets the batch size.
        /// </summary>
        [WritePermission("priverio.policies.telemetry-batching.Update")]
        public int BatchSize
        {
            get => _batchSize;

            set
            {
                _batchSize = value;
                ChangedProperties.Add("BatchSize");
            }
        }

        /// <summary>
        /// Gets or sets the reporting period.
        /// </summary>
        [WritePermission("priverio.policies.telemetry-batching.Update")]
        public int ReportingPeriod
        {
            get => _reportingPeriod;

            set
            {
                _reportingPeriod = value;
                ChangedProperties.Add("ReportingPeriod");
            }
        }

        public PriverioTelemetryPolicy()
        {
        }
    }
}
