/*
 * Bit flags describing drive capabilities, each a distinct power of two, so any set combines with
 * | without overlap. None is zero; test membership with HasFlag or a bitwise and.
 */
using System;

namespace Lanlalor.Providers.Types.Enums
{
    [Flags]
    public enum DriveFeatures
    {
        None = 0,
        ConvergeDrive = 0x0001,
        SubTreeDrive = 0x0002,
        SupportsSubscriptionNotifications = 0x0004,
        SupportsSubscriptionCreation = 0x0008,
        AllowRead = 0x0010,
        ReadOnly = 0x0020,
        ReadWriteCapable = 0x0040,
        WriteBackCapable = 0x0080,
        CapDataV2 = 0x0100,
        SchemaMigratedV2 = 0x0200,
        FullTreeTraversal = 0x0400,
        UsePartialContent = 0x0800,
        WellKnown = 0x1000,
    }
}
