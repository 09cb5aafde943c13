/*
 * Bit flags combinable with |, naming operations permitted on a folder; None is zero.
 */
using System;

namespace Lanlalor.Providers.Types.Enums
{
    [Flags]
    public enum AllowedFolderOperations
    {
        None = 0x0,
        ListDirectories = 0x1,
        ReadContent = 0x2,
        CreateAndMove = 0x4,
        ModifyContent = 0x8,
        Delete = 0x10
    }
}
