/*
 * Describes a set of custom drives: each CustomDynamicDrive names an endpoint type, an optional
 * folder name and settings whose Data is an untyped object.
 */
using System.Collections.Generic;

using PRIVERIO.Client.Common.Enums;

using Lanlalor.Providers.Common.Constants;
using Lanlalor.Providers.Types.Enums;

namespace Lanlalor.Providers.Microsoft365.Models.Bifrost
{
    public class DynamicCustomProperties
    {
        /// <summary>
        /// Has no initializer, unlike the list settings in the other classes, so it is null when
        /// the setting is absent.
        /// </summary>
        public List<CustomDynamicDrive> Drives { get; set; }

        public int DeltaCacheInstanceLifetimeInSeconds { get; set; } = ProviderConstants.DefaultDeltaCacheInstanceLifetimeInSeconds;

        public ProviderCacheTypes ProviderCacheTypes { get; set; }
    }

    public class CustomDynamicDrive
    {
        public string? Id { get; set; }

        public EndpointTypes DriveType { get; set; }

        public string? FolderName { get; set; }

        public CustomDriveSettings? DriveSetting { get; set; }
    }

    public class CustomDriveSettings
    {
        public object Data { get; set; }
    }
}
