using System.CodeDom.Compiler;
using BriteNex.OpenApi.Common.Interfaces;

namespace BriteNex.Client.Models
{
    /// <summary>
    /// Logging policy data.
    /// </summary>
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class PriverioLoggingPolicy : PriverioDynamicPolicyData, IContract
    {
        private bool _maskPaths;
        private bool _logAuthentication;
        private bool _writeToEventLog;

        /// <summary>
        /// Gets or sets a value indicating whether paths are masked.
        /// </summary>
        public bool MaskPaths
        {
            get => _maskPaths;

            set
            {
                _maskPaths = value;
                ChangedProperties.Add("MaskPaths");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether authentication is logged.
        /// </summary>
        public bool LogAuthentication
        {
            get => _logAuthentication;

            set
            {
                _logAuthentication = value;
                ChangedProperties.Add("LogAuthentication");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to write to the event log.
        /// </summary>
        public bool WriteToEventLog
        {
            get => _writeToEventLog;

            set
            {
                _writeToEventLog = value;
                ChangedProperties.Add("WriteToEventLog");
            }
        }

        public PriverioLoggingPolicy()
        {
        }
    }
}
