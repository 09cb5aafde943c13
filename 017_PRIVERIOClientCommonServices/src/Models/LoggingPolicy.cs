/*
 * Describes the logging policy: identifiers default to Guid.Empty, the type defaults to Logging,
 * and the switches sit in PolicyData.Data. StartupPolicy fills it by mapping from a received
 * policy object.
 */
using System;
using PRIVERIO.Client.CommonServices.Enums;

namespace PRIVERIO.Client.CommonServices.Models
{
    public class LoggingPolicy
    {
        public bool IsDefault { get; set; }
        public Guid Id { get; set; } = Guid.Empty;
        public Guid LicenceId { get; set; } = Guid.Empty;
        public Guid TenancyId { get; set; } = Guid.Empty;
        public PriverioPolicyType Type { get; set; } = PriverioPolicyType.Logging;
        public string Name { get; set; } = string.Empty;
        /// <summary>
        /// A default instance already has a non-null Data, because PolicyData creates its own new
        /// LoggingPolicyProperties.
        /// </summary>
        public PolicyData<LoggingPolicyProperties> PolicyData { get; set; } = new();
    }

    public class LoggingPolicyProperties
    {
        public bool MaskPaths { get; set; }
        public bool LogAuthentication { get; set; }
        /// <summary>
        /// Has no initializer, so it stays null unless a value is assigned or mapped in.
        /// </summary>
        public Filter Filter { get; set; }
        public bool WriteToEventLog { get; set; }
    }

    public class Filter
    {
    }
}
