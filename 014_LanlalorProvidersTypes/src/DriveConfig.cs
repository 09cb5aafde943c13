using System.Collections.Generic;
using Lanlalor.Providers.Types.Enums;
using Lanlalor.Providers.Types.Models;

namespace Lanlalor.Providers.Types
{
    /// <summary>
    /// Define the class of drive configuration
    /// </summary>
    public class DriveConfig
    {
        /// <summary>
        /// Represents provider service capabilities
        /// </summary>
        public DriveFeatures DriveFeatures { get; set; }

        /// <summary>
        /// Defines how drive linked to this provider handling filesystem casing
        /// </summary>
        public FileSystemCaseHandling FileSystemCaseHandling { get; set; }

        /// <summary>
        /// Define the drive allowed folder operations
        /// </summary>
        public AllowedFolderOperations AllowedOperations { get; set; }

        /// <summary>
        /// Bandwidth limit on drive in bytes per seccond
        /// </summary>
        public BandwidthPolicy BandwidthPolicy { get; set; }

        /// <summary>
        /// Delta polling period in seconds. SharePoint only
        /// </summary>
        public int PollingDeltaPeriodSeconds { get; set; }

        /// <summary>
        /// Defines free-form exclusions for upload to drive. Might be used to specify drive-specific set of files that are not allowed to be uploaded.
        /// If not initialised then provider will fall back to default upload exclusions specified by #763221.
        /// 
        /// If initialised then concrete upload exclusions per drive type will be used instead of default.
        /// </summary>
        public List<UploadExclusion> UploadExclusions { get; set; } = new List<UploadExclusion>();
    }
}
