/*
 * Describes the user-interface policy that StartupPolicy fills through MappingUtilities. No member
 * has an initializer, so strings and PolicyData start null. The ids are strings here, whereas
 * LoggingPolicy uses Guid.
 */
using System;
using PRIVERIO.Client.CommonServices.Enums;

namespace PRIVERIO.Client.CommonServices.Models
{
    using System;
    using PRIVERIO.Client.CommonServices.Enums;

    public class UserInterfacePolicy
    {
        public string Id { get; set; }
        public string LicenceId { get; set; }
        public string TenancyId { get; set; }
        public PriverioPolicyType Type { get; set; }
        public bool IsDefault { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Unlike LoggingPolicy, PolicyData has no initializer and stays null until it is set or
        /// mapped.
        /// </summary>
        public PolicyData<UserInterfacePolicyProperties> PolicyData { get; set; }
    }

    public class UserInterfacePolicyProperties
    {
        public string DefaultLanguage { get; set; }
        public bool DisableUserLanguageSelection { get; set; }
        public bool DisableUserExit { get; set; }
        public bool DisableToastNotifications { get; set; }
        public bool DisableLicenseKeyUpdate { get; set; }
        public bool DisableOperationalLevelOverride { get; set; }
        public UploadEndNotificationType UploadEndNotification { get; set; }
        public UploadVisibility UploadVisibility { get; set; }
        /// <summary>
        /// Null when no delay is given, as opposed to an explicit zero.
        /// </summary>
        public int? UploadVisibilityDelay { get; set; }
        /// <summary>
        /// Nullable, so the absence of a position is kept distinct from the enum's first member.
        /// </summary>
        public UploadVisibilityWindowPosition? UploadVisibilityWindowPosition { get; set; }
    }
}
