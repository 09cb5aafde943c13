using System;

namespace Lanlalor.Providers.Types.Enums
{
    /// <summary>
    /// Bit flags, so a drive may combine several features.
    /// </summary>
    [Flags]
    public enum DriveFeatures
    {
        None = 0,
        ConvergeDrive = 0x0001,
        SubTreeDrive = 0x0002,
        SupportsSubscriptionNotifications = 0x0004,
        SupportsSubscriptionCreation = 0x0008,
    }
}
